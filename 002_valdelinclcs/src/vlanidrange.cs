/*
 * Models a VLAN ID range with an outer tag and an inner tag. Each tag has an enable flag, a first
 * ID, an increment step, an increment amount, a count of unique IDs and a priority. A name, an
 * increment mode and an Ethernet type are shared by both tags. _Metaschema describes every setting
 * as XML with its type, default, limits and choices, and init creates a matching typed backing
 * property for each one with the same default. Callers get instances through the static _Create
 * methods via an ITransactionContext, and every accessor calls _Prefetch before it touches its
 * backing property.
 */
using System;

using valdelin.clcs;

namespace valdelin.clcs
{
/// <summary>
/// The inner settings repeat the outer ones under an inner prefix, and each pair shares the same
/// type, default and limits in _Metaschema.
/// </summary>
public class VlanIdRange : XProtocolObject
{
    #region PROPERTIES NAMES
    /*
     * This is a mapping between the properties in the metamodel and their equivalent in the interface
    */

    public const string k_name = "name" ;
  
    /// <summary>
    /// Each k_ string is the key handed to a backing property and must match a &lt;name&gt; in
    /// _Metaschema exactly. The outer flag here is called enable, while the Vlan class uses
    /// enabled.
    /// </summary>
    public const string k_enable = "enable" ;
  
    public const string k_firstId = "firstId" ;
  
    public const string k_incrementStep = "incrementStep" ;
  
    public const string k_increment = "increment" ;
  
    public const string k_uniqueCount = "uniqueCount" ;
  
    public const string k_priority = "priority" ;
  
    public const string k_innerEnable = "innerEnable" ;
  
    /// <summary>
    /// The inner keys are the outer keys with an inner prefix and a capitalised first letter, for
    /// example firstId becomes innerFirstId.
    /// </summary>
    public const string k_innerFirstId = "innerFirstId" ;
  
    public const string k_innerIncrementStep = "innerIncrementStep" ;
  
    public const string k_innerIncrement = "innerIncrement" ;
  
    public const string k_innerUniqueCount = "innerUniqueCount" ;
  
    public const string k_innerPriority = "innerPriority" ;
  
    /// <summary>
    /// Shared by both tags, so there is no inner counterpart.
    /// </summary>
    public const string k_idIncrMode = "idIncrMode" ;
  
    public const string k_etherType = "etherType" ;
  
    #endregion
    #region METAMODEL

    /// <summary>
    /// Limits declared here: IDs 0..4094, increment 0..4093, increment step 0..1000000000, unique
    /// count 1..4094, and priority 0..7, which fits the three-bit 802.1Q priority field. idIncrMode
    /// takes 0, 1 or 2, and etherType takes one of four hex strings. Every &lt;default&gt; must
    /// stay equal to the literal init passes for the same name.
    /// </summary>
    public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"VlanIdRange\" baseType=\"\">\n  <description>Range of multiple VLANs for fine grained configuration</description>\n  <PropertyString>\n    <name>name</name>\n    <default>VLAN-</default>\n    <description>The unique name by which a range can be referred from other forms.\n\t    When a range is created this field has an automatically generated value and can be changed by user.\n\t    Currently a VLAN range can be referred by Emulated Router and IP ranges.</description>\n  </PropertyString>\n  <!-- outer VLAN info -->\n  <PropertyBoolean>\n    <name>enable</name>\n    <default>false</default>\n    <description>Enable the outer VLAN.</description>\n  </PropertyBoolean>\n  <PropertyInt>\n    <name>firstId</name>\n    <default>1</default>\n    <min>0</min>\n    <max>4094</max>\n    <description>The first ID to be used for the outer VLAN tag.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>incrementStep</name>\n    <default>1</default>\n    <min>0</min>\n    <max>1000000000</max>\n    <description>Frequency of outer VLAN ID increment. E.g., value of 10 means increment VLAN ID once for every 10 IP addresse.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>increment</name>\n    <default>1</default>\n    <min>0</min>\n    <max>4093</max>\n    <description>Amount of increment per increment step for outer VLAN. E.g. increment step = 10 and increment = 2 means increment VLAN ID by 2 for every 10 Ips</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>uniqueCount</name>\n    <default>4094</default>\n    <min>1</min>\n    <max>4094</max>\n    <description>Number of unique outer VLAN IDs to use.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>priority</name>\n    <default>1</default>\n    <min>0</min>\n    <max>7</max>\n    <description>The 802.1Q priority to be used for the outer VLAN tag.</description>\n  </PropertyInt>\n  <!-- inner VLAN info -->\n  <PropertyBoolean>\n    <name>innerEnable</name>\n    <default>false</default>\n    <description>Enable the inner VLAN.</description>\n  </PropertyBoolean>\n  <PropertyInt>\n    <name>innerFirstId</name>\n    <default>1</default>\n    <min>0</min>\n    <max>4094</max>\n    <description>The first ID to be used for the inner VLAN tag.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>innerIncrementStep</name>\n    <default>1</default>\n    <min>0</min>\n    <max>1000000000</max>\n    <description>Frequency of inner VLAN ID increment. E.g., value of 10 means increment VLAN ID once for every 10 IP addresse.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>innerIncrement</name>\n    <default>1</default>\n    <min>0</min>\n    <max>4093</max>\n    <description>Amount of increment per increment step for Inner VLAN. E.g. increment step = 10 and increment = 2 means increment VLAN ID by 2 for every 10 Ips</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>innerUniqueCount</name>\n    <default>4094</default>\n    <min>1</min>\n    <max>4094</max>\n    <description>Number of unique inner VLAN IDs to use.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>innerPriority</name>\n    <default>1</default>\n    <min>0</min>\n    <max>7</max>\n    <description>The 802.1Q priority to be used for the inner VLAN tag.</description>\n  </PropertyInt>\n  <!-- common options -->\n  <!-- common options -->\n  <PropertyInt>\n    <name>idIncrMode</name>\n    <default>2</default>\n    <choices>\n      <choice name=\"Outer First\" value=\"0\" />\n      <choice name=\"Inner First\" value=\"1\" />\n      <choice name=\"Both\" value=\"2\" />\n    </choices>\n    <description>Method used to increment VLAN IDs.\n        May take the following values: 0 (Outer VLAN first), 1 (Inner VLAN first), 2 (Both).</description>\n  </PropertyInt>\n  <PropertyString>\n    <name>etherType</name>\n    <default>0x8100</default>\n    <choices>\n      <choice name=\"EAPS (0x8100)\" value=\"0x8100\" />\n      <choice name=\"802.1AD (0x88A8)\" value=\"0x88A8\" />\n      <choice name=\"VLAN TAG (0x9100)\" value=\"0x9100\" />\n      <choice name=\"VLAN TAG (0x9200)\" value=\"0x9200\" />\n    </choices>\n    <description>The Ethernet Type value in the VLAN Tag.</description>\n  </PropertyString>\n</Node>\n";
    #endregion

    /// <summary>
    /// Casts the context's new object to VlanIdRange; a C# cast throws InvalidCastException if the
    /// context returns another type.
    /// </summary>
    public static VlanIdRange _Create(ITransactionContext i_context)
    {
        return (VlanIdRange) i_context.CreateNewObject(typeof(VlanIdRange));
    }

    /// <summary>
    /// Same as the overload above, but forwards i_objectId to CreateOrGetObject instead of calling
    /// CreateNewObject.
    /// </summary>
    public static VlanIdRange _Create(ITransactionContext i_context, long i_objectId)
    {
        return (VlanIdRange) i_context.CreateOrGetObject(typeof(VlanIdRange), i_objectId);
    }

    #region PROPERTIES DECLARATION
    
    /*
     * Each property has an entry here that stores all the information for it, as well as its name. This new Prop* system is replaced all the accessories tied to the properties with one generic system which works just with their names
    */

    internal PropertyString m_name = null ;
  
    internal PropertyBool m_enable = null ;
  
    internal PropertyInt m_firstId = null ;
  
    internal PropertyInt m_incrementStep = null ;
  
    internal PropertyInt m_increment = null ;
  
    internal PropertyInt m_uniqueCount = null ;
  
    internal PropertyInt m_priority = null ;
  
    internal PropertyBool m_innerEnable = null ;
  
    internal PropertyInt m_innerFirstId = null ;
  
    internal PropertyInt m_innerIncrementStep = null ;
  
    internal PropertyInt m_innerIncrement = null ;
  
    internal PropertyInt m_innerUniqueCount = null ;
  
    internal PropertyInt m_innerPriority = null ;
  
    /// <summary>
    /// Holds an integer code rather than an enum: 0, 1 or 2 according to the schema choices, with 2
    /// as the default.
    /// </summary>
    internal PropertyInt m_idIncrMode = null ;
  
    /// <summary>
    /// Kept as a string such as 0x8100, not as a number, so any code that needs the numeric
    /// Ethernet type has to parse it as hexadecimal.
    /// </summary>
    internal PropertyString m_etherType = null ;
  
    /// <summary>
    /// Protected, so instances come through _Create. init has to run here because every accessor
    /// dereferences an m_ field that starts as null.
    /// </summary>
    protected VlanIdRange(ITransactionContext i_context, long i_objectId) :
       base(i_context, i_objectId)
    {
        init();
    }

    /// <summary>
    /// Each literal equals the schema &lt;default&gt; for the same name, for example 4094 for both
    /// unique counts, 2 for idIncrMode and the prefix VLAN- for name. Changing a default means
    /// editing both places.
    /// </summary>
    private void init()
    {
       m_name = new PropertyString("VLAN-", k_name, this, false);
    
       m_enable = new PropertyBool(false, k_enable, this, false);
    
       m_firstId = new PropertyInt(1, k_firstId, this, false);
    
       m_incrementStep = new PropertyInt(1, k_incrementStep, this, false);
    
       m_increment = new PropertyInt(1, k_increment, this, false);
    
       m_uniqueCount = new PropertyInt(4094, k_uniqueCount, this, false);
    
       m_priority = new PropertyInt(1, k_priority, this, false);
    
       m_innerEnable = new PropertyBool(false, k_innerEnable, this, false);
    
       m_innerFirstId = new PropertyInt(1, k_innerFirstId, this, false);
    
       m_innerIncrementStep = new PropertyInt(1, k_innerIncrementStep, this, false);
    
       m_innerIncrement = new PropertyInt(1, k_innerIncrement, this, false);
    
       m_innerUniqueCount = new PropertyInt(4094, k_innerUniqueCount, this, false);
    
       m_innerPriority = new PropertyInt(1, k_innerPriority, this, false);
    
       m_idIncrMode = new PropertyInt(2, k_idIncrMode, this, false);
    
       m_etherType = new PropertyString("0x8100", k_etherType, this, false);
    
    }

    /// <summary>
    /// The schema describes this as the name other forms use to refer to the range. It starts as
    /// VLAN-.
    /// </summary>
    public string name
    {
        get
        {
            _Prefetch() ;
            
            return m_name.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_name.Value = value;
        }
    }
  
    public bool enable
    {
        get
        {
            _Prefetch() ;
            
            return m_enable.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_enable.Value = value;
        }
    }
  
    /// <summary>
    /// Worked example from the schema descriptions: with firstId 1, incrementStep 10 and increment
    /// 2, the first 10 IP addresses get ID 1, the next 10 get 3 and the next 10 get 5.
    /// </summary>
    public long firstId
    {
        get
        {
            _Prefetch() ;
            
            return m_firstId.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_firstId.Value = value;
        }
    }
  
    /// <summary>
    /// Counts how many IP addresses share one ID before the increment applies. The schema allows
    /// 0..1000000000, and the default is 1.
    /// </summary>
    public long incrementStep
    {
        get
        {
            _Prefetch() ;
            
            return m_incrementStep.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_incrementStep.Value = value;
        }
    }
  
    /// <summary>
    /// Amount added to the ID at each step. The schema caps it at 4093, one below the top ID.
    /// </summary>
    public long increment
    {
        get
        {
            _Prefetch() ;
            
            return m_increment.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_increment.Value = value;
        }
    }
  
    /// <summary>
    /// The schema requires at least 1. The default of 4094 equals the highest allowed ID.
    /// </summary>
    public long uniqueCount
    {
        get
        {
            _Prefetch() ;
            
            return m_uniqueCount.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_uniqueCount.Value = value;
        }
    }
  
    /// <summary>
    /// The schema range is 0..7 with a default of 1; like every integer setting here, it is exposed
    /// as long.
    /// </summary>
    public long priority
    {
        get
        {
            _Prefetch() ;
            
            return m_priority.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_priority.Value = value;
        }
    }
  
    /// <summary>
    /// The inner-tag accessors from here to innerPriority mirror the outer ones above, with the
    /// same defaults and schema limits.
    /// </summary>
    public bool innerEnable
    {
        get
        {
            _Prefetch() ;
            
            return m_innerEnable.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerEnable.Value = value;
        }
    }
  
    public long innerFirstId
    {
        get
        {
            _Prefetch() ;
            
            return m_innerFirstId.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerFirstId.Value = value;
        }
    }
  
    public long innerIncrementStep
    {
        get
        {
            _Prefetch() ;
            
            return m_innerIncrementStep.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerIncrementStep.Value = value;
        }
    }
  
    public long innerIncrement
    {
        get
        {
            _Prefetch() ;
            
            return m_innerIncrement.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerIncrement.Value = value;
        }
    }
  
    public long innerUniqueCount
    {
        get
        {
            _Prefetch() ;
            
            return m_innerUniqueCount.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerUniqueCount.Value = value;
        }
    }
  
    public long innerPriority
    {
        get
        {
            _Prefetch() ;
            
            return m_innerPriority.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_innerPriority.Value = value;
        }
    }
  
    /// <summary>
    /// Returns the raw code. Per the schema choices, 0 means outer first, 1 means inner first and 2
    /// means both.
    /// </summary>
    public long idIncrMode
    {
        get
        {
            _Prefetch() ;
            
            return m_idIncrMode.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_idIncrMode.Value = value;
        }
    }
  
    /// <summary>
    /// The schema offers 0x8100, 0x88A8, 0x9100 and 0x9200 as choices, written as strings in the
    /// same hex form as the default.
    /// </summary>
    public string etherType
    {
        get
        {
            _Prefetch() ;
            
            return m_etherType.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_etherType.Value = value;
        }
    }
  
    #endregion
  
    /// <summary>
    /// Returns the class-wide constant, so every VlanIdRange reports the identical schema.
    /// </summary>
    public override string _Schema
    {
        get 
        {
            return _Metaschema ;
        }
    }
  
    internal static bool ms_serverInstantiate = false ;
    internal static int ms_serverClassVersion = 1 ;
  
};




}
/*
 * The End
*/
