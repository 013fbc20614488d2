/*
 * Defines the abstract base for the ten-gigabit LAN card plugin. An XML meta-schema of six
 * properties, built on the card plugin schema, is parsed once in the static constructor, and each
 * instance wraps every property in a typed holder whose default matches the schema's. Each public
 * setter skips equal values, raises a Changing event when handlers exist and events are enabled,
 * stores the value, and then passes any Changed handlers to the current execution context. Remote
 * methods are looked up in a method table cloned from the card plugin base, and _classInfo
 * registers the concrete type at version 1.
 */
using System.Collections;
using System;

using valdelin;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{
public abstract class TenGigabitLANPluginSkeleton : CardPlugin
{
    /// <summary>
    /// The defaults here and the literals passed to the holders in the constructor both set
    /// starting values, so they must stay in step. The choices element lists internal, recovered
    /// and external for transmitClocking.
    /// </summary>
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""TenGigabitLANPlugin"" baseType=""CardPlugin"">
            <description>10 Gigabit LAN Ethernet card</description>
            	
            	<PropertyBoolean>
            		<name>enableFlowControl</name>
            		<default>false</default>
                </PropertyBoolean>
                
                <PropertyString>
            		<name>directedAddress</name>
            		<default>01 80 C2 00 00 01</default>
                </PropertyString>
                
                <PropertyBoolean>
            		<name>txIgnoresRxLinkFaults</name>
            		<default>false</default>
                </PropertyBoolean>
                
                <PropertyString>
            		<name>transmitClocking</name>
            		<default>internal</default>
                    <choices>
                    	<choice value=""internal"" name=""Internal"" />
                    	<choice value=""recovered"" name=""Recovered"" />
                    	<choice value=""external"" name=""External"" />
                    </choices>
                    <description>Clock</description>
                    <help>This is for only 10GE LSM/LSM XL6/10 GE Xenpak/10GE XUAI</help>
            	</PropertyString>
                
                <PropertyBoolean>
            		<name>recoveredClock</name>
            		<default>false</default>
            		<help>.This is for transmit. This applies to only 10GE Uniphy card in LAN mode.</help>
                </PropertyBoolean>
                
                <PropertyBoolean>
            		<name>laserOn</name>
            		<default>false</default>
            		<help>This applies to only 10GE Denali(LSM) card in LAN mode.</help>
                </PropertyBoolean>
                
            </Node>
        ";

    /// <summary>
    /// The parsed meta-schema is shared by all instances; schema returns it, and the constructor
    /// reads each property's schema entry from it by name.
    /// </summary>
    public static readonly SchemaNode ms_metaSchema;

    /// <summary>
    /// Remote-method table keyed by fingerprint string; it is a per-class copy, so entries added
    /// here do not alter the card plugin's table.
    /// </summary>
    protected static readonly Hashtable ms_Methods;

    static TenGigabitLANPluginSkeleton()
    {
        // The card plugin schema is passed as the parent, so this node is built on top of the
        // inherited one.
        ms_metaSchema = new SchemaNode(kMetaSchema, CardPluginSkeleton.ms_metaSchema);

        ms_Methods = null;  // just in case
        // Hashtable.Clone is a shallow copy: the table itself is new, but the method objects it
        // holds are shared with the base table.
        ms_Methods = (Hashtable)CardPluginSkeleton.ms_Methods.Clone();
    }
    /// <summary>
    /// These holders are created in the constructor and disposed together in Dispose; each keeps
    /// the current value and the Name used in change events.
    /// </summary>
    protected PropertyBool m_enableFlowControl = null;
    protected PropertyString m_directedAddress = null;
    protected PropertyBool m_txIgnoresRxLinkFaults = null;
    protected PropertyString m_transmitClocking = null;
    protected PropertyBool m_recoveredClock = null;
    protected PropertyBool m_laserOn = null;
    public TenGigabitLANPluginSkeleton()
    {
        // Each holder gets its default and the schema entry looked up by property name. A name
        // missing from the map yields null from the SortedList, so these keys must match the XML
        // names exactly.
        SortedList propertyMap = ms_metaSchema.GetPropertyMap();
        m_enableFlowControl = new PropertyBool(false,
                                    (Schema)propertyMap["enableFlowControl"], this);
        m_directedAddress = new PropertyString("01 80 C2 00 00 01",
                                    (Schema)propertyMap["directedAddress"], this);
        m_txIgnoresRxLinkFaults = new PropertyBool(false,
                                    (Schema)propertyMap["txIgnoresRxLinkFaults"], this);
        m_transmitClocking = new PropertyString("internal",
                                    (Schema)propertyMap["transmitClocking"], this);
        m_recoveredClock = new PropertyBool(false,
                                    (Schema)propertyMap["recoveredClock"], this);
        m_laserOn = new PropertyBool(false,
                                    (Schema)propertyMap["laserOn"], this);
    }
    /// <summary>
    /// When m_disposed is already true the call does nothing; otherwise the base is disposed before
    /// the six property holders.
    /// </summary>
    public override void Dispose()
    {
        if (! m_disposed)
        {
            base.Dispose();
            m_enableFlowControl.Dispose();
            m_directedAddress.Dispose();
            m_txIgnoresRxLinkFaults.Dispose();
            m_transmitClocking.Dispose();
            m_recoveredClock.Dispose();
            m_laserOn.Dispose();
        }
    }
    /// <summary>
    /// Returns the static node, so every instance reports the same schema.
    /// </summary>
    public override SchemaNode schema
    {
        get
        {
            return ms_metaSchema;
        }
    }
    /// <summary>
    /// All six properties use the same setter pattern. Assigning the current value returns before
    /// any event, so setting false over false fires nothing.
    /// </summary>
    [SerializableProperty]
    public bool enableFlowControl
    {
        get
        {
            return m_enableFlowControl.v;
        }
        set
        {
            object oldValue = m_enableFlowControl.v;
            if (object.Equals(oldValue, value)) return;
            // Changing runs synchronously before the store and is skipped when the current context
            // disables events. An exception from a handler leaves the old value in place.
            if (EventEnableFlowControlChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventEnableFlowControlChanging(this,
                    new ValueChangeEvent(m_enableFlowControl.Name, oldValue, value));
            }
            m_enableFlowControl.v = value;
            // Changed is not checked against DisableEvents here; it is handed to the execution
            // context along with the old and new values.
            if (EventEnableFlowControlChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventEnableFlowControlChanged,
                    this,
                    new ValueChangeEvent(m_enableFlowControl.Name, oldValue, value));
            }
        }
    }
    [SerializableProperty]
    public string directedAddress
    {
        get
        {
            return m_directedAddress.v;
        }
        set
        {
            object oldValue = m_directedAddress.v;
            // For strings, object.Equals compares contents, and two nulls count as equal, so
            // assigning null over null returns early.
            if (object.Equals(oldValue, value)) return;
            if (EventDirectedAddressChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventDirectedAddressChanging(this,
                    new ValueChangeEvent(m_directedAddress.Name, oldValue, value));
            }
            m_directedAddress.v = value;
            if (EventDirectedAddressChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventDirectedAddressChanged,
                    this,
                    new ValueChangeEvent(m_directedAddress.Name, oldValue, value));
            }
        }
    }
    [SerializableProperty]
    public bool txIgnoresRxLinkFaults
    {
        get
        {
            return m_txIgnoresRxLinkFaults.v;
        }
        set
        {
            object oldValue = m_txIgnoresRxLinkFaults.v;
            if (object.Equals(oldValue, value)) return;
            if (EventTxIgnoresRxLinkFaultsChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventTxIgnoresRxLinkFaultsChanging(this,
                    new ValueChangeEvent(m_txIgnoresRxLinkFaults.Name, oldValue, value));
            }
            m_txIgnoresRxLinkFaults.v = value;
            if (EventTxIgnoresRxLinkFaultsChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventTxIgnoresRxLinkFaultsChanged,
                    this,
                    new ValueChangeEvent(m_txIgnoresRxLinkFaults.Name, oldValue, value));
            }
        }
    }
    /// <summary>
    /// This setter makes no check against the schema choices, so it stores any string it is given.
    /// </summary>
    [SerializableProperty]
    public string transmitClocking
    {
        get
        {
            return m_transmitClocking.v;
        }
        set
        {
            object oldValue = m_transmitClocking.v;
            if (object.Equals(oldValue, value)) return;
            if (EventTransmitClockingChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventTransmitClockingChanging(this,
                    new ValueChangeEvent(m_transmitClocking.Name, oldValue, value));
            }
            m_transmitClocking.v = value;
            if (EventTransmitClockingChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventTransmitClockingChanged,
                    this,
                    new ValueChangeEvent(m_transmitClocking.Name, oldValue, value));
            }
        }
    }
    [SerializableProperty]
    public bool recoveredClock
    {
        get
        {
            return m_recoveredClock.v;
        }
        set
        {
            object oldValue = m_recoveredClock.v;
            if (object.Equals(oldValue, value)) return;
            if (EventRecoveredClockChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventRecoveredClockChanging(this,
                    new ValueChangeEvent(m_recoveredClock.Name, oldValue, value));
            }
            m_recoveredClock.v = value;
            if (EventRecoveredClockChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventRecoveredClockChanged,
                    this,
                    new ValueChangeEvent(m_recoveredClock.Name, oldValue, value));
            }
        }
    }
    [SerializableProperty]
    public bool laserOn
    {
        get
        {
            return m_laserOn.v;
        }
        set
        {
            object oldValue = m_laserOn.v;
            if (object.Equals(oldValue, value)) return;
            if (EventLaserOnChanging != null && !ExecContext.CurrentContext.DisableEvents)
            {
                EventLaserOnChanging(this,
                    new ValueChangeEvent(m_laserOn.Name, oldValue, value));
            }
            m_laserOn.v = value;
            if (EventLaserOnChanged != null)
            {
                ExecContext.CurrentContext.ProcessEvent(EventLaserOnChanged,
                    this,
                    new ValueChangeEvent(m_laserOn.Name, oldValue, value));
            }
        }
    }
    /// <summary>
    /// The static and instance lookups read the same table. An unknown fingerprint returns null,
    /// because the Hashtable indexer yields null for missing keys.
    /// </summary>
    public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
    {
        return (XRemoteMethod)ms_Methods[i_fingerprint];
    }
    public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
    {
        return (XRemoteMethod)ms_Methods[i_fingerprint];
    }
    /// <summary>
    /// Adds no matching of its own and only defers to the card plugin.
    /// </summary>
    public override bool EventMatcher(XmlRequestContext i_context)
    {
        return base.EventMatcher(i_context);
    }
    // Boolean Property enableFlowControl changing. 
    public event ValueChangeHandler EventEnableFlowControlChanging;
    // Boolean Property enableFlowControl changed.
    public event ValueChangeHandler EventEnableFlowControlChanged;
    // String Property directedAddress changing. 
    public event ValueChangeHandler EventDirectedAddressChanging;
    // String Property directedAddress changed.
    public event ValueChangeHandler EventDirectedAddressChanged;
    // Boolean Property txIgnoresRxLinkFaults changing. 
    public event ValueChangeHandler EventTxIgnoresRxLinkFaultsChanging;
    // Boolean Property txIgnoresRxLinkFaults changed.
    public event ValueChangeHandler EventTxIgnoresRxLinkFaultsChanged;
    // String Property transmitClocking changing. 
    public event ValueChangeHandler EventTransmitClockingChanging;
    // String Property transmitClocking changed.
    public event ValueChangeHandler EventTransmitClockingChanged;
    // Boolean Property recoveredClock changing. 
    public event ValueChangeHandler EventRecoveredClockChanging;
    // Boolean Property recoveredClock changed.
    public event ValueChangeHandler EventRecoveredClockChanged;
    // Boolean Property laserOn changing. 
    public event ValueChangeHandler EventLaserOnChanging;
    // Boolean Property laserOn changed.
    public event ValueChangeHandler EventLaserOnChanged;
    /// <summary>
    /// Builds a new ClassInfo on every get, chained to the card plugin's class info. It names
    /// TenGigabitLANPlugin at version 1 and carries a single matching user-defined type version
    /// entry.
    /// </summary>
    public static PackageManager.ClassInfo _classInfo
    {
        get
        {
            ArrayList al = new ArrayList();
            al.Add(new PackageManager.UserDefinedTypeVersion("TenGigabitLANPlugin", 1, false));
            return new PackageManager.ClassInfo(CardPluginSkeleton._classInfo, 
                                                typeof(TenGigabitLANPlugin),
                                                "TenGigabitLANPlugin",
                                                1,
                                                false,
                                                al,
                                             "");
        }
    }
    }
}
