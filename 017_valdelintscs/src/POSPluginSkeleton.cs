/*
 * Declares an abstract POS plugin layer over SonetATMBasePlugin, driven by an XML schema embedded
 * as a string. The type initializer parses that schema on top of the base skeleton's schema and
 * copies the base's remote-method table. Each instance then builds six property holders, looking
 * up their schema entries by name. Each public property reads and writes through those holders,
 * returns early on an unchanged value, raises a "changing" event before storing and hands a
 * "changed" event to the current ExecContext afterwards.
 */
namespace valdelin.tscs
{
using System;
using System.Collections;
using System.Security.Permissions;
using valdelin.ct;
using valdelin.scs;
    public abstract class POSPluginSkeleton : SonetATMBasePlugin
    {
        /// <summary>
        /// The constructor passes the same literal defaults as the default elements here, so
        /// changing one of them here also means changing the matching constructor argument. The
        /// payLoad PropertyNode is polymorphic and typed POSPayLoad, which matches the type the
        /// constructor gives its PropertyObject.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""POSPlugin"" baseType=""SonetATMBasePlugin"">
                <description>Plugin to set values of POS specific paramters.</description>
            	<PropertyString>
            	<name>eui</name>
            	<default>00:01:02:03:00:00:00:00</default>
            	<description>64 bit Base value of EUI for IPv6 addresses. Used to creat link local address.
            	             RFC 2373 Appendix A has more information.</description>
            	</PropertyString>
            	<PropertyString>
            		<name>incrementBy</name>
            		<default>00:00:00:00:00:00:00:01</default>
            		<description>64 bit Increment used to add upto the base value to get EUI for a given IP address.
            		             The nth IP address wil have baseEUI + n*incrementBy as value.</description>
            	</PropertyString>
            	<PropertyString>
                    <name>payLoadType</name>
                    <default>kCISCOHDLC</default>       
                    <choices>
            			<choice value=""kPPP"" name=""PPP"" />
            			<choice value=""kCISCOHDLC"" name=""Cisco HDLC"" />
            			<choice value=""kFrameRelay"" name=""Frame Relay(RFC 2427)"" />
            			<choice value=""kCiscoFrameRelay"" name=""Cisco Frame Relay"" />
            			<choice value=""kOther"" name=""Other"" />
                    </choices>
                    <description>The type of payload to use. PPP payload needs additional paramters to configure.</description>
                </PropertyString>  
                <PropertyString>
            		<name>address</name>
            		<default>FF</default>
            		<description>Address(hexadecimal) for the payLoad. Used only when payload type is ""kOther"".</description>
                </PropertyString>   
                <PropertyString>
            		<name>control</name>
            		<default>03</default>
            		<description>Control(hexadecimal) for the payLoad. Used only when payload type is ""kOther"".</description>
                </PropertyString>   
                <PropertyNode nodeType=""POSPayLoad"" polymorphic=""1"">
            		<name>payLoad</name>
            		<default>null</default>
            		<description>The node to be used for PayLoad. Value is null for all except PPP.
            		PPP will use PPPPayLoad.</description>
                </PropertyNode> 
            </Node>
        ";
        /// <summary>
        /// Built once by the type initializer from kMetaSchema and the base schema node, shared by
        /// every instance, and returned by the schema property.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// Remote methods keyed by fingerprint, shared by every instance; GetRemoteMethodStatic and
        /// GetRemoteMethod both read it.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        /// <summary>
        /// Runs before the first instance is built, so ms_metaSchema already exists when the
        /// instance constructor asks it for its property map.
        /// </summary>
        static POSPluginSkeleton()
        {
            ms_metaSchema = new SchemaNode(kMetaSchema, SonetATMBasePluginSkeleton.ms_metaSchema);
            ms_Methods = null;
            // Hashtable.Clone makes a shallow copy, so adding entries to this table leaves the
            // base skeleton's table unchanged.
            ms_Methods = (Hashtable)SonetATMBasePluginSkeleton.ms_Methods.Clone();
        }

        protected PropertyString m_eui = null;
        protected PropertyString m_incrementBy = null;
        protected PropertyString m_payLoadType = null;
        protected PropertyString m_address = null;
        protected PropertyString m_control = null;
        protected PropertyObject m_payLoad = null;
        public POSPluginSkeleton()
        {
            // Keys must match the name elements in kMetaSchema; the SortedList indexer returns
            // null for a missing key rather than throwing.
            SortedList propertyMap = ms_metaSchema.GetPropertyMap();
            m_eui = new PropertyString("00:01:02:03:00:00:00:00", (Schema)propertyMap[@"eui"], this);
            m_incrementBy = new PropertyString("00:00:00:00:00:00:00:01", (Schema)propertyMap[@"incrementBy"], this);
            m_payLoadType = new PropertyString(@"kCISCOHDLC", (Schema)propertyMap[@"payLoadType"], this);
            m_address = new PropertyString("FF", (Schema)propertyMap[@"address"], this);
            m_control = new PropertyString("03", (Schema)propertyMap[@"control"], this);
            // Unlike the string properties, no initial value is passed; the PropertyObject is tied
            // to the POSPayLoad type instead.
            m_payLoad = new PropertyObject((Schema)propertyMap[@"payLoad"], typeof(POSPayLoad), this);
        }
        /// <summary>
        /// Checks m_disposed first and disposes the base before the six property holders.
        /// </summary>
        public override void Dispose()
        {
            if(!m_disposed)
            {
                base.Dispose();
                m_eui.Dispose();
                m_incrementBy.Dispose();
                m_payLoadType.Dispose();
                m_address.Dispose();
                m_control.Dispose();
                m_payLoad.Dispose();
            }
        }
        /// <summary>
        /// Overridden so code working through the base class sees this class's schema rather than
        /// the base one.
        /// </summary>
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
        /// <summary>
        /// Changing is raised directly before the store; Changed is routed through ExecContext
        /// after it.
        /// </summary>
        public event ValueChangeHandler EventEuiChanging;
        public event ValueChangeHandler EventEuiChanged;
        /// <summary>
        /// Object.Equals compares the string values, so assigning "00:01:02:03:00:00:00:00" over
        /// the same default returns at once and raises no event. Changing fires only when a handler
        /// exists and the current context's DisableEvents is false. Changed is passed to
        /// ProcessEvent along with the old and new values, leaving delivery to the context. The
        /// value is stored as given and never parsed here.
        /// </summary>
        [SerializableProperty]
        public string eui
        {
            get
            {
                return m_eui.v;
            }
            set
            {
                object old_value = m_eui.v;
                if(Object.Equals(old_value, value))
                    return;
                if(null!=EventEuiChanging && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventEuiChanging(this,new ValueChangeEvent(m_eui.Name, old_value, value));
                }
                m_eui.v = value;
                if(null!=EventEuiChanged)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventEuiChanged,this,new ValueChangeEvent(m_eui.Name, old_value, value));
                }
            }
        }
        /// <summary>
        /// Same pair of events as for eui, raised around changes to incrementBy.
        /// </summary>
        public event ValueChangeHandler EventIncrementByChanging;
        public event ValueChangeHandler EventIncrementByChanged;
        /// <summary>
        /// Follows the same pattern as eui: equal values return early, then Changing, store, and
        /// Changed through ExecContext. The string is not parsed here, so its colon-separated
        /// format is not checked.
        /// </summary>
        [SerializableProperty]
        public string incrementBy
        {
            get
            {
                return m_incrementBy.v;
            }
            set
            {
                object old_value = m_incrementBy.v;
                if(Object.Equals(old_value, value))
                    return;
                if(null!=EventIncrementByChanging && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventIncrementByChanging(this,new ValueChangeEvent(m_incrementBy.Name, old_value, value));
                }
                m_incrementBy.v = value;
                if(null!=EventIncrementByChanged)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventIncrementByChanged,this,new ValueChangeEvent(m_incrementBy.Name, old_value, value));
                }
            }
        }
        public event ValueChangeHandler EventPayLoadTypeChanging;
        public event ValueChangeHandler EventPayLoadTypeChanged;
        /// <summary>
        /// Stored as a raw string; this setter does not enforce the choices listed in the schema,
        /// such as kPPP or kOther.
        /// </summary>
        [SerializableProperty]
        public string payLoadType
        {
            get
            {
                return m_payLoadType.v;
            }
            set
            {
                object old_value = m_payLoadType.v;
                if(Object.Equals(old_value, value))
                    return;
                if(null!=EventPayLoadTypeChanging && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventPayLoadTypeChanging(this,new ValueChangeEvent(m_payLoadType.Name, old_value, value));
                }
                m_payLoadType.v = value;
                if(null!=EventPayLoadTypeChanged)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventPayLoadTypeChanged,this,new ValueChangeEvent(m_payLoadType.Name, old_value, value));
                }
            }
        }
        public event ValueChangeHandler EventAddressChanging;
        public event ValueChangeHandler EventAddressChanged;
        /// <summary>
        /// Per the schema this hexadecimal string matters only when payLoadType is kOther, but the
        /// setter stores it whatever the payload type is.
        /// </summary>
        [SerializableProperty]
        public string address
        {
            get
            {
                return m_address.v;
            }
            set
            {
                object old_value = m_address.v;
                if(Object.Equals(old_value, value))
                    return;
                if(null!=EventAddressChanging && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventAddressChanging(this,new ValueChangeEvent(m_address.Name, old_value, value));
                }
                m_address.v = value;
                if(null!=EventAddressChanged)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventAddressChanged,this,new ValueChangeEvent(m_address.Name, old_value, value));
                }
            }
        }
        public event ValueChangeHandler EventControlChanging;
        public event ValueChangeHandler EventControlChanged;
        /// <summary>
        /// Follows the same pattern as address; the default "03" is set in the constructor, and the
        /// value is not checked as hexadecimal here.
        /// </summary>
        [SerializableProperty]
        public string control
        {
            get
            {
                return m_control.v;
            }
            set
            {
                object old_value = m_control.v;
                if(Object.Equals(old_value, value))
                    return;
                if(null!=EventControlChanging && !ExecContext.CurrentContext.DisableEvents )
                {
                    EventControlChanging(this,new ValueChangeEvent(m_control.Name, old_value, value));
                }
                m_control.v = value;
                if(null!=EventControlChanged)
                {
                    ExecContext.CurrentContext.ProcessEvent(EventControlChanged,this,new ValueChangeEvent(m_control.Name, old_value, value));
                }
            }
        }
        public event ValueChangeHandler EventPayLoadChanging;
        public event ValueChangeHandler EventPayLoadChanged;
        /// <summary>
        /// The getter casts the holder's Value to POSPayLoad. The setter compares the new object
        /// with the old ServerObjectBase value and returns early when Object.Equals finds them
        /// equal.
        /// </summary>
        [SerializableProperty]
        public POSPayLoad payLoad
        {
            get
            {
                return (POSPayLoad)m_payLoad.Value;
            }
            set
            {
                ServerObjectBase old_value = m_payLoad.Value;
                if(Object.Equals(old_value, value))
                    return;
                // Only a registered handler is checked before this Changing event is raised.
                if(null!=EventPayLoadChanging)
                {
                    EventPayLoadChanging(this,new ValueChangeEvent("payLoad", old_value, value));
                }
                m_payLoad.Value = value;
                if(null!=EventPayLoadChanged)
                {
                    // The Changed event takes its name from m_payLoad.Name.
                    ExecContext.CurrentContext.ProcessEvent(EventPayLoadChanged,this,new ValueChangeEvent(m_payLoad.Name, old_value, value));
                }
            }
        }
        /// <summary>
        /// Static, so a fingerprint can be resolved without an instance; the Hashtable indexer
        /// gives null for an unknown fingerprint, and the cast passes that null through.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Instance override reading the same shared table as the static lookup.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Adds no matching of its own and returns the base plugin's result.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
    /// <summary>
    /// Hides the base skeleton's static _classInfo. Each get builds new objects, recording
    /// POSPlugin at version 1 and chaining the base skeleton's class info as its parent.
    /// </summary>
    new public static PackageManager.ClassInfo _classInfo
    {
        get
        {
            ArrayList typeVersions = new ArrayList();
            typeVersions.Add(new PackageManager.UserDefinedTypeVersion(@"POSPlugin", 1, false));
            return new PackageManager.ClassInfo(SonetATMBasePluginSkeleton._classInfo, typeof(POSPlugin), @"POSPlugin", 1, false, typeVersions, "");
        }
    }
    }

}
