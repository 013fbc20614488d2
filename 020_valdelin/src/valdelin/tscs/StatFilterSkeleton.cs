using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
	/// <summary>
	/// A filter applied to the statistic.  The source application may define one 
	/// or more filters you can select from. If you select a filter, only the values for 
	/// the statistic that pass through that filter are displayed. For example, if you are
	/// configuring a statistic for packets transmitted and the source application allows
	/// you to filter for a particular port, such as port 1.1.1, the graph will only display
	/// the packets transmitted from port 1.1.1. 
	/// </summary>
	public abstract class StatFilterSkeleton: valdelin.ct.XProtocolObject
	{
		#region Schema

		/// <summary>
		/// Limits here are enforced through the property objects: name is capped at 50 characters
		/// and each valueList entry at 128.
		/// </summary>
		public const string kMetaSchema =
			@"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""StatFilter"" baseType="""">
                <help>A filter applied to the statistic.  The source application may define one 
            or more filters you can select from. If you select a filter, only the values for 
            the statistic that pass through that filter are displayed. For example, if you are
            configuring a statistic for packets transmitted and the source application allows
            you to filter for a particular port, such as port 1.1.1, the graph will only display
            the packets transmitted from port 1.1.1. </help>
                <PropertyString>
                    <name>name</name>
                    <minLength>0</minLength>
                    <maxLength>50</maxLength>
                    <default></default>
                    <description>filter category name</description>
                    <help>The name of a filter category (exampes: communities, networks, ports)</help>
                </PropertyString>
                <PropertyStringList>
                    <name>valueList</name>
                    <minLength>0</minLength>
                    <maxLength>128</maxLength>
                    <default></default>
                    <description>list of possible choices in a filter category</description>
                    <help>List of possible choices in a filter category </help>
                </PropertyStringList>
            </Node>
        ";

		/// <summary>
		/// Derived from XProtocolObject's schema even though the node names no baseType.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, ct.XProtocolObjectSkeleton.ms_metaSchema);
		#endregion

		#region Instance Data
		protected PropertyString m_name = null;
		protected PropertyStringList m_valueList = null;
		#endregion

		#region Events
		public event ValueChangeHandler EventNameChanging;
		public event ValueChangeHandler EventNameChanged;
		#endregion

		#region Constructors & Destructor

		public StatFilterSkeleton()
		{
			// Property keys must match the <name> elements in kMetaSchema, or the cast schema is
			// null.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();
			m_name = new PropertyString("",(Schema)propertyMap["name"],this);
			m_valueList = new PropertyStringList((Schema)propertyMap["valueList"],this);
		}
		public override void Dispose()
		{
			if (!m_disposed)
			{
			    // Base disposal runs before the owned properties are disposed; all of it is
			    // skipped once m_disposed is set.
			    base.Dispose();

				m_name.Dispose();
				m_valueList.Dispose();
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

		/// <summary> The name of a filter category (exampes: communities, networks, ports) </summary>
		[SerializableProperty]
		public string name {get { return m_name.v; } set {

			object _old = m_name.v;
			// Setting an equal value raises no events.
			if (object.Equals(_old, value))
				return;

			// The Changing event fires synchronously and is suppressed when events are disabled;
			// the Changed event goes through ProcessEvent regardless of that flag.
			if (EventNameChanging !=null && !ExecContext.CurrentContext.DisableEvents)
				EventNameChanging(this, new ValueChangeEvent(m_name.Name, _old, value));

			m_name.v = value;

			if (EventNameChanged != null)
				ExecContext.CurrentContext.ProcessEvent(EventNameChanged, this, new ValueChangeEvent(m_name.Name, _old, value)); }}

		/// <summary> List of possible choices in a filter category </summary>
		[SerializableProperty]
		public PropertyStringList valueList { get {return m_valueList;}}
		#endregion


		#region XProtocol Initializations
		protected static readonly Hashtable ms_Methods = null;

		static StatFilterSkeleton()
		{
			// A private copy of the base method table, for the same reason as in the other
			// skeletons.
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
		///           StatFilter </summary>
		public static PackageManager.ClassInfo _classInfo
		{
			get
			{
				ArrayList udtList = new ArrayList();

				udtList.Add(new PackageManager.UserDefinedTypeVersion("StatFilter",1,false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo,typeof(StatFilter),"StatFilter",1,false,udtList,"");
			}
		}
		#endregion
	}
}
