/*
 * Defines an object that links a port group name and an activity model name with a list of
 * ActivityInstance objects, all described by the embedded schema. The static constructor builds
 * the schema and copies the base method table without adding to it, so this type exposes no remote
 * methods of its own. Each instance builds its property holders from the schema's property map by
 * name, and its setters raise changing and changed events around each store. The concrete
 * ActivityModelInstance adds nothing and exists as the type named in the class info.
 */
using System.Collections;

using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs {
	public abstract class ActivityModelInstanceSkeleton : XProtocolObject {
		#region Schema
		public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"ActivityModelInstance\" baseType=\"XProtocolObject\">\r\n                <help>\r\n                Container that associates a list of traffic generating\r\n                Activities with a PortGroup network configuration.\r\n                </help>\r\n            \r\n                <PropertyString>\r\n                    <name>portGroupId</name>\r\n                    <help>The portGroup name to use for this test model</help>\r\n                </PropertyString>\r\n                \r\n                <PropertyString>\r\n                    <name>activityModelId</name>\r\n                    <help>The activityModel name to use for this test model</help>\r\n                </PropertyString>\r\n            \r\n                <PropertyNodeList nodeType=\"ActivityInstance\">\r\n                    <help>\r\n                    The list of traffic generating activities associated with this\r\n                    ActivityModel. See ActivityInstance object for more info.\r\n                    </help>\r\n                    <name>activities</name>\r\n                </PropertyNodeList>\r\n            \r\n            </Node> \r\n        ";
		public static readonly SchemaNode ms_metaSchema;
		protected static readonly Hashtable ms_Methods;
		#endregion // Schema

		#region Events
		public event ValueChangeHandler EventPortGroupIdChanging;
		public event ValueChangeHandler EventPortGroupIdChanged;
		public event ValueChangeHandler EventActivityModelIdChanging;
		public event ValueChangeHandler EventActivityModelIdChanged;
		#endregion // Events

		#region Data Members
		/// <summary>
		/// Holders for the schema properties; each one is created in the constructor and disposed
		/// in Dispose.
		/// </summary>
		protected PropertyString m_portGroupId = null;
		protected PropertyString m_activityModelId = null;
		protected MAIActivityInstanceList m_activities = null;
		#endregion // Data Members

		#region Ctors / Dtors
		static ActivityModelInstanceSkeleton() {
			ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
			// The copy is not extended, so lookups here find only inherited fingerprints.
			ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
		}

		public ActivityModelInstanceSkeleton() {
			// The keys looked up below must match the <name> elements in kMetaSchema; a missing
			// name gives a null Schema to the holder.
			SortedList propertyMap = ms_metaSchema.GetPropertyMap();
			// Both string properties start as the empty string, not null.
			m_portGroupId = new PropertyString("", (Schema)propertyMap["portGroupId"], this);
			m_activityModelId = new PropertyString("", (Schema)propertyMap["activityModelId"], this);
			m_activities = new MAIActivityInstanceList((Schema)propertyMap["activities"], this);
		}

		public override void Dispose() {
			if (!m_disposed) {
				// The base is disposed first and then the three property holders; the m_disposed
				// check keeps a second call from disposing them again.
				base.Dispose();
				m_portGroupId.Dispose();
				m_activityModelId.Dispose();
				m_activities.Dispose();
			}
		}
		#endregion // Ctors / Dtors

		#region Properties
		public override SchemaNode schema {
			get {
				return ms_metaSchema;
			}
		}

		[SerializableProperty]
		public string portGroupId {
			get {
				return m_portGroupId.v;
			}
			set {
				// The old value is captured before the store so both events report the change from
				// old to new.
				object oldValue = m_portGroupId.v;
				// object.Equals handles nulls, so setting an unchanged value, for example "A" to
				// "A", returns here and raises no events.
				if (object.Equals(oldValue, value)) {
					return;
				}
				// The changing event is raised directly and only when events are not disabled; "A"
				// to "B" raises it with old "A" and new "B" before the value is stored.
				if (EventPortGroupIdChanging != null && !ExecContext.CurrentContext.DisableEvents) {
					EventPortGroupIdChanging(this, new ValueChangeEvent(m_portGroupId.Name, oldValue, value));
				}
				m_portGroupId.v = value;
				// The changed event is not checked against DisableEvents here; it goes through
				// ProcessEvent on the current context after the store.
				if (EventPortGroupIdChanged != null) {
					ExecContext.CurrentContext.ProcessEvent(EventPortGroupIdChanged, this, new ValueChangeEvent(m_portGroupId.Name, oldValue, value));
				}
			}
		}

		[SerializableProperty]
		public string activityModelId {
			get {
				return m_activityModelId.v;
			}
			set {
				// Same rules as portGroupId: equal values raise no events; otherwise changing
				// fires before the store and changed after it.
				object oldValue = m_activityModelId.v;
				if (object.Equals(oldValue, value)) {
					return;
				}
				if (EventActivityModelIdChanging != null && !ExecContext.CurrentContext.DisableEvents) {
					EventActivityModelIdChanging(this, new ValueChangeEvent(m_activityModelId.Name, oldValue, value));
				}
				m_activityModelId.v = value;
				if (EventActivityModelIdChanged != null) {
					ExecContext.CurrentContext.ProcessEvent(EventActivityModelIdChanged, this, new ValueChangeEvent(m_activityModelId.Name, oldValue, value));
				}
			}
		}

		/// <summary>
		/// Read-only: the list object made in the constructor is never replaced, though its
		/// contents can change.
		/// </summary>
		[SerializableProperty]
		public MAIActivityInstanceList activities {
			get {
				return m_activities;
			}
		}
		#endregion // Properties

		#region Remote Methods
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		public override bool EventMatcher(XmlRequestContext i_context) {
			return base.EventMatcher(i_context);
		}
		#endregion // Remote Methods

		#region Class Info
		public static PackageManager.ClassInfo _classInfo {
			get {
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("ActivityModelInstance", 1, false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(ActivityModelInstance), "ActivityModelInstance", 1, false, versions, "");
			}
		}
		#endregion // Class Info

		#region Nested Types
		/// <summary>
		/// Typed list of ActivityInstance items over PropertyObjectList; the getter casts each item
		/// stored by the base to ActivityInstance.
		/// </summary>
		public class MAIActivityInstanceList : PropertyObjectList {
			/// <summary>
			/// Passes typeof(ActivityInstance) and false to the base list along with the schema and
			/// owning object.
			/// </summary>
			public MAIActivityInstanceList(Schema i_schema, ServerObjectBase i_parent) : base(i_schema, typeof(ActivityInstance), false, i_parent) {
			}

			public ActivityInstance this[int i_index] {
				get {
					return (ActivityInstance)base[i_index];
				}
				set {
					base[i_index] = value;
				}
			}

			public void Insert(int i_index, ActivityInstance i_value) {
				base.Insert(i_index, i_value);
			}

			/// <summary>
			/// Returns the index that the base list reports for the added item.
			/// </summary>
			public int Add(ActivityInstance i_value) {
				return base.Add(i_value);
			}

			public bool Contains(ActivityInstance i_value) {
				return base.Contains(i_value);
			}

			public int IndexOf(ActivityInstance i_value) {
				return base.IndexOf(i_value);
			}

			public void Remove(ActivityInstance i_value) {
				base.Remove(i_value);
			}
		}
		#endregion // Nested Types
	}

	/// <summary>
	/// Concrete type registered in _classInfo; all state and behavior come from the skeleton.
	/// </summary>
	public class ActivityModelInstance : ActivityModelInstanceSkeleton {
		#region Ctors / Dtors
		public ActivityModelInstance() {
		}
		#endregion // Ctors / Dtors
	}
}
