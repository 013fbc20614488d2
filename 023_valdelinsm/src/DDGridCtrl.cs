/*
 * Binds a DevExpress grid to a list held by a CachingProxyWrapper, with a DDGridDataSource in
 * between that the grid reads as a virtual list. Column definitions live in DDColumns.
 * Deserialize, or afterDeserialize when the registered post-initializer runs, rebuilds the grid
 * columns from those definitions, picks an editor for each column type and registers each column
 * binding with the wrapper. The wrapper pushes changes back through RefreshData. Going the other
 * way, moving the focused row moves the wrapper's list cursor, with m_lockUpdate blocking
 * refreshes that arrive during that move. IP columns are read and written as "address/mask" text
 * spread over two bindings through GetData and SetData, which the data source calls for every
 * cell.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using valdelin.gt;
using valdelin.scs;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;



namespace valdelin.sm
{
	/// <summary>
	/// Typed list of column definitions backed by an ArrayList. The typed getter uses `as`, so any
	/// entry that is not a DDGridColumnInfo reads back as null. Insert and IList.Add store whatever
	/// object they are given.
	/// </summary>
	public class DDGridColumnInfoList : IList
	{
		/// <summary>
		/// An entry's position here is matched against the grid column's AbsoluteIndex in
		/// OnCustomRowCellEditor. The two line up because both are built in one loop after the grid
		/// columns are cleared.
		/// </summary>
		private ArrayList m_list;

        public DDGridColumnInfoList()
        {
            m_list = new ArrayList();
        }

		public int Add(DDGridColumnInfo value)
		{
			return m_list.Add(value);
		}

		public DDGridColumnInfo this[int index]
		{
			get { return m_list[index] as DDGridColumnInfo; }
			set { m_list[index] = value; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		object IList.this[int index]
		{
			get { return m_list[index] as DDGridColumnInfo; }
			// A value that is not a DDGridColumnInfo is stored as null, because `as` yields null.
			set { m_list[index] = value as DDGridColumnInfo; }
		}
		public void RemoveAt(int index)
		{
			m_list.RemoveAt(index);
		}

		public void Insert(int index, object value)
		{
			m_list.Insert(index, value);
		}

		public void Remove(object value)
		{
			m_list.Remove(value);
		}

		public bool Contains(object value)
		{
			return m_list.Contains(value);
		}

		public void Clear()
		{
			m_list.Clear();
		}

		public int IndexOf(object value)
		{
			return m_list.IndexOf(value);
		}

		int IList.Add(object value)
		{
			return m_list.Add(value);
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return m_list.Count; }
		}

		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get { return null; }
		}
	}

	[Serializable()]
	public class DDGridCtrl : IxlevikGridControl, IDDControl, IDataBindingControl
	{
		/// <summary>
		/// Bit flags packed into one int for the "viewoptions" XML attribute. For example, auto
		/// width, indicator and horizontal lines give 0x01 | 0x04 | 0x10 = 21.
		/// </summary>
		public enum Options
		{
			kColumnAutoWidth = 0x0001,
			kShowFilterPanel = 0x0002,
			kShowIndicator = 0x0004,
			kShowHorzLines = 0x0010,
			kShowGroupPanel = 0x0020
		}

		/// <summary>
		/// Set while OnRowChanged pushes the cursor position to the wrapper. RefreshData returns at
		/// once while this is true, so any refresh that arrives during the push does not move the
		/// focus.
		/// </summary>
		private bool m_lockUpdate;

        private DDControl m_ddControl;
		private DDGridColumnInfoList m_ddColumns;
		private IxlevikGridView m_view;
		private DDGridDataSource m_dataSource;

        /// <summary>
        /// These two editor instances are shared by every kIPEdit column. OnCustomRowCellEditor
        /// picks one of them per cell and resets its mask setting before each use.
        /// </summary>
        RepositoryItemIPv4Edit m_IPv4Edit = new RepositoryItemIPv4Edit();
        RepositoryItemIPv6Edit m_IPv6Edit = new RepositoryItemIPv6Edit();

		/// <summary>
		/// Only ORs the flag in and never clears it, so callers start from 0. For example,
		/// SetOption(0, kShowIndicator, true) returns 4 and SetOption(4, kShowGroupPanel, false)
		/// returns 4.
		/// </summary>
		private int SetOption(int value, Options option, bool enabled)
		{
			if (enabled)
                value |= ((int)(option));

			return value;
		}

		[CategoryAttribute("Design")]
		[Description("The unique name associated with the control.")]
		public string ControlName
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		#region Serialization Stuff

		/// <summary>
		/// Attribute and element names shared by Serialize and Deserialize. Renaming any of them
		/// means documents written with the old name are no longer read.
		/// </summary>
		static private string s_viewOptions = "viewoptions";
		static private string s_columnsTag = "columns";
		static private string s_columnTag = "column";
		static private string s_columnNameTag = "name";
		static private string s_columnDataBindingTag = "databinding";
        static private string s_columnDataBindingIPTypeTag = "databindingIPType";    // for ipv6 support
        static private string s_columnDataBindingIPMaskTag = "databindingIPMask";    // for ipv6 support
		static private string s_columnVisibleTag = "visible";
		static private string s_columnWidthTag = "width";
        static private string s_columnTypeTag = "type";

        /// <summary>
        /// Register the post-initializer callback
        /// </summary>
        static DDGridCtrl()
        {
            // Registers posInitializer with XmlSerializeContext for this type, so afterDeserialize
            // runs on each instance the context initializes.
            XmlSerializeContext.SetPostInitializer(typeof(DDGridCtrl), posInitializer);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CachingProxyWrapper ProxyWrapper
        {
            // Stored on m_ddControl. Init builds a fresh data source from whatever wrapper is set
            // here, so after replacing the wrapper, call Init.
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }

        private bool GetOption(int value, Options option)
        {
            // True when the flag's bit is set. For value 21, kShowIndicator gives 21 & 4 = 4, so
            // true, while kShowFilterPanel gives 21 & 2 = 0, so false.
            return (((value & (int)option) != 0) ? true : false);
        }

		#endregion

		[Browsable(false)]
		public object DataSource
		{
			get { return base.DataSource; }
			set { base.DataSource = value; }
		}

		#region Options.View Properties

		/// <summary>
		/// The live options object. ViewOptionsValue packs only five of its settings for
		/// serialization.
		/// </summary>
		public GridOptionsView OptionsView
		{
			get { return m_view.OptionsView; }
		}

		#endregion

		#region DD Columns Properties

		/// <summary>
		/// Edits to this list reach the grid only after Deserialize or afterDeserialize rebuilds
		/// the columns.
		/// </summary>
		public DDGridColumnInfoList DDColumns
		{
			get { return m_ddColumns; }
		}


        public void SetErrorProvider(ErrorProvider errorProvider)
        {
            m_ddControl.SetErrorProvider(errorProvider);
        }
		#endregion

		#region OBSOLETE properties

        [CategoryAttribute("OBSOLETE")]
		public string dataBinding
		{
            get { return m_ddControl.DataBinding; }
            set { m_ddControl.DataBinding = value; }
		}

		#endregion

        /// <summary>
        /// Creates its own empty wrapper, so there are no rows until a wrapper with data is set and
        /// Init runs.
        /// </summary>
        public DDGridCtrl() : this(new CachingProxyWrapper())
        {
        }

        public DDGridCtrl(CachingProxyWrapper dataWrapper)
		{
            // Created first because the ProxyWrapper, dataBinding and expression properties all
            // forward to it.
            m_ddControl = new DDControl(this, dataWrapper);
			m_ddColumns = new DDGridColumnInfoList();
			m_view = new IxlevikGridView();
			// Hooked before the view is attached, so the first focus change already reaches the
			// wrapper.
			m_view.FocusedRowChanged += new FocusedRowChangedEventHandler(OnRowChanged);
            m_view.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnCustomRowCellEditor);
			m_dataSource = new DDGridDataSource(this);

			m_lockUpdate = false;

			// BeginInit/EndInit bracket attaching the view as MainView and giving it this grid, so
			// both are wired up in one batch.
			BeginInit();
			m_view.BeginInit();

			MainView = m_view;
			m_view.GridControl = this;

            EndInit();
			m_view.EndInit();

			base.SetDefault();
			m_view.SetDefault();

			// This first data source has no proxy, so its Count is 0 until Init calls SetProxy.
			DataSource = m_dataSource;
		}

        /// <summary>
        /// Handles each hint in turn. kItemAdded reloads, focuses the given row, re-evaluates the
        /// enable expression and takes focus. kItemDeleted does the same without taking focus.
        /// Value or proxy changes only reload. A row selection change only moves the focus.
        /// rowIndex is a list index, which GetRowHandle turns into a view row handle.
        /// </summary>
        void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
        {
            if (m_lockUpdate)
                return;

            if (hint == CachingProxyWrapper.eUpdateHint.kItemAdded)
            {
                RefreshDataSource();
                m_view.FocusedRowHandle = m_view.GetRowHandle(rowIndex);
                // The enable expression is evaluated only when one is set. With an empty
                // expression, Enabled is left as it is.
                if (enableExpression.Length > 0)
                    this.Enabled = m_ddControl.EvaluateEnableExpression();
                Focus();
            }
            if (hint == CachingProxyWrapper.eUpdateHint.kItemDeleted)
            {
                RefreshDataSource();
                m_view.FocusedRowHandle = m_view.GetRowHandle(rowIndex);
                if (enableExpression.Length > 0)
                    this.Enabled = m_ddControl.EvaluateEnableExpression();
            }
            if (hint == CachingProxyWrapper.eUpdateHint.kDataValueChanged)
            {
                RefreshDataSource();
            }
            if (hint == CachingProxyWrapper.eUpdateHint.kProxyChanged)
            {
                RefreshDataSource();
            }
            if (hint == CachingProxyWrapper.eUpdateHint.kRowSelectionChanged)
            {
                m_view.FocusedRowHandle = m_view.GetRowHandle(rowIndex);
            }
        }



        // IDataBindingControl implementation
        public void PushData()
        {
        }

        /// <summary>
        /// Needs the wrapper and dataBinding to be set first. It builds a new data source whose
        /// SetProxy adds descriptors from the schema, then attaches each DDColumns entry to the
        /// descriptor with the same full binding. A definition with no matching descriptor is left
        /// unattached, so its cells fall back to plain wrapper access.
        /// </summary>
        public void Init()
        {
            m_ddControl.Init();

            // changing datawrapper, out with old grid source, in with new
            m_dataSource = new DDGridDataSource(this);
            m_dataSource.SetProxy(m_ddControl.dataWrapper, dataBinding);

            // add properties
            foreach (DDGridColumnInfo info in m_ddColumns)
            {
                // Builds the full binding, for example "hosts" + "addr" gives "hosts.addr". This
                // has to match the binding AutoAddColumns gives the descriptor.
                string colDataBinding = String.Format("{0}.{1}", dataBinding, info.DataBinding);
                m_dataSource.SetGridColumnInfo(colDataBinding, info);
            }    
            // Reassigning DataSource makes the grid use the new list.
            DataSource = m_dataSource;
        }

        /// <summary>
        /// Cast without a check; this callback is registered only for DDGridCtrl.
        /// </summary>
        private static void posInitializer(Object i_object)
        {
            DDGridCtrl thisObj = (DDGridCtrl)i_object;
            thisObj.afterDeserialize();
        }

        /// <summary>
        /// Runs Init, then rebuilds the grid columns from DDColumns. The column loop matches the
        /// one at the end of Deserialize, so keep the two in step.
        /// </summary>
        private void afterDeserialize()
        {
            Init();

            // make sure the main view is still connected to our datasource
            MainView = m_view;

            // reset grid datasource, but first CLEAR OUT OLD COLUMNS!!
            m_view.Columns.Clear();
            // The list stays detached while columns are added and is attached again after the
            // loop.
            DataSource = null;

            // "secure and establish" each column from the designer
            int visibleIndex = 1;
			foreach (DDGridColumnInfo info in DDColumns)
			{
                string gridBinding = dataBinding + "." + info.DataBinding;

                RepositoryItem repEdit = null;

                // kIntEdit gets the same plain text editor as the default case. kIPEdit gets the
                // shared m_IPv4Edit, which OnCustomRowCellEditor may swap per cell.
                switch (info.ColumnType)
                {
                    case DDGridColumnInfo.eColumnType.kCheckBox:
                        repEdit = new RepositoryItemCheckEdit();
                        break;
                    case DDGridColumnInfo.eColumnType.kComboBox:
                        repEdit = new RepositoryItemValuePairComboBox();
                        PopulateComboBox((RepositoryItemValuePairComboBox)repEdit, gridBinding);
                        break;
                    case DDGridColumnInfo.eColumnType.kIntEdit:
                        repEdit = new RepositoryItemTextEdit();
                        break;
                    case DDGridColumnInfo.eColumnType.kIPEdit:
                        repEdit = m_IPv4Edit;
                        break;
                    default:
                        repEdit = new RepositoryItemTextEdit();
                        break;
                }
				// The field name is the full binding, which matches the descriptor Name in
				// DDGridDataSource, so the grid can find the column's values.
				GridColumn col = m_view.Columns.AddField(gridBinding);
				col.Caption = info.ColName;
				col.Width = info.Width;
                col.ColumnEdit = repEdit;
				if (info.Visible)
					col.VisibleIndex = visibleIndex++;

                // register controls bindings
                m_ddControl.dataWrapper.RegisterControl(gridBinding, this);
            }
            DataSource = m_dataSource;
        }

        #region OBSOLETE enable/show properties

        [CategoryAttribute("OBSOLETE")]
		public string enableExpression
		{
            get { return m_ddControl.enableExpression; }
            set { m_ddControl.enableExpression = value; }
		}

        [CategoryAttribute("OBSOLETE")]
		public string showExpression
		{
            get { return m_ddControl.showExpression; }
            set { m_ddControl.showExpression = value; }
		}
        #endregion


        public object GetData(DDGridColumnInfo info, int rowIndex, int ColIndex)
        {
            if (info == null)
                return null;

            if (info.ColumnType == DDGridColumnInfo.eColumnType.kIPEdit)
            {
                // these fields are initialized to their proper value when the control is first
                // connected to the CPW object, so they shouldn't be empty by this point.  If it's
                // not set, don't bother reading it.  (If we can't control the creation of rowhandles
                // then we run the risk of creating bogus datarecords by doing a read here.)
                if (info.DataBindingIPMask.Length == 0)
                    return null;

                string value = dataBinding + "." + info.DataBinding;
                string maskValue = dataBinding + "." + info.DataBindingIPMask;


                object retData = null;
                // GetData1 returns the value as a string. retData is only an out slot and is
                // reused for the mask read.
                string ipValue = m_ddControl.dataWrapper.GetData1(value, rowIndex, ref retData);
                if (ipValue == null)
                    return "<empty>";
                string ipMask = m_ddControl.dataWrapper.GetData1(maskValue, rowIndex, ref retData);
                if (ipMask == null)
                    return "<empty>";

                return String.Format("{0}/{1}", ipValue, ipMask);
            }


            return null;
        }

        public object SetData(DDGridColumnInfo info, int rowIndex, int ColIndex, object data)
        {
            if (info == null)
                return null;

            if (info.ColumnType == DDGridColumnInfo.eColumnType.kIPEdit)
            {
                if (!(data is System.String))
                    return null;

                string value    = dataBinding + "." + info.DataBinding;
                string maskValue = dataBinding + "." + info.DataBindingIPMask;

                string val = (string)data;
                string[] split = val.Split('/');
                if (split.Length == 2)
                {
                    m_ddControl.dataWrapper.SetData(value, rowIndex, split[0]);

                    if (info.DataBindingIPMask.Length > 0)
                        m_ddControl.dataWrapper.SetData(maskValue, rowIndex, split[1]);
                }
                else
                {
                    m_ddControl.dataWrapper.SetData(value, rowIndex, split[0]);
                }
                return split[0];
            }
            return null;
        }

        /// <summary>
        /// Finds the grid column by its full binding and returns its editor only when the editor's
        /// runtime type is exactly the given type; a subclass does not match.
        /// </summary>
        private RepositoryItem GetColEditor(DDGridColumnInfo info, System.Type type)
        {
            string repItemName = dataBinding + "." + info.DataBinding;
            GridColumn col = m_view.Columns.ColumnByFieldName(repItemName);
            if (col == null)
                return null;

            RepositoryItem ri = col.ColumnEdit;
            if (ri == null)
                return null;

            if (ri.GetType() == type)
                return ri;

            return null;
        }

        /// <summary>
        /// Reads the row's type field and compares it with IPParser.IPv6Value, ignoring case. An
        /// empty binding or a missing value counts as IPv4.
        /// </summary>
        private bool IsIPv6(int row, string typeBinding)
        {
            if (typeBinding.Length == 0)
                return false;

            object retData = null;
            string typeEnum = m_ddControl.dataWrapper.GetData1(typeBinding, row, ref retData);
            if (typeEnum == null)
                return false;

            if (typeEnum.Length > 0 && (String.Compare(typeEnum, IPParser.IPv6Value, true) == 0))
                return true;

            return false;
        }

        /// <summary>
        /// Chooses the editor for each cell. Only columns whose AbsoluteIndex has a DDColumns entry
        /// are handled. IP columns with a type binding get the IPv6 or IPv4 editor row by row; IP
        /// columns without one keep the column's m_IPv4Edit.
        /// </summary>
        private void OnCustomRowCellEditor(object sender, CustomRowCellEditEventArgs e)
        {
            GridColumn col = e.Column;
            if (col.AbsoluteIndex >= m_ddColumns.Count)
                return;

            DDGridColumnInfo info = m_ddColumns[col.AbsoluteIndex];

            // short circuits...
            if (info.ColumnType == DDGridColumnInfo.eColumnType.kIPEdit)
            {
                if (info.DataBindingIPType.Length > 0)
                {
                    // The mask setting is applied to both shared editors before every choice,
                    // because IP columns with and without a mask binding use the same instances.
                    m_IPv6Edit.SetAllowMask(info.DataBindingIPMask.Length > 0);
                    m_IPv4Edit.SetAllowMask(info.DataBindingIPMask.Length > 0);
                    
                    string typeBinding = dataBinding + "." + info.DataBindingIPType;
                    if (IsIPv6(e.RowHandle, typeBinding))
                        e.RepositoryItem = m_IPv6Edit;
                    else
                        e.RepositoryItem = m_IPv4Edit;
                }
            }
        }

		/// <summary>
		/// Converts the focused view handle to a list index, which differs from the handle when the
		/// view is sorted or grouped, and moves the wrapper's list cursor to it. The lock flag is
		/// set around the call.
		/// </summary>
		private void OnRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			m_lockUpdate = true;
			int dataSourceIndex = m_view.ViewRowHandleToDataSourceIndex(m_view.FocusedRowHandle);
            m_ddControl.dataWrapper.SetListCursorPosition(dataBinding, dataSourceIndex);
			m_lockUpdate = false;
		}

		/// <summary>
		/// The getter packs five view settings into Options bits. The setter sets each of the five
		/// from its bit, so any flag missing from the value is turned off; for example, setting 2
		/// shows only the filter panel.
		/// </summary>
		private int ViewOptionsValue
		{
			get
			{
				int v = SetOption(0, Options.kColumnAutoWidth, m_view.OptionsView.ColumnAutoWidth);
				v = SetOption(v, Options.kShowFilterPanel, m_view.OptionsView.ShowFilterPanel);
				v = SetOption(v, Options.kShowIndicator, m_view.OptionsView.ShowIndicator);
				v = SetOption(v, Options.kShowHorzLines, m_view.OptionsView.ShowHorzLines);
				v = SetOption(v, Options.kShowGroupPanel, m_view.OptionsView.ShowGroupPanel);

				return v;
			}

			set
			{
				m_view.OptionsView.ColumnAutoWidth = GetOption(value, Options.kColumnAutoWidth);
				m_view.OptionsView.ShowFilterPanel = GetOption(value, Options.kShowFilterPanel);
				m_view.OptionsView.ShowIndicator = GetOption(value, Options.kShowIndicator);
				m_view.OptionsView.ShowHorzLines = GetOption(value, Options.kShowHorzLines);
				m_view.OptionsView.ShowGroupPanel = GetOption(value, Options.kShowGroupPanel);
			}
		}

		/// <summary>
		/// Writes the viewoptions attribute onto the element the caller has open, so it must come
		/// before any child content. Then writes a columns element with one column child per
		/// definition. The IP attributes are written only when they are non-empty. Visible is
		/// written as "True"/"False" and ColumnType as its enum name, both of which Deserialize
		/// parses back.
		/// </summary>
		public void Serialize(XmlTextWriter writer)
		{
			/// serialize the ViewOptions attribute
			int i = ViewOptionsValue;
			writer.WriteAttributeString(s_viewOptions, i.ToString());

			// write start columns element
			writer.WriteStartElement(s_columnsTag);

            /// write each column
			foreach (DDGridColumnInfo info in DDColumns)
			{
				writer.WriteStartElement(s_columnTag);
				writer.WriteAttributeString(s_columnNameTag, info.ColName);
				writer.WriteAttributeString(s_columnDataBindingTag, info.DataBinding);
                if (info.DataBindingIPType.Length > 0)
                    writer.WriteAttributeString(s_columnDataBindingIPTypeTag, info.DataBindingIPType);
                if (info.DataBindingIPMask.Length > 0)
                    writer.WriteAttributeString(s_columnDataBindingIPMaskTag, info.DataBindingIPMask);
				writer.WriteAttributeString(s_columnVisibleTag, info.Visible.ToString());
				writer.WriteAttributeString(s_columnWidthTag, info.Width.ToString());
                writer.WriteAttributeString(s_columnTypeTag, info.ColumnType.ToString());
				writer.WriteEndElement();
			}

 			// write end columns element
			writer.WriteEndElement();
		}

		/// <summary>
		/// Applies viewoptions first; a non-numeric value makes Int32.Parse throw out of this
		/// method. Columns are replaced only when exactly one columns element exists among all
		/// descendants. A column whose attributes fail to parse is skipped by the empty catch, and
		/// the rest still load.
		/// </summary>
		public void Deserialize(XmlElement element)
		{
			string i = String.Empty;
			
			/// get and apply the ViewOptions attribute
			i = element.GetAttribute(s_viewOptions) ;
			if (i.Length > 0)
				ViewOptionsValue = Int32.Parse(i);

            /// process columns (if present)
			XmlNodeList columns = element.GetElementsByTagName(s_columnsTag);
			if (columns.Count == 1)
			{
				/// remove existing columns
				m_view.Columns.Clear();
				((DevExpress.XtraGrid.IXtraList)m_dataSource).GetColumns().Clear();
				DDColumns.Clear();
				
				/// loop through column nodes
				XmlNodeList columnNodes = ((XmlElement)columns[0]).GetElementsByTagName(s_columnTag);
				// Parsed entries are appended to DDColumns in document order.
				foreach (XmlElement element_child in columnNodes)
				{
					/// get attribute values
					try
					{
						DDGridColumnInfo info = new DDGridColumnInfo();
						info.ColName = element_child.GetAttribute(s_columnNameTag);
						info.DataBinding = element_child.GetAttribute(s_columnDataBindingTag);

                        i = element_child.GetAttribute(s_columnDataBindingIPTypeTag);
                        if (i.Length > 0)
                            info.DataBindingIPType = i;
                        i = element_child.GetAttribute(s_columnDataBindingIPMaskTag);
                        if (i.Length > 0)
                            info.DataBindingIPMask = i;

						i = element_child.GetAttribute(s_columnVisibleTag);
						if (i.Length > 0)	info.Visible = Boolean.Parse(i);

						i = element_child.GetAttribute(s_columnWidthTag);
						if (i.Length > 0)	info.Width = Int32.Parse(i);

                        i = element_child.GetAttribute(s_columnTypeTag);
                        // Enum.Parse expects the case-sensitive member name that Serialize writes.
                        // An unknown name throws, and that column is dropped.
                        if (i.Length > 0)   info.ColumnType = (DDGridColumnInfo.eColumnType)Enum.Parse(typeof(DDGridColumnInfo.eColumnType), i);

						/// add column to member list
						DDColumns.Add(info);
					}
					catch
					{}
				}

                // reset grid datasource, but first CLEAR OUT OLD COLUMNS!!
                DataSource = null;

                // "secure and establish" each column from the designer
                int visibleIndex = 1;
                // Same column building as afterDeserialize: an editor per type, the full binding
                // as the field name, and registration with the wrapper.
                foreach (DDGridColumnInfo info in DDColumns)
                {
                    // discover columntype
                    string gridBinding = dataBinding + "." + info.DataBinding;

                    RepositoryItem repEdit = null;

                    switch (info.ColumnType)
                    {
                        case DDGridColumnInfo.eColumnType.kCheckBox:
                            repEdit = new RepositoryItemCheckEdit();
                            break;
                        case DDGridColumnInfo.eColumnType.kComboBox:
                            repEdit = new RepositoryItemValuePairComboBox();
                            PopulateComboBox((RepositoryItemValuePairComboBox)repEdit, gridBinding);
                            break;
                        case DDGridColumnInfo.eColumnType.kIntEdit:
                            repEdit = new RepositoryItemTextEdit();
                            break;
                        case DDGridColumnInfo.eColumnType.kIPEdit:
                            repEdit = m_IPv4Edit;
                            break;
                        default:
                            repEdit = new RepositoryItemTextEdit();
                            break;
                    }
                    GridColumn col = m_view.Columns.AddField(gridBinding);
                    col.Caption = info.ColName;
                    col.Width = info.Width;
                    col.ColumnEdit = repEdit;
                    if (info.Visible)
                        col.VisibleIndex = visibleIndex++;

                    // register controls bindings
                    m_ddControl.dataWrapper.RegisterControl(gridBinding, this);
                }

                DataSource = m_dataSource;
			}
		}
        
        /// <summary>
        /// The parameter is the full column binding and hides the dataBinding property. If there is
        /// no schema or no choices, the combo is left empty.
        /// </summary>
        private void PopulateComboBox(RepositoryItemValuePairComboBox combo, string dataBinding)
        {
            Schema schema = m_ddControl.dataWrapper.GetProperty(dataBinding);
            if (schema == null)
                return;
            System.Collections.ArrayList choices = schema.Choices;
            if (choices == null)
                return;

            for (int n = 0; n < choices.Count; n++)
            {
                Schema.Choice valuepair = (Schema.Choice)choices[n];
                combo.AddChoice(valuepair);
            }
        }

        [Browsable(false)]
        public DDControl ddControl
        {
            get { return m_ddControl; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new DevExpress.XtraGrid.Views.Base.BaseView MainView
        {
            get { return base.MainView; }
            set { base.MainView = value;  }
        }
    }
}
