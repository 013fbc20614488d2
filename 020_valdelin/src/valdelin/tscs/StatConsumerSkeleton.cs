/*
 * Declares the abstract base for stat consumers as a TreeNode subclass, with an XML meta-schema
 * describing the value, change and set records it exchanges and the matching C# data classes. The
 * schema text is parsed once into a static SchemaNode linked to the TreeNode schema, and every
 * instance returns that object through the schema property. A static constructor copies the
 * parent's remote-method table so fingerprint lookups also resolve inherited entries, and
 * _classInfo reports the parent class info and the versioned user-defined types. The data classes
 * nest: a StatSet carries a timestamp plus a StatValueList and a StatChangeList.
 */
using System;
using System.Collections;
using valdelin.IStatManagerPackage;
using log4net;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <summary>
	/// Any consumer of stats, could be views or logs or other
	/// </summary>
	public abstract class StatConsumerSkeleton: TreeNode
	{
		#region Schema

		/// <summary>
		/// Enum choice values and member defaults here agree with the C# types below: kInt 0 and
		/// kString 1, StatValue.id -1, the three StatChange indexes -1, strings empty and numbers
		/// 0, so a freshly constructed object holds the schema defaults.
		/// </summary>
		public const string kMetaSchema =
			@"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatConsumer"" baseType=""TreeNode"">
                <help>Any consumer of stats, could be views or logs or other</help>
                
                <Enum name=""eStatValueType"">
                    <help>Stat value types supported</help>    
                    <Choices>
                        <Choice symbol=""kInt"" value=""0"" />
                        <Choice symbol=""kString"" value=""1"" />
                    </Choices>
                </Enum>
            
                <Struct name=""StatValue"" version=""1"">
                    <help>The value a stat at a point in time</help>
                    <Member name=""id"" type=""int32"" default=""-1"" version=""1"">
                        <help>The id of an array type stat value </help>
                    </Member> 
                    <Member name=""type"" type=""int32"" default=""0"" version=""1"">
                        <help>The type a stat value, int or string</help>
                    </Member> 
                    <Member name=""intValue"" type=""int64"" default=""0"" version=""1"" >
                        <help>The value of a stat when type is int</help>
                    </Member> 
                    <Member name=""stringValue"" type=""string"" default="""" version=""1"" >
                        <help>The value of a stat when type is string</help>
                    </Member> 
                    <Member name=""timestamp"" type=""int64"" default=""0"" version=""1"" >
                        <help>The timestamp of a stat value</help>
                    </Member>         
                </Struct>
                
                <List name=""StatValueList"" type=""StatConsumer.StatValue"" />
                
                <Struct name=""StatChange"" version=""1"">  
                    <help>A new change in a list of stats</help>
                    <Member name=""newIndex"" type=""int64"" default=""-1"" version=""1"" >
                        <help>The index of a new stat</help>
                    </Member>         
                    <Member name=""resultIndex"" type=""int64"" default=""-1"" version=""1"" >
                        <help>The index of stat set value within stat request result.
                        For each stat set value, there will be one set of stat result 
                        logged into the DataStore. And multiple set of values logged 
                        into views. This index will be identical with newIndex for result.
                        It will be referencing to the result newIndex in view based stat 
                        set value.""</help>
                    </Member> 
                    <Member name=""statSpecIndex"" type=""int64"" default=""-1"" version=""1"" >
                        <help>The stat view statSpecList index of a new stat</help>
                    </Member>         
                    <Member name=""statSourceType"" type=""string"" default="""" version=""1"" >
                        <help>The stat catalog source type of a new stat</help>
                    </Member>         
                    <Member name=""statName"" type=""string"" default="""" version=""1"" >
                        <help>The stat catalog name of a new stat</help>
                    </Member>         
                    <Member name=""statSpecCaption"" type=""string"" default="""" version=""1"" >
                        <help>The displayable caption of a new stat</help>
                    </Member>         
                    <Member name=""csvStatLabel"" type=""string"" default="""" version=""1"" >
                        <help>The label of a new stat for a csv log</help>
                    </Member>         
                    <Member name=""csvFunctionLabel"" type=""string"" default="""" version=""1"" >
                        <help>The label of the aggregation function for csv log</help>
                    </Member>
                    <Member name=""filterGroupCaption"" type=""string"" default="""" version=""1"" >
                        <help>A shorter identifier for specific filter</help>
                    </Member>
                    <Member name=""filterGroupToolTip"" type=""string"" default="""" version=""1""  >
                        <help>A longer identifier for specific filter</help>
                    </Member>
                </Struct>        
            
                <List name=""StatChangeList"" type=""StatConsumer.StatChange"" />    
            
                <Struct name=""StatSet"" version=""1"">
                    <help>A timestamped delivery of a set of stats along and changes in the list from the last delivery</help>
                    <Member name=""timestamp"" type=""int64"" default=""0"" version=""1"" >
                        <help>The timestamp for a stat set</help>
                    </Member>         
                    <Member name=""stats"" type=""StatConsumer.StatValueList"" version=""1"" >
                        <help>The list of stats in a stat set</help>
                    </Member>         
                    <Member name=""changes"" type=""StatConsumer.StatChangeList"" version=""1"" >
                        <help>The list of changes in a stat set</help>
                    </Member>         
                </Struct>
            
                <List name=""StatSetList"" type=""StatConsumer.StatSet"" />
            
            </Node>
        ";

		/// <summary>
		/// Static readonly, so it is built once at type initialisation and shared by all instances;
		/// the second argument links it to the TreeNode schema named as baseType in the XML.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, TreeNodeSkeleton.ms_metaSchema);
		#endregion



		#region Instance Data

		#endregion


		#region Constructors & Destructor

		/// <summary>
		/// The property map returned here is not stored, because this class declares no property
		/// fields of its own to bind to schema entries.
		/// </summary>
		public StatConsumerSkeleton()
		{
			ms_metaSchema.GetPropertyMap();
		}

        /// <summary>
        /// Only forwards to the base while m_disposed is false; there are no owned properties to
        /// release here, unlike the filter group skeleton.
        /// </summary>
        public override void Dispose()
        {
            if (!m_disposed)
            {
                base.Dispose();
            }
        }
        #endregion


		#region Schema

		/// <summary>
		/// Returns the shared static schema, so every instance reports the very same SchemaNode
		/// object.
		/// </summary>
		public override SchemaNode schema
		{
			get {return ms_metaSchema;}
		}

		#endregion


		#region XProtocol Initializations
		/// <summary>
		/// This static field hides the parent's ms_Methods of the same name, giving this class its
		/// own fingerprint table; it is readonly but may be assigned in the static constructor.
		/// </summary>
		protected static readonly Hashtable ms_Methods = null;

		/// <summary>
		/// Hashtable.Clone makes a shallow copy, so the table starts with every parent entry while
		/// later additions here do not change TreeNodeSkeleton's table.
		/// </summary>
		static StatConsumerSkeleton()
		{
			ms_Methods = (Hashtable)TreeNodeSkeleton.ms_Methods.Clone();
		}

		/// <summary>
		/// The Hashtable indexer returns null for an unknown key, so an unregistered fingerprint
		/// yields null rather than throwing; a null fingerprint throws ArgumentNullException.
		/// </summary>
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Uses the same static table as GetRemoteMethodStatic, so both lookups give identical
		/// results for this class.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Adds no matching of its own; the decision rests entirely on the base implementation.
		/// </summary>
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher (i_context);
		}

		/// <summary> Returns class, superclass, and implementation information about StatConsumer </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			// A new list and ClassInfo are built on each access. Four type entries are registered,
			// all version 1: the three structs and the node itself, with TreeNodeSkeleton's info
			// as parent and the concrete StatConsumer as the implementing type.
			get
			{
				ArrayList udtList = new ArrayList();

				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatConsumer.StatValue",1,false));
				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatConsumer.StatChange",1,false));
				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatConsumer.StatSet",1,false));
				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatConsumer",1,false));
				return new PackageManager.ClassInfo(TreeNodeSkeleton._classInfo,typeof(StatConsumer),"StatConsumer",1,false,udtList,"");
			}
		}

		#endregion



		#region Data Structures


		/// <summary>
		/// The type field holds an eStatValueType as an int; per the schema help, intValue applies
		/// when it is kInt and stringValue when it is kString, and id -1 is the default for a value
		/// that is not an array element.
		/// </summary>
		public class StatValue : valdelin.ct.Udt1Struct
		{
			private int m_id = -1;
			private int m_type = 0;
			private Int64 m_intValue = 0;
			private string m_stringValue = "";
			private Int64 m_timestamp = 0;

			public int id
			{
				get { return m_id; }
				set { m_id = value; }
			}
			public int type
			{
				get { return m_type; }
				set { m_type = value; }
			}
			public Int64 intValue
			{
				get { return m_intValue; }
				set { m_intValue = value; }
			}
			public string stringValue
			{
				get { return m_stringValue; }
				set { m_stringValue = value; }
			}
			public Int64 timestamp
			{
				get { return m_timestamp; }
				set { m_timestamp = value; }
			}
        }
		/// <summary>
		/// Typed wrapper over the inherited m_list: ElementType reports StatValue, the indexer
		/// casts on read, and each typed member forwards directly to the same call on m_list.
		/// </summary>
		public class StatValueList : valdelin.ct.Udt1List
		{
			public override Type ElementType {get {return typeof(StatValue);}}
			public StatValue this[int i_index] {get{return (StatValue)m_list[i_index];} set { m_list[i_index] = value; }}
			public void Insert(int i_index, StatValue i_value)
				{ m_list.Insert(i_index, i_value);}
			public void Remove(StatValue i_value)
				{ m_list.Remove(i_value); }
			public bool Contains(StatValue i_value)
				{ return m_list.Contains(i_value); }
			public int IndexOf(StatValue i_value)
				{ return m_list.IndexOf(i_value); }
			public int Add(StatValue i_value)
				{ return m_list.Add(i_value); }
		}
		/// <summary>
		/// The three Int64 indexes default to -1 and every label defaults to empty. Per the schema
		/// help, resultIndex equals newIndex in a result set and points at the result's newIndex in
		/// a view-based set.
		/// </summary>
		public class StatChange : valdelin.ct.Udt1Struct
		{
			private Int64 m_newIndex = -1;
			private Int64 m_resultIndex = -1;
			private Int64 m_statSpecIndex = -1;
			private string m_statSourceType = "";
			private string m_statName = "";
			private string m_statSpecCaption = "";
			private string m_csvStatLabel = "";
			private string m_csvFunctionLabel = "";
			private string m_filterGroupCaption = "";
			private string m_filterGroupToolTip = "";

			public Int64 newIndex
			{
				get { return m_newIndex; }
				set { m_newIndex = value; }
			}
			public Int64 resultIndex
			{
				get { return m_resultIndex; }
				set { m_resultIndex = value; }
			}
			public Int64 statSpecIndex
			{
				get { return m_statSpecIndex; }
				set { m_statSpecIndex = value; }
			}
			public string statSourceType
			{
				get { return m_statSourceType; }
				set { m_statSourceType = value; }
			}
			public string statName
			{
				get { return m_statName; }
				set { m_statName = value; }
			}
			public string statSpecCaption
			{
				get { return m_statSpecCaption; }
				set { m_statSpecCaption = value; }
			}
			public string csvStatLabel
			{
				get { return m_csvStatLabel; }
				set { m_csvStatLabel = value; }
			}
			public string csvFunctionLabel
			{
				get { return m_csvFunctionLabel; }
				set { m_csvFunctionLabel = value; }
			}
			public string filterGroupCaption
			{
				get { return m_filterGroupCaption; }
				set { m_filterGroupCaption = value; }
			}
			public string filterGroupToolTip
			{
				get { return m_filterGroupToolTip; }
				set { m_filterGroupToolTip = value; }
			}
		}
		public class StatChangeList : valdelin.ct.Udt1List
		{
			public override Type ElementType {get {return typeof(StatChange);}}
			public StatChange this[int i_index] {get{return (StatChange)m_list[i_index];} set { m_list[i_index] = value; }}
			public void Insert(int i_index, StatChange i_value)
				{ m_list.Insert(i_index, i_value);}
			public void Remove(StatChange i_value)
				{ m_list.Remove(i_value); }
			public bool Contains(StatChange i_value)
				{ return m_list.Contains(i_value); }
			public int IndexOf(StatChange i_value)
				{ return m_list.IndexOf(i_value); }
			public int Add(StatChange i_value)
				{ return m_list.Add(i_value); }
        }


		/// <summary>
		/// Each StatSet starts with its own empty stats and changes lists, so both stay non-null
		/// unless a setter assigns null; timestamp starts at 0.
		/// </summary>
		public class StatSet : valdelin.ct.Udt1Struct
		{
			private Int64 m_timestamp;
			private StatValueList m_stats = new StatValueList();
			private StatChangeList m_changes = new StatChangeList();
			
			public Int64 timestamp
			{
				get { return m_timestamp; }
				set { m_timestamp = value; }
			}

			public StatValueList stats
			{
				get { return m_stats; }
				set { m_stats = value; }
			}

			public StatChangeList changes
			{
				get { return m_changes; }
				set { m_changes = value; }
			}
        }
		/// <summary>
		/// Same typed-wrapper pattern as StatValueList, holding StatSet elements.
		/// </summary>
		public class StatSetList : valdelin.ct.Udt1List
		{
			public override Type ElementType {get {return typeof(StatSet);}}
			public StatSet this[int i_index] {get{return (StatSet)m_list[i_index];} set { m_list[i_index] = value; }}
			public void Insert(int i_index, StatSet i_value)
				{ m_list.Insert(i_index, i_value);}
			public void Remove(StatSet i_value)
				{ m_list.Remove(i_value); }
			public bool Contains(StatSet i_value)
				{ return m_list.Contains(i_value); }
			public int IndexOf(StatSet i_value)
				{ return m_list.IndexOf(i_value); }
			public int Add(StatSet i_value)
				{ return m_list.Add(i_value); }
        }

        /// <summary>
        /// StatValue.type is a plain int, so values must be cast to and from this enum when reading
        /// or writing it.
        /// </summary>
        public enum eStatValueType : int
		{
			kInt = 0,
			kString = 1,
		}
        #endregion
    }
}
