using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Runtime.CompilerServices;

namespace valdelin.clcs
{
	/// <summary>
	/// Polymorphic sub node list of any class types derived from ClientObjectBase
	/// </summary>
	public class PropertySubNodeList : IList, Property, IDisposable
	{
		#region IXProtocolProperty Members

		public event ListChangedEventHandler ListChanged;

		private string m_name = String.Empty;
		private WeakReference m_containerRef = null;
		private Type m_type = null;
		private ArrayList m_originalValue = new ArrayList();
		private ArrayList m_list = new ArrayList();
		private bool m_polymorphic = false;
		/// <summary>
		/// Starts dirty so the first Serialize call always writes the property.
		/// </summary>
		private bool m_dirty = true;
		private bool m_autoSync = false;

		public PropertySubNodeList(
			string i_name,
			ClientObjectBase i_container,
			Type i_type,
			bool i_polymorphic,
			bool i_sync
			)
		{
			m_name = i_name;
			// Held weakly so the list does not keep its container alive. Container returns null
			// once the container has been collected.
			m_containerRef = new WeakReference(i_container); 
			m_type = i_type;
			m_polymorphic = i_polymorphic;
			m_autoSync = i_sync;
			// Subscribes to a static event, so the static event holds this list alive until
			// Dispose removes the handler. Every list should be disposed when its container goes
			// away.
			ClientObjectBase.ObjectChanged += new EventHandler(onObjectChanged);
		}



        [Obsolete("Strong typed Add method of derived class should be used.")]
		public ClientObjectBase Add()
		{
			// Creates the object through the container's context, so the list's container must
			// still be alive.
			ClientObjectBase obj = Container._Context.CreateNewObject(m_type);
			Add(obj);
			return obj;
		}

        [Obsolete("Strong typed Add method of derived class should be used.")]
		public ClientObjectBase Add(string i_type)
		{
			// Creates an object of the named type, which may differ from the list's declared type.
			ClientObjectBase obj = Container._Context.CreateNewObject(i_type);
			Add(obj);
			return obj;
		}

		public object[] ToArray(Type i_type)
		{
			Array array = Array.CreateInstance(i_type, m_list.Count);
			for (int i = 0; i < m_list.Count; i++)
			{
				array.SetValue(m_list[i], i);
			}
			// The cast succeeds only for reference element types. A value type in i_type throws
			// InvalidCastException, and SetValue throws if an item is not assignable to i_type.
			return (object[])array;
		}

		/// <summary>
		/// Write to Xml
		/// </summary>
		/// <param name="i_xmlWriter"></param>
		/// <param name="i_deep"></param>
		public void Serialize(XmlWriter i_xmlWriter, bool i_deep)
		{
			// Writes only when something changed since the last write. Serialize then commits and
			// clears the flag, so a second call with no changes in between writes nothing.
			if (m_dirty)
			{
				// property
				i_xmlWriter.WriteStartElement(m_name);
				i_xmlWriter.WriteAttributeString("type", "ListNode");

				// items
				for (int i = 0; i < m_list.Count; ++i)
				{
					ClientObjectBase obj = (ClientObjectBase)m_list[i];
					// create element with class name
					string typeName = obj._TypeName;
					i_xmlWriter.WriteStartElement(typeName);
					i_xmlWriter.WriteAttributeString("type", typeName);
					// Each item is written as a reference, made of its type name and object id,
					// not its property values.
					i_xmlWriter.WriteAttributeString("objectid", XmlConvert.ToString(obj._ObjectId));
					i_xmlWriter.WriteEndElement(); // item
				}

				i_xmlWriter.WriteEndElement(); // property
				// Committing here makes the written state the point Cancel rolls back to.
				Commit();
				m_dirty = false;
			}
		}

		/// <summary>
		/// Read from Xml
		/// </summary>
		/// <param name="i_parent"></param>
		/// <param name="i_markChanged"></param>
		public void Deserialize(XmlElement i_parent, bool i_markChanged)
		{
			// The whole list is replaced without per-item events. A single Reset event at the end
			// tells listeners to reread everything.
			m_list.Clear();
			// With i_markChanged false, freshly loaded data counts as unchanged and will not be
			// written back until it is modified.
			m_dirty = i_markChanged;

			XmlElement child = Utilities.GetChildElement(i_parent);
			for (; child != null; child = Utilities.GetNextElement(child))
			{
				// A missing or unparsable objectid gives 0, which means a new client object is
				// created instead of looking one up.
				long objectId = Utilities.ParseLong(child.GetAttribute("objectid"), 0);
				string childType = child.GetAttribute("type");
				// The type attribute is required because it selects the class to instantiate.
				// Polymorphic lists depend on it.
				if (childType.Length == 0)
				{
					throw new Exception("Invalid nodelist entry");
				}

				Type systemType = TypeTranslator.GetType(childType);

				ClientObjectBase newObj = null;
				if (objectId == 0)
				{
					newObj = Container._Context.CreateNewObject(systemType);
				}
				else
				{
					// Reuses an object the context already tracks for this id, so several lists
					// can share one instance.
					newObj = Container._Context.CreateOrGetObject(systemType, objectId);
				}

				m_list.Add(newObj);

				// special cases need to set property after creation
				newObj._SetProperty(this);
				// Clears any deleted mark left by an earlier removal, since the object is a member
				// again.
				newObj.m_deleted = false;

				// if object has an element child, it is serialized (deep)
				XmlElement grandchild = Utilities.GetChildElement(child);
				// An item element with child elements carries full object data and is parsed
				// deeply. A bare reference only links the object.
				if (grandchild != null)
				{
					newObj.Deserialize(child, i_markChanged);
				}
			}
            // Commit after loading so Cancel returns to the server state rather than to an empty
            // list.
            Commit();

			if (this.ListChanged != null)
			{
				this.ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
			}
		}

		/// <summary>
		/// Roll back to the last commit
		/// </summary>
		public void Cancel()
		{
			// Restores membership from the last Commit and raises no ListChanged event. Only
			// objects in the snapshot get their owner and deleted flag reset. Objects added since
			// the commit are dropped from the list with their own state left as is.
			m_list.Clear();
			m_list.AddRange(m_originalValue);
			for (int i = 0; i < m_list.Count; ++i)
			{
				ClientObjectBase obj = (ClientObjectBase)m_list[i];
				obj._SetProperty(this);
				obj.m_deleted = false;
			}
		}

		/// <summary>
		/// Declare the current state to be the original state
		/// </summary>
		public void Commit()
		{
			m_originalValue.Clear();
			// Copies references only. Property values inside the objects are not snapshotted.
			m_originalValue.AddRange(m_list);
		}

		/// <summary>
		/// Name of the property
		/// </summary>
		public string Name
		{
			get 
			{
				return m_name;
			}
		}

		/// <summary>
		/// Object that is the container of the property.
		/// </summary>
		public ClientObjectBase Container
		{
			get 
			{
				return m_containerRef.Target as ClientObjectBase;
			}
		}

		/// <summary>
		/// Prefetch
		/// </summary>
		/// <param name="i_indexFrom"></param>
		/// <param name="i_count"></param>
		public void PrefetchRange(int i_indexFrom, int i_count)
		{
			XProtocolObject.ObjectIdList objectIds = new XProtocolObject.ObjectIdList();
			XProtocolObject.XmlList xmlList = null;

			// request the object Ids we want
			for (int i = i_indexFrom; i < m_list.Count && i_count != 0; ++i, --i_count)
			{
				ClientObjectBase obj = (ClientObjectBase)m_list[i];
				objectIds.Add(obj._ObjectId);
			}
			// update the xmlList
			Container._PrefetchListMembers(m_name, objectIds, ref xmlList);

			// Counts prefetch round trips on a static counter shared by all objects.
			ClientObjectBase.ms_prefetchCount += 1;

			// match up the objects with the retrieved xml
			for (int i = 0; i_indexFrom < m_list.Count && i < xmlList.Count; ++i, ++i_indexFrom)
			{
				ClientObjectBase obj = (ClientObjectBase)m_list[i_indexFrom];
				obj.parse(xmlList[i], false);
			}
		}

		public ClientObjectBase Find(long i_objectId)
		{
			int index = IndexOf(i_objectId);
			ClientObjectBase obj = null;
			if (index >= 0)
			{
				obj = (ClientObjectBase)m_list[index];
			}
			return obj;
		}

        /// <summary>
        /// Linear search that returns the first position with a matching id, or -1 when none
        /// matches.
        /// </summary>
        public int IndexOf(long i_objectId)
	    {
			int i = -1;
            for (int j = 0; j < Count; ++j)
            {
				ClientObjectBase c = (ClientObjectBase)m_list[j];
                if (c._ObjectId == i_objectId)
                {
					i = j;
                    break;
                }
            }
			return i;
		}

		/// <summary>
		/// Remove the object with the given object id
		/// </summary>
		public void Remove(long i_objectId)
		{
			// Removes only the first item with this id. It goes through RemoveAt, so the auto-sync
			// setting applies.
			for (int i = 0; i < Count; ++i)
			{
				ClientObjectBase obj = (ClientObjectBase)m_list[i];
				if (obj._ObjectId == i_objectId)
				{
					RemoveAt(i);
					return;
				}
			}
		}

		public void Dispose()
		{
			ClientObjectBase.ObjectChanged -= new EventHandler(onObjectChanged);
		}

		/// <summary>
		/// Raised for changes to any client object in the process, so most calls are for objects
		/// outside this list and are filtered by the id lookup. Only the first position holding the
		/// object is reported.
		/// </summary>
		void onObjectChanged(object i_sender, EventArgs i_arg)
		{
			ClientObjectBase obj = i_sender as ClientObjectBase;
			if (obj != null)
			{
				if (this.ListChanged != null)
				{
					int index = this.IndexOf(obj._ObjectId);
					if (index >= 0)
					{
						this.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index, index));
					}
				}
			}
		}

        #endregion

        #region valdelin.clcs.IList Members

        /// <summary>
		/// Return whether this collection is read only
		/// </summary>
		public bool IsReadOnly 
		{
			get { return m_list.IsReadOnly; }
		}

        #endregion

        #region System.Collections.IList Members


		/// <summary>
		/// Return whether this collection is fixed size
		/// </summary>
		public bool IsFixedSize 
		{
			get { return m_list.IsFixedSize; }
		}

        #endregion

        #region System.Collections.ICollection Members


		/// <summary>
		/// Return whether this collection is syncronized
		/// </summary>
		public bool IsSynchronized 
		{
			get { return m_list.IsSynchronized; }
		}

		/// <summary>
		/// Return the number of elements in this collection
		/// </summary>
		public int Count 
		{
			get { return m_list.Count; }
		}

		/// <summary>
		/// Return the copy root object
		/// </summary>
		public object SyncRoot 
		{
			get { return m_list.SyncRoot; }
		}

        #endregion

        #region strongly typed methods for this collection

		/// <summary>
		/// Sets or sets an indexed value with another
		/// </summary>
		/// <param name="i_index">Index of the value to set</param>
		/// <param name="i_value">Replacement value</param>
		public ClientObjectBase this[int i_index] 
		{
			get { return (ClientObjectBase)m_list[i_index]; }
			set 
			{
				// Compares references, so assigning the object already at this index does nothing.
				// A replacement raises ItemDeleted and then ItemAdded at the same index.
				if (m_list[i_index] != value)
				{
					// Removal does not sync, so with auto-sync on, the replacement causes a single
					// sync from Insert.
					removeAt(i_index, false);
				    Insert(i_index, value);
				}
			}
		}

		/// <summary>
		/// Removes an element of this collection at the given index
		/// </summary>
		/// <param name="i_index">Index location of the item to be removed</param>
		private void removeAt(int i_index, bool i_flush)
		{
			// Takes the container's write lock before any state changes. The removed object is
			// detached and marked deleted before it leaves the list.
			Container._GetWriteLock(0);
			ClientObjectBase obj = (ClientObjectBase)m_list[i_index];
			obj._SetProperty(null);
			obj.m_deleted = true;
			m_dirty = true;
			Container._SetChanged();
			m_list.RemoveAt(i_index);
			// Raised after the removal, so handlers see the new count.
			if (this.ListChanged != null)
			{
				this.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i_index));
			}
			// Callers removing many items pass false and sync once at the end, as Clear does.
			if (i_flush)
			{
				Container._Context.SyncAll();
			}
		}

		/// <summary>
		/// Removes an element of this collection at the given index
		/// </summary>
		/// <param name="i_index">Index location of the item to be removed</param>
		public void RemoveAt(int i_index)
		{
			// Single removals sync immediately only when the list was created with auto-sync.
			removeAt(i_index, m_autoSync);
		}

		/// <summary>
		/// Inserts into this collection given value at the given index
		/// </summary>
		/// <param name="i_index">Index location where the new item should be inserted</param>
		/// <param name="i_obj">Value to be inserted</param>
		public void Insert(int i_index, ClientObjectBase i_obj)
		{
			// Takes the same write lock as removal before attaching the object. The container is
			// marked changed so its next serialization includes this list.
			Container._GetWriteLock(0);
			Type t = i_obj.GetType();
			i_obj._SetProperty(this);
			i_obj.m_deleted = false;
			m_dirty = true;
			Container._SetChanged();
			// An index equal to Count appends. Anything larger throws from ArrayList after the
			// object has already been attached and the container marked changed.
			m_list.Insert(i_index, i_obj);
			if (this.ListChanged != null)
			{
				this.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, i_index));
			}
			// With auto-sync on, every insert round trips to the server, so bulk inserts cost one
			// sync each.
			if (m_autoSync)
			{
				Container._Context.SyncAll();
			}
		}

		/// <summary>
		/// Removes an element of the given value from this collection
		/// </summary>
		/// <param name="i_value">Value to be removed</param>
		public void Remove(ClientObjectBase i_value)
		{
			// Finds the object by reference equality, as ArrayList does for objects without an
			// Equals override. An object not in the list is ignored.
			int i = m_list.IndexOf(i_value);
			if (i >= 0)
			{
				RemoveAt(i);
			}
		}

		/// <summary>
		/// Indicates whether this collection contains the specified value
		/// </summary>
		/// <param name="i_value">Value to be tested for existence in this collection</param>
		/// <returns>True if this collection contains the specified value; False otherwise</returns>
		public bool Contains(ClientObjectBase i_value)
		{
			return m_list.Contains(i_value);
		}

		/// <summary>
		/// Remove all elements from this collection
		/// </summary>
		public void Clear()
		{
			// Removes from the front one item at a time, so listeners receive one ItemDeleted
			// event at index 0 per item. Sync is deferred to a single call afterwards.
			while (m_list.Count != 0)
			{
				removeAt(0, false);
			}
			if (m_autoSync)
			{
				Container._Context.SyncAll();
			}
		}

		/// <summary>
		/// Provides the index of the given value in this collection
		/// </summary>
		/// <param name="i_value">Value to find in this collection</param>
		/// <returns>Index of the value contained in this collection</returns>
		public int IndexOf(ClientObjectBase i_value)
		{
			return m_list.IndexOf(i_value);
		}

		/// <summary>
		/// Adds a value to this collection
		/// </summary>
		/// <param name="i_value">Value to be appended to this collection</param>
		public int Add(ClientObjectBase i_value)
		{
			// The returned index is the count before the insert. For example, adding to a list of
			// 3 returns 3.
			int index = m_list.Count;
			Insert(index, i_value);
			return index;
		}

        #endregion

        #region System.Collections.ICollection Members

		/// <summary>
		/// Copy the value of this to the given array
		/// </summary>
		/// <param name="array">Destination array</param>
		/// <param name="index">Index at the destination array to be copied</param>
		public void CopyTo(Array array, int index)
		{
			m_list.CopyTo(array, index);
		}

        #endregion

        #region System.Collections.IEnumerable Members

		/// <summary>
		/// Returns an enumerator
		/// </summary>
		/// <returns>Enumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

        #endregion

        #region System.Collections.IList Members

		object IList.this[int i_index] 
		{
			get { return m_list[i_index]; }
			set { this[i_index] = (ClientObjectBase)value; }
		}

		int IList.Add(object i_value)
		{
			return this.Add((ClientObjectBase)i_value);
		}

		void IList.Insert(int i_index, object i_value)
		{
			Insert(i_index, (ClientObjectBase)i_value);
		}

		bool IList.Contains(object i_value)
		{
			return Contains((ClientObjectBase)i_value);
		}

		int IList.IndexOf(object i_value)
		{
			return IndexOf((ClientObjectBase)i_value);
		}

		void IList.Remove(object i_value)
		{
			Remove((ClientObjectBase)i_value);
		}

        #endregion
    }

	/// <summary>
	/// Convenient hand written class for use in tree controls.
	/// </summary>
	public class TreeNode : XProtocolObject
	{
		// What it would be generated from in the meta schema
		public const string _Metaschema = /*lang=xml*/
@"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""TreeNode"" baseType="""">
  <help>Base class for managed objects used in tree controls</help>
  <PropertyBoolean permission=""h"">
    <name>expanded</name>
    <help>Expansion state of tree nodes</help>
  </PropertyBoolean>
</Node>
";

		#region Property name constants

		/// base declarations
		public const string k_expanded = "expanded";

		#endregion // property names

		#region statics

		/// generated static creators

		/// <summary>
		/// Create a new TreeNode
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <returns></returns>
		public static TreeNode _Create(ITransactionContext i_context)
		{
			// Returns a new client-side object with no server id yet.
			return (TreeNode)i_context.CreateNewObject(typeof(TreeNode));
		}

		/// <summary>
		/// Create a new TreeNode with given objectId
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <param name="i_objectId">objectId</param>
		/// <returns></returns>
		public static TreeNode _Create(ITransactionContext i_context, long i_objectId)
		{
			// Returns the object already tracked for this id if the context has one, otherwise a
			// new one bound to the id.
			return (TreeNode)i_context.CreateOrGetObject(typeof(TreeNode), i_objectId);
		}

		#endregion

		#region Event handlers

		#endregion

		#region members

		/// generated declarations
		internal PropertyBool m_expanded = null;

		#endregion

		#region Construction & Destruction

		protected TreeNode(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			init();
		}

		/// <summary>
		/// Called from the constructor after the base constructor has run, so the property
		/// registers with a fully constructed container.
		/// </summary>
		private void init()
		{
			/// generated initializations
			m_expanded = new PropertyBool( k_expanded, this, false);
		}

		#endregion // Construction & Destruction

		#region public methods

		/// <summary>
		/// 
		/// </summary>
		/// <value>Expansion state of tree nodes</value>
		public bool expanded
		{
			get
			{
				// Every access first ensures the object's data has been fetched from the server,
				// so reading a property can cause a round trip.
				this._Prefetch();
				return m_expanded.Value;
			}
			set
			{
				this._Prefetch();
				m_expanded.Value = value;
			}
		}

		#endregion // public methods

		#region Overridden methods

		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		#endregion // Overridden methods

		/// instantiation control
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// Class version reported for server-side instantiation checks of this type.
		/// </summary>
		internal static int ms_serverClassVersion = 1;
	}

	/// <summary>
	/// Convenient hand written class for use in stat spec dialog.
	/// </summary>
	public class StatSpec : TreeNode
	{
		// What it would be generated from in the meta schema
		public const string _Metaschema = /*lang=xml*/
@"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""StatSpec"" baseType=""TreeNode"">
  <help>Description of stat for a stat consumer</help>
  <PropertyBoolean permission=""rw"">
    <name>enabled</name>
    <displayName>Enabled</displayName>
    <category> Statistic</category>
    <description>Enable or disable a statistic. Use this option to hide statistics in views that you do not currently want to see, but do not want to delete.
True means that StatViewer will display this statistic.
False means that StatViewer will not display this statistic.</description>
    <default>1</default>
    <help>Enable or disable a statistic. Use this option to hide statistics in views that you do not currently want to see, but do not want to delete.</help>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>removed</name>
    <displayName>Removed</displayName>
    <category>Source</category>
    <description>
    </description>
    <default>0</default>
    <help>Mark a stat as removed.</help>
  </PropertyBoolean>
  <PropertyString permission=""rw"">
    <name>caption</name>
    <displayName>Caption</displayName>
    <category>Appearance</category>
    <description>Text identifying the statistic in the chart legend.</description>
    <default>Stat1</default>
    <minLength>1</minLength>
    <maxLength>256</maxLength>
    <help>Text identifying the statistic in the chart legend</help>
  </PropertyString>
  <PropertyString permission=""rroc"">
    <name>statSourceType</name>
    <displayName>1. Source Type</displayName>
    <category>Source</category>
    <description>The available sources of statistics.  Select a Source from the drop-down list.</description>
    <default>(Select)</default>
    <minLength>1</minLength>
    <maxLength>256</maxLength>
    <help>The available sources of statistics</help>
  </PropertyString>
  <PropertyString permission=""rroc"">
    <name>statName</name>
    <displayName>2. Name</displayName>
    <category>Source</category>
    <description>The available statistics for the selected Source.  Select from the drop-down list.</description>
    <default>(Select)</default>
    <minLength>1</minLength>
    <maxLength>256</maxLength>
    <help>The available statistics for the selected Source</help>
  </PropertyString>
  <PropertyInt permission=""rroc"">
    <name>aggregationType</name>
    <displayName>3. Aggregation</displayName>
    <category>Source</category>
    <description>Mathematical operation applied to the source data before displaying the statistic. You can select from the following operations:
Sum is the result of adding all values for all time samples together, the total count.
Max is the largest value since the beginning of a test.
Min is the smallest value since the beginning of a test.
Average is the statistical mean, the sum of all values divided by the number of time samples.
Rate is the count divided by the time unit, count per second.
MaxRate is the largest rate since the beginning of a test.
MinRate is the smallest rate since the beginning of a test.
AverageRate is the statistical mean rate, the sum of all rates divided by the number of time samples.</description>
    <default>(Select)</default>
    <help>Enumeration of the mathematical operation applied to the source data before displaying the statistic</help>
  </PropertyInt>
  <PropertyBoolean permission=""rroc"">
    <name>enumerated</name>
    <displayName>5. Enumerated</displayName>
    <category>Source</category>
    <description>Determines whether the statistic is displayed as a sinlge aggregated value or enumerate all the individual values. </description>
    <default>0</default>
    <help>Determines whether the statistic is displayed as a sinlge aggregated value or enumerate all the individual values</help>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>interpolated</name>
    <displayName>Interpolated</displayName>
    <category>Source</category>
    <description>Whether or not interpolate the stat value</description>
    <default>1</default>
    <help>Enables interpolatation the stat value</help>
  </PropertyBoolean>
  <PropertyInt permission=""rroc"">
    <name>index</name>
    <displayName>First Index</displayName>
    <category>Source</category>
    <description>
    </description>
    <default>0</default>
    <help>First index of array stats range</help>
  </PropertyInt>
  <PropertyInt permission=""rroc"">
    <name>indexLast</name>
    <displayName>Last Index</displayName>
    <category>Source</category>
    <description>
    </description>
    <default>0</default>
    <help>Last index of array stats range</help>
  </PropertyInt>
  <PropertyInt permission=""h"">
    <name>statType</name>
    <displayName>statType</displayName>
    <category>Source</category>
    <description>
    </description>
    <default>0</default>
    <help>Default or array stat</help>
  </PropertyInt>
  <PropertyString permission=""h"">
    <name>yAxisRange</name>
    <displayName>Range</displayName>
    <category>YAxis</category>
    <description>
    </description>
    <default>Main</default>
    <help>Deprecated</help>
  </PropertyString>
  <PropertyString permission=""h"">
    <name>csvStatLabel</name>
    <displayName>CsvStatLabel</displayName>
    <category>CsvGenerator</category>
    <description>CsvStatLabel</description>
    <minLength>0</minLength>
    <maxLength>255</maxLength>
    <help>The label of a new stat for a csv log</help>
  </PropertyString>
  <PropertyString permission=""h"">
    <name>csvFunctionLabel</name>
    <displayName>CsvFunctionLabel</displayName>
    <category>CsvGenerator</category>
    <description>CsvFunctionLabel</description>
    <minLength>0</minLength>
    <maxLength>255</maxLength>
    <help>The label of the aggregation function for csv log</help>
  </PropertyString>
  <Enum name=""eAggregationTypeEnum"">
    <help>Enumeration of aggregation types</help>
    <Choices>
      <Choice symbol=""kSum"" value=""0"" />
      <Choice symbol=""kMax"" value=""1"" />
      <Choice symbol=""kMin"" value=""2"" />
      <Choice symbol=""kAverage"" value=""3"" />
      <Choice symbol=""kWeightedAverage"" value=""4"" />
      <Choice symbol=""kRate"" value=""5"" />
      <Choice symbol=""kMaxRate"" value=""6"" />
      <Choice symbol=""kMinRate"" value=""7"" />
      <Choice symbol=""kAverageRate"" value=""8"" />
      <Choice symbol=""kNone"" value=""9"" />
      <Choice symbol=""kRunStateAgg"" value=""10"" />
      <Choice symbol=""kRunStateAggIgnoreRamp"" value=""11"" />
    </Choices>
  </Enum>
  <Enum name=""eStatTypeEnum"">
    <help>Enumeration of stat types</help>
    <Choices>
      <Choice symbol=""kDefault"" value=""0"" />
      <Choice symbol=""kArray"" value=""1"" />
    </Choices>
  </Enum>
</Node>
";

		#region Property name constants

		/// base declarations
		public const string k_enabled = "enabled";
		public const string k_removed = "removed";
		public const string k_caption = "caption";
		public const string k_statSourceType = "statSourceType";
		public const string k_statName = "statName";
		public const string k_aggregationType = "aggregationType";
		public const string k_enumerated = "enumerated";
		public const string k_interpolated = "interpolated";
		public const string k_index = "index";
		public const string k_indexLast = "indexLast";
		public const string k_statType = "statType";
		public const string k_yAxisRange = "yAxisRange";
		public const string k_csvStatLabel = "csvStatLabel";
		public const string k_csvFunctionLabel = "csvFunctionLabel";

		#endregion // property names

		#region statics

		/// generated static creators

		/// <summary>
		/// Create a new StatSpec
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <returns></returns>
		public static StatSpec _Create(ITransactionContext i_context)
		{
			return (StatSpec)i_context.CreateNewObject(typeof(StatSpec));
		}

		/// <summary>
		/// Create a new StatSpec with given objectId
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <param name="i_objectId">objectId</param>
		/// <returns></returns>
		public static StatSpec _Create(ITransactionContext i_context, long i_objectId)
		{
			return (StatSpec)i_context.CreateOrGetObject(typeof(StatSpec), i_objectId);
		}

		#endregion

		#region Event handlers

		#endregion

		#region members

		/// generated declarations
		internal PropertyBool m_enabled = null;
		internal PropertyBool m_removed = null;
		internal PropertyString m_caption = null;
		internal PropertyString m_statSourceType = null;
		internal PropertyString m_statName = null;
		internal PropertyInt m_aggregationType = null;
		internal PropertyBool m_enumerated = null;
		internal PropertyBool m_interpolated = null;
		internal PropertyInt m_index = null;
		internal PropertyInt m_indexLast = null;
		internal PropertyInt m_statType = null;
		internal PropertyString m_yAxisRange = null;
		internal PropertyString m_csvStatLabel = null;
		internal PropertyString m_csvFunctionLabel = null;

		#endregion

		#region Construction & Destruction

		protected StatSpec(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			/// generated initializations
			m_enabled = new PropertyBool( true, k_enabled, this, false);
			m_removed = new PropertyBool( false, k_removed, this, false);
			m_caption = new PropertyString( "Stat1", k_caption, this, false);
			m_statSourceType = new PropertyString( "(Select)", k_statSourceType, this, false);
			m_statName = new PropertyString( "(Select)", k_statName, this, false);
			// Stored as int and exposed as long through aggregationType. Cast eAggregationTypeEnum
			// values when assigning.
			m_aggregationType = new PropertyInt( (int)eAggregationTypeEnum.kSum, k_aggregationType, this, false);
			m_enumerated = new PropertyBool( false, k_enumerated, this, false);
			m_interpolated = new PropertyBool( true, k_interpolated, this, false);
			m_index = new PropertyInt( 0, k_index, this, false);
			m_indexLast = new PropertyInt( 0, k_indexLast, this, false);
			m_statType = new PropertyInt( (int)eStatTypeEnum.kDefault, k_statType, this, false);
			m_yAxisRange = new PropertyString( "Main", k_yAxisRange, this, false);
			// No default value is passed for the csv labels, unlike the other strings here.
			m_csvStatLabel = new PropertyString( k_csvStatLabel, this, false);
			m_csvFunctionLabel = new PropertyString( k_csvFunctionLabel, this, false);
		}

		#endregion // Construction & Destruction

		#region public methods
		
		/// <summary>
		/// 
		/// </summary>
		/// <value>Enable or disable a statistic. Use this option to hide statistics in views that you do not currently want to see, but do not want to delete.</value>
		public bool enabled
		{
			get
			{
				this._Prefetch();
				return m_enabled.Value;
			}
			set
			{
				this._Prefetch();
				m_enabled.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>Mark a stat as removed.</value>
		public bool removed
		{
			get
			{
				this._Prefetch();
				return m_removed.Value;
			}
			set
			{
				this._Prefetch();
				m_removed.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>Text identifying the statistic in the chart legend</value>
		public string caption
		{
			get
			{
				this._Prefetch();
				return m_caption.Value;
			}
			set
			{
				this._Prefetch();
				m_caption.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>The available sources of statistics</value>
		public string statSourceType
		{
			get
			{
				this._Prefetch();
				return m_statSourceType.Value;
			}
			set
			{
				this._Prefetch();
				m_statSourceType.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>The available statistics for the selected Source</value>
		public string statName
		{
			get
			{
				this._Prefetch();
				return m_statName.Value;
			}
			set
			{
				this._Prefetch();
				m_statName.Value = value;
			}
		}
		/// <summary>
		/// Enumeration of the mathematical operation applied to the source data before displaying the statistic
		/// </summary>
		/// <value>Mathematical operation applied to the source data before displaying the statistic. You can select from the following operations:
///Sum is the result of adding all values for all time samples together, the total count.
///Max is the largest value since the beginning of a test.
///Min is the smallest value since the beginning of a test.
///Average is the statistical mean, the sum of all values divided by the number of time samples.
///Rate is the count divided by the time unit, count per second.
///MaxRate is the largest rate since the beginning of a test.
///MinRate is the smallest rate since the beginning of a test.
///AverageRate is the statistical mean rate, the sum of all rates divided by the number of time samples
///</value>
		public long aggregationType
		{
			get
			{
				this._Prefetch();
				return m_aggregationType.Value;
			}
			set
			{
				this._Prefetch();
				m_aggregationType.Value = value;
			}
		}
		/// <summary>
		/// Determines whether the statistic is displayed as a sinlge aggregated value or enumerate all the individual values
		/// </summary>
		/// <value>Determines whether the statistic is displayed as a sinlge aggregated value or enumerate all the individual values. </value>
		public bool enumerated
		{
			get
			{
				this._Prefetch();
				return m_enumerated.Value;
			}
			set
			{
				this._Prefetch();
				m_enumerated.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>Enables interpolatation the stat value</value>
		public bool interpolated
		{
			get
			{
				this._Prefetch();
				return m_interpolated.Value;
			}
			set
			{
				this._Prefetch();
				m_interpolated.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>First index of array stats range</value>
		public long index
		{
			get
			{
				this._Prefetch();
				return m_index.Value;
			}
			set
			{
				this._Prefetch();
				m_index.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>Last index of array stats range</value>
		public long indexLast
		{
			get
			{
				this._Prefetch();
				return m_indexLast.Value;
			}
			set
			{
				this._Prefetch();
				m_indexLast.Value = value;
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <value>Default or array stat</value>
		public long statType
		{
			get
			{
				this._Prefetch();
				return m_statType.Value;
			}
			set
			{
				this._Prefetch();
				m_statType.Value = value;
			}
		}
	/// <summary>
	/// 
	/// </summary>
	/// <value>Deprecated</value>
	public string yAxisRange
	{
		get
		{
			this._Prefetch();
			return m_yAxisRange.Value;
		}
		set
		{
			this._Prefetch();
			m_yAxisRange.Value = value;
		}
	}
	/// <summary>
	/// 
	/// </summary>
	/// <value>The label of a new stat for a csv log</value>
	public string csvStatLabel
	{
		get
		{
			this._Prefetch();
			return m_csvStatLabel.Value;
		}
		set
		{
			this._Prefetch();
			m_csvStatLabel.Value = value;
		}
	}
	/// <summary>
	/// 
	/// </summary>
	/// <value>The label of the aggregation function for csv log</value>
	public string csvFunctionLabel
	{
		get
		{
			this._Prefetch();
			return m_csvFunctionLabel.Value;
		}
		set
		{
			this._Prefetch();
			m_csvFunctionLabel.Value = value;
		}
	}

		#endregion // public methods

		#region Overridden methods

		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		#endregion // Overridden methods

		#region strongly typed methods for this collection

		#endregion 

		/// instantiation control
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// Class version reported for server-side instantiation checks of StatSpec.
		/// </summary>
		internal static int ms_serverClassVersion = 1;

		/// <summary>
		/// Values must match the Choice values in the schema above, since the server stores
		/// aggregationType as a plain int.
		/// </summary>
		public enum eAggregationTypeEnum
		{
			kSum = 0,
			kMax = 1,
			kMin = 2,
			kAverage = 3,
			kWeightedAverage = 4,
			kRate = 5,
			kMaxRate = 6,
			kMinRate = 7,
			kAverageRate = 8,
			kNone = 9,
			kRunStateAgg = 10,
			kRunStateAggIgnoreRamp = 11,
		}

		/// <summary>
		/// Values must match the eStatTypeEnum choices in the schema.
		/// </summary>
		public enum eStatTypeEnum
		{
			kDefault = 0,
			kArray = 1,
		}
	}

	/// <summary>
	/// Convenient hand written class for use in stat spec dialog.
	/// </summary>
	public class AggregatedStat : StatSpec
	{
		// What it would be generated from in the meta schema
		public const string _Metaschema = /*lang=xml*/
@"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""AggregatedStat"" baseType=""StatSpec"">
  <help>A unique specification for a stat in StatView includes StatSpec plus a filter list</help>
  <PropertyNodeList nodeType=""StatFilter"">
    <name>statFilterList</name>
    <description>List of filters selected by user or application</description>
    <help>List of filters selected by user or application</help>
  </PropertyNodeList>
</Node>
";

		#region Property name constants

		/// base declarations
		public const string k_statFilterList = "statFilterList";

		#endregion // property names

		#region statics

		/// generated static creators

		/// <summary>
		/// Create a new AggregatedStat
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <returns></returns>
		public static AggregatedStat _Create(ITransactionContext i_context)
		{
			return (AggregatedStat)i_context.CreateNewObject(typeof(AggregatedStat));
		}

		/// <summary>
		/// Create a new AggregatedStat with given objectId
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <param name="i_objectId">objectId</param>
		/// <returns></returns>
		public static AggregatedStat _Create(ITransactionContext i_context, long i_objectId)
		{
			return (AggregatedStat)i_context.CreateOrGetObject(typeof(AggregatedStat), i_objectId);
		}

		#endregion

		#region Event handlers

		#endregion

		#region members

		/// generated declarations
		internal StatFilter_List m_statFilterList = null;

		#endregion

		#region Construction & Destruction

		protected AggregatedStat(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
			/// generated initializations
			m_statFilterList = new StatFilter_List( k_statFilterList, this);
		}

		#endregion // Construction & Destruction

		#region public methods

		/// <summary>
		/// 
		/// </summary>
		/// <value>List of filters selected by user or application</value>
		public StatFilter_List statFilterList
		{
			get
			{
				this._Prefetch();
				return m_statFilterList;
			}
		}

		#endregion // public methods

		#region Overridden methods

		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		#endregion // Overridden methods

		#region strongly typed methods for this collection

		#endregion 

		/// instantiation control
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// Class version reported for server-side instantiation checks of AggregatedStat.
		/// </summary>
		internal static int ms_serverClassVersion = 1;

		public class StatFilter_List : PropertySubNodeList
		{
			/// <summary>
			/// Non-polymorphic and without auto-sync, so filter edits reach the server only when
			/// the context syncs.
			/// </summary>
			public StatFilter_List( string i_name, ClientObjectBase i_container) : base( i_name, i_container, typeof(StatFilter), false, false)
			{
			}
			public StatFilter this[int i_index] 
			{
				get { return (StatFilter)base[i_index]; }
				// Goes through the base indexer, so replacing a filter raises delete and add
				// events like any other replacement.
				set { base[i_index] = value; }
			}

			public StatFilter[] ToArray()
			{
				return (StatFilter[])base.ToArray( typeof(StatFilter));
			}

			public void Insert(int i_index, StatFilter i_value)
			{
				base.Insert(i_index, i_value);
			}

			public int Add(StatFilter i_value)
			{
				// The cast selects the base Add overload instead of recursing into this one.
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

			public StatFilter Get(int i_index)
			{
				return this[i_index];
			}
		}
	}

	public class DataDrivenFormBase : XProtocolObject
	{
		// What it would be generated from in the meta schema
		public const string _Metaschema = /*lang=xml*/
@"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""DataDrivenFormBase"" baseType="""" namespace=""valdelin.ct"">
  <description>Base class for objects usable by Valdelin's data driven GUI.</description>
  <help>
        This is the base class for configurable objects that are to be used
        by Valdelin's data driven GUI system. It has no data members, but
        provides methods for setting and getting the layout of the form
        used to render the form for this object. Note that the files need
        to be checked out from source control to set them.
    </help>
  <Method2 name=""GetFormLayout"">
    <Argument name=""filename"" type=""string"">
      <help>File name</help>
    </Argument>
    <Argument name=""xml"" type=""string"" direction=""out"">
      <help>XML layout from given XML file</help>
    </Argument>
    <help>Returns XML layout from given XML file</help>
  </Method2>
  <Method2 name=""SetFormLayout"">
    <Argument name=""filename"" type=""string"">
      <help>File name</help>
    </Argument>
    <Argument name=""xml"" type=""string"">
      <help>XML layout to save</help>
    </Argument>
    <help>Saves XML layout to the given XML file</help>
  </Method2>
</Node>
";

		#region Property name constants


		#endregion // property names

		#region statics

		/// generated static creators

		/// <summary>
		/// Create a new DataDrivenFormBase
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <returns></returns>
		public static DataDrivenFormBase _Create(ITransactionContext i_context)
		{
			return (DataDrivenFormBase)i_context.CreateNewObject(typeof(DataDrivenFormBase));
		}

		/// <summary>
		/// Create a new DataDrivenFormBase with given objectId
		/// </summary>
		/// <param name="i_context">transaction context</param>
		/// <param name="i_objectId">objectId</param>
		/// <returns></returns>
		public static DataDrivenFormBase _Create(ITransactionContext i_context, long i_objectId)
		{
			return (DataDrivenFormBase)i_context.CreateOrGetObject(typeof(DataDrivenFormBase), i_objectId);
		}

		#endregion

		#region Event handlers

		#endregion

		#region members

		#endregion

		#region Construction & Destruction

		protected DataDrivenFormBase(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			init();
		}

		private void init()
		{
		}

		#endregion // Construction & Destruction

		#region public methods

		/// <summary>
		/// Returns XML layout from given XML file
		/// </summary>
		/// <param name="i_filename">File name</param>
		/// <param name="o_xml">XML layout from given XML file</param>

		public void GetFormLayout(
			string i_filename,  // File name
			string o_xml,  // XML layout from given XML file
			ArgumentsCallback i_callBack)
		{
			// Builds a method request on the server object. The call is asynchronous, and its
			// result arrives through i_callBack.
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("GetFormLayout");
			request.AddStringArg(i_filename, eArgumentDirection.kIn);
			// The out argument's value is only a slot in the request. The returned layout is read
			// from the callback's first argument.
			request.AddStringArg(o_xml, eArgumentDirection.kOut);
			request.EndRequest();
			// Asks to wait for the reply only when a callback was supplied to receive it.
			_Context.QueueRequest(request, i_callBack != null, false);
		}
        public void GetFormLayout(
			string i_filename,  // File name
			ref string o_xml  // XML layout from given XML file
            )
        {
            // Blocks the calling thread until the server reply arrives, then copies the returned
            // layout into o_xml.
            GenericCallback callback = new GenericCallback();
            GetFormLayout(i_filename, o_xml, callback.Callback);
            callback.WaitOne();
            o_xml = (string)callback[0];

        }
        public void GetFormLayout(
			out GenericCallback o_sync, // Method Generic Callback
			string i_filename,  // File name
			string o_xml  // XML layout from given XML file
            )
        {
            // Starts the call and returns at once. Pass o_sync to the GenericCallback overload
            // later to wait and collect the layout.
            o_sync = new GenericCallback();
            GetFormLayout(i_filename, o_xml, o_sync.Callback);
        }
        public void GetFormLayout(
			GenericCallback i_sync, // Method Generic Callback
			ref string o_xml  // XML layout from given XML file
            )
        {
            // Completes a call started with the out GenericCallback overload. It blocks until the
            // reply arrives.
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }

		/// <summary>
		/// Saves XML layout to the given XML file
		/// </summary>
		/// <param name="i_filename">File name</param>
		/// <param name="i_xml">XML layout to save</param>

		public void SetFormLayout(
			string i_filename,  // File name
			string i_xml,  // XML layout to save
			ArgumentsCallback i_callBack)
		{
			// Same request shape as GetFormLayout, but both arguments are inputs and nothing is
			// returned.
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;
			request.BeginRequest();
			request.AddMethod("SetFormLayout");
			request.AddStringArg(i_filename, eArgumentDirection.kIn);
			request.AddStringArg(i_xml, eArgumentDirection.kIn);
			request.EndRequest();
			_Context.QueueRequest(request, i_callBack != null, false);
		}
        public void SetFormLayout(
			string i_filename,  // File name
			string i_xml  // XML layout to save
            )
        {
            // Blocks until the server acknowledges the save.
            GenericCallback callback = new GenericCallback();
            SetFormLayout(i_filename, i_xml, callback.Callback);
            callback.WaitOne();
        }
        public void SetFormLayout(
			out GenericCallback o_sync, // Method Generic Callback
			string i_filename,  // File name
			string i_xml  // XML layout to save
            )
        {
            // Starts the save without waiting. Pass o_sync to the GenericCallback overload to wait
            // for completion.
            o_sync = new GenericCallback();
            SetFormLayout(i_filename, i_xml, o_sync.Callback);
        }
        public void SetFormLayout(
			GenericCallback i_sync // Method Generic Callback
            )
        {
            // Completes a save started with the out GenericCallback overload. It blocks until the
            // reply arrives.
            i_sync.WaitOne();
        }

		#endregion // public methods

		#region Overridden methods

		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		#endregion // Overridden methods

		#region strongly typed methods for this collection

		#endregion 

		/// instantiation control
		internal static bool ms_serverInstantiate = false;
		/// <summary>
		/// Class version reported for server-side instantiation checks of DataDrivenFormBase.
		/// </summary>
		internal static int ms_serverClassVersion = 1;
	}

}
