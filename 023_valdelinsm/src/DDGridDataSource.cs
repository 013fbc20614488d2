/*
 * Acts as a virtual list for the DevExpress grid through IXtraList. A row object is just its
 * index, column descriptors are generated from the schema behind a list binding, and Count asks
 * the wrapper for the list length. Each cell read or write goes first to the owning DDGridCtrl's
 * GetData/SetData hook and falls back to the CachingProxyWrapper, using the descriptor's full
 * binding, when the hook returns null. DDColumnDescriptor only carries a binding, a type and an
 * optional column definition; its own GetValue returns null and SetValue does nothing, so values
 * move through GetRowValue/SetRowValue.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using valdelin.gt;
using valdelin.scs;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;


namespace valdelin.sm
{
    #region ddColumnDescriptor
	/// <summary>
	/// Its Name is the full binding, which DDGridCtrl also uses as the grid column's field name.
	/// </summary>
	public class DDColumnDescriptor : PropertyDescriptor
	{
		private string m_dataBinding;
		private int m_propertyIndex;
		private System.Type propertyType;
		private bool isReadOnly;

		private DDGridDataSource parent;
        private DDGridColumnInfo m_gridColumnInfo;

		public DDColumnDescriptor(DDGridDataSource parent, string dataBinding, System.Type propertyType, bool isReadOnly)
			: base(dataBinding, null)
		{
			m_propertyIndex = 0;
            m_gridColumnInfo = null;
			m_dataBinding = dataBinding;
			this.parent = parent;
			this.propertyType = propertyType;
			this.isReadOnly = isReadOnly;
		}

		/// <summary>
		/// Set from the schema map position or the collection count. Cell access here indexes
		/// m_columns by the grid's colIndex instead.
		/// </summary>
		public int ColumnIndex
		{
			get { return m_propertyIndex; }
			set { m_propertyIndex = value; }
		}

		public string DataBinding
		{
			get { return m_dataBinding; }
		}

        /// <summary>
        /// Attached by DDGridCtrl.Init through SetGridColumnInfo. It stays null for columns that
        /// come only from the schema, and the owner's hooks return null for those.
        /// </summary>
        public DDGridColumnInfo ColumnInfo
        {
            get { return m_gridColumnInfo; }
            set { m_gridColumnInfo = value; }
        }

        ////////////////////////////
		// DataSourceColumn
		public override bool CanResetValue(object component)
		{
          	return false;
		}

		public override object GetValue(object component)
		{
		   return null;
		}

		public override void SetValue(object component, object val)
		{
		}

		public override bool IsReadOnly
		{
			get { return isReadOnly; }
		}

		public override string Name
		{
			get { return m_dataBinding; }
		}

		///
		////////////////////////////
		public override System.Type ComponentType
		{
			get { return typeof(DDGridDataSource); }
		}

		public override System.Type PropertyType
		{
			get { return propertyType; }
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}
	}

    #endregion
    public class DDGridDataSource : IList, DevExpress.XtraGrid.IXtraList
	{
		/// <summary>
		/// The order of the descriptors here fixes the colIndex values used in GetRowValue and
		/// SetRowValue.
		/// </summary>
		private PropertyDescriptorCollection m_columns;
        private CachingProxyWrapper m_dataWrapper;
        private DDGridCtrl m_owner;
        /// <summary>
        /// The list binding whose length is Count. The column bindings start with it.
        /// </summary>
        private string m_dataBinding;

		public DDGridDataSource() : this(null)
		{
		}

		public DDGridDataSource(DDGridCtrl owner)
		{
            m_owner = owner;
			m_columns = new PropertyDescriptorCollection(new DDColumnDescriptor[] {});
            m_dataBinding = String.Empty;
        }

		/// <summary>
		/// The index is the count before adding, so a third column gets 2.
		/// </summary>
		public void AddColumn(string ColumnId, System.Type type)
		{
			DDColumnDescriptor pnc = new DDColumnDescriptor(this, ColumnId, type, false);
			pnc.ColumnIndex = m_columns.Count;
			m_columns.Add(pnc);
		}

        /// <summary>
        /// Attaches the definition to the first descriptor whose binding matches exactly. If none
        /// matches, nothing changes.
        /// </summary>
        public void SetGridColumnInfo(string dataBinding, DDGridColumnInfo info)
        {
            foreach (DDColumnDescriptor ddc in m_columns)
            {
                if (ddc.DataBinding == dataBinding)
                {
                    ddc.ColumnInfo = info;
                    break;
                }
            }
        }

        /// <summary>
        /// A null proxy is stored and the method returns with m_dataBinding unchanged, so Count
        /// becomes 0. Columns are generated only when the binding is a kSubnodeList.
        /// </summary>
        public void SetProxy(CachingProxyWrapper proxy, string dataBinding)
        {
            m_dataWrapper = proxy;
            if (m_dataWrapper == null)
                return;

            m_dataBinding = dataBinding;
            SchemaSubnode subnode = m_dataWrapper.GetProperty(dataBinding) as SchemaSubnode;
            if (subnode != null && subnode.GetSchemaType() == Schema.eType.kSubnodeList)
                AutoAddColumns(m_dataBinding, subnode.NodeType);
        }

        /// <summary>
        /// Walks the node's properties in SortedList key order. Each primitive property becomes a
        /// column with binding "parent.prop". Each nested subnode recurses with its own binding, so
        /// "hosts" &gt; "addr" &gt; "ip" gives "hosts.addr.ip". Other property kinds are skipped.
        /// ColumnIndex is the position within the property's own map, so nested columns can repeat
        /// indexes.
        /// </summary>
        private void AutoAddColumns(string parentDataBinding, string schemaType)
        {
            SchemaNode schemaNode = CachingMap.GetMetaSchema(schemaType);
            if (schemaNode == null)
                return;
                
            SortedList propertyMap = schemaNode.GetPropertyMap();
            foreach (DictionaryEntry de in propertyMap)
            {
                string propName = de.Key.ToString();
                Schema prop = de.Value as Schema;
                System.Type type = SchemaUtil.GetPrimitiveType(prop);
                if (type != null)      // list types handled seperately
                {
                    string binding = propName;
                    if (parentDataBinding.Length > 0)
                        binding = String.Format("{0}.{1}", parentDataBinding, propName);

                    int i = propertyMap.IndexOfKey(propName);
                    DDColumnDescriptor pnc = new DDColumnDescriptor(this, binding, type, false);
                    pnc.ColumnIndex = i;
                    m_columns.Add(pnc);
                }
                else if (prop.GetSchemaType() == Schema.eType.kSubNode)
                {
                    SchemaSubnode subnode = prop as SchemaSubnode;

                    string binding = propName;
                    if (parentDataBinding.Length > 0)
                        binding = String.Format("{0}.{1}", parentDataBinding, propName);
                    AutoAddColumns(binding, subnode.NodeType);
                }
            }
        }

        ////////////////////////////////
		// DevExpress.XtraGrid.IXtraList

		PropertyDescriptorCollection DevExpress.XtraGrid.IXtraList.GetColumns()
		{
			return m_columns;
		}

		/// <summary>
		/// The row object is the index itself; cell values are fetched by index in GetRowValue.
		/// </summary>
		object DevExpress.XtraGrid.IXtraList.GetRow(int index)
		{
            return index;
		}

		/// <summary>
		/// With no wrapper, every cell reads as null. Otherwise the owner hook is tried first, and
		/// if it returns null, GetData1 fills value through its ref parameter.
		/// </summary>
		object DevExpress.XtraGrid.IXtraList.GetRowValue(int index, int colIndex)
		{
            if (m_dataWrapper != null)
            {
                DDColumnDescriptor ddc = m_columns[colIndex] as DDColumnDescriptor;

                // this hook allows custom objects to read data in the format of their choosing
                // (primarily for ipv6 support)
                object value = m_owner.GetData(ddc.ColumnInfo, index, colIndex);

                if (value == null)      // any failures pass through to the generic controller
                {
                    m_dataWrapper.GetData1(ddc.DataBinding, index, ref value);
                }
                return value;
            }
            return null;

		}

		/// <summary>
		/// A Choice picked in a combo is stored by its Name. A non-null result from the owner hook
		/// means it already wrote the value, so the generic write is skipped.
		/// </summary>
		void DevExpress.XtraGrid.IXtraList.SetRowValue(int index, int colIndex, object val)
		{
            if (m_dataWrapper != null)
            {
                object value = val;
                if (val is Schema.Choice)
                    value = ((Schema.Choice)val).Name;

                DDColumnDescriptor ddc = m_columns[colIndex] as DDColumnDescriptor;


                // this hook allows custom objects to write data in the format of their choosing
                // (primarily for ipv6 support)
                object result = m_owner.SetData(ddc.ColumnInfo, index, colIndex, value);

                if (result == null)
                m_dataWrapper.SetData(ddc.DataBinding, index, value);
            }
		}

		public virtual int Count
		{
			// Asks the wrapper for the length of the list binding on each call, and returns 0 with
			// no wrapper.
			get { return m_dataWrapper != null ? m_dataWrapper.GetListCount(m_dataBinding) : 0; }
		}

        public virtual bool IsSynchronized
        {
            get { return true; }
        }

        public virtual object SyncRoot
        {
            get { return true; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual bool IsFixedSize
        {
            get { return true; }
        }

		public virtual IEnumerator GetEnumerator()
		{
			return null;
		}

		public virtual void CopyTo(Array array, int index)
		{
		}

		object IList.this[int index]
		{
			get
			{
				return index;
			}
			set
			{
			}
		}

		public virtual int Add(object val)
		{
			throw new NotImplementedException();
		}

		public virtual void Clear()
		{
			throw new NotImplementedException();
		}

		public virtual bool Contains(object val)
		{
			throw new NotImplementedException();
		}

		public virtual int IndexOf(object val)
		{
			throw new NotImplementedException();
		}

		public virtual void Insert(int index, object val)
		{
			throw new NotImplementedException();
		}

		public virtual void Remove(object val)
		{
			throw new NotImplementedException();
		}

		public virtual void RemoveAt(int index)
		{
			throw new NotImplementedException();
		}
	}
}
