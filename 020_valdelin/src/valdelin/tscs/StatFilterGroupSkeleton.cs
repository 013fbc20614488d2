/*
 * Abstract base giving StatFilterGroup, an XProtocolObject, two schema-described properties: a
 * caption string and a node list of StatFilter objects. The constructor reads each property's
 * Schema from the shared meta-schema's property map and creates the backing objects with this
 * object as parent; Dispose releases them after the base. Setting caption raises changing and
 * changed events around the store, and the remote-method table and class info follow the same
 * pattern as StatConsumerSkeleton.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <summary>
	/// A list of stat fitlers available for a stat source type
	/// </summary>
	public abstract class StatFilterGroupSkeleton: valdelin.ct.XProtocolObject
	{
		#region Schema

		/// <summary>
		/// The property names here are the keys the constructor uses in the property map, so a
		/// rename must be made in both places.
		/// </summary>
		public const string kMetaSchema =
			@"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatFilterGroup"" baseType="""">
                <help>A list of stat fitlers available for a stat source type</help>
                <PropertyString>
                    <name>caption</name>
                    <help>End user visible tag for StatFilter selection</help>
                </PropertyString>
                <PropertyNodeList nodeType=""StatFilter"">
                    <name>statFilterList</name>
                    <displayName>Filter List</displayName>
                    <help>List of filters</help>
                </PropertyNodeList>
            </Node>
        ";

		/// <summary>
		/// Linked to the XProtocolObject schema, which is the class's C# base, although baseType in
		/// the XML is empty.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, ct.XProtocolObjectSkeleton.ms_metaSchema);
		#endregion

		#region Instance Data
		/// <summary>
		/// Both fields are null until the constructor assigns them and are disposed by this class.
		/// </summary>
		protected PropertyString m_caption = null;
		protected MAIStatFilterList m_statFilterList = null;
		#endregion

		#region Events
		/// <summary>
		/// Changing fires before the new value is stored and is skipped when events are disabled;
		/// Changed goes through ExecContext.ProcessEvent after the store.
		/// </summary>
		public event ValueChangeHandler EventCaptionChanging;
		public event ValueChangeHandler EventCaptionChanged;
		#endregion

		#region Constructors & Destructor

		public StatFilterGroupSkeleton()
		{
			// A missing key gives a null Schema from the SortedList indexer, so the names must
			// match the schema text exactly.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();
			m_caption = new PropertyString("",(Schema)propertyMap["caption"],this);
			m_statFilterList = new MAIStatFilterList((Schema)propertyMap["statFilterList"], this);
		}
		/// <summary>
		/// The base is disposed first, then both owned properties, all guarded by m_disposed.
		/// </summary>
		public override void Dispose()
		{
			if (!m_disposed)
			{
			    base.Dispose();

				m_caption.Dispose();
				m_statFilterList.Dispose();
			}
		}
		#endregion

		#region Schema

		public override SchemaNode schema
		{
			get {return ms_metaSchema;}
		}
		#endregion

		#region Properties

		/// <summary> End user visible tag for StatFilter selection </summary>
		[SerializableProperty]
		public string caption {get { return m_caption.v; } set {

			// An equal value returns early, so no events fire. The Changing handler runs before
			// the store and sees the old value in m_caption; the Changed path does not check
			// DisableEvents.
			object _old = m_caption.v;
			if (object.Equals(_old, value))
				return;

			if (EventCaptionChanging !=null && !ExecContext.CurrentContext.DisableEvents)
				EventCaptionChanging(this, new ValueChangeEvent(m_caption.Name, _old, value));

			m_caption.v = value;

			if (EventCaptionChanged != null)
				ExecContext.CurrentContext.ProcessEvent(EventCaptionChanged, this, new ValueChangeEvent(m_caption.Name, _old, value)); }}

		/// <summary> List of filters </summary>
		[SerializableProperty]
		public MAIStatFilterList statFilterList { get {return m_statFilterList;}}
		#endregion


		#region XProtocol Initializations
		protected static readonly Hashtable ms_Methods = null;

		static StatFilterGroupSkeleton()
		{
			// Shallow copy of the XProtocolObject table, so entries added for this class stay out
			// of the parent's table.
			ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
		}

		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}

		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}

		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher (i_context);
		}

		/// <summary> Returns class, superclass, and implementation information about 
		///           StatFilterGroup </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList udtList = new ArrayList();

				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatFilterGroup",1,false));
				// Registers one type entry, version 1, with XProtocolObject's info as parent and
				// the concrete StatFilterGroup as the implementing type.
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,typeof(StatFilterGroup),"StatFilterGroup",1,false,udtList,"");
			}
		}
		#endregion
		#region Data Structures

		/// <summary>
		/// Typed wrapper over PropertyObjectList, created with StatFilter as the element type; the
		/// indexer casts base entries to StatFilter on read.
		/// </summary>
		public class MAIStatFilterList : PropertyObjectList
		{
			public MAIStatFilterList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(StatFilter), false, i_parent) {} 
			public StatFilter this[int i_index] {get{return (StatFilter)base[i_index];} set { base[i_index] = value; }}
			public void Insert(int i_index, StatFilter i_value)
				{ base.Insert(i_index, i_value);}
			public int Add(StatFilter i_value)
				{ return base.Add(i_value); }
			public bool Contains(StatFilter i_value)
				{ return base.Contains(i_value); }
			public int IndexOf(StatFilter i_value)
				{ return base.IndexOf(i_value); }
			public void Remove(StatFilter i_value)
				{ base.Remove(i_value); }
        }
		#endregion
    }
}
