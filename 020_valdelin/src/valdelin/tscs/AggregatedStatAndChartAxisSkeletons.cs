/*
 * Builds the schema-backed skeleton base classes for an aggregated stat and for chart axes. Each
 * class parses its kMetaSchema XML into a static SchemaNode chained to its parent's schema, and
 * clones the parent skeleton's remote-method table in its static constructor. Instance
 * constructors look up each declared property's Schema by name in that node's property map and
 * wrap the value in a Property object. Public accessors read and write through those objects,
 * raising a Changing event before and a Changed event after each real change. _classInfo reports
 * each type's name and version, chained to its base class info; the X and Y axis skeletons derive
 * from the concrete ChartAxis, so skeleton and concrete classes alternate in the chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using valdelin.ct;
using valdelin.scs;

/*
 * Generated Methods:
 * 
 * 	GetRemoteMethodStatic(string i_fingerprint)
 */
namespace valdelin.tscs
{
	#region Resource strings
	#endregion

	#region Skeleton classes
	/// <summary>
	/// Abstract base for AggregatedStat: extends StatSpec with a single list property,
	/// statFilterList, whose items are StatFilter objects as declared in kMetaSchema.
	/// </summary>
	public abstract class AggregatedStatSkeleton:StatSpec
	{
		/// <summary>
		/// Parsed once by the static constructor; the &lt;name&gt; of the PropertyNodeList must
		/// equal the key the instance constructor looks up in the property map.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""AggregatedStat"" baseType=""StatSpec"">
                <help>A unique specification for a stat in StatView includes StatSpec plus a filter list</help>
                <PropertyNodeList nodeType=""StatFilter"">
            		<name>statFilterList</name>
            		<description>List of filters selected by user or application</description>
            		<help>List of filters selected by user or application</help>
                </PropertyNodeList>
            </Node>
        ";
		/// <summary>
		/// Parsed form of kMetaSchema, chained to StatSpec's schema node; shared by every instance
		/// and returned by the schema property.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema;
		/// <summary>
		/// Maps a fingerprint string to an XRemoteMethod for this class; it starts as a copy of the
		/// base skeleton's table.
		/// </summary>
		protected static readonly System.Collections.Hashtable ms_Methods;

		#region Class initializer
		static AggregatedStatSkeleton()
		{
			ms_metaSchema = new SchemaNode(kMetaSchema, StatSpec.ms_metaSchema);
			ms_Methods = null;
            // Hashtable.Clone is shallow: the table itself is new, so entries added to it never
            // reach StatSpecSkeleton's table, but the XRemoteMethod objects are shared. Reading
            // StatSpecSkeleton.ms_Methods first runs that class's static constructor if it has not
            // run yet.
            ms_Methods = (Hashtable)StatSpecSkeleton.ms_Methods.Clone();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Assigned in the constructor, so every constructed instance holds a list here.
		/// </summary>
		protected MAIStatFilterList m_statFilterList = null;
		#endregion

		#region Construction, Destruction and Initialization
		public AggregatedStatSkeleton()
		{
			SortedList props;
			// The map is keyed by the <name> values of the schema's properties; the non-generic
			// SortedList indexer yields null for a key it lacks, so a renamed property would pass
			// a null Schema on.
			props = ms_metaSchema.GetPropertyMap();
			// The list is given this object as its parent and StatFilter as its element type.
			m_statFilterList = new MAIStatFilterList((Schema)props["statFilterList"], this);
		}
		/// <summary>
		/// Does its work only while m_disposed is false; the base teardown runs first, then the
		/// filter list this class created.
		/// </summary>
		public override void Dispose()
		{
			if (!m_disposed)
			{
				base.Dispose();
				m_statFilterList.Dispose();
			}
		}
		#endregion

		#region Property Accessors
		/// <summary>
		/// Overridden so code working through a base reference gets this class's schema rather than
		/// StatSpec's.
		/// </summary>
		public override SchemaNode schema
		{
			get { return ms_metaSchema; }
		}
		/// <summary>
		/// Get-only: callers change the list's contents, never replace the list.
		/// </summary>
		[SerializableProperty]
		public MAIStatFilterList statFilterList
		{
			get { return m_statFilterList; }
		}
		#endregion

		#region Remote Method Invokers
        /// <summary>
        /// Looks up a remote method by fingerprint without needing an instance; a fingerprint
        /// missing from the table gives null, since Hashtable's indexer returns null for absent
        /// keys.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
        	return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
		/// <summary>
		/// Same lookup as GetRemoteMethodStatic, but virtual, so a call through a base reference
		/// reaches the table of the object's own class.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Adds no matching of its own and defers wholly to the base class.
		/// </summary>
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher(i_context);
		}
        #endregion

		#region Class Information
		/// <summary>
		/// Builds a fresh ClassInfo on every get: one version entry for "AggregatedStat" at version
		/// 1, chained to StatSpecSkeleton's class info as the base.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("AggregatedStat", 1, false));
				return new PackageManager.ClassInfo(StatSpecSkeleton._classInfo,  typeof(AggregatedStat),  "AggregatedStat", 1, false,  versions, "");
			}
		}
		#endregion

		#region Nested classes for properties of aggregate type
		/// <summary>
		/// Typed face over PropertyObjectList with StatFilter as the element type; each member
		/// forwards to the untyped base, and the indexer getter casts the result.
		/// </summary>
		public class MAIStatFilterList:PropertyObjectList
		{
			public MAIStatFilterList(Schema i_schema, ServerObjectBase i_parent):base(i_schema, typeof(StatFilter), false, i_parent)
			{
			}

			public StatFilter this[int i_index]
			{
				// The cast throws InvalidCastException if the slot holds anything other than a
				// StatFilter.
				get { return (StatFilter)base[i_index]; }
				set { base[i_index] = value; }
			}

			public void Insert(int i_index, StatFilter i_value)
			{
				base.Insert(i_index, i_value);
			}

			/// <summary>
			/// Returns the index the base Add reports.
			/// </summary>
			public int Add(StatFilter i_value)
			{
				return base.Add(i_value);
			}

			public bool Contains(StatFilter i_value)
			{
				return base.Contains(i_value);
			}

			public int IndexOf(StatFilter i_value)
			{
				return base.IndexOf(i_value);
			}

			public void Remove(StatFilter i_value)
			{
				base.Remove(i_value);
			}
		}
		#endregion

		#region Nested classes supporting methods
		#endregion
	}
	#endregion

	#region Skeleton classes
	/// <summary>
	/// Abstract root of the chart-axis hierarchy; it declares no properties, only a schema, a
	/// method table and class info.
	/// </summary>
	public abstract class ChartAxisSkeleton : XProtocolObject
	{
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ChartAxis"" baseType="""">
                <help>Base class for X and Y Axis Properties for StatViewer Charts</help>
            </Node>
        ";
		public static readonly SchemaNode ms_metaSchema;
		protected static readonly System.Collections.Hashtable ms_Methods;

		#region Class initializer
		static ChartAxisSkeleton()
		{
			// Chained to XProtocolObject's schema node.
			ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObject.ms_metaSchema);
			ms_Methods = null;
            // Copied from XProtocolObjectSkeleton's table; the X and Y axis skeletons clone this
            // copy in turn.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
		}
		#endregion

		#region Properties
		#endregion

		#region Construction, Destruction and Initialization
		/// <summary>
		/// Fetches the property map but assigns nothing from it, as the schema declares no
		/// properties.
		/// </summary>
		public ChartAxisSkeleton()
		{
			SortedList props;
			props = ms_metaSchema.GetPropertyMap();
		}
		/// <summary>
		/// Nothing of its own to release, so it only forwards to the base while m_disposed is
		/// false.
		/// </summary>
		public override void Dispose()
		{
			if (!m_disposed)
			{
				base.Dispose();
			}
		}
		#endregion

		#region Property Accessors
		public override SchemaNode schema
		{
			get { return ms_metaSchema; }
		}
		#endregion

		#region Remote Method Invokers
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
        #endregion

		#region Class Information
		/// <summary>
		/// Fresh ClassInfo per get, naming ChartAxis at version 1 with XProtocolObjectSkeleton's
		/// class info as its base.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("ChartAxis", 1, false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,  typeof(ChartAxis),  "ChartAxis", 1, false,  versions, "");
			}
		}
		#endregion
	}
	#endregion

	#region Skeleton classes
	/// <summary>
	/// Derives from the concrete ChartAxis, so ChartAxis.ms_metaSchema below resolves to the static
	/// field ChartAxis inherits from ChartAxisSkeleton.
	/// </summary>
	public abstract class ChartXAxisSkeleton : ChartAxis
	{
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ChartXAxis"" baseType=""ChartAxis"">
                <help>X Axis Properties for StatViewer Charts</help>
            
                <PropertyBoolean permission=""h"">
                    <name>scrollScale</name>
                    <displayName>Enable Scroll Scale</displayName>
                    <category>XAxis</category>
                    <default>true</default>
                    <description>Enable Scaling Scrollbar on X Axis</description>
                    <help>Deprecated</help>
                </PropertyBoolean>
            
            </Node>
        ";
		public static readonly SchemaNode ms_metaSchema;
		protected static readonly System.Collections.Hashtable ms_Methods;
		/// <summary>
		/// Changing fires before the new value is stored, Changed after; both carry the property's
		/// name, the old value and the new one.
		/// </summary>
		public event ValueChangeHandler EventScrollScaleChanging;
		public event ValueChangeHandler EventScrollScaleChanged;

		#region Class initializer
		static ChartXAxisSkeleton()
		{
			ms_metaSchema = new SchemaNode(kMetaSchema, ChartAxis.ms_metaSchema);
			ms_Methods = null;
            // Starts from a copy of ChartAxisSkeleton's table, reached through the base skeleton
            // rather than through ChartAxis.
            ms_Methods = (Hashtable)ChartAxisSkeleton.ms_Methods.Clone();
		}
		#endregion

		#region Properties
		protected PropertyBool m_scrollScale = null;
		#endregion

		#region Construction, Destruction and Initialization
		public ChartXAxisSkeleton()
		{
			SortedList props;
			props = ms_metaSchema.GetPropertyMap();
			// The default true repeats the schema's <default>; the two are kept separately, so a
			// change to one must be copied to the other.
			m_scrollScale = new PropertyBool(true, (Schema)props["scrollScale"], this);
		}
		public override void Dispose()
		{
			if (!m_disposed)
			{
				base.Dispose();
				// Runs after base.Dispose, mirroring the other skeletons' order.
				m_scrollScale.Dispose();
			}
		}
		#endregion

		#region Property Accessors
		public override SchemaNode schema
		{
			get { return ms_metaSchema; }
		}
		[SerializableProperty]
		public bool scrollScale
		{
			get { return m_scrollScale.v; }
			set
			{
				// Boxed so Object.Equals compares by value. Example: with scrollScale true,
				// setting true returns here and raises nothing; setting false raises
				// Changing(true, false), stores false, then raises Changed.
				object value_old = m_scrollScale.v;
				if (Object.Equals(value_old, value))
					return;

				// Changing is invoked directly and skipped when the current ExecContext disables
				// events; its handlers run before the store, so the getter still gives them the
				// old value.
				if (EventScrollScaleChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventScrollScaleChanging(this, new ValueChangeEvent(m_scrollScale.Name, value_old, value));
				}
				m_scrollScale.v = value;
				// Changed is routed through ExecContext.ProcessEvent instead, and this code makes
				// no DisableEvents check before it.
				if (EventScrollScaleChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventScrollScaleChanged, this, new ValueChangeEvent(m_scrollScale.Name, value_old, value));
				}
			}
		}
		#endregion

		#region Remote Method Invokers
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
        #endregion

		#region Class Information
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("ChartXAxis", 1, false));
				return new PackageManager.ClassInfo(ChartAxisSkeleton._classInfo,  typeof(ChartXAxis),  "ChartXAxis", 1, false,  versions, "");
			}
		}
		#endregion
	}
	#endregion

	#region Skeleton classes
	/// <summary>
	/// Abstract base for ChartYAxis, holding seven axis properties, each with its own
	/// Changing/Changed event pair.
	/// </summary>
	public abstract class ChartYAxisSkeleton : ChartAxis
	{
		/// <summary>
		/// Declares three read-write properties (yAxisRange, yAxisRangeMax, yAxisRangeMin) and four
		/// marked with permission "h".
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ChartYAxis"" baseType=""ChartAxis"">
                 <help>X Axis Properties for StatViewer Charts</help>
                 
                 <PropertyInt permission=""h"">
                    <name>yAxisExtent</name>
                    <category>YAxis</category>
                    <description></description>
                    <default>85</default>
                    <min>0</min>
                    <max>500</max>
                    <visible>type==YAxis</visible>
                    <help>Deprecated</help>
                </PropertyInt>
                
                <PropertyString permission=""rw"">
                    <name>yAxisRange</name>
                    <displayName>Range</displayName>
                    <category>YAxis</category>
                    <description></description>
                    <default>Auto</default>
                    <visible>type==YAxis</visible>
                    <help>Y Axis Range options: Auto, Fixed, or Normalize</help>
                </PropertyString>
                
                <PropertyInt permission=""rw"">
                    <name>yAxisRangeMax</name>
                    <displayName>Range Max</displayName>
                    <category>YAxis</category>
                    <description></description>
                    <default>100</default>
                    <visible>type==YAxis</visible>
                    <help>Y Axis maximum value for fixed range</help>
                </PropertyInt>
            
                <PropertyInt permission=""rw"">
                    <name>yAxisRangeMin</name>
                    <displayName>Range Min</displayName>
                    <category>YAxis</category>
                    <description></description>
                    <default>0</default>
                    <visible>type==YAxis</visible>
                    <help>Y Axis minimum value for fixed range</help>
                </PropertyInt>
            
                <PropertyBoolean permission=""h"">
                    <name>autoScale</name>
                    <visible>type==YAxis</visible>
                    <help>Deprecated</help>
                </PropertyBoolean>
            
                <PropertyBoolean permission=""h"">
                    <name>logScale</name>
                    <visible>type==YAxis</visible>
                    <help>Deprecated</help>
                </PropertyBoolean>
            
                <PropertyBoolean permission=""h"">
                    <name>yAxisScrollScale</name>
                    <displayName>Enable Scroll Scale</displayName>
                    <category>YAxis</category>
                    <default>true</default>
                    <description>Enable Scaling Scrollbar on Y-Axis.</description>
                    <visible>type==YAxis</visible>
                    <help>Deprecated</help>
                </PropertyBoolean>
            
            </Node>
        ";
		public static readonly SchemaNode ms_metaSchema;
		protected static readonly System.Collections.Hashtable ms_Methods;
		/// <summary>
		/// Seven pairs, one per property; every setter below follows the same compare, Changing,
		/// store, Changed sequence.
		/// </summary>
		public event ValueChangeHandler EventYAxisExtentChanging;
		public event ValueChangeHandler EventYAxisExtentChanged;
		public event ValueChangeHandler EventYAxisRangeChanging;
		public event ValueChangeHandler EventYAxisRangeChanged;
		public event ValueChangeHandler EventYAxisRangeMaxChanging;
		public event ValueChangeHandler EventYAxisRangeMaxChanged;
		public event ValueChangeHandler EventYAxisRangeMinChanging;
		public event ValueChangeHandler EventYAxisRangeMinChanged;
		public event ValueChangeHandler EventAutoScaleChanging;
		public event ValueChangeHandler EventAutoScaleChanged;
		public event ValueChangeHandler EventLogScaleChanging;
		public event ValueChangeHandler EventLogScaleChanged;
		public event ValueChangeHandler EventYAxisScrollScaleChanging;
		public event ValueChangeHandler EventYAxisScrollScaleChanged;

		#region Class initializer
		static ChartYAxisSkeleton()
		{
			ms_metaSchema = new SchemaNode(kMetaSchema, ChartAxis.ms_metaSchema);
			ms_Methods = null;
            // Cloned from ChartAxisSkeleton's table, as ChartXAxisSkeleton does.
            ms_Methods = (Hashtable)ChartAxisSkeleton.ms_Methods.Clone();
		}
		#endregion

		#region Properties
		protected PropertyInt m_yAxisExtent = null;
		protected PropertyString m_yAxisRange = null;
		protected PropertyInt m_yAxisRangeMax = null;
		protected PropertyInt m_yAxisRangeMin = null;
		protected PropertyBool m_autoScale = null;
		protected PropertyBool m_logScale = null;
		protected PropertyBool m_yAxisScrollScale = null;
		#endregion

		#region Construction, Destruction and Initialization
		public ChartYAxisSkeleton()
		{
			SortedList props;
			props = ms_metaSchema.GetPropertyMap();
			// The defaults 85, "Auto", 100, 0 and true repeat the schema's <default> values;
			// autoScale and logScale use the overload without a default, and the schema gives them
			// none.
			m_yAxisExtent = new PropertyInt(85, (Schema)props["yAxisExtent"], this);
			m_yAxisRange = new PropertyString("Auto", (Schema)props["yAxisRange"], this);
			m_yAxisRangeMax = new PropertyInt(100, (Schema)props["yAxisRangeMax"], this);
			m_yAxisRangeMin = new PropertyInt(0, (Schema)props["yAxisRangeMin"], this);
			m_autoScale = new PropertyBool((Schema)props["autoScale"], this);
			m_logScale = new PropertyBool((Schema)props["logScale"], this);
			m_yAxisScrollScale = new PropertyBool(true, (Schema)props["yAxisScrollScale"], this);
		}
		public override void Dispose()
		{
			if (!m_disposed)
			{
				// Base teardown first, then the seven properties in declaration order.
				base.Dispose();
				m_yAxisExtent.Dispose();
				m_yAxisRange.Dispose();
				m_yAxisRangeMax.Dispose();
				m_yAxisRangeMin.Dispose();
				m_autoScale.Dispose();
				m_logScale.Dispose();
				m_yAxisScrollScale.Dispose();
			}
		}
		#endregion

		#region Property Accessors
		public override SchemaNode schema
		{
			get { return ms_metaSchema; }
		}
		/// <summary>
		/// Exposed as long; the schema declares a range of 0 to 500, and this setter does no range
		/// check of its own.
		/// </summary>
		[SerializableProperty]
		public long yAxisExtent
		{
			get { return m_yAxisExtent.v; }
			set
			{
				object value_old = m_yAxisExtent.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventYAxisExtentChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventYAxisExtentChanging(this, new ValueChangeEvent(m_yAxisExtent.Name, value_old, value));
				}
				m_yAxisExtent.v = value;
				if (EventYAxisExtentChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventYAxisExtentChanged, this, new ValueChangeEvent(m_yAxisExtent.Name, value_old, value));
				}
			}
		}
		[SerializableProperty]
		public string yAxisRange
		{
			get { return m_yAxisRange.v; }
			set
			{
				// Kept as string; Object.Equals compares string contents and accepts null on
				// either side, so setting "Auto" while the value is "Auto" raises no event.
				string value_old = m_yAxisRange.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventYAxisRangeChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventYAxisRangeChanging(this, new ValueChangeEvent(m_yAxisRange.Name, value_old, value));
				}
				m_yAxisRange.v = value;
				if (EventYAxisRangeChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventYAxisRangeChanged, this, new ValueChangeEvent(m_yAxisRange.Name, value_old, value));
				}
			}
		}
		/// <summary>
		/// Set independently of yAxisRangeMin: nothing here keeps the minimum at or below the
		/// maximum, and each raises only its own events.
		/// </summary>
		[SerializableProperty]
		public long yAxisRangeMax
		{
			get { return m_yAxisRangeMax.v; }
			set
			{
				object value_old = m_yAxisRangeMax.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventYAxisRangeMaxChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventYAxisRangeMaxChanging(this, new ValueChangeEvent(m_yAxisRangeMax.Name, value_old, value));
				}
				m_yAxisRangeMax.v = value;
				if (EventYAxisRangeMaxChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventYAxisRangeMaxChanged, this, new ValueChangeEvent(m_yAxisRangeMax.Name, value_old, value));
				}
			}
		}
		/// <summary>
		/// Counterpart of yAxisRangeMax; with the defaults the fixed range is 0 to 100.
		/// </summary>
		[SerializableProperty]
		public long yAxisRangeMin
		{
			get { return m_yAxisRangeMin.v; }
			set
			{
				object value_old = m_yAxisRangeMin.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventYAxisRangeMinChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventYAxisRangeMinChanging(this, new ValueChangeEvent(m_yAxisRangeMin.Name, value_old, value));
				}
				m_yAxisRangeMin.v = value;
				if (EventYAxisRangeMinChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventYAxisRangeMinChanged, this, new ValueChangeEvent(m_yAxisRangeMin.Name, value_old, value));
				}
			}
		}
		[SerializableProperty]
		public bool autoScale
		{
			get { return m_autoScale.v; }
			set
			{
				object value_old = m_autoScale.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventAutoScaleChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventAutoScaleChanging(this, new ValueChangeEvent(m_autoScale.Name, value_old, value));
				}
				m_autoScale.v = value;
				if (EventAutoScaleChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventAutoScaleChanged, this, new ValueChangeEvent(m_autoScale.Name, value_old, value));
				}
			}
		}
		[SerializableProperty]
		public bool logScale
		{
			get { return m_logScale.v; }
			set
			{
				object value_old = m_logScale.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventLogScaleChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventLogScaleChanging(this, new ValueChangeEvent(m_logScale.Name, value_old, value));
				}
				m_logScale.v = value;
				if (EventLogScaleChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventLogScaleChanged, this, new ValueChangeEvent(m_logScale.Name, value_old, value));
				}
			}
		}
		[SerializableProperty]
		public bool yAxisScrollScale
		{
			get { return m_yAxisScrollScale.v; }
			set
			{
				object value_old = m_yAxisScrollScale.v;
				if (Object.Equals(value_old, value))
					return;

				if (EventYAxisScrollScaleChanging != null &&
					!ExecContext.CurrentContext.DisableEvents)
				{
					EventYAxisScrollScaleChanging(this, new ValueChangeEvent(m_yAxisScrollScale.Name, value_old, value));
				}
				m_yAxisScrollScale.v = value;
				if (EventYAxisScrollScaleChanged != null)
				{
					ExecContext.CurrentContext.ProcessEvent(EventYAxisScrollScaleChanged, this, new ValueChangeEvent(m_yAxisScrollScale.Name, value_old, value));
				}
			}
		}
		#endregion

		#region Remote Method Invokers
        /// <summary>
        /// Same fingerprint lookup as in the other skeletons, against this class's own copy of the
        /// table.
        /// </summary>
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
        #endregion

		#region Class Information
		/// <summary>
		/// Fresh ClassInfo per get, naming ChartYAxis at version 1 with ChartAxisSkeleton's class
		/// info as its base.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("ChartYAxis", 1, false));
				return new PackageManager.ClassInfo(ChartAxisSkeleton._classInfo,  typeof(ChartYAxis),  "ChartYAxis", 1, false,  versions, "");
			}
		}
		#endregion
	}
	#endregion
}
