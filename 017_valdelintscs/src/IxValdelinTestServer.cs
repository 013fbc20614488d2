/*
 * Declares abstract base classes that give three configurable object types their schema-backed
 * properties, change events, remote-method tables and type registration data. Each class pairs an
 * XML meta-schema string with a SchemaNode built on its parent's schema node, creates one property
 * object per schema entry in its constructor, and exposes each through a public property. Each
 * setter skips unchanged values, raises a Changing event, stores the value, then hands a Changed
 * event to the current execution context. Static constructors copy the parent's method table, and
 * _classInfo links each type to its parent's class info, so both follow the inheritance chain.
 */
namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using valdelin.scs;
    using valdelin.ct;

    /// <summary>
    /// Adds one string property, defaultImportExportDirectory, with its Changing and Changed event
    /// pair, on top of ServiceExtension.
    /// </summary>
    public abstract class StackManagerAppSkeleton : ServiceExtension
    {
        // Value Change Event Handlers

        private ValueChangeHandler m_EventDefaultImportExportDirectoryChanging;
        private ValueChangeHandler m_EventDefaultImportExportDirectoryChanged;

        /// <summary>
        /// The Synchronized accessors lock on this instance, so concurrent subscribe and
        /// unsubscribe calls cannot lose a handler while the delegate is being combined or removed.
        /// </summary>
        public event ValueChangeHandler EventDefaultImportExportDirectoryChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventDefaultImportExportDirectoryChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventDefaultImportExportDirectoryChanging -= value;
            }
        }
        public event ValueChangeHandler EventDefaultImportExportDirectoryChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                 m_EventDefaultImportExportDirectoryChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                 m_EventDefaultImportExportDirectoryChanged -= value;
            }
        }


        // Schema

        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"StackManagerApp\" baseType=\"ServiceExtension\">\r\n            \r\n              <description>\r\n              Interface for setting and getting various application driven properties\r\n              for the stack manager.\r\n              </description>\r\n            \r\n              <PropertyString>\r\n                <name>defaultImportExportDirectory</name>\r\n                <default></default>\r\n                <description>\r\n                  Name of the default directory to use when importing or\r\n                  exporting stack manager configuration files\r\n                </description>\r\n              </PropertyString>\r\n            \r\n            </Node>\r\n        ";
        /// <summary>
        /// Built from kMetaSchema with the ServiceExtension skeleton's schema node as its base;
        /// static field initialisers run before the static constructor body, so this node exists
        /// before ms_Methods is filled.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, ServiceExtensionSkeleton.ms_metaSchema);

        /// <summary>
        /// Remote methods keyed by fingerprint; assigned once, by the static constructor.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;

        static StackManagerAppSkeleton()
        {
            // Hashtable.Clone makes a shallow copy, so entries added to this table stay out of the
            // base class's table, while the XRemoteMethod objects already present are shared with
            // it.
            ms_Methods = (Hashtable)ServiceExtensionSkeleton.ms_Methods.Clone();
        }

        protected PropertyString m_defaultImportExportDirectory = null;

        public StackManagerAppSkeleton() : base()
        {
            // Property map keyed by property name; the keys used below must match the name
            // elements in kMetaSchema, because a missing key yields null and the cast then passes
            // a null Schema.
            SortedList pm = ms_metaSchema.GetPropertyMap();
            // The initial value passed here mirrors the schema default; keep the two in step when
            // changing either.
            m_defaultImportExportDirectory = new PropertyString("", (Schema)pm["defaultImportExportDirectory"], this);
        }

        public override void Dispose()
        {
            // The body runs only while m_disposed is false; base.Dispose runs first, then the
            // owned property object is disposed.
            if (!m_disposed)
            {
                base.Dispose();
                m_defaultImportExportDirectory.Dispose();
            }
        }

        public override SchemaNode schema { get { return ms_metaSchema; } }

        [SerializableProperty]
        public string defaultImportExportDirectory
        {
            get { return m_defaultImportExportDirectory.v; }
            set
            {
                // Captured before the write so both events can carry the old and the new value.
                object oldObject = m_defaultImportExportDirectory.v;
                // The static object.Equals copes with a null old value; an equal assignment
                // returns here, so setting the current directory again raises neither event.
                if (object.Equals(oldObject, value)) { return; }
                // The Changing event is invoked synchronously, before the value is stored, and is
                // skipped when the current ExecContext has events disabled.
                if (m_EventDefaultImportExportDirectoryChanging != null && !ExecContext.CurrentContext.DisableEvents) { m_EventDefaultImportExportDirectoryChanging(this, new ValueChangeEvent(m_defaultImportExportDirectory.Name, oldObject, value)); }
                m_defaultImportExportDirectory.v = value;
                // Changed is not checked against DisableEvents here; it is handed to the current
                // ExecContext's ProcessEvent rather than invoked directly.
                if (m_EventDefaultImportExportDirectoryChanged != null) { ExecContext.CurrentContext.ProcessEvent(m_EventDefaultImportExportDirectoryChanged, this, new ValueChangeEvent(m_defaultImportExportDirectory.Name, oldObject, value)); }
            }
        }

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // Hashtable indexing returns null for an unknown fingerprint, so callers get null
            // rather than an exception; a null fingerprint throws ArgumentNullException.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Instance form of the same lookup, over the same static table.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Adds no matching of its own and defers entirely to the base class.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Builds a new ClassInfo on each read: a single type version, version 1, for this node
        /// type, linked to the parent skeleton's class info so registration follows the inheritance
        /// chain.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList versions = new ArrayList();
                versions.Add(new PackageManager.UserDefinedTypeVersion("StackManagerApp", 1, false));
                return new PackageManager.ClassInfo(ServiceExtensionSkeleton._classInfo, typeof(StackManagerApp), "StackManagerApp", 1, false, versions, "");
            }
        }
    }
    /// <summary>
    /// Adds three integer properties, rampUpType, rampUpValue and rampDownDuration, to
    /// TrafficShape, each with its own Changing and Changed event pair.
    /// </summary>
    public abstract class TrafficShapeClientSkeleton : TrafficShape
    {
        // Value Change Event Handlers

        private ValueChangeHandler m_EventRampUpTypeChanging;
        /// <summary>
        /// One delegate per event; each stays null until a handler subscribes.
        /// </summary>
        private ValueChangeHandler m_EventRampUpTypeChanged;
        private ValueChangeHandler m_EventRampUpValueChanging;
        private ValueChangeHandler m_EventRampUpValueChanged;
        private ValueChangeHandler m_EventRampDownDurationChanging;
        private ValueChangeHandler m_EventRampDownDurationChanged;

        public event ValueChangeHandler EventRampUpTypeChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventRampUpTypeChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventRampUpTypeChanging -= value;
            }
        }
        public event ValueChangeHandler EventRampUpTypeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                 m_EventRampUpTypeChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                 m_EventRampUpTypeChanged -= value;
            }
        }

        public event ValueChangeHandler EventRampUpValueChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventRampUpValueChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventRampUpValueChanging -= value;
            }
        }
        public event ValueChangeHandler EventRampUpValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                 m_EventRampUpValueChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                 m_EventRampUpValueChanged -= value;
            }
        }

        public event ValueChangeHandler EventRampDownDurationChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventRampDownDurationChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventRampDownDurationChanging -= value;
            }
        }
        public event ValueChangeHandler EventRampDownDurationChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                 m_EventRampDownDurationChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                 m_EventRampDownDurationChanged -= value;
            }
        }

        // Schema

        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"TrafficShapeClient\" baseType=\"TrafficShape\">\r\n            \r\n            \t<PropertyInt>\r\n            \t\t<name>rampUpType</name>\r\n            \t\t<description>Either kRampUpLinear or kRampUpAdaptive</description>\r\n            \t\t<minValue>0</minValue>\r\n            \t\t<maxValue>1000000</maxValue>\r\n            \t\t<default>0</default>\r\n            \t</PropertyInt>\r\n            \t\r\n            \t<PropertyInt>\r\n            \t\t<name>rampUpValue</name>\r\n            \t\t<description>Only applicable when kRampUpAdaptive</description>\r\n            \t\t<minValue>1</minValue>\r\n            \t\t<maxValue>1000000</maxValue>\r\n            \t\t<default>100</default>\r\n            \t</PropertyInt>\r\n            \t\r\n            \t<PropertyInt>\r\n            \t\t<name>rampDownDuration</name>\r\n            \t\t<description>The duration during which traffic will ramp-down (in seconds)</description>\r\n            \t\t<minValue>0</minValue>\r\n            \t\t<maxValue>5184000</maxValue>\r\n            \t\t<default>20</default>\r\n            \t</PropertyInt>\r\n            \t\r\n            \t\r\n            </Node> \r\n        ";
        /// <summary>
        /// The schema declares ranges and defaults: rampUpType 0 to 1000000 (default 0),
        /// rampUpValue 1 to 1000000 (default 100), rampDownDuration 0 to 5184000 seconds, i.e. 60
        /// days (default 20).
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, TrafficShapeSkeleton.ms_metaSchema);

        protected static readonly Hashtable ms_Methods = null;

        static TrafficShapeClientSkeleton()
        {
            // Starts from a copy of TrafficShape's method table, as the other skeletons do with
            // their parents.
            ms_Methods = (Hashtable)TrafficShapeSkeleton.ms_Methods.Clone();
        }

        protected PropertyInt m_rampUpType = null;
        protected PropertyInt m_rampUpValue = null;
        protected PropertyInt m_rampDownDuration = null;

        public TrafficShapeClientSkeleton() : base()
        {
            // Each property below looks up its Schema by the name used in kMetaSchema.
            SortedList pm = ms_metaSchema.GetPropertyMap();
            // Initial values 0, 100 and 20 repeat the schema defaults; a changed default must be
            // changed in both places.
            m_rampUpType = new PropertyInt(0, (Schema)pm["rampUpType"], this);
            m_rampUpValue = new PropertyInt(100, (Schema)pm["rampUpValue"], this);
            m_rampDownDuration = new PropertyInt(20, (Schema)pm["rampDownDuration"], this);
        }

        /// <summary>
        /// Base first, then the three owned properties in declaration order, all only while
        /// m_disposed is false.
        /// </summary>
        public override void Dispose()
        {
            if (!m_disposed)
            {
                base.Dispose();
                m_rampUpType.Dispose();
                m_rampUpValue.Dispose();
                m_rampDownDuration.Dispose();
            }
        }

        public override SchemaNode schema { get { return ms_metaSchema; } }

        [SerializableProperty]
        public long rampUpType
        {
            get { return m_rampUpType.v; }
            set
            {
                object oldObject = m_rampUpType.v;
                // An unchanged value returns early, so assigning rampUpType its current value
                // raises neither event.
                if (oldObject.Equals(value)) { return; }
                // Same order as every setter here: Changing before the store, then Changed after
                // it through the execution context.
                if (m_EventRampUpTypeChanging != null && !ExecContext.CurrentContext.DisableEvents) { m_EventRampUpTypeChanging(this, new ValueChangeEvent(m_rampUpType.Name, oldObject, value)); }
                m_rampUpType.v = value;
                if (m_EventRampUpTypeChanged != null) { ExecContext.CurrentContext.ProcessEvent(m_EventRampUpTypeChanged, this, new ValueChangeEvent(m_rampUpType.Name, oldObject, value)); }
            }
        }
        [SerializableProperty]
        public long rampUpValue
        {
            get { return m_rampUpValue.v; }
            set
            {
                object oldObject = m_rampUpValue.v;
                if (oldObject.Equals(value)) { return; }
                if (m_EventRampUpValueChanging != null && !ExecContext.CurrentContext.DisableEvents) { m_EventRampUpValueChanging(this, new ValueChangeEvent(m_rampUpValue.Name, oldObject, value)); }
                m_rampUpValue.v = value;
                if (m_EventRampUpValueChanged != null) { ExecContext.CurrentContext.ProcessEvent(m_EventRampUpValueChanged, this, new ValueChangeEvent(m_rampUpValue.Name, oldObject, value)); }
            }
        }
        [SerializableProperty]
        public long rampDownDuration
        {
            get { return m_rampDownDuration.v; }
            set
            {
                object oldObject = m_rampDownDuration.v;
                // A write equal to the current value returns here; e.g. assigning 20 to a fresh
                // object, whose value starts at 20, raises nothing.
                if (oldObject.Equals(value)) { return; }
                if (m_EventRampDownDurationChanging != null && !ExecContext.CurrentContext.DisableEvents) { m_EventRampDownDurationChanging(this, new ValueChangeEvent(m_rampDownDuration.Name, oldObject, value)); }
                m_rampDownDuration.v = value;
                if (m_EventRampDownDurationChanged != null) { ExecContext.CurrentContext.ProcessEvent(m_EventRampDownDurationChanged, this, new ValueChangeEvent(m_rampDownDuration.Name, oldObject, value)); }
            }
        }

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Both lookups read this class's own copy of the table, not TrafficShape's.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList versions = new ArrayList();
                versions.Add(new PackageManager.UserDefinedTypeVersion("TrafficShapeClient", 1, false));
                // Registers TrafficShapeClient as version 1 under TrafficShape's class info.
                return new PackageManager.ClassInfo(TrafficShapeSkeleton._classInfo, typeof(TrafficShapeClient), "TrafficShapeClient", 1, false, versions, "");
            }
        }
    }
    /// <summary>
    /// Adds a single integer property, matchMode, with its change events, on top of
    /// XProtocolObject.
    /// </summary>
    public abstract class TrafficShapeServerSkeleton : XProtocolObject
    {
        // Value Change Event Handlers

        private ValueChangeHandler m_EventMatchModeChanging;
        private ValueChangeHandler m_EventMatchModeChanged;

        public event ValueChangeHandler EventMatchModeChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventMatchModeChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventMatchModeChanging -= value;
            }
        }
        public event ValueChangeHandler EventMatchModeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                 m_EventMatchModeChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                 m_EventMatchModeChanged -= value;
            }
        }


        // Schema

        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"TrafficShapeServer\" baseType=\"XProtocolObject\">\r\n            \t<PropertyInt>\r\n            \t\t<name>matchMode</name>\r\n            \t\t<description>Either kMatchNone or kMatchLongestClient</description>\r\n            \t\t<minValue>0</minValue>\r\n            \t\t<maxValue>1</maxValue>\r\n            \t\t<default>1</default>\r\n            \t</PropertyInt>\r\n            \r\n            </Node> \r\n        ";
        /// <summary>
        /// matchMode is declared with a range of 0 to 1 and a default of 1.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

        protected static readonly Hashtable ms_Methods = null;

        static TrafficShapeServerSkeleton()
        {
            // Starts from a copy of XProtocolObject's method table.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        protected PropertyInt m_matchMode = null;

        public TrafficShapeServerSkeleton() : base()
        {
            SortedList pm = ms_metaSchema.GetPropertyMap();
            // Starts at 1, the schema default.
            m_matchMode = new PropertyInt(1, (Schema)pm["matchMode"], this);
        }

        public override void Dispose()
        {
            if (!m_disposed)
            {
                base.Dispose();
                m_matchMode.Dispose();
            }
        }

        public override SchemaNode schema { get { return ms_metaSchema; } }

        [SerializableProperty]
        public long matchMode
        {
            get { return m_matchMode.v; }
            set
            {
                object oldObject = m_matchMode.v;
                // Writing 1 to a freshly built object returns here without raising events, since
                // the value already starts at 1.
                if (oldObject.Equals(value)) { return; }
                if (m_EventMatchModeChanging != null && !ExecContext.CurrentContext.DisableEvents) { m_EventMatchModeChanging(this, new ValueChangeEvent(m_matchMode.Name, oldObject, value)); }
                m_matchMode.v = value;
                // Changed goes through the current execution context even when DisableEvents is
                // set; only Changing checks that flag.
                if (m_EventMatchModeChanged != null) { ExecContext.CurrentContext.ProcessEvent(m_EventMatchModeChanged, this, new ValueChangeEvent(m_matchMode.Name, oldObject, value)); }
            }
        }

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList versions = new ArrayList();
                versions.Add(new PackageManager.UserDefinedTypeVersion("TrafficShapeServer", 1, false));
                // Links TrafficShapeServer to XProtocolObject's class info as version 1.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(TrafficShapeServer), "TrafficShapeServer", 1, false, versions, "");
            }
        }
    }
}
