/*
 * Serves one remote object type over an XML request protocol. An embedded XML schema declares the
 * type's enums, structs, lists and callable methods, and a static table maps each method's
 * fingerprint string to a handler. A caller resolves a handler through GetRemoteMethod and invokes
 * it with the target object and an XmlRequestContext. The handler reads the in and inout arguments
 * by position, releases them, calls the matching abstract _impl method or a static XPBootstrap
 * method, then writes the inout and out values back in a response. The nested classes give typed
 * access to the list and struct values those handlers pass.
 */
namespace valdelin.tscs {
    using System;
    using valdelin.ct;
    using valdelin.scs;
    using System.Collections;
    
    /// <summary>
    /// A concrete class must supply the 24 instance _impl methods below. Int64Test and BoolTest are
    /// sent to static methods on XPBootstrap and have no abstract counterpart here. The schema
    /// text, the nested types, the abstract signatures, the fingerprint keys in the static
    /// constructor and the versions in _classInfo all describe the same interface, so a change to
    /// one has to be carried into the others.
    /// </summary>
    public abstract class XPBootstrapSkeleton : XProtocolObject {
        /// <summary>
        /// This verbatim string is the source handed to SchemaNode in the static constructor; each
        /// doubled quote inside it stands for one quote character. Each Method2 element corresponds
        /// to one fingerprint key registered below, built from its Argument elements in order as
        /// direction_type, with in used where the direction attribute is absent. Struct member
        /// defaults here are repeated by field initialisers in InnerStruct and MyStruct, and the
        /// Struct version attributes reappear in _classInfo.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>   
            
            <Node nodeType=""XPBootstrap"" baseType=""XProtocolObject"">
                <help>Main x-protocol infrastructure regression testing object</help>
            
                <Enum name=""eMyEnum"">
                    <help>A test enum (user defined type)</help>
                    <Choices>
                        <Choice symbol=""kSymbol1"" value=""5""/>
                        <Choice symbol=""kSymbol2"" value=""6""/>
                        <Choice symbol=""kSymbol3"" value=""9""/>
                    </Choices>
                </Enum>
            
                <Struct name=""InnerStruct"" version=""2"">
                    <help>A simple test struct (user defined type)</help>
                    <Member name=""anInt32"" type=""int32"" default=""931"" version=""1"">
                        <help>A 32 bit int contained in a struct</help>
                    </Member>
                </Struct>
            
                <List name=""ListInt8"" type=""int8"">
                    <help>A list of 8 bit integers (user defined type)</help>
                </List>
            
                <Struct name=""MyStruct"" version=""2"">
                    <help>A complex structure (user defined type)</help>
                    <Member name=""anInt8"" type=""int8"" default=""3"" version=""1"">
                        <help>An 8 bit integer</help>
                    </Member>
                    <Member name=""anInt16"" type=""int16"" default=""8"" version=""1"">
                        <help>A 16 bit integer</help>
                    </Member>
                    <Member name=""anInt32"" type=""int32"" default=""1"" version=""2"">
                        <help>A 32 bit integer</help>
                    </Member>
                    <Member name=""anInt64"" type=""int64"" default=""999"" version=""2"">
                        <help>A 64 bit integer</help>
                    </Member>
                    <Member name=""aBool"" type=""bool"" default=""1"" version=""2"">
                        <help>A bool</help>
                    </Member>
                    <Member name=""aDouble"" type=""double"" default=""3.5"" version=""1"">
                        <help>A double</help>
                    </Member>
                    <Member name=""aString"" type=""string"" default=""abcdef"" version=""1"">
                        <help>A string</help>
                    </Member>
                    <Member name=""anOctets"" type=""octets"" version=""1"">
                        <help>A array of octets</help>
                    </Member>
                    <Member name=""anEnum"" type=""XPBootstrap.eMyEnum"" version=""1"">
                        <help>An enum</help>
                    </Member>
                    <Member name=""aStruct"" type=""XPBootstrap.InnerStruct"" version=""1"">
                        <help>An embedded struct</help>
                    </Member>
                    <Member name=""aList"" type=""XPBootstrap.ListInt8"" version=""1"">
                        <help>A list of 8 bit integers</help>
                    </Member>
                </Struct>
            
                <List name=""ListInt16"" type=""int16"">
                    <help>A list of 16 bit integers</help>
                </List>
                <List name=""ListInt32"" type=""int32"">
                    <help>A list of 32 bit integers</help>
                </List>
                <List name=""ListInt64"" type=""int64"">
                    <help>A list of 64 bit integers</help>
                </List>
                <List name=""ListBool"" type=""bool"">
                    <help>A list of bools</help>
                </List>
                <List name=""ListDouble"" type=""double"">
                    <help>A list of doubles</help>
                </List>
                <List name=""ListString"" type=""string"">
                    <help>A list of strings</help>
                </List>
                <List name=""ListOctets"" type=""octets"">
                    <help>A list of octet arrays</help>
                </List>
                <List name=""ListEnum"" type=""XPBootstrap.eMyEnum"">
                    <help>A list of enums</help>
                </List>
                <List name=""ListStruct"" type=""XPBootstrap.MyStruct"">
                    <help>A list of complex structures</help>
                </List>
                <List name=""ListList"" type=""XPBootstrap.ListInt8"">
                    <help>A list of lists of 8 bit integers</help>
                </List>
            
                <Method2 name=""Ping"">
                    <help>Empty function to check basic connecticity</help>
                </Method2>
            
                <Method2 name=""Int8Test"">
                    <help>
                      Basic types test. Returns argument 2 incremented by 1 in argument 3 
                      and argument 1 incremented by 1 in argument 2.
                    </help>
                    <Argument name=""inInt8"" type=""int8"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutInt8"" direction=""inout"" type=""int8"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outInt8"" direction=""out"" type=""int8"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Int16Test"">
                    <help>
                      Basic types test. Returns argument 2 incremented by 1 in argument 3 
                      and argument 1 incremented by 1 in argument 2.
                    </help>
                    <Argument name=""inInt16"" type=""int16"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutInt16"" direction=""inout"" type=""int16"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outInt16"" direction=""out"" type=""int16"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Int32Test"">
                    <help>
                      Basic types test. Returns argument 2 incremented by 1 in argument 3 
                      and argument 1 incremented by 1 in argument 2.
                    </help>
                    <Argument name=""inInt32"" type=""int32"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutInt32"" direction=""inout"" type=""int32"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outInt32"" direction=""out"" type=""int32"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""Int64Test"" type=""static"">
                    <help>
                      Basic types test. Returns argument 2 incremented by 1 in argument 3 
                      and argument 1 incremented by 1 in argument 2.
                    </help>
                    <Argument name=""inInt64"" type=""int64"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutInt64"" direction=""inout"" type=""int64"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outInt64"" direction=""out"" type=""int64"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""BoolTest"" type=""static"">
                    <help>
                      Basic types test. Returns NOT argument 2 in argument 3 
                      and NOT argument 1 in argument 2.
                    </help>
                    <Argument name=""inBool"" type=""bool"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutBool"" direction=""inout"" type=""bool"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outBool"" direction=""out"" type=""bool"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""DoubleTest"">
                    <help>
                      Basic types test. Returns argument 2 incremented by 1 in argument 3 
                      and argument 1 incremented by 1 in argument 2.
                    </help>
                    <Argument name=""inDouble"" type=""double"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutDouble"" direction=""inout"" type=""double"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outDouble"" direction=""out"" type=""double"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""StringTest"">
                    <help>
                      Basic types test. Returns argument 2 appended to itself in argument 3 
                      and argument 1 appended to itself in argument 2.
                    </help>
                    <Argument name=""inString"" type=""string"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutString"" direction=""inout"" type=""string"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outString"" direction=""out"" type=""string"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""OctetsTest"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inOctets"" type=""octets"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutOctets"" direction=""inout"" type=""octets"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outOctets"" direction=""out"" type=""octets"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""FileTest"">
                    <help>
                      File argument test. Returns the file passed in argument 1 as argument 2.
                    </help>
                    <Argument name=""inFile"" type=""file"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""outFile"" direction=""out"" type=""file"">
                        <help>Argument 2</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""EnumTest"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inEnum"" type=""XPBootstrap.eMyEnum"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutEnum"" direction=""inout"" type=""XPBootstrap.eMyEnum"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outEnum"" direction=""out"" type=""XPBootstrap.eMyEnum"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""StructTest"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inStruct"" type=""XPBootstrap.MyStruct"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutStruct"" direction=""inout"" type=""XPBootstrap.MyStruct"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outStruct"" direction=""out"" type=""XPBootstrap.MyStruct"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestInt8"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListInt8"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListInt8"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListInt8"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestInt16"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListInt16"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListInt16"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListInt16"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestInt32"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListInt32"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListInt32"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListInt32"">
                        <help>Argument 1</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestInt64"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListInt64"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListInt64"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListInt64"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestBool"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListBool"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListBool"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListBool"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestDouble"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListDouble"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListDouble"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListDouble"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestString"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListString"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListString"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListString"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestOctets"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListOctets"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListOctets"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListOctets"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestEnum"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListEnum"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListEnum"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListEnum"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestStruct"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListStruct"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListStruct"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListStruct"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ListTestList"">
                    <help>
                      Basic types test. Returns argument 2 in argument 3 
                      and argument 1 in argument 2.
                    </help>
                    <Argument name=""inList"" type=""XPBootstrap.ListList"">
                        <help>Argument 1</help>
                    </Argument>
                    <Argument name=""inoutList"" direction=""inout"" type=""XPBootstrap.ListList"">
                        <help>Argument 2</help>
                    </Argument>
                    <Argument name=""outList"" direction=""out"" type=""XPBootstrap.ListList"">
                        <help>Argument 3</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""ObjectTest"">
                    <help>
                       Returns a reference to self/this.
                    </help>
                    <Argument name=""outObject"" direction=""out"" type=""XPBootstrap"">
                        <help>Reference to self/this</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""CreateTestObject"">
                    <help>
                       Creates an XPUnitTest regression object
                    </help>
                    <Argument name=""unitTest"" direction=""out"" type=""XPUnitTest"">
                        <help>Reference to the created regression object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""TestUserDefinedTypeScope"">
                    <help>
                       Dummy call to test foreign scopes
                    </help>
                    <Argument name=""anEnum"" direction=""inout"" type=""XPUnitTest.eUnitTestEnum"">
                        <help>An enum in a different scope</help>
                    </Argument>
                    <Argument name=""aStruct"" direction=""inout"" type=""XPUnitTest.UnitTestStruct"">
                        <help>A structure in a different scope</help>
                    </Argument>
                    <Argument name=""aList"" direction=""inout"" type=""XPUnitTest.UnitTestList"">
                        <help>A list in a different scope</help>
                    </Argument>
                </Method2>
            </Node>
                
        ";
        
        // Meta-schema for this class, includes schema from base class
        public static readonly SchemaNode ms_metaSchema;
        
        // Table containing XML handlers for each remote method
        protected static readonly Hashtable ms_Methods;
        
        /// <summary>
        /// Xml_Ping_1 calls this with the object lock held, after the request's arguments have been
        /// released. Ping carries no arguments, and the handler sends an empty response once this
        /// returns. If this throws, the handler never reaches BeginResponse and sends no reply.
        /// </summary>
        protected abstract void Ping_impl();
        
        /// <summary>
        /// The schema help asks for out = original inout + 1 and inout = in + 1, so an override has
        /// to read io_inoutInt8 before overwriting it. For in 4 and inout 7 the reply carries inout
        /// 5 and out 8. Values are sbyte, limited to -128..127. C# requires o_outInt8 to be
        /// assigned on every normal return, which guarantees the handler has a value to send.
        /// </summary>
        protected abstract void Int8Test_impl(
            sbyte i_inInt8, 
            ref sbyte io_inoutInt8, 
            out sbyte o_outInt8);
        
        /// <summary>
        /// Same increment contract as Int8Test_impl, over short (-32768..32767): for in -3 and
        /// inout 10 the reply carries inout -2 and out 11. The ref parameter is the handler's own
        /// local, so whatever value it holds on return is what the handler sends as the first
        /// return value.
        /// </summary>
        protected abstract void Int16Test_impl(
            short i_inInt16, 
            ref short io_inoutInt16, 
            out short o_outInt16);
        
        /// <summary>
        /// Same increment contract over int, with in 1 and inout 100 giving inout 2 and out 101
        /// under the help text. The handler passes its local by ref, so an override that assigns
        /// io_inoutInt32 before deriving o_outInt32 from it computes out from the new value, not
        /// the one the caller sent.
        /// </summary>
        protected abstract void Int32Test_impl(
            int i_inInt32, 
            ref int io_inoutInt32, 
            out int o_outInt32);
        
        /// <summary>
        /// The increment contract applied to double, so fractional parts carry through: in 3.5 and
        /// inout 0.25 give inout 4.5 and out 1.25. Like every instance _impl in this class, it runs
        /// inside the Lock its handler takes on the object.
        /// </summary>
        protected abstract void DoubleTest_impl(
            double i_inDouble, 
            ref double io_inoutDouble, 
            out double o_outDouble);
        
        /// <summary>
        /// Per the schema help, out is the original inout joined to itself and inout becomes the in
        /// string joined to itself. For in "ab" and inout "xy" the reply carries inout "abab" and
        /// out "xyxy". The handler passes the strings exactly as GetArg produced them.
        /// </summary>
        protected abstract void StringTest_impl(
            string i_inString, 
            ref string io_inoutString, 
            out string o_outString);
        
        /// <summary>
        /// Per the schema help, out receives the incoming inout array and inout receives the in
        /// array, so the first two arguments move into the last two. Arrays are references:
        /// returning one instance in both slots, or changing i_inOctets in place, affects that same
        /// array object when the handler adds it to the response.
        /// </summary>
        protected abstract void OctetsTest_impl(
            byte[] i_inOctets, 
            ref byte[] io_inoutOctets, 
            out byte[] o_outOctets);
        
        /// <summary>
        /// Takes only an in file and an out file, with no inout slot. Its handler therefore reads a
        /// single argument at index 0 and adds a single return value. The FileTransferContext
        /// passed in is the object GetArg produced before ReleaseArgs ran.
        /// </summary>
        protected abstract void FileTest_impl(
            FileTransferContext i_inFile,
            out FileTransferContext o_outFile);
        
        /// <summary>
        /// Per the schema help, this follows the same rotation as OctetsTest. A C# enum can hold
        /// any value of its underlying int, so nothing in this class limits i_inEnum or
        /// io_inoutEnum to kSymbol1, kSymbol2 or kSymbol3.
        /// </summary>
        protected abstract void EnumTest_impl(
            eMyEnum i_inEnum, 
            ref eMyEnum io_inoutEnum, 
            out eMyEnum o_outEnum);
        
        /// <summary>
        /// MyStruct is a class, so the three parameters are references. Assigning io_inoutStruct =
        /// i_inStruct makes the response's first value the very object received at index 0. Per the
        /// schema help, the original inout object goes to out and the in object goes to inout.
        /// </summary>
        protected abstract void StructTest_impl(
            MyStruct i_inStruct, 
            ref MyStruct io_inoutStruct, 
            out MyStruct o_outStruct);
        
        /// <summary>
        /// List form of the rotation contract. Lists are reference types, so moving i_inList into
        /// io_inoutList passes the same ListInt8 object, not a copy. The elements are sbyte values,
        /// read and written through the ListInt8 indexer.
        /// </summary>
        protected abstract void ListTestInt8_impl(
            ListInt8 i_inList, 
            ref ListInt8 io_inoutList, 
            out ListInt8 o_outList);
        
        /// <summary>
        /// Rotation over ListInt16. With inList [3] and inoutList [1, 2], the help's contract sends
        /// [3] as the first return value and [1, 2] as the second, the order in which the handler
        /// adds them.
        /// </summary>
        protected abstract void ListTestInt16_impl(
            ListInt16 i_inList, 
            ref ListInt16 io_inoutList, 
            out ListInt16 o_outList);
        
        /// <summary>
        /// Same list rotation for int elements. The handler passes the lists through without
        /// looking at their counts, so an empty list reaches this method unchanged in any slot.
        /// </summary>
        protected abstract void ListTestInt32_impl(
            ListInt32 i_inList, 
            ref ListInt32 io_inoutList, 
            out ListInt32 o_outList);
        
        /// <summary>
        /// Unlike the scalar Int64Test, which is static on XPBootstrap, this is an instance method.
        /// Only the scalar int64 and bool tests bypass the abstract layer.
        /// </summary>
        protected abstract void ListTestInt64_impl(
            ListInt64 i_inList, 
            ref ListInt64 io_inoutList, 
            out ListInt64 o_outList);
        
        /// <summary>
        /// Rotation over ListBool, whose indexer casts each stored entry back to bool when it is
        /// read.
        /// </summary>
        protected abstract void ListTestBool_impl(
            ListBool i_inList, 
            ref ListBool io_inoutList, 
            out ListBool o_outList);
        
        /// <summary>
        /// Rotation over ListDouble. The values are double, as in DoubleTest_impl, so fractional
        /// entries such as 0.5 are carried as they are.
        /// </summary>
        protected abstract void ListTestDouble_impl(
            ListDouble i_inList, 
            ref ListDouble io_inoutList, 
            out ListDouble o_outList);
        
        /// <summary>
        /// Rotation over ListString. The elements are string references held by the ListString
        /// wrapper.
        /// </summary>
        protected abstract void ListTestString_impl(
            ListString i_inList, 
            ref ListString io_inoutList, 
            out ListString o_outList);
        
        /// <summary>
        /// Each element is its own byte[]. The rotation moves whole lists, so the arrays inside
        /// stay as they are unless the override changes them.
        /// </summary>
        protected abstract void ListTestOctets_impl(
            ListOctets i_inList, 
            ref ListOctets io_inoutList, 
            out ListOctets o_outList);
        
        /// <summary>
        /// Rotation over ListEnum. The elements are eMyEnum values, subject to the same open range
        /// as EnumTest_impl.
        /// </summary>
        protected abstract void ListTestEnum_impl(
            ListEnum i_inList, 
            ref ListEnum io_inoutList, 
            out ListEnum o_outList);
        
        /// <summary>
        /// The elements are MyStruct references, and each one holds its own InnerStruct and
        /// ListInt8. One argument can therefore nest a list, a struct, an inner struct and an inner
        /// list.
        /// </summary>
        protected abstract void ListTestStruct_impl(
            ListStruct i_inList, 
            ref ListStruct io_inoutList, 
            out ListStruct o_outList);
        
        /// <summary>
        /// The elements are ListInt8 lists, which gives a list of lists of sbyte. For example, [[1,
        /// 2], [], [3]] has three elements, one of them empty.
        /// </summary>
        protected abstract void ListTestList_impl(
            ListList i_inList, 
            ref ListList io_inoutList, 
            out ListList o_outList);
        
        /// <summary>
        /// Per the schema help, this returns a reference to the object itself, and the handler
        /// sends o_outObject as its only return value. The parameter is typed XPBootstrap, not
        /// XPBootstrapSkeleton, so handing back this requires a cast that succeeds only when the
        /// instance is an XPBootstrap.
        /// </summary>
        protected abstract void ObjectTest_impl(
            out XPBootstrap o_outObject);
        
        /// <summary>
        /// Produces the XPUnitTest object that Xml_CreateTestObject_25 returns as its only value,
        /// under the fingerprint CreateTestObject/out_XPUnitTest.
        /// </summary>
        protected abstract void CreateTestObject_impl(
            out XPUnitTest o_unitTest);
        
        /// <summary>
        /// All three parameters are inout and use types nested in XPUnitTestSkeleton, although the
        /// schema and the fingerprint name them XPUnitTest.eUnitTestEnum, XPUnitTest.UnitTestStruct
        /// and XPUnitTest.UnitTestList. The handler sends back whatever the three refs hold on
        /// return, in this order.
        /// </summary>
        protected abstract void TestUserDefinedTypeScope_impl(
            ref XPUnitTestSkeleton.eUnitTestEnum io_anEnum, 
            ref XPUnitTestSkeleton.UnitTestStruct io_aStruct, 
            ref XPUnitTestSkeleton.UnitTestList io_aList);

        /// <summary>
        /// Typed counterpart of the schema's InnerStruct, which is struct version 2 with member
        /// anInt32 at version 1; _classInfo reports the same version 2. Because it is a class,
        /// assigning it shares the object by reference, for example as MyStruct.aStruct.
        /// </summary>
        public class InnerStruct : Udt1Struct {
            public int anInt32 {
                get {
                    return m_anInt32;
                }
                set {
                    m_anInt32 = value;
                }
            }
            /// <summary>
            /// 931 matches the schema default, so a newly constructed InnerStruct already holds the
            /// documented value before anything is set.
            /// </summary>
            private int m_anInt32 = 931;
        }

        /// <summary>
        /// Typed view over the base class's m_list storage. ElementType reports sbyte, the C# type
        /// used for the schema's int8, and each member below forwards directly to m_list.
        /// </summary>
        public class ListInt8 : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(sbyte);
                }
            }
            /// <summary>
            /// The getter casts the stored entry back to sbyte, so an entry of another type placed
            /// in m_list would fail that cast. The index is passed through unchanged, and m_list's
            /// own range rules apply.
            /// </summary>
            public sbyte this[int i_index] {
                get {
                    return (sbyte)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, sbyte i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(sbyte i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(sbyte i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(sbyte i_value) {
                return m_list.IndexOf(i_value);
            }
            /// <summary>
            /// Returns exactly what m_list.Add returns; the wrapper adds no logic of its own.
            /// </summary>
            public int Add(sbyte i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Mirrors the schema's MyStruct (version 2) member by member: anInt32, anInt64 and aBool
        /// are at member version 2 and the rest at version 1. The field initialisers supply the
        /// schema defaults, so a new MyStruct starts as anInt8 3, anInt16 8, anInt32 1, anInt64
        /// 999, aBool true, aDouble 3.5 and aString "abcdef".
        /// </summary>
        public class MyStruct : Udt1Struct {
            public sbyte anInt8 {
                get {
                    return m_anInt8;
                }
                set {
                    m_anInt8 = value;
                }
            }
            public short anInt16 {
                get {
                    return m_anInt16;
                }
                set {
                    m_anInt16 = value;
                }
            }
            public int anInt32 {
                get {
                    return m_anInt32;
                }
                set {
                    m_anInt32 = value;
                }
            }
            public long anInt64 {
                get {
                    return m_anInt64;
                }
                set {
                    m_anInt64 = value;
                }
            }
            public bool aBool {
                get {
                    return m_aBool;
                }
                set {
                    m_aBool = value;
                }
            }
            public double aDouble {
                get {
                    return m_aDouble;
                }
                set {
                    m_aDouble = value;
                }
            }
            public string aString {
                get {
                    return m_aString;
                }
                set {
                    m_aString = value;
                }
            }
            public byte[] anOctets {
                get {
                    return m_anOctets;
                }
                set {
                    m_anOctets = value;
                }
            }
            public eMyEnum anEnum {
                get {
                    return m_anEnum;
                }
                set {
                    m_anEnum = value;
                }
            }
            /// <summary>
            /// The setter stores any InnerStruct reference it is given, including null, and
            /// replaces the instance created by the field initialiser.
            /// </summary>
            public InnerStruct aStruct {
                get {
                    return m_aStruct;
                }
                set {
                    m_aStruct = value;
                }
            }
            /// <summary>
            /// Like aStruct, this stores the given reference as it is, so the list then becomes
            /// shared with whoever else holds it.
            /// </summary>
            public ListInt8 aList {
                get {
                    return m_aList;
                }
                set {
                    m_aList = value;
                }
            }

            /// <summary>
            /// The numeric initialisers repeat the schema defaults literally; the schema's default
            /// "1" for aBool appears below as true.
            /// </summary>
            private sbyte m_anInt8 = 3;
            private short m_anInt16 = 8;
            private int m_anInt32 = 1;
            private long m_anInt64 = 999;
            private bool m_aBool = true;
            private double m_aDouble = 3.5;
            private string m_aString = "abcdef";
            /// <summary>
            /// A one-element array whose single byte is 0; the schema gives anOctets no default.
            /// </summary>
            private byte[] m_anOctets = new System.Byte[1];
            /// <summary>
            /// 0 is not one of the named values 5, 6 or 9. The schema gives anEnum no default, and
            /// this field is set to 0 explicitly.
            /// </summary>
            private eMyEnum m_anEnum = 0;
            /// <summary>
            /// Each MyStruct creates its own InnerStruct and ListInt8, so two new MyStruct objects
            /// share no nested values until code assigns one object's member to another.
            /// </summary>
            private InnerStruct m_aStruct = new InnerStruct();
            private ListInt8 m_aList = new ListInt8();
        }

        /// <summary>
        /// Same forwarding shape as ListInt8, with short elements standing for the schema's int16.
        /// </summary>
        public class ListInt16 : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(short);
                }
            }
            public short this[int i_index] {
                get {
                    return (short)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, short i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(short i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(short i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(short i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(short i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with int elements standing for the schema's int32.
        /// </summary>
        public class ListInt32 : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(int);
                }
            }
            public int this[int i_index] {
                get {
                    return (int)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, int i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(int i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(int i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(int i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(int i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with long elements standing for the schema's int64.
        /// </summary>
        public class ListInt64 : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(long);
                }
            }
            public long this[int i_index] {
                get {
                    return (long)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, long i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(long i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(long i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(long i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(long i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with bool elements. Because bool has only two values,
        /// IndexOf(true) finds only the first true entry.
        /// </summary>
        public class ListBool : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(bool);
                }
            }
            public bool this[int i_index] {
                get {
                    return (bool)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, bool i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(bool i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(bool i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(bool i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(bool i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with double elements.
        /// </summary>
        public class ListDouble : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(double);
                }
            }
            public double this[int i_index] {
                get {
                    return (double)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, double i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(double i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(double i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(double i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(double i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with string elements.
        /// </summary>
        public class ListString : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(string);
                }
            }
            public string this[int i_index] {
                get {
                    return (string)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, string i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(string i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(string i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(string i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(string i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with each element a whole byte[] standing for the schema's octets
        /// type.
        /// </summary>
        public class ListOctets : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(byte[]);
                }
            }
            public byte[] this[int i_index] {
                get {
                    return (byte[])m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, byte[] i_value) {
                m_list.Insert(i_index, i_value);
            }
            /// <summary>
            /// byte[] inherits reference equality from object.Equals. If m_list compares entries
            /// with Equals, an array with equal contents but a different instance does not match
            /// here, and the same holds for Contains and IndexOf.
            /// </summary>
            public void Remove(byte[] i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(byte[] i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(byte[] i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(byte[] i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with eMyEnum elements.
        /// </summary>
        public class ListEnum : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(eMyEnum);
                }
            }
            public eMyEnum this[int i_index] {
                get {
                    return (eMyEnum)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, eMyEnum i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(eMyEnum i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(eMyEnum i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(eMyEnum i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(eMyEnum i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with MyStruct elements. Each entry is a reference to a full
        /// MyStruct, including its nested members.
        /// </summary>
        public class ListStruct : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(MyStruct);
                }
            }
            public MyStruct this[int i_index] {
                get {
                    return (MyStruct)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, MyStruct i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(MyStruct i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(MyStruct i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(MyStruct i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(MyStruct i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// Same forwarding shape, with ListInt8 elements, which makes this a list of lists.
        /// </summary>
        public class ListList : Udt1List {            
            public override Type ElementType {
                get {
                    return typeof(ListInt8);
                }
            }
            /// <summary>
            /// The entries are ListInt8 references, so changing an inner list read through this
            /// indexer changes the list held here.
            /// </summary>
            public ListInt8 this[int i_index] {
                get {
                    return (ListInt8)m_list[i_index];
                }
                set {
                    m_list[i_index] = value;
                }
            }
            public void Insert(int i_index, ListInt8 i_value) {
                m_list.Insert(i_index, i_value);
            }
            public void Remove(ListInt8 i_value) {
                m_list.Remove(i_value);
            }
            public bool Contains(ListInt8 i_value) {
                return m_list.Contains(i_value);
            }
            public int IndexOf(ListInt8 i_value) {
                return m_list.IndexOf(i_value);
            }
            public int Add(ListInt8 i_value) {
                return m_list.Add(i_value);
            }
        }

        /// <summary>
        /// The values 5, 6 and 9 are copied from the schema's Choice elements. Renumbering a symbol
        /// here without changing the schema, or the other way round, would make the two disagree
        /// about that symbol's value.
        /// </summary>
        public enum eMyEnum {
            kSymbol1 = 5,
            kSymbol2 = 6,
            kSymbol3 = 9,
        }

        /// <summary>
        /// Reads the shared schema on every construction. C# runs the static constructor before the
        /// first instance constructor, so ms_metaSchema is already built when this runs.
        /// </summary>
        public XPBootstrapSkeleton() {
            ms_metaSchema.GetPropertyMap();
        }
        
        /// <summary>
        /// Forwards to base.Dispose only while the base class's m_disposed flag is false. This
        /// class declares only static fields, so it has no instance resources of its own to
        /// release.
        /// </summary>
        public override void Dispose() {
            if(m_disposed == false) {
                base.Dispose();
            }
        }
        
        /// <summary>
        /// Every instance returns the same static SchemaNode, built once from kMetaSchema chained
        /// to the base class schema.
        /// </summary>
        public override SchemaNode schema {
            get {
                return ms_metaSchema;
            }
        }

        /// <summary>
        /// Looks up a handler without needing an instance. Hashtable's indexer returns null for a
        /// missing key, so an unknown fingerprint yields null instead of throwing. A null
        /// fingerprint throws ArgumentNullException.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        
        /// <summary>
        /// Instance form of the same lookup, reading the same static table, so every object of this
        /// type resolves a fingerprint to the same XRemoteMethod. Keys must match exactly, for
        /// example Int8Test/in_int8/inout_int8/out_int8, and Hashtable's default comparison of
        /// string keys is case-sensitive.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        
        /// <summary>
        /// Handler for the Ping fingerprint. It reads nothing from the context, still calls
        /// ReleaseArgs, and replies with a response that has no return values.
        /// </summary>
        private static void Xml_Ping_1(ServerObjectBase i_object, XmlRequestContext i_context) {
            // The Lock lives for the using block and is disposed when the block ends, including
            // when the _impl call or the context throws.
            using (new valdelin.ct.Lock(i_object)) {
                // Release any arguments in the request context
                i_context.ReleaseArgs();

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).Ping_impl();
                
                // Assemble the response
                i_context.BeginResponse();
                // EndAndSendResponse is the last call inside the using block, so the reply is sent
                // before the Lock is disposed.
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Argument indices count only the values a caller supplies: inInt8 is 0 and inoutInt8 is
        /// 1, and outInt8 is never read. The cast to XPBootstrapSkeleton further down throws
        /// InvalidCastException if the handler is invoked with a ServerObjectBase of another type.
        /// </summary>
        private static void Xml_Int8Test_2(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                sbyte inInt8 = (sbyte)i_context.GetArg(typeof(sbyte), 0);
                // Both reads come before ReleaseArgs; from then on the handler works only with
                // these locals.
                sbyte inoutInt8 = (sbyte)i_context.GetArg(typeof(sbyte), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                sbyte outInt8;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).Int8Test_impl(inInt8, ref inoutInt8, out outInt8);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutInt8);
                // Return values are added in the schema's argument order, inout before out. Under
                // the help text, in 4 and inout 7 produce a reply listing 5 first and 8 second.
                i_context.AddRetval(outInt8);
                // If the _impl call throws, execution never reaches BeginResponse, so this handler
                // sends no reply and the exception leaves through the using block.
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence as the Int8 handler, with short values: index 0 holds inInt16 and index 1
        /// holds inoutInt16.
        /// </summary>
        private static void Xml_Int16Test_3(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                short inInt16 = (short)i_context.GetArg(typeof(short), 0);
                short inoutInt16 = (short)i_context.GetArg(typeof(short), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                short outInt16;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).Int16Test_impl(inInt16, ref inoutInt16, out outInt16);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutInt16);
                // outInt16 is definitely assigned here because Int16Test_impl declares it as an
                // out parameter.
                i_context.AddRetval(outInt16);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence with int values. Every step after the Lock is taken, including sending,
        /// happens while it is held.
        /// </summary>
        private static void Xml_Int32Test_4(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                int inInt32 = (int)i_context.GetArg(typeof(int), 0);
                int inoutInt32 = (int)i_context.GetArg(typeof(int), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                int outInt32;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).Int32Test_impl(inInt32, ref inoutInt32, out outInt32);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutInt32);
                // The second return value always comes from outInt32, after the updated
                // inoutInt32.
                i_context.AddRetval(outInt32);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Registered as kStatic. Unlike the instance handlers, it takes no Lock, never casts
        /// i_object and calls XPBootstrap.Int64Test_impl as a static method, so i_object plays no
        /// part in the call. The read, release, call and reply steps keep the same order as
        /// elsewhere.
        /// </summary>
        private static void Xml_Int64Test_5(ServerObjectBase i_object, XmlRequestContext i_context) {
            // Obtain the arguments from the request context
            long inInt64 = (long)i_context.GetArg(typeof(long), 0);
            // With no lock around this handler, nothing here serialises concurrent Int64Test
            // requests with each other or with the instance handlers.
            long inoutInt64 = (long)i_context.GetArg(typeof(long), 1);

            // Release any arguments in the request context
            i_context.ReleaseArgs();
            
            // Declare the remainder of the arguments
            long outInt64;

            // Call the static _impl method to effect the requested command
            XPBootstrap.Int64Test_impl(inInt64, ref inoutInt64, out outInt64);

            // Assemble the response
            i_context.BeginResponse();
            // Add args to send with response
            i_context.AddRetval(inoutInt64);
            // Same reply layout as the instance handlers: updated inout first, out second.
            i_context.AddRetval(outInt64);
            i_context.EndAndSendResponse();
        }
        
        /// <summary>
        /// The second kStatic handler. Per the schema help, in true and inout false come back as
        /// inout false (NOT true) and out true (NOT false).
        /// </summary>
        private static void Xml_BoolTest_6(ServerObjectBase i_object, XmlRequestContext i_context) {
            // Obtain the arguments from the request context
            bool inBool = (bool)i_context.GetArg(typeof(bool), 0);
            // bool values are read as typeof(bool) at indices 0 and 1, the same positions the
            // integer tests use.
            bool inoutBool = (bool)i_context.GetArg(typeof(bool), 1);

            // Release any arguments in the request context
            i_context.ReleaseArgs();
            
            // Declare the remainder of the arguments
            bool outBool;

            // Call the static _impl method to effect the requested command
            XPBootstrap.BoolTest_impl(inBool, ref inoutBool, out outBool);

            // Assemble the response
            i_context.BeginResponse();
            // Add args to send with response
            i_context.AddRetval(inoutBool);
            // outBool follows inoutBool, matching the order of the Argument elements in the
            // BoolTest schema entry.
            i_context.AddRetval(outBool);
            i_context.EndAndSendResponse();
        }
        
        /// <summary>
        /// Instance handler for doubles, shaped like Xml_Int32Test_4 with double in place of int.
        /// </summary>
        private static void Xml_DoubleTest_7(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                double inDouble = (double)i_context.GetArg(typeof(double), 0);
                double inoutDouble = (double)i_context.GetArg(typeof(double), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                double outDouble;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).DoubleTest_impl(inDouble, ref inoutDouble, out outDouble);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutDouble);
                // With in 3.5 and inout 0.25, the help's contract sends 4.5 and then 1.25.
                i_context.AddRetval(outDouble);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Strings pass from GetArg to the _impl and into the response exactly as produced; no
        /// conversion happens here.
        /// </summary>
        private static void Xml_StringTest_8(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                string inString = (string)i_context.GetArg(typeof(string), 0);
                string inoutString = (string)i_context.GetArg(typeof(string), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                string outString;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).StringTest_impl(inString, ref inoutString, out outString);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutString);
                // Under the help text, in "ab" and inout "xy" send "abab" first and "xyxy" second.
                i_context.AddRetval(outString);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// The byte[] arguments reach the _impl as references, and the arrays it hands back are the
        /// ones passed to AddRetval, without copies made here.
        /// </summary>
        private static void Xml_OctetsTest_9(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                byte[] inOctets = (byte[])i_context.GetArg(typeof(byte[]), 0);
                byte[] inoutOctets = (byte[])i_context.GetArg(typeof(byte[]), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                byte[] outOctets;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).OctetsTest_impl(inOctets, ref inoutOctets, out outOctets);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutOctets);
                i_context.AddRetval(outOctets);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Reads one argument (index 0) and sends one return value. FileTest has no inout argument,
        /// so the response holds only outFile.
        /// </summary>
        private static void Xml_FileTest_10(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                FileTransferContext inFile = (FileTransferContext)i_context.GetArg(typeof(FileTransferContext), 0);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                FileTransferContext outFile;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).FileTest_impl(inFile, out outFile);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(outFile);
                // Only outFile is added before sending, matching the two-argument
                // FileTest/in_file/out_file fingerprint.
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// GetArg is asked for typeof(eMyEnum) and the result is cast to the enum; both return
        /// values go out as eMyEnum.
        /// </summary>
        private static void Xml_EnumTest_11(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                eMyEnum inEnum = (eMyEnum)i_context.GetArg(typeof(eMyEnum), 0);
                eMyEnum inoutEnum = (eMyEnum)i_context.GetArg(typeof(eMyEnum), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                eMyEnum outEnum;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).EnumTest_impl(inEnum, ref inoutEnum, out outEnum);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutEnum);
                i_context.AddRetval(outEnum);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Struct arguments are fetched as MyStruct objects, so the _impl receives the nested
        /// InnerStruct and ListInt8 already in typed form.
        /// </summary>
        private static void Xml_StructTest_12(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                MyStruct inStruct = (MyStruct)i_context.GetArg(typeof(MyStruct), 0);
                // inoutStruct is a reference, and the ref passing lets the _impl replace it with a
                // different MyStruct object before it is sent.
                MyStruct inoutStruct = (MyStruct)i_context.GetArg(typeof(MyStruct), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                MyStruct outStruct;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).StructTest_impl(inStruct, ref inoutStruct, out outStruct);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutStruct);
                i_context.AddRetval(outStruct);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// The list handlers follow the scalar pattern exactly, and only the types differ: index 0
        /// is inList and index 1 is inoutList.
        /// </summary>
        private static void Xml_ListTestInt8_13(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListInt8 inList = (ListInt8)i_context.GetArg(typeof(ListInt8), 0);
                ListInt8 inoutList = (ListInt8)i_context.GetArg(typeof(ListInt8), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListInt8 outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestInt8_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// The exact nested class, typeof(ListInt16), is passed to GetArg for each list argument.
        /// </summary>
        private static void Xml_ListTestInt16_14(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListInt16 inList = (ListInt16)i_context.GetArg(typeof(ListInt16), 0);
                ListInt16 inoutList = (ListInt16)i_context.GetArg(typeof(ListInt16), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListInt16 outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestInt16_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Arguments are taken by position, not by name. Swapping the two GetArg indices would hand
        /// the in list to the inout parameter.
        /// </summary>
        private static void Xml_ListTestInt32_15(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListInt32 inList = (ListInt32)i_context.GetArg(typeof(ListInt32), 0);
                ListInt32 inoutList = (ListInt32)i_context.GetArg(typeof(ListInt32), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListInt32 outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestInt32_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// This instance handler takes the Lock, unlike the static scalar Int64 handler.
        /// </summary>
        private static void Xml_ListTestInt64_16(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListInt64 inList = (ListInt64)i_context.GetArg(typeof(ListInt64), 0);
                ListInt64 inoutList = (ListInt64)i_context.GetArg(typeof(ListInt64), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListInt64 outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestInt64_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListBool, with the two lists read at indices 0 and 1 before release.
        /// </summary>
        private static void Xml_ListTestBool_17(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListBool inList = (ListBool)i_context.GetArg(typeof(ListBool), 0);
                ListBool inoutList = (ListBool)i_context.GetArg(typeof(ListBool), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListBool outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestBool_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListDouble.
        /// </summary>
        private static void Xml_ListTestDouble_18(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListDouble inList = (ListDouble)i_context.GetArg(typeof(ListDouble), 0);
                ListDouble inoutList = (ListDouble)i_context.GetArg(typeof(ListDouble), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListDouble outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestDouble_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListString.
        /// </summary>
        private static void Xml_ListTestString_19(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListString inList = (ListString)i_context.GetArg(typeof(ListString), 0);
                ListString inoutList = (ListString)i_context.GetArg(typeof(ListString), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListString outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestString_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListOctets. Each list entry is an array reference carried into the
        /// response as received or as replaced by the _impl.
        /// </summary>
        private static void Xml_ListTestOctets_20(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListOctets inList = (ListOctets)i_context.GetArg(typeof(ListOctets), 0);
                ListOctets inoutList = (ListOctets)i_context.GetArg(typeof(ListOctets), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListOctets outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestOctets_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListEnum.
        /// </summary>
        private static void Xml_ListTestEnum_21(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListEnum inList = (ListEnum)i_context.GetArg(typeof(ListEnum), 0);
                ListEnum inoutList = (ListEnum)i_context.GetArg(typeof(ListEnum), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListEnum outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestEnum_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListStruct, whose elements are full MyStruct objects.
        /// </summary>
        private static void Xml_ListTestStruct_22(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListStruct inList = (ListStruct)i_context.GetArg(typeof(ListStruct), 0);
                ListStruct inoutList = (ListStruct)i_context.GetArg(typeof(ListStruct), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListStruct outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestStruct_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Same sequence for ListList, whose elements are ListInt8 lists.
        /// </summary>
        private static void Xml_ListTestList_23(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                ListList inList = (ListList)i_context.GetArg(typeof(ListList), 0);
                ListList inoutList = (ListList)i_context.GetArg(typeof(ListList), 1);

                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                ListList outList;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ListTestList_impl(inList, ref inoutList, out outList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(inoutList);
                i_context.AddRetval(outList);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// ObjectTest has only an out argument, so nothing is read from the context before
        /// ReleaseArgs. The response carries one XPBootstrap reference.
        /// </summary>
        private static void Xml_ObjectTest_24(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                XPBootstrap outObject;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).ObjectTest_impl(out outObject);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(outObject);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// Also has only an out argument: nothing is read, and the single XPUnitTest produced by
        /// the _impl is the whole reply.
        /// </summary>
        private static void Xml_CreateTestObject_25(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Release any arguments in the request context
                i_context.ReleaseArgs();
                
                // Declare the remainder of the arguments
                XPUnitTest unitTest;

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).CreateTestObject_impl(out unitTest);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(unitTest);
                i_context.EndAndSendResponse();
            }
        }
        
        /// <summary>
        /// The only handler with three inout arguments. Indices 0, 1 and 2 follow the schema order
        /// of enum, struct and list, and the same three locals, as the _impl leaves them, are sent
        /// back in that order.
        /// </summary>
        private static void Xml_TestUserDefinedTypeScope_26(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new valdelin.ct.Lock(i_object)) {
                // Obtain the arguments from the request context
                XPUnitTestSkeleton.eUnitTestEnum anEnum = (XPUnitTestSkeleton.eUnitTestEnum)i_context.GetArg(typeof(XPUnitTestSkeleton.eUnitTestEnum), 0);
                XPUnitTestSkeleton.UnitTestStruct aStruct = (XPUnitTestSkeleton.UnitTestStruct)i_context.GetArg(typeof(XPUnitTestSkeleton.UnitTestStruct), 1);
                // This list type comes from XPUnitTestSkeleton, the other node, even though it is
                // read through this node's handler.
                XPUnitTestSkeleton.UnitTestList aList = (XPUnitTestSkeleton.UnitTestList)i_context.GetArg(typeof(XPUnitTestSkeleton.UnitTestList), 2);

                // Release any arguments in the request context
                i_context.ReleaseArgs();

                // Cast the object to this type of object, and call
                // corresponding _impl method to effect the requested command
                ((XPBootstrapSkeleton)i_object).TestUserDefinedTypeScope_impl(ref anEnum, ref aStruct, ref aList);

                // Assemble the response
                i_context.BeginResponse();
                // Add args to send with response
                i_context.AddRetval(anEnum);
                // Unlike the other handlers, this one has no separate out locals; each value it
                // sends is one of the refs the _impl received.
                i_context.AddRetval(aStruct);
                i_context.AddRetval(aList);
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Defers entirely to the base class; this node adds no event matching of its own.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher(i_context);
        }
        
        /// <summary>
        /// Runs once, before the first instance is created or any static member is referenced. It
        /// builds the schema on top of the base schema, then derives the method table from a copy
        /// of the base table. Base methods therefore stay resolvable here, while the additions
        /// below do not appear in XProtocolObjectSkeleton.ms_Methods.
        /// </summary>
        static XPBootstrapSkeleton() {
            // Passing the base class's schema chains this node's schema to XProtocolObject's,
            // which matches baseType="XProtocolObject" in kMetaSchema.
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;
            // Hashtable.Clone makes a shallow copy: keys and XRemoteMethod values are shared with
            // the base table, but keys added here leave the base table unchanged.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
            // Hashtable.Add throws ArgumentException for a key already present. A fingerprint
            // duplicating an inherited one would make type initialisation fail, and every later
            // use of this type would then throw TypeInitializationException. In each entry, the
            // key and the XRemoteMethod's first argument are the same string.
            ms_Methods.Add(
                "Ping", 
                new XRemoteMethod(
                    "Ping",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Ping_1)));
            // Fingerprint shape: the method name, then one segment per schema argument written as
            // direction_type. Int8Test with in, inout and out int8 becomes
            // Int8Test/in_int8/inout_int8/out_int8.
            ms_Methods.Add(
                "Int8Test/in_int8/inout_int8/out_int8", 
                new XRemoteMethod(
                    "Int8Test/in_int8/inout_int8/out_int8",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Int8Test_2)));
            ms_Methods.Add(
                "Int16Test/in_int16/inout_int16/out_int16", 
                new XRemoteMethod(
                    "Int16Test/in_int16/inout_int16/out_int16",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Int16Test_3)));
            ms_Methods.Add(
                "Int32Test/in_int32/inout_int32/out_int32", 
                new XRemoteMethod(
                    "Int32Test/in_int32/inout_int32/out_int32",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Int32Test_4)));
            // kStatic matches type="static" on Int64Test in kMetaSchema and the static call in
            // Xml_Int64Test_5; the three have to agree.
            ms_Methods.Add(
                "Int64Test/in_int64/inout_int64/out_int64", 
                new XRemoteMethod(
                    "Int64Test/in_int64/inout_int64/out_int64",
                    XRemoteMethod.eMethodType.kStatic,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_Int64Test_5)));
            // BoolTest is the other kStatic entry, paired in the same way with its schema
            // attribute and with Xml_BoolTest_6.
            ms_Methods.Add(
                "BoolTest/in_bool/inout_bool/out_bool", 
                new XRemoteMethod(
                    "BoolTest/in_bool/inout_bool/out_bool",
                    XRemoteMethod.eMethodType.kStatic,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_BoolTest_6)));
            ms_Methods.Add(
                "DoubleTest/in_double/inout_double/out_double", 
                new XRemoteMethod(
                    "DoubleTest/in_double/inout_double/out_double",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_DoubleTest_7)));
            ms_Methods.Add(
                "StringTest/in_string/inout_string/out_string", 
                new XRemoteMethod(
                    "StringTest/in_string/inout_string/out_string",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_StringTest_8)));
            ms_Methods.Add(
                "OctetsTest/in_octets/inout_octets/out_octets", 
                new XRemoteMethod(
                    "OctetsTest/in_octets/inout_octets/out_octets",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_OctetsTest_9)));
            // The file type is written as file in the key, and FileTest has only two segments
            // after the name.
            ms_Methods.Add(
                "FileTest/in_file/out_file", 
                new XRemoteMethod(
                    "FileTest/in_file/out_file",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_FileTest_10)));
            // User-defined types appear qualified by the node name, XPBootstrap.eMyEnum, as in the
            // schema's type attributes.
            ms_Methods.Add(
                "EnumTest/in_XPBootstrap.eMyEnum/inout_XPBootstrap.eMyEnum/out_XPBootstrap.eMyEnum", 
                new XRemoteMethod(
                    "EnumTest/in_XPBootstrap.eMyEnum/inout_XPBootstrap.eMyEnum/out_XPBootstrap.eMyEnum",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_EnumTest_11)));
            ms_Methods.Add(
                "StructTest/in_XPBootstrap.MyStruct/inout_XPBootstrap.MyStruct/out_XPBootstrap.MyStruct", 
                new XRemoteMethod(
                    "StructTest/in_XPBootstrap.MyStruct/inout_XPBootstrap.MyStruct/out_XPBootstrap.MyStruct",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_StructTest_12)));
            // List types are keyed by their qualified names, such as XPBootstrap.ListInt8, not by
            // their element type.
            ms_Methods.Add(
                "ListTestInt8/in_XPBootstrap.ListInt8/inout_XPBootstrap.ListInt8/out_XPBootstrap.ListInt8", 
                new XRemoteMethod(
                    "ListTestInt8/in_XPBootstrap.ListInt8/inout_XPBootstrap.ListInt8/out_XPBootstrap.ListInt8",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestInt8_13)));
            ms_Methods.Add(
                "ListTestInt16/in_XPBootstrap.ListInt16/inout_XPBootstrap.ListInt16/out_XPBootstrap.ListInt16", 
                new XRemoteMethod(
                    "ListTestInt16/in_XPBootstrap.ListInt16/inout_XPBootstrap.ListInt16/out_XPBootstrap.ListInt16",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestInt16_14)));
            ms_Methods.Add(
                "ListTestInt32/in_XPBootstrap.ListInt32/inout_XPBootstrap.ListInt32/out_XPBootstrap.ListInt32", 
                new XRemoteMethod(
                    "ListTestInt32/in_XPBootstrap.ListInt32/inout_XPBootstrap.ListInt32/out_XPBootstrap.ListInt32",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestInt32_15)));
            ms_Methods.Add(
                "ListTestInt64/in_XPBootstrap.ListInt64/inout_XPBootstrap.ListInt64/out_XPBootstrap.ListInt64", 
                new XRemoteMethod(
                    "ListTestInt64/in_XPBootstrap.ListInt64/inout_XPBootstrap.ListInt64/out_XPBootstrap.ListInt64",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestInt64_16)));
            ms_Methods.Add(
                "ListTestBool/in_XPBootstrap.ListBool/inout_XPBootstrap.ListBool/out_XPBootstrap.ListBool", 
                new XRemoteMethod(
                    "ListTestBool/in_XPBootstrap.ListBool/inout_XPBootstrap.ListBool/out_XPBootstrap.ListBool",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestBool_17)));
            ms_Methods.Add(
                "ListTestDouble/in_XPBootstrap.ListDouble/inout_XPBootstrap.ListDouble/out_XPBootstrap.ListDouble", 
                new XRemoteMethod(
                    "ListTestDouble/in_XPBootstrap.ListDouble/inout_XPBootstrap.ListDouble/out_XPBootstrap.ListDouble",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestDouble_18)));
            ms_Methods.Add(
                "ListTestString/in_XPBootstrap.ListString/inout_XPBootstrap.ListString/out_XPBootstrap.ListString", 
                new XRemoteMethod(
                    "ListTestString/in_XPBootstrap.ListString/inout_XPBootstrap.ListString/out_XPBootstrap.ListString",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestString_19)));
            ms_Methods.Add(
                "ListTestOctets/in_XPBootstrap.ListOctets/inout_XPBootstrap.ListOctets/out_XPBootstrap.ListOctets", 
                new XRemoteMethod(
                    "ListTestOctets/in_XPBootstrap.ListOctets/inout_XPBootstrap.ListOctets/out_XPBootstrap.ListOctets",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestOctets_20)));
            ms_Methods.Add(
                "ListTestEnum/in_XPBootstrap.ListEnum/inout_XPBootstrap.ListEnum/out_XPBootstrap.ListEnum", 
                new XRemoteMethod(
                    "ListTestEnum/in_XPBootstrap.ListEnum/inout_XPBootstrap.ListEnum/out_XPBootstrap.ListEnum",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestEnum_21)));
            ms_Methods.Add(
                "ListTestStruct/in_XPBootstrap.ListStruct/inout_XPBootstrap.ListStruct/out_XPBootstrap.ListStruct", 
                new XRemoteMethod(
                    "ListTestStruct/in_XPBootstrap.ListStruct/inout_XPBootstrap.ListStruct/out_XPBootstrap.ListStruct",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestStruct_22)));
            ms_Methods.Add(
                "ListTestList/in_XPBootstrap.ListList/inout_XPBootstrap.ListList/out_XPBootstrap.ListList", 
                new XRemoteMethod(
                    "ListTestList/in_XPBootstrap.ListList/inout_XPBootstrap.ListList/out_XPBootstrap.ListList",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ListTestList_23)));
            // Object types appear as the bare class name, so ObjectTest's single out argument
            // gives ObjectTest/out_XPBootstrap.
            ms_Methods.Add(
                "ObjectTest/out_XPBootstrap", 
                new XRemoteMethod(
                    "ObjectTest/out_XPBootstrap",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ObjectTest_24)));
            ms_Methods.Add(
                "CreateTestObject/out_XPUnitTest", 
                new XRemoteMethod(
                    "CreateTestObject/out_XPUnitTest",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_CreateTestObject_25)));
            // Types from another node keep that node's schema name, XPUnitTest, even though the C#
            // types are nested in XPUnitTestSkeleton.
            ms_Methods.Add(
                "TestUserDefinedTypeScope/inout_XPUnitTest.eUnitTestEnum/inout_XPUnitTest.UnitTestStruct/inout_XPUnitTest.UnitTestList", 
                new XRemoteMethod(
                    "TestUserDefinedTypeScope/inout_XPUnitTest.eUnitTestEnum/inout_XPUnitTest.UnitTestStruct/inout_XPUnitTest.UnitTestList",
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_TestUserDefinedTypeScope_26)));
        }

        /// <summary>
        /// Builds a new ArrayList and ClassInfo on every read, with nothing cached. It chains to
        /// XProtocolObjectSkeleton._classInfo in the same way the schema and method table chain to
        /// the base class.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo {
            get {
                ArrayList __UserDefinedTypes = new ArrayList();
                // Versions 2 for InnerStruct and MyStruct repeat the version attributes on their
                // Struct elements in kMetaSchema. The enum and list types carry no version
                // attribute and are not listed.
                __UserDefinedTypes.Add(new PackageManager.UserDefinedTypeVersion("XPBootstrap.InnerStruct", 2, false));
                __UserDefinedTypes.Add(new PackageManager.UserDefinedTypeVersion("XPBootstrap.MyStruct", 2, false));
                // The node itself is listed at version 1, the same number passed to ClassInfo on
                // the next line.
                __UserDefinedTypes.Add(new PackageManager.UserDefinedTypeVersion("XPBootstrap", 1, false));
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(XPBootstrap), "XPBootstrap", 1, false, __UserDefinedTypes, String.Empty);
            }
        }
    }
}
