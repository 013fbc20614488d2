// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Base.ColumnView): a view
// with columns over the grid control's DataSource. It reads the rows of a DataTable/DataView, any
// IList (values by the rows' properties or the list's ITypedList) or an IXtraList, and follows
// IBindingList changes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		private int m_prevFocusedRowHandle;
		private int m_focusedRowHandle;

		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			m_prevFocusedRowHandle = prevFocusedRowHandle;
			m_focusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get { return m_prevFocusedRowHandle; } }
		public int FocusedRowHandle { get { return m_focusedRowHandle; } }
	}

	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }

	public abstract class ColumnView : BaseView
	{
		private GridColumnCollection m_columns;
		private IList m_list;
		private IBindingList m_bindingList;
		private PropertyDescriptorCollection m_properties;

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		protected ColumnView()
		{
			m_columns = new GridColumnCollection(this);
		}

		public GridColumnCollection Columns { get { return m_columns; } }

		public abstract int FocusedRowHandle { get; set; }

		/// <summary>The rows of the data source, in the source's order.</summary>
		protected IList DataList { get { return m_list; } }

		protected int DataCount { get { return m_list == null ? 0 : m_list.Count; } }

		internal protected override void OnDataSourceChanged()
		{
			if (m_bindingList != null)
				m_bindingList.ListChanged -= new ListChangedEventHandler(OnListChanged);
			m_list = null;
			m_bindingList = null;
			object source = GridControl == null ? null : GridControl.DataSource;
			if (source is IListSource)
				m_list = ((IListSource)source).GetList();
			else
				m_list = source as IList;
			m_bindingList = m_list as IBindingList;
			if (m_bindingList != null)
				m_bindingList.ListChanged += new ListChangedEventHandler(OnListChanged);
			m_properties = null;
			if (m_columns.Count == 0 && AutoPopulateColumns && Properties != null)
			{
				foreach (PropertyDescriptor property in Properties)
					m_columns.AddField(property.Name);
			}
			RefreshData();
		}

		/// <summary>True gives a view without columns a column for each field of its data.</summary>
		protected virtual bool AutoPopulateColumns { get { return false; } }

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
				|| e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
				m_properties = null;
			RefreshData();
		}

		/// <summary>Reads the rows again and repaints.</summary>
		public virtual void RefreshData()
		{
			LayoutChanged();
		}

		internal void OnColumnsChanged()
		{
			LayoutChanged();
		}

		private PropertyDescriptorCollection Properties
		{
			get
			{
				if (m_properties == null && m_list != null)
				{
					// An IList that is neither an IXtraList nor an ITypedList gets its fields only
					// from its first item here, so an empty list or a null first item gives no
					// fields and no auto-created columns; the real grid can also take the fields
					// from the item type of a typed list, so an empty typed list still gets its
					// columns.
					if (m_list is IXtraList)
						m_properties = ((IXtraList)m_list).GetColumns();
					else if (m_list is ITypedList)
						m_properties = ((ITypedList)m_list).GetItemProperties(null);
					else if (m_list.Count > 0 && m_list[0] != null)
						m_properties = TypeDescriptor.GetProperties(m_list[0]);
				}
				return m_properties;
			}
		}

		/// <summary>The source index of the row, or -1 for a group row or an invalid handle.</summary>
		public abstract int GetDataSourceRowIndex(int rowHandle);

		public int ViewRowHandleToDataSourceIndex(int rowHandle)
		{
			return GetDataSourceRowIndex(rowHandle);
		}

		public object GetRow(int rowHandle)
		{
			int index = GetDataSourceRowIndex(rowHandle);
			if (index < 0)
				return null;
			if (m_list is IXtraList)
				return ((IXtraList)m_list).GetRow(index);
			return m_list[index];
		}

		/// <summary>The DataRow behind the row, when the source is a DataTable or DataView.</summary>
		public DataRow GetDataRow(int rowHandle)
		{
			object row = GetRow(rowHandle);
			if (row is DataRowView)
				return ((DataRowView)row).Row;
			return row as DataRow;
		}

		protected object GetListValue(int index, string fieldName)
		{
			PropertyDescriptorCollection properties = Properties;
			if (properties == null || index < 0 || index >= DataCount)
				return null;
			PropertyDescriptor property = properties.Find(fieldName, false);
			if (property == null)
				return null;
			if (m_list is IXtraList)
				return ((IXtraList)m_list).GetRowValue(index, properties.IndexOf(property));
			return property.GetValue(m_list[index]);
		}

		protected void SetListValue(int index, string fieldName, object value)
		{
			PropertyDescriptorCollection properties = Properties;
			if (properties == null || index < 0 || index >= DataCount)
				return;
			PropertyDescriptor property = properties.Find(fieldName, false);
			if (property == null || property.IsReadOnly)
				return;
			if (m_list is IXtraList)
				((IXtraList)m_list).SetRowValue(index, properties.IndexOf(property), value);
			else
				property.SetValue(m_list[index], value);
		}

		internal Type GetColumnType(GridColumn column)
		{
			PropertyDescriptorCollection properties = Properties;
			PropertyDescriptor property = properties == null ? null : properties.Find(column.FieldName, false);
			return property == null ? typeof(object) : property.PropertyType;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return GetListValue(GetDataSourceRowIndex(rowHandle), column.FieldName);
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			// No CellValueChanged event is raised here, unlike the real view, which raises it when
			// SetRowCellValue changes a cell; a field that is read-only or not found is skipped
			// without an error.
			SetListValue(GetDataSourceRowIndex(rowHandle), column.FieldName, value);
			LayoutChanged();
		}

		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			object value = GetRowCellValue(rowHandle, column);
			if (column.ColumnEdit != null)
				return column.ColumnEdit.GetDisplayText(value);
			return FormatValue(value);
		}

		internal static string FormatValue(object value)
		{
			if (value == null || value is DBNull)
				return String.Empty;
			if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero)
				return ((DateTime)value).ToShortDateString();
			return value.ToString();
		}

		protected void RaiseFocusedRowChanged(int prevHandle, int handle)
		{
			if (FocusedRowChanged != null)
				FocusedRowChanged(this, new FocusedRowChangedEventArgs(prevHandle, handle));
		}
	}
}
