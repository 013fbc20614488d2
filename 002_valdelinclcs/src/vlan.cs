/*
 * Defines a transaction object that holds a small set of VLAN settings. Each setting is described
 * twice: once in the embedded _Metaschema XML and once by a typed backing property that init
 * creates under the same name. Callers get instances through the static _Create methods, which ask
 * an ITransactionContext for the object; the protected constructor then builds the backing
 * properties. Every public accessor calls _Prefetch before it reads or writes its backing
 * property, and _Schema returns the XML.
 */
using valdelin.clcs;

namespace valdelin.clcs
{
/// <summary>
/// Each setting lives in a Property* field keyed by one of the k_ strings, and that string must
/// also appear as a &lt;name&gt; in _Metaschema for the two descriptions to line up.
/// </summary>
public class Vlan : XProtocolObject
{
    #region PROPERTIES NAMES
    /*
     * This is a mapping between the properties in the metamodel and their equivalent in the interface
    */

    public const string k_enabled = "enabled" ;
  
    public const string k_id = "id" ;
  
    public const string k_priority = "priority" ;
  
    public const string k_stepSize = "stepSize" ;
  
    public const string k_incrementBy = "incrementBy" ;
  
    #endregion
    #region METAMODEL

    /// <summary>
    /// The defaults listed here (false, 0, 0, 10, 1) are the same literals init passes, so a change
    /// to one side needs the same change on the other. The obsolete notes sit inside XML comments,
    /// so they are not elements of the parsed document.
    /// </summary>
    public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"Vlan\" baseType=\"\">\n  <help>Represents the Vlan properties for an IP range</help>\n  <PropertyBoolean>\n    <!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents enabled in the first vlan range</obsolete> -->\n    <name>enabled</name>\n    <default>false</default>\n    <description>Set true to enable Vlan, false otherwise</description>\n    <help>Set true to enable Vlan, false otherwise</help>\n  </PropertyBoolean>\n  <PropertyInt>\n    <!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents id in the first vlan range</obsolete> -->\n    <name>id</name>\n    <default>0</default>\n    <description>Vlan id</description>\n    <help>Vlan id</help>\n  </PropertyInt>\n  <PropertyInt>\n    <!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents priority in the first vlan range</obsolete> -->\n    <name>priority</name>\n    <default>0</default>\n    <description>Vlan priority</description>\n    <help>Vlan priority</help>\n  </PropertyInt>\n  <PropertyInt>\n    <!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents stepSize in the first vlan range</obsolete> -->\n    <name>stepSize</name>\n    <default>10</default>\n    <description>Step size for the Vlan ids</description>\n    <help>Step size for the Vlan ids</help>\n  </PropertyInt>\n  <PropertyInt>\n    <!-- <obsolete>Vlan should be configured in the Ethernet plugin. Use vlanPrimaryKey to identify the ethernet vlan. This represents incrementBy in the first vlan range</obsolete> -->\n    <name>incrementBy</name>\n    <default>1</default>\n    <description>Increment Vlan id after every step size</description>\n    <help>Increment Vlan id after every step size</help>\n  </PropertyInt>\n</Node>\n";
    #endregion

    /// <summary>
    /// Casts the context's result; a C# cast throws InvalidCastException if the context returns an
    /// object of another type.
    /// </summary>
    public static Vlan _Create(ITransactionContext i_context)
    {
        return (Vlan) i_context.CreateNewObject(typeof(Vlan));
    }

    /// <summary>
    /// Same as the overload above, except that it forwards i_objectId to CreateOrGetObject. The
    /// cast rule is the same.
    /// </summary>
    public static Vlan _Create(ITransactionContext i_context, long i_objectId)
    {
        return (Vlan) i_context.CreateOrGetObject(typeof(Vlan), i_objectId);
    }

    #region PROPERTIES DECLARATION
    
    /*
     * Each property has an entry here that stores all the information for it, as well as its name. This new Prop* system is replaced all the accessories tied to the properties with one generic system which works just with their names
    */

    internal PropertyBool m_enabled = null ;
  
    internal PropertyInt m_id = null ;
  
    internal PropertyInt m_priority = null ;
  
    internal PropertyInt m_stepSize = null ;
  
    internal PropertyInt m_incrementBy = null ;
  
    /// <summary>
    /// Protected, so code outside the class hierarchy obtains instances through _Create. init must
    /// run here because every accessor dereferences the m_ fields, which start as null.
    /// </summary>
    protected Vlan(ITransactionContext i_context, long i_objectId) :
       base(i_context, i_objectId)
    {
        init();
    }

    /// <summary>
    /// Builds one backing property per setting from its default literal, its k_ name and this
    /// object.
    /// </summary>
    private void init()
    {
       m_enabled = new PropertyBool(false, k_enabled, this, false);
    
       m_id = new PropertyInt(0, k_id, this, false);
    
       m_priority = new PropertyInt(0, k_priority, this, false);
    
       m_stepSize = new PropertyInt(10, k_stepSize, this, false);
    
       m_incrementBy = new PropertyInt(1, k_incrementBy, this, false);
    
    }

    /// <summary>
    /// Every accessor below follows the same order, _Prefetch first and then the backing property,
    /// and any new setting should follow it too.
    /// </summary>
    public bool enabled
    {
        get
        {
            _Prefetch() ;
            
            return m_enabled.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_enabled.Value = value;
        }
    }
  
    /// <summary>
    /// Exposed as long even though the schema declares it a PropertyInt; the value passes straight
    /// through m_id.
    /// </summary>
    public long id
    {
        get
        {
            _Prefetch() ;
            
            return m_id.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_id.Value = value;
        }
    }
  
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
    /// According to the schema help, the defaults stepSize 10 and incrementBy 1 mean the id rises
    /// by 1 after every 10 steps.
    /// </summary>
    public long stepSize
    {
        get
        {
            _Prefetch() ;
            
            return m_stepSize.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_stepSize.Value = value;
        }
    }
  
    public long incrementBy
    {
        get
        {
            _Prefetch() ;
            
            return m_incrementBy.Value ;
        }

        set
        {
            _Prefetch() ;
            
            m_incrementBy.Value = value;
        }
    }
  
    #endregion
  
    /// <summary>
    /// Returns the same constant for every instance, so the schema belongs to the class, not to
    /// individual objects.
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
