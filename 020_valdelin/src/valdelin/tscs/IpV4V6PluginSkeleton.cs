/*
 * Base for the IpV4V6Plugin stack element: it defines the plugin's schema, its property objects
 * and its remote method table. The schema XML is chained onto StackElementPlugin's schema. The
 * constructor builds the rangeList and dhcp properties from that schema's property map. Changes to
 * dhcp raise a changing event before the assignment and a dispatched changed event after it.
 * Registration data ties the IpV4V6Plugin type to version 1 under the parent plugin's class info.
 */
using System; 
using System.Net.Sockets;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs {
/// <summary>
/// Network stack element plugin that manages IP v4 and v6 addresses
/// as a list of address blocks or 'ranges'.
/// </summary>
public abstract class IpV4V6PluginSkeleton : StackElementPlugin {
    #region Schema
    /// <summary>
    /// The property names "rangeList" and "dhcp" declared here must match the keys the constructor
    /// looks up in the property map.
    /// </summary>
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""IpV4V6Plugin"" baseType=""StackElementPlugin"">
                <help>
                Network stack element plugin that manages IP v4 and v6 addresses
                as a list of address blocks or 'ranges'.
                </help>
                <PropertyNodeList nodeType=""IpV4V6Range"" type=""sync"">
                    <name>rangeList</name>
                    <help>
                    The list of IP address ranges managed by this plugin. See IpV4V6Range for more details.
                    </help>
                </PropertyNodeList>
                <PropertyNode nodeType=""Dhcp"">
                    <name>dhcp</name>
                    <help>DHCP object for the IP plugin.</help>
                </PropertyNode>
            </Node>
        ";
    /// <summary>
    /// A static field initializer runs before the static constructor body, so this schema exists
    /// before ms_Methods is filled.
    /// </summary>
    public static readonly SchemaNode ms_metaSchema =
           new SchemaNode(kMetaSchema, StackElementPluginSkeleton.ms_metaSchema);
    #endregion // Schema
    #region Event handling support data
    #endregion // Event handling support data
    #region Member variables
    protected MAIIpV4V6RangeList m_rangeList = null;
    protected PropertyObject m_dhcp = null;
    #endregion // Member variables
    #region Public methods
    public IpV4V6PluginSkeleton() {
        // A missing key in the map would yield a null Schema for that property.
        System.Collections.SortedList map = ms_metaSchema.GetPropertyMap();
        m_rangeList = new MAIIpV4V6RangeList(
            (Schema)map["rangeList"], this);
        // dhcp starts out holding a new Dhcp instance, not null.
        m_dhcp = new PropertyObject(
            (Schema)map["dhcp"], new Dhcp(), this);
    }
    public override void Dispose() {
        // The members are disposed after base.Dispose, and only when m_disposed was false on
        // entry.
        if(!m_disposed) {
            base.Dispose();
            m_rangeList.Dispose();
            m_dhcp.Dispose();
        }
    }
    #endregion // Public methods
    #region Property accessors
    public override SchemaNode schema { get { return ms_metaSchema; } }
    
    [SerializableProperty]
    public MAIIpV4V6RangeList rangeList { get { return m_rangeList; } }
    #region Property accessors for dhcp
    [SerializableProperty]
    public Dhcp dhcp {
        get { return (Dhcp)m_dhcp.Value; }
        set {
            ServerObjectBase oldValue = m_dhcp.Value;
            // object.Equals returns true for the same reference or for two nulls, so assigning an
            // equal value raises no events and changes nothing.
            if(Equals(oldValue, value)) return;
            // The changing event is raised synchronously with the literal name "dhcp". The changed
            // event is passed through ExecContext.CurrentContext.ProcessEvent with m_dhcp.Name,
            // and only after the new value is stored.
            if(EventDhcpChanging != null) {
                EventDhcpChanging(this, new ValueChangeEvent(
                    "dhcp", oldValue, value));
            }
            m_dhcp.Value = value;
            if(EventDhcpChanged != null) {
                ExecContext.CurrentContext.ProcessEvent(
                    EventDhcpChanged, this,
                    new ValueChangeEvent(m_dhcp.Name, oldValue, value)); 
            }
        }
    }
    public event ValueChangeHandler EventDhcpChanging;
    public event ValueChangeHandler EventDhcpChanged;
    #endregion // Property accessors for dhcp
    #endregion // Property accessors
    #region Overridden Methodbase methods
    // IDL-declared interface methods must be exposed as virtual to allow derived
    // classes to change their behavior.
    protected static readonly Hashtable ms_Methods;
    static IpV4V6PluginSkeleton() {
            // Copies the base plugin's method table so that entries added for this class do not
            // change the base table.
            ms_Methods = (Hashtable) StackElementPluginSkeleton.ms_Methods.Clone();
    }
    public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
        // The Hashtable indexer returns null for an unknown fingerprint, so the lookup gives null
        // rather than throwing.
        return (XRemoteMethod)ms_Methods[i_fingerprint];
    }
    public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
        return (XRemoteMethod)ms_Methods[i_fingerprint];
    }
    #endregion // Overridden Methodbase methods

    #region Event matcher
    public override bool EventMatcher(XmlRequestContext i_context) {
        return base.EventMatcher(i_context);
    }
    #endregion // Event matcher

    #region Type registration
    public static PackageManager.ClassInfo _classInfo {
        get {
            // A new ClassInfo and type list are built on every read of this property.
            ArrayList udts =  new ArrayList();
            udts.Add(new PackageManager.UserDefinedTypeVersion(
                "IpV4V6Plugin", 1, false));
            return new PackageManager.ClassInfo(
                StackElementPluginSkeleton._classInfo,
                typeof(IpV4V6Plugin), "IpV4V6Plugin", 1, false, udts, "");
        }
    }
    #endregion // Type registration

    /// <summary>
    /// A typed view over PropertyObjectList for IpV4V6Range elements; each member casts or forwards
    /// to the untyped base method.
    /// </summary>
    public class MAIIpV4V6RangeList : PropertyObjectList {
        public MAIIpV4V6RangeList(Schema i_schema, ServerObjectBase i_parent)
            : base(i_schema, typeof(IpV4V6Range), false, i_parent) {
        }
        public IpV4V6Range this[int i_index] {
            get { return (IpV4V6Range)base[i_index]; }
            set { base[i_index] = value; }
        }
        public void Insert(int i_index, IpV4V6Range i_value) {
            base.Insert(i_index, i_value);
        }
        public int Add(IpV4V6Range i_value) {
            return base.Add(i_value);
        }
        public bool Contains(IpV4V6Range i_value) {
            return base.Contains(i_value);
        }
        public int IndexOf(IpV4V6Range i_value) {
            return base.IndexOf(i_value);
        }
        public void Remove(IpV4V6Range i_value) {
            base.Remove(i_value);
        }
    }
} // end class
} // end namespace
