/*
 * Defines a server-side catalog entry with four scalar properties (statSourceType, id,
 * statPublisher, description) and two child lists (statList of StatCatalogStat, statFilterList of
 * StatFilter), all described by the embedded XML schema. The static schema and a cloned method
 * table are built once per type. Each instance's constructor looks up every property's schema by
 * name and creates a backing property or list with this instance as parent. Scalar writes go
 * through setters that skip unchanged values and raise a changing event before storing and a
 * changed event after. Dispose releases the base object first, then each backing member.
 */
using System;
using System.Collections;
using valdelin;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    public abstract class StatCatalogItemSkeleton : XProtocolObject
    {
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatCatalogItem"" baseType="""">
                <help>Item in the StatCatalog</help>  
                <PropertyString>
                    <name>statSourceType</name>
                    <displayName>StatSourceType</displayName>                                                                          
                    <minLength>0</minLength>
                    <maxLength>50</maxLength>
                    <default></default>
                    <description>stat source type</description>
                    <help>The stat source type describes a set of stats with a common source</help>
                </PropertyString>
                <PropertyInt>
                    <name>id</name>
                    <displayName>ID</displayName>                                                                  
                    <default>0</default>
                    <help>A unique ID for any CatalogItem that has been defined. Currently only used by IxOS stats</help>
                </PropertyInt>
                <PropertyString>
                    <name>statPublisher</name>
                    <displayName>StatPublisher</displayName>                                                                          
                    <minLength>0</minLength>
                    <maxLength>50</maxLength>
                    <default></default>
                    <description>The name of StatPublisher</description>
                    <help>If an application is publishing stats into catalog remotely, it should put a unique name on all the StatCatalogItems that are created by this application</help>
                </PropertyString>
                <PropertyNodeList nodeType=""StatCatalogStat"">
                    <name>statList</name>
                    <displayName>StatList</displayName>                                                          
                    <help>List of the properties of the stats available from the stat source</help>
                </PropertyNodeList>
                <PropertyNodeList nodeType=""StatFilter"">
                    <name>statFilterList</name>
                    <displayName>StatFilterList</displayName>                                                  
                    <help>List of the filters available from the stat source</help>
                </PropertyNodeList>
                <PropertyString>
                    <name>description</name>
                    <displayName>Description</displayName>                                                  
                    <default>SourceType</default>
                    <help>Description of the StatCatalogItem</help>
                </PropertyString>
            </Node>
        ";
 
        /// <summary>
        /// Static initializers run before the static constructor, so this node exists before
        /// ms_Methods is copied. It chains kMetaSchema to the base type's schema.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema 
        = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
        protected static readonly Hashtable ms_Methods = null;
        static StatCatalogItemSkeleton()
        {
            // A shallow copy of the base method table. No entries are added for this type, so
            // remote lookups resolve only inherited fingerprints.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }// Methods
        #region Property Zone
		/// <summary>
		/// Each scalar backing field keeps its current value in .v, which the public accessors read
		/// and write. The two list fields are returned directly.
		/// </summary>
		protected PropertyString m_statSourceType = null;
        protected PropertyInt m_id = null;
        protected PropertyString m_statPublisher = null;
        protected MAIStatCatalogStatList m_statList = null;
        protected MAIStatFilterList m_statFilterList = null;
        protected PropertyString m_description = null;
        /// <summary>
        /// Each scalar property has its own Changing/Changed pair. The lists have no events,
        /// because they are exposed without setters.
        /// </summary>
        public event ValueChangeHandler EventStatSourceTypeChanging;
        public event ValueChangeHandler EventStatSourceTypeChanged;
        public event ValueChangeHandler EventIdChanging;
        public event ValueChangeHandler EventIdChanged;
        public event ValueChangeHandler EventStatPublisherChanging;
        public event ValueChangeHandler EventStatPublisherChanged;
        public event ValueChangeHandler EventDescriptionChanging;
        public event ValueChangeHandler EventDescriptionChanged;
        public StatCatalogItemSkeleton() : base()
        {
            SortedList sl;
            // Every key looked up below must match a <name> in kMetaSchema; a missing key gives
            // null from the SortedList and leaves that member without a schema.
            sl = ms_metaSchema.GetPropertyMap();
            // The initial values mirror the schema's <default> entries: empty strings for
            // statSourceType and statPublisher, 0 for id, and "SourceType" for description.
            m_statSourceType = new PropertyString("",
				(Schema) sl["statSourceType"],
                this);
            m_id = new PropertyInt(0,
                (Schema) sl["id"],
                this);
            m_statPublisher = new PropertyString("",
				(Schema) sl["statPublisher"],
                this);
            // Both lists are created once here and their accessors have no setters, so these
            // instances last as long as the object.
            m_statList = new MAIStatCatalogStatList(
                    (Schema) sl["statList"], this);
            m_statFilterList = new MAIStatFilterList(
                    (Schema) sl["statFilterList"], this);
            m_description = new PropertyString("SourceType",
				(Schema) sl["description"],
                this);
        }
        #endregion
        //Dispose
        public override void Dispose()
        {
            // Once m_disposed is set, this returns before anything is disposed again.
            if(m_disposed) 
                return;
            // The base object is released first, then the members in declaration order: the three
            // scalars before the two lists, and description last.
            base.Dispose();
            m_statSourceType.Dispose();
            m_id.Dispose();
            m_statPublisher.Dispose();
            m_statList.Dispose();
            m_statFilterList.Dispose();
            m_description.Dispose();
        }
        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        } // schema
        #region Property accessors
        [SerializableProperty]
        public string statSourceType
        {
            set
            {
                string oldV = m_statSourceType.v;
                // Example: with the value "" and a new value "abc", the values differ and the
                // setter goes on. Assigning "abc" again returns here with no events.
                if(Object.Equals(oldV, value)) 
                    return;
                // Continuing the example, subscribers receive the property name, old "" and new
                // "abc" while the field still holds "". This happens only if the current
                // ExecContext has events enabled.
                if(EventStatSourceTypeChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventStatSourceTypeChanging(
                        this, new ValueChangeEvent(
                        m_statSourceType.Name, oldV, value));
                // The store happens between the two events, so changing handlers see the old value
                // and changed handlers see the new one.
                m_statSourceType.v = value;
                // The changed event is handed to the current ExecContext's ProcessEvent rather
                // than invoked directly, and DisableEvents is not checked at this point.
                if(EventStatSourceTypeChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(
                        EventStatSourceTypeChanged,
                        this, new ValueChangeEvent(
                        m_statSourceType.Name, oldV, value));
            }// set
            get
            {
                return m_statSourceType.v; 
            } // get
        }
        [SerializableProperty]
        public long id
        {
            set
            {
                long oldV = m_id.v;
                // Both longs are boxed, so Object.Equals compares their numbers. Setting id from 0
                // to 0 returns here, while setting it from 0 to 5 raises both events with old
                // value 0 and new value 5.
                if(Object.Equals(oldV, value)) 
                    return;
                if(EventIdChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventIdChanging(
                        this, new ValueChangeEvent(
                        m_id.Name, oldV, value));
                m_id.v = value;
                if(EventIdChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(
                        EventIdChanged,
                        this, new ValueChangeEvent(
                        m_id.Name, oldV, value));
            }// set
            get
            {
                return m_id.v; 
            } // get
        }
        [SerializableProperty]
        public string statPublisher
        {
            set
            {
                string oldV = m_statPublisher.v;
                // Same pattern as statSourceType: an equal value, including null over null,
                // returns without events.
                if(Object.Equals(oldV, value)) 
                    return;
                if(EventStatPublisherChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventStatPublisherChanging(
                        this, new ValueChangeEvent(
                        m_statPublisher.Name, oldV, value));
                m_statPublisher.v = value;
                if(EventStatPublisherChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(
                        EventStatPublisherChanged,
                        this, new ValueChangeEvent(
                        m_statPublisher.Name, oldV, value));
            }// set
            get
            {
                return m_statPublisher.v; 
            } // get
        }
        [SerializableProperty]
        public MAIStatCatalogStatList statList
        {
            // The same list instance is returned on every call; callers edit it in place.
            get 
            {
                return m_statList; 
            } // get

        }
        [SerializableProperty]
        public MAIStatFilterList statFilterList
        {
            get 
            {
                return m_statFilterList; 
            } // get

        }
        [SerializableProperty]
        public string description
        {
            set
            {
                string oldV = m_description.v;
                // An equal value returns here without events. Replacing the constructor's
                // "SourceType" with any other string raises both events.
                if(Object.Equals(oldV, value)) 
                    return;
                if(EventDescriptionChanging != null && !ExecContext.CurrentContext.DisableEvents)
                    EventDescriptionChanging(
                        this, new ValueChangeEvent(
                        m_description.Name, oldV, value));
                m_description.v = value;
                if(EventDescriptionChanged != null)
                    ExecContext.CurrentContext.ProcessEvent(
                        EventDescriptionChanged,
                        this, new ValueChangeEvent(
                        m_description.Name, oldV, value));
            }// set
            get
            {
                return m_description.v; 
            } // get
        }
        #endregion
        /// <summary>
        /// returns a method delegate for the requested fingerprint.
        /// usues the fingerprint to check for a vaild method and
        /// return a dlegate
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // An unknown fingerprint gives null, because the Hashtable returns null for a missing
            // key and casting null succeeds.
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// The instance lookup reads the same per-type table as the static lookup, so both return
        /// the same delegate for a fingerprint.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }// GetRemoteMethod
        /// <summary>
        /// EventMatcher checks if object is the target.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        // nested class
        public class MAIStatCatalogStatList : PropertyObjectList
        {
            /// <summary>
            /// typeof(StatCatalogStat) sets the element type the base list holds.
            /// </summary>
            public MAIStatCatalogStatList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(StatCatalogStat), false, i_parent)
            { 
            }
            /// <summary>
            /// The new modifier hides the base indexer, so the typed get and set apply only through
            /// an MAIStatCatalogStatList reference. The getter throws InvalidCastException if an
            /// element is not a StatCatalogStat.
            /// </summary>
            public new StatCatalogStat this[int i_index]
            {
                get { return (StatCatalogStat) base[i_index]; }
                set { base[i_index] = value; }
            } // this
            public void Insert(int i_index, StatCatalogStat i_value)
            {
                base.Insert(i_index, i_value);
            }
            /// <summary>
            /// These members forward unchanged to the base list. Called through a
            /// PropertyObjectList reference, the base versions run instead.
            /// </summary>
            public new int Add(StatCatalogStat i_value)
            {
                return base.Add(i_value);
            }
            public new bool Contains(StatCatalogStat i_value)
            {
                return base.Contains(i_value);
            }
            public new int IndexOf(StatCatalogStat i_value)
            {
                return base.IndexOf(i_value);
            }
            public new void Remove(StatCatalogStat i_value)
            {
                base.Remove(i_value);
            }
        }
        // Nested Class
        public class MAIStatFilterList : PropertyObjectList
        {
            /// <summary>
            /// Same typed wrapper as MAIStatCatalogStatList, with StatFilter as the element type
            /// passed to the base list.
            /// </summary>
            public MAIStatFilterList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(StatFilter), false, i_parent)
            { 
            }
            /// <summary>
            /// The cast throws InvalidCastException if the stored element is not a StatFilter.
            /// </summary>
            public new StatFilter this[int i_index]
            {
                get { return (StatFilter) base[i_index]; }
                set { base[i_index] = value; }
            } // this
            public void Insert(int i_index, StatFilter i_value)
            {
                base.Insert(i_index, i_value);
            }
            public new int Add(StatFilter i_value)
            {
                return base.Add(i_value);
            }
            public new bool Contains(StatFilter i_value)
            {
                return base.Contains(i_value);
            }
            public new int IndexOf(StatFilter i_value)
            {
                return base.IndexOf(i_value);
            }
            public new void Remove(StatFilter i_value)
            {
                base.Remove(i_value);
            }
        }
        // Nested Class

        public static PackageManager.ClassInfo _classInfo
        {
            // A new ClassInfo and version list are built on every access, so callers should not
            // rely on getting the same instance twice.
            get
            {
                // Generate _supportedTypeVersions
                ArrayList supportedTypeVersions = new ArrayList();
                supportedTypeVersions.Add(new PackageManager.UserDefinedTypeVersion(
                        "StatCatalogItem", 1, false));
                // Registers the concrete StatCatalogItem type under the name "StatCatalogItem" at
                // version 1, chained to the base class info, with its single supported type
                // version.
                return new PackageManager.ClassInfo(
                    XProtocolObjectSkeleton._classInfo,
                    typeof(StatCatalogItem),
                    "StatCatalogItem",
                    1,
                    false,
                    supportedTypeVersions,
                    "");
            } // get _classInfo
        } // _classInfo
    }
}
