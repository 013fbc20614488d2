/*
 * Keeps one CachingProxy per client object id in a static table, creating proxies lazily on first
 * lookup. Each CachingProxy holds its node through a weak reference. It reads and writes the
 * node's primitive properties by their declared type, and it hands out nested proxies for
 * single-node properties and for sub-node lists. CachingProxyList adds and deletes nodes in such a
 * list and syncs the object context after each change. Every successful write, add or delete sets
 * a shared static modified flag.
 */
using System;
using System.Collections;
using valdelin.clcs;
using valdelin.scs;

namespace valdelin.sm
{
	public class CachingMap
	{
		/// <summary>
		/// Keyed by _ObjectId. Entries stay until EmptyProxy replaces one or Empty clears them all.
		/// </summary>
		private static Hashtable m_ProxyTable =  new Hashtable();
		public static SchemaNode GetMetaSchema(ClientObjectBase i_node)
		{
			return Schema.GetMetaSchemaNode(i_node._TypeName);
		}

		public static SchemaNode GetMetaSchema(string i_type)
		{
			return Schema.GetMetaSchemaNode(i_type);
		}

		/// <summary>
		/// A null node gives null. Otherwise the proxy made for the first node seen with this id is
		/// returned on every later call, even if a different object with the same id is passed.
		/// </summary>
		public static CachingProxy GetProxy(ClientObjectBase node)
		{
			if (node == null)
			{
				return null;
			}
			if (!m_ProxyTable.Contains(node._ObjectId))
			{
				if (node._Property != null)
				{
					m_ProxyTable.Add(node._ObjectId, new CachingProxy(node._Property.Name, node));
				}
				else
				{
					m_ProxyTable.Add(node._ObjectId, new CachingProxy("unknown", node));
				}
			}
			return m_ProxyTable[node._ObjectId] as CachingProxy;
		}

		/// <summary>
		/// Replaces an existing entry with a new proxy that keeps the old PropertyName but starts
		/// with an empty list cache. If no entry exists, GetProxy creates one.
		/// </summary>
		public static CachingProxy EmptyProxy(ClientObjectBase node)
		{
			if (node == null)
			{
				return null;
			}
			if (m_ProxyTable.Contains(node._ObjectId))
			{
				CachingProxy proxy = m_ProxyTable[node._ObjectId] as CachingProxy;
				m_ProxyTable[node._ObjectId] = new CachingProxy(proxy.PropertyName, node);
			}
			return GetProxy(node);
		}

		public static void Empty()
		{
			m_ProxyTable.Clear();
		}
	}

	public class CachingProxyList
	{
		/// <summary>
		/// Passed as the row index to CachingProxy.GetProxy(string, int) to mean the current Cursor
		/// row.
		/// </summary>
		public const int kCurrent = -1;

		public int Count
		{
			get { return m_nodeList.Count; }
		}

		/// <summary>
		/// Clamps the value to 0..Count-1. On an empty list, setting -3 becomes 0 and then -1,
		/// because Count-1 is -1.
		/// </summary>
		public int Cursor
		{
			get { return m_cursor; }
			set 
			{
				if (value < 0)
					value = 0;
				if (value > Count - 1)
					value = Count - 1;
				m_cursor = value;
			}
		}

		internal PropertySubNodeList m_nodeList;
		internal SchemaSubnodeList m_schema;
		private int m_cursor = 0;

		public CachingProxyList(SchemaSubnodeList i_schema, PropertySubNodeList i_node)
		{
			m_nodeList = i_node;
			m_schema = i_schema;
			m_cursor = 0;
		}

		/// <summary>
		/// Returns null when the list has no schema. Otherwise it creates an object of the schema's
		/// node type through the container's context, appends it, and syncs before returning its
		/// proxy.
		/// </summary>
		public CachingProxy AddTail()
		{
			if (m_schema == null)
			{
				return null;
			}
			Type type = TypeTranslator.GetType(m_schema.NodeType);
			ClientObjectBase node = m_nodeList.Container._Context.CreateNewObject(type);
			m_nodeList.Add(node);
			m_nodeList.Container._Context.SyncAll();

			if (node is IpV4V6Range)
			{
				IpV4V6Range range = node as IpV4V6Range;
				MacRange macRange = range.macRange;
				string ipRange = range.ipAddress;
			}

			CachingProxy.SetGlobalModified();
			return CachingMap.GetProxy(node);
		}

		/// <summary>
		/// An index outside 0..Count-1 returns false. If a ClientException occurs during removal or
		/// sync, it is shown on the active form and the method returns false. On success, the
		/// deleted node's cached proxy is replaced.
		/// </summary>
		public bool Delete(int i_index)
		{
			if (i_index >= 0 && i_index < m_nodeList.Count)
			{
				ClientObjectBase node = m_nodeList[i_index];
				try 
				{
					m_nodeList.RemoveAt(i_index);
					m_nodeList.Container._Context.SyncAll();
					CachingMap.EmptyProxy(node);
					CachingProxy.SetGlobalModified();
					return true;
				}
				catch (ClientException ce)
				{
					MiscUtil.ShowException(System.Windows.Forms.Form.ActiveForm, ce);
				}
			}
			return false;
		}
	}

	public class CachingProxy
	{
		private static bool ms_globalModified = false;

		/// <summary>
		/// Held weakly so the cache does not keep nodes alive. Node returns null once the object is
		/// collected.
		/// </summary>
		private WeakReference m_objectRef;
		private string m_propName;
		private SchemaNode m_schema;


		/// <summary>
		/// Caches one CachingProxyList per list property name, filled by GetList.
		/// </summary>
		Hashtable lists = new Hashtable();

		public long _ObjectId
		{
			get { return Node._ObjectId; }
		}

		public CachingProxy(string i_name, ClientObjectBase node)
		{
			m_propName = i_name;
			m_objectRef = new WeakReference(node);
			m_schema = CachingMap.GetMetaSchema(node);
		}

		public SchemaNode Schema
		{
			get { return m_schema; }
		}

		public ClientObjectBase Node
		{
			get
			{
				return m_objectRef.Target as ClientObjectBase;
			}
		}

		public string PropertyName
		{
			get
			{
				return m_propName;
			}
		}

		public static void SetGlobalModified()
		{
			ms_globalModified = true;
		}

		public static bool IsGlobalModified()
		{
			return ms_globalModified;
		}

		public void SaveData()
		{
			Node._Context.SyncAll();
		}

		/// <summary>
		/// Dispatches on the property's declared type: strings are set via ToString, and other
		/// types via Convert, so "1" on an Int64 property stores 1. Any other type changes nothing
		/// and returns false without setting the modified flag.
		/// </summary>
		public bool SetData(string i_property, object value)
		{
			Type type = Node._GetPropType(i_property);
			bool found = true;
			if (type == typeof(string))
			{
				Node._SetString(i_property, value.ToString());
			}
			else if (type == typeof(bool))
			{
				Node._SetBoolean(i_property, Convert.ToBoolean(value));
			}
			else if (type == typeof(Int64))
			{
				Node._SetInt(i_property,  Convert.ToInt64(value));
			}
			else if (type == typeof(double))
			{
				Node._SetDouble(i_property, Convert.ToDouble(value));
			}
			else
			{
				found = false;
			}

			if (found)
			{
				SetGlobalModified();
			}
			return found;
		}

		/// <summary>
		/// Returns null for property types other than string, bool, Int64 and double.
		/// </summary>
		public object GetData(string i_property)
		{
			Type type = Node._GetPropType(i_property);
			object value = null;
			if (type == typeof(string))
			{
				value = Node._GetString(i_property);
			}
			else if (type == typeof(bool))
			{
				value = Node._GetBoolean(i_property);
			}
			else if (type == typeof(Int64))
			{
				value = Node._GetInt(i_property);
			}
			else if (type == typeof(double))
			{
				value = Node._GetDouble(i_property);
			}
			return value;
		}

		/// <summary>
		/// Only properties whose type derives from PropertySubNodeList produce a list, and that
		/// list is cached. For other properties the method returns null and caches nothing, so the
		/// type check runs again on each call.
		/// </summary>
		public CachingProxyList GetList(string i_property)
		{
			CachingProxyList list = lists[i_property] as CachingProxyList;
			if (list == null)
			{
				Type type = Node._GetPropType(i_property);
				if (type != null && typeof(PropertySubNodeList).IsAssignableFrom(type))
				{
					PropertySubNodeList nodeList = Node._GetNodeList(i_property);
					SchemaSubnodeList schemaList = m_schema.FindProperty(i_property) as SchemaSubnodeList;
					list = new CachingProxyList(schemaList, nodeList);
					lists[i_property] = list;
				}
			}
			return list;
		}

		/// <summary>
		/// Out-of-range rows give null, including the Cursor value -1 on an empty list.
		/// </summary>
		public CachingProxy GetProxy(string i_property, int i_rowindex)
		{
			CachingProxy proxy = null;
			CachingProxyList list = GetList(i_property);
			if (list != null)
			{
				if (i_rowindex == CachingProxyList.kCurrent)
				{
					i_rowindex = list.Cursor;
				}
				if (i_rowindex >= 0 && i_rowindex < list.Count)
				{
					proxy = CachingMap.GetProxy(list.m_nodeList[i_rowindex]);
				}			
			}
			return proxy;
		}

		public CachingProxy GetProxy(string i_property)
		{
			CachingProxy proxy = null;
			Type type = Node._GetPropType(i_property);
			if (type != null && typeof(ClientObjectBase).IsAssignableFrom(type))
			{
				proxy = CachingMap.GetProxy(Node._GetNode(i_property));
			}
			return proxy;
		}
	}
}
