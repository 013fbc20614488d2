/*
 * Defines the XPUnitTest node type from an XML meta-schema and exposes it as C# members: an enum,
 * typed object lists, a one-field struct, an sbyte list, change-notifying scalar properties, list
 * and node properties, and two event emitters. The instance constructor builds each property's
 * backing object from that property's schema entry, and Dispose releases them. The static
 * constructor copies the base class's remote-method table and adds one entry per Method2, keyed by
 * a fingerprint string. An incoming request is looked up by fingerprint and runs a static
 * callback. The callback locks the object, reads the arguments, calls an abstract _impl method
 * that a subclass supplies, and sends the response. Incoming event messages are routed by
 * EventMatcher.
 */
using System;
using System.Collections;
using System.Threading;
using log4net;
using log4net.Config;
using log4net.Appender;
using log4net.Layout;

using valdelin.tscs;
using valdelin.ct;
using static valdelin.ct.PackageManager;
using valdelin.scs;

namespace valdelin.tscs 

{
    /// <summary>
    /// Abstract: a subclass must supply the eight _impl methods and the four obsolete properties,
    /// which have no backing objects here. Everything else comes from kMetaSchema and the code
    /// below. Edits to the schema text must be matched by the hand-written members, fingerprints
    /// and argument indices further down, because nothing here checks them against each other.
    /// </summary>
    public abstract class XPUnitTestSkeleton : XProtocolObject
    {
		//	Schema
        
public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""XPUnitTest"" baseType=""XProtocolObject"">
            <help>Provides Unit Test facility for the all types of data used in the meta-schemas</help>
            
                <Enum name=""eUnitTestEnum"">
                <help>Test enum</help>
                    <Choices>
                        <Choice symbol=""kSymbol1"" value=""5""/>
                        <Choice symbol=""kSymbol2"" value=""6""/>
                        <Choice symbol=""kSymbol3"" value=""9""/>
                    </Choices>
                </Enum>
            
                <Struct name=""UnitTestStruct"" version=""2"">
                <help>Simplest user defined structure</help>
                    <Member name=""anInt8"" type=""int8"" default=""3"" version=""1"">
                    <help>an integer field</help>
                    </Member>
                </Struct>
            
                <List name=""UnitTestList"" type=""int8"">
                <help>Simple list of integers</help>
                </List>
            
                <PropertyString>
                    <name>stringVar</name>
                    <default>default string</default>
                    <help>Test string property and default value</help>
                </PropertyString>
                
                <PropertyInt>
                    <name>intVar</name>
                    <help>Test integer property</help>
                </PropertyInt>
                
                <PropertyBoolean>
                    <name>boolVar</name>
                    <help>Test boolean property</help>
                </PropertyBoolean>
                
                <PropertyDouble>
                    <name>doubleVar</name>
                    <help>Test double property</help>
                </PropertyDouble>
            
                <PropertyIntList>
                    <name>intList</name>
                    <help>Test list of integers property</help>
                </PropertyIntList>
            
                <PropertyStringList>
                    <name>stringList</name>
                    <help>Test list of strings property</help>
                </PropertyStringList>
            
            
                <PropertyDoubleList>
                    <name>doubleList</name>
                    <help>Test list of doubles property</help>
                </PropertyDoubleList>
            
                <PropertyNode nodeType=""XPUnitTestA"">
                    <name>subNode</name>
                    <help>Test non-polymorthic embedded object</help>
                </PropertyNode>
            
                <PropertyNode nodeType=""XPUnitTestA"" polymorphic=""1"">
                    <name>polymorphicSubNode</name>
                    <help>Test polymorthic embedded object</help>
                </PropertyNode>
            
                <PropertyNodeList nodeType=""XPUnitTestA"" polymorphic=""1"">
                    <name>polymorphicSubNodeList</name>
                    <help>Test non-polymorthic list of objects</help>
                </PropertyNodeList>
            
                <PropertyNodeList nodeType=""XPUnitTestC"">
                    <name>subNodeList</name>
                    <help>Test polymorthic list of objects</help>
                </PropertyNodeList>
                
                <PropertyNodeList nodeType=""XPUnitTestD"" polymorphic=""0"">
                    <name>subNodeListD</name>
                    <help>Test multi-referenced objects</help>
                </PropertyNodeList>
                
            
                <Method2 name=""GetTestString"">
                    <Argument name=""v"" direction=""out"" type=""string"">
                    <help>Returns a string</help>
                    </Argument>
                    <help>Tests out string method call</help>
                </Method2>
            
                <Method2 name=""SetTestString"">
                     <Argument name=""v"" direction=""in"" type=""string"">
                     <help>Sets a string</help>
                     </Argument>
                    <help>Tests in string method call</help>
                </Method2>
            
                <Method2 name=""GetTestInt"">
                     <Argument name=""v"" direction=""out"" type=""int64"">
                     <help>Returns a integer</help>
                     </Argument> 
                     <help>Tests out integer method call</help>
                </Method2>
            
                <Method2 name=""GetTestBool"">
                     <Argument name=""v"" direction=""out"" type=""bool"">
                     <help>Returns a boolean</help>
                     </Argument>
                     <help>Tests out boolean method call</help>
                </Method2>
            
                <Method2 name=""GetTestDouble"">
                     <Argument name=""v"" direction=""out"" type=""double"">
                     <help>Returns a double value</help>
                     </Argument>
                     <help>Tests out double method call</help>
                </Method2>
            
                <!-- ============ for testing obsolete tag =========================== -->
            
                <PropertyStringList>
                  <obsolete>obsolete string list</obsolete>
                  <name>obsoleteStringList</name>
                  <help>internal use. unit test item for exercising obsolete tags</help>
                </PropertyStringList>
                <PropertyStringList>
                  <name>stringListBehindObsoleteStringList</name>
                  <help>internal use. unit test item for exercising obsolete tags</help>
                </PropertyStringList>
            
                <PropertyString>
                  <obsolete>obsolete string</obsolete>
                  <name>obsoleteString</name>
                  <help>internal use. unit test item for exercising obsolete tags</help>
                </PropertyString>
            
                <PropertyNode nodeType=""XPUnitTestO"">
                    <obsolete>obsolete node</obsolete>
                    <name>obsoleteSubNode</name>
                    <help>internal use. unit test item for exercising obsolete tags</help>
                </PropertyNode>
            
            
                <PropertyNodeList nodeType=""XPUnitTestO"">
                  <obsolete>obsolete PropertyNode of type XPUnitTestO</obsolete>
                  <name>obsoleteSubNodeList</name>
                  <help>internal use. unit test item for exercising obsolete tags</help>
                </PropertyNodeList>
            
                <!-- ================================================================= -->
            
                <Event name=""MySimpleEvent"">
                    <Argument name=""aString"" type=""string"">
                    <help>string argument</help>
                    </Argument>
                </Event>
                <Method2 name=""TestSimpleEvent"">
                    <Argument name=""aString"" type=""string"">
                    <help>string argument to send into event</help>
                    </Argument>
                </Method2>
            
                <Event name=""MyEvent"">
                    <Argument name=""anInt8"" type=""int8"">
            			<help>int8 argument</help>
                    </Argument>
                    <Argument name=""anInt16"" type=""int16"">
            			<help>int16 argument</help>
                    </Argument>
                    <Argument name=""anInt32"" type=""int32"">
            			<help>int32 argument</help>
                    </Argument>
                    <Argument name=""anInt64"" type=""int64"">
            			<help>int64 argument</help>
                    </Argument>
                    <Argument name=""aBool"" type=""bool"">
            			<help>bool argument</help>
                    </Argument>
                    <Argument name=""aDouble"" type=""double"">
            			<help>double argument</help>
                    </Argument>
                    <Argument name=""aString"" type=""string"">
            			<help>string argument</help>
                    </Argument>
                    <Argument name=""anOctets"" type=""octets"">
            			<help>octets argument</help>
                    </Argument>
                    <Argument name=""anEnum"" type=""XPUnitTest.eUnitTestEnum"">
            			<help>XPUnitTest.eUnitTestEnum argument</help>
                    </Argument>
                    <Argument name=""aStruct"" type=""XPUnitTest.UnitTestStruct"">
            			<help>XPUnitTest.UnitTestStruct argument</help>
                    </Argument>
                    <Argument name=""aList"" type=""XPUnitTest.UnitTestList"">
            			<help>XPUnitTest.UnitTestList argument</help>
                    </Argument>
            			<help>Tests event mechanism</help>
                </Event>
            
                <Method2 name=""TestEventNoArgs"">
                    <help>Triggers MyEvent - event</help>
                </Method2>
            
                <Method2 name=""TestEvent"">
                    <Argument name=""anInt8"" type=""int8"">
                        <help>int8 argument to send into event</help>
            		</Argument>
                    <Argument name=""anInt16"" type=""int16"">
            			<help>int16 argument to send into event</help>
                    </Argument>
                    <Argument name=""anInt32"" type=""int32"">
            			<help>int32 argument to send into event</help>
                    </Argument>
                    <Argument name=""anInt64"" type=""int64"">
            			<help>int64 argument to send into event</help>
                    </Argument>
                    <Argument name=""aBool"" type=""bool"">
                		<help>bool argument to send into event</help>
            		</Argument>
                    <Argument name=""aDouble"" type=""double"">
            			<help>double argument to send into event</help>
                    </Argument>
                    <Argument name=""aString"" type=""string"">
            			<help>string argument to send into event</help>
                    </Argument>
                    <Argument name=""anOctets"" type=""octets"">
                		<help>octets argument to send into event</help>
            		</Argument>
                    <Argument name=""anEnum"" type=""XPUnitTest.eUnitTestEnum"">
                		<help>XPUnitTest.eUnitTestEnum argument to send into event</help>
            		</Argument>
                    <Argument name=""aStruct"" type=""XPUnitTest.UnitTestStruct"">
            			<help>XPUnitTest.UnitTestStruct argument to send into event</help>
                    </Argument>
                    <Argument name=""aList"" type=""XPUnitTest.UnitTestList"">
            			<help>XPUnitTest.UnitTestList argument to send into event</help>
                    </Argument>
                    <help>Triggers MyEvent - event</help>
                </Method2>
            </Node>
                
        ";
		//	Meta-schema

		public static readonly SchemaNode ms_metaSchema = 
		new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

		//	Methods

		protected static readonly Hashtable ms_Methods;
		
		/// <summary>
		/// The numeric values copy the Choice values in kMetaSchema (5, 6, 9). They are not 0, 1,
		/// 2, so casting an int argument to this enum keeps the wire value as it is.
		/// </summary>
		public enum eUnitTestEnum
{
kSymbol1 = 5,
kSymbol2 = 6,
kSymbol3 = 9,
}

/// <summary>
/// Obsolete with false only produces a compiler warning at call sites, not an error. The getter is
/// abstract and the constructor creates no backing list for it, so the subclass decides what it
/// returns.
/// </summary>
[Obsolete("obsolete string list", false)]
[SerializableProperty]
public abstract PropertyStringList obsoleteStringList
{
get;
}

/// <summary>
/// Marked obsolete with a warning only. It is abstract with both get and set, so storage and any
/// change events for it belong entirely to the subclass.
/// </summary>
[SerializableProperty]
[Obsolete("obsolete string", false)]
public abstract string obsoleteString
{
get; set;
}

/// <summary>
/// An obsolete node property typed as XPUnitTestO. Unlike subNode, no PropertyObject is created for
/// it in the constructor.
/// </summary>
[Obsolete("obsolete node", false)]
[SerializableProperty]
public abstract XPUnitTestO obsoleteSubNode
{
get;
}

/// <summary>
/// An obsolete list of XPUnitTestO, typed with the MAIXPUnitTestOList wrapper defined below. It is
/// left abstract like the other obsolete members.
/// </summary>
[SerializableProperty]
[Obsolete("obsolete PropertyNode of type XPUnitTestO", false)]
public abstract XPUnitTestSkeleton.MAIXPUnitTestOList obsoleteSubNodeList
{
get;
}

/// <summary>
/// Typed wrapper over PropertyObjectList for XPUnitTestA elements. The true passed to the base
/// constructor lines up with polymorphic="1" on polymorphicSubNodeList in the schema. The C, D and
/// O wrappers pass false, matching lists that have no polymorphic flag or have it set to 0.
/// </summary>
public class MAIXPUnitTestAList : PropertyObjectList
{
public MAIXPUnitTestAList(Schema i_schema, ServerObjectBase i_parent) : base( i_schema, typeof(XPUnitTestA), true, i_parent) {}

/// <summary>
/// The getter casts whatever the base list holds. An element that is not an XPUnitTestA, or a
/// subclass of it, throws InvalidCastException here rather than when it was stored.
/// </summary>
public XPUnitTestA this[int i_index]
{
get { return (XPUnitTestA) base[i_index]; }
set { base[i_index] = value; }
}

/// <summary>
/// Each of these overloads only narrows the parameter type and forwards to the base list. Ordering,
/// duplicates and out-of-range indexes are handled entirely by PropertyObjectList.
/// </summary>
public void Insert(int i_index, XPUnitTestA i_value)
{
base.Insert(i_index, i_value);
}
public int Add(XPUnitTestA i_value)
{
return base.Add(i_value);
}
public bool Contains(XPUnitTestA i_value)
{
return base.Contains(i_value);
}
public int IndexOf(XPUnitTestA i_value)
{
return base.IndexOf(i_value);
}
public void Remove(XPUnitTestA i_value)
{
base.Remove(i_value);
}
}

/// <summary>
/// The same wrapper pattern for XPUnitTestC, backing subNodeList. It passes false to the base, in
/// line with the schema entry carrying no polymorphic attribute.
/// </summary>
public class MAIXPUnitTestCList : PropertyObjectList
{
public MAIXPUnitTestCList(Schema i_schema, ServerObjectBase i_parent) : base( i_schema, typeof(XPUnitTestC), false, i_parent) {}

public XPUnitTestC this[int i_index]
{
get { return (XPUnitTestC) base[i_index]; }
set { base[i_index] = value; }
}

public void Insert(int i_index, XPUnitTestC i_value)
{
base.Insert(i_index, i_value);
}
public int Add(XPUnitTestC i_value)
{
return base.Add(i_value);
}
public bool Contains(XPUnitTestC i_value)
{
return base.Contains(i_value);
}
public int IndexOf(XPUnitTestC i_value)
{
return base.IndexOf(i_value);
}
public void Remove(XPUnitTestC i_value)
{
base.Remove(i_value);
}
}

/// <summary>
/// The same wrapper pattern for XPUnitTestD, backing subNodeListD. Its schema entry sets
/// polymorphic="0" explicitly, and false is passed to match.
/// </summary>
public class MAIXPUnitTestDList : PropertyObjectList
{
public MAIXPUnitTestDList(Schema i_schema, ServerObjectBase i_parent) : base( i_schema, typeof(XPUnitTestD), false, i_parent) {}

public XPUnitTestD this[int i_index]
{
get { return (XPUnitTestD) base[i_index]; }
set { base[i_index] = value; }
}

public void Insert(int i_index, XPUnitTestD i_value)
{
base.Insert(i_index, i_value);
}
public int Add(XPUnitTestD i_value)
{
return base.Add(i_value);
}
public bool Contains(XPUnitTestD i_value)
{
return base.Contains(i_value);
}
public int IndexOf(XPUnitTestD i_value)
{
return base.IndexOf(i_value);
}
public void Remove(XPUnitTestD i_value)
{
base.Remove(i_value);
}
}

/// <summary>
/// The same wrapper pattern for XPUnitTestO. It is used only as the type of the abstract obsolete
/// list property; the constructor creates no instance of it.
/// </summary>
public class MAIXPUnitTestOList : PropertyObjectList
{
public MAIXPUnitTestOList(Schema i_schema, ServerObjectBase i_parent) : base( i_schema, typeof(XPUnitTestO), false, i_parent) {}

public XPUnitTestO this[int i_index]
{
get { return (XPUnitTestO) base[i_index]; }
set { base[i_index] = value; }
}

public void Insert(int i_index, XPUnitTestO i_value)
{
base.Insert(i_index, i_value);
}
public int Add(XPUnitTestO i_value)
{
return base.Add(i_value);
}
public bool Contains(XPUnitTestO i_value)
{
return base.Contains(i_value);
}
public int IndexOf(XPUnitTestO i_value)
{
return base.IndexOf(i_value);
}
public void Remove(XPUnitTestO i_value)
{
base.Remove(i_value);
}
}

/// <summary>
/// Mirrors the UnitTestStruct entry in the schema. The single int8 member starts at 3, matching its
/// default="3". The struct's version="2" is registered again in _classInfo.
/// </summary>
public class UnitTestStruct : Udt1Struct
{
public sbyte anInt8
{ get { return m_anInt8; } set { m_anInt8 = value; } }
sbyte m_anInt8 = 3;
}

/// <summary>
/// Holds int8 values as boxed sbyte in m_list. ElementType reports sbyte so callers of the Udt1List
/// base can tell the element type.
/// </summary>
public class UnitTestList : Udt1List
{
public override Type ElementType { get { return typeof(sbyte); } }
public sbyte this[int i_index]
{
// This is an unboxing cast, so it succeeds only if the stored object is exactly a boxed sbyte. A
// boxed int 5 placed in m_list by other code would throw InvalidCastException. The typed methods
// below always store sbyte.
get { return (sbyte) m_list[i_index]; }
set { m_list[i_index] = value; }
}

/// <summary>
/// Insert, Remove, Contains, IndexOf and Add take sbyte, so every value they pass to m_list is
/// boxed as sbyte and compares equal to other sbyte values.
/// </summary>
public void Insert(int i_index, sbyte i_value)
{
m_list.Insert(i_index, i_value);
}
public void Remove(sbyte i_value)
{
m_list.Remove(i_value);
}
public bool Contains(sbyte i_value)
{
return m_list.Contains(i_value);
}
public int IndexOf(sbyte i_value)
{
return m_list.IndexOf(i_value);
}
public int Add(sbyte i_value)
{
return m_list.Add(i_value);
}
}


		//	Properties
		
protected PropertyString		m_stringVar			=	null;

/// <summary>
/// Changing fires synchronously before the store, and only when events are not disabled in the
/// current ExecContext. Changed fires after the store and goes through ExecContext.ProcessEvent.
/// </summary>
public event ValueChangeHandler EventStringVarChanging;
public event ValueChangeHandler EventStringVarChanged;

[SerializableProperty]
public string stringVar
{
// Reads straight through to the PropertyString created in the constructor. Reading before
// construction finishes would hit a null field.
get { return m_stringVar.v; }
set	
	{ 				
string oldValue = m_stringVar.v;				
// Setting the value it already holds returns here with no events. For example, assigning "a" twice
// in a row raises Changing and Changed once, for the first assignment only.
if (Object.Equals(oldValue, value)) return;
	{ 				
// The DisableEvents check applies only to Changing. Changed is not gated here; it is handed to
// ProcessEvent, which decides what happens to it.
if (EventStringVarChanging!=null && !ExecContext.CurrentContext.DisableEvents)
	{ 				
EventStringVarChanging(this, new ValueChangeEvent(m_stringVar.Name, oldValue, value));
} 				
}				
// The store happens between the two notifications. A Changing handler therefore still reads the
// old value through the getter, and a Changed handler reads the new one.
m_stringVar.v			=	value;									
if (EventStringVarChanged!=null)
	{ 				
// The event argument carries the property's schema name together with the old and new values
// captured above.
ExecContext.CurrentContext.ProcessEvent(EventStringVarChanged, this, new ValueChangeEvent(m_stringVar.Name, oldValue, value));
} 				
}
}

/// <summary>
/// Backing store for intVar, a 64-bit value exposed as long, with the same Changing/Changed pair as
/// stringVar.
/// </summary>
protected PropertyInt		m_intVar			=	null;

public event ValueChangeHandler EventIntVarChanging;
public event ValueChangeHandler EventIntVarChanged;

[SerializableProperty]
public long intVar
{
get { return m_intVar.v; }
set	
	{ 				
long oldValue = m_intVar.v;				
// Object.Equals boxes both longs and compares them by value. Assigning the current value is
// therefore a no-op that raises no events.
if (Object.Equals(oldValue, value)) return;
	{ 				
if (EventIntVarChanging!=null && !ExecContext.CurrentContext.DisableEvents)
	{ 				
EventIntVarChanging(this, new ValueChangeEvent(m_intVar.Name, oldValue, value));
} 				
}				
m_intVar.v			=	value;									
if (EventIntVarChanged!=null)
	{ 				
ExecContext.CurrentContext.ProcessEvent(EventIntVarChanged, this, new ValueChangeEvent(m_intVar.Name, oldValue, value));
} 				
}
}

/// <summary>
/// Backing store for boolVar. The setter follows the same order: compare, Changing if events are
/// enabled, store, then Changed through ProcessEvent.
/// </summary>
protected PropertyBool		m_boolVar			=	null;

public event ValueChangeHandler EventBoolVarChanging;
public event ValueChangeHandler EventBoolVarChanged;

[SerializableProperty]
public bool boolVar
{
get { return m_boolVar.v; }
set	
	{ 				
bool oldValue = m_boolVar.v;				
if (Object.Equals(oldValue, value)) return;
	{ 				
if (EventBoolVarChanging!=null && !ExecContext.CurrentContext.DisableEvents)
	{ 				
EventBoolVarChanging(this, new ValueChangeEvent(m_boolVar.Name, oldValue, value));
} 				
}				
m_boolVar.v			=	value;									
if (EventBoolVarChanged!=null)
	{ 				
ExecContext.CurrentContext.ProcessEvent(EventBoolVarChanged, this, new ValueChangeEvent(m_boolVar.Name, oldValue, value));
} 				
}
}

/// <summary>
/// Backing store for doubleVar, with the same event pair as the other scalar properties.
/// </summary>
protected PropertyDouble		m_doubleVar			=	null;

public event ValueChangeHandler EventDoubleVarChanging;
public event ValueChangeHandler EventDoubleVarChanged;

[SerializableProperty]
public double doubleVar
{
get { return m_doubleVar.v; }
set	
	{ 				
double oldValue = m_doubleVar.v;				
// Double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0. Assigning NaN over NaN, or
// -0.0 over 0.0, therefore returns early, stores nothing and raises no events.
if (Object.Equals(oldValue, value)) return;
	{ 				
if (EventDoubleVarChanging!=null && !ExecContext.CurrentContext.DisableEvents)
	{ 				
EventDoubleVarChanging(this, new ValueChangeEvent(m_doubleVar.Name, oldValue, value));
} 				
}				
m_doubleVar.v			=	value;									
if (EventDoubleVarChanged!=null)
	{ 				
ExecContext.CurrentContext.ProcessEvent(EventDoubleVarChanged, this, new ValueChangeEvent(m_doubleVar.Name, oldValue, value));
} 				
}
}

/// <summary>
/// The list properties are get-only. The list object is fixed at construction, and callers change
/// its contents through it rather than replacing it. No change events are declared for them in this
/// class.
/// </summary>
protected PropertyIntList		m_intList			=	null;

[SerializableProperty]
public PropertyIntList intList
{
get { return m_intList; }
}

protected PropertyStringList		m_stringList			=	null;

[SerializableProperty]
public PropertyStringList stringList
{
get { return m_stringList; }
}

protected PropertyDoubleList		m_doubleList			=	null;

[SerializableProperty]
public PropertyDoubleList doubleList
{
get { return m_doubleList; }
}

/// <summary>
/// Holds a concrete XPUnitTestA instance created in the constructor. The getter casts the stored
/// ServerObjectBase back to XPUnitTestA.
/// </summary>
protected PropertyObject		m_subNode			=	null;

public event ValueChangeHandler EventSubNodeChanging;
public event ValueChangeHandler EventSubNodeChanged;

[SerializableProperty]
public XPUnitTestA subNode
{
get { return (XPUnitTestA) m_subNode.Value; }
set	
	{ 				
ServerObjectBase oldValue = m_subNode.Value;				
// Object.Equals returns true for the same instance, or when the old value's Equals says so, and in
// that case no events fire. Assigning null over null also returns here.
if (Object.Equals(oldValue, value)) return;
	{ 				
// Unlike the scalar setters, this Changing call is not gated by ExecContext.DisableEvents, so it
// fires whenever a handler is attached.
if (EventSubNodeChanging!=null)
	{ 				
EventSubNodeChanging(this, new ValueChangeEvent("subNode", oldValue, value));
} 				
}				
m_subNode.Value			=	value;									
if (EventSubNodeChanged!=null)
	{ 				
ExecContext.CurrentContext.ProcessEvent(EventSubNodeChanged, this, new ValueChangeEvent(m_subNode.Name, oldValue, value));
} 				
}
}

/// <summary>
/// Built from a type rather than an instance, so it starts without an embedded object. This differs
/// from subNode and follows the polymorphic="1" in the schema.
/// </summary>
protected PropertyObject		m_polymorphicSubNode			=	null;

public event ValueChangeHandler EventPolymorphicSubNodeChanging;
public event ValueChangeHandler EventPolymorphicSubNodeChanged;

[SerializableProperty]
public XPUnitTestA polymorphicSubNode
{
get { return (XPUnitTestA) m_polymorphicSubNode.Value; }
set	
	{ 				
ServerObjectBase oldValue = m_polymorphicSubNode.Value;				
if (Object.Equals(oldValue, value)) return;
	{ 				
// Same as subNode: Changing fires whenever a handler is attached, and Changed goes through
// ProcessEvent after the store.
if (EventPolymorphicSubNodeChanging!=null)
	{ 				
EventPolymorphicSubNodeChanging(this, new ValueChangeEvent("polymorphicSubNode", oldValue, value));
} 				
}				
m_polymorphicSubNode.Value			=	value;									
if (EventPolymorphicSubNodeChanged!=null)
	{ 				
ExecContext.CurrentContext.ProcessEvent(EventPolymorphicSubNodeChanged, this, new ValueChangeEvent(m_polymorphicSubNode.Name, oldValue, value));
} 				
}
}

/// <summary>
/// Polymorphic list of XPUnitTestA. The wrapper was built with true in its constructor call.
/// </summary>
protected XPUnitTestSkeleton.MAIXPUnitTestAList		m_polymorphicSubNodeList			=	null;

[SerializableProperty]
public XPUnitTestSkeleton.MAIXPUnitTestAList polymorphicSubNodeList
{
get { return m_polymorphicSubNodeList; }
}

/// <summary>
/// Non-polymorphic list of XPUnitTestC, exposed read-only like the other list properties.
/// </summary>
protected XPUnitTestSkeleton.MAIXPUnitTestCList		m_subNodeList			=	null;

[SerializableProperty]
public XPUnitTestSkeleton.MAIXPUnitTestCList subNodeList
{
get { return m_subNodeList; }
}

/// <summary>
/// List of XPUnitTestD, the entry whose schema help text describes multi-referenced objects.
/// </summary>
protected XPUnitTestSkeleton.MAIXPUnitTestDList		m_subNodeListD			=	null;

[SerializableProperty]
public XPUnitTestSkeleton.MAIXPUnitTestDList subNodeListD
{
get { return m_subNodeListD; }
}

/// <summary>
/// The one non-obsolete property among the obsolete-tag test items. Unlike the obsolete ones, it
/// gets a real backing list in the constructor.
/// </summary>
protected PropertyStringList		m_stringListBehindObsoleteStringList			=	null;

[SerializableProperty]
public PropertyStringList stringListBehindObsoleteStringList
{
get { return m_stringListBehindObsoleteStringList; }
}

		//	Implementation
		
protected abstract void GetTestString_impl( out string o_v);
		
/// <summary>
/// The _impl methods are called only from the static Xml_ callbacks. They run while the object's
/// Lock is held and after the request arguments are released. A subclass's body must not rely on
/// reading from the request context.
/// </summary>
protected abstract void SetTestString_impl( string i_v);
		
protected abstract void GetTestInt_impl( out long o_v);
		
protected abstract void GetTestBool_impl( out bool o_v);
		
protected abstract void GetTestDouble_impl( out double o_v);
		
protected abstract void TestSimpleEvent_impl( string i_aString);
		
protected abstract void TestEventNoArgs_impl();
		
protected abstract void TestEvent_impl( sbyte i_anInt8,  short i_anInt16,  int i_anInt32,  long i_anInt64,  bool i_aBool,  double i_aDouble,  string i_aString,  byte[] i_anOctets,  eUnitTestEnum i_anEnum,  UnitTestStruct i_aStruct,  UnitTestList i_aList);
		
		//	Event call-backs
		
public XPUnitTestSkeleton.MySimpleEventEvent MySimpleEvent = new XPUnitTestSkeleton.MySimpleEventEvent();

/// <summary>
/// Invoke packs its arguments into an object array, in the schema's argument order, and passes that
/// array with this event object to XPChannel.EmitEvent. Incoming messages for it arrive through
/// ProcessMessage from EventMatcher.
/// </summary>
public class MySimpleEventEvent : XProtocolEvent
{
public void Invoke( string i_aString)
{
object[] evtArgs =
new object[] {
i_aString,
};
XPChannel.EmitEvent( this, evtArgs);
}
}

/// <summary>
/// One instance per object. EventMatcher routes incoming "MyEvent" messages to this field.
/// </summary>
public XPUnitTestSkeleton.MyEventEvent MyEvent = new XPUnitTestSkeleton.MyEventEvent();

public class MyEventEvent : XProtocolEvent
{
/// <summary>
/// The eleven arguments go into evtArgs at indexes 0 to 10, in the same order as the MyEvent
/// declaration in kMetaSchema. Reordering either one changes which value a receiver sees at each
/// position.
/// </summary>
public void Invoke( sbyte i_anInt8,  short i_anInt16,  int i_anInt32,  long i_anInt64,  bool i_aBool,  double i_aDouble,  string i_aString,  byte[] i_anOctets,  eUnitTestEnum i_anEnum,  UnitTestStruct i_aStruct,  UnitTestList i_aList)
{
object[] evtArgs =
new object[] {
i_anInt8,
i_anInt16,
i_anInt32,
i_anInt64,
i_aBool,
i_aDouble,
i_aString,
i_anOctets,
i_anEnum,
i_aStruct,
i_aList,
};
XPChannel.EmitEvent( this, evtArgs);
}
}

		//	Constructor / Destructor
		
public XPUnitTestSkeleton()
{
// Each lookup uses the property's schema name as the key. The non-generic SortedList indexer
// returns null for a missing key, so a misspelled name would pass a null schema without failing
// here.
SortedList propertyMap = ms_metaSchema.GetPropertyMap();
// Passes "default string" explicitly, repeating the schema's default for stringVar. The other
// scalars get no default argument.
m_stringVar = new valdelin.ct.PropertyString("default string",(valdelin.scs.Schema) propertyMap["stringVar"], this);
m_intVar = new valdelin.ct.PropertyInt((valdelin.scs.Schema) propertyMap["intVar"], this);
m_boolVar = new valdelin.ct.PropertyBool((valdelin.scs.Schema) propertyMap["boolVar"], this);
m_doubleVar = new valdelin.ct.PropertyDouble((valdelin.scs.Schema) propertyMap["doubleVar"], this);
m_intList = new valdelin.ct.PropertyIntList((valdelin.scs.Schema) propertyMap["intList"], this);
m_stringList = new valdelin.ct.PropertyStringList((valdelin.scs.Schema) propertyMap["stringList"], this);
m_doubleList = new valdelin.ct.PropertyDoubleList((valdelin.scs.Schema) propertyMap["doubleList"], this);
// subNode receives a freshly built XPUnitTestA, so it starts non-null.
m_subNode = new valdelin.ct.PropertyObject((valdelin.scs.Schema) propertyMap["subNode"], new XPUnitTestA(), this);
// polymorphicSubNode receives only typeof(XPUnitTestA), which matches its polymorphic flag.
m_polymorphicSubNode = new valdelin.ct.PropertyObject((valdelin.scs.Schema) propertyMap["polymorphicSubNode"], typeof(XPUnitTestA), this);
m_polymorphicSubNodeList = new MAIXPUnitTestAList((valdelin.scs.Schema) propertyMap["polymorphicSubNodeList"], this);
m_subNodeList = new MAIXPUnitTestCList((valdelin.scs.Schema) propertyMap["subNodeList"], this);
m_subNodeListD = new MAIXPUnitTestDList((valdelin.scs.Schema) propertyMap["subNodeListD"], this);
// No backing objects are created for the four obsolete properties; the abstract members cover
// them.
m_stringListBehindObsoleteStringList = new valdelin.ct.PropertyStringList((valdelin.scs.Schema) propertyMap["stringListBehindObsoleteStringList"], this);
}

/// <summary>
/// The m_disposed check is the only guard against running these releases twice; this override does
/// not set the flag itself. The base is disposed first, then every backing property object created
/// in the constructor.
/// </summary>
public override void Dispose()
{
if (!m_disposed)
{
base.Dispose();
m_stringVar.Dispose();
m_intVar.Dispose();
m_boolVar.Dispose();
m_doubleVar.Dispose();
m_intList.Dispose();
m_stringList.Dispose();
m_doubleList.Dispose();
m_subNode.Dispose();
m_polymorphicSubNode.Dispose();
m_polymorphicSubNodeList.Dispose();
m_subNodeList.Dispose();
m_subNodeListD.Dispose();
m_stringListBehindObsoleteStringList.Dispose();
}
}

static XPUnitTestSkeleton()
{
// Clone copies the base class's table, so methods registered there stay callable here, and adding
// entries does not alter the base table. Hashtable.Add throws ArgumentException on a duplicate
// key, so a fingerprint already present in the base table would make type initialization fail.
ms_Methods =  (Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
// A fingerprint is the method name followed by one "/direction_type" segment per argument. For
// example, SetTestString with one in string becomes "SetTestString/in_string", and TestEventNoArgs
// has no segments. Arguments declared without a direction, as in TestSimpleEvent and TestEvent,
// are keyed with "in_".
ms_Methods.Add("GetTestString/out_string",
new XRemoteMethod("GetTestString/out_string", XRemoteMethod.eMethodType.kDefault, Xml_GetTestString_1));
ms_Methods.Add("SetTestString/in_string",
new XRemoteMethod("SetTestString/in_string", XRemoteMethod.eMethodType.kDefault, Xml_SetTestString_2));
ms_Methods.Add("GetTestInt/out_int64",
new XRemoteMethod("GetTestInt/out_int64", XRemoteMethod.eMethodType.kDefault, Xml_GetTestInt_3));
ms_Methods.Add("GetTestBool/out_bool",
new XRemoteMethod("GetTestBool/out_bool", XRemoteMethod.eMethodType.kDefault, Xml_GetTestBool_4));
ms_Methods.Add("GetTestDouble/out_double",
new XRemoteMethod("GetTestDouble/out_double", XRemoteMethod.eMethodType.kDefault, Xml_GetTestDouble_5));
ms_Methods.Add("TestSimpleEvent/in_string",
new XRemoteMethod("TestSimpleEvent/in_string", XRemoteMethod.eMethodType.kDefault, Xml_TestSimpleEvent_6));
ms_Methods.Add("TestEventNoArgs",
new XRemoteMethod("TestEventNoArgs", XRemoteMethod.eMethodType.kDefault, Xml_TestEventNoArgs_7));
// The eleven segments follow the TestEvent argument order, and Xml_TestEvent_8 reads the arguments
// at indexes 0 to 10 in that same order.
ms_Methods.Add("TestEvent/in_int8/in_int16/in_int32/in_int64/in_bool/in_double/in_string/in_octets/in_XPUnitTest.eUnitTestEnum/in_XPUnitTest.UnitTestStruct/in_XPUnitTest.UnitTestList",
new XRemoteMethod("TestEvent/in_int8/in_int16/in_int32/in_int64/in_bool/in_double/in_string/in_octets/in_XPUnitTest.eUnitTestEnum/in_XPUnitTest.UnitTestStruct/in_XPUnitTest.UnitTestList", XRemoteMethod.eMethodType.kDefault, Xml_TestEvent_8));
}

public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
{
// The Hashtable indexer returns null for an unknown fingerprint, and casting null succeeds, so
// callers receive null rather than an exception.
return (XRemoteMethod) ms_Methods[i_fingerprint];
}

public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
{
// Instance form of the same lookup, used through the base class. Both forms read the same static
// table.
return (XRemoteMethod) ms_Methods[i_fingerprint];
}

		//	RPC Call-backs
		
static void Xml_GetTestString_1(ServerObjectBase i_object, XmlRequestContext i_context)
{
string v;
// The Lock is held from argument release through sending the response. If GetTestString_impl
// throws, the using block still disposes the lock, but no response is started here.
using ( new Lock(i_object))
{
// Called even though this method takes no input, keeping the same read, release, call, respond
// order as the other callbacks.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).GetTestString_impl(out v);
i_context.BeginResponse();
// The out value is placed between BeginResponse and EndAndSendResponse. Adding it outside that
// pair would not be part of the response being built.
i_context.AddRetval(v);

i_context.EndAndSendResponse();
}
}
		
static void Xml_SetTestString_2(ServerObjectBase i_object, XmlRequestContext i_context)
{
string v;
using ( new Lock(i_object))
{
// The argument is read at index 0 and cast to string before ReleaseArgs. After the release, values
// are no longer read from the context.
v = (string) i_context.GetArg(typeof(string), 0);
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).SetTestString_impl(v);
// The response is begun and sent with no return value, because this method only takes input.
i_context.BeginResponse();

i_context.EndAndSendResponse();
}
}
		
static void Xml_GetTestInt_3(ServerObjectBase i_object, XmlRequestContext i_context)
{
long v;
using ( new Lock(i_object))
{
// No arguments to read. The long produced by GetTestInt_impl is returned as the single return
// value.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).GetTestInt_impl(out v);
i_context.BeginResponse();
i_context.AddRetval(v);

i_context.EndAndSendResponse();
}
}
		
static void Xml_GetTestBool_4(ServerObjectBase i_object, XmlRequestContext i_context)
{
bool v;
using ( new Lock(i_object))
{
// Same sequence as Xml_GetTestInt_3, with a bool return value.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).GetTestBool_impl(out v);
i_context.BeginResponse();
i_context.AddRetval(v);

i_context.EndAndSendResponse();
}
}
		
static void Xml_GetTestDouble_5(ServerObjectBase i_object, XmlRequestContext i_context)
{
double v;
using ( new Lock(i_object))
{
// Same sequence again, returning a double.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).GetTestDouble_impl(out v);
i_context.BeginResponse();
i_context.AddRetval(v);

i_context.EndAndSendResponse();
}
}
		
static void Xml_TestSimpleEvent_6(ServerObjectBase i_object, XmlRequestContext i_context)
{
string i_aString;
using ( new Lock(i_object))
{
// Reads the string that TestSimpleEvent_impl receives. Emitting MySimpleEvent, if anything does,
// is left to the subclass.
i_aString = (string) i_context.GetArg(typeof(string), 0);
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).TestSimpleEvent_impl(i_aString);
i_context.BeginResponse();

i_context.EndAndSendResponse();
}
}
		
static void Xml_TestEventNoArgs_7(ServerObjectBase i_object, XmlRequestContext i_context)
{
using ( new Lock(i_object))
{
// Only ReleaseArgs runs before the call, since this method declares no arguments.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).TestEventNoArgs_impl();
i_context.BeginResponse();

i_context.EndAndSendResponse();
}
}
		
static void Xml_TestEvent_8(ServerObjectBase i_object, XmlRequestContext i_context)
{
sbyte i_anInt8;
short i_anInt16;
int i_anInt32;
long i_anInt64;
bool i_aBool;
double i_aDouble;
string i_aString;
byte[] i_anOctets;
eUnitTestEnum i_anEnum;
UnitTestStruct i_aStruct;
UnitTestList i_aList;
using ( new Lock(i_object))
{
// GetArg receives both the expected type and the index, and each result is then cast to its
// variable's type. For the value types this is an unboxing cast, so it needs GetArg to return
// exactly that boxed type.
i_anInt8 = (sbyte) i_context.GetArg(typeof(sbyte), 0);
i_anInt16 = (short) i_context.GetArg(typeof(short), 1);
i_anInt32 = (int) i_context.GetArg(typeof(int), 2);
i_anInt64 = (long) i_context.GetArg(typeof(long), 3);
i_aBool = (bool) i_context.GetArg(typeof(bool), 4);
i_aDouble = (double) i_context.GetArg(typeof(double), 5);
i_aString = (string) i_context.GetArg(typeof(string), 6);
i_anOctets = (byte[]) i_context.GetArg(typeof(byte[]), 7);
i_anEnum = (eUnitTestEnum) i_context.GetArg(typeof(eUnitTestEnum), 8);
i_aStruct = (UnitTestStruct) i_context.GetArg(typeof(UnitTestStruct), 9);
i_aList = (UnitTestList) i_context.GetArg(typeof(UnitTestList), 10);
// Arguments are released only after all eleven have been read, and before the implementation runs.
i_context.ReleaseArgs();
((XPUnitTestSkeleton) i_object).TestEvent_impl(i_anInt8, i_anInt16, i_anInt32, i_anInt64, i_aBool, i_aDouble, i_aString, i_anOctets, i_anEnum, i_aStruct, i_aList);
i_context.BeginResponse();

i_context.EndAndSendResponse();
}
}

		//	Schema Access
public override SchemaNode schema
{
get
{
// Every instance reports the same static meta-schema, built from kMetaSchema chained to the
// XProtocolObjectSkeleton schema.
return ms_metaSchema;
}
}

		//	Event Handling from Base Class
		
public override bool EventMatcher( XmlRequestContext i_context)
{
// Exact string comparison on the fingerprint. A match hands the whole context to that event object
// and returns true; anything else falls through to the base class, which may recognise inherited
// events.
if ( i_context.fingerprint == "MySimpleEvent")
{
MySimpleEvent.ProcessMessage( i_context);
return true;
}
if ( i_context.fingerprint == "MyEvent")
{
MyEvent.ProcessMessage( i_context);
return true;
}
return base.EventMatcher(i_context);
}
		//	Class Information
public static valdelin.ct.PackageManager.ClassInfo _classInfo
{
get
{
// A new ClassInfo and version list are built on every read. It registers UnitTestStruct at version
// 2, matching version="2" in the schema, and the node itself at version 1, with the base
// skeleton's ClassInfo as parent.
ArrayList activeUserDefinedTypeVers = new ArrayList();
activeUserDefinedTypeVers.Add(new UserDefinedTypeVersion("XPUnitTest.UnitTestStruct", 2, false));
activeUserDefinedTypeVers.Add(new UserDefinedTypeVersion("XPUnitTest", 1, false));
// typeof(XPUnitTest) names the concrete subclass rather than this abstract skeleton, so that class
// must exist for this code to compile.
return new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(XPUnitTest), "XPUnitTest", 1, false, activeUserDefinedTypeVers, "");
}
}
}
}
