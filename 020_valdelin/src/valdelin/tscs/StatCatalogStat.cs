/*
 * Defines a remotely exposed object that describes one stat entry. An XML meta schema declares its
 * properties, their defaults and their help text. The static constructor parses that schema once
 * into a SchemaNode chained to the XProtocolObjectSkeleton schema and copies the base remote
 * method table. Each instance then builds its property holders from the parsed schema's property
 * map. Scalar setters ignore unchanged values, raise a Changing event directly, store the new
 * value, and then pass a Changed event to the current ExecContext. The empty StatCatalogStat
 * subclass is the concrete type named in the class info.
 */
namespace valdelin.tscs {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    using valdelin.ct;
    using valdelin.scs;

    //
    // Remote methods and properties for StatCatalogStat
    //
    public abstract class StatCatalogStatSkeleton : XProtocolObject {

        //
        // The meta schema for remote properties, methods and events
        //
        public static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// The text inside each name element is the key that the instance constructor looks up in
        /// the property map, so renaming a property here also requires changing the matching string
        /// in the constructor. The defaults written here are not read back by the constructor,
        /// which passes its own initial values. For availableAggregationTypeList the schema
        /// declares element bounds of 0 to 19 and at most 20 entries.
        /// </summary>
        public const string kMetaSchema =
            "\r\n" +
            "            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
            "            \r\n" +
            "            <Node nodeType=\"StatCatalogStat\" baseType=\"\">\r\n" +
            "             \t<help>A stat in the StatCatalog</help>\r\n" +
            "                <PropertyString>\r\n" +
            "                    <name>name</name>\r\n" +
            "                    <displayName>Name</displayName> \r\n" +
            "                    <default></default>\r\n" +
            "                    <help>The name of a stat in the StatCatalog</help>\r\n" +
            "                </PropertyString>\r\n" +
            "                <PropertyInt>\r\n" +
            "                    <name>id</name>\r\n" +
            "                    <displayName>ID</displayName>\r\n" +
            "                    <default>0</default>\r\n" +
            "                    <help>The id of a stat when StatType is set to ArrayStat</help>\r\n" +
            "                </PropertyInt>\r\n" +
            "                <PropertyInt>\r\n" +
            "                    <name>valueType</name>\r\n" +
            "                    <displayName>ValueType</displayName>  \r\n" +
            "                    <default>0</default>\r\n" +
            "                    <help>The type of value stored in a stat: Counter, String or Pair</help>\r\n" +
            "                </PropertyInt>\r\n" +
            "                <PropertyInt>\r\n" +
            "                    <name>statType</name>\r\n" +
            "                    <displayName>StatType</displayName>          \r\n" +
            "                    <default>0</default>\r\n" +
            "                    <help>Enumeration of the type of a stat: Default(0) or Array(1)</help>\r\n" +
            "                </PropertyInt>\r\n" +
            "                <PropertyInt>\r\n" +
            "                    <name>indexMin</name>\r\n" +
            "                    <displayName>IndexMin</displayName>                  \r\n" +
            "                    <default>0</default>\r\n" +
            "                    <help>Minimum value of the possible range of ids for an ArrayStat</help>\r\n" +
            "                </PropertyInt>\r\n" +
            "                <PropertyInt>\r\n" +
            "                    <name>indexMax</name>\r\n" +
            "                    <displayName>IndexMax</displayName>                          \r\n" +
            "                    <default>0</default>\r\n" +
            "                    <help>Maximum value of the possible range of ids for an ArrayStat</help>\r\n" +
            "                </PropertyInt>\r\n" +
            "                <PropertyIntList>\r\n" +
            "                    <name>availableAggregationTypeList</name>\r\n" +
            "                    <displayName>AvailableAggregationTypeList</displayName>                                  \r\n" +
            "                    <min>0</min>\r\n" +
            "                    <max>19</max>\r\n" +
            "                    <help>List of the available aggregation type enumerations for a Stat in the StatCatalog</help>\r\n" +
            "            \t<maxListLength>20</maxListLength>\r\n" +
            "                </PropertyIntList>\r\n" +
            "                <PropertyString>\r\n" +
            "                    <name>statEnginePath</name>\r\n" +
            "                    <displayName>StatEnginePath</displayName> \r\n" +
            "                    <default></default>\r\n" +
            "                    <help>The path that the StatEngine uses to receive stats for a stat in the StatCatalog</help>\r\n" +
            "                </PropertyString>\r\n" +
            "                <PropertyString>\r\n" +
            "                    <name>description</name>\r\n" +
            "                    <displayName>Description</displayName>                                          \r\n" +
            "                    <default>Stat</default>\r\n" +
            "                    <help>The description of a stat in the StatCatalog</help>>\r\n" +
            "                </PropertyString>\r\n" +
            "            </Node>\r\n" +
            "        ";

        /// <summary>
        /// Runs once, before the first instance or static member is used, so ms_metaSchema and
        /// ms_Methods are ready before any constructor reads the property map or any fingerprint
        /// lookup runs.
        /// </summary>
        static StatCatalogStatSkeleton () {
            // The base skeleton's schema is passed as the parent, so this node extends the base
            // node rather than standing alone.
            ms_metaSchema = new SchemaNode (kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);

            ms_Methods = null;
            // Hashtable.Clone makes a shallow copy, so this class gets its own table that can gain
            // entries without altering the base class's table. No entries are added in this class,
            // so lookups see exactly the base methods.
            ms_Methods = (System.Collections.Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone ();

        }

        //
        // event handlers
        //
        public event ValueChangeHandler EventNameChanging;
        /// <summary>
        /// Each scalar property has a Changing and Changed pair. availableAggregationTypeList has
        /// no pair because it exposes no setter.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventNameChanged;
        public event valdelin.ct.ValueChangeHandler EventIdChanging;
        public event valdelin.ct.ValueChangeHandler EventIdChanged;
        public event valdelin.ct.ValueChangeHandler EventValueTypeChanging;
        public event valdelin.ct.ValueChangeHandler EventValueTypeChanged;
        public event valdelin.ct.ValueChangeHandler EventStatTypeChanging;
        public event valdelin.ct.ValueChangeHandler EventStatTypeChanged;
        public event valdelin.ct.ValueChangeHandler EventIndexMinChanging;
        public event valdelin.ct.ValueChangeHandler EventIndexMinChanged;
        public event valdelin.ct.ValueChangeHandler EventIndexMaxChanging;
        public event valdelin.ct.ValueChangeHandler EventIndexMaxChanged;
        public event valdelin.ct.ValueChangeHandler EventStatEnginePathChanging;
        public event valdelin.ct.ValueChangeHandler EventStatEnginePathChanged;
        public event valdelin.ct.ValueChangeHandler EventDescriptionChanging;
        public event valdelin.ct.ValueChangeHandler EventDescriptionChanged;

        //
        // properties
        //
        protected PropertyString m_name = null;
        /// <summary>
        /// These holders are protected so the derived class can reach them. The constructor assigns
        /// every one of them, and Dispose calls each of them without a null check.
        /// </summary>
        protected PropertyInt m_id = null;
        protected PropertyInt m_valueType = null;
        protected PropertyInt m_statType = null;
        protected PropertyInt m_indexMin = null;
        protected PropertyInt m_indexMax = null;
        protected PropertyIntList m_availableAggregationTypeList = null;
        protected PropertyString m_statEnginePath = null;
        protected PropertyString m_description = null;

        //
        // property setup
        //
        public StatCatalogStatSkeleton() {

           // The map is keyed by the property names from the schema XML. Each cast takes the
           // Schema object for one name and hands it to that property's holder.
           SortedList PropertyMap = ms_metaSchema.GetPropertyMap();

           m_name = new PropertyString( "", (Schema) PropertyMap["name"], this);
           // The integer holders start at 0, matching the schema defaults for id, valueType,
           // statType, indexMin and indexMax.
           m_id = new PropertyInt( 0, (Schema) PropertyMap["id"], this);
           m_valueType = new PropertyInt( 0, (Schema) PropertyMap["valueType"], this);
           m_statType = new PropertyInt( 0, (Schema) PropertyMap["statType"], this);
           m_indexMin = new PropertyInt( 0, (Schema) PropertyMap["indexMin"], this);
           m_indexMax = new PropertyInt( 0, (Schema) PropertyMap["indexMax"], this);
           // The list holder takes no initial value, only its schema and owner.
           m_availableAggregationTypeList = new PropertyIntList((Schema) PropertyMap["availableAggregationTypeList"], this);
           m_statEnginePath = new PropertyString( "", (Schema) PropertyMap["statEnginePath"], this);
           // "Stat" matches the description default in kMetaSchema. The two are separate literals,
           // so changing one does not change the other.
           m_description = new PropertyString( "Stat", (Schema) PropertyMap["description"], this);

        }

        //
        // On destroy free events and properties
        //
        public override void Dispose()
        {
            // Disposal runs only while m_disposed is false. This method does not set the flag
            // itself, so whether a second call skips the holders depends on the base Dispose.
            if(!m_disposed)
            {
                // The base object is released first, then each of the nine property holders.
                base.Dispose();

                m_name.Dispose();
                m_id.Dispose();
                m_valueType.Dispose();
                m_statType.Dispose();
                m_indexMin.Dispose();
                m_indexMax.Dispose();
                m_availableAggregationTypeList.Dispose();
                m_statEnginePath.Dispose();
                m_description.Dispose();

            }
        }

        //
        // Meta schema accessor function
        //
        public override SchemaNode schema {
            get {
                // Every instance returns the same static schema parsed in the static constructor.
                return ms_metaSchema;
            }
        }

        //
        // Property methods
        //

/// <summary>
/// The name of a stat in the StatCatalog
/// </summary>
        [SerializableProperty]
        public string name {
           get {
               return m_name.v;
           }
           set {
               // The same sequence is used by every scalar setter: compare, raise Changing, store,
               // then raise Changed.
               String oldValue = m_name.v;

               // For strings, == compares contents, so assigning "abc" when "abc" is already
               // stored returns here without raising either event.
               if( ( oldValue == value )) {
                   return ;
               }

               // Changing fires only when there are subscribers and the current context has not
               // disabled events. It is invoked before the store, so handlers still read the old
               // value from the property. If a handler throws, the new value is never stored.
               if( EventNameChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventNameChanging(this, new ValueChangeEvent( m_name.Name, oldValue, value));
               }

               m_name.v = value;

               // The Changed path does not test DisableEvents here. It hands the handler, sender
               // and event to ProcessEvent on the current context, which decides how the handlers
               // run.
               if( EventNameChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventNameChanged, this, new ValueChangeEvent( m_name.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// The id of a stat when StatType is set to ArrayStat
/// </summary>
        [SerializableProperty]
        public long id {
           get {
               return m_id.v;
           }
           set {
               long oldValue = m_id.v;

               // Longs compare by value: setting 5 over 5 returns here, while setting 6 over 5
               // raises both events with old value 5 and new value 6.
               if( ( oldValue == value )) {
                   return ;
               }

               // The event name comes from the holder's Name, so listeners identify the property
               // by its schema name rather than by the C# property.
               if( EventIdChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventIdChanging(this, new ValueChangeEvent( m_id.Name, oldValue, value));
               }

               m_id.v = value;

               if( EventIdChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventIdChanged, this, new ValueChangeEvent( m_id.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// The type of value stored in a stat: Counter, String or Pair
/// </summary>
        [SerializableProperty]
        public long valueType {
           get {
               return m_valueType.v;
           }
           set {
               long oldValue = m_valueType.v;

               if( ( oldValue == value )) {
                   return ;
               }

               // valueType and the other integer properties accept any long. The setter enforces
               // no range or enumeration.
               if( EventValueTypeChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventValueTypeChanging(this, new ValueChangeEvent( m_valueType.Name, oldValue, value));
               }

               m_valueType.v = value;

               if( EventValueTypeChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventValueTypeChanged, this, new ValueChangeEvent( m_valueType.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// Enumeration of the type of a stat: Default(0) or Array(1)
/// </summary>
        [SerializableProperty]
        public long statType {
           get {
               return m_statType.v;
           }
           set {
               // The help text describes 0 and 1, but the setter stores any other long the same
               // way, and it raises the same events.
               long oldValue = m_statType.v;

               if( ( oldValue == value )) {
                   return ;
               }

               if( EventStatTypeChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventStatTypeChanging(this, new ValueChangeEvent( m_statType.Name, oldValue, value));
               }

               m_statType.v = value;

               if( EventStatTypeChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventStatTypeChanged, this, new ValueChangeEvent( m_statType.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// Minimum value of the possible range of ids for an ArrayStat
/// </summary>
        [SerializableProperty]
        public long indexMin {
           get {
               return m_indexMin.v;
           }
           set {
               // indexMin and indexMax are stored independently. Neither setter compares one with
               // the other, so a minimum greater than the maximum is accepted.
               long oldValue = m_indexMin.v;

               if( ( oldValue == value )) {
                   return ;
               }

               if( EventIndexMinChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventIndexMinChanging(this, new ValueChangeEvent( m_indexMin.Name, oldValue, value));
               }

               m_indexMin.v = value;

               if( EventIndexMinChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventIndexMinChanged, this, new ValueChangeEvent( m_indexMin.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// Maximum value of the possible range of ids for an ArrayStat
/// </summary>
        [SerializableProperty]
        public long indexMax {
           get {
               return m_indexMax.v;
           }
           set {
               // As with indexMin, a value equal to the stored one returns before any event is
               // raised.
               long oldValue = m_indexMax.v;

               if( ( oldValue == value )) {
                   return ;
               }

               if( EventIndexMaxChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventIndexMaxChanging(this, new ValueChangeEvent( m_indexMax.Name, oldValue, value));
               }

               m_indexMax.v = value;

               if( EventIndexMaxChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventIndexMaxChanged, this, new ValueChangeEvent( m_indexMax.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// List of the available aggregation type enumerations for a Stat in the StatCatalog
/// </summary>
        [SerializableProperty]
        public PropertyIntList availableAggregationTypeList {
            // Returns the holder itself rather than a copy, so callers change the list in place.
            // No Changing or Changed event from this class accompanies those edits.
            get {
               return m_availableAggregationTypeList;
            }
        }

/// <summary>
/// The path that the StatEngine uses to receive stats for a stat in the StatCatalog
/// </summary>
        [SerializableProperty]
        public string statEnginePath {
           get {
               return m_statEnginePath.v;
           }
           set {
               // With a null string, == treats null as equal only to null, so assigning null over
               // "" still counts as a change and raises both events.
               String oldValue = m_statEnginePath.v;

               if( ( oldValue == value )) {
                   return ;
               }

               if( EventStatEnginePathChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventStatEnginePathChanging(this, new ValueChangeEvent( m_statEnginePath.Name, oldValue, value));
               }

               m_statEnginePath.v = value;

               if( EventStatEnginePathChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventStatEnginePathChanged, this, new ValueChangeEvent( m_statEnginePath.Name, oldValue, value));
               }
           }
        }

/// <summary>
/// The description of a stat in the StatCatalog
/// </summary>
        [SerializableProperty]
        public string description {
           get {
               return m_description.v;
           }
           set {
               // description starts as "Stat", so assigning "Stat" to a fresh instance raises no
               // events.
               String oldValue = m_description.v;

               if( ( oldValue == value )) {
                   return ;
               }

               if( EventDescriptionChanging != null && !ExecContext.CurrentContext.DisableEvents ) {
                   EventDescriptionChanging(this, new ValueChangeEvent( m_description.Name, oldValue, value));
               }

               m_description.v = value;

               if( EventDescriptionChanged != null) {
                   ExecContext.CurrentContext.ProcessEvent( EventDescriptionChanged, this, new ValueChangeEvent( m_description.Name, oldValue, value));
               }
           }
        }

        //
        // Remote Method Support
        //
        protected static readonly Hashtable ms_Methods;

        //
        // Remote call support for the sCmd variant of an object
        //
        public new static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            // Used for the sCmd variant, when no instance is involved. The Hashtable indexer
            // yields null for an unknown fingerprint, and casting null gives null, so a missing
            // method returns null rather than throwing.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        //
        // Remote call support for the sIns variant of an object
        //
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            // Reads the same static table as the static lookup, so the sCmd and sIns variants
            // always resolve a fingerprint to the same method.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }

        //
        // Event Matching support
        //
        public override bool EventMatcher(XmlRequestContext i_context) {
            // No class-specific matching is added; matching depends entirely on the base
            // implementation.
            return base.EventMatcher(i_context);
        }

        //
        //  Class Info
        //
        public static valdelin.ct.PackageManager.ClassInfo _classInfo {
            // A new ClassInfo and version list are built on every read. The single version entry
            // names StatCatalogStat at version 1, and the base skeleton's class info is given as
            // the parent.
            get {
                ArrayList versionList = new ArrayList();
                versionList.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion(
                    "StatCatalogStat", 1, false));
                // The registered type is the StatCatalogStat subclass rather than this abstract
                // skeleton, so the type given here is one that can be instantiated.
                return new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,
                    typeof(StatCatalogStat),
                    "StatCatalogStat", 1, false, versionList,
                    "");
            }
        }
    }

    //
    // User derived object for 'StatCatalogStat'
    //
    public class StatCatalogStat : StatCatalogStatSkeleton {
    }
}
