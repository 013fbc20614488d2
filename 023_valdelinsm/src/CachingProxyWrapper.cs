/*
 * Connects data-bound controls to a tree of CachingProxy objects addressed by dot-separated paths
 * such as "customer.name". Controls register under a path, and GetBinding lazily builds a tree of
 * Bindings nodes, one per path prefix, indexed in m_bindings by the full prefix string. Reads and
 * writes resolve a path through GetProxy, which walks child proxies down from the root proxy given
 * to SetProxy and uses the last segment as the attribute name. Value edits, cursor moves, added or
 * deleted rows and proxy replacement are pushed down the Bindings tree, so controls under the
 * changed path and every deeper path get RefreshData. SetData also fires any handler added with
 * AddEnableEventHandler for that exact path.
 */
using System;
using System.Collections;
using System.ComponentModel;

using valdelin.scs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for CachingProxyWrapper.
	/// </summary>
	public class CachingProxyWrapper
	{
		public delegate void ChangeNotifyEventHandler();
		/// <summary>
		/// Maps a binding path to one combined multicast handler; stays null until the first
		/// AddEnableEventHandler call, and GetEventHandler accepts that null.
		/// </summary>
		private Hashtable					m_enableEventHandlerMap = null;

		public void AddEnableEventHandler(string databinding, ChangeNotifyEventHandler newHandler)
		{
			if (m_enableEventHandlerMap == null)
			{
				m_enableEventHandlerMap = new Hashtable();
			}

			// Several handlers on the same path are combined rather than replaced.
			AddEventHandler(m_enableEventHandlerMap, databinding, newHandler);
		}

		/// <summary>
		/// Passed to IDataBindingControl.RefreshData so a control can tell which kind of change
		/// caused the refresh.
		/// </summary>
		public enum eUpdateHint
		{
			kDataValueChanged,
			kRowSelectionChanged,
			kItemAdded,
			kItemDeleted,
			kProxyChanged,
		}

		/// <summary>
		/// One node per path segment: m_controls holds controls registered at exactly this prefix,
		/// m_subBindings the deeper segments, and m_dataBinding only this node's own segment, not
		/// the full path.
		/// </summary>
		class Bindings
		{
			private Bindings				m_parent;
			private ArrayList				m_controls;
			private ArrayList				m_subBindings;
			private string					m_dataBinding;
			public Bindings(string binding)
			{
				m_parent		= null;
				m_dataBinding	= binding;
				m_controls		= new ArrayList();
				m_subBindings	= new ArrayList();
			}
			public void AddControl(IDataBindingControl ctrl)
			{
				// A duplicate registration is ignored, so a control is refreshed once per signal
				// from this node.
				if (! m_controls.Contains(ctrl))
				{
					m_controls.Add(ctrl);
				}
			}
			public void RemoveControl(IDataBindingControl ctrl)
			{
				m_controls.Remove(ctrl);
			}
			public void AddSubBinding(Bindings binding)
			{
				binding.m_parent = this;
				m_subBindings.Add(binding);
			}
			/// <summary>
			/// Refreshes this node's controls with the path given, then recurses with the path
			/// extended by each child's segment; signalling "order" with a child "lines" hands the
			/// child's controls "order.lines". The row index passes through unchanged.
			/// </summary>
			public void SignalDataChanged(eUpdateHint hint, string dataBinding, int rowIndex)
			{
				foreach(IDataBindingControl ctrl in m_controls)
				{
					ctrl.RefreshData(hint, dataBinding, rowIndex);
				}

				foreach(Bindings sub in m_subBindings)
				{
					string db = dataBinding + "." + sub.m_dataBinding;
					sub.SignalDataChanged(hint, db, rowIndex);
				}
			}
		};

		//------------------------------------------------------------------------------------------
		public CachingProxyWrapper()
		{
			m_bindings	= new Hashtable();
			m_proxy		= null;
		}
		//------------------------------------------------------------------------------------------
		public CachingProxyWrapper(SchemaNode schema)
		{
			// The default constructor leaves m_schema null until SetProxy gets a non-null proxy,
			// and NodeType would throw a NullReferenceException before then.
			m_bindings	= new Hashtable();
			m_proxy		= null;
			m_schema	= schema;
		}
		//------------------------------------------------------------------------------------------
		[Browsable(false)]
		public string NodeType
		{
			get { return m_schema.NodeType; }
		}
		//------------------------------------------------------------------------------------------
		[Browsable(false)]
		public CachingProxy Proxy
		{
			get { return m_proxy; }
		}
		//------------------------------------------------------------------------------------------
		public void RegisterControl(string dataBinding, IDataBindingControl ctrl)
		{
			// An empty path or a null control is ignored; a null path throws on Length.
			if (dataBinding.Length == 0 || ctrl == null)
				return ;

			// Binding nodes are created on demand, so controls can register before any proxy is
			// set.
			GetBinding(dataBinding).AddControl(ctrl);
		}
		//------------------------------------------------------------------------------------------
		public void UnregisterControl(string dataBinding, IDataBindingControl ctrl)
		{
			if (dataBinding.Length == 0)
				return ;

			// Also creates the binding nodes if the path is unknown; removing a control that is
			// not in the list has no effect.
			GetBinding(dataBinding).RemoveControl(ctrl);
		}
		//------------------------------------------------------------------------------------------
		public void SetData(string dataBinding, int rowIndex, object value)
		{
			bool changed = false;
			// A whitespace-only path is ignored and signals nothing.
			if (dataBinding.Trim().Length == 0)
				return ;

			if (m_proxy != null)
			{	
				try
				{
					string attrib = string.Empty;
					CachingProxy proxy = GetProxy(dataBinding, rowIndex, ref attrib);
					if (proxy != null)
					{
						changed = proxy.SetData(attrib, value);
					}
				}
				catch
				{
					// Any exception during lookup or assignment still counts as a change, so
					// controls are refreshed and read the value again.
					changed = true;
				}
			}

			// Without a root proxy, changed stays false and nothing is notified.
			if(changed)
			{
				GetBinding(dataBinding).SignalDataChanged(eUpdateHint.kDataValueChanged, dataBinding, rowIndex);
				// Looked up by the exact path string, so handlers on parent paths are not fired.
				ChangeNotifyEventHandler handler = GetEventHandler(m_enableEventHandlerMap, dataBinding);
				if (handler != null)
				{
					handler();
				}
			}
		}
		//------------------------------------------------------------------------------------------
		public string GetData1(string dataBinding, int rowIndex, ref object value)
		{
			// Returns a display string and sets value by ref; a blank path gives null, while a
			// missing proxy or attribute gives "<null>".
			value = null;
			if (dataBinding.Trim().Length == 0)
				return null;

			string		attrib	= string.Empty;
			CachingProxy	proxy	= GetProxy(dataBinding, rowIndex, ref attrib);
			if (proxy != null)
			{
				value = proxy.GetData(attrib);
			}

			if (value == null)
				return "<null>";

			return value.ToString();
		}
		//------------------------------------------------------------------------------------------
		public int GetListCount(string dataBinding)
		{
			if (m_proxy == null)
				return 0;

			// The full path goes to GetList unsplit, unlike GetProxy; a missing proxy or list
			// gives 0.
			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
				return list.Count;

			return 0;
		}
		//------------------------------------------------------------------------------------------
		public int GetListCursorPosition(string dataBinding)
		{
			if (m_proxy == null)
				return 0;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
				return list.Cursor;

			return 0;
		}
		//------------------------------------------------------------------------------------------
		public int SetListCursorPosition(string dataBinding, int absoluteposition)
		{
			if (m_proxy == null)
				return 0;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
			{
				int position = list.Cursor;
				list.Cursor = absoluteposition;
                // Compares against the cursor read back after assignment and returns that value
                // rather than the requested one; a signal goes out only when it really moved.
                if (position != list.Cursor)
				    GetBinding(dataBinding).SignalDataChanged(eUpdateHint.kRowSelectionChanged, dataBinding, list.Cursor);
				return list.Cursor;
			}

			return 0;
		}
		//------------------------------------------------------------------------------------------
		public bool CanIncrementListCursor(string dataBinding)
		{
			if (m_proxy == null)
				return false;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
				return list.Cursor < (list.Count - 1);
			return false;
		}
		//------------------------------------------------------------------------------------------
		public bool CanDecrementListCursor(string dataBinding)
		{
			if (m_proxy == null)
				return false;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
				return list.Cursor > 0;
			return false;
		}
		//------------------------------------------------------------------------------------------
		public CachingProxy AddTail(string dataBinding)
		{
			if (m_proxy == null)
				return null;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null)
			{
				CachingProxy proxy = list.AddTail();
				if (proxy != null)
				{
					// The new row becomes current: a list of 3 grows to 4 and both the cursor and
					// the signalled row index are 3.
					list.Cursor = list.Count - 1;
					GetBinding(dataBinding).SignalDataChanged(eUpdateHint.kItemAdded, dataBinding, list.Count - 1);
				}
				return proxy;
			}

			return null;
		}
		//------------------------------------------------------------------------------------------
		public bool DeleteByIndex(string dataBinding, int cursorIndex)
		{
			if (m_proxy == null)
				return false;

			CachingProxyList list = m_proxy.GetList(dataBinding);
			if (list != null && list.Delete(cursorIndex))
			{
				// The cursor is placed at the deleted index, and the signal uses the cursor value
				// read back.
				list.Cursor = cursorIndex;
				GetBinding(dataBinding).SignalDataChanged(eUpdateHint.kItemDeleted, dataBinding, list.Cursor);
				return true;
			}

			return false;
		}
		//------------------------------------------------------------------------------------------
		private Hashtable				m_bindings;
		private CachingProxy				m_proxy;
		private SchemaNode				m_schema;
		//------------------------------------------------------------------------------------------
		public void SetProxy(CachingProxy proxy, bool refreshControls)
		{
			// A null proxy keeps the previous schema, so NodeType still works after the proxy is
			// cleared.
			if (proxy != null)
			{
				m_schema = proxy.Schema;
			}
			m_proxy = proxy;
			if (refreshControls)
			{
				RefreshAllControls();
			}
		}
		//------------------------------------------------------------------------------------------
		public Schema GetProperty(string dataBinding)
		{
			// Resolves schema metadata for a path without touching row data; gives null until a
			// proxy is set.
			if (m_proxy == null)
				return null;

			string[] bindings = dataBinding.Split('.');
			return GetProperty(m_proxy.Schema, bindings, 0);
		}
		//------------------------------------------------------------------------------------------
		private Schema GetProperty(SchemaNode parent, string[] bindings, int bindingindex)
		{
			if (bindingindex >= bindings.Length)
				return null;

			string attribname = bindings[bindingindex]; 
            Schema property = (Schema)parent.GetPropertyMap()[attribname];
		
			if (property == null)
				return null;

			if (bindingindex == bindings.Length - 1)
				return property;

			if (property is SchemaNode)
			{
				return GetProperty(property as SchemaNode, bindings, bindingindex + 1);
			}

			if (property is SchemaSubnode)
			{
				SchemaSubnode subnode = property as SchemaSubnode;
				SchemaNode node = CachingMap.GetMetaSchema(subnode.NodeType);
				return GetProperty(node, bindings, bindingindex + 1);
			}
			return null;
		}
		//------------------------------------------------------------------------------------------
		public CachingProxy GetProxy(string dataBinding, int rowindex, ref string propertystring)
		{
			string[] bindings = dataBinding.Split('.');
			CachingProxy proxy = GetProxy(null, bindings, 0, rowindex);
			if (proxy != null)
			{
				propertystring = bindings[bindings.Length - 1];
				return proxy;
			}
			return null;
		}
		//------------------------------------------------------------------------------------------
		private CachingProxy GetProxy(CachingProxy parent, string[] bindings, int bindingindex, int rowindex)
		{
			if (parent == null)
				parent = m_proxy;

			if (parent == null)
				return null;

			if (bindingindex == bindings.Length - 1)
			{
				return parent;
			}
			CachingProxy childproxy = parent.GetProxy(bindings[bindingindex], rowindex);
			if (childproxy != null)
			{
				bindingindex++;
				return GetProxy(childproxy, bindings, bindingindex, -1);
			}
			childproxy = parent.GetProxy(bindings[bindingindex]);
			if (childproxy != null)
			{
				bindingindex++;
				return GetProxy(childproxy, bindings, bindingindex, rowindex);
			}
			return null;
		}
		//------------------------------------------------------------------------------------------
		private Bindings CreateBinding(Bindings parent, string[] dataBindings, int dataBindingIndex)
		{
			if (dataBindingIndex >= dataBindings.Length)
				return null;

			string bindtest = string.Empty; 
			for (int i = 0; i <= dataBindingIndex; i++)
			{
				bindtest	+= dataBindings[i];
				if (i < dataBindingIndex)
				{
					bindtest	+= ".";
				}
			}

			if (m_bindings.Contains(bindtest))
			{
				Bindings subbinding = (Bindings)m_bindings[bindtest];
				return CreateBinding(subbinding, dataBindings, ++dataBindingIndex);
			}

			string binding = dataBindings[dataBindingIndex++];
			Bindings subbinding2 = new Bindings(binding);
			if (parent != null)
			{
				parent.AddSubBinding(subbinding2);
			}
			m_bindings.Add(bindtest, subbinding2);
			if (dataBindingIndex >= dataBindings.Length)
				return subbinding2;

			return CreateBinding(subbinding2, dataBindings, dataBindingIndex);
		}
		//------------------------------------------------------------------------------------------
		private Bindings GetBinding(string dataBinding)
		{
			// Fast path for a path that already has a node.
			if (m_bindings.Contains(dataBinding))
			{
				return (Bindings)m_bindings[dataBinding];
			}

			string[] binding = dataBinding.Split('.');
			return CreateBinding(null, binding, 0);
		}
		//------------------------------------------------------------------------------------------
		private void RefreshAllControls()
		{
			// Every node is signalled with its own full key and row 0; because SignalDataChanged
			// also recurses, controls under "a.b" are refreshed through the "a" entry and again
			// through the "a.b" entry.
			foreach(DictionaryEntry item in m_bindings)
			{
				Bindings binding	= (Bindings)item.Value;
				binding.SignalDataChanged(eUpdateHint.kProxyChanged, (string)item.Key, 0);
			}
		}
		//------------------------------------------------------------------------------------------
		private void AddEventHandler(Hashtable table, string databinding, ChangeNotifyEventHandler newHandler)
		{
			if (table.Contains(databinding))
			{
				ChangeNotifyEventHandler handler = (ChangeNotifyEventHandler)table[databinding];
				// Delegates are immutable, so the combined handler is written back into the table.
				handler					+= newHandler;
				table[databinding]		= handler;
			}
			else
			{
				ChangeNotifyEventHandler handler = null;
				// Adding to a null delegate yields newHandler itself.
				handler					+= newHandler;
				table.Add(databinding, handler);
			}
		}
		//------------------------------------------------------------------------------------------
		private ChangeNotifyEventHandler GetEventHandler(Hashtable table, string databinding)
		{
            // The table is null when no handler has ever been added.
            if (table == null)
            {
                return null;
            }
			if (table.Contains(databinding))
			{
				return (ChangeNotifyEventHandler)table[databinding];
			}
			return null;
		}
	}
}
