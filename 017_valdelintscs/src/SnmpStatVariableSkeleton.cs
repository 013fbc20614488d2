/*
 * Defines the generated base for one SNMP variable: a two-property XML meta-schema for a name and
 * an OID text is parsed into a shared SchemaNode. Each instance builds one string holder per
 * property from that schema. Values are changed through setters that skip unchanged values, raise
 * Changing directly and pass Changed to the current ExecContext. The type is reported to the
 * package manager as SnmpStatVariable version 1.
 */
using System.Collections;
using System;
namespace valdelin.tscs
{
    /// <summary>
    ///  Configuration of SNMP variable to collect for statistics purposes
    /// </summary>
    public abstract class SnmpStatVariableSkeleton : valdelin.ct.XProtocolObject
    {
        //
        // Constants
        //
        public const string kMetaSchema =
            "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\" ?> \r\n" +
            "            <Node nodeType=\"SnmpStatVariable\" baseType=\"\">\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>name</name>\r\n" +
            "            \t\t<displayName>Name</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>Name of SNMP Stat</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            \t<PropertyString>\r\n" +
            "            \t\t<name>oidText</name>\r\n" +
            "            \t\t<displayName>OID Path</displayName>\r\n" +
            "            \t\t<default></default>\r\n" +
            "            \t\t<help>OID of MIB variable. May be in both textual and numerical form</help>\r\n" +
            "            \t</PropertyString>\r\n" +
            "            </Node> \r\n            \r\n        ";
        /// <summary>
        /// Parsed once per type on top of the XProtocolObjectSkeleton schema. The property names
        /// "name" and "oidText" in the XML are the keys the constructor uses to look up schemas.
        /// </summary>
        public static readonly valdelin.scs.SchemaNode ms_metaSchema = new valdelin.scs.SchemaNode(
            kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);
        protected static readonly Hashtable ms_Methods = null;

        //
        // Static constructor
        //
        static SnmpStatVariableSkeleton()
        {
            // A shallow copy of the base method table, so entries added for this type stay out of
            // the base table.
            ms_Methods = (Hashtable)valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
        }
        //
        // Variables
        //
        /// <summary>
        ///  Name of SNMP Stat
        /// </summary>
        protected valdelin.ct.PropertyString m_name = null;
        /// <summary>
        ///  OID of MIB variable. May be in both textual and numerical form
        /// </summary>
        protected valdelin.ct.PropertyString m_oidText = null;

        //
        // Constructors
        //
        public SnmpStatVariableSkeleton() : base()
        {
            // Create Properties
            SortedList l_propertyMap = ms_metaSchema.GetPropertyMap();
            // Both holders start as empty strings, matching the empty <default> elements in the
            // schema. A key missing from the map gives a null schema.
            m_name = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["name"],
                this);
            // oidText is stored as plain text; no parsing of the textual or numeric OID happens
            // here.
            m_oidText = new valdelin.ct.PropertyString(
                "",
                (valdelin.scs.Schema)l_propertyMap["oidText"],
                this);
        }
        //
        // Methods
        //
        public override void Dispose()
        {
            // Runs only while m_disposed is false; the base object is disposed before both
            // holders.
            if (m_disposed == false)
            {
                base.Dispose();
                m_name.Dispose();
                m_oidText.Dispose();
            }
        }
        //
        // Properties
        //
        public override valdelin.scs.SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
        /// <summary>
        /// Same setter sequence as SnmpStatSourceSkeleton: capture the old value, return if it is
        /// equal, raise Changing, store, then send Changed.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string name
        {
            get
            {
                return m_name.v;
            }
            set
            {
                object old_value = m_name.v;
                // Assigning the current value, or null when the value is already null, returns
                // without raising any event.
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                // Changing fires only when it has subscribers and events are not disabled in the
                // current context; handlers run before the value is stored.
                if (EventNameChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventNameChanging(this, new valdelin.ct.ValueChangeEvent(m_name.Name, old_value, value));
                }
                m_name.v = value;
                // Changed is not gated on DisableEvents here; it is handed to
                // ExecContext.ProcessEvent together with the old and new values.
                if (EventNameChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventNameChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_name.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  Name of SNMP Stat
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventNameChanging;
        /// <summary>
        ///  Name of SNMP Stat
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventNameChanged;
        /// <summary>
        /// Same change sequence as name, using the OID holder and its own pair of events.
        /// </summary>
        [valdelin.ct.SerializableProperty]
        public string oidText
        {
            get
            {
                return m_oidText.v;
            }
            set
            {
                object old_value = m_oidText.v;
                if (System.Object.Equals(old_value, value))
                {
                    return;
                }
                if (EventOidTextChanging != null && (valdelin.ct.ExecContext.CurrentContext.DisableEvents == false))
                {
                    EventOidTextChanging(this, new valdelin.ct.ValueChangeEvent(m_oidText.Name, old_value, value));
                }
                m_oidText.v = value;
                if (EventOidTextChanged != null)
                {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
                        this.EventOidTextChanged, 
                        this, 
                        new valdelin.ct.ValueChangeEvent(m_oidText.Name, old_value, value));
                }
            }
        }
        /// <summary>
        ///  OID of MIB variable. May be in both textual and numerical form
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventOidTextChanging;
        /// <summary>
        ///  OID of MIB variable. May be in both textual and numerical form
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventOidTextChanged;
        //
        // Methods
        //
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint yields null from the Hashtable, and a null fingerprint throws
            // ArgumentNullException.
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (valdelin.ct.XRemoteMethod)ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            return (base.EventMatcher(i_context));
        }
        /// <summary>
        /// Builds new ClassInfo and version objects on every read, chained to the
        /// XProtocolObjectSkeleton class info, for the SnmpStatVariable type at version 1.
        /// </summary>
        public static new valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                System.Collections.ArrayList o_userDefinedTypeVersions = new System.Collections.ArrayList();
                o_userDefinedTypeVersions.Add(
                    new valdelin.ct.PackageManager.UserDefinedTypeVersion(
                        "SnmpStatVariable",
                        1,
                        false));
                return new valdelin.ct.PackageManager.ClassInfo(
                    valdelin.ct.XProtocolObjectSkeleton._classInfo, 
                    typeof(SnmpStatVariable), 
                    "SnmpStatVariable", 
                    1, 
                    false, 
                    o_userDefinedTypeVersions, 
                    "");
            }
        }
    }
}
