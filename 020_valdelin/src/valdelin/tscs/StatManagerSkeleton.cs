/*
 * Serves as the base class for the StatManager tree node, which handles requests and events. It
 * pairs an XML meta-schema with C# types that mirror the schema's lists, structs and enum. A
 * static constructor parses the schema on top of TreeNode's schema. It then clones TreeNode's
 * method table and adds one fingerprint-keyed entry per Method2, each bound to a static Xml_
 * handler. Each handler locks the target object, reads positional arguments, calls an abstract
 * _impl method that a subclass must supply, and sends a response carrying any out value. Six event
 * objects emit outgoing notifications with their arguments in schema order, and EventMatcher
 * routes incoming messages with those event names back to the same objects.
 */
using System;
using System.Collections;
using valdelin;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{

    /// <summary>
    /// Subclasses supply the thirteen abstract _impl methods. This class owns the schema, the
    /// dispatch table, the four property holders and the event objects. Because it derives from
    /// TreeNode, lookups and event matching that this class does not handle fall through to the
    /// base.
    /// </summary>
    public abstract class StatManagerSkeleton : TreeNode
    {
        /// <summary>
        /// Declares the node's shape in one XML string: four properties (statCatalog, statViewer,
        /// dbLogging, statWatchList), the List and Struct value types, thirteen Method2 entries
        /// with in/out arguments, six Event entries and one Enum. The nested C# classes, the method
        /// fingerprints in the static constructor and the event Invoke signatures repeat these
        /// names, types, defaults and argument orders by hand. A change here must be matched in all
        /// of those places, and the reverse also holds.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>   
             
            <Node nodeType=""StatManager"" baseType=""TreeNode"">
                <help>Manages the stat catalog and stat views</help>
                <PropertyNodeList nodeType=""StatCatalogItem"">
                    <name>statCatalog</name>
                    <help>List of stats available for the current test</help>
                </PropertyNodeList>
                <PropertyNode nodeType=""StatViewer"">
                    <name>statViewer</name>
                    <help>List of views selected for the current test</help>
                </PropertyNode>
            	<PropertyBoolean permission=""h"">
                    <name>dbLogging</name>
                    <description>Whether or not logging stat results to Database.</description> 
                    <default>0</default>      
                    <help>Enable logging of stat results to a DataStore</help>
                </PropertyBoolean>
            
                <PropertyNodeList nodeType=""StatWatch"">
                    <name>statWatchList</name>
                    <help>Deprecated</help>
                </PropertyNodeList>
                
                <List name=""StatPathList"" type=""string"" />
            
                <Struct name=""ResolvedStat"" version=""1"">
                    <help>Stat with the stat engine path resolved</help>
                    <Member name=""tag"" type=""string"" default="""" version=""1"" >
                        <help>ID in string format to distinguish a specific stat to resolve</help>
                    </Member>
                    <Member name=""statPathList"" type=""StatManager.StatPathList"" version=""1""  >
                        <help>List of possible choices in a filter category</help>
                    </Member>
                </Struct>
                
                <List name=""ResolvedStatList"" type=""StatManager.ResolvedStat"" />
                
                <List name=""ValueList"" type=""string"" />
            
                <Struct name=""StatFilter"" version=""1"">
                <help>A filter applied to the statistic.  The source application may define one 
            or more filters you can select from. If you select a filter, only the values for 
            the statistic that pass through that filter are displayed. For example, if you are
            configuring a statistic for packets transmitted and the source application allows
            you to filter for a particular port, such as port 1.1.1, the graph will only display
            the packets transmitted from port 1.1.1. </help>
                    <Member name=""name"" type=""string"" default="""" version=""1"" >
                        <help>The name of a filter category (exampes: communities, networks, ports)</help>
                    </Member>
                    <Member name=""valueList"" type=""StatManager.ValueList"" version=""1"" >
                        <help>List of possible choices in a filter category</help>
                    </Member>
                </Struct>
                
                <List name=""StatFilterList"" type=""StatManager.StatFilter"" />
                
                <Struct name=""AggregatedStat"" version=""1"">
                    <help>A specific stat being aggregated with StatSpec and StatFilter selection</help>
                    <Member name=""tag"" type=""string"" default="""" version=""1"">
                        <help>ID in string format to distinguish a unique stat to resolve the StatEngine paths</help>
                    </Member>
                    <Member name=""statSourceType"" type=""string"" default="""" version=""1"">
                        <help>Stat source type of the aggregated stat</help>
                    </Member>
                    <Member name=""statName"" type=""string"" default="""" version=""1"">
                        <help>Stat name of the aggregated stat</help>
                    </Member>
                    <Member name=""filters"" type=""StatManager.StatFilterList"" version=""1"" >
                        <help>Selected filters of the aggregated stat</help>        
                    </Member>
                </Struct>
                
                <List name=""AggregatedStatList"" type=""StatManager.AggregatedStat"" />
                       
                <Struct name=""AggregatedStatInfo"" version=""1"">
                    <help>A specific stat being aggregated with StatSpec and StatFilter selection with array stat</help>    
                    <Member name=""tag"" type=""string"" default="""" version=""1"">
                        <help>ID in string format to distinguish a unique stat to resolve the StatEngine paths</help>
                    </Member>
                    <Member name=""statSourceType"" type=""string"" default="""" version=""1"">
                        <help>Stat source type in the StatCatalog</help>
                    </Member>
                    <Member name=""statName"" type=""string"" default="""" version=""1"">
                        <help>Stat name in the StatCatalog</help>
                    </Member>
                    <Member name=""statType"" type=""int64"" default=""0"" version=""1"">
                        <help>The type of stat, array or not array</help>
                    </Member>       
                    <Member name=""index"" type=""int64"" default=""0"" version=""1"">
                        <help>First index of array stats</help>
                    </Member>
                    <Member name=""indexLast"" type=""int64"" default=""0"" version=""1"">
                        <help>Last index of array stats</help>
                    </Member>
                    <Member name=""filters"" type=""StatManager.StatFilterList"" version=""1"">
                        <help>StatFilter selection fo rthis particular stat</help>
                    </Member>
                </Struct>
            
                <List name=""AggregatedStatInfoList"" type=""StatManager.AggregatedStatInfo"" /> 
                
                <Method2 name=""ElapsedTime"">
                     <help>Returns the elapsed time since start of Test.</help>
                     <Argument name=""elapsedTime"" direction=""out"" type=""int64"">
                        <help>The elapsed time since start of Test.</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""CommitCatalog"">
                     <help>Select view templates to match statistic sources in the catalog.</help>
                </Method2>
                
                <Method2 name=""RegisterStatEnginePaths"">
                     <help>Register stat engine paths resolved by a client application from the aggregated stat list</help>
                     <Argument name=""resolvedStatList"" direction=""in"" type=""StatManager.ResolvedStatList"">
                         <help>The resolved stat engine paths to register</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""GetRegisteredStatEnginePaths"">
                     <help>Get the registered stat engine paths that were resolved by a client application</help>
                     <Argument name=""resolvedStatList"" direction=""out"" type=""StatManager.ResolvedStatList"">
                        <help>The list of resolved stat engine paths</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""GetAggregatedStatList"">
                     <help>Get the aggregated stat descriptions for stat engine path resolution by a client application</help>
                     <Argument name=""aggregatedStatList"" direction=""out"" type=""StatManager.AggregatedStatList"">
                        <help>The list of aggregated stat descriptions for stat engine path resolution by a client application</help>
                     </Argument>
                </Method2>
                
                <Method2 name=""GetAggregatedStatInfoList"">
                     <help>Get the aggregated stat descriptions with array support for stat engine path resolution by a client application</help>
                     <Argument name=""aggregatedStatInfoList"" direction=""out"" type=""StatManager.AggregatedStatInfoList"">
                        <help>The list of aggregated stat with array support descriptions for stat engine path resolution by a client application</help>
                     </Argument>
                </Method2>
            
                <Struct name=""PgidRange"" version=""1"">
                    <help>Range of Packet Group IDs from NordaZa hardware</help>
                    <Member name=""firstIndex"" type=""int32"" default=""-1"" version=""1"" >
                        <help>First index of range of Packet Group IDs from NordaZa hardware</help>
                    </Member>
                    <Member name=""lastIndex"" type=""int32"" default=""-1"" version=""1"" >
                        <help>Last index of range of Packet Group IDs from NordaZa hardware</help>
                    </Member>
                </Struct>
            
                <List name=""PgidRangeList"" type=""StatManager.PgidRange"" />
                <List name=""PortList"" type=""string"" /> 
                <Struct name=""StreamInfo"" version=""1"">
            		<help>Describe a stream with PGID and tx/Rx ports</help>                 
                    <Member name=""id"" type=""int32"" default=""-1"" version=""1"" >
                    		<help>Unique ID within a particular port</help>                 
                    </Member>
                    <Member name=""lineRate"" type=""double"" default=""0"" version=""1"" >
                    		<help>Line speed rate frames per second</help>                 
                    </Member>
                    <Member name=""txPort"" type=""string"" default="""" version=""1"" >
                    		<help>Physical Tx port</help>                 
                    </Member>
                    <Member name=""rxPortList"" type=""StatManager.PortList"" default="""" version=""1"" >
                    		<help>List of physical Rx ports used by this stream</help>                 
                    </Member>
                    <Member name=""pgidRangeList"" type=""StatManager.PgidRangeList"" default="""" version=""1""  >
                    		<help>List of PGIDs used by this stream</help>                 
                    </Member>
                </Struct>
                
                <List name=""StreamInfoList"" type=""StatManager.StreamInfo"" />     
            
                <Struct name=""FlowInfo"" version=""1"">
            		<help>Flow name and PGID mapping</help>             
                    <Member name=""pgid"" type=""int32"" default=""-1"" version=""1"" >
            			<help>Packet Group ID</help>         
                     </Member>			
                    <Member name=""name"" type=""string"" default="""" version=""1""  >
            			<help>Flow Name</help>         
                    </Member>			
                </Struct>
            
                <List name=""FlowInfoList"" type=""StatManager.FlowInfo"" /> 
                
                <Method2 name=""SetStreamFlowInfo"">
                     <help>Set stream table and PGID label map for a publisher</help>
                     <Argument name=""publisher"" direction=""in"" type=""string"">
            			<help>Name of the application that is setting the stream info</help>         
                     </Argument>			
                     <Argument name=""streamTable"" direction=""in"" type=""StatManager.StreamInfoList"">
            			<help>List of streams</help>         
                     </Argument>			
                     <Argument name=""flowTable"" direction=""in"" type=""StatManager.FlowInfoList"">>
            			<help>List of flows</help>         
                     </Argument>			                  
                </Method2>
            
                <Method2 name=""RegisterStatPublisher"">
                     <help>Add a remote StatPublisher</help>
                     <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of a remote StatPublisher to register</help>
                     </Argument>
                </Method2>
            
                <Method2 name=""DeregisterStatPublisher"">
                     <help>Remove a remote StatPublisher</help>
                     <Argument name=""name"" direction=""in"" type=""string"">
                         <help>The name of a remote StatPublisher to deregister</help>
                     </Argument>
                </Method2>
            
                <Method2 name=""UpdateStatCatalog"">
                     <help>Notify StatManager that particular StatPublisher has finished the catalog updating</help>
                     <Argument name=""eventId"" direction=""in"" type=""int32"">
                         <help>Event ID that has been sent out by StatManager to request the StatCatalog updating or a negative vlaue indicates the application ahs updated the StatCatalog spontaniously</help>
                     </Argument>
            	     <Argument name=""publisher"" direction=""in"" type=""string"">
                         <help>name of the paplication that has updated the StatCatalog</help>
                     </Argument>
                     <Argument name=""success"" direction=""in"" type=""bool"">         
                         <help>Whether the updating is successful</help>
                     </Argument>
                </Method2>
            
                <Method2 name=""ResolveAggregatedStat"">
                     <help>Resolve StatEngine paths for a aggregated stat</help>
                     <Argument name=""eventId"" direction=""in"" type=""int32"">    
            			<help>The event ID originally sent by Statmanager to resolve this StatEngine path</help>             
                     </Argument>			
                     <Argument name=""publisher"" direction=""in"" type=""string"">
            			<help>The name of the StatPublisher that has resolved this stat</help>             
                     </Argument>			
                     <Argument name=""resolvedStat"" direction=""in"" type=""StatManager.ResolvedStat"">>
            			<help>The resolved StatEngine paths</help>             
                     </Argument>			         
                </Method2>
            
                <Event name=""CatalogUpdateEvent"">
            	    <help>Event to request applications to populate StatCatalog</help>	    
            		<Argument name=""id"" type=""int32"">        
            	         <help>Event ID used by applciation to send out completion notification</help>	
                    </Argument>	         
                    <Argument name=""publisher"" type=""string""> 
            	         <help>Name of the StatPublisher that will be responsible to publish the catalog</help>	        
                    </Argument>	         
                </Event>
            
                <Event name=""PathResolutionEvent"">>        
                     <help>Event to request applications to resolve StatEngine paths</help>			
            		<Argument name=""id"" type=""int32"">        
            	         <help>Event ID used by applciation to send out completion notification</help>			
                    </Argument>	         
            	    <Argument name=""publisher"" type=""string""> 	    
            	         <help>Name of the StatPublisher that will be responsible to resolve the path</help>	        	    
                    </Argument>	         
                    <Argument name=""aggregatedStat"" type=""StatManager.AggregatedStatInfo"">   
            	         <help>The stat that needs to be resolved. It includes StatPec and StatFilterGroup information</help>	        	                 
                    </Argument>	         
                </Event>
            
                <Method2 name=""ConfigBuildInPublisher"">
                     <help>Configure build in StatPublisher</help>
                     <Argument name=""name"" direction=""in"" type=""string"">
            	         <help>The name of the buildin StatPublisher</help>	        	                          
                     </Argument>	         
                     <Argument name=""enable"" direction=""in"" type=""bool"">
            	         <help>Enable or Disable request</help>	        
                     </Argument>	         	                                   
                </Method2>
            
                <Event name=""LogStatsEvent"">
            	    <help>Event sent to StatViewer to log stats</help>	        	                                          		        
                    <Argument name=""name"" type=""string""> 	    
            	         <help>The name of the StatView</help>	        	                                  
                    </Argument>	         
                    <Argument name=""statSetList"" type=""StatConsumer.StatSetList"">     
            	         <help>A list of stat value updates and changes</help>	
                    </Argument>	                 	                                          
                </Event>
            
                <Event name=""ClearStatsEvent"">
            	    <help>Event sent to StatViewer to clear stats</help>	        	                                          		        
                    <Argument name=""name"" type=""string""> 	    
            	         <help>The name of the StatView</help>	        	                                  
                    </Argument>	         
                </Event>
            
                <Event name=""CatalogChangeEvent"">
            	    <help>Event to noftify clients that StatCatalog has been modified</help>	        	                                          		    
            		<Argument name=""id"" type=""int32"">       
            	         <help>Event ID used by appilcation to track the changing</help>	        	                                          		
                    </Argument>	         
                </Event>
            
                <Enum name=""eViewChangeActionEnum"">
                    <help>Enumeration of view change actions</help>
                    <Choices>
                        <Choice symbol=""kAdd"" value=""0""/>
                        <Choice symbol=""kRemove"" value=""1""/>
                        <Choice symbol=""kEnable"" value=""2""/>
                        <Choice symbol=""kDisable"" value=""3""/>
                        <Choice symbol=""kUpdate"" value=""4""/>                        
                    </Choices>
                </Enum>
            
                <Struct name=""ViewChange"" version=""1"">
                    <help>Change to a StatView</help>
                    <Member name=""caption"" type=""string"" default="""" version=""1"" >
                        <help>StatView caption</help>
                    </Member>
                    <Member name=""action"" type=""int32"" default=""0""  version=""1""  >
                        <help>StatView change action</help>
                    </Member>
                </Struct>
                
                <List name=""ViewChangeList"" type=""StatManager.ViewChange"" />
            
                <Method2 name=""CommitViewChange"">
                     <help>Notify StatManager that particular StatPublisher has modified StatView list</help>
            		<Argument name=""changeList"" type=""StatManager.ViewChangeList"">       
            	         <help>A list of StatView change actions</help>	        	                                          		
                    </Argument>	         
                </Method2>
            
                <Event name=""ViewChangeEvent"">
            	    <help>Event to noftify clients that StatView list has been modified</help>	        	                                          		    
            		<Argument name=""id"" type=""int32"">       
            	         <help>Event ID used by appilcation to track the changing</help>	        	                                          		
                    </Argument>	         
            		<Argument name=""changeList"" type=""StatManager.ViewChangeList"">       
            	         <help>A list of StatView change actions</help>	        	                                          		
                    </Argument>	         
                </Event>
            
            </Node>
        ";
    
        /// <summary>
        /// Typed view over the statCatalog node-list property. It adds no storage of its own: every
        /// member casts or forwards to the PropertyObjectList base, so the base decides ordering,
        /// duplicates and out-of-range behaviour.
        /// </summary>
        public class MAIStatCatalogItemList : PropertyObjectList
        {
            /// <summary>
            /// Passes the statCatalog schema, the StatCatalogItem element type and the owning node
            /// to the base list. The flag value is forwarded unchanged.
            /// </summary>
            public MAIStatCatalogItemList(Schema i_schema, ServerObjectBase i_parent) : 
                    base(i_schema, typeof(StatCatalogItem), false, i_parent)
            {
            }
        
            /// <summary>
            /// Hides the base indexer with a StatCatalogItem-typed one. The getter casts, so an
            /// element of another type stored through the base list raises InvalidCastException
            /// here.
            /// </summary>
            public new StatCatalogItem this[int i_index] 
            { 
                get {
                    return (StatCatalogItem) base[i_index]; 
                    }
                set { 
                    base[i_index] = value; 
                    }
            }
            /// <summary>
            /// Insert, Add, Contains, IndexOf and Remove only narrow the parameter type to
            /// StatCatalogItem. Add returns whatever index the base Add returns.
            /// </summary>
            public void Insert (int i_index, StatCatalogItem i_value) {
                base.Insert(i_index, i_value);
                }
            public int Add (StatCatalogItem i_value) {
                return base.Add(i_value);
                }
            public bool Contains (StatCatalogItem i_value) {
                return base.Contains(i_value);
                }
            public int IndexOf (StatCatalogItem i_value) {
                return base.IndexOf(i_value);
                }
            public void Remove (StatCatalogItem i_value) {
                base.Remove(i_value);
                }
            }
        /// <summary>
        /// Backing list for the statCatalog property. The instance constructor assigns it and
        /// Dispose releases it.
        /// </summary>
        protected MAIStatCatalogItemList m_statCatalog = null;
        
        /// <summary>
        /// Raised synchronously from the statViewer setter, before the new value is stored, with
        /// the old and new viewer.
        /// </summary>
        public event ValueChangeHandler EventStatViewerChanging;
    
        /// <summary>
        /// Raised through ExecContext.CurrentContext.ProcessEvent after the new viewer is stored,
        /// so it fires only once the change has taken effect.
        /// </summary>
        public event ValueChangeHandler EventStatViewerChanged;
    
        /// <summary>
        /// Holds the single StatViewer child. The statViewer property reads and writes its Value.
        /// </summary>
        protected PropertyObject m_statViewer = null;
        
        /// <summary>
        /// Raised before a dbLogging change is stored, but skipped while
        /// ExecContext.CurrentContext.DisableEvents is true.
        /// </summary>
        public event ValueChangeHandler EventDbLoggingChanging;
    
        /// <summary>
        /// Raised through ProcessEvent after the dbLogging value has been stored.
        /// </summary>
        public event ValueChangeHandler EventDbLoggingChanged;
    
        /// <summary>
        /// Boolean holder for the dbLogging property. The constructor creates it with the schema
        /// entry whose default is 0.
        /// </summary>
        protected PropertyBool m_dbLogging = null;
        
        /// <summary>
        /// Typed view over the statWatchList node-list property, built the same way as
        /// MAIStatCatalogItemList but with StatWatch as the element type.
        /// </summary>
        public class MAIStatWatchList : PropertyObjectList
        {
            public MAIStatWatchList(Schema i_schema, ServerObjectBase i_parent) : 
                    base(i_schema, typeof(StatWatch), false, i_parent)
            {
            }
        
            /// <summary>
            /// The getter casts each element to StatWatch, so a non-StatWatch element raises
            /// InvalidCastException.
            /// </summary>
            public new StatWatch this[int i_index] 
            { 
                get {
                    return (StatWatch) base[i_index]; 
                    }
                set { 
                    base[i_index] = value; 
                    }
            }
            public void Insert (int i_index, StatWatch i_value) {
                base.Insert(i_index, i_value);
                }
            public int Add (StatWatch i_value) {
                return base.Add(i_value);
                }
            public bool Contains (StatWatch i_value) {
                return base.Contains(i_value);
                }
            public int IndexOf (StatWatch i_value) {
                return base.IndexOf(i_value);
                }
            public void Remove (StatWatch i_value) {
                base.Remove(i_value);
                }
            }
        /// <summary>
        /// Backing list for the statWatchList property. The constructor assigns it and Dispose
        /// releases it.
        /// </summary>
        protected MAIStatWatchList m_statWatchList = null;
        
        /// <summary>
        /// Mirrors the schema List StatPathList of strings. Its elements live in the base class's
        /// m_list, and each member below acts on m_list directly.
        /// </summary>
        public class StatPathList : Udt1List
        {
            /// <summary>
            /// Reports string as the element type, matching type="string" in the schema's
            /// StatPathList declaration.
            /// </summary>
            public override Type ElementType {
                get {
                    return typeof(string);
                    }
                }
        
            /// <summary>
            /// The getter casts from m_list, so a non-string element raises InvalidCastException.
            /// The setter stores the value without checking it.
            /// </summary>
            public string this[int i_index] { 
                get { 
                    return (string)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, string i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (string i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (string i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (string i_value) {
                return m_list.IndexOf(i_value);
                }
            /// <summary>
            /// Returns the index that m_list.Add reports for the new element.
            /// </summary>
            public int Add (string i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the ResolvedStat struct: a tag paired with a list of resolved paths.
        /// RegisterStatEnginePaths and ResolveAggregatedStat receive it, and
        /// GetRegisteredStatEnginePaths returns it.
        /// </summary>
        public class ResolvedStat : Udt1Struct
        {
            /// <summary>
            /// Starts as an empty string, matching default="" in the schema.
            /// </summary>
            private string m_tag = "";
            
            public string tag {
                get {
                    return m_tag; 
                    }
                set { 
                    m_tag = value; 
                    }
            }
            /// <summary>
            /// Starts as an empty list rather than null, so reading statPathList on a fresh
            /// instance is safe until a caller assigns null through the setter.
            /// </summary>
            private StatPathList m_statPathList = new StatPathList();
            
            public StatPathList statPathList {
                get {
                    return m_statPathList; 
                    }
                set { 
                    m_statPathList = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors ResolvedStatList. It is the argument type of RegisterStatEnginePaths and the out
        /// type of GetRegisteredStatEnginePaths.
        /// </summary>
        public class ResolvedStatList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(ResolvedStat);
                    }
                }
        
            /// <summary>
            /// Casts each stored element to ResolvedStat on read. The setter replaces the slot
            /// without a type check.
            /// </summary>
            public ResolvedStat this[int i_index] { 
                get { 
                    return (ResolvedStat)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, ResolvedStat i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (ResolvedStat i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (ResolvedStat i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (ResolvedStat i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (ResolvedStat i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the schema List ValueList of strings, used as the choices inside one StatFilter.
        /// </summary>
        public class ValueList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(string);
                    }
                }
        
            public string this[int i_index] { 
                get { 
                    return (string)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, string i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (string i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (string i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (string i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (string i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the StatFilter struct: a filter category name plus the selected values in that
        /// category.
        /// </summary>
        public class StatFilter : Udt1Struct
        {
            private string m_name = "";
            
            public string name {
                get {
                    return m_name; 
                    }
                set { 
                    m_name = value; 
                    }
            }
            /// <summary>
            /// Created empty so that filters built in code can call valueList.Add without
            /// allocating a list first.
            /// </summary>
            private ValueList m_valueList = new ValueList();
            
            public ValueList valueList {
                get {
                    return m_valueList; 
                    }
                set { 
                    m_valueList = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors StatFilterList, the filters member type of both AggregatedStat and
        /// AggregatedStatInfo.
        /// </summary>
        public class StatFilterList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(StatFilter);
                    }
                }
        
            public StatFilter this[int i_index] { 
                get { 
                    return (StatFilter)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, StatFilter i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (StatFilter i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (StatFilter i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (StatFilter i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (StatFilter i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the AggregatedStat struct: a tag, a stat source type, a stat name and filters.
        /// GetAggregatedStatList returns a list of these.
        /// </summary>
        public class AggregatedStat : Udt1Struct
        {
            private string m_tag = "";
            
            public string tag {
                get {
                    return m_tag; 
                    }
                set { 
                    m_tag = value; 
                    }
            }
            private string m_statSourceType = "";
            
            public string statSourceType {
                get {
                    return m_statSourceType; 
                    }
                set { 
                    m_statSourceType = value; 
                    }
            }
            private string m_statName = "";
            
            public string statName {
                get {
                    return m_statName; 
                    }
                set { 
                    m_statName = value; 
                    }
            }
            /// <summary>
            /// Created empty, so a stat with no selected filters carries a list of zero filters
            /// rather than null.
            /// </summary>
            private StatFilterList m_filters = new StatFilterList();
            
            public StatFilterList filters {
                get {
                    return m_filters; 
                    }
                set { 
                    m_filters = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors AggregatedStatList, the out type of GetAggregatedStatList.
        /// </summary>
        public class AggregatedStatList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(AggregatedStat);
                    }
                }
        
            public AggregatedStat this[int i_index] { 
                get { 
                    return (AggregatedStat)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, AggregatedStat i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (AggregatedStat i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (AggregatedStat i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (AggregatedStat i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (AggregatedStat i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the AggregatedStatInfo struct. It holds the AggregatedStat fields plus statType,
        /// index and indexLast, and PathResolutionEvent carries it.
        /// </summary>
        public class AggregatedStatInfo : Udt1Struct
        {
            private string m_tag = "";
            
            public string tag {
                get {
                    return m_tag; 
                    }
                set { 
                    m_tag = value; 
                    }
            }
            private string m_statSourceType = "";
            
            public string statSourceType {
                get {
                    return m_statSourceType; 
                    }
                set { 
                    m_statSourceType = value; 
                    }
            }
            private string m_statName = "";
            
            public string statName {
                get {
                    return m_statName; 
                    }
                set { 
                    m_statName = value; 
                    }
            }
            /// <summary>
            /// Int64, matching the schema's int64 member type. The default of 0 matches
            /// default="0".
            /// </summary>
            private Int64 m_statType = 0;
            
            public Int64 statType {
                get {
                    return m_statType; 
                    }
                set { 
                    m_statType = value; 
                    }
            }
            /// <summary>
            /// index and indexLast bound a range of array elements, per the schema's help text.
            /// Both start at 0.
            /// </summary>
            private Int64 m_index = 0;
            
            public Int64 index {
                get {
                    return m_index; 
                    }
                set { 
                    m_index = value; 
                    }
            }
            private Int64 m_indexLast = 0;
            
            public Int64 indexLast {
                get {
                    return m_indexLast; 
                    }
                set { 
                    m_indexLast = value; 
                    }
            }
            private StatFilterList m_filters = new StatFilterList();
            
            public StatFilterList filters {
                get {
                    return m_filters; 
                    }
                set {
                    m_filters = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors AggregatedStatInfoList, the out type of GetAggregatedStatInfoList.
        /// </summary>
        public class AggregatedStatInfoList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(AggregatedStatInfo);
                    }
                }
        
            public AggregatedStatInfo this[int i_index] { 
                get { 
                    return (AggregatedStatInfo)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, AggregatedStatInfo i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (AggregatedStatInfo i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (AggregatedStatInfo i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (AggregatedStatInfo i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (AggregatedStatInfo i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the PgidRange struct, a first and last index pair.
        /// </summary>
        public class PgidRange : Udt1Struct
        {
            /// <summary>
            /// Both bounds start at -1, matching default="-1" in the schema, so a range that has
            /// not been filled in reads as -1 to -1 rather than 0 to 0.
            /// </summary>
            private Int32 m_firstIndex = -1;
            
            public Int32 firstIndex {
                get {
                    return m_firstIndex; 
                    }
                set { 
                    m_firstIndex = value; 
                    }
            }
            private Int32 m_lastIndex = -1;
            
            public Int32 lastIndex {
                get {
                    return m_lastIndex; 
                    }
                set { 
                    m_lastIndex = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors PgidRangeList, the pgidRangeList member type of StreamInfo.
        /// </summary>
        public class PgidRangeList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(PgidRange);
                    }
                }
        
            public PgidRange this[int i_index] { 
                get { 
                    return (PgidRange)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, PgidRange i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (PgidRange i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (PgidRange i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (PgidRange i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (PgidRange i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the schema List PortList of strings, used for StreamInfo.rxPortList.
        /// </summary>
        public class PortList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(string);
                    }
                }
        
            public string this[int i_index] { 
                get { 
                    return (string)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, string i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (string i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (string i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (string i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (string i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the StreamInfo struct that SetStreamFlowInfo receives in its streamTable
        /// argument.
        /// </summary>
        public class StreamInfo : Udt1Struct
        {
            /// <summary>
            /// Starts at -1, matching the schema default.
            /// </summary>
            private Int32 m_id = -1;
            
            public Int32 id {
                get {
                    return m_id; 
                    }
                set { 
                    m_id = value; 
                    }
            }
            /// <summary>
            /// A double starting at 0, matching the schema's double member with default="0".
            /// </summary>
            private double m_lineRate = 0;
            
            public double lineRate {
                get {
                    return m_lineRate; 
                    }
                set { 
                    m_lineRate = value; 
                    }
            }
            private string m_txPort = "";
            
            public string txPort {
                get {
                    return m_txPort; 
                    }
                set { 
                    m_txPort = value; 
                    }
            }
            /// <summary>
            /// Both nested lists start empty so a new StreamInfo can be filled with Add calls
            /// directly.
            /// </summary>
            private PortList m_rxPortList = new PortList();
            
            public PortList rxPortList {
                get {
                    return m_rxPortList; 
                    }
                set { 
                    m_rxPortList = value; 
                    }
            }
            private PgidRangeList m_pgidRangeList = new PgidRangeList();
            
            public PgidRangeList pgidRangeList {
                get {
                    return m_pgidRangeList; 
                    }
                set { 
                    m_pgidRangeList = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors StreamInfoList, the second argument type of SetStreamFlowInfo.
        /// </summary>
        public class StreamInfoList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(StreamInfo);
                    }
                }
        
            public StreamInfo this[int i_index] { 
                get { 
                    return (StreamInfo)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, StreamInfo i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (StreamInfo i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (StreamInfo i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (StreamInfo i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (StreamInfo i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Mirrors the FlowInfo struct, which pairs a pgid with a name. Its pgid defaults to -1.
        /// </summary>
        public class FlowInfo : Udt1Struct
        {
            private Int32 m_pgid = -1;
            
            public Int32 pgid {
                get {
                    return m_pgid; 
                    }
                set { 
                    m_pgid = value; 
                    }
            }
            private string m_name = "";
            
            public string name {
                get {
                    return m_name; 
                    }
                set { 
                    m_name = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors FlowInfoList, the third argument type of SetStreamFlowInfo.
        /// </summary>
        public class FlowInfoList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(FlowInfo);
                    }
                }
        
            public FlowInfo this[int i_index] { 
                get { 
                    return (FlowInfo)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, FlowInfo i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (FlowInfo i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (FlowInfo i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (FlowInfo i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (FlowInfo i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// Values 0 to 4 match the Choice values in the schema's eViewChangeActionEnum. Renumbering
        /// one side alone would change what a stored ViewChange.action means.
        /// </summary>
        public enum eViewChangeActionEnum
        {
            kAdd = 0,
            kRemove = 1,
            kEnable = 2,
            kDisable = 3,
            kUpdate = 4
        }
        
        /// <summary>
        /// Mirrors the ViewChange struct: a view caption and an action code.
        /// </summary>
        public class ViewChange : Udt1Struct
        {
            private string m_caption = "";
            
            public string caption {
                get {
                    return m_caption; 
                    }
                set { 
                    m_caption = value; 
                    }
            }
            /// <summary>
            /// Stored as Int32 rather than the enum, so callers cast. For example,
            /// (int)eViewChangeActionEnum.kRemove stores 1, and casting 1 back gives kRemove. The
            /// default of 0 corresponds to kAdd.
            /// </summary>
            private Int32 m_action = 0;
            
            public Int32 action {
                get {
                    return m_action; 
                    }
                set { 
                    m_action = value; 
                    }
            }
            }
        
        /// <summary>
        /// Mirrors ViewChangeList, carried by CommitViewChange and ViewChangeEvent.
        /// </summary>
        public class ViewChangeList : Udt1List
        {
            public override Type ElementType {
                get {
                    return typeof(ViewChange);
                    }
                }
        
            public ViewChange this[int i_index] { 
                get { 
                    return (ViewChange)m_list[i_index]; 
                    }
                set { 
                    m_list[i_index] = value; 
                    }
                }
            public void Insert (int i_index, ViewChange i_value) {
                m_list.Insert(i_index, i_value);
                }
            public void Remove (ViewChange i_value) {
                m_list.Remove(i_value);
                }
            public bool Contains (ViewChange i_value) {
                return m_list.Contains(i_value);
                }
            public int IndexOf (ViewChange i_value) {
                return m_list.IndexOf(i_value);
                }
            public int Add (ViewChange i_value) {
                return m_list.Add(i_value);
                }
            }
        
        /// <summary>
        /// The parsed schema for this node, shared by every instance. The static constructor builds
        /// it, and the instance constructor reads property schemas from it.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema;
        
        /// <summary>
        /// Maps method fingerprint strings to XRemoteMethod entries. It is filled only in the
        /// static constructor and read by both GetRemoteMethod overloads.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        
        /// <summary>
        /// One event object per instance. Callers raise it with CatalogUpdateEvent.Invoke, and
        /// EventMatcher routes incoming CatalogUpdateEvent messages to the same object.
        /// </summary>
        public CatalogUpdateEventEvent CatalogUpdateEvent = 
                new CatalogUpdateEventEvent();
        
        /// <summary>
        /// Typed front end for the schema event CatalogUpdateEvent, with arguments id and
        /// publisher.
        /// </summary>
        public class CatalogUpdateEventEvent : XProtocolEvent
        {
            /// <summary>
            /// Packs the arguments into an object array in the schema's argument order, id first
            /// and then publisher. XPChannel.EmitEvent receives them by position, so reordering
            /// here would swap them on the wire.
            /// </summary>
            public void Invoke (int i_id, string i_publisher) {
                object [] args = new object[2] {
                        i_id, i_publisher
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Per-instance event object for PathResolutionEvent.
        /// </summary>
        public PathResolutionEventEvent PathResolutionEvent = 
                new PathResolutionEventEvent();
        
        public class PathResolutionEventEvent : XProtocolEvent
        {
            /// <summary>
            /// Packs id, publisher and the AggregatedStatInfo in schema order before emitting.
            /// </summary>
            public void Invoke (int i_id, string i_publisher, AggregatedStatInfo i_aggregatedStat) {
                object [] args = new object[3] {
                        i_id, i_publisher, i_aggregatedStat
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Per-instance event object for LogStatsEvent.
        /// </summary>
        public LogStatsEventEvent LogStatsEvent = 
                new LogStatsEventEvent();
        
        public class LogStatsEventEvent : XProtocolEvent
        {
            /// <summary>
            /// The stat set list type comes from StatConsumerSkeleton, matching the schema's
            /// StatConsumer.StatSetList argument. Arguments are packed as name, then list.
            /// </summary>
            public void Invoke (string i_name, StatConsumerSkeleton.StatSetList i_statSetList) {
                object [] args = new object[2] {
                        i_name, i_statSetList
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Per-instance event object for ClearStatsEvent, which carries only a view name.
        /// </summary>
        public ClearStatsEventEvent ClearStatsEvent = 
                new ClearStatsEventEvent();
        
        public class ClearStatsEventEvent : XProtocolEvent
        {
            public void Invoke (string i_name) {
                object [] args = new object[1] {
                        i_name
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Per-instance event object for CatalogChangeEvent, which carries only an id.
        /// </summary>
        public CatalogChangeEventEvent CatalogChangeEvent = 
                new CatalogChangeEventEvent();
        
        public class CatalogChangeEventEvent : XProtocolEvent
        {
            public void Invoke (int i_id) {
                object [] args = new object[1] {
                        i_id
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Per-instance event object for ViewChangeEvent.
        /// </summary>
        public ViewChangeEventEvent ViewChangeEvent = 
                new ViewChangeEventEvent();
        
        public class ViewChangeEventEvent : XProtocolEvent
        {
            /// <summary>
            /// Emits id first, then the change list, following the Argument order in the schema's
            /// ViewChangeEvent.
            /// </summary>
            public void Invoke (int i_id, ViewChangeList i_changeList) {
                object [] args = new object[2] {
                        i_id, i_changeList
                        };
                XPChannel.EmitEvent(this, args);
                }
        }
        
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. This
        /// guarantees that ms_metaSchema exists when the instance constructor asks it for the
        /// property map.
        /// </summary>
        static StatManagerSkeleton()
        {
            // Parses kMetaSchema with TreeNode's schema as the base, matching baseType="TreeNode"
            // in the XML.
            ms_metaSchema = new valdelin.scs.SchemaNode(
                    kMetaSchema,
                    TreeNodeSkeleton.ms_metaSchema);
            ms_Methods = null;
            // Clone gives a shallow copy of TreeNode's table. Adding entries here therefore leaves
            // the base table unchanged, while the inherited XRemoteMethod entries are shared
            // objects. Hashtable.Add throws on a duplicate key, so a fingerprint already in the
            // base table would make this type fail to initialise.
            ms_Methods = (Hashtable)TreeNodeSkeleton.ms_Methods.Clone();
            // Each key is the method name followed by one segment per argument: direction in or
            // out, an underscore, then the schema type. ElapsedTime has one out int64 argument, so
            // its key is ElapsedTime/out_int64, and CommitCatalog has none, so its key is the bare
            // name.
            ms_Methods.Add("ElapsedTime/out_int64", 
                    new XRemoteMethod("ElapsedTime/out_int64", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ElapsedTime_1)));
            ms_Methods.Add("CommitCatalog", 
                    new XRemoteMethod("CommitCatalog", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_CommitCatalog_2)));
            ms_Methods.Add("RegisterStatEnginePaths/in_StatManager.ResolvedStatList", 
                    new XRemoteMethod("RegisterStatEnginePaths/in_StatManager.ResolvedStatList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_RegisterStatEnginePaths_3)));
            ms_Methods.Add("GetRegisteredStatEnginePaths/out_StatManager.ResolvedStatList", 
                    new XRemoteMethod("GetRegisteredStatEnginePaths/out_StatManager.ResolvedStatList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_GetRegisteredStatEnginePaths_4)));
            ms_Methods.Add("GetAggregatedStatList/out_StatManager.AggregatedStatList", 
                    new XRemoteMethod("GetAggregatedStatList/out_StatManager.AggregatedStatList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_GetAggregatedStatList_5)));
            ms_Methods.Add("GetAggregatedStatInfoList/out_StatManager.AggregatedStatInfoList", 
                    new XRemoteMethod("GetAggregatedStatInfoList/out_StatManager.AggregatedStatInfoList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_GetAggregatedStatInfoList_6)));
            // Example of the key format with three arguments: in string, in
            // StatManager.StreamInfoList and in StatManager.FlowInfoList, in schema order. A
            // request must present exactly this string for GetRemoteMethod to find the handler.
            ms_Methods.Add("SetStreamFlowInfo/in_string/in_StatManager.StreamInfoList/in_StatManager.FlowInfoList", 
                    new XRemoteMethod("SetStreamFlowInfo/in_string/in_StatManager.StreamInfoList/in_StatManager.FlowInfoList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_SetStreamFlowInfo_7)));
            ms_Methods.Add("RegisterStatPublisher/in_string", 
                    new XRemoteMethod("RegisterStatPublisher/in_string", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_RegisterStatPublisher_8)));
            ms_Methods.Add("DeregisterStatPublisher/in_string", 
                    new XRemoteMethod("DeregisterStatPublisher/in_string", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_DeregisterStatPublisher_9)));
            // UpdateStatCatalog's key lists int32, string and bool, which is the order
            // Xml_UpdateStatCatalog_10 reads them by position.
            ms_Methods.Add("UpdateStatCatalog/in_int32/in_string/in_bool", 
                    new XRemoteMethod("UpdateStatCatalog/in_int32/in_string/in_bool", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_UpdateStatCatalog_10)));
            ms_Methods.Add("ResolveAggregatedStat/in_int32/in_string/in_StatManager.ResolvedStat", 
                    new XRemoteMethod("ResolveAggregatedStat/in_int32/in_string/in_StatManager.ResolvedStat", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ResolveAggregatedStat_11)));
            ms_Methods.Add("ConfigBuildInPublisher/in_string/in_bool", 
                    new XRemoteMethod("ConfigBuildInPublisher/in_string/in_bool", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_ConfigBuildInPublisher_12)));
            ms_Methods.Add("CommitViewChange/in_StatManager.ViewChangeList", 
                    new XRemoteMethod("CommitViewChange/in_StatManager.ViewChangeList", 
                    XRemoteMethod.eMethodType.kDefault,
                    new XRemoteMethod.XRemoteMethodHandler(Xml_CommitViewChange_13)));
            }
        
        /// <summary>
        /// Handler for ElapsedTime. It takes no arguments, fills one long out value through the
        /// subclass, and returns that value as the response's return value.
        /// </summary>
        private static void Xml_ElapsedTime_1(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            long o_elapsedTime;
            // The Lock on i_object is disposed when the using block ends, even if the _impl call
            // throws. Argument reading, the call and the response therefore all happen inside its
            // scope.
            using (Lock lock_i_object = new Lock(i_object)) {
                // Every handler here calls ReleaseArgs only after its last GetArg. Keep that order
                // when adding an argument.
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).ElapsedTime_impl(out o_elapsedTime);
                // Response building starts only after the _impl call returns, so if that call
                // throws, this method sends no response.
                i_context.BeginResponse();
                // Adds the out value as the response's return value. Methods without out arguments
                // skip this step and send an empty response.
                i_context.AddRetval(o_elapsedTime);
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for CommitCatalog. There are no arguments and no return value, so it only calls
        /// the subclass and sends an empty response.
        /// </summary>
        private static void Xml_CommitCatalog_2(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using (Lock lock_i_object = new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).CommitCatalog_impl();
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for RegisterStatEnginePaths. Argument 0 is read as a ResolvedStatList and passed
        /// to the subclass.
        /// </summary>
        private static void Xml_RegisterStatEnginePaths_3(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            ResolvedStatList i_resolvedStatList;
            using (Lock lock_i_object = new Lock(i_object)) {
                // The cast assumes GetArg returns an object of the requested type for position 0,
                // which matches the in_StatManager.ResolvedStatList segment of this method's
                // fingerprint.
                i_resolvedStatList = (ResolvedStatList)i_context.GetArg(typeof(ResolvedStatList), 0);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).RegisterStatEnginePaths_impl(i_resolvedStatList);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for GetRegisteredStatEnginePaths. The subclass assigns the out list, and that
        /// list becomes the return value.
        /// </summary>
        private static void Xml_GetRegisteredStatEnginePaths_4(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            ResolvedStatList o_resolvedStatList;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).GetRegisteredStatEnginePaths_impl(out o_resolvedStatList);
                i_context.BeginResponse();
                i_context.AddRetval(o_resolvedStatList);
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for GetAggregatedStatList, following the same out-value pattern with
        /// AggregatedStatList.
        /// </summary>
        private static void Xml_GetAggregatedStatList_5(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            AggregatedStatList o_aggregatedStatList;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).GetAggregatedStatList_impl(out o_aggregatedStatList);
                i_context.BeginResponse();
                i_context.AddRetval(o_aggregatedStatList);
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for GetAggregatedStatInfoList, following the same out-value pattern with
        /// AggregatedStatInfoList.
        /// </summary>
        private static void Xml_GetAggregatedStatInfoList_6(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            AggregatedStatInfoList o_aggregatedStatInfoList;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).GetAggregatedStatInfoList_impl(out o_aggregatedStatInfoList);
                i_context.BeginResponse();
                i_context.AddRetval(o_aggregatedStatInfoList);
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for SetStreamFlowInfo. It reads three positional arguments and passes them to
        /// the subclass in the same order.
        /// </summary>
        private static void Xml_SetStreamFlowInfo_7(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string i_publisher;
            StreamInfoList i_streamTable;
            FlowInfoList i_flowTable;
            using (Lock lock_i_object = new Lock(i_object)) {
                // Positions 0, 1 and 2 correspond to publisher, streamTable and flowTable in the
                // fingerprint. Reading with a different index or type would misassign or fail the
                // casts.
                i_publisher = (string)i_context.GetArg(typeof(string), 0);
                i_streamTable = (StreamInfoList)i_context.GetArg(typeof(StreamInfoList), 1);
                i_flowTable = (FlowInfoList)i_context.GetArg(typeof(FlowInfoList), 2);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).SetStreamFlowInfo_impl(i_publisher, i_streamTable, i_flowTable);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for RegisterStatPublisher, with a single string argument at position 0.
        /// </summary>
        private static void Xml_RegisterStatPublisher_8(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string i_name;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_name = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).RegisterStatPublisher_impl(i_name);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for DeregisterStatPublisher, built like RegisterStatPublisher's handler.
        /// </summary>
        private static void Xml_DeregisterStatPublisher_9(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string i_name;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_name = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).DeregisterStatPublisher_impl(i_name);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for UpdateStatCatalog. Per the schema help, a negative eventId marks a catalog
        /// update that no CatalogUpdateEvent requested. This handler forwards the value unchanged.
        /// </summary>
        private static void Xml_UpdateStatCatalog_10(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            int i_eventId;
            string i_publisher;
            bool i_success;
            using (Lock lock_i_object = new Lock(i_object)) {
                // The int and bool casts unbox the results of GetArg. If GetArg returned null
                // here, the unboxing would throw NullReferenceException before ReleaseArgs runs.
                i_eventId = (int)i_context.GetArg(typeof(int), 0);
                i_publisher = (string)i_context.GetArg(typeof(string), 1);
                i_success = (bool)i_context.GetArg(typeof(bool), 2);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).UpdateStatCatalog_impl(i_eventId, i_publisher, i_success);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for ResolveAggregatedStat. It reads eventId, publisher and a ResolvedStat at
        /// positions 0 to 2.
        /// </summary>
        private static void Xml_ResolveAggregatedStat_11(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            int i_eventId;
            string i_publisher;
            ResolvedStat i_resolvedStat;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_eventId = (int)i_context.GetArg(typeof(int), 0);
                i_publisher = (string)i_context.GetArg(typeof(string), 1);
                i_resolvedStat = (ResolvedStat)i_context.GetArg(typeof(ResolvedStat), 2);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).ResolveAggregatedStat_impl(i_eventId, i_publisher, i_resolvedStat);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for ConfigBuildInPublisher. It reads a name at position 0 and an enable flag at
        /// position 1.
        /// </summary>
        private static void Xml_ConfigBuildInPublisher_12(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string i_name;
            bool i_enable;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_name = (string)i_context.GetArg(typeof(string), 0);
                i_enable = (bool)i_context.GetArg(typeof(bool), 1);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).ConfigBuildInPublisher_impl(i_name, i_enable);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Handler for CommitViewChange. It reads the ViewChangeList at position 0.
        /// </summary>
        private static void Xml_CommitViewChange_13(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            ViewChangeList i_changeList;
            using (Lock lock_i_object = new Lock(i_object)) {
                i_changeList = (ViewChangeList)i_context.GetArg(typeof(ViewChangeList), 0);
                i_context.ReleaseArgs();
                ((StatManagerSkeleton)i_object).CommitViewChange_impl(i_changeList);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
                }
            }
        
        /// <summary>
        /// Disposes the base node first, then the four property holders created in the constructor.
        /// The m_disposed check keeps a repeated call from disposing them again, as long as the
        /// base marks the object disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!this.m_disposed) {
                base.Dispose();
                this.m_statCatalog.Dispose();
                this.m_statViewer.Dispose();
                this.m_dbLogging.Dispose();
                this.m_statWatchList.Dispose();
                }
            }
        
        /// <summary>
        /// Creates the four property holders from the parsed schema. Each one receives this node as
        /// its owner.
        /// </summary>
        public StatManagerSkeleton()
        {
            // Property schemas are keyed by their <name> values in kMetaSchema. A key missing from
            // the map would yield null from the SortedList indexer, and that null would be passed
            // on as the schema.
            SortedList propertySchemas = ms_metaSchema.GetPropertyMap();
            m_statCatalog = new MAIStatCatalogItemList((Schema)propertySchemas["statCatalog"], this);
            m_statViewer = new PropertyObject ((Schema)propertySchemas["statViewer"], new StatViewer(), this);
            // The PropertyBool receives the dbLogging schema, whose XML default is 0. Its first
            // argument is passed as written.
            m_dbLogging = new PropertyBool(0, (Schema)propertySchemas["dbLogging"], this);
            m_statWatchList = new MAIStatWatchList((Schema)propertySchemas["statWatchList"], this);
            }
        
        /// <summary>
        /// Returns the shared static schema, so every instance reports the same schema object.
        /// </summary>
        public override SchemaNode schema {
            get {
                return ms_metaSchema;
                }
            }
        
        /// <summary>
        /// Exposes the typed catalog list itself rather than a copy, so changes made through it act
        /// on the node's property.
        /// </summary>
        [SerializableProperty]
        public MAIStatCatalogItemList statCatalog {
            get { return m_statCatalog; }
            }
        
        /// <summary>
        /// Reads and writes the single StatViewer child held in m_statViewer.
        /// </summary>
        [SerializableProperty]
        public StatViewer statViewer {
            get {
                // Casts the stored value to StatViewer, which throws InvalidCastException if
                // something else was stored through m_statViewer.
                return ((StatViewer)m_statViewer.Value);
                }
            set {
                ServerObjectBase oldv = m_statViewer.Value;
                // Object.Equals returns true for two nulls or for equal objects, so assigning the
                // current viewer again returns here and raises no events.
                if (Object.Equals(oldv, value))
                    return;
                // Unlike the dbLogging setter, this Changing notification does not check
                // DisableEvents. It names the property with the literal string statViewer.
                if (EventStatViewerChanging != null)
                {
                    EventStatViewerChanging(this, new ValueChangeEvent("statViewer", oldv, value));
                }
                // The value is stored between the two notifications, so Changing handlers see the
                // old value and Changed handlers see the new one.
                m_statViewer.Value = value;
                if (EventStatViewerChanged != null)
                {
                    // The Changed notification goes through the current ExecContext rather than
                    // being invoked directly. The event arguments use the holder's Name.
                    ExecContext.CurrentContext.ProcessEvent(
                            EventStatViewerChanged, 
                            this, 
                            new ValueChangeEvent(m_statViewer.Name, oldv, value));
                    }
                }
            }
        
        /// <summary>
        /// Boolean property backed by m_dbLogging.v.
        /// </summary>
        [SerializableProperty]
        public bool dbLogging {
            get {
                return m_dbLogging.v;
                }
            set {
                // The old value is boxed into object so Object.Equals can compare it with the
                // boxed new value. For example, setting true when v is already true returns early
                // with no notifications.
                object oldv = m_dbLogging.v;
                if (Object.Equals(oldv, value))
                    return;
                if (EventDbLoggingChanging != null)
                {
                    // While DisableEvents is set on the current context, only this pre-change
                    // notification is suppressed. The store and the Changed path below still run.
                    if (!ExecContext.CurrentContext.DisableEvents)
                    {
                        EventDbLoggingChanging(this, new ValueChangeEvent(m_dbLogging.Name, oldv, value));
                        }
                    }
                // The store happens after the Changing notification, so a handler reading
                // dbLogging during Changing still sees the old value.
                m_dbLogging.v = value;
                if (EventDbLoggingChanged != null)
                {
                    ExecContext.CurrentContext.ProcessEvent(
                            EventDbLoggingChanged, 
                            this, 
                            new ValueChangeEvent(m_dbLogging.Name, oldv, value));
                    }
                }
            }
        
        /// <summary>
        /// Exposes the typed statWatchList itself, not a copy.
        /// </summary>
        [SerializableProperty]
        public MAIStatWatchList statWatchList {
            get { return m_statWatchList; }
            }
        
        /// <summary>
        /// Static lookup into this class's method table by exact fingerprint. The Hashtable indexer
        /// returns null for an unknown key, so an unmatched fingerprint yields null rather than an
        /// exception.
        /// </summary>
        public static new XRemoteMethod GetRemoteMethodStatic (string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
            }
        
        /// <summary>
        /// Instance form of the same lookup, over the same static table, so every
        /// StatManagerSkeleton instance resolves fingerprints identically.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod (string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
            }
        
        /// <summary>
        /// Subclasses implement these methods. Each Xml_ handler calls its method while holding the
        /// Lock on the object and before any response is begun, and for out parameters the value
        /// assigned here becomes the response's return value.
        /// </summary>
        protected abstract void ElapsedTime_impl (out long o_elapsedTime);
        
        protected abstract void CommitCatalog_impl ();
        
        protected abstract void RegisterStatEnginePaths_impl (ResolvedStatList i_resolvedStatList);
        
        /// <summary>
        /// The list assigned to o_resolvedStatList is sent back as the response value of
        /// GetRegisteredStatEnginePaths.
        /// </summary>
        protected abstract void GetRegisteredStatEnginePaths_impl (out ResolvedStatList o_resolvedStatList);
        
        protected abstract void GetAggregatedStatList_impl (out AggregatedStatList o_aggregatedStatList);
        
        protected abstract void GetAggregatedStatInfoList_impl (out AggregatedStatInfoList o_aggregatedStatInfoList);
        
        protected abstract void SetStreamFlowInfo_impl (string i_publisher, StreamInfoList i_streamTable, FlowInfoList i_flowTable);
        
        protected abstract void RegisterStatPublisher_impl (string i_name);
        
        protected abstract void DeregisterStatPublisher_impl (string i_name);
        
        /// <summary>
        /// Receives the arguments exactly as the handler unboxed them, including any negative
        /// eventId.
        /// </summary>
        protected abstract void UpdateStatCatalog_impl (int i_eventId, string i_publisher, bool i_success);
        
        protected abstract void ResolveAggregatedStat_impl (int i_eventId, string i_publisher, ResolvedStat i_resolvedStat);
        
        protected abstract void ConfigBuildInPublisher_impl (string i_name, bool i_enable);
        
        /// <summary>
        /// Each ViewChange in the list carries its action as an Int32 code that matches
        /// eViewChangeActionEnum.
        /// </summary>
        protected abstract void CommitViewChange_impl (ViewChangeList i_changeList);
        
        /// <summary>
        /// Routes an incoming event message by its bare event name, such as CatalogChangeEvent, to
        /// the matching event object's ProcessMessage, and returns true when it handled the
        /// message. Unlike method fingerprints, event fingerprints carry no argument suffixes.
        /// </summary>
        public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
        {
            if(i_context.fingerprint == "CatalogUpdateEvent")
                {
                CatalogUpdateEvent.ProcessMessage(i_context);
                return true;
                }
            if(i_context.fingerprint == "PathResolutionEvent")
                {
                PathResolutionEvent.ProcessMessage(i_context);
                return true;
                }
            if(i_context.fingerprint == "LogStatsEvent")
                {
                LogStatsEvent.ProcessMessage(i_context);
                return true;
                }
            if(i_context.fingerprint == "ClearStatsEvent")
                {
                ClearStatsEvent.ProcessMessage(i_context);
                return true;
                }
            if(i_context.fingerprint == "CatalogChangeEvent")
                {
                CatalogChangeEvent.ProcessMessage(i_context);
                return true;
                }
            if(i_context.fingerprint == "ViewChangeEvent")
                {
                ViewChangeEvent.ProcessMessage(i_context);
                return true;
                }
            // Any name not matched above goes to TreeNode's matcher, which decides the result for
            // inherited or unknown events.
            return base.EventMatcher(i_context);
            }
        
        /// <summary>
        /// Describes this class to the package manager. It lists a version for each struct type
        /// plus StatManager itself, and chains to TreeNode's class info as the parent. Each access
        /// builds a new ArrayList and ClassInfo.
        /// </summary>
        public static new valdelin.ct.PackageManager.ClassInfo _classInfo {
            get { 
                ArrayList udtVersions = new ArrayList ();
                // The eight struct entries and their version 1 match the version="1" attributes on
                // the schema's Struct declarations. List types are not listed individually.
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.ResolvedStat", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.StatFilter", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.AggregatedStat", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.AggregatedStatInfo", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.PgidRange", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.StreamInfo", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.FlowInfo", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager.ViewChange", 1, false));
                udtVersions.Add (new valdelin.ct.PackageManager.UserDefinedTypeVersion ("StatManager", 1, false));
                // Registers the concrete StatManager type under the name StatManager, version 1,
                // with TreeNode's class info as its parent. The remaining arguments are passed as
                // written.
                return new valdelin.ct.PackageManager.ClassInfo(TreeNodeSkeleton._classInfo, typeof(StatManager), "StatManager", 1, false, udtVersions, ""); }
            }
        }
}
