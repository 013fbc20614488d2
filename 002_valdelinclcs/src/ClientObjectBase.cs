/*
 * Acts as the client-side proxy for an object on the server, identified by an object id within a
 * transaction context, and tracks whether it is new, changed, stale, locked or deleted. Data is
 * loaded lazily: _Prefetch asks the subclass for XML through _GetManagedDataXml, parse loads it,
 * and Deserialize passes each child element to the Property field named "m_" plus the element
 * name. Serialize writes every Property field and then commits, which clears the new, locked and
 * changed flags. Named getters and setters reach public properties through reflection after a type
 * check.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;

namespace valdelin.clcs
{
	public abstract class ClientObjectBase
	{
		internal const string kServerInstantiate = "ms_serverInstantiate";
		public const string _Metaschema = "";

		/// <summary>
		/// Flags for every reflection walk over Property fields. Without DeclaredOnly they also
		/// return inherited non-private fields, but not private fields declared in base classes.
		/// </summary>
		private const BindingFlags kFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Holds the Property that contains this object. GetParent and isDeleted read its Container
		/// to walk up the tree.
		/// </summary>
		internal struct _PropHolder
		{
			public Property m_value;
		}

		/// <summary>
		/// These statics are shared by all instances. ms_prefetchCount goes up once for each load
		/// that _Prefetch or _PrefetchAll actually performs.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;
		internal static long ms_prefetchCount = 0L;

		private _PropHolder m_property;

		protected ITransactionContext m_context = null;
		protected long m_objectId = 0L;
		private bool m_new = false;
		private bool m_changed = false;
		/// <summary>
		/// Starts true so that the first _Prefetch loads data from the server.
		/// </summary>
		private bool m_stale = true;
		internal bool m_deleted = false;
		private string m_typeName = null;
		private bool m_initOnce = false;
		/// <summary>
		/// Set while _Invalidate or _SetChanged is working, so that a nested call from either one
		/// throws instead of recursing.
		/// </summary>
		private bool m_inStateChange = false;
		internal bool m_locked = false;

		public static event EventHandler ObjectChanged;
		public event EventHandler ThisObjectChanged;

		internal abstract void _GetManagedDataXml(bool i_isDeep, string o_xml, ArgumentsCallback i_callBack);
		internal abstract void _GetManagedDataXml(bool i_isDeep, ref string o_xml);
		internal abstract void _SetManagedDataXml(string i_xml, ArgumentsCallback i_callBack);
		internal abstract void _SetManagedDataXml(string i_xml);
		internal abstract void _DeleteListMember(string i_listName, long i_targetId);
		internal abstract void _DeleteListMember(string i_listName, long i_targetId, ArgumentsCallback i_callBack);
		internal abstract void _AppendListMember(string i_listName, string i_type, long i_targetId, string i_xml);
		internal abstract void _AppendListMember(string i_listName, string i_type, long i_targetId, string i_xml, ArgumentsCallback i_callBack);
		internal abstract void _PrefetchListMembers(string i_listName, XProtocolObject.ObjectIdList i_idList, ref XProtocolObject.XmlList o_xmlList);
		internal abstract void _PrefetchListMembers(string i_listName, XProtocolObject.ObjectIdList i_idList, XProtocolObject.XmlList o_xmlList, ArgumentsCallback i_callBack);
		public abstract void _GetXml(XProtocolObject.eSerializationDepth i_depth, bool i_forPersistentStorage, string o_xml, ArgumentsCallback i_callBack);
		public abstract void _GetXml(XProtocolObject.eSerializationDepth i_depth, bool i_forPersistentStorage, ref string o_xml);
		public abstract void _SetXml(string i_xml, bool i_merge, ArgumentsCallback i_callBack);
		public abstract void _SetXml(string i_xml, bool i_merge);
		public abstract void _ImportXml(string i_xml, bool i_merge, ArgumentsCallback i_callBack);
		public abstract void _ImportXml(string i_xml, bool i_merge);
		public abstract void _GetCorbaIor(string o_ior, ArgumentsCallback i_callBack);
		public abstract void _GetCorbaIor(ref string o_ior);
		public abstract void _Validate(XProtocolObject.eValidateMode i_mode, ArgumentsCallback i_callBack);
		public abstract void _Validate(XProtocolObject.eValidateMode i_mode);
		internal abstract void _GetInstantiationXml(string i_typeName, ref string o_xml);
		internal abstract void _GetInstantiationXml(string i_typeName, string o_xml, ArgumentsCallback i_callBack);
		internal abstract void _WriteLock(int i_timeout, ArgumentsCallback i_callBack);
		internal abstract void _WriteLock(int i_timeout);
		protected abstract void _Disposed();
		protected abstract void _Disposed(ArgumentsCallback i_callBack);

		public static ClientObjectBase _Create(ITransactionContext i_context)
		{
			throw new InvalidOperationException("Cannot be called on the ClientObjectBase");
		}

		public static ClientObjectBase _Create(ITransactionContext i_context, long i_objectId)
		{
			throw new InvalidOperationException("Cannot be called on the ClientObjectBase");
		}

		protected ClientObjectBase(ITransactionContext i_context, long i_objectId)
		{
			m_context = i_context;
			m_objectId = i_objectId;
		}

		/// <summary>
		/// The finalizer removes the object from the context's registry only when the context is a
		/// concrete TransactionContext. Any exception from _Disposed is swallowed, because an
		/// exception escaping a finalizer would end the process.
		/// </summary>
		~ClientObjectBase()
		{
			TransactionContext context = m_context as TransactionContext;
			if (context != null)
				context.RemoveObject(m_objectId);
			try
			{
				_Disposed(null);
			}
			catch (Exception)
			{
			}
		}

		public long _ObjectId
		{
			get { return m_objectId; }
		}

		[Browsable(false)]
		public ITransactionContext _Context
		{
			get { return m_context; }
		}

		[Browsable(false)]
		public bool _Valid
		{
			// Both an id other than zero and a context are needed. An object created with id 0 is
			// never valid.
			get { return m_objectId != 0L && m_context != null; }
		}

		[Browsable(false)]
		public Property _Property
		{
			get { return m_property.m_value; }
		}

		public ClientObjectBase GetParent()
		{
			ClientObjectBase parent = null;
			if (m_property.m_value != null)
				parent = m_property.m_value.Container;
			return parent;
		}

		/// <summary>
		/// The search starts at the parent, not at this object, and accepts subclasses and
		/// implementers of i_type. For example, if A contains B and B contains C, then
		/// C.GetAncestor(typeof(A)) tests B and then returns A, or null if nothing matches.
		/// </summary>
		public ClientObjectBase GetAncestor(Type i_type)
		{
			ClientObjectBase ancestor = GetParent();
			while (ancestor != null && !i_type.IsAssignableFrom(ancestor.GetType()))
				ancestor = ancestor.GetParent();
			return ancestor;
		}

		/// <summary>
		/// m_locked is set only after _WriteLock returns, so a call that throws leaves it false and
		/// the next call tries again. Serialize clears the flag, and _SetNewState sets it.
		/// </summary>
		public void _GetWriteLock(int i_timeout)
		{
			if (!m_locked)
			{
				_WriteLock(i_timeout);
				m_locked = true;
			}
		}

		/// <summary>
		/// The translated name is cached on first use, so TypeTranslator is consulted once per
		/// instance.
		/// </summary>
		protected virtual string _GetTypeName()
		{
			if (m_typeName == null)
				m_typeName = TypeTranslator.GetTypeName(GetType());
			return m_typeName;
		}

		[Browsable(false)]
		public string _TypeName
		{
			get { return _GetTypeName(); }
		}

		[Browsable(false)]
		public bool _New
		{
			get { return m_new; }
		}

		[Browsable(false)]
		public bool _Locked
		{
			get { return m_locked; }
		}

		[Browsable(false)]
		public bool _Changed
		{
			get { return m_changed; }
		}

		[Browsable(false)]
		public bool _Stale
		{
			get { return m_stale; }
		}

		/// <summary>
		/// The object counts as deleted if it, or any container up the chain, has been flagged by
		/// _Delete.
		/// </summary>
		private bool isDeleted()
		{
			bool deleted = m_deleted;
			ClientObjectBase current = this;
			while (!deleted && current.m_property.m_value != null)
			{
				current = current.m_property.m_value.Container;
				deleted = current.m_deleted;
			}
			return deleted;
		}

		[Browsable(false)]
		public bool _Deleted
		{
			get { return isDeleted(); }
		}

		internal void _Commit()
		{
			foreach (FieldInfo field in GetType().GetFields(kFieldFlags))
			{
				Property prop = field.GetValue(this) as Property;
				if (prop != null)
					prop.Commit();
			}
			m_changed = false;
		}

		/// <summary>
		/// Cancel is called on each Property field, but m_changed is left as it is.
		/// </summary>
		public void _Cancel()
		{
			foreach (FieldInfo field in GetType().GetFields(kFieldFlags))
			{
				Property prop = field.GetValue(this) as Property;
				if (prop != null)
					prop.Cancel();
			}
		}

		/// <summary>
		/// Does nothing if already stale. If local changes are pending, the context is flushed
		/// first so that the next reload does not overwrite them.
		/// </summary>
		public void _Invalidate()
		{
			if (m_stale)
				return;
			if (m_inStateChange)
				throw new ClientException("Recursive call to change state");
			m_inStateChange = true;
			if (m_changed)
				m_context.FlushAll();
			m_stale = true;
			m_inStateChange = false;
		}

		/// <summary>
		/// A new object has no server data to load, so it starts out fresh, changed and locked.
		/// </summary>
		internal void _SetNewState()
		{
			m_new = true;
			m_changed = true;
			m_stale = false;
			m_locked = true;
		}

		/// <summary>
		/// The first change prefetches so that edits are applied on top of loaded data. m_changed
		/// is set after the prefetch because Deserialize resets it to false. Both events fire on
		/// every call, even when the object was already changed.
		/// </summary>
		internal void _SetChanged()
		{
			if (!m_changed)
			{
				if (m_inStateChange)
					throw new ClientException("Recursive call to change state");
				m_inStateChange = true;
				_Prefetch();
				m_inStateChange = false;
				m_changed = true;
			}
			// Copying each handler to a local first means that an unsubscribe between the null
			// check and the call cannot cause a null invocation.
			EventHandler objectChanged = ObjectChanged;
			if (objectChanged != null)
				objectChanged(this, new EventArgs());
			EventHandler thisObjectChanged = ThisObjectChanged;
			if (thisObjectChanged != null)
				thisObjectChanged(this, new EventArgs());
		}

		public void _Prefetch()
		{
			if (m_context == null)
				throw new InvalidOperationException("Invalid state of object null Context");
			// Every accessor starts here, so a detached (deleted) object can no longer be used.
			if (isDeleted())
				throw new ObjectDeletedException("Object " + m_objectId + " of type " + _TypeName + " is deleted");
			if (m_stale)
			{
				m_stale = false;
				string xml = null;
				try
				{
					_GetManagedDataXml(false, ref xml);
					parse(xml, false);
				}
				catch
				{
					m_stale = true;
					throw;
				}
				ms_prefetchCount++;
			}
		}

		/// <summary>
		/// A deep load (i_isDeep true) with no deleted check. m_stale is cleared by Deserialize
		/// instead of here.
		/// </summary>
		public void _PrefetchAll()
		{
			if (m_context == null)
				throw new Exception("Invalid state of object");
			if (m_stale)
			{
				string xml = null;
				_GetManagedDataXml(true, ref xml);
				parse(xml, false);
				ms_prefetchCount++;
			}
		}

		internal long _GetPrefetchCount()
		{
			return ms_prefetchCount;
		}

		private void lazyInit()
		{
			if (!m_initOnce)
				m_initOnce = true;
		}

		internal void _SetProperty(Property i_prop)
		{
			m_property.m_value = i_prop;
			lazyInit();
		}

		/// <summary>
		/// Locking on the instance serializes concurrent parses of the same object. Setting
		/// XmlResolver to null stops external resources from being resolved. The first child of the
		/// root element is taken as the object element, and its children are the properties.
		/// </summary>
		internal void parse(string i_xml, bool i_markChanged)
		{
			lock (this)
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(i_xml);
				Deserialize(Utilities.GetChildElement(doc.DocumentElement, null), i_markChanged);
			}
		}

		/// <summary>
		/// After every property is written, the object is no longer new or locked, and _Commit
		/// clears m_changed.
		/// </summary>
		internal void Serialize(XmlWriter i_xmlWriter, bool i_deep)
		{
			foreach (FieldInfo field in GetType().GetFields(kFieldFlags))
			{
				Property prop = field.GetValue(this) as Property;
				if (prop != null)
					prop.Serialize(i_xmlWriter, i_deep);
			}
			m_new = false;
			m_locked = false;
			_Commit();
		}

		/// <summary>
		/// An element named "x" maps to the field "m_x". Elements with no matching Property field
		/// are skipped. Afterwards the changed flag equals i_markChanged and the object is no
		/// longer stale.
		/// </summary>
		internal void Deserialize(XmlElement i_parent, bool i_markChanged)
		{
			Type type = GetType();
			for (XmlElement element = Utilities.GetChildElement(i_parent, null); element != null; element = Utilities.GetNextElement(element, null))
			{
				FieldInfo field = type.GetField("m_" + element.Name, kFieldFlags);
				if (field != null)
				{
					Property prop = field.GetValue(this) as Property;
					if (prop != null)
						prop.Deserialize(element, i_markChanged);
				}
			}
			m_changed = i_markChanged;
			m_stale = false;
		}

		public virtual string _Schema
		{
			get { return ""; }
		}

		/// <summary>
		/// Reads the public static _Metaschema field of the type resolved from i_type, so each
		/// subclass that declares its own constant supplies its own schema.
		/// </summary>
		public static string _GetMetaschema(string i_type)
		{
			Type type = TypeTranslator.GetType(i_type);
			if (type == null)
				throw new ClientException("Unknown valdelin type :" + i_type);
			FieldInfo field = type.GetField("_Metaschema");
			return (string) field.GetValue(null);
		}

		public void _Delete()
		{
			m_deleted = true;
		}

		/// <summary>
		/// Each typed accessor passes the requested type to _GetPropValue or _SetPropValue and
		/// casts the result.
		/// </summary>
		public long _GetInt(string i_name)
		{
			return (long) _GetPropValue(i_name, typeof(long));
		}

		public void _SetInt(string i_name, long i_value)
		{
			_SetPropValue(i_name, typeof(long), i_value);
		}

		public bool _GetBoolean(string i_name)
		{
			return (bool) _GetPropValue(i_name, typeof(bool));
		}

		public void _SetBoolean(string i_name, bool i_value)
		{
			_SetPropValue(i_name, typeof(bool), i_value);
		}

		public double _GetDouble(string i_name)
		{
			return (double) _GetPropValue(i_name, typeof(double));
		}

		public void _SetDouble(string i_name, double i_value)
		{
			_SetPropValue(i_name, typeof(double), i_value);
		}

		public string _GetString(string i_name)
		{
			return (string) _GetPropValue(i_name, typeof(string));
		}

		public void _SetString(string i_name, string i_value)
		{
			_SetPropValue(i_name, typeof(string), i_value);
		}

		public PropertySubNodeList _GetNodeList(string i_name)
		{
			return (PropertySubNodeList) _GetPropValue(i_name, typeof(PropertySubNodeList));
		}

		public ClientObjectBase _GetNode(string i_name)
		{
			return (ClientObjectBase) _GetPropValue(i_name, typeof(ClientObjectBase));
		}

		public void _SetNode(string i_name, ClientObjectBase i_value)
		{
			_SetPropValue(i_name, typeof(ClientObjectBase), i_value);
		}

		/// <summary>
		/// Returns null instead of throwing when there is no public property named i_name.
		/// </summary>
		public Type _GetPropType(string i_name)
		{
			Type propType = null;
			PropertyInfo info = GetType().GetProperty(i_name);
			if (info != null)
				propType = info.PropertyType;
			return propType;
		}

		/// <summary>
		/// The requested type must accept the property's type. For example, _GetNode on a property
		/// typed as a ClientObjectBase subclass passes. A null i_type skips the check.
		/// </summary>
		protected object _GetPropValue(string i_name, Type i_type)
		{
			PropertyInfo info = GetType().GetProperty(i_name);
			if (info == null)
				throw new ClientException(string.Format("Property {0} is not found", i_name));
			if (i_type != null && !i_type.IsAssignableFrom(info.PropertyType))
				throw new ClientException(string.Format("Property {0} wrong has wrong type{1}", i_name, info.ToString()));
			return info.GetValue(this, null);
		}

		/// <summary>
		/// The check runs in the reverse direction: the property type must accept i_type. _SetInt
		/// on a long property passes, but on a double property it throws, because double is not
		/// assignable from long.
		/// </summary>
		protected void _SetPropValue(string i_name, Type i_type, object val)
		{
			PropertyInfo info = GetType().GetProperty(i_name);
			if (info == null)
				throw new ClientException(string.Format("Property {0} is not found", i_name));
			if (!info.PropertyType.IsAssignableFrom(i_type))
				throw new ClientException(string.Format("Property {0} wrong has wrong type{1}", i_name, info.ToString()));
			info.SetValue(this, val, null);
		}
	}
}
