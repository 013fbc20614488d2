/*
 * Defines a schema-backed record that links three string identifiers: a first plugin id, a NIC id
 * and a unique port id. BranchToNicSkeleton parses the embedded XML schema, wraps each identifier
 * in a PropertyString bound to its schema node, and exposes it through a setter that raises
 * Changing before the store and Changed after it. BranchToNic adds nothing to the skeleton.
 */
using System;
using System.Collections.Generic;
using valdelin.ct;
using valdelin.tscs;
using valdelin.scs;
using System.Collections;

namespace valdelin.tscs {
	public abstract class BranchToNicSkeleton : valdelin.ct.XProtocolObject {
		#region Class Attributes
		/// <summary>
		/// All three properties default to an empty string. Their names must match the keys the
		/// constructor reads from the property map.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""BranchToNic"" baseType="""">
                    <help>Stores the mapping between brach and nic addresses</help>
                    <PropertyString>
                        <name>firstPluginId</name>
                        <default></default>
                        <description>Internal stackelement plugin id of the first plugin</description>
                    </PropertyString>
                    <PropertyString>
                        <name>nicId</name>
                        <default></default>
                        <description>Nic id</description>
                    </PropertyString>
                    <PropertyString>
                        <name>uniquePortId</name>
                        <default></default>
                        <description>Unique port id</description>
                    </PropertyString>
            </Node>
        ";
		#endregion
		#region MetaSchema
		/// <summary>
		/// Chained to the base schema, so inherited properties are resolved through
		/// XProtocolObjectSkeleton.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
		#endregion
		#region Methods
		protected static readonly System.Collections.Hashtable ms_Methods = null;
		/// <summary>
		/// Copies the inherited method table so that entries added for this type stay out of the
		/// base type's table.
		/// </summary>
		static BranchToNicSkeleton() {
			ms_Methods = (System.Collections.Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
		}
		#endregion
		#region Other
		#region Attributes
		protected PropertyString m_firstPluginId = null;
		protected PropertyString m_nicId = null;
		protected PropertyString m_uniquePortId = null;
		#endregion
		#region Constructor
		/// <summary>
		/// The empty-string literals repeat the schema defaults, so a changed default has to be
		/// updated in both places.
		/// </summary>
		public BranchToNicSkeleton() {
			SortedList props=ms_metaSchema.GetPropertyMap();
			m_firstPluginId = new PropertyString("", (Schema)props["firstPluginId"], this);
			m_nicId = new PropertyString("", (Schema)props["nicId"], this);
			m_uniquePortId = new PropertyString("", (Schema)props["uniquePortId"], this);
		}
		#endregion
		/// <summary>
		/// The base object is disposed before the three properties, and the whole body is skipped
		/// once m_disposed is set.
		/// </summary>
		public override void Dispose() {
			if (!m_disposed) {base.Dispose();
			    m_firstPluginId.Dispose();
			    m_nicId.Dispose();
			    m_uniquePortId.Dispose();

			}		}
		#region Interaction with meta-schema
		public override SchemaNode schema {
			get { return ms_metaSchema; }
		}
		#endregion
		#region Properties
		[SerializableProperty]
		public System.String firstPluginId {
			get {
				return m_firstPluginId.v;
			}
			// An equal value returns before any event. Changing is skipped when the context
			// disables events, but Changed is still passed to ProcessEvent after the store.
			set {
				object oldVal=m_firstPluginId.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventFirstPluginIdChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventFirstPluginIdChanging(this, new ValueChangeEvent(m_firstPluginId.Name, oldVal,value));
				m_firstPluginId.v = value;
				if (EventFirstPluginIdChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventFirstPluginIdChanged, this, new ValueChangeEvent(m_firstPluginId.Name, oldVal, value));

			}
		}
		[SerializableProperty]
		public System.String nicId {
			get {
				return m_nicId.v;
			}
			// Same order as firstPluginId: compare, then Changing, then store, then Changed. A
			// Changing handler that throws leaves nicId unchanged.
			set {
				object oldVal=m_nicId.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventNicIdChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventNicIdChanging(this, new ValueChangeEvent(m_nicId.Name, oldVal,value));
				m_nicId.v = value;
				if (EventNicIdChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventNicIdChanged, this, new ValueChangeEvent(m_nicId.Name, oldVal, value));

			}
		}
		[SerializableProperty]
		public System.String uniquePortId {
			get {
				return m_uniquePortId.v;
			}
			// Same order again for uniquePortId. Because the comparison is by value, re-assigning
			// the current string raises nothing.
			set {
				object oldVal=m_uniquePortId.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventUniquePortIdChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventUniquePortIdChanging(this, new ValueChangeEvent(m_uniquePortId.Name, oldVal,value));
				m_uniquePortId.v = value;
				if (EventUniquePortIdChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventUniquePortIdChanged, this, new ValueChangeEvent(m_uniquePortId.Name, oldVal, value));

			}
		}
		#endregion
		#region Remote methods
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}
		/// <summary>
		/// Returns null for an unknown fingerprint, since the Hashtable indexer gives null for a
		/// missing key.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint){
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}
		#endregion
		#region Event matcher
		public override bool EventMatcher(XmlRequestContext i_context) {
			return base.EventMatcher(i_context);
		}
		#endregion
		#region PluginManager
		/// <summary>
		/// Builds a new ClassInfo on every read, registering BranchToNic at version 1 with one
		/// user-defined type entry.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo {
			get {
				System.Collections.ArrayList extraUDT=new System.Collections.ArrayList();
				extraUDT.Add(new PackageManager.UserDefinedTypeVersion("BranchToNic", 1, false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(BranchToNic), "BranchToNic", 1, false, extraUDT, "");
			}
		}
		#endregion
		#region Events
		public event valdelin.ct.ValueChangeHandler EventFirstPluginIdChanging;
		public event valdelin.ct.ValueChangeHandler EventFirstPluginIdChanged;
		public event valdelin.ct.ValueChangeHandler EventNicIdChanging;
		public event valdelin.ct.ValueChangeHandler EventNicIdChanged;
		public event valdelin.ct.ValueChangeHandler EventUniquePortIdChanging;
		public event valdelin.ct.ValueChangeHandler EventUniquePortIdChanged;
		#endregion
		#endregion
	}	public class BranchToNic : BranchToNicSkeleton {
	}
}
