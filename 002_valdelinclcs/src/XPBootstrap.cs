/*
 * Client-side proxy for a remote regression-testing object: each remote call is packed into a
 * protocol request obtained from the inherited _Context and then queued, and nested enum, struct
 * and list classes mirror the user-defined types that the embedded XML schema declares. Every
 * remote call comes as four chained overloads. The blocking overload calls the out-GenericCallback
 * overload, which creates a waiter and passes the waiter's Callback to the request-building
 * overload. The blocking overload then calls the wait overload, which blocks on WaitOne and copies
 * results back by position where the call has any. The out and wait overloads can also be called
 * separately so that other work overlaps a pending call, but the wait overload needs the
 * GenericCallback the out overload produced. MyStruct guards its version-2 members with a static
 * server version that starts at 1.
 */
using System;

namespace valdelin.clcs
{
	/// <summary>
	/// The only constructor is protected, so outside code gets instances through the two _Create
	/// factories or through a subclass. _Context is not declared here, so it comes from
	/// XProtocolObject, and every request this class builds is created from it and queued on it.
	/// </summary>
	public class XPBootstrap : XProtocolObject
	{
		/// <summary>
		/// XML description of this node type, which _Schema returns unchanged for every instance.
		/// Its declarations line up with the C# below: the eMyEnum choices 5, 6 and 9, the struct
		/// version attributes, the member defaults, and one Method2 entry per remote call whose
		/// name is the exact string each request passes to AddMethod. The members marked version 2
		/// in MyStruct (anInt32, anInt64 and aBool) are the three whose getters check
		/// ms_serverClassVersion. Because the field is const, its text is inlined into any assembly
		/// compiled against it, so edits here reach those assemblies only when they are rebuilt.
		/// </summary>
		public const string _Metaschema =
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" +
			"<Node nodeType=\"XPBootstrap\" baseType=\"XProtocolObject\">\n" +
			"  <help>Main x-protocol infrastructure regression testing object</help>\n" +
			"  <Enum name=\"eMyEnum\">\n" +
			"    <help>A test enum (user defined type)</help>\n" +
			"    <Choices>\n" +
			"      <Choice symbol=\"kSymbol1\" value=\"5\" />\n" +
			"      <Choice symbol=\"kSymbol2\" value=\"6\" />\n" +
			"      <Choice symbol=\"kSymbol3\" value=\"9\" />\n" +
			"    </Choices>\n" +
			"  </Enum>\n" +
			"  <Struct name=\"InnerStruct\" version=\"2\">\n" +
			"    <help>A simple test struct (user defined type)</help>\n" +
			"    <Member name=\"anInt32\" type=\"int32\" default=\"931\" version=\"1\">\n" +
			"      <help>A 32 bit int contained in a struct</help>\n" +
			"    </Member>\n" +
			"  </Struct>\n" +
			"  <List name=\"ListInt8\" type=\"int8\">\n" +
			"    <help>A list of 8 bit integers (user defined type)</help>\n" +
			"  </List>\n" +
			"  <Struct name=\"MyStruct\" version=\"2\">\n" +
			"    <help>A complex structure (user defined type)</help>\n" +
			"    <Member name=\"anInt8\" type=\"int8\" default=\"3\" version=\"1\">\n" +
			"      <help>An 8 bit integer</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"anInt16\" type=\"int16\" default=\"8\" version=\"1\">\n" +
			"      <help>A 16 bit integer</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"anInt32\" type=\"int32\" default=\"1\" version=\"2\">\n" +
			"      <help>A 32 bit integer</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"anInt64\" type=\"int64\" default=\"999\" version=\"2\">\n" +
			"      <help>A 64 bit integer</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"aBool\" type=\"bool\" default=\"1\" version=\"2\">\n" +
			"      <help>A bool</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"aDouble\" type=\"double\" default=\"3.5\" version=\"1\">\n" +
			"      <help>A double</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"aString\" type=\"string\" default=\"abcdef\" version=\"1\">\n" +
			"      <help>A string</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"anOctets\" type=\"octets\" version=\"1\">\n" +
			"      <help>A array of octets</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"anEnum\" type=\"XPBootstrap.eMyEnum\" version=\"1\">\n" +
			"      <help>An enum</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"aStruct\" type=\"XPBootstrap.InnerStruct\" version=\"1\">\n" +
			"      <help>An embedded struct</help>\n" +
			"    </Member>\n" +
			"    <Member name=\"aList\" type=\"XPBootstrap.ListInt8\" version=\"1\">\n" +
			"      <help>A list of 8 bit integers</help>\n" +
			"    </Member>\n" +
			"  </Struct>\n" +
			"  <List name=\"ListInt16\" type=\"int16\">\n" +
			"    <help>A list of 16 bit integers</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListInt32\" type=\"int32\">\n" +
			"    <help>A list of 32 bit integers</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListInt64\" type=\"int64\">\n" +
			"    <help>A list of 64 bit integers</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListBool\" type=\"bool\">\n" +
			"    <help>A list of bools</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListDouble\" type=\"double\">\n" +
			"    <help>A list of doubles</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListString\" type=\"string\">\n" +
			"    <help>A list of strings</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListOctets\" type=\"octets\">\n" +
			"    <help>A list of octet arrays</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListEnum\" type=\"XPBootstrap.eMyEnum\">\n" +
			"    <help>A list of enums</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListStruct\" type=\"XPBootstrap.MyStruct\">\n" +
			"    <help>A list of complex structures</help>\n" +
			"  </List>\n" +
			"  <List name=\"ListList\" type=\"XPBootstrap.ListInt8\">\n" +
			"    <help>A list of lists of 8 bit integers</help>\n" +
			"  </List>\n" +
			"  <Method2 name=\"Ping\">\n" +
			"    <help>Empty function to check basic connecticity</help>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"Int8Test\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 incremented by 1 in argument 3\n" +
			"          and argument 1 incremented by 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inInt8\" type=\"int8\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutInt8\" direction=\"inout\" type=\"int8\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outInt8\" direction=\"out\" type=\"int8\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"Int16Test\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 incremented by 1 in argument 3\n" +
			"          and argument 1 incremented by 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inInt16\" type=\"int16\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutInt16\" direction=\"inout\" type=\"int16\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outInt16\" direction=\"out\" type=\"int16\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"Int32Test\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 incremented by 1 in argument 3\n" +
			"          and argument 1 incremented by 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inInt32\" type=\"int32\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutInt32\" direction=\"inout\" type=\"int32\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outInt32\" direction=\"out\" type=\"int32\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"Int64Test\" type=\"static\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 incremented by 1 in argument 3\n" +
			"          and argument 1 incremented by 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inInt64\" type=\"int64\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutInt64\" direction=\"inout\" type=\"int64\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outInt64\" direction=\"out\" type=\"int64\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"BoolTest\" type=\"static\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns NOT argument 2 in argument 3\n" +
			"          and NOT argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inBool\" type=\"bool\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutBool\" direction=\"inout\" type=\"bool\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outBool\" direction=\"out\" type=\"bool\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"DoubleTest\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 incremented by 1 in argument 3\n" +
			"          and argument 1 incremented by 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inDouble\" type=\"double\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutDouble\" direction=\"inout\" type=\"double\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outDouble\" direction=\"out\" type=\"double\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"StringTest\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 appended to itself in argument 3\n" +
			"          and argument 1 appended to itself in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inString\" type=\"string\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutString\" direction=\"inout\" type=\"string\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outString\" direction=\"out\" type=\"string\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"OctetsTest\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inOctets\" type=\"octets\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutOctets\" direction=\"inout\" type=\"octets\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outOctets\" direction=\"out\" type=\"octets\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"FileTest\">\n" +
			"    <help>\n" +
			"          File argument test. Returns the file passed in argument 1 as argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inFile\" type=\"file\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outFile\" direction=\"out\" type=\"file\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"EnumTest\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inEnum\" type=\"XPBootstrap.eMyEnum\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutEnum\" direction=\"inout\" type=\"XPBootstrap.eMyEnum\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outEnum\" direction=\"out\" type=\"XPBootstrap.eMyEnum\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"StructTest\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inStruct\" type=\"XPBootstrap.MyStruct\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutStruct\" direction=\"inout\" type=\"XPBootstrap.MyStruct\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outStruct\" direction=\"out\" type=\"XPBootstrap.MyStruct\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestInt8\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListInt8\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListInt8\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListInt8\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestInt16\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListInt16\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListInt16\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListInt16\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestInt32\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListInt32\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListInt32\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListInt32\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestInt64\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListInt64\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListInt64\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListInt64\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestBool\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListBool\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListBool\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListBool\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestDouble\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListDouble\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListDouble\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListDouble\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestString\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListString\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListString\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListString\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestOctets\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListOctets\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListOctets\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListOctets\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestEnum\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListEnum\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListEnum\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListEnum\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestStruct\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListStruct\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListStruct\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListStruct\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ListTestList\">\n" +
			"    <help>\n" +
			"          Basic types test. Returns argument 2 in argument 3\n" +
			"          and argument 1 in argument 2.\n" +
			"        </help>\n" +
			"    <Argument name=\"inList\" type=\"XPBootstrap.ListList\">\n" +
			"      <help>Argument 1</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"inoutList\" direction=\"inout\" type=\"XPBootstrap.ListList\">\n" +
			"      <help>Argument 2</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"outList\" direction=\"out\" type=\"XPBootstrap.ListList\">\n" +
			"      <help>Argument 3</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"ObjectTest\">\n" +
			"    <help>\n" +
			"           Returns a reference to self/this.\n" +
			"        </help>\n" +
			"    <Argument name=\"outObject\" direction=\"out\" type=\"XPBootstrap\">\n" +
			"      <help>Reference to self/this</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"CreateTestObject\">\n" +
			"    <help>\n" +
			"           Creates an XPUnitTest regression object\n" +
			"        </help>\n" +
			"    <Argument name=\"unitTest\" direction=\"out\" type=\"XPUnitTest\">\n" +
			"      <help>Reference to the created regression object</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"  <Method2 name=\"TestUserDefinedTypeScope\">\n" +
			"    <help>\n" +
			"           Dummy call to test foreign scopes\n" +
			"        </help>\n" +
			"    <Argument name=\"anEnum\" direction=\"inout\" type=\"XPUnitTest.eUnitTestEnum\">\n" +
			"      <help>An enum in a different scope</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"aStruct\" direction=\"inout\" type=\"XPUnitTest.UnitTestStruct\">\n" +
			"      <help>A structure in a different scope</help>\n" +
			"    </Argument>\n" +
			"    <Argument name=\"aList\" direction=\"inout\" type=\"XPUnitTest.UnitTestList\">\n" +
			"      <help>A list in a different scope</help>\n" +
			"    </Argument>\n" +
			"  </Method2>\n" +
			"</Node>\n";

		/// <summary>
		/// Static, so there is one value for the whole process rather than one per instance;
		/// internal limits access to this assembly. It starts false, and nothing in this class
		/// reads or writes it.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// XPBootstrap's own class-level version, starting at 1. It is a separate static from the
		/// fields of the same name in InnerStruct and MyStruct, and only MyStruct's copy is checked
		/// by any getter in this file.
		/// </summary>
		internal static int ms_serverClassVersion = 1;

		/// <summary>
		/// Asks the context for a new object of this type and casts the result. If the context
		/// returns an object of another type, the cast throws InvalidCastException; a null result
		/// passes through the cast as null.
		/// </summary>
		public static XPBootstrap _Create(ITransactionContext i_context) {
			return (XPBootstrap)i_context.CreateNewObject(typeof(XPBootstrap));
		}

		/// <summary>
		/// Works like the one-argument factory, but hands the context an object id through
		/// CreateOrGetObject instead of calling CreateNewObject; the cast behaves the same way.
		/// </summary>
		public static XPBootstrap _Create(ITransactionContext i_context, long i_objectId) {
			return (XPBootstrap)i_context.CreateOrGetObject(typeof(XPBootstrap), i_objectId);
		}

		/// <summary>
		/// The base constructor receives the context and id before init runs, so anything init
		/// might touch from XProtocolObject is already set up.
		/// </summary>
		protected XPBootstrap(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
			init();
		}

		/// <summary>
		/// Runs once per instance from the constructor; its body is empty, so construction adds
		/// nothing beyond what the base constructor does.
		/// </summary>
		private void init() {
		}

		/// <summary>
		/// Overrides the base property to return the shared _Metaschema constant, so every instance
		/// reports the same schema text.
		/// </summary>
		public override string _Schema {
			get { return _Metaschema; }
		}

		/// <summary>
		/// Request-building overload that every Ping form ends in. It attaches the callback,
		/// brackets the method name between BeginRequest and EndRequest, and queues the request.
		/// The second QueueRequest argument is true only when a callback was supplied, so
		/// Ping(null) queues with false. The third argument is false here and in every other
		/// QueueRequest call in this class.
		/// </summary>
		public void Ping(ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("Ping");
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form: it creates the waiter through the out overload and then blocks in the
		/// wait overload. The two calls must stay in this order, because the wait overload needs
		/// the GenericCallback the first call produced.
		/// </summary>
		public void Ping() {
			GenericCallback sync;
			Ping(out sync);
			Ping(sync);
		}

		/// <summary>
		/// Starts the call without blocking: the new GenericCallback's Callback becomes the
		/// request's callback, so the caller can do other work and later pass o_sync to
		/// Ping(GenericCallback).
		/// </summary>
		public void Ping(out GenericCallback o_sync) {
			o_sync = new GenericCallback();
			Ping(o_sync.Callback);
		}

		/// <summary>
		/// Blocks until the waiter is signalled. Ping declares no arguments, so nothing is read
		/// back.
		/// </summary>
		public void Ping(GenericCallback i_sync) {
			i_sync.WaitOne();
		}

		/// <summary>
		/// Adds the three arguments in the schema's order (in, inout, out), each tagged with its
		/// direction. The out value is still sent with whatever the caller passed. When the caller
		/// supplies its own callback, this overload returns right after queueing and copies nothing
		/// back, so results reach the caller only through that callback.
		/// </summary>
		public void Int8Test(sbyte i_inInt8, sbyte io_inoutInt8, sbyte o_outInt8, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("Int8Test");
			request.AddInt8Arg(i_inInt8, eArgumentDirection.kIn);
			request.AddInt8Arg(io_inoutInt8, eArgumentDirection.kInOut);
			request.AddInt8Arg(o_outInt8, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// The ref parameters are read once before the call and overwritten with the returned
		/// values afterwards. Per the schema's help text, calling with 1 and 4 (the third value is
		/// ignored) should leave io_inoutInt8 at 2 and o_outInt8 at 5.
		/// </summary>
		public void Int8Test(sbyte i_inInt8, ref sbyte io_inoutInt8, ref sbyte o_outInt8) {
			GenericCallback sync;
			Int8Test(out sync, i_inInt8, io_inoutInt8, o_outInt8);
			Int8Test(sync, ref io_inoutInt8, ref o_outInt8);
		}

		/// <summary>
		/// The values are passed by copy into the request, so changing the caller's variables after
		/// this returns does not change what was queued.
		/// </summary>
		public void Int8Test(out GenericCallback o_sync, sbyte i_inInt8, sbyte io_inoutInt8, sbyte o_outInt8) {
			o_sync = new GenericCallback();
			Int8Test(i_inInt8, io_inoutInt8, o_outInt8, o_sync.Callback);
		}

		/// <summary>
		/// Only indices 0 and 1 of the waiter are read: 0 holds the inout result and 1 holds the
		/// out result, so the in argument is not echoed. Each value is cast, not converted, to
		/// sbyte.
		/// </summary>
		public void Int8Test(GenericCallback i_sync, ref sbyte io_inoutInt8, ref sbyte o_outInt8) {
			i_sync.WaitOne();
			io_inoutInt8 = (sbyte)i_sync[0];
			o_outInt8 = (sbyte)i_sync[1];
		}

		/// <summary>
		/// Same layout as Int8Test, with AddInt16Arg for each of the three values and "Int16Test"
		/// as the method name.
		/// </summary>
		public void Int16Test(short i_inInt16, short io_inoutInt16, short o_outInt16, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("Int16Test");
			request.AddInt16Arg(i_inInt16, eArgumentDirection.kIn);
			request.AddInt16Arg(io_inoutInt16, eArgumentDirection.kInOut);
			request.AddInt16Arg(o_outInt16, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, inputs 10 and 20 should come back as io_inoutInt16 = 11 and
		/// o_outInt16 = 21.
		/// </summary>
		public void Int16Test(short i_inInt16, ref short io_inoutInt16, ref short o_outInt16) {
			GenericCallback sync;
			Int16Test(out sync, i_inInt16, io_inoutInt16, o_outInt16);
			Int16Test(sync, ref io_inoutInt16, ref o_outInt16);
		}

		/// <summary>
		/// Same starting step as the other out-GenericCallback overloads; pair it with the wait
		/// overload below, which takes the returned waiter.
		/// </summary>
		public void Int16Test(out GenericCallback o_sync, short i_inInt16, short io_inoutInt16, short o_outInt16) {
			o_sync = new GenericCallback();
			Int16Test(i_inInt16, io_inoutInt16, o_outInt16, o_sync.Callback);
		}

		/// <summary>
		/// Index 0 goes to the inout parameter and index 1 to the out parameter; both are cast to
		/// short.
		/// </summary>
		public void Int16Test(GenericCallback i_sync, ref short io_inoutInt16, ref short o_outInt16) {
			i_sync.WaitOne();
			io_inoutInt16 = (short)i_sync[0];
			o_outInt16 = (short)i_sync[1];
		}

		/// <summary>
		/// Same three-argument layout as the other integer tests, using AddInt32Arg.
		/// </summary>
		public void Int32Test(int i_inInt32, int io_inoutInt32, int o_outInt32, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("Int32Test");
			request.AddInt32Arg(i_inInt32, eArgumentDirection.kIn);
			request.AddInt32Arg(io_inoutInt32, eArgumentDirection.kInOut);
			request.AddInt32Arg(o_outInt32, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, inputs 0 and -1 should give io_inoutInt32 = 1 (the in value
		/// plus one) and o_outInt32 = 0 (the old inout value plus one).
		/// </summary>
		public void Int32Test(int i_inInt32, ref int io_inoutInt32, ref int o_outInt32) {
			GenericCallback sync;
			Int32Test(out sync, i_inInt32, io_inoutInt32, o_outInt32);
			Int32Test(sync, ref io_inoutInt32, ref o_outInt32);
		}

		/// <summary>
		/// Hands back a waiter whose Callback is already attached to the queued request; the caller
		/// must keep it in order to collect the results.
		/// </summary>
		public void Int32Test(out GenericCallback o_sync, int i_inInt32, int io_inoutInt32, int o_outInt32) {
			o_sync = new GenericCallback();
			Int32Test(i_inInt32, io_inoutInt32, o_outInt32, o_sync.Callback);
		}

		/// <summary>
		/// The results are read in the same fixed order as the other tests: 0 is the inout result
		/// and 1 is the out result.
		/// </summary>
		public void Int32Test(GenericCallback i_sync, ref int io_inoutInt32, ref int o_outInt32) {
			i_sync.WaitOne();
			io_inoutInt32 = (int)i_sync[0];
			o_outInt32 = (int)i_sync[1];
		}

		/// <summary>
		/// Same layout using AddInt64Arg. The schema marks this method type="static", but the
		/// wrapper here is an instance method like the others and sends the request for this
		/// object.
		/// </summary>
		public void Int64Test(long i_inInt64, long io_inoutInt64, long o_outInt64, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("Int64Test");
			request.AddInt64Arg(i_inInt64, eArgumentDirection.kIn);
			request.AddInt64Arg(io_inoutInt64, eArgumentDirection.kInOut);
			request.AddInt64Arg(o_outInt64, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, inputs 100 and 200 should leave io_inoutInt64 at 101 and
		/// o_outInt64 at 201.
		/// </summary>
		public void Int64Test(long i_inInt64, ref long io_inoutInt64, ref long o_outInt64) {
			GenericCallback sync;
			Int64Test(out sync, i_inInt64, io_inoutInt64, o_outInt64);
			Int64Test(sync, ref io_inoutInt64, ref o_outInt64);
		}

		/// <summary>
		/// Non-blocking start for Int64Test; finish it with the GenericCallback overload below.
		/// </summary>
		public void Int64Test(out GenericCallback o_sync, long i_inInt64, long io_inoutInt64, long o_outInt64) {
			o_sync = new GenericCallback();
			Int64Test(i_inInt64, io_inoutInt64, o_outInt64, o_sync.Callback);
		}

		/// <summary>
		/// Reads index 0 into the inout parameter and index 1 into the out parameter as long.
		/// </summary>
		public void Int64Test(GenericCallback i_sync, ref long io_inoutInt64, ref long o_outInt64) {
			i_sync.WaitOne();
			io_inoutInt64 = (long)i_sync[0];
			o_outInt64 = (long)i_sync[1];
		}

		/// <summary>
		/// Same layout using AddBoolArg. The schema also marks this method type="static", while the
		/// wrapper is an ordinary instance call.
		/// </summary>
		public void BoolTest(bool i_inBool, bool io_inoutBool, bool o_outBool, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("BoolTest");
			request.AddBoolArg(i_inBool, eArgumentDirection.kIn);
			request.AddBoolArg(io_inoutBool, eArgumentDirection.kInOut);
			request.AddBoolArg(o_outBool, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, the results are negations rather than increments. For
		/// example, inBool false with inoutBool true should give io_inoutBool = true (NOT false)
		/// and o_outBool = false (NOT true).
		/// </summary>
		public void BoolTest(bool i_inBool, ref bool io_inoutBool, ref bool o_outBool) {
			GenericCallback sync;
			BoolTest(out sync, i_inBool, io_inoutBool, o_outBool);
			BoolTest(sync, ref io_inoutBool, ref o_outBool);
		}

		/// <summary>
		/// Starts BoolTest without waiting and returns the waiter to collect it with.
		/// </summary>
		public void BoolTest(out GenericCallback o_sync, bool i_inBool, bool io_inoutBool, bool o_outBool) {
			o_sync = new GenericCallback();
			BoolTest(i_inBool, io_inoutBool, o_outBool, o_sync.Callback);
		}

		/// <summary>
		/// Index 0 is the negated in value, now in the inout slot; index 1 is the negated old inout
		/// value, now in the out slot.
		/// </summary>
		public void BoolTest(GenericCallback i_sync, ref bool io_inoutBool, ref bool o_outBool) {
			i_sync.WaitOne();
			io_inoutBool = (bool)i_sync[0];
			o_outBool = (bool)i_sync[1];
		}

		/// <summary>
		/// Same layout using AddDoubleArg.
		/// </summary>
		public void DoubleTest(double i_inDouble, double io_inoutDouble, double o_outDouble, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("DoubleTest");
			request.AddDoubleArg(i_inDouble, eArgumentDirection.kIn);
			request.AddDoubleArg(io_inoutDouble, eArgumentDirection.kInOut);
			request.AddDoubleArg(o_outDouble, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, inputs 1.5 and 2.25 should give io_inoutDouble = 2.5 and
		/// o_outDouble = 3.25.
		/// </summary>
		public void DoubleTest(double i_inDouble, ref double io_inoutDouble, ref double o_outDouble) {
			GenericCallback sync;
			DoubleTest(out sync, i_inDouble, io_inoutDouble, o_outDouble);
			DoubleTest(sync, ref io_inoutDouble, ref o_outDouble);
		}

		/// <summary>
		/// Non-blocking start for DoubleTest.
		/// </summary>
		public void DoubleTest(out GenericCallback o_sync, double i_inDouble, double io_inoutDouble, double o_outDouble) {
			o_sync = new GenericCallback();
			DoubleTest(i_inDouble, io_inoutDouble, o_outDouble, o_sync.Callback);
		}

		/// <summary>
		/// Casts index 0 and index 1 to double for the inout and out parameters, in that order.
		/// </summary>
		public void DoubleTest(GenericCallback i_sync, ref double io_inoutDouble, ref double o_outDouble) {
			i_sync.WaitOne();
			io_inoutDouble = (double)i_sync[0];
			o_outDouble = (double)i_sync[1];
		}

		/// <summary>
		/// Same layout using AddStringArg; the out string is sent with whatever value the caller
		/// passed in.
		/// </summary>
		public void StringTest(string i_inString, string io_inoutString, string o_outString, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("StringTest");
			request.AddStringArg(i_inString, eArgumentDirection.kIn);
			request.AddStringArg(io_inoutString, eArgumentDirection.kInOut);
			request.AddStringArg(o_outString, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, each result is a string appended to itself. Inputs "ab" and
		/// "cd" should give io_inoutString = "abab" and o_outString = "cdcd".
		/// </summary>
		public void StringTest(string i_inString, ref string io_inoutString, ref string o_outString) {
			GenericCallback sync;
			StringTest(out sync, i_inString, io_inoutString, o_outString);
			StringTest(sync, ref io_inoutString, ref o_outString);
		}

		/// <summary>
		/// Non-blocking start for StringTest; the string references are captured into the request
		/// at this point.
		/// </summary>
		public void StringTest(out GenericCallback o_sync, string i_inString, string io_inoutString, string o_outString) {
			o_sync = new GenericCallback();
			StringTest(i_inString, io_inoutString, o_outString, o_sync.Callback);
		}

		/// <summary>
		/// Replaces both ref strings with the values the waiter holds at indices 0 and 1.
		/// </summary>
		public void StringTest(GenericCallback i_sync, ref string io_inoutString, ref string o_outString) {
			i_sync.WaitOne();
			io_inoutString = (string)i_sync[0];
			o_outString = (string)i_sync[1];
		}

		/// <summary>
		/// Same layout using AddOctetsArg with byte arrays. The arrays are reference types, so what
		/// is handed over is the caller's array objects.
		/// </summary>
		public void OctetsTest(byte[] i_inOctets, byte[] io_inoutOctets, byte[] o_outOctets, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("OctetsTest");
			request.AddOctetsArg(i_inOctets, eArgumentDirection.kIn);
			request.AddOctetsArg(io_inoutOctets, eArgumentDirection.kInOut);
			request.AddOctetsArg(o_outOctets, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, the contents shift by one slot: the in bytes come back as
		/// the inout result, and the old inout bytes come back as the out result.
		/// </summary>
		public void OctetsTest(byte[] i_inOctets, ref byte[] io_inoutOctets, ref byte[] o_outOctets) {
			GenericCallback sync;
			OctetsTest(out sync, i_inOctets, io_inoutOctets, o_outOctets);
			OctetsTest(sync, ref io_inoutOctets, ref o_outOctets);
		}

		/// <summary>
		/// Non-blocking start for OctetsTest.
		/// </summary>
		public void OctetsTest(out GenericCallback o_sync, byte[] i_inOctets, byte[] io_inoutOctets, byte[] o_outOctets) {
			o_sync = new GenericCallback();
			OctetsTest(i_inOctets, io_inoutOctets, o_outOctets, o_sync.Callback);
		}

		/// <summary>
		/// After this, the caller's two variables refer to the arrays the waiter returned at
		/// indices 0 and 1 rather than to the arrays originally passed.
		/// </summary>
		public void OctetsTest(GenericCallback i_sync, ref byte[] io_inoutOctets, ref byte[] o_outOctets) {
			i_sync.WaitOne();
			io_inoutOctets = (byte[])i_sync[0];
			o_outOctets = (byte[])i_sync[1];
		}

		/// <summary>
		/// Only two arguments, in and out; the schema gives FileTest no inout argument, and both
		/// are added with AddRemoteFileArg.
		/// </summary>
		public void FileTest(RemoteFile i_inFile, RemoteFile o_outFile, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("FileTest");
			request.AddRemoteFileArg(i_inFile, eArgumentDirection.kIn);
			request.AddRemoteFileArg(o_outFile, eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Unlike the other blocking forms, this takes no ref parameters, so the RemoteFile objects
		/// passed in are the only handles the caller keeps.
		/// </summary>
		public void FileTest(RemoteFile i_inFile, RemoteFile o_outFile) {
			GenericCallback sync;
			FileTest(out sync, i_inFile, o_outFile);
			FileTest(sync);
		}

		/// <summary>
		/// Non-blocking start for FileTest.
		/// </summary>
		public void FileTest(out GenericCallback o_sync, RemoteFile i_inFile, RemoteFile o_outFile) {
			o_sync = new GenericCallback();
			FileTest(i_inFile, o_outFile, o_sync.Callback);
		}

		/// <summary>
		/// Only waits for the reply; unlike the tests with results, it copies no values out of the
		/// waiter.
		/// </summary>
		public void FileTest(GenericCallback i_sync) {
			i_sync.WaitOne();
		}

		/// <summary>
		/// Enums have no typed adder, so each value goes through the generic AddArg together with
		/// typeof(eMyEnum) and its direction.
		/// </summary>
		public void EnumTest(eMyEnum i_inEnum, eMyEnum io_inoutEnum, eMyEnum o_outEnum, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("EnumTest");
			request.AddArg(i_inEnum, typeof(eMyEnum), eArgumentDirection.kIn);
			request.AddArg(io_inoutEnum, typeof(eMyEnum), eArgumentDirection.kInOut);
			request.AddArg(o_outEnum, typeof(eMyEnum), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, the values shift by one slot. For inputs kSymbol1 and
		/// kSymbol3, io_inoutEnum should become kSymbol1 and o_outEnum kSymbol3.
		/// </summary>
		public void EnumTest(eMyEnum i_inEnum, ref eMyEnum io_inoutEnum, ref eMyEnum o_outEnum) {
			GenericCallback sync;
			EnumTest(out sync, i_inEnum, io_inoutEnum, o_outEnum);
			EnumTest(sync, ref io_inoutEnum, ref o_outEnum);
		}

		/// <summary>
		/// Non-blocking start for EnumTest.
		/// </summary>
		public void EnumTest(out GenericCallback o_sync, eMyEnum i_inEnum, eMyEnum io_inoutEnum, eMyEnum o_outEnum) {
			o_sync = new GenericCallback();
			EnumTest(i_inEnum, io_inoutEnum, o_outEnum, o_sync.Callback);
		}

		/// <summary>
		/// Casts index 0 and index 1 to eMyEnum; a cast from an integer value does not check it
		/// against the three declared symbols.
		/// </summary>
		public void EnumTest(GenericCallback i_sync, ref eMyEnum io_inoutEnum, ref eMyEnum o_outEnum) {
			i_sync.WaitOne();
			io_inoutEnum = (eMyEnum)i_sync[0];
			o_outEnum = (eMyEnum)i_sync[1];
		}

		/// <summary>
		/// MyStruct is a class, so each argument is a reference handed to the generic AddArg along
		/// with typeof(MyStruct).
		/// </summary>
		public void StructTest(MyStruct i_inStruct, MyStruct io_inoutStruct, MyStruct o_outStruct, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("StructTest");
			request.AddArg(i_inStruct, typeof(MyStruct), eArgumentDirection.kIn);
			request.AddArg(io_inoutStruct, typeof(MyStruct), eArgumentDirection.kInOut);
			request.AddArg(o_outStruct, typeof(MyStruct), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// The ref parameters end up holding whatever MyStruct objects the waiter returns. The
		/// caller's original objects are not filled in place, so other references to them keep the
		/// old values.
		/// </summary>
		public void StructTest(MyStruct i_inStruct, ref MyStruct io_inoutStruct, ref MyStruct o_outStruct) {
			GenericCallback sync;
			StructTest(out sync, i_inStruct, io_inoutStruct, o_outStruct);
			StructTest(sync, ref io_inoutStruct, ref o_outStruct);
		}

		/// <summary>
		/// Non-blocking start for StructTest.
		/// </summary>
		public void StructTest(out GenericCallback o_sync, MyStruct i_inStruct, MyStruct io_inoutStruct, MyStruct o_outStruct) {
			o_sync = new GenericCallback();
			StructTest(i_inStruct, io_inoutStruct, o_outStruct, o_sync.Callback);
		}

		/// <summary>
		/// Index 0 becomes the inout struct and index 1 the out struct; reading their version-2
		/// members afterwards is still subject to MyStruct's version check.
		/// </summary>
		public void StructTest(GenericCallback i_sync, ref MyStruct io_inoutStruct, ref MyStruct o_outStruct) {
			i_sync.WaitOne();
			io_inoutStruct = (MyStruct)i_sync[0];
			o_outStruct = (MyStruct)i_sync[1];
		}

		/// <summary>
		/// List arguments also go through the generic AddArg with the list's Type; the three lists
		/// are added in the same in, inout, out order as the primitive tests.
		/// </summary>
		public void ListTestInt8(ListInt8 i_inList, ListInt8 io_inoutList, ListInt8 o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestInt8");
			request.AddArg(i_inList, typeof(ListInt8), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListInt8), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListInt8), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Per the schema's help text, passing [1, 2] as the in list and [3] as the inout list
		/// should give io_inoutList = [1, 2] and o_outList = [3].
		/// </summary>
		public void ListTestInt8(ListInt8 i_inList, ref ListInt8 io_inoutList, ref ListInt8 o_outList) {
			GenericCallback sync;
			ListTestInt8(out sync, i_inList, io_inoutList, o_outList);
			ListTestInt8(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestInt8.
		/// </summary>
		public void ListTestInt8(out GenericCallback o_sync, ListInt8 i_inList, ListInt8 io_inoutList, ListInt8 o_outList) {
			o_sync = new GenericCallback();
			ListTestInt8(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// The caller's list variables are replaced by the list objects at indices 0 and 1, not
		/// refilled element by element.
		/// </summary>
		public void ListTestInt8(GenericCallback i_sync, ref ListInt8 io_inoutList, ref ListInt8 o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListInt8)i_sync[0];
			o_outList = (ListInt8)i_sync[1];
		}

		/// <summary>
		/// Same pattern as ListTestInt8, with ListInt16 as the argument type.
		/// </summary>
		public void ListTestInt16(ListInt16 i_inList, ListInt16 io_inoutList, ListInt16 o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestInt16");
			request.AddArg(i_inList, typeof(ListInt16), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListInt16), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListInt16), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form; the returned lists replace the caller's references.
		/// </summary>
		public void ListTestInt16(ListInt16 i_inList, ref ListInt16 io_inoutList, ref ListInt16 o_outList) {
			GenericCallback sync;
			ListTestInt16(out sync, i_inList, io_inoutList, o_outList);
			ListTestInt16(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestInt16.
		/// </summary>
		public void ListTestInt16(out GenericCallback o_sync, ListInt16 i_inList, ListInt16 io_inoutList, ListInt16 o_outList) {
			o_sync = new GenericCallback();
			ListTestInt16(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListInt16.
		/// </summary>
		public void ListTestInt16(GenericCallback i_sync, ref ListInt16 io_inoutList, ref ListInt16 o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListInt16)i_sync[0];
			o_outList = (ListInt16)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListInt32.
		/// </summary>
		public void ListTestInt32(ListInt32 i_inList, ListInt32 io_inoutList, ListInt32 o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestInt32");
			request.AddArg(i_inList, typeof(ListInt32), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListInt32), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListInt32), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestInt32.
		/// </summary>
		public void ListTestInt32(ListInt32 i_inList, ref ListInt32 io_inoutList, ref ListInt32 o_outList) {
			GenericCallback sync;
			ListTestInt32(out sync, i_inList, io_inoutList, o_outList);
			ListTestInt32(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestInt32.
		/// </summary>
		public void ListTestInt32(out GenericCallback o_sync, ListInt32 i_inList, ListInt32 io_inoutList, ListInt32 o_outList) {
			o_sync = new GenericCallback();
			ListTestInt32(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListInt32.
		/// </summary>
		public void ListTestInt32(GenericCallback i_sync, ref ListInt32 io_inoutList, ref ListInt32 o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListInt32)i_sync[0];
			o_outList = (ListInt32)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListInt64.
		/// </summary>
		public void ListTestInt64(ListInt64 i_inList, ListInt64 io_inoutList, ListInt64 o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestInt64");
			request.AddArg(i_inList, typeof(ListInt64), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListInt64), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListInt64), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestInt64.
		/// </summary>
		public void ListTestInt64(ListInt64 i_inList, ref ListInt64 io_inoutList, ref ListInt64 o_outList) {
			GenericCallback sync;
			ListTestInt64(out sync, i_inList, io_inoutList, o_outList);
			ListTestInt64(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestInt64.
		/// </summary>
		public void ListTestInt64(out GenericCallback o_sync, ListInt64 i_inList, ListInt64 io_inoutList, ListInt64 o_outList) {
			o_sync = new GenericCallback();
			ListTestInt64(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListInt64.
		/// </summary>
		public void ListTestInt64(GenericCallback i_sync, ref ListInt64 io_inoutList, ref ListInt64 o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListInt64)i_sync[0];
			o_outList = (ListInt64)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListBool.
		/// </summary>
		public void ListTestBool(ListBool i_inList, ListBool io_inoutList, ListBool o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestBool");
			request.AddArg(i_inList, typeof(ListBool), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListBool), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListBool), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestBool.
		/// </summary>
		public void ListTestBool(ListBool i_inList, ref ListBool io_inoutList, ref ListBool o_outList) {
			GenericCallback sync;
			ListTestBool(out sync, i_inList, io_inoutList, o_outList);
			ListTestBool(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestBool.
		/// </summary>
		public void ListTestBool(out GenericCallback o_sync, ListBool i_inList, ListBool io_inoutList, ListBool o_outList) {
			o_sync = new GenericCallback();
			ListTestBool(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListBool.
		/// </summary>
		public void ListTestBool(GenericCallback i_sync, ref ListBool io_inoutList, ref ListBool o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListBool)i_sync[0];
			o_outList = (ListBool)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListDouble.
		/// </summary>
		public void ListTestDouble(ListDouble i_inList, ListDouble io_inoutList, ListDouble o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestDouble");
			request.AddArg(i_inList, typeof(ListDouble), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListDouble), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListDouble), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestDouble.
		/// </summary>
		public void ListTestDouble(ListDouble i_inList, ref ListDouble io_inoutList, ref ListDouble o_outList) {
			GenericCallback sync;
			ListTestDouble(out sync, i_inList, io_inoutList, o_outList);
			ListTestDouble(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestDouble.
		/// </summary>
		public void ListTestDouble(out GenericCallback o_sync, ListDouble i_inList, ListDouble io_inoutList, ListDouble o_outList) {
			o_sync = new GenericCallback();
			ListTestDouble(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListDouble.
		/// </summary>
		public void ListTestDouble(GenericCallback i_sync, ref ListDouble io_inoutList, ref ListDouble o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListDouble)i_sync[0];
			o_outList = (ListDouble)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListString.
		/// </summary>
		public void ListTestString(ListString i_inList, ListString io_inoutList, ListString o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestString");
			request.AddArg(i_inList, typeof(ListString), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListString), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListString), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestString.
		/// </summary>
		public void ListTestString(ListString i_inList, ref ListString io_inoutList, ref ListString o_outList) {
			GenericCallback sync;
			ListTestString(out sync, i_inList, io_inoutList, o_outList);
			ListTestString(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestString.
		/// </summary>
		public void ListTestString(out GenericCallback o_sync, ListString i_inList, ListString io_inoutList, ListString o_outList) {
			o_sync = new GenericCallback();
			ListTestString(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListString.
		/// </summary>
		public void ListTestString(GenericCallback i_sync, ref ListString io_inoutList, ref ListString o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListString)i_sync[0];
			o_outList = (ListString)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListOctets, whose elements are byte arrays.
		/// </summary>
		public void ListTestOctets(ListOctets i_inList, ListOctets io_inoutList, ListOctets o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestOctets");
			request.AddArg(i_inList, typeof(ListOctets), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListOctets), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListOctets), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestOctets.
		/// </summary>
		public void ListTestOctets(ListOctets i_inList, ref ListOctets io_inoutList, ref ListOctets o_outList) {
			GenericCallback sync;
			ListTestOctets(out sync, i_inList, io_inoutList, o_outList);
			ListTestOctets(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestOctets.
		/// </summary>
		public void ListTestOctets(out GenericCallback o_sync, ListOctets i_inList, ListOctets io_inoutList, ListOctets o_outList) {
			o_sync = new GenericCallback();
			ListTestOctets(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListOctets.
		/// </summary>
		public void ListTestOctets(GenericCallback i_sync, ref ListOctets io_inoutList, ref ListOctets o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListOctets)i_sync[0];
			o_outList = (ListOctets)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListEnum.
		/// </summary>
		public void ListTestEnum(ListEnum i_inList, ListEnum io_inoutList, ListEnum o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestEnum");
			request.AddArg(i_inList, typeof(ListEnum), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListEnum), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListEnum), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestEnum.
		/// </summary>
		public void ListTestEnum(ListEnum i_inList, ref ListEnum io_inoutList, ref ListEnum o_outList) {
			GenericCallback sync;
			ListTestEnum(out sync, i_inList, io_inoutList, o_outList);
			ListTestEnum(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestEnum.
		/// </summary>
		public void ListTestEnum(out GenericCallback o_sync, ListEnum i_inList, ListEnum io_inoutList, ListEnum o_outList) {
			o_sync = new GenericCallback();
			ListTestEnum(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListEnum.
		/// </summary>
		public void ListTestEnum(GenericCallback i_sync, ref ListEnum io_inoutList, ref ListEnum o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListEnum)i_sync[0];
			o_outList = (ListEnum)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListStruct, whose elements are MyStruct references.
		/// </summary>
		public void ListTestStruct(ListStruct i_inList, ListStruct io_inoutList, ListStruct o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestStruct");
			request.AddArg(i_inList, typeof(ListStruct), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListStruct), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListStruct), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestStruct.
		/// </summary>
		public void ListTestStruct(ListStruct i_inList, ref ListStruct io_inoutList, ref ListStruct o_outList) {
			GenericCallback sync;
			ListTestStruct(out sync, i_inList, io_inoutList, o_outList);
			ListTestStruct(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestStruct.
		/// </summary>
		public void ListTestStruct(out GenericCallback o_sync, ListStruct i_inList, ListStruct io_inoutList, ListStruct o_outList) {
			o_sync = new GenericCallback();
			ListTestStruct(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListStruct; reading a version-2 member of an element still goes
		/// through MyStruct's version check.
		/// </summary>
		public void ListTestStruct(GenericCallback i_sync, ref ListStruct io_inoutList, ref ListStruct o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListStruct)i_sync[0];
			o_outList = (ListStruct)i_sync[1];
		}

		/// <summary>
		/// Same pattern with ListList, a list whose elements are ListInt8 lists.
		/// </summary>
		public void ListTestList(ListList i_inList, ListList io_inoutList, ListList o_outList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ListTestList");
			request.AddArg(i_inList, typeof(ListList), eArgumentDirection.kIn);
			request.AddArg(io_inoutList, typeof(ListList), eArgumentDirection.kInOut);
			request.AddArg(o_outList, typeof(ListList), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Blocking form for ListTestList.
		/// </summary>
		public void ListTestList(ListList i_inList, ref ListList io_inoutList, ref ListList o_outList) {
			GenericCallback sync;
			ListTestList(out sync, i_inList, io_inoutList, o_outList);
			ListTestList(sync, ref io_inoutList, ref o_outList);
		}

		/// <summary>
		/// Non-blocking start for ListTestList.
		/// </summary>
		public void ListTestList(out GenericCallback o_sync, ListList i_inList, ListList io_inoutList, ListList o_outList) {
			o_sync = new GenericCallback();
			ListTestList(i_inList, io_inoutList, o_outList, o_sync.Callback);
		}

		/// <summary>
		/// Reads indices 0 and 1 as ListList.
		/// </summary>
		public void ListTestList(GenericCallback i_sync, ref ListList io_inoutList, ref ListList o_outList) {
			i_sync.WaitOne();
			io_inoutList = (ListList)i_sync[0];
			o_outList = (ListList)i_sync[1];
		}

		/// <summary>
		/// A single out argument of this class's own type, added through the generic AddArg; there
		/// are no in or inout arguments to send.
		/// </summary>
		public void ObjectTest(XPBootstrap o_outObject, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("ObjectTest");
			request.AddArg(o_outObject, typeof(XPBootstrap), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Only one value comes back, so only index 0 is read and assigned to o_outObject.
		/// </summary>
		public void ObjectTest(ref XPBootstrap o_outObject) {
			GenericCallback sync;
			ObjectTest(out sync, o_outObject);
			ObjectTest(sync, ref o_outObject);
		}

		/// <summary>
		/// Non-blocking start for ObjectTest.
		/// </summary>
		public void ObjectTest(out GenericCallback o_sync, XPBootstrap o_outObject) {
			o_sync = new GenericCallback();
			ObjectTest(o_outObject, o_sync.Callback);
		}

		/// <summary>
		/// Index 0 is the only result, because the call has no inout argument ahead of the out one.
		/// </summary>
		public void ObjectTest(GenericCallback i_sync, ref XPBootstrap o_outObject) {
			i_sync.WaitOne();
			o_outObject = (XPBootstrap)i_sync[0];
		}

		/// <summary>
		/// Same single-out-argument layout as ObjectTest, typed as XPUnitTest.
		/// </summary>
		public void CreateTestObject(XPUnitTest o_unitTest, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("CreateTestObject");
			request.AddArg(o_unitTest, typeof(XPUnitTest), eArgumentDirection.kOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// After this returns, o_unitTest holds whatever XPUnitTest the waiter returned at index 0.
		/// </summary>
		public void CreateTestObject(ref XPUnitTest o_unitTest) {
			GenericCallback sync;
			CreateTestObject(out sync, o_unitTest);
			CreateTestObject(sync, ref o_unitTest);
		}

		/// <summary>
		/// Non-blocking start for CreateTestObject.
		/// </summary>
		public void CreateTestObject(out GenericCallback o_sync, XPUnitTest o_unitTest) {
			o_sync = new GenericCallback();
			CreateTestObject(o_unitTest, o_sync.Callback);
		}

		/// <summary>
		/// Reads index 0 as XPUnitTest.
		/// </summary>
		public void CreateTestObject(GenericCallback i_sync, ref XPUnitTest o_unitTest) {
			i_sync.WaitOne();
			o_unitTest = (XPUnitTest)i_sync[0];
		}

		/// <summary>
		/// All three arguments are inout and use types nested in XPUnitTest instead of this class;
		/// each goes through the generic AddArg with its Type.
		/// </summary>
		public void TestUserDefinedTypeScope(XPUnitTest.eUnitTestEnum io_anEnum, XPUnitTest.UnitTestStruct io_aStruct, XPUnitTest.UnitTestList io_aList, ArgumentsCallback i_callBack) {
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("TestUserDefinedTypeScope");
			request.AddArg(io_anEnum, typeof(XPUnitTest.eUnitTestEnum), eArgumentDirection.kInOut);
			request.AddArg(io_aStruct, typeof(XPUnitTest.UnitTestStruct), eArgumentDirection.kInOut);
			request.AddArg(io_aList, typeof(XPUnitTest.UnitTestList), eArgumentDirection.kInOut);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}

		/// <summary>
		/// Because every argument is inout, all three ref parameters are both sent and replaced.
		/// </summary>
		public void TestUserDefinedTypeScope(ref XPUnitTest.eUnitTestEnum io_anEnum, ref XPUnitTest.UnitTestStruct io_aStruct, ref XPUnitTest.UnitTestList io_aList) {
			GenericCallback sync;
			TestUserDefinedTypeScope(out sync, io_anEnum, io_aStruct, io_aList);
			TestUserDefinedTypeScope(sync, ref io_anEnum, ref io_aStruct, ref io_aList);
		}

		/// <summary>
		/// Non-blocking start for TestUserDefinedTypeScope.
		/// </summary>
		public void TestUserDefinedTypeScope(out GenericCallback o_sync, XPUnitTest.eUnitTestEnum io_anEnum, XPUnitTest.UnitTestStruct io_aStruct, XPUnitTest.UnitTestList io_aList) {
			o_sync = new GenericCallback();
			TestUserDefinedTypeScope(io_anEnum, io_aStruct, io_aList, o_sync.Callback);
		}

		/// <summary>
		/// With three inout arguments and no out argument, the results fill indices 0, 1 and 2 in
		/// the order the arguments were added.
		/// </summary>
		public void TestUserDefinedTypeScope(GenericCallback i_sync, ref XPUnitTest.eUnitTestEnum io_anEnum, ref XPUnitTest.UnitTestStruct io_aStruct, ref XPUnitTest.UnitTestList io_aList) {
			i_sync.WaitOne();
			io_anEnum = (XPUnitTest.eUnitTestEnum)i_sync[0];
			io_aStruct = (XPUnitTest.UnitTestStruct)i_sync[1];
			io_aList = (XPUnitTest.UnitTestList)i_sync[2];
		}

		/// <summary>
		/// Values match the schema's Choice values. The enum is int-backed, so default(eMyEnum) is
		/// 0, which none of the three symbols uses.
		/// </summary>
		public enum eMyEnum : int
		{
			kSymbol1 = 5,
			kSymbol2 = 6,
			kSymbol3 = 9,
		}

		/// <summary>
		/// Declared as a class deriving from UdtStruct, so variables of this type hold references
		/// and assignment shares one instance.
		/// </summary>
		public class InnerStruct : UdtStruct
		{
			/// <summary>
			/// Equals the Struct version attribute in _Metaschema; being const, it is inlined into
			/// code that reads it.
			/// </summary>
			public const int kVersion = 2;
			/// <summary>
			/// A separate static from MyStruct's field of the same name; no member of InnerStruct
			/// checks it.
			/// </summary>
			internal static int ms_serverClassVersion = 1;

			/// <summary>
			/// The initial 931 matches the schema default for anInt32; the property's get and set
			/// are both unchecked.
			/// </summary>
			private int m_anInt32 = 931;

			public int anInt32 {
				get { return m_anInt32; }
				set { m_anInt32 = value; }
			}
		}

		/// <summary>
		/// A class deriving from UdtStruct, like InnerStruct. Its field initializers repeat the
		/// schema's member defaults, and three of its getters depend on the static version below.
		/// </summary>
		public class MyStruct : UdtStruct
		{
			/// <summary>
			/// Equals the Struct version attribute in _Metaschema.
			/// </summary>
			public const int kVersion = 2;
			/// <summary>
			/// Shared by every MyStruct instance. While it is below 2, the getters of anInt32,
			/// anInt64 and aBool throw VersionException, so at its starting value of 1 those three
			/// reads fail until something raises it to 2 or higher. The setters and all other
			/// getters never look at it.
			/// </summary>
			internal static int ms_serverClassVersion = 1;

			/// <summary>
			/// The initial values 3, 8, 1, 999, true, 3.5 and "abcdef" mirror the schema defaults
			/// in member order. The schema writes the bool default as 1, which becomes true here.
			/// </summary>
			private sbyte m_anInt8 = 3;
			private short m_anInt16 = 8;
			private int m_anInt32 = 1;
			private long m_anInt64 = 999L;
			private bool m_aBool = true;
			private double m_aDouble = 3.5;
			private string m_aString = "abcdef";
			/// <summary>
			/// The schema gives anOctets no default, so each instance starts with a new empty
			/// ByteArrayList.
			/// </summary>
			private ByteArrayList m_anOctets = new ByteArrayList();
			/// <summary>
			/// The schema gives anEnum no default, so this holds 0, which is not one of the
			/// declared symbols, until it is set.
			/// </summary>
			private eMyEnum m_anEnum = default(eMyEnum);
			/// <summary>
			/// A new InnerStruct per MyStruct, so two MyStruct objects never share an embedded
			/// struct unless one is assigned to both.
			/// </summary>
			private InnerStruct m_aStruct = new InnerStruct();
			/// <summary>
			/// A new empty ListInt8 per instance, for the same reason.
			/// </summary>
			private ListInt8 m_aList = new ListInt8();

			public sbyte anInt8 {
				get { return m_anInt8; }
				set { m_anInt8 = value; }
			}

			public short anInt16 {
				get { return m_anInt16; }
				set { m_anInt16 = value; }
			}

			public int anInt32 {
				get {
					// Example: with ms_serverClassVersion at 1, reading anInt32 on a new MyStruct
					// throws VersionException, while anInt8 on the same object returns 3.
					if (ms_serverClassVersion < 2) {
						throw new VersionException("Client/Server version mismatch for XPBootstrap.MyStruct.anInt32");
					}
					return m_anInt32;
				}
				// The write goes through regardless of version, so the field can be set even while
				// its getter would throw.
				set { m_anInt32 = value; }
			}

			public long anInt64 {
				get {
					// Same guard as anInt32, because the schema also marks anInt64 as version 2.
					if (ms_serverClassVersion < 2) {
						throw new VersionException("Client/Server version mismatch for XPBootstrap.MyStruct.anInt64");
					}
					return m_anInt64;
				}
				// Unchecked, like the other setters.
				set { m_anInt64 = value; }
			}

			public bool aBool {
				get {
					// Same guard; aBool is the third version-2 member in the schema.
					if (ms_serverClassVersion < 2) {
						throw new VersionException("Client/Server version mismatch for XPBootstrap.MyStruct.aBool");
					}
					return m_aBool;
				}
				set { m_aBool = value; }
			}

			public double aDouble {
				get { return m_aDouble; }
				set { m_aDouble = value; }
			}

			public string aString {
				get { return m_aString; }
				set { m_aString = value; }
			}

			/// <summary>
			/// No version guard, because the schema marks anOctets as version 1.
			/// </summary>
			public ByteArrayList anOctets {
				get { return m_anOctets; }
				set { m_anOctets = value; }
			}

			public eMyEnum anEnum {
				get { return m_anEnum; }
				set { m_anEnum = value; }
			}

			/// <summary>
			/// The getter returns the stored InnerStruct reference itself, so changing its anInt32
			/// changes this MyStruct's embedded value.
			/// </summary>
			public InnerStruct aStruct {
				get { return m_aStruct; }
				set { m_aStruct = value; }
			}

			/// <summary>
			/// The getter returns the stored list itself, so adding to it changes this struct; the
			/// setter replaces the reference and accepts null.
			/// </summary>
			public ListInt8 aList {
				get { return m_aList; }
				set { m_aList = value; }
			}
		}

		/// <summary>
		/// Typed wrapper over the InnerList inherited from UdtList. Writes store sbyte values, and
		/// reads cast the stored object back to sbyte, so an element of any other type at a read
		/// position throws InvalidCastException.
		/// </summary>
		public class ListInt8 : UdtList
		{
			public sbyte this[int i_index] {
				get { return (sbyte)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			/// <summary>
			/// Passes back the int result of InnerList.Add unchanged.
			/// </summary>
			public int Add(sbyte i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, sbyte i_value) {
				InnerList.Insert(i_index, i_value);
			}

			/// <summary>
			/// Does the same as the indexer getter, as a method.
			/// </summary>
			public sbyte Get(int i_index) {
				return (sbyte)InnerList[i_index];
			}

			/// <summary>
			/// Builds a new array of the current elements by asking InnerList for one with element
			/// type sbyte; the cast relies on that call returning exactly sbyte[].
			/// </summary>
			public sbyte[] ToArray() {
				return (sbyte[])InnerList.ToArray(typeof(sbyte));
			}

			public void CopyTo(sbyte[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(sbyte[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			/// <summary>
			/// Copies i_count elements, starting at list position i_from, into i_array starting at
			/// index i_start.
			/// </summary>
			public void CopyTo(int i_from, sbyte[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			/// <summary>
			/// Appends the array's elements in order after the existing ones.
			/// </summary>
			public void AddRange(sbyte[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, sbyte[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports sbyte to the UdtList base; keep it in step with the indexer, Add and ToArray
			/// types.
			/// </summary>
			public override Type ElementType {
				get { return typeof(sbyte); }
			}
		}

		/// <summary>
		/// Same shape as ListInt8 with short elements, matching the schema's int16 list.
		/// </summary>
		public class ListInt16 : UdtList
		{
			public short this[int i_index] {
				get { return (short)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(short i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, short i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public short Get(int i_index) {
				return (short)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new short[]; the cast relies on InnerList producing that exact array type.
			/// </summary>
			public short[] ToArray() {
				return (short[])InnerList.ToArray(typeof(short));
			}

			public void CopyTo(short[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(short[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, short[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(short[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, short[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports short as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(short); }
			}
		}

		/// <summary>
		/// Same shape with int elements, matching the schema's int32 list.
		/// </summary>
		public class ListInt32 : UdtList
		{
			public int this[int i_index] {
				get { return (int)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(int i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, int i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public int Get(int i_index) {
				return (int)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new int[] of the current elements.
			/// </summary>
			public int[] ToArray() {
				return (int[])InnerList.ToArray(typeof(int));
			}

			public void CopyTo(int[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(int[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, int[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(int[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, int[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports int as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(int); }
			}
		}

		/// <summary>
		/// Same shape with long elements, matching the schema's int64 list.
		/// </summary>
		public class ListInt64 : UdtList
		{
			public long this[int i_index] {
				get { return (long)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(long i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, long i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public long Get(int i_index) {
				return (long)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new long[] of the current elements.
			/// </summary>
			public long[] ToArray() {
				return (long[])InnerList.ToArray(typeof(long));
			}

			public void CopyTo(long[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(long[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, long[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(long[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, long[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports long as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(long); }
			}
		}

		/// <summary>
		/// Same shape with bool elements.
		/// </summary>
		public class ListBool : UdtList
		{
			public bool this[int i_index] {
				get { return (bool)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(bool i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, bool i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public bool Get(int i_index) {
				return (bool)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new bool[] of the current elements.
			/// </summary>
			public bool[] ToArray() {
				return (bool[])InnerList.ToArray(typeof(bool));
			}

			public void CopyTo(bool[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(bool[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, bool[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(bool[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, bool[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports bool as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(bool); }
			}
		}

		/// <summary>
		/// Same shape with double elements.
		/// </summary>
		public class ListDouble : UdtList
		{
			public double this[int i_index] {
				get { return (double)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(double i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, double i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public double Get(int i_index) {
				return (double)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new double[] of the current elements.
			/// </summary>
			public double[] ToArray() {
				return (double[])InnerList.ToArray(typeof(double));
			}

			public void CopyTo(double[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(double[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, double[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(double[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, double[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports double as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(double); }
			}
		}

		/// <summary>
		/// Same shape with string elements; because string is a reference type, the cast in the
		/// getters lets stored nulls through as null.
		/// </summary>
		public class ListString : UdtList
		{
			public string this[int i_index] {
				get { return (string)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(string i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, string i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public string Get(int i_index) {
				return (string)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new string[] of the current elements.
			/// </summary>
			public string[] ToArray() {
				return (string[])InnerList.ToArray(typeof(string));
			}

			public void CopyTo(string[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(string[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, string[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(string[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, string[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports string as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(string); }
			}
		}

		/// <summary>
		/// Each element is a byte array reference, so changing an array obtained from the list also
		/// changes the array the list holds.
		/// </summary>
		public class ListOctets : UdtList
		{
			public byte[] this[int i_index] {
				get { return (byte[])InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(byte[] i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, byte[] i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public byte[] Get(int i_index) {
				return (byte[])InnerList[i_index];
			}

			/// <summary>
			/// Returns a jagged byte[][]; the outer array is new, but its entries refer to the same
			/// byte arrays the list holds.
			/// </summary>
			public byte[][] ToArray() {
				return (byte[][])InnerList.ToArray(typeof(byte[]));
			}

			public void CopyTo(byte[][] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(byte[][] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, byte[][] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(byte[][] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, byte[][] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports byte[] as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(byte[]); }
			}
		}

		/// <summary>
		/// Elements are eMyEnum values, stored as objects; the casts in the getters require each
		/// stored object to be an eMyEnum.
		/// </summary>
		public class ListEnum : UdtList
		{
			public eMyEnum this[int i_index] {
				get { return (eMyEnum)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(eMyEnum i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, eMyEnum i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public eMyEnum Get(int i_index) {
				return (eMyEnum)InnerList[i_index];
			}

			/// <summary>
			/// Returns a new eMyEnum[] of the current elements.
			/// </summary>
			public eMyEnum[] ToArray() {
				return (eMyEnum[])InnerList.ToArray(typeof(eMyEnum));
			}

			public void CopyTo(eMyEnum[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(eMyEnum[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, eMyEnum[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(eMyEnum[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, eMyEnum[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports eMyEnum as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(eMyEnum); }
			}
		}

		/// <summary>
		/// Elements are MyStruct references, so each element keeps MyStruct's version check on its
		/// version-2 members.
		/// </summary>
		public class ListStruct : UdtList
		{
			public MyStruct this[int i_index] {
				get { return (MyStruct)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(MyStruct i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, MyStruct i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public MyStruct Get(int i_index) {
				return (MyStruct)InnerList[i_index];
			}

			/// <summary>
			/// The new array holds the same MyStruct objects as the list, not copies of them.
			/// </summary>
			public MyStruct[] ToArray() {
				return (MyStruct[])InnerList.ToArray(typeof(MyStruct));
			}

			public void CopyTo(MyStruct[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(MyStruct[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, MyStruct[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(MyStruct[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, MyStruct[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports MyStruct as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(MyStruct); }
			}
		}

		/// <summary>
		/// Each element is itself a ListInt8, giving a list of lists of sbyte that is nested one
		/// level deep.
		/// </summary>
		public class ListList : UdtList
		{
			public ListInt8 this[int i_index] {
				get { return (ListInt8)InnerList[i_index]; }
				set { InnerList[i_index] = value; }
			}

			public int Add(ListInt8 i_value) {
				return InnerList.Add(i_value);
			}

			public void Insert(int i_index, ListInt8 i_value) {
				InnerList.Insert(i_index, i_value);
			}

			public ListInt8 Get(int i_index) {
				return (ListInt8)InnerList[i_index];
			}

			/// <summary>
			/// The new array refers to the same inner ListInt8 objects that the list holds.
			/// </summary>
			public ListInt8[] ToArray() {
				return (ListInt8[])InnerList.ToArray(typeof(ListInt8));
			}

			public void CopyTo(ListInt8[] i_array) {
				InnerList.CopyTo(i_array);
			}

			public void CopyTo(ListInt8[] i_array, int i_start) {
				InnerList.CopyTo(i_array, i_start);
			}

			public void CopyTo(int i_from, ListInt8[] i_array, int i_start, int i_count) {
				InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}

			public void AddRange(ListInt8[] i_array) {
				InnerList.AddRange(i_array);
			}

			public void InsertRange(int i_index, ListInt8[] i_array) {
				InnerList.InsertRange(i_index, i_array);
			}

			/// <summary>
			/// Reports ListInt8 as the element type to the base.
			/// </summary>
			public override Type ElementType {
				get { return typeof(ListInt8); }
			}
		}
	}
}
