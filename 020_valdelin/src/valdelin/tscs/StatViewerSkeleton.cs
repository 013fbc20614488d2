/*
 * Backs a test's list of stat views with a schema-driven server object. kMetaSchema is parsed into
 * ms_metaSchema, layered on StatConsumerSkeleton's schema, and the instance constructor builds the
 * statViewList and windowPositions property wrappers from that schema's property map. The static
 * constructor extends a cloned copy of the base dispatch table with ViewExists, so a remote call
 * is found by its fingerprint in ms_Methods and runs through Xml_ViewExists_1. That handler calls
 * the abstract ViewExists_impl, which the concrete StatViewer answers by looking up a view by
 * caption.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// List of stat views for a test
    /// </summary>
    public abstract class StatViewerSkeleton : StatConsumer {
#region Schema
        /// <summary>
        /// The property and method names declared here are the keys the constructor and the
        /// dispatch fingerprint depend on, so renaming one here means changing those strings too.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatViewer"" baseType=""StatConsumer"">
                <help>List of stat views for a test</help>
                <Enum name=""eMode"">
                    <help>Enumeration of the modes of the StatViewer GUI</help>
                    <Choices>
                        <Choice symbol=""kModeDesign"" value=""0"" />
                        <Choice symbol=""kModeRun"" value=""1"" />
                        <Choice symbol=""kModeResult"" value=""2"" />
                    </Choices>
                </Enum>
                <Enum name=""eNotify"">
                    <help>Enumeration of notification types of the StatViewer GUI</help>
                    <Choices>
                        <Choice symbol=""kViewDataChanged"" value=""0"" />
                    </Choices>
                </Enum>
                <Enum name=""eWindowState"">
                    <help>Deprecated</help>
                    <Choices>
                        <Choice symbol=""kNormal"" value=""0"" />
                        <Choice symbol=""kMaximized"" value=""1"" />
                        <Choice symbol=""kMinimized"" value=""2"" />
                    </Choices>
                </Enum>
                <PropertyNodeList nodeType=""StatView"" polymorphic=""0"">
                    <name>statViewList</name>
                    <maxListLength>500</maxListLength>
                    <help>List of stat views for a test</help>
                </PropertyNodeList>
                <PropertyString>
                    <name>windowPositions</name>
                    <description>global stat viewer window position</description>
                    <help>Deprecated</help>
                </PropertyString>
                <Method2 name=""ViewExists"">
                    <help>Check if a view exists in the list for this test</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>Name of the view to check for</help>
                    </Argument>
                    <Argument name=""exists"" direction=""out"" type=""bool"">
                        <help>Result of the check</help>
                    </Argument>
                </Method2>
            </Node>
        ";
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, StatConsumerSkeleton.ms_metaSchema);
#endregion

        protected static readonly Hashtable ms_Methods = null;
        static StatViewerSkeleton() {
            // Cloning keeps ViewExists out of StatConsumerSkeleton's own table while still
            // inheriting every base method.
            ms_Methods = (Hashtable)StatConsumerSkeleton.ms_Methods.Clone();

            // The fingerprint is the method name followed by each argument's direction and type,
            // matching the Method2 entry in the schema: in string name, out bool exists.
            ms_Methods.Add("ViewExists/in_string/out_bool", new XRemoteMethod("ViewExists/in_string/out_bool", XRemoteMethod.eMethodType.kDefault, Xml_ViewExists_1));
        }

        protected MAIStatViewList m_statViewList = null;
        protected PropertyString m_windowPositions = null;

        public StatViewerSkeleton() {
            // The map is keyed by each property's name element, so "statViewList" and
            // "windowPositions" must match kMetaSchema exactly or the wrapper receives no schema.
            SortedList theProperties = ms_metaSchema.GetPropertyMap();
            m_statViewList = new MAIStatViewList((Schema)theProperties["statViewList"], this);
            // windowPositions starts as the empty string.
            m_windowPositions = new PropertyString(@"", (Schema)theProperties["windowPositions"], this);
        }

        public override void Dispose() {
            // The guard keeps a second Dispose from disposing the property wrappers again.
            if (!m_disposed) {
                base.Dispose();
                m_statViewList.Dispose();
                m_windowPositions.Dispose();
            }
        }

        public override SchemaNode schema {
            get { return ms_metaSchema; }
        }

        [SerializableProperty]
        public MAIStatViewList statViewList {
            get { return m_statViewList; }
        }

        [SerializableProperty]
        public string windowPositions { 
            get { return m_windowPositions.v; }
            set {
                object propValue = m_windowPositions.v;
                // Assigning the current value returns here, so no changing or changed event fires;
                // for example, setting "a" while the value is already "a" does nothing.
                if (Object.Equals(propValue, value)) { return; }
                // The changing handlers run synchronously before the store, and only while events
                // are not disabled in the current execution context.
                if ((m_windowPositionsChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_windowPositionsChanging(this, new ValueChangeEvent(m_windowPositions.Name, propValue, value));
                }
                m_windowPositions.v = value;
                // The changed event is raised after the store and goes through
                // ExecContext.ProcessEvent rather than being invoked directly, carrying both the
                // old and the new value.
                if (m_windowPositionsChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_windowPositionsChanged, this, new ValueChangeEvent(m_windowPositions.Name, propValue, value));
                }
            }
        }

        event ValueChangeHandler m_windowPositionsChanging;
        public event ValueChangeHandler EventWindowPositionsChanging { 
            // Synchronized instance accessors lock the object, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_windowPositionsChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_windowPositionsChanging -= value; } 
        }
        event ValueChangeHandler m_windowPositionsChanged;
        public event ValueChangeHandler EventWindowPositionsChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_windowPositionsChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_windowPositionsChanged -= value; } 
        }

        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // Hashtable returns null for an unknown fingerprint, so the caller gets null rather
            // than an exception.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        static void Xml_ViewExists_1(ServerObjectBase i_object, XmlRequestContext i_context) {
            // The lock is held from reading the argument until the response is sent, so the list
            // cannot change between the check and the reply.
            using (new Lock(i_object)) {
                string var_name;
                bool var_exists;
                var_name = (string)i_context.GetArg(typeof(string), 0);
                // Arguments are released before the implementation runs; only var_name is read, at
                // index 0, because exists is an out argument.
                i_context.ReleaseArgs();
                ((StatViewerSkeleton)i_object).ViewExists_impl(var_name, out var_exists);
                // The reply must be built in this order: begin, add the out value as the return
                // value, then end and send.
                i_context.BeginResponse();
                i_context.AddRetval(var_exists);
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// o_exists must be set on every path; StatViewer sets it true when Find returns a view for
        /// the caption.
        /// </summary>
        protected abstract void ViewExists_impl(string i_name, out bool o_exists);

        public override Boolean EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// A typed list of StatView items.
        /// </summary>
        public class MAIStatViewList : PropertyObjectList {
            public MAIStatViewList(Schema i_schema, ServerObjectBase i_parent): base(i_schema, typeof(StatView), false, i_parent) {}

            /// <summary>
            /// The indexer casts the base item, so an entry that is not a StatView throws
            /// InvalidCastException on read.
            /// </summary>
            public new StatView this[int i_index] {
                get { return (StatView)base[i_index]; }
                set { base[i_index] = value; }
            }
            public void Insert(int i_index, StatView i_value) { base.Insert(i_index, i_value); }
            public int Add(StatView i_value) { return base.Add(i_value); }
            public bool Contains(StatView i_value) { return base.Contains(i_value); }
            public int IndexOf(StatView i_value) { return base.IndexOf(i_value); }
            public void Remove(StatView i_value) { base.Remove(i_value); }
        }

        #region type info
        /// <summary>
        /// A new ClassInfo is built on each access, chained to StatConsumerSkeleton's info and
        /// registering type "StatViewer" at version 1.
        /// </summary>
        public static new PackageManager.ClassInfo _classInfo { 
            get {
                ArrayList typeInfoList = new ArrayList();
                typeInfoList.Add(new PackageManager.UserDefinedTypeVersion(@"StatViewer", 1, false));
                return new PackageManager.ClassInfo(
                        StatConsumerSkeleton._classInfo, typeof(StatViewer), @"StatViewer", 1, false, typeInfoList, @"");
            }
        }
        #endregion type info
    }
}
