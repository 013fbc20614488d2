// Description: This is a Unit Test for the DataDrivenForm interface classes, and DDGSchema visitor functionality.

using System;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
/// <summary>
/// Abstract base for DDGTest. It parses kMetaSchema once per type and keeps one typed property
/// object per schema entry. Each property write goes through the same steps: compare, raise the
/// Changing event, store, then hand the Changed event to the current context.
/// </summary>
public abstract class DDGTestSkeleton : DataDrivenFormBase
{
    /// <summary>
    /// Schema text parsed once by the static constructor. Each &lt;name&gt; here is a key that the
    /// instance constructor looks up in the property map, so renaming an entry means renaming that
    /// lookup and its literal default too. Limits given here: ints 0 to 900, doubles 5.9 to 700.9,
    /// strings up to 20 characters.
    /// </summary>
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""DDGTest"" baseType=""DataDrivenFormBase"">
            <help>Provides Unit Test facility for Data Driven Form</help>
                <PropertyInt>
            	<name>intVar1</name>
                    <min>0</min>
                    <max>900</max>
                    <default>2</default>
                    <description>this is a test int</description>
                    <help>this is a lengthier help text for intVar1</help>
                </PropertyInt>
                <PropertyInt>
            	<name>intVar2</name>
                    <min>0</min>
                    <max>900</max>
                    <default>0</default>
                    <description>this is a test int</description>
                    <help>this is a lengthier help text intVar2</help>
                </PropertyInt>
                <PropertyBoolean>
            	<name>booleanVar1</name>
                    <default>0</default>
                    <description>this is a test boolean</description>
                    <help>this is a lengthier help text booleanVar1</help>
                </PropertyBoolean>
                <PropertyBoolean>
            	<name>booleanVar2</name>
                    <default>0</default>
                    <description>this is a test boolean</description>
                    <help>this is a lengthier help text booleanVar2</help>
                </PropertyBoolean>
                <PropertyDouble>
            	<name>doubleVar1</name>
                    <min>5.9</min>
                    <max>700.9</max>
                    <default>300.5</default>
                    <description>this is a test double</description>
                    <help>this is a lengthier double help text doubleVar1</help>
                </PropertyDouble>
                <PropertyDouble>
            	<name>doubleVar2</name>
                    <min>5.9</min>
                    <max>700.9</max>
                    <default>300.5</default>
                    <description>this is a test double</description>
                    <help>this is a lengthier double help text doubleVar2</help>
                </PropertyDouble>
                <PropertyString>
                    <name>stringVar1</name>
                    <minLength>0</minLength>
                    <maxLength>20</maxLength>
                    <default>2</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text stringVar1</help>
                </PropertyString>
                <PropertyString>
                    <name>stringVar2</name>
                    <minLength>0</minLength>
                    <maxLength>20</maxLength>
                    <default>0</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text stringVar2</help>
                </PropertyString>
                <PropertyString>
                    <name>stringVar3</name>
                    <minLength>0</minLength>
                    <maxLength>20</maxLength>
                    <default></default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text stringVar3</help>
                </PropertyString>
            
                <PropertyNodeList nodeType=""NodeTestB"">
                    <name>list</name>
                    <help>this is a lengthier help text list</help>
                </PropertyNodeList>
            
            </Node>
        ";

  /// <summary>
  /// Shared by every instance and returned by the schema property. It is built from kMetaSchema
  /// with the parent's schema passed in as its base.
  /// </summary>
  public static readonly SchemaNode ms_metaSchema;

  /// <summary>
  /// Runs once, before the first instance is created or any static member is read, so the instance
  /// constructor can rely on ms_metaSchema and ms_Methods being set.
  /// </summary>
  static DDGTestSkeleton() 
    {
    // Reading DataDrivenFormBaseSkeleton.ms_metaSchema makes that class finish its own static
    // setup first, so the parent schema exists before this one is built on it.
    ms_metaSchema = new SchemaNode ( kMetaSchema, DataDrivenFormBaseSkeleton.ms_metaSchema );

    ms_Methods = null;
 // Hashtable.Clone makes a shallow copy. This class gets its own table holding the parent's
 // entries, so keys added to or removed from one table do not appear in the other. The
 // XRemoteMethod objects themselves are shared by both tables.
 ms_Methods    = (System.Collections.Hashtable) DataDrivenFormBaseSkeleton.ms_Methods.Clone ( );

     }
     /// <summary>
     /// Fingerprint-to-method table read by GetRemoteMethod and GetRemoteMethodStatic. readonly
     /// fixes which table is referenced, not what it contains.
     /// </summary>
     protected static readonly System.Collections.Hashtable ms_Methods;

     /// <summary>
     /// Backing property objects. Each is created in the constructor with the schema entry of the
     /// same name and this object as owner, and is released in Dispose.
     /// </summary>
     protected PropertyInt m_intVar1 = null;
     protected PropertyInt m_intVar2 = null;
     protected PropertyBool m_booleanVar1 = null;
     protected PropertyBool m_booleanVar2 = null;
     protected PropertyDouble m_doubleVar1 = null;
     protected PropertyDouble m_doubleVar2 = null;
     protected PropertyString m_stringVar1 = null;
     protected PropertyString m_stringVar2 = null;
     protected PropertyString m_stringVar3 = null;
     protected DDGTestSkeleton.MAINodeTestBList m_list = null;

     //
     // Call the init functions, just like in the constructor
     //
     public DDGTestSkeleton()
     {
       // Keys are the <name> values from kMetaSchema. A non-generic SortedList returns null for a
       // missing key, so a misspelled key here passes a null schema to the property object instead
       // of failing on this line.
       System.Collections.SortedList _propMap = ms_metaSchema.GetPropertyMap();
       // The literal first arguments repeat the schema's <default> values (2, 0, 300.5, "2", "0"
       // and so on). They must be kept in step with kMetaSchema by hand.
       m_intVar1 = new PropertyInt (2, (Schema)_propMap["intVar1"], this);          
       m_intVar2 = new PropertyInt (0, (Schema)_propMap["intVar2"], this);          
       m_booleanVar1 = new PropertyBool (0, (Schema)_propMap["booleanVar1"], this);          
       m_booleanVar2 = new PropertyBool (0, (Schema)_propMap["booleanVar2"], this);          
       m_doubleVar1 = new PropertyDouble (300.5, (Schema)_propMap["doubleVar1"], this);          
       m_doubleVar2 = new PropertyDouble (300.5, (Schema)_propMap["doubleVar2"], this);          
       m_stringVar1 = new PropertyString ("2", (Schema)_propMap["stringVar1"], this);          
       m_stringVar2 = new PropertyString ("0", (Schema)_propMap["stringVar2"], this);          
       m_stringVar3 = new PropertyString ("", (Schema)_propMap["stringVar3"], this);          
       // The list is created once here and never replaced, because the list property has only a
       // getter; callers change its contents instead.
       m_list = new MAINodeTestBList ((Schema)_propMap["list"], this);
       }

     /// <summary>
     /// Everything runs only while m_disposed is false. The base is disposed first, then each
     /// property object in declaration order, and the list last.
     /// </summary>
     public override void Dispose ( )
     {
         if (!m_disposed) 
         {
           base.Dispose ( );
           m_intVar1.Dispose();
           m_intVar2.Dispose();
           m_booleanVar1.Dispose();
           m_booleanVar2.Dispose();
           m_doubleVar1.Dispose();
           m_doubleVar2.Dispose();
           m_stringVar1.Dispose();
           m_stringVar2.Dispose();
           m_stringVar3.Dispose();
           m_list.Dispose();
         }
     }

     /// <summary>
     /// Retrieve the schema that describes the node type overrides.
     /// </summary>
     override public SchemaNode schema 
     {
       // Every instance returns the same static schema object.
       get 
       {
         return ms_metaSchema;
       }
     }

     //
     // Attribute accessors
     //
     [SerializableProperty]
     public long intVar1 
     {
       // A read goes straight to the property object's value and raises no event.
       get
       {
         return m_intVar1.v;
       }
       set
       {
         // The old value is boxed as object, so the same comparison and event payload code serves
         // every property type.
         object _oldValue = m_intVar1.v;

         // object.Equals compares the boxed values by value. Writing 5 over 5 returns here with no
         // store and no events; only a real change goes on.
         if ( object.Equals (_oldValue, value))
           return;

         // Changing handlers run synchronously before the store, so inside a handler the getter
         // still returns the old value. If a handler throws, the store and the Changed event are
         // both skipped. This raise is also skipped while DisableEvents is set.
         if (EventIntVar1Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventIntVar1Changing ( this, new ValueChangeEvent ( m_intVar1.Name, _oldValue, value ));

         // This setter does no check against the schema's min 0 and max 900 before storing.
         m_intVar1.v = value;

         // Unlike the Changing raise, this path does not read DisableEvents. The Changed handlers
         // are passed to the current context's ProcessEvent with the same old and new values that
         // Changing received.
         if ( EventIntVar1Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventIntVar1Changed, this, 
                                                     new ValueChangeEvent ( m_intVar1.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// intVar2 follows the same order as intVar1 (compare, Changing, store, Changed) on m_intVar2
     /// with its own pair of events. It starts at 0.
     /// </summary>
     [SerializableProperty]
     public long intVar2 
     {
       get
       {
         return m_intVar2.v;
       }
       set
       {
         object _oldValue = m_intVar2.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventIntVar2Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventIntVar2Changing ( this, new ValueChangeEvent ( m_intVar2.Name, _oldValue, value ));

         m_intVar2.v = value;

         if ( EventIntVar2Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventIntVar2Changed, this, 
                                                     new ValueChangeEvent ( m_intVar2.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// Boolean property with the same write sequence. Writing the current value, for example true
     /// over true, stores nothing and raises no events.
     /// </summary>
     [SerializableProperty]
     public bool booleanVar1 
     {
       get
       {
         return m_booleanVar1.v;
       }
       set
       {
         object _oldValue = m_booleanVar1.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventBooleanVar1Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventBooleanVar1Changing ( this, new ValueChangeEvent ( m_booleanVar1.Name, _oldValue, value ));

         m_booleanVar1.v = value;

         if ( EventBooleanVar1Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventBooleanVar1Changed, this, 
                                                     new ValueChangeEvent ( m_booleanVar1.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// Same sequence as booleanVar1, using m_booleanVar2 and its own events.
     /// </summary>
     [SerializableProperty]
     public bool booleanVar2 
     {
       get
       {
         return m_booleanVar2.v;
       }
       set
       {
         object _oldValue = m_booleanVar2.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventBooleanVar2Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventBooleanVar2Changing ( this, new ValueChangeEvent ( m_booleanVar2.Name, _oldValue, value ));

         m_booleanVar2.v = value;

         if ( EventBooleanVar2Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventBooleanVar2Changed, this, 
                                                     new ValueChangeEvent ( m_booleanVar2.Name, _oldValue, value ));
       }
     }

	
     [SerializableProperty]
     public double doubleVar1 
     {
       get
       {
         return m_doubleVar1.v;
       }
       set
       {
         object _oldValue = m_doubleVar1.v;

         // For boxed doubles, object.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0.
         // Writing NaN over NaN, or -0.0 over 0.0, therefore returns here with no store and no
         // events.
         if ( object.Equals (_oldValue, value))
           return;

         if (EventDoubleVar1Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventDoubleVar1Changing ( this, new ValueChangeEvent ( m_doubleVar1.Name, _oldValue, value ));

         m_doubleVar1.v = value;

         if ( EventDoubleVar1Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventDoubleVar1Changed, this, 
                                                     new ValueChangeEvent ( m_doubleVar1.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// doubleVar2 mirrors doubleVar1, with the same schema range 5.9 to 700.9 and default 300.5.
     /// </summary>
     [SerializableProperty]
     public double doubleVar2 
     {
       get
       {
         return m_doubleVar2.v;
       }
       set
       {
         object _oldValue = m_doubleVar2.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventDoubleVar2Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventDoubleVar2Changing ( this, new ValueChangeEvent ( m_doubleVar2.Name, _oldValue, value ));

         m_doubleVar2.v = value;

         if ( EventDoubleVar2Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventDoubleVar2Changed, this, 
                                                     new ValueChangeEvent ( m_doubleVar2.Name, _oldValue, value ));
       }
     }

	
     [SerializableProperty]
     public string stringVar1 
     {
       get
       {
         return m_stringVar1.v;
       }
       set
       {
         object _oldValue = m_stringVar1.v;

         // object.Equals compares strings by content, so assigning another instance holding the
         // same characters does nothing. null over null also counts as unchanged. null over "2"
         // counts as a change and goes through both events.
         if ( object.Equals (_oldValue, value))
           return;

         if (EventStringVar1Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventStringVar1Changing ( this, new ValueChangeEvent ( m_stringVar1.Name, _oldValue, value ));

         m_stringVar1.v = value;

         if ( EventStringVar1Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventStringVar1Changed, this, 
                                                     new ValueChangeEvent ( m_stringVar1.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// stringVar2 mirrors stringVar1 but starts at "0".
     /// </summary>
     [SerializableProperty]
     public string stringVar2 
     {
       get
       {
         return m_stringVar2.v;
       }
       set
       {
         object _oldValue = m_stringVar2.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventStringVar2Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventStringVar2Changing ( this, new ValueChangeEvent ( m_stringVar2.Name, _oldValue, value ));

         m_stringVar2.v = value;

         if ( EventStringVar2Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventStringVar2Changed, this, 
                                                     new ValueChangeEvent ( m_stringVar2.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// stringVar3 uses the same setter shape, starting from the empty default given in both the
     /// schema and the constructor.
     /// </summary>
     [SerializableProperty]
     public string stringVar3 
     {
       get
       {
         return m_stringVar3.v;
       }
       set
       {
         object _oldValue = m_stringVar3.v;

         if ( object.Equals (_oldValue, value))
           return;

         if (EventStringVar3Changing != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventStringVar3Changing ( this, new ValueChangeEvent ( m_stringVar3.Name, _oldValue, value ));

         m_stringVar3.v = value;

         if ( EventStringVar3Changed != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventStringVar3Changed, this, 
                                                     new ValueChangeEvent ( m_stringVar3.Name, _oldValue, value ));
       }
     }

	
     /// <summary>
     /// There is no setter, so the returned list is the same object for this instance's whole life.
     /// Adding or removing NodeTestB items goes through that object rather than through the
     /// compare-and-event sequence of the other properties.
     /// </summary>
     [SerializableProperty]
     public DDGTestSkeleton.MAINodeTestBList list 
     {
       get
       {
         return m_list;
       }
     }

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventIntVar1Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventIntVar1Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventIntVar2Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventIntVar2Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventBooleanVar1Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventBooleanVar1Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventBooleanVar2Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventBooleanVar2Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventDoubleVar1Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventDoubleVar1Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventDoubleVar2Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventDoubleVar2Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar1Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar1Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar2Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar2Changed;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar3Changing;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVar3Changed;

     //
     // Attribute container classes
     //
public class MAINodeTestBList: PropertyObjectList
{
     /// <summary>
     /// The base receives typeof(NodeTestB) as the element type, along with the schema entry and
     /// the owning object.
     /// </summary>
     public MAINodeTestBList(Schema i_schema, ServerObjectBase i_parent)
         : base(i_schema, typeof(valdelin.tscs.NodeTestB), false, i_parent)
     {
     }

     /// <summary>
     /// new hides the base indexer. Code holding a PropertyObjectList reference therefore uses the
     /// base indexer, not this typed one.
     /// </summary>
     public new NodeTestB this[int i_index]
     {
         get
         {
             // The cast throws InvalidCastException if the stored element is not a NodeTestB; a
             // null element comes back as null.
             return (NodeTestB) base[i_index];
         }
         set
         {
             base[i_index] = value;
         }
     }

    /// <summary>
    /// These typed members restrict arguments to NodeTestB at compile time and otherwise pass
    /// straight through to the base. Add returns whatever index the base returns.
    /// </summary>
    public void Insert(int i_index, NodeTestB i_value) 
    {
        base.Insert(i_index, i_value);
    }

    public int Add(NodeTestB i_value) 
    {
        return base.Add(i_value);
    }


    public bool Contains(NodeTestB i_value) 
    {
        return base.Contains(i_value);
    }

    public int IndexOf(NodeTestB i_value) 
    {
        return base.IndexOf(i_value);
    }

    public void Remove(NodeTestB i_value)
    {
        base.Remove(i_value);
    }
}

/// <summary>
/// Looks up a method without needing an instance. A non-generic Hashtable returns null for an
/// unknown fingerprint, so callers get null rather than an exception.
/// </summary>
public static XRemoteMethod GetRemoteMethodStatic (string i_fingerprint) 
{
    return (XRemoteMethod) ms_Methods [i_fingerprint];
}

/// <summary>
/// Instance form of the same lookup on the same table, so both forms give the same result for a
/// given fingerprint.
/// </summary>
override public XRemoteMethod GetRemoteMethod (string i_fingerprint) 
{
    return (XRemoteMethod) ms_Methods [i_fingerprint];
}

/// <summary>
/// Adds no matching of its own; the base result is returned unchanged.
/// </summary>
override public bool EventMatcher (XmlRequestContext i_context) 
  {
    bool _result = base.EventMatcher (i_context);
    return _result;
  }
/*
 * Takes the place of public static PackageManager.ClassInfo _classInfo;
 */ 
public static PackageManager.ClassInfo _classInfo 
{
  get 
    {
    System.Collections.ArrayList udts = new System.Collections.ArrayList();
    udts.Add( new PackageManager.UserDefinedTypeVersion ( "DDGTest", 1 , false) );

      // A new ClassInfo is built on every read and chained to the base class info. The type name
      // and version 1 must stay in step with the entry in udts.
      return new PackageManager.ClassInfo ( DataDrivenFormBaseSkeleton._classInfo, typeof ( DDGTest ), "DDGTest", 1, false, udts, "")  ;
    }
}

}//eo DDGTestSkeleton

}//eons valdelin.tscs
