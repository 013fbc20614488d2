using System;
using System.Collections.Generic;

namespace valdelin.clcs 
{
  /// <summary>
  /// Deprecated
  /// </summary>
  public class StatWatch : StatConsumer
  {
    /// <summary>
    //Name of the name property
    /// </summary>
    public const string k_name = "name";
    /// <summary>
    //Name of the frequency property
    /// </summary>
    public const string k_frequency = "frequency";
    /// <summary>
    //Name of the aggregatedStatList property
    /// </summary>
    public const string k_aggregatedStatList = "aggregatedStatList";

    /// <summary>
    /// This contains the metaschema definition for StatWatch.  This is used when registering the
    /// class schema with the object graph types, when instantiating a local object graph of this type
    /// rather than a remote server, this data must be available.
    /// </summary>
    public new const string _Metaschema =
                "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" +
                "<Node nodeType=\"StatWatch\" baseType=\"StatConsumer\">\n" +
                "  <help>Deprecated</help>\n" +
                "  <PropertyString>\n" +
                "    <name>name</name>\n" +
                "    <description>Stat watch name</description>\n" +
                "    <help>Deprecated</help>\n" +
                "  </PropertyString>\n" +
                "  <PropertyDouble>\n" +
                "    <name>frequency</name>\n" +
                "    <description>stat refresh period in seconds</description>\n" +
                "    <default>1</default>\n" +
                "    <help>Deprecated</help>\n" +
                "  </PropertyDouble>\n" +
                "  <PropertyNodeList nodeType=\"AggregatedStat\" polymorphic=\"0\">\n" +
                "    <name>aggregatedStatList</name>\n" +
                "    <help>Deprecated</help>\n" +
                "  </PropertyNodeList>\n" +
                "</Node>\n";

        /// <summary>
        /// Returns the metaschema definition for this object type
        /// </summary>
        public override string _Schema
        {
            // Must match the server's definition of StatWatch, because local object graphs
            // register the type from this text.
            get { return _Metaschema; }
        }

        internal static bool ms_serverInstantiate = false;
        internal static int ms_serverClassVersion = 1;

        #region Static factory methods for creating C# local objects
        // These static methods follow the Hungarian pattern of using an underscore to indicate a "private" method
        // that is part of the internal object graph infrastructure.  The arguments pased are used by the infrastructure
        // to determine the runtime class to instantiate when resisnsside typed object references or properties.
        // Do not use or call these methods directly.  Use the "new StatWatch" methods on the ITransaction
        // interface to create new StatWatch objects.
        public static StatWatch _Create( ITransactionContext i_context )
        {
            // The context chooses the runtime object. The cast only succeeds if it creates a
            // StatWatch.
            return (StatWatch)i_context.CreateNewObject( typeof(StatWatch) );
        }
        public static StatWatch _Create(ITransactionContext i_context, long i_objectId)
        {
            return (StatWatch)i_context.CreateOrGetObject( typeof(StatWatch), i_objectId );
        }
        #endregion Static factory methods for creating C# local objects

        #region Constructors and destructors
        /// <summary>
        /// Do not use this constructor directly.  Use "new StatWatch" from 
        /// code running in a transaction.  This constructor is only used from generated
        /// code
        /// </summary>
        protected StatWatch(ITransactionContext i_context, long i_objectId)
            : base( i_context, i_objectId ) 
        { 
            // Builds the property objects. Every accessor below dereferences them, so they must
            // exist before any property is read.
            init();
        }
        #endregion Constructors and destructors    

        #region Property accessors

        /// <summary>
        //Stat watch name
        /// </summary>
        internal PropertyString m_name = null;
        public string name
        {
          // _Prefetch is called first so the value is loaded before it is read. Without it the
          // getter could return a value that has not been fetched yet.
          get { _Prefetch(); return m_name.Value; }
          set { _Prefetch(); m_name.Value = value; }
        }


        /// <summary>
        //stat refresh period in seconds
        /// </summary>
        internal PropertyDouble m_frequency = null;
        public double frequency
        {
          get { _Prefetch(); return m_frequency.Value; }
          // The value is in seconds, for example 0.5 for two refreshes per second. No range check
          // is made here.
          set { _Prefetch(); m_frequency.Value = value; }
        }


        /// <summary>
        //Deprecated
        /// </summary>
        internal AggregatedStat_List m_aggregatedStatList = null;
        public AggregatedStat_List aggregatedStatList
        {
          // There is no setter. Callers change the contents of the returned list, not the list
          // object itself.
          get { _Prefetch(); return m_aggregatedStatList; }
        }


        #endregion Property accessors

        
        #region Infrastructure requirements
        private void init()
        {
            // The property object is named with k_name, and that key must match the property name
            // in the metaschema.
            m_name = new PropertyString(k_name, this, false);
            // The default 1d matches <default>1</default> in the metaschema, giving a one-second
            // refresh period.
            m_frequency = new PropertyDouble(1d, k_frequency, this, false);
            m_aggregatedStatList = new AggregatedStat_List(k_aggregatedStatList, this);
        }
        #endregion Infrastructure requirements

        #region UDT definitions, and overloaded type specific list classes

        #endregion UDT definitions, and overloaded type specific list classes

        #region Event accessors
        #endregion Event accessors

        #region Method definitions

        #endregion Method definitions

        #region Child List classes
          public class AggregatedStat_List : PropertySubNodeList
          {
            /// <summary>
            /// The two false flags are passed to the base list; their meaning is defined there. The
            /// element type is fixed to AggregatedStat, matching polymorphic="0".
            /// </summary>
            public AggregatedStat_List(string i_name, ClientObjectBase i_container) : base( i_name, i_container, typeof(AggregatedStat), false, false ) { }
            public AggregatedStat this[int i_index]
            {
              // The cast throws if the base list holds an object that is not an AggregatedStat.
              get { return (AggregatedStat)base[ i_index ]; }
              set { base[ i_index ] = value; }
            }
            public AggregatedStat[] ToArray()
            {
              return (AggregatedStat[])ToArray( typeof(AggregatedStat) );
            }
            public void Insert(int i_index, AggregatedStat i_value)
            {
              base.Insert( i_index, i_value );
            }
            #region Overloaded list methods
            public int Add(AggregatedStat i_value)
            {
              return base.Add( i_value );
            }
            public bool Contains(AggregatedStat i_value)
            {
              return base.Contains( i_value );
            }
            public int IndexOf(AggregatedStat i_value)
            {
              return base.IndexOf( i_value );
            }
            public void Remove(AggregatedStat i_value)
            {
              base.Remove( i_value );
            }
            public AggregatedStat Get(int i_index)
            {
              // Same as the indexer, so an index out of range fails in the same way.
              return this[i_index];
            }
            #endregion Overloaded list methods
          }
        #endregion Child List classes

    }
}
