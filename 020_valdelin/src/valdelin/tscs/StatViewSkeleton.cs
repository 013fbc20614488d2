/*
 * Provides the abstract server-side base for stat view tree nodes. An embedded XML schema declares
 * the view's properties and its remotely callable methods. Each property is kept in a schema-typed
 * backing object, and an assignment raises changing and changed notifications. Static setup comes
 * first: the schema text is combined with TreeNodeSkeleton's schema, and the static constructor
 * copies the base method table and adds seven fingerprints. The instance constructor then looks up
 * each property's Schema entry by name in that combined map. A remote call is resolved through
 * GetRemoteMethod to an Xml_ handler, which locks the object, reads the arguments, calls the
 * subclass's _impl method and writes the reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs {
    /// <summary>
    /// Abstract, so a concrete subclass must supply the seven _impl methods, while this class holds
    /// the property state, the events and the request dispatch. The schema's baseType of TreeNode
    /// matches the TreeNodeSkeleton schema passed as the base at the ms_metaSchema initializer.
    /// </summary>
    public abstract class StatViewSkeleton : TreeNode {
#region schema
        /// <summary>
        /// Declares the StatView node type. Each Property element gives a name, display text, a
        /// default and, for some entries, limits: caption length 1 to 5000, frequency 1 to 60,
        /// timeSamples 1 to 32000000, and a statSpecList cap of 10000 entries. The Method2 elements
        /// list the remote operations, and their argument directions and types, in order, form the
        /// fingerprints registered in the static constructor. Every name element must match a key
        /// used in the instance constructor's property map lookup.
        /// </summary>
        public const String kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatView"" baseType=""TreeNode"">
                <help>A container for a group of stats</help>
                <PropertyString permission=""rro"">
                    <name>caption</name>
                    <displayName>Caption</displayName>
                    <category>Appearance</category>
                    <description>Title of the view. The title displays above the chart and on the view's tab.</description>
                    <default>View</default>
                    <minLength>1</minLength>
                    <maxLength>5000</maxLength>
                    <help>Title of the view. The title displays above the chart and on the view's tab.</help>
                </PropertyString>
             
                <PropertyBoolean permission=""rroaue"">
                    <name>enabled</name>
                    <displayName>Enabled</displayName>
                    <category> View</category>  
                    <description>Determines whether the view is displayed or hidden. Use this option to hide views that you do not currently want to see, but do not want to delete. 
            True means that StatViewer will display this view. 
            False means that StatViewer will not display this view. </description>
                    <default>1</default>      
                    <help>Determines whether the view is displayed or hidden. Use this option to hide views that you do not currently want to see, but do not want to delete.</help>
                </PropertyBoolean>
             
                <PropertyBoolean permission=""rroaue"">
                    <name>useCaption</name>
                    <displayName>Use stats captions</displayName>
                    <category> View</category>  
                    <description>Determine how the stat is going to appear in the grid view. </description>
                    <default>1</default>      
                    <help>Determine how the stat is going to appear in the grid view. If useCaption is set to true then in the grid will show up the stat caption, otherwise will show up stat name and stat source type.</help>
                </PropertyBoolean>
                
                <PropertyBoolean permission=""rroaue"">
                    <name>autoColumnWidth</name>
                    <displayName>Auto column width</displayName>
                    <category> View</category>  
                    <description>Determine if the column in the grid view will auto calculate width to fit the caption. </description>
                    <default>1</default>      
                    <help>Determine if the column in the grid view will auto calculate width to fit the caption.</help>
                </PropertyBoolean>
            
                <PropertyString permission=""h"">
                    <name>windowPosition</name>
                    <help>Deprecated</help>
                </PropertyString>
             
                <PropertyBoolean permission=""h"">
                    <name>allowUserEdit</name>
                    <default>1</default>
                    <help>Allow user edit of a stat view</help>
                </PropertyBoolean>
             
                <PropertyDouble permission=""rro"">
                    <name>frequency</name>
                    <displayName>Frequency</displayName>
                    <category>Data Display</category>
                    <description>Interval, in seconds, at which the view is updated with new statistics. Specify intervals from 1 to 60 seconds. Choose a value for this parameter according to the degree of resolution you want to achieve; to acheive a high degree of resolution, choose a shorter interval. To acheive a lower resolution, choose a longer interval.</description>
                    <default>2</default>
                    <min>1</min>
                    <max>60</max>
                    <help>Interval, in seconds, at which the view is updated with new statistics. Specify intervals from 1 to 60 seconds. Choose a value for this parameter according to the degree of resolution you want to achieve; to acheive a high degree of resolution, choose a shorter interval. To acheive a lower resolution, choose a longer interval.</help>
                </PropertyDouble>
            
                <PropertyInt permission=""h"">
            		<name>timeSamples</name>
                    <displayName>Time Samples</displayName>
            		<category>Data</category>
            		<description>Number of time samples buffered into each view. Specify between 1 and 32,000,000 samples.  Increasing the number of time samples increases the amount of RAM required by StatViewer.  Additional time samples are saved in the TestServer data store.</description>  
            		<default>3600</default>
            		<min>1</min>
                    <max>32000000</max>
                    <visible>type==TimeSeries</visible> 
            		<help>Number of time samples buffered into each view. Specify between 1 and 32,000,000 samples.  Increasing the number of time samples increases the amount of RAM required by StatViewer.  Additional time samples are saved in the TestServer data store.</help>  
                </PropertyInt>
             
                <PropertyString permission=""rw"">
                    <name>viewType</name>
                    <displayName>Type</displayName>
                    <category> View</category>
                    <description>The visual display of data, represented as a chart (Line, Bar, Pie, etc) or a grid (rows and columns).</description>  
                    <default>Line</default>
                    <help>The visual display of data, represented as a chart (Line, Bar, Pie, etc) or a grid (rows and columns).</help>  
                </PropertyString>
             
                <PropertyBoolean permission=""rw"">
            		<name>showGridLines</name>
                    <displayName>Show Grid Lines</displayName>
            		<default>1</default>
            		<category>Appearance</category>
                    <description>Enables or disables display of the scale division lines on charts.</description>   
                    <visible>type!=Pie</visible>    
                    <help>Enables or disables display of the scale division lines on charts.</help>   
                </PropertyBoolean>
            
                <PropertyBoolean permission=""h"">
            		<name>grayScale</name>
                    <displayName>Gray Scale</displayName>
            		<default>0</default>
            		<category>Appearance</category>
                    <description></description>   
                    <visible>type!=Grid</visible> 
                    <help>Deprecated</help>   
                </PropertyBoolean>
            
                <PropertyNode nodeType=""ChartXAxis"" permission=""h"">
                    <name>xAxis</name>
                    <displayName>X Axis</displayName>
                    <help>X Axis properties of a chart</help>
                </PropertyNode>
                
                <PropertyNode nodeType=""ChartYAxis"" permission=""h"">
                    <name>yAxis</name>
                    <displayName>Y Axis</displayName>
                    <help>Y Axis properties of a chart</help>
                </PropertyNode>
             
                <PropertyBoolean permission=""h"">
            		<name>legendEnabled</name>
                    <displayName>Enabled</displayName>
            		<category>Legend</category>
                    <description>Determines whether the chart legend is displayed or hidden.
            True means that the legend displays.
            False means that the legend does not display.</description>   
            		<default>1</default>
            		<visible>type!=Grid</visible>
                    <help>Determines whether the chart legend is displayed or hidden.</help>   
                </PropertyBoolean>
                
                <PropertyBoolean permission=""h"">
            		<name>dataLegendEnabled</name>
                    <displayName>Data Legend</displayName>
            		<category>Legend</category>
                    <description>Determines whether the chart data legend is displayed or hidden.
            True means that the data legend displays.
            False means that the data legend does not display.</description>   
            		<default>1</default>
            		<visible>type!=Pie</visible>
            		<help>Determines whether the chart data legend is displayed or hidden.</help> 
                </PropertyBoolean>
             
                <PropertyString permission=""h"">
            		<name>legendPosition</name>
                    <displayName>Position</displayName>
            		<category>Legend</category>
                    <description>Location where the chart legend displays.</description>   
            		<default>Right</default>
            		<visible>type!=Grid</visible>
                    <help>Location where the chart legend displays.</help>    
                </PropertyString>
                
                <PropertyInt permission=""h"">
            		<name>legendSpanPercentage</name>
                    <displayName>Span Percentage</displayName>
            		<category>Legend</category>
                    <description></description>   
            		<default>30</default>
                    <min>0</min>
                    <max>100</max>
            		<visible>type!=Grid</visible>
            		<help>Deprecated</help>  
                </PropertyInt>
             
                <PropertyString permission=""rw"">
            		<name>backgroundColor</name>
                    <displayName>Background Color</displayName>
            		<default>Black</default>
            		<category>Appearance</category>
                    <description>Color used for background of chart. Select a color from the drop-down list.</description>   
            		<visible>type!=Pie</visible>        
                    <help>Color used for background of chart.</help>   
                </PropertyString>
            
                <PropertyString permission=""h"">
            		<name>fontColor</name>
                    <displayName>Font Color</displayName>
            		<default>White</default>
            		<category>Appearance</category>
                    <description>Color used for foreground elements of chart such as the title, scales, scale divisions, and legend text.  Select a color from the drop-down list</description>
                    <visible>type!=Grid</visible> 
                    <help>Color used for foreground elements of chart such as the title, scales, scale divisions, and legend text.</help>
                </PropertyString>
            
                <PropertyBoolean permission=""h"">
            		<name>title</name>
                    <displayName>Show Title</displayName>
            		<default>1</default>
            		<category>Appearance</category>
                    <description></description>   
                    <help>Deprecated</help>  
                </PropertyBoolean>
             
                <PropertyNodeList nodeType=""StatFilterGroup"" permission=""h"">
                    <name>statFilterGroupList</name>
                    <help>List of statFilterGroups for this view</help>  
                </PropertyNodeList>
             
                <PropertyNodeList nodeType=""StatSpec"" permission=""h"">
                    <name>statSpecList</name>
                    <maxListLength>10000</maxListLength>       
                    <help>List of statSpecs for this view</help>  
                </PropertyNodeList>
             
                <PropertyBoolean permission=""h"">
            		<name>swapRowsColumns</name>
            		<category>Data</category>
                    <help>Deprecated</help> 
                </PropertyBoolean>
             
                <PropertyBoolean permission=""h"">
            		<name>matrixConfiguration</name>
            		<category>Data</category>
            		<description></description>   
            		<default>0</default>		
            		<help>Each filter is applied to each statSpec in matrix configuration instead of one-to-one.  
            		The total number of stats will be statFilterList.Count x statSpecList.Count</help>
                </PropertyBoolean>
             
                <PropertyBoolean permission=""h"">
            		<name>publisherLabels</name>
            		<category>Data</category>
            		<description></description> 
            		<default>0</default>				  
            		<help>Whether allow applications to publish the labels displayed in the view</help>
                </PropertyBoolean>
                
                <PropertyBoolean permission=""rw"">
            		<name>threeD</name>
                    <displayName>Enable</displayName>
            		<category>3D</category>
            		<description>Show charts in 3D</description> 
            		<default>0</default>				  
                    <visible>type!=Grid</visible>
                    <help>Show charts in 3D</help>
                </PropertyBoolean>
                
                <PropertyBoolean permission=""rw"">
            		<name>threeDRotate</name>
                    <displayName>Rotate</displayName>
            		<category>3D</category>
            		<description>Rotate charts in 3D</description> 
            		<default>0</default>				  
            		<visible>type!=Grid</visible>
            		<help>Rotate charts in 3D</help>
                </PropertyBoolean>
             
                <PropertyInt permission=""rw"">
            		<name>threeDRotateX</name>
                    <displayName>X Angle</displayName>
            		<category>3D</category>
                    <description>Angle to rotate 3D charts from the X Axis</description>   
            		<default>30</default>
                    <min>0</min>
                    <max>359</max>
            		<visible>type!=Grid</visible>
            		<help>Angle to rotate 3D charts from the X Axis</help>
                </PropertyInt>
                
                <PropertyInt permission=""rw"">
            		<name>threeDRotateY</name>
                    <displayName>Y Angle</displayName>
            		<category>3D</category>
                    <description>Angle to rotate 3D charts from the Y Axis</description>   
            		<default>30</default>
                    <min>0</min>
                    <max>359</max>
            		<visible>type!=Grid</visible>
            		<help>Angle to rotate 3D charts from the Y Axis</help>
                </PropertyInt>
             
                <PropertyNodeList nodeType=""StatAttributeList"" permission=""h"">
                    <help>List of stat attributes, such as color</help>
                    <name>statAttributeListList</name>
                </PropertyNodeList>
                
                <PropertyString permission=""h"">
            		<name>lineStyle</name>
                    <displayName>Line Style</displayName>
            		<category>Appearance</category>
            		<default>Solid</default>
            		<description>The style of each plotted line in a chart (Solid, Dash, Dot, etc)</description>
            		<visible>type==Line</visible>
                    <help>Deprecated</help>
                </PropertyString>
            
                <PropertyNodeList nodeType=""CsvHeaderField"" permission=""h"">
                    <name>csvHeaderFieldList</name>
                    <description>List of name value pairs to be displayed at the top of the csv file.</description>
                    <help>List of name value pairs to be displayed at the top of the csv file.</help>
                </PropertyNodeList>
                
                <PropertyNode nodeType=""CsvRequestOptions"" permission=""h"">
                    <name>csvRequestOptions</name>
                    <description>Use this to specify whether a csv is to be generated for the parent StatView. Other options can be set to specify that column header and various label headers should be created in the csv.</description>
                    <help>Use this to specify whether a csv is to be generated for the parent StatView. Other options can be set to specify that column header and various label headers should be created in the csv.</help>
                </PropertyNode> 
                
                <PropertyBoolean permission=""h"">
            		<name>visible</name>
            		<category>Data</category>
            		<description>This will allow application to create a view that is not displayed in StatViewer</description> 
            		<default>1</default>				  
            		<help>This will allow application to create a view that is not displayed in StatViewer</help> 
                </PropertyBoolean>
            
                <PropertyBoolean permission=""h"">
            		<name>sampleDataRequired</name>
            		<category>Data</category>
            		<description>This will allow application to enable/disable default sample data</description> 
            		<default>0</default>				  
            		<help>This will allow application to enable/disable default sample data</help> 
                </PropertyBoolean>
                
                <Method2 name=""MaxViewTime"">
                    <help>Get the maximum time that a view will hold before dropping visible data, after this point the 
                    TestServer DataStore still contains data back to the beginning of a test</help>
                    <Argument name=""time"" direction=""out"" type=""int64"">
                        <help>The maximum time that a view will hold before dropping visible data, after this point the 
                        TestServer DataStore still contains data back to the beginning of a test</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""Commit"">
                    <help>After adding new stats and setting properties commit adds the new stats a live test</help>
                </Method2>
                
                <Method2 name=""SaveAsTemplate"">
                    <help>Save this view as a template in the DataStore for use in other tests</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>Save the view as a template in the DataStore with this name</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""GetStatSourceTypes"">
                    <help>Concatenates all stat source types from every stat spec in this view</help>
                    <Argument name=""statSourceTypes"" direction=""out"" type=""string"">
                       <help>Concatenation all stat source types from every stat spec in this view</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""GetResultStartTime"">
                    <help>Gets the starting time of a test result from the TestServer DataStore</help>
                    <Argument name=""time"" direction=""out"" type=""int64"">
                        <help>The starting time of a test result from the TestServer DataStore</help>
                    </Argument>
                </Method2>
                        
                <Method2 name=""ExportCsv"">
                    <help>Writes test results from the DataStore in csv format into a file on the TestServer</help>
                    <Argument name=""fileName"" direction=""in"" type=""string"">
                        <help>The name of file to write on the TestServer</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""GetStats"">
                    <help>Get Stats from the DataStore on the TestServer</help>
                    <Argument name=""statSetList"" direction=""out"" type=""StatConsumer.StatSetList"">
                        <help>List of the stats returned</help>
                    </Argument>
                    <Argument name=""beginTimestamp"" direction=""in"" type=""int64"">
                        <help>Relative timestamp of the begining of requested stats</help>        
                    </Argument>
                    <Argument name=""endTimestamp"" direction=""in"" type=""int64"">
                        <help>Relative timestamp of the end of requested stats</help> 
                    </Argument>
                </Method2>   
               
            </Node>
        ";
        /// <summary>
        /// Combines the XML text above with TreeNodeSkeleton's schema as its base, so inherited
        /// properties and this node's own entries sit in one schema. Static field initializers run
        /// before the static constructor body, so this is ready both for the method table setup and
        /// for every instance constructor's GetPropertyMap call.
        /// </summary>
        public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, TreeNodeSkeleton.ms_metaSchema);
#endregion

        /// <summary>
        /// Fingerprint-to-handler table shared by every instance of this class. The null
        /// initializer is replaced in the static constructor before any member can read it. Keys
        /// take the form Name followed by direction_type for each argument in declaration order;
        /// for example, ExportCsv/in_string describes one in string argument.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;
        /// <summary>
        /// Runs once for the type, before its first use. Hashtable.Clone gives a new table holding
        /// the same entries, so the additions below change only this class's copy and leave
        /// TreeNodeSkeleton.ms_Methods as it was. Hashtable.Add throws ArgumentException on a key
        /// that is already present, so a fingerprint that matched an inherited one would make type
        /// initialization fail.
        /// </summary>
        static StatViewSkeleton() {
            ms_Methods = (Hashtable)TreeNodeSkeleton.ms_Methods.Clone();

            // An out argument contributes out_ plus its type, so MaxViewTime, which has one int64
            // out value, is keyed MaxViewTime/out_int64. Each entry pairs its key with the
            // kDefault method type and a static handler that unpacks the request.
            ms_Methods.Add("MaxViewTime/out_int64", new XRemoteMethod("MaxViewTime/out_int64", XRemoteMethod.eMethodType.kDefault, Xml_MaxViewTime_1));
            // Commit declares no arguments in the schema, so its fingerprint is just the method
            // name, with no suffix.
            ms_Methods.Add("Commit", new XRemoteMethod("Commit", XRemoteMethod.eMethodType.kDefault, Xml_Commit_2));
            // One in string argument gives the suffix in_string, matching the name argument
            // declared for SaveAsTemplate.
            ms_Methods.Add("SaveAsTemplate/in_string", new XRemoteMethod("SaveAsTemplate/in_string", XRemoteMethod.eMethodType.kDefault, Xml_SaveAsTemplate_3));
            ms_Methods.Add("GetStatSourceTypes/out_string", new XRemoteMethod("GetStatSourceTypes/out_string", XRemoteMethod.eMethodType.kDefault, Xml_GetStatSourceTypes_4));
            ms_Methods.Add("GetResultStartTime/out_int64", new XRemoteMethod("GetResultStartTime/out_int64", XRemoteMethod.eMethodType.kDefault, Xml_GetResultStartTime_5));
            ms_Methods.Add("ExportCsv/in_string", new XRemoteMethod("ExportCsv/in_string", XRemoteMethod.eMethodType.kDefault, Xml_ExportCsv_6));
            // Example with several arguments: the schema lists statSetList (out
            // StatConsumer.StatSetList), then beginTimestamp and endTimestamp (both in int64),
            // which gives GetStats/out_StatConsumer.StatSetList/in_int64/in_int64. The key must
            // match the looked-up fingerprint character for character, because GetRemoteMethod
            // returns null for any string that is not present.
            ms_Methods.Add("GetStats/out_StatConsumer.StatSetList/in_int64/in_int64", new XRemoteMethod("GetStats/out_StatConsumer.StatSetList/in_int64/in_int64", XRemoteMethod.eMethodType.kDefault, Xml_GetStats_7));
        }

        /// <summary>
        /// Backing objects for the declared properties. The constructor assigns every one of them,
        /// which lets the accessors and Dispose dereference them without null checks. A scalar's
        /// value is read and written through .v, and its Name is what the change events report.
        /// </summary>
        protected PropertyString m_caption = null;
        protected PropertyBool m_enabled = null;
        protected PropertyBool m_useCaption = null;
        protected PropertyBool m_autoColumnWidth = null;
        protected PropertyString m_windowPosition = null;
        protected PropertyBool m_allowUserEdit = null;
        protected PropertyDouble m_frequency = null;
        protected PropertyInt m_timeSamples = null;
        protected PropertyString m_viewType = null;
        protected PropertyBool m_showGridLines = null;
        protected PropertyBool m_grayScale = null;
        /// <summary>
        /// Object-valued properties use PropertyObject. They are accessed through Value rather than
        /// v and are cast to their concrete type in the accessor.
        /// </summary>
        protected PropertyObject m_xAxis = null;
        protected PropertyObject m_yAxis = null;
        protected PropertyBool m_legendEnabled = null;
        protected PropertyBool m_dataLegendEnabled = null;
        protected PropertyString m_legendPosition = null;
        protected PropertyInt m_legendSpanPercentage = null;
        protected PropertyString m_backgroundColor = null;
        protected PropertyString m_fontColor = null;
        protected PropertyBool m_title = null;
        /// <summary>
        /// List-valued properties are held in the typed wrappers defined near the end of this
        /// class. Each list is created once in the constructor and has no public setter, so its
        /// contents can change but the list instance itself does not.
        /// </summary>
        protected MAIStatFilterGroupList m_statFilterGroupList = null;
        protected MAIStatSpecList m_statSpecList = null;
        protected PropertyBool m_swapRowsColumns = null;
        protected PropertyBool m_matrixConfiguration = null;
        protected PropertyBool m_publisherLabels = null;
        protected PropertyBool m_threeD = null;
        protected PropertyBool m_threeDRotate = null;
        protected PropertyInt m_threeDRotateX = null;
        protected PropertyInt m_threeDRotateY = null;
        protected MAIStatAttributeListList m_statAttributeListList = null;
        protected PropertyString m_lineStyle = null;
        protected MAICsvHeaderFieldList m_csvHeaderFieldList = null;
        protected PropertyObject m_csvRequestOptions = null;
        protected PropertyBool m_visible = null;
        protected PropertyBool m_sampleDataRequired = null;

		/// <summary>
		/// Gives each backing property its initial value, its Schema entry from the combined
		/// property map, and this node as owner. The initial values match the schema's default
		/// entries: caption View, frequency 2, timeSamples 3600, legendSpanPercentage 30, both
		/// rotation angles 30, legendPosition Right, backgroundColor Black and fontColor White.
		/// </summary>
		public StatViewSkeleton() {
            // The map is a SortedList keyed by property name. The non-generic SortedList indexer
            // returns null for an absent key, so a misspelt name below yields a null Schema here
            // rather than an exception.
            SortedList theProperties = ms_metaSchema.GetPropertyMap();
            m_caption = new PropertyString(@"View", (Schema)theProperties["caption"], this);
            // Boolean defaults are written as string comparisons that echo the schema text:
            // comparing 1 with 1 gives true and comparing 0 with 1 gives false. So enabled starts
            // true, while grayScale, matrixConfiguration, publisherLabels, threeD, threeDRotate
            // and sampleDataRequired start false further down.
            m_enabled = new PropertyBool((@"1"=="1"), (Schema)theProperties["enabled"], this);
            m_useCaption = new PropertyBool((@"1"=="1"), (Schema)theProperties["useCaption"], this);
            m_autoColumnWidth = new PropertyBool((@"1"=="1"), (Schema)theProperties["autoColumnWidth"], this);
            m_windowPosition = new PropertyString(@"", (Schema)theProperties["windowPosition"], this);
            m_allowUserEdit = new PropertyBool((@"1"=="1"), (Schema)theProperties["allowUserEdit"], this);
            // The default of 2 lies inside the schema's declared frequency range of 1 to 60; a new
            // default should stay within that range.
            m_frequency = new PropertyDouble(2, (Schema)theProperties["frequency"], this);
            // 3600 samples lies within the declared timeSamples range of 1 to 32000000.
            m_timeSamples = new PropertyInt(3600, (Schema)theProperties["timeSamples"], this);
            m_viewType = new PropertyString(@"Line", (Schema)theProperties["viewType"], this);
            m_showGridLines = new PropertyBool((@"1"=="1"), (Schema)theProperties["showGridLines"], this);
            m_grayScale = new PropertyBool((@"0"=="1"), (Schema)theProperties["grayScale"], this);
            // Each object-valued property gets a newly constructed child, so every view starts
            // with its own ChartXAxis, ChartYAxis and CsvRequestOptions instances. As a result the
            // typed getters do not return null on a new view.
            m_xAxis = new PropertyObject((Schema)theProperties["xAxis"], new ChartXAxis(), this);
            m_yAxis = new PropertyObject((Schema)theProperties["yAxis"], new ChartYAxis(), this);
            m_legendEnabled = new PropertyBool((@"1"=="1"), (Schema)theProperties["legendEnabled"], this);
            m_dataLegendEnabled = new PropertyBool((@"1"=="1"), (Schema)theProperties["dataLegendEnabled"], this);
            m_legendPosition = new PropertyString(@"Right", (Schema)theProperties["legendPosition"], this);
            // 30 lies within the declared legendSpanPercentage range of 0 to 100.
            m_legendSpanPercentage = new PropertyInt(30, (Schema)theProperties["legendSpanPercentage"], this);
            m_backgroundColor = new PropertyString(@"Black", (Schema)theProperties["backgroundColor"], this);
            m_fontColor = new PropertyString(@"White", (Schema)theProperties["fontColor"], this);
            m_title = new PropertyBool((@"1"=="1"), (Schema)theProperties["title"], this);
            // The list wrappers take only the schema entry and the owner; the element type each
            // list accepts is fixed inside its wrapper class.
            m_statFilterGroupList = new MAIStatFilterGroupList((Schema)theProperties["statFilterGroupList"], this);
            m_statSpecList = new MAIStatSpecList((Schema)theProperties["statSpecList"], this);
            // The only scalar built without an initial value, which matches its schema entry
            // declaring no default. Its starting value is whatever the schema-only PropertyBool
            // constructor sets.
            m_swapRowsColumns = new PropertyBool((Schema)theProperties["swapRowsColumns"], this);
            m_matrixConfiguration = new PropertyBool((@"0"=="1"), (Schema)theProperties["matrixConfiguration"], this);
            m_publisherLabels = new PropertyBool((@"0"=="1"), (Schema)theProperties["publisherLabels"], this);
            m_threeD = new PropertyBool((@"0"=="1"), (Schema)theProperties["threeD"], this);
            m_threeDRotate = new PropertyBool((@"0"=="1"), (Schema)theProperties["threeDRotate"], this);
            // Both rotation angles start at 30, inside the declared range of 0 to 359.
            m_threeDRotateX = new PropertyInt(30, (Schema)theProperties["threeDRotateX"], this);
            m_threeDRotateY = new PropertyInt(30, (Schema)theProperties["threeDRotateY"], this);
            m_statAttributeListList = new MAIStatAttributeListList((Schema)theProperties["statAttributeListList"], this);
            m_lineStyle = new PropertyString(@"Solid", (Schema)theProperties["lineStyle"], this);
            m_csvHeaderFieldList = new MAICsvHeaderFieldList((Schema)theProperties["csvHeaderFieldList"], this);
            m_csvRequestOptions = new PropertyObject((Schema)theProperties["csvRequestOptions"], new CsvRequestOptions(), this);
            m_visible = new PropertyBool((@"1"=="1"), (Schema)theProperties["visible"], this);
            m_sampleDataRequired = new PropertyBool((@"0"=="1"), (Schema)theProperties["sampleDataRequired"], this);
        }

        /// <summary>
        /// Disposes the inherited state first, then every backing property in declaration order.
        /// There is no try/finally, so if one Dispose call throws, the rest of this block does not
        /// run. The m_disposed flag is inherited; this override reads it but does not assign it.
        /// </summary>
        public override void Dispose() {
            if (!m_disposed) {
                base.Dispose();
                m_caption.Dispose();
                m_enabled.Dispose();
                m_useCaption.Dispose();
                m_autoColumnWidth.Dispose();
                m_windowPosition.Dispose();
                m_allowUserEdit.Dispose();
                m_frequency.Dispose();
                m_timeSamples.Dispose();
                m_viewType.Dispose();
                m_showGridLines.Dispose();
                m_grayScale.Dispose();
                m_xAxis.Dispose();
                m_yAxis.Dispose();
                m_legendEnabled.Dispose();
                m_dataLegendEnabled.Dispose();
                m_legendPosition.Dispose();
                m_legendSpanPercentage.Dispose();
                m_backgroundColor.Dispose();
                m_fontColor.Dispose();
                m_title.Dispose();
                // List wrappers and object properties are disposed the same way as the scalars. A
                // new property must be added here as well as in the constructor, or its backing
                // object is never disposed.
                m_statFilterGroupList.Dispose();
                m_statSpecList.Dispose();
                m_swapRowsColumns.Dispose();
                m_matrixConfiguration.Dispose();
                m_publisherLabels.Dispose();
                m_threeD.Dispose();
                m_threeDRotate.Dispose();
                m_threeDRotateX.Dispose();
                m_threeDRotateY.Dispose();
                m_statAttributeListList.Dispose();
                m_lineStyle.Dispose();
                m_csvHeaderFieldList.Dispose();
                m_csvRequestOptions.Dispose();
                m_visible.Dispose();
                m_sampleDataRequired.Dispose();
            }
        }

        /// <summary>
        /// Returns the shared static schema, so all instances report the same combined schema node
        /// unless a subclass overrides this.
        /// </summary>
        public override SchemaNode schema { get { return ms_metaSchema; } }

        /// <summary>
        /// Setter pattern shared by the scalar properties: read the old value and return at once if
        /// Object.Equals finds it equal. Otherwise raise Changing with the old and new values
        /// (unless the current context disables events), store the value, then hand Changed to
        /// ProcessEvent. Example: with caption View, assigning View again returns before any event.
        /// Assigning Totals raises Changing with View and Totals, stores Totals, and passes Changed
        /// on.
        /// </summary>
        [SerializableProperty]
        public string caption { 
            get { return m_caption.v; }
            set {
                // Boxing to object lets one comparison cover strings, bools, numbers and nulls.
                // Object.Equals is true when both sides are null and compares strings by their
                // content.
                object propValue = m_caption.v;
                if (Object.Equals(propValue, value)) { return; }
                // Only the Changing path checks DisableEvents. The Changed notification below goes
                // to ProcessEvent whatever the flag says.
                if ((m_captionChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    // Runs before the store, so a handler reading caption still sees the old
                    // value. A handler that throws stops the setter and leaves the old value in
                    // place.
                    m_captionChanging(this, new ValueChangeEvent(m_caption.Name, propValue, value));
                }
                // Any length limit for the new value is left to the backing property; this
                // accessor performs no length check against the schema's 1 to 5000.
                m_caption.v = value;
                if (m_captionChanged != null) {
                    // Raised only after the new value is stored, so handlers that read caption see
                    // the new text. It is never raised when the early return above was taken.
                    ExecContext.CurrentContext.ProcessEvent(m_captionChanged, this, new ValueChangeEvent(m_caption.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. The schema describes false as hiding the view in StatViewer without
        /// deleting it. The accessor just stores the flag, with the same guarded set and event
        /// order as caption.
        /// </summary>
        [SerializableProperty]
        public bool enabled { 
            get { return m_enabled.v; }
            set {
                object propValue = m_enabled.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_enabledChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_enabledChanging(this, new ValueChangeEvent(m_enabled.Name, propValue, value));
                }
                m_enabled.v = value;
                if (m_enabledChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_enabledChanged, this, new ValueChangeEvent(m_enabled.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. The schema help says true shows the stat caption in the grid, while
        /// false shows the stat name and stat source type instead.
        /// </summary>
        [SerializableProperty]
        public bool useCaption { 
            get { return m_useCaption.v; }
            set {
                object propValue = m_useCaption.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_useCaptionChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_useCaptionChanging(this, new ValueChangeEvent(m_useCaption.Name, propValue, value));
                }
                m_useCaption.v = value;
                if (m_useCaptionChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_useCaptionChanged, this, new ValueChangeEvent(m_useCaption.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true and governs whether grid columns are sized to fit their captions.
        /// Assigning true while it is already true raises no events.
        /// </summary>
        [SerializableProperty]
        public bool autoColumnWidth { 
            get { return m_autoColumnWidth.v; }
            set {
                object propValue = m_autoColumnWidth.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_autoColumnWidthChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_autoColumnWidthChanging(this, new ValueChangeEvent(m_autoColumnWidth.Name, propValue, value));
                }
                m_autoColumnWidth.v = value;
                if (m_autoColumnWidthChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_autoColumnWidthChanged, this, new ValueChangeEvent(m_autoColumnWidth.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Starts empty. The schema marks it deprecated and hidden, but it is still serializable,
        /// and its setter still raises events like the other properties.
        /// </summary>
        [SerializableProperty]
        public string windowPosition { 
            get { return m_windowPosition.v; }
            set {
                object propValue = m_windowPosition.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_windowPositionChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_windowPositionChanging(this, new ValueChangeEvent(m_windowPosition.Name, propValue, value));
                }
                m_windowPosition.v = value;
                if (m_windowPositionChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_windowPositionChanged, this, new ValueChangeEvent(m_windowPosition.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true and is hidden in the schema. Toggling it twice in a row raises two
        /// Changing/Changed pairs; setting it to its current value raises none.
        /// </summary>
        [SerializableProperty]
        public bool allowUserEdit { 
            get { return m_allowUserEdit.v; }
            set {
                object propValue = m_allowUserEdit.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_allowUserEditChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_allowUserEditChanging(this, new ValueChangeEvent(m_allowUserEdit.Name, propValue, value));
                }
                m_allowUserEdit.v = value;
                if (m_allowUserEditChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_allowUserEditChanged, this, new ValueChangeEvent(m_allowUserEdit.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Update interval in seconds, default 2, declared range 1 to 60. The comparison works on
        /// boxed doubles, so assigning 2.0 over 2 does nothing while 2.5 over 2 raises both events.
        /// The range is not checked in this accessor.
        /// </summary>
        [SerializableProperty]
        public double frequency { 
            get { return m_frequency.v; }
            set {
                object propValue = m_frequency.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_frequencyChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_frequencyChanging(this, new ValueChangeEvent(m_frequency.Name, propValue, value));
                }
                m_frequency.v = value;
                if (m_frequencyChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_frequencyChanged, this, new ValueChangeEvent(m_frequency.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Number of buffered samples, default 3600, declared range 1 to 32000000. It is exposed as
        /// long, although the backing object is a PropertyInt, and the value passes through
        /// m_timeSamples.v in both directions.
        /// </summary>
        [SerializableProperty]
        public long timeSamples { 
            get { return m_timeSamples.v; }
            set {
                object propValue = m_timeSamples.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_timeSamplesChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_timeSamplesChanging(this, new ValueChangeEvent(m_timeSamples.Name, propValue, value));
                }
                m_timeSamples.v = value;
                if (m_timeSamplesChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_timeSamplesChanged, this, new ValueChangeEvent(m_timeSamples.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to Line, and any string is stored. The comparison in Object.Equals is
        /// case-sensitive, so assigning line over Line counts as a change and raises events.
        /// </summary>
        [SerializableProperty]
        public string viewType { 
            get { return m_viewType.v; }
            set {
                object propValue = m_viewType.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_viewTypeChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_viewTypeChanging(this, new ValueChangeEvent(m_viewType.Name, propValue, value));
                }
                m_viewType.v = value;
                if (m_viewTypeChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_viewTypeChanged, this, new ValueChangeEvent(m_viewType.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. The schema gives this entry the visible expression type!=Pie.
        /// </summary>
        [SerializableProperty]
        public bool showGridLines { 
            get { return m_showGridLines.v; }
            set {
                object propValue = m_showGridLines.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_showGridLinesChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_showGridLinesChanging(this, new ValueChangeEvent(m_showGridLines.Name, propValue, value));
                }
                m_showGridLines.v = value;
                if (m_showGridLinesChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_showGridLinesChanged, this, new ValueChangeEvent(m_showGridLines.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false. The schema marks it deprecated and hidden, with the visible
        /// expression type!=Grid, yet it keeps the full set-and-notify behavior.
        /// </summary>
        [SerializableProperty]
        public bool grayScale { 
            get { return m_grayScale.v; }
            set {
                object propValue = m_grayScale.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_grayScaleChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_grayScaleChanging(this, new ValueChangeEvent(m_grayScale.Name, propValue, value));
                }
                m_grayScale.v = value;
                if (m_grayScaleChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_grayScaleChanged, this, new ValueChangeEvent(m_grayScale.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Object-valued setter. Here the Changing notification is not gated by DisableEvents and
        /// uses the literal name xAxis, while Changed uses m_xAxis.Name. Reassigning the same
        /// instance returns early through Object.Equals; assigning a different object raises both
        /// events. The getter's cast throws InvalidCastException if Value holds an object that is
        /// not a ChartXAxis.
        /// </summary>
        [SerializableProperty]
        public ChartXAxis xAxis { 
            get { return (ChartXAxis)m_xAxis.Value; }
            set {
                ServerObjectBase propValue = m_xAxis.Value;
                if (Object.Equals(propValue, value)) { return; }
                if (m_xAxisChanging != null) {
                    m_xAxisChanging(this, new ValueChangeEvent("xAxis", propValue, value));
                }
                m_xAxis.Value = value;
                if (m_xAxisChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_xAxisChanged, this, new ValueChangeEvent(m_xAxis.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Mirrors xAxis for the Y axis, including the Changing call made without the DisableEvents
        /// test and the ChartYAxis cast in the getter.
        /// </summary>
        [SerializableProperty]
        public ChartYAxis yAxis { 
            get { return (ChartYAxis)m_yAxis.Value; }
            set {
                ServerObjectBase propValue = m_yAxis.Value;
                if (Object.Equals(propValue, value)) { return; }
                if (m_yAxisChanging != null) {
                    m_yAxisChanging(this, new ValueChangeEvent("yAxis", propValue, value));
                }
                m_yAxis.Value = value;
                if (m_yAxisChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_yAxisChanged, this, new ValueChangeEvent(m_yAxis.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. It is hidden in the schema, with the visible expression type!=Grid.
        /// </summary>
        [SerializableProperty]
        public bool legendEnabled { 
            get { return m_legendEnabled.v; }
            set {
                object propValue = m_legendEnabled.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_legendEnabledChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_legendEnabledChanging(this, new ValueChangeEvent(m_legendEnabled.Name, propValue, value));
                }
                m_legendEnabled.v = value;
                if (m_legendEnabledChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_legendEnabledChanged, this, new ValueChangeEvent(m_legendEnabled.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. Its schema visible expression is type!=Pie, unlike legendEnabled's
        /// type!=Grid.
        /// </summary>
        [SerializableProperty]
        public bool dataLegendEnabled { 
            get { return m_dataLegendEnabled.v; }
            set {
                object propValue = m_dataLegendEnabled.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_dataLegendEnabledChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_dataLegendEnabledChanging(this, new ValueChangeEvent(m_dataLegendEnabled.Name, propValue, value));
                }
                m_dataLegendEnabled.v = value;
                if (m_dataLegendEnabledChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_dataLegendEnabledChanged, this, new ValueChangeEvent(m_dataLegendEnabled.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to Right. Any string is accepted here; no check against a list of positions
        /// happens in this accessor.
        /// </summary>
        [SerializableProperty]
        public string legendPosition { 
            get { return m_legendPosition.v; }
            set {
                object propValue = m_legendPosition.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_legendPositionChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_legendPositionChanging(this, new ValueChangeEvent(m_legendPosition.Name, propValue, value));
                }
                m_legendPosition.v = value;
                if (m_legendPositionChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_legendPositionChanged, this, new ValueChangeEvent(m_legendPosition.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to 30, with a declared range of 0 to 100, and is marked deprecated. Assigning
        /// 30 again is a no-op.
        /// </summary>
        [SerializableProperty]
        public long legendSpanPercentage { 
            get { return m_legendSpanPercentage.v; }
            set {
                object propValue = m_legendSpanPercentage.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_legendSpanPercentageChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_legendSpanPercentageChanging(this, new ValueChangeEvent(m_legendSpanPercentage.Name, propValue, value));
                }
                m_legendSpanPercentage.v = value;
                if (m_legendSpanPercentageChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_legendSpanPercentageChanged, this, new ValueChangeEvent(m_legendSpanPercentage.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to Black. The schema says to pick from a drop-down of colors, but this setter
        /// stores whatever string it receives.
        /// </summary>
        [SerializableProperty]
        public string backgroundColor { 
            get { return m_backgroundColor.v; }
            set {
                object propValue = m_backgroundColor.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_backgroundColorChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_backgroundColorChanging(this, new ValueChangeEvent(m_backgroundColor.Name, propValue, value));
                }
                m_backgroundColor.v = value;
                if (m_backgroundColorChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_backgroundColorChanged, this, new ValueChangeEvent(m_backgroundColor.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to White. The schema describes it as covering the chart's title, scales, scale
        /// divisions and legend text.
        /// </summary>
        [SerializableProperty]
        public string fontColor { 
            get { return m_fontColor.v; }
            set {
                object propValue = m_fontColor.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_fontColorChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_fontColorChanging(this, new ValueChangeEvent(m_fontColor.Name, propValue, value));
                }
                m_fontColor.v = value;
                if (m_fontColorChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_fontColorChanged, this, new ValueChangeEvent(m_fontColor.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true and is marked deprecated in the schema. It is a boolean flag, separate
        /// from caption, which holds the title text.
        /// </summary>
        [SerializableProperty]
        public bool title { 
            get { return m_title.v; }
            set {
                object propValue = m_title.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_titleChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_titleChanging(this, new ValueChangeEvent(m_title.Name, propValue, value));
                }
                m_title.v = value;
                if (m_titleChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_titleChanged, this, new ValueChangeEvent(m_title.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Read-only: returns the same list object for the view's lifetime, so there is no
        /// Changing/Changed pair. Callers add or remove StatFilterGroup items through the wrapper's
        /// typed methods.
        /// </summary>
        [SerializableProperty]
        public MAIStatFilterGroupList statFilterGroupList {
            get { return m_statFilterGroupList; }
        }

        /// <summary>
        /// Same read-only pattern. The schema caps this list at 10000 StatSpec entries.
        /// </summary>
        [SerializableProperty]
        public MAIStatSpecList statSpecList {
            get { return m_statSpecList; }
        }

        /// <summary>
        /// Marked deprecated in the schema and given no declared default, so its starting value
        /// comes from PropertyBool itself.
        /// </summary>
        [SerializableProperty]
        public bool swapRowsColumns { 
            get { return m_swapRowsColumns.v; }
            set {
                object propValue = m_swapRowsColumns.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_swapRowsColumnsChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_swapRowsColumnsChanging(this, new ValueChangeEvent(m_swapRowsColumns.Name, propValue, value));
                }
                m_swapRowsColumns.v = value;
                if (m_swapRowsColumnsChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_swapRowsColumnsChanged, this, new ValueChangeEvent(m_swapRowsColumns.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false. The schema help describes true as applying each filter to each
        /// statSpec instead of pairing them one to one. For example, 3 filter entries and 4 specs
        /// give 12 stats in matrix form.
        /// </summary>
        [SerializableProperty]
        public bool matrixConfiguration { 
            get { return m_matrixConfiguration.v; }
            set {
                object propValue = m_matrixConfiguration.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_matrixConfigurationChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_matrixConfigurationChanging(this, new ValueChangeEvent(m_matrixConfiguration.Name, propValue, value));
                }
                m_matrixConfiguration.v = value;
                if (m_matrixConfigurationChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_matrixConfigurationChanged, this, new ValueChangeEvent(m_matrixConfiguration.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false. The schema help describes it as letting applications publish the
        /// labels shown in the view.
        /// </summary>
        [SerializableProperty]
        public bool publisherLabels { 
            get { return m_publisherLabels.v; }
            set {
                object propValue = m_publisherLabels.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_publisherLabelsChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_publisherLabelsChanging(this, new ValueChangeEvent(m_publisherLabels.Name, propValue, value));
                }
                m_publisherLabels.v = value;
                if (m_publisherLabelsChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_publisherLabelsChanged, this, new ValueChangeEvent(m_publisherLabels.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false. The two rotation flags and angles that follow belong to the same 3D
        /// category in the schema.
        /// </summary>
        [SerializableProperty]
        public bool threeD { 
            get { return m_threeD.v; }
            set {
                object propValue = m_threeD.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_threeDChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_threeDChanging(this, new ValueChangeEvent(m_threeD.Name, propValue, value));
                }
                m_threeD.v = value;
                if (m_threeDChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_threeDChanged, this, new ValueChangeEvent(m_threeD.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false and is stored independently of threeD; this accessor does not enforce
        /// any link between the two.
        /// </summary>
        [SerializableProperty]
        public bool threeDRotate { 
            get { return m_threeDRotate.v; }
            set {
                object propValue = m_threeDRotate.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_threeDRotateChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_threeDRotateChanging(this, new ValueChangeEvent(m_threeDRotate.Name, propValue, value));
                }
                m_threeDRotate.v = value;
                if (m_threeDRotateChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_threeDRotateChanged, this, new ValueChangeEvent(m_threeDRotate.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to 30, with a declared range of 0 to 359. The setter neither wraps nor clamps,
        /// so a value such as 360 is stored as given.
        /// </summary>
        [SerializableProperty]
        public long threeDRotateX { 
            get { return m_threeDRotateX.v; }
            set {
                object propValue = m_threeDRotateX.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_threeDRotateXChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_threeDRotateXChanging(this, new ValueChangeEvent(m_threeDRotateX.Name, propValue, value));
                }
                m_threeDRotateX.v = value;
                if (m_threeDRotateXChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_threeDRotateXChanged, this, new ValueChangeEvent(m_threeDRotateX.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Same contract as threeDRotateX: default 30, declared range 0 to 359, stored without
        /// wrapping.
        /// </summary>
        [SerializableProperty]
        public long threeDRotateY { 
            get { return m_threeDRotateY.v; }
            set {
                object propValue = m_threeDRotateY.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_threeDRotateYChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_threeDRotateYChanging(this, new ValueChangeEvent(m_threeDRotateY.Name, propValue, value));
                }
                m_threeDRotateY.v = value;
                if (m_threeDRotateYChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_threeDRotateYChanged, this, new ValueChangeEvent(m_threeDRotateY.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Read-only list of StatAttributeList entries, which the schema describes as stat
        /// attributes such as color. It has no change events.
        /// </summary>
        [SerializableProperty]
        public MAIStatAttributeListList statAttributeListList {
            get { return m_statAttributeListList; }
        }

        /// <summary>
        /// Defaults to Solid and is marked deprecated. The schema's visible expression for it is
        /// type==Line.
        /// </summary>
        [SerializableProperty]
        public string lineStyle { 
            get { return m_lineStyle.v; }
            set {
                object propValue = m_lineStyle.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_lineStyleChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_lineStyleChanging(this, new ValueChangeEvent(m_lineStyle.Name, propValue, value));
                }
                m_lineStyle.v = value;
                if (m_lineStyleChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_lineStyleChanged, this, new ValueChangeEvent(m_lineStyle.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Read-only list of CsvHeaderField entries, which the schema describes as name-value pairs
        /// written at the top of a CSV file.
        /// </summary>
        [SerializableProperty]
        public MAICsvHeaderFieldList csvHeaderFieldList {
            get { return m_csvHeaderFieldList; }
        }

        /// <summary>
        /// Follows the xAxis object pattern: it starts with its own CsvRequestOptions, and its
        /// Changing call uses a literal name without the DisableEvents test.
        /// </summary>
        [SerializableProperty]
        public CsvRequestOptions csvRequestOptions { 
            get { return (CsvRequestOptions)m_csvRequestOptions.Value; }
            set {
                ServerObjectBase propValue = m_csvRequestOptions.Value;
                if (Object.Equals(propValue, value)) { return; }
                if (m_csvRequestOptionsChanging != null) {
                    m_csvRequestOptionsChanging(this, new ValueChangeEvent("csvRequestOptions", propValue, value));
                }
                m_csvRequestOptions.Value = value;
                if (m_csvRequestOptionsChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_csvRequestOptionsChanged, this, new ValueChangeEvent(m_csvRequestOptions.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to true. It is stored separately from enabled; the schema describes it as
        /// letting an application create a view that StatViewer does not show.
        /// </summary>
        [SerializableProperty]
        public bool visible { 
            get { return m_visible.v; }
            set {
                object propValue = m_visible.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_visibleChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_visibleChanging(this, new ValueChangeEvent(m_visible.Name, propValue, value));
                }
                m_visible.v = value;
                if (m_visibleChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_visibleChanged, this, new ValueChangeEvent(m_visible.Name, propValue, value));
                }
            }
        }

        /// <summary>
        /// Defaults to false. The schema describes it as letting an application turn default sample
        /// data on or off.
        /// </summary>
        [SerializableProperty]
        public bool sampleDataRequired { 
            get { return m_sampleDataRequired.v; }
            set {
                object propValue = m_sampleDataRequired.v;
                if (Object.Equals(propValue, value)) { return; }
                if ((m_sampleDataRequiredChanging != null)
                        && (!ExecContext.CurrentContext.DisableEvents)) {
                    m_sampleDataRequiredChanging(this, new ValueChangeEvent(m_sampleDataRequired.Name, propValue, value));
                }
                m_sampleDataRequired.v = value;
                if (m_sampleDataRequiredChanged != null) {
                    ExecContext.CurrentContext.ProcessEvent(m_sampleDataRequiredChanged, this, new ValueChangeEvent(m_sampleDataRequired.Name, propValue, value));
                }
            }
        }


        /// <summary>
        /// Private delegate field. The setters test it for null and invoke it directly, so with no
        /// subscribers nothing is called.
        /// </summary>
        event ValueChangeHandler m_captionChanging;
        /// <summary>
        /// Public subscription point. A custom add/remove pair is needed because the setters reach
        /// the private field by name.
        /// </summary>
        public event ValueChangeHandler EventCaptionChanging { 
            // The Synchronized option on an instance accessor locks this object, so concurrent
            // subscriptions cannot overwrite one another's changes to the delegate chain.
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_captionChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_captionChanging -= value; } 
        }
        /// <summary>
        /// Changed subscribers are not invoked by the setter itself. The delegate is handed to
        /// ExecContext.CurrentContext.ProcessEvent together with the event arguments.
        /// </summary>
        event ValueChangeHandler m_captionChanged;
        public event ValueChangeHandler EventCaptionChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_captionChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_captionChanged -= value; } 
        }

        event ValueChangeHandler m_enabledChanging;
        public event ValueChangeHandler EventEnabledChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_enabledChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_enabledChanging -= value; } 
        }
        event ValueChangeHandler m_enabledChanged;
        public event ValueChangeHandler EventEnabledChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_enabledChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_enabledChanged -= value; } 
        }

        event ValueChangeHandler m_useCaptionChanging;
        public event ValueChangeHandler EventUseCaptionChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_useCaptionChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_useCaptionChanging -= value; } 
        }
        event ValueChangeHandler m_useCaptionChanged;
        public event ValueChangeHandler EventUseCaptionChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_useCaptionChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_useCaptionChanged -= value; } 
        }

        event ValueChangeHandler m_autoColumnWidthChanging;
        public event ValueChangeHandler EventAutoColumnWidthChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_autoColumnWidthChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_autoColumnWidthChanging -= value; } 
        }
        event ValueChangeHandler m_autoColumnWidthChanged;
        public event ValueChangeHandler EventAutoColumnWidthChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_autoColumnWidthChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_autoColumnWidthChanged -= value; } 
        }

        event ValueChangeHandler m_windowPositionChanging;
        public event ValueChangeHandler EventWindowPositionChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_windowPositionChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_windowPositionChanging -= value; } 
        }
        event ValueChangeHandler m_windowPositionChanged;
        public event ValueChangeHandler EventWindowPositionChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_windowPositionChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_windowPositionChanged -= value; } 
        }

        event ValueChangeHandler m_allowUserEditChanging;
        public event ValueChangeHandler EventAllowUserEditChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_allowUserEditChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_allowUserEditChanging -= value; } 
        }
        event ValueChangeHandler m_allowUserEditChanged;
        public event ValueChangeHandler EventAllowUserEditChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_allowUserEditChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_allowUserEditChanged -= value; } 
        }

        /// <summary>
        /// The frequency events carry boxed double old and new values.
        /// </summary>
        event ValueChangeHandler m_frequencyChanging;
        public event ValueChangeHandler EventFrequencyChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_frequencyChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_frequencyChanging -= value; } 
        }
        event ValueChangeHandler m_frequencyChanged;
        public event ValueChangeHandler EventFrequencyChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_frequencyChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_frequencyChanged -= value; } 
        }

        event ValueChangeHandler m_timeSamplesChanging;
        public event ValueChangeHandler EventTimeSamplesChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_timeSamplesChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_timeSamplesChanging -= value; } 
        }
        event ValueChangeHandler m_timeSamplesChanged;
        public event ValueChangeHandler EventTimeSamplesChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_timeSamplesChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_timeSamplesChanged -= value; } 
        }

        /// <summary>
        /// viewType listeners get both type strings in Changing before the stored value moves.
        /// </summary>
        event ValueChangeHandler m_viewTypeChanging;
        public event ValueChangeHandler EventViewTypeChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_viewTypeChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_viewTypeChanging -= value; } 
        }
        event ValueChangeHandler m_viewTypeChanged;
        public event ValueChangeHandler EventViewTypeChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_viewTypeChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_viewTypeChanged -= value; } 
        }

        event ValueChangeHandler m_showGridLinesChanging;
        public event ValueChangeHandler EventShowGridLinesChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_showGridLinesChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_showGridLinesChanging -= value; } 
        }
        event ValueChangeHandler m_showGridLinesChanged;
        public event ValueChangeHandler EventShowGridLinesChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_showGridLinesChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_showGridLinesChanged -= value; } 
        }

        event ValueChangeHandler m_grayScaleChanging;
        public event ValueChangeHandler EventGrayScaleChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_grayScaleChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_grayScaleChanging -= value; } 
        }
        event ValueChangeHandler m_grayScaleChanged;
        public event ValueChangeHandler EventGrayScaleChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_grayScaleChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_grayScaleChanged -= value; } 
        }

        /// <summary>
        /// Subscribers here are called by the xAxis setter even when the current context disables
        /// events.
        /// </summary>
        event ValueChangeHandler m_xAxisChanging;
        public event ValueChangeHandler EventXAxisChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_xAxisChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_xAxisChanging -= value; } 
        }
        event ValueChangeHandler m_xAxisChanged;
        public event ValueChangeHandler EventXAxisChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_xAxisChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_xAxisChanged -= value; } 
        }

        /// <summary>
        /// Same as the xAxis events: the Changing call is not gated by DisableEvents.
        /// </summary>
        event ValueChangeHandler m_yAxisChanging;
        public event ValueChangeHandler EventYAxisChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_yAxisChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_yAxisChanging -= value; } 
        }
        event ValueChangeHandler m_yAxisChanged;
        public event ValueChangeHandler EventYAxisChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_yAxisChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_yAxisChanged -= value; } 
        }

        event ValueChangeHandler m_legendEnabledChanging;
        public event ValueChangeHandler EventLegendEnabledChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendEnabledChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendEnabledChanging -= value; } 
        }
        event ValueChangeHandler m_legendEnabledChanged;
        public event ValueChangeHandler EventLegendEnabledChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendEnabledChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendEnabledChanged -= value; } 
        }

        event ValueChangeHandler m_dataLegendEnabledChanging;
        public event ValueChangeHandler EventDataLegendEnabledChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_dataLegendEnabledChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_dataLegendEnabledChanging -= value; } 
        }
        event ValueChangeHandler m_dataLegendEnabledChanged;
        public event ValueChangeHandler EventDataLegendEnabledChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_dataLegendEnabledChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_dataLegendEnabledChanged -= value; } 
        }

        event ValueChangeHandler m_legendPositionChanging;
        public event ValueChangeHandler EventLegendPositionChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendPositionChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendPositionChanging -= value; } 
        }
        event ValueChangeHandler m_legendPositionChanged;
        public event ValueChangeHandler EventLegendPositionChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendPositionChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendPositionChanged -= value; } 
        }

        event ValueChangeHandler m_legendSpanPercentageChanging;
        public event ValueChangeHandler EventLegendSpanPercentageChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendSpanPercentageChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendSpanPercentageChanging -= value; } 
        }
        event ValueChangeHandler m_legendSpanPercentageChanged;
        public event ValueChangeHandler EventLegendSpanPercentageChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_legendSpanPercentageChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_legendSpanPercentageChanged -= value; } 
        }

        event ValueChangeHandler m_backgroundColorChanging;
        public event ValueChangeHandler EventBackgroundColorChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_backgroundColorChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_backgroundColorChanging -= value; } 
        }
        event ValueChangeHandler m_backgroundColorChanged;
        public event ValueChangeHandler EventBackgroundColorChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_backgroundColorChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_backgroundColorChanged -= value; } 
        }

        event ValueChangeHandler m_fontColorChanging;
        public event ValueChangeHandler EventFontColorChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_fontColorChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_fontColorChanging -= value; } 
        }
        event ValueChangeHandler m_fontColorChanged;
        public event ValueChangeHandler EventFontColorChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_fontColorChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_fontColorChanged -= value; } 
        }

        event ValueChangeHandler m_titleChanging;
        public event ValueChangeHandler EventTitleChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_titleChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_titleChanging -= value; } 
        }
        event ValueChangeHandler m_titleChanged;
        public event ValueChangeHandler EventTitleChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_titleChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_titleChanged -= value; } 
        }

        /// <summary>
        /// There is no event pair for statFilterGroupList or statSpecList, since those lists have
        /// only getters.
        /// </summary>
        event ValueChangeHandler m_swapRowsColumnsChanging;
        public event ValueChangeHandler EventSwapRowsColumnsChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_swapRowsColumnsChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_swapRowsColumnsChanging -= value; } 
        }
        event ValueChangeHandler m_swapRowsColumnsChanged;
        public event ValueChangeHandler EventSwapRowsColumnsChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_swapRowsColumnsChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_swapRowsColumnsChanged -= value; } 
        }

        event ValueChangeHandler m_matrixConfigurationChanging;
        public event ValueChangeHandler EventMatrixConfigurationChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_matrixConfigurationChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_matrixConfigurationChanging -= value; } 
        }
        event ValueChangeHandler m_matrixConfigurationChanged;
        public event ValueChangeHandler EventMatrixConfigurationChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_matrixConfigurationChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_matrixConfigurationChanged -= value; } 
        }

        event ValueChangeHandler m_publisherLabelsChanging;
        public event ValueChangeHandler EventPublisherLabelsChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_publisherLabelsChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_publisherLabelsChanging -= value; } 
        }
        event ValueChangeHandler m_publisherLabelsChanged;
        public event ValueChangeHandler EventPublisherLabelsChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_publisherLabelsChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_publisherLabelsChanged -= value; } 
        }

        event ValueChangeHandler m_threeDChanging;
        public event ValueChangeHandler EventThreeDChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDChanging -= value; } 
        }
        event ValueChangeHandler m_threeDChanged;
        public event ValueChangeHandler EventThreeDChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDChanged -= value; } 
        }

        event ValueChangeHandler m_threeDRotateChanging;
        public event ValueChangeHandler EventThreeDRotateChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateChanging -= value; } 
        }
        event ValueChangeHandler m_threeDRotateChanged;
        public event ValueChangeHandler EventThreeDRotateChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateChanged -= value; } 
        }

        /// <summary>
        /// The rotation angle events report values after any range handling the backing property
        /// does, which this class does not add to.
        /// </summary>
        event ValueChangeHandler m_threeDRotateXChanging;
        public event ValueChangeHandler EventThreeDRotateXChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateXChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateXChanging -= value; } 
        }
        event ValueChangeHandler m_threeDRotateXChanged;
        public event ValueChangeHandler EventThreeDRotateXChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateXChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateXChanged -= value; } 
        }

        event ValueChangeHandler m_threeDRotateYChanging;
        public event ValueChangeHandler EventThreeDRotateYChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateYChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateYChanging -= value; } 
        }
        event ValueChangeHandler m_threeDRotateYChanged;
        public event ValueChangeHandler EventThreeDRotateYChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_threeDRotateYChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_threeDRotateYChanged -= value; } 
        }

        /// <summary>
        /// statAttributeListList likewise has no events, so the next pair is for lineStyle.
        /// </summary>
        event ValueChangeHandler m_lineStyleChanging;
        public event ValueChangeHandler EventLineStyleChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_lineStyleChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_lineStyleChanging -= value; } 
        }
        event ValueChangeHandler m_lineStyleChanged;
        public event ValueChangeHandler EventLineStyleChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_lineStyleChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_lineStyleChanged -= value; } 
        }

        /// <summary>
        /// Like the axis events, csvRequestOptions Changing fires without the DisableEvents check.
        /// </summary>
        event ValueChangeHandler m_csvRequestOptionsChanging;
        public event ValueChangeHandler EventCsvRequestOptionsChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_csvRequestOptionsChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_csvRequestOptionsChanging -= value; } 
        }
        event ValueChangeHandler m_csvRequestOptionsChanged;
        public event ValueChangeHandler EventCsvRequestOptionsChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_csvRequestOptionsChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_csvRequestOptionsChanged -= value; } 
        }

        event ValueChangeHandler m_visibleChanging;
        public event ValueChangeHandler EventVisibleChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_visibleChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_visibleChanging -= value; } 
        }
        event ValueChangeHandler m_visibleChanged;
        public event ValueChangeHandler EventVisibleChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_visibleChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_visibleChanged -= value; } 
        }

        /// <summary>
        /// The last event pair, matching the last scalar property declared in the schema.
        /// </summary>
        event ValueChangeHandler m_sampleDataRequiredChanging;
        public event ValueChangeHandler EventSampleDataRequiredChanging { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_sampleDataRequiredChanging += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_sampleDataRequiredChanging -= value; } 
        }
        event ValueChangeHandler m_sampleDataRequiredChanged;
        public event ValueChangeHandler EventSampleDataRequiredChanged { 
            [MethodImpl(MethodImplOptions.Synchronized)] add { m_sampleDataRequiredChanged += value; } 
            [MethodImpl(MethodImplOptions.Synchronized)] remove { m_sampleDataRequiredChanged -= value; } 
        }


        /// <summary>
        /// Static lookup for callers without an instance. The Hashtable indexer returns null for an
        /// unknown fingerprint, so callers must handle null. Example: Commit returns the
        /// Xml_Commit_2 entry, while Commit/in_string returns null.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Reads the same static table as the static lookup, so every instance resolves
        /// fingerprints the same way, including the inherited ones copied in by the clone.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Handler sequence shared by all seven methods: lock the target in a using block, read any
        /// in arguments, call ReleaseArgs, call the subclass _impl, then BeginResponse, AddRetval
        /// for each out value, and EndAndSendResponse. If _impl throws, no response is built here
        /// and the using block still disposes the Lock. The cast throws InvalidCastException if the
        /// object is not a StatViewSkeleton.
        /// </summary>
        static void Xml_MaxViewTime_1(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                Int64 var_time;
                // Called even when there are no in arguments, so the request's argument state is
                // released before the implementation runs.
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).MaxViewTime_impl(out var_time);
                i_context.BeginResponse();
                // The single out value becomes the response's return value.
                i_context.AddRetval(var_time);
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// The subclass supplies the maximum time a view holds data. C# requires o_time to be
        /// assigned on every normal return.
        /// </summary>
        protected abstract void MaxViewTime_impl(out Int64 o_time);

        /// <summary>
        /// No arguments and no return value, so the response is an empty begin/end pair that only
        /// acknowledges completion.
        /// </summary>
        static void Xml_Commit_2(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).Commit_impl();
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Called while the handler holds the Lock on this object, so an override runs inside that
        /// scope.
        /// </summary>
        protected abstract void Commit_impl();

        static void Xml_SaveAsTemplate_3(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                string var_name;
                // Index 0 is the schema's only argument, name. The string cast matches the type
                // passed to GetArg.
                var_name = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).SaveAsTemplate_impl(var_name);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Receives the template name exactly as read from the request.
        /// </summary>
        protected abstract void SaveAsTemplate_impl(string i_name);

        static void Xml_GetStatSourceTypes_4(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                string var_statSourceTypes;
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).GetStatSourceTypes_impl(out var_statSourceTypes);
                i_context.BeginResponse();
                // The concatenated source types string is the only value added to the reply.
                i_context.AddRetval(var_statSourceTypes);
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// Per the schema, the result concatenates the stat source types from every stat spec in
        /// the view.
        /// </summary>
        protected abstract void GetStatSourceTypes_impl(out string o_statSourceTypes);

        static void Xml_GetResultStartTime_5(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                Int64 var_time;
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).GetResultStartTime_impl(out var_time);
                i_context.BeginResponse();
                // The result start time goes back as an int64 return value.
                i_context.AddRetval(var_time);
                i_context.EndAndSendResponse();
            }
        }
        protected abstract void GetResultStartTime_impl(out Int64 o_time);

        static void Xml_ExportCsv_6(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                string var_fileName;
                // Same single-string read as SaveAsTemplate: index 0 is fileName.
                var_fileName = (string)i_context.GetArg(typeof(string), 0);
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).ExportCsv_impl(var_fileName);
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// The schema describes this as writing results in CSV format to the named file on the
        /// TestServer.
        /// </summary>
        protected abstract void ExportCsv_impl(string i_fileName);

        static void Xml_GetStats_7(ServerObjectBase i_object, XmlRequestContext i_context) {
            using (new Lock(i_object)) {
                // Declared without a value; the out parameter of GetStats_impl assigns it before
                // AddRetval reads it.
                StatConsumerSkeleton.StatSetList var_statSetList;
                Int64 var_beginTimestamp;
                Int64 var_endTimestamp;
                // Argument indices follow the schema's declaration order, in which position 0 is
                // the out statSetList. The two in timestamps are therefore read at 1 and 2 rather
                // than at 0 and 1.
                var_beginTimestamp = (Int64)i_context.GetArg(typeof(Int64), 1);
                var_endTimestamp = (Int64)i_context.GetArg(typeof(Int64), 2);
                i_context.ReleaseArgs();
                ((StatViewSkeleton)i_object).GetStats_impl(out var_statSetList, var_beginTimestamp, var_endTimestamp);
                i_context.BeginResponse();
                // The StatSetList produced by the implementation is the single return value.
                i_context.AddRetval(var_statSetList);
                i_context.EndAndSendResponse();
            }
        }
        /// <summary>
        /// The schema calls begin and end relative timestamps. The handler passes them through as
        /// read, so an end before begin reaches the implementation unchanged.
        /// </summary>
        protected abstract void GetStats_impl(out StatConsumerSkeleton.StatSetList o_statSetList, Int64 i_beginTimestamp, Int64 i_endTimestamp);

        /// <summary>
        /// Adds no matching of its own; event matching for this type is the same as the base
        /// class's.
        /// </summary>
        public override Boolean EventMatcher(XmlRequestContext i_context) {
            return base.EventMatcher(i_context);
        }

        /// <summary>
        /// Typed facade over PropertyObjectList that carries StatFilterGroup items. The constructor
        /// passes that element type to the base, and each method forwards a typed parameter, so
        /// callers get compile-time type checks.
        /// </summary>
        public class MAIStatFilterGroupList : PropertyObjectList {
            public MAIStatFilterGroupList(Schema i_schema, ServerObjectBase i_parent): base(i_schema, typeof(StatFilterGroup), false, i_parent) {}

            /// <summary>
            /// The new modifier hides the base indexer. Reading casts the stored item, and throws
            /// InvalidCastException if an item of another type was placed there through the base
            /// list.
            /// </summary>
            public new StatFilterGroup this[int i_index] {
                get { return (StatFilterGroup)base[i_index]; }
                set { base[i_index] = value; }
            }
            public void Insert(int i_index, StatFilterGroup i_value) { base.Insert(i_index, i_value); }
            /// <summary>
            /// Returns the index reported by the base Add.
            /// </summary>
            public int Add(StatFilterGroup i_value) { return base.Add(i_value); }
            public bool Contains(StatFilterGroup i_value) { return base.Contains(i_value); }
            public int IndexOf(StatFilterGroup i_value) { return base.IndexOf(i_value); }
            public void Remove(StatFilterGroup i_value) { base.Remove(i_value); }
        }
        /// <summary>
        /// Same facade as the filter group list, restricted to StatSpec. The schema's 10000-entry
        /// cap for statSpecList applies to the list this class wraps.
        /// </summary>
        public class MAIStatSpecList : PropertyObjectList {
            public MAIStatSpecList(Schema i_schema, ServerObjectBase i_parent): base(i_schema, typeof(StatSpec), false, i_parent) {}

            /// <summary>
            /// Typed indexer, with the same cast behavior as the other wrappers.
            /// </summary>
            public new StatSpec this[int i_index] {
                get { return (StatSpec)base[i_index]; }
                set { base[i_index] = value; }
            }
            public void Insert(int i_index, StatSpec i_value) { base.Insert(i_index, i_value); }
            public int Add(StatSpec i_value) { return base.Add(i_value); }
            public bool Contains(StatSpec i_value) { return base.Contains(i_value); }
            public int IndexOf(StatSpec i_value) { return base.IndexOf(i_value); }
            public void Remove(StatSpec i_value) { base.Remove(i_value); }
        }
        /// <summary>
        /// Same facade, restricted to StatAttributeList items.
        /// </summary>
        public class MAIStatAttributeListList : PropertyObjectList {
            public MAIStatAttributeListList(Schema i_schema, ServerObjectBase i_parent): base(i_schema, typeof(StatAttributeList), false, i_parent) {}

            public new StatAttributeList this[int i_index] {
                get { return (StatAttributeList)base[i_index]; }
                set { base[i_index] = value; }
            }
            public void Insert(int i_index, StatAttributeList i_value) { base.Insert(i_index, i_value); }
            public int Add(StatAttributeList i_value) { return base.Add(i_value); }
            public bool Contains(StatAttributeList i_value) { return base.Contains(i_value); }
            public int IndexOf(StatAttributeList i_value) { return base.IndexOf(i_value); }
            public void Remove(StatAttributeList i_value) { base.Remove(i_value); }
        }
        /// <summary>
        /// Same facade, restricted to CsvHeaderField items.
        /// </summary>
        public class MAICsvHeaderFieldList : PropertyObjectList {
            public MAICsvHeaderFieldList(Schema i_schema, ServerObjectBase i_parent): base(i_schema, typeof(CsvHeaderField), false, i_parent) {}

            /// <summary>
            /// Reading casts to CsvHeaderField; writing stores the value through the base indexer.
            /// </summary>
            public new CsvHeaderField this[int i_index] {
                get { return (CsvHeaderField)base[i_index]; }
                set { base[i_index] = value; }
            }
            public void Insert(int i_index, CsvHeaderField i_value) { base.Insert(i_index, i_value); }
            public int Add(CsvHeaderField i_value) { return base.Add(i_value); }
            public bool Contains(CsvHeaderField i_value) { return base.Contains(i_value); }
            public int IndexOf(CsvHeaderField i_value) { return base.IndexOf(i_value); }
            public void Remove(CsvHeaderField i_value) { base.Remove(i_value); }
        }

        #region type info
        /// <summary>
        /// Builds a new ClassInfo on every read. It lists StatView as a user-defined type version
        /// 1, names typeof(StatView) as the class, and links TreeNodeSkeleton's class info as the
        /// parent. The flags and the trailing empty string are passed through as written.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo { 
            get {
                ArrayList typeInfoList = new ArrayList();
                typeInfoList.Add(new PackageManager.UserDefinedTypeVersion(@"StatView", 1, false));
                return new PackageManager.ClassInfo(
                        TreeNodeSkeleton._classInfo, typeof(StatView), @"StatView", 1, false, typeInfoList, @"");
            }
        }
        #endregion type info
    }
}
