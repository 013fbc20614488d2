// codegen owned region begin: user_opening
// codegen owned region end: user_opening

namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using valdelin.ct;
    using valdelin.scs;
    
    // codegen owned region begin: class imports
    // codegen owned region end: class imports

    /// <summary>
    /// This is the skeleton class for "StatWatch" (StatWatch.cs).
    /// </summary>
    // codegen owned region begin: declaration
    public abstract class StatWatchSkeleton : StatConsumer
    // codegen owned region end: declaration
    {
        #region Constants
        public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"StatWatch\" baseType=\"StatConsumer\">\r\n                <help>Deprecated</help>\r\n                <PropertyString>\r\n                    <name>name</name>\r\n                    <description>Stat watch name</description>\r\n                    <help>Deprecated</help>\r\n                </PropertyString>\r\n                <PropertyDouble>\r\n                    <name>frequency</name>\r\n                    <description>stat refresh period in seconds</description>\r\n                    <default>1</default>\r\n                    <help>Deprecated</help>\r\n                </PropertyDouble>\r\n                <PropertyNodeList nodeType=\"AggregatedStat\" polymorphic=\"0\">\r\n                    <name>aggregatedStatList</name>\r\n                    <help>Deprecated</help>\r\n                </PropertyNodeList>\r\n            \r\n            </Node>\r\n             \r\n        ";
        public static readonly SchemaNode ms_metaSchema;

        // codegen owned region begin: consts
        // codegen owned region end: consts
        #endregion
        #region Data Members

        // codegen owned region begin: datamembers
        // codegen owned region end: datamembers
        #endregion
        #region Constructor/Destructor/StaticData
        protected static readonly Hashtable ms_Methods;

        static StatWatchSkeleton()
        {
            // The schema is layered over the StatConsumer schema, so the property names declared
            // in kMetaSchema ("name", "frequency", "aggregatedStatList") are the keys the instance
            // constructor looks up; renaming one in the XML without the constructor leaves that
            // property with a null Schema.
            ms_metaSchema = new SchemaNode(StatWatchSkeleton.kMetaSchema, StatConsumerSkeleton.ms_metaSchema);
            ms_Methods = null;
            // Cloning gives this type its own copy of the inherited method table, so entries added
            // here do not appear in StatConsumer's table, while every inherited fingerprint still
            // resolves.
            ms_Methods = (Hashtable) StatConsumerSkeleton.ms_Methods.Clone();

            // codegen owned region begin: static constructor
            // codegen owned region end: static constructor
        }
        public StatWatchSkeleton()
            : base()
        {
            // codegen owned region begin: constructor variables init
            // codegen owned region end: constructor variables init
            
            IDictionary propertyMap = ms_metaSchema.GetPropertyMap();
            // Defaults mirror kMetaSchema: an empty name and a refresh period of 1 second.
            m_name = new PropertyString("", (Schema) propertyMap["name"], this);
            m_frequency = new PropertyDouble(1, (Schema) propertyMap["frequency"], this);
            // The list is owned by this node and is disposed with it.
            m_aggregatedStatList = new MAIAggregatedStatList((Schema) propertyMap["aggregatedStatList"], this);

            // codegen owned region begin: constructor
            // codegen owned region end: constructor
        }
            
        public override void Dispose()
        {
            // Only acts while m_disposed is false, so a second Dispose does not dispose the
            // members again.
            if ( m_disposed == false )
            {
                // The base class is disposed before this node's own properties.
                base.Dispose();
                

                m_name.Dispose();
                m_frequency.Dispose();
                m_aggregatedStatList.Dispose();

                // codegen owned region begin: member cleanup
                // codegen owned region end: member cleanup
            }
        }

        #endregion
        #region Events
        public event ValueChangeHandler EventNameChanging
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls on
            // the same node are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventNameChangingDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventNameChangingDistributor -= value;
            }
        }   


        public event ValueChangeHandler EventNameChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventNameChangedDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventNameChangedDistributor -= value;
            }
        }   
        
        

        public event ValueChangeHandler EventFrequencyChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventFrequencyChangingDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventFrequencyChangingDistributor -= value;
            }
        }   


        public event ValueChangeHandler EventFrequencyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_EventFrequencyChangedDistributor += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_EventFrequencyChangedDistributor -= value;
            }
        }   
        
        #endregion
        #region Schema
        public override SchemaNode schema
        {
            get
            {
                return ms_metaSchema;
            }
        }
        #endregion
        #region Properties

        [SerializableProperty]
        public string name
        {
            get
            {
                return m_name.v;
            }
            set
            {
                object oldValue = m_name.v;
                
                // An assignment of the current value returns before any event fires. Boxed
                // comparison goes through Double.Equals, so assigning NaN over NaN also counts as
                // unchanged.
                if ( object.Equals(oldValue, value) == true )
                {
                    return;
                }
    
                // Changing handlers run synchronously before the store and are skipped when the
                // current context disables events; if a handler throws, the value is not stored
                // and Changed is not raised.
                if ( (m_EventNameChangingDistributor != null) && ExecContext.CurrentContext.DisableEvents == false )
                {
                    m_EventNameChangingDistributor(this, new ValueChangeEvent(m_name.Name, oldValue, value));
                }
    
                m_name.v = value;
                
                if ( m_EventNameChangedDistributor != null )
                {
                    // Changed is routed through the execution context instead of being invoked
                    // directly, and carries both the old and the new value.
                    ExecContext.CurrentContext.ProcessEvent(m_EventNameChangedDistributor, this, new ValueChangeEvent(m_name.Name, oldValue, value));
                }
            }
        }

        [SerializableProperty]
        public double frequency
        {
            get
            {
                return m_frequency.v;
            }
            set
            {
                object oldValue = m_frequency.v;
                
                if ( object.Equals(oldValue, value) == true )
                {
                    return;
                }
    
                if ( (m_EventFrequencyChangingDistributor != null) && ExecContext.CurrentContext.DisableEvents == false )
                {
                    m_EventFrequencyChangingDistributor(this, new ValueChangeEvent(m_frequency.Name, oldValue, value));
                }
    
                m_frequency.v = value;
                
                if ( m_EventFrequencyChangedDistributor != null )
                {
                    ExecContext.CurrentContext.ProcessEvent(m_EventFrequencyChangedDistributor, this, new ValueChangeEvent(m_frequency.Name, oldValue, value));
                }
            }
        }

        #region PropertyNodeList Type
        /// <summary>
        /// Typed view over PropertyObjectList holding only AggregatedStat; the false argument
        /// matches polymorphic="0" in the schema.
        /// </summary>
        public class MAIAggregatedStatList : PropertyObjectList
        {
            public MAIAggregatedStatList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(AggregatedStat), false, i_parent)
            {}

            
            // codegen owned region begin: member variables
            // codegen owned region end: member variables

            // codegen owned region begin: member functions
            // codegen owned region end: member functions

            #region XList Class Override
            public new AggregatedStat this[int i_index]
            {
                get
                {
                    
                    // codegen owned region begin: get get
                    // codegen owned region end: get get

                    return (AggregatedStat)base[i_index];
                }
                set
                {
                    // codegen owned region begin: get set
                    // codegen owned region end: get set

                    base[i_index] = value;
                }
            }
            public void Insert(int i_index, AggregatedStat i_value)
            {
                // codegen owned region begin: Insert
                // codegen owned region end: Insert

                base.Insert(i_index, i_value);
            }
            public int Add(AggregatedStat i_value)
            {
                // codegen owned region begin: Add
                // codegen owned region end: Add

                return base.Add(i_value);
            }
            public bool Contains(AggregatedStat i_value)
            {
                // codegen owned region begin: Contains
                // codegen owned region end: Contains

                return base.Contains(i_value);
            }
            
            public int IndexOf(AggregatedStat i_value)
            {
                // codegen owned region begin: IndexOf
                // codegen owned region end: IndexOf

                return base.IndexOf(i_value);
            }
            public void Remove(AggregatedStat i_value)
            {
                // codegen owned region begin: Remove
                // codegen owned region end: Remove

                base.Remove(i_value);
            }
            #endregion
        }
        #endregion

        [SerializableProperty]
        public StatWatchSkeleton.MAIAggregatedStatList aggregatedStatList
        {
            get
            {
                return m_aggregatedStatList;
            }
        }

        private ValueChangeHandler m_EventNameChangingDistributor;
        private ValueChangeHandler m_EventNameChangedDistributor;
        private ValueChangeHandler m_EventFrequencyChangingDistributor;
        private ValueChangeHandler m_EventFrequencyChangedDistributor;

        protected PropertyString m_name = null;
        protected PropertyDouble m_frequency = null;
        protected StatWatchSkeleton.MAIAggregatedStatList m_aggregatedStatList = null;

        #endregion
        #region Methods
        // codegen owned region begin: property cb
        // codegen owned region end: property cb
        #endregion



        #region implicit RemoteMethod
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            // Hashtable returns null for an unknown fingerprint, so callers get null rather than
            // an exception.
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod) ms_Methods[i_fingerprint];
        }
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }
        #endregion

        #region ClassInfo
        public static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList typeVersionsSupported = new ArrayList();
                typeVersionsSupported.Add(new PackageManager.UserDefinedTypeVersion("StatWatch", 1, false));
                // Chains to StatConsumer's class info and registers StatWatch as type version 1.
                PackageManager.ClassInfo classInfo = new PackageManager.ClassInfo(StatConsumerSkeleton._classInfo, typeof(StatWatch), "StatWatch", 1, false, typeVersionsSupported, "");
                return classInfo;
            }
        }
        #endregion

        // codegen owned region begin: user_closing
        // codegen owned region end: user_closing
    }

}
