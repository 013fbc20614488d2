// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Columns.GridColumn): a grid column
// showing the data field FieldName; VisibleIndex -1 hides it.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		private ColumnView m_view;
		private string m_caption = String.Empty;
		private string m_fieldName = String.Empty;
		private string m_name = String.Empty;
		private int m_visibleIndex = -1;
		private int m_width = 75;
		private RepositoryItem m_columnEdit;
		private OptionsColumn m_optionsColumn = new OptionsColumn();
		private OptionsColumnFilter m_optionsFilter = new OptionsColumnFilter();

		public ColumnView View { get { return m_view; } }

		internal void SetView(ColumnView view)
		{
			m_view = view;
		}

		/// <summary>The column's index in its view's Columns.</summary>
		public int AbsoluteIndex
		{
			get { return m_view == null ? -1 : m_view.Columns.IndexOf(this); }
		}

		/// <summary>The column's number in its view, as AbsoluteIndex.</summary>
		public int ColumnHandle
		{
			get { return AbsoluteIndex; }
		}

		/// <summary>The type of the data field the column shows; object when the view does not know it.</summary>
		public Type ColumnType
		{
			get { return m_view == null ? typeof(object) : m_view.GetColumnType(this); }
		}

		public string Caption { get { return m_caption; } set { m_caption = value; Changed(); } }
		public string FieldName { get { return m_fieldName; } set { m_fieldName = value; Changed(); } }
		public string Name { get { return m_name; } set { m_name = value; } }

		public int VisibleIndex
		{
			get { return m_visibleIndex; }
			set { m_visibleIndex = value; Changed(); }
		}

		public bool Visible
		{
			get { return m_visibleIndex >= 0; }
			set
			{
				if (value == Visible)
					return;
				VisibleIndex = value ? (m_view == null ? 0 : m_view.Columns.Count) : -1;
			}
		}

		public int Width { get { return m_width; } set { m_width = value; Changed(); } }

		/// <summary>The editor the column's cells are shown and edited with; null for text.</summary>
		public RepositoryItem ColumnEdit { get { return m_columnEdit; } set { m_columnEdit = value; Changed(); } }

		public OptionsColumn OptionsColumn { get { return m_optionsColumn; } }
		public OptionsColumnFilter OptionsFilter { get { return m_optionsFilter; } }

		private void Changed()
		{
			if (m_view != null)
				m_view.OnColumnsChanged();
		}
	}

	public class OptionsColumn
	{
		private bool m_allowEdit = true;
		private bool m_allowFocus = true;
		private bool m_allowMove = true;
		private bool m_allowSize = true;
		private bool m_showInCustomizationForm = true;
		private DefaultBoolean m_allowGroup = DefaultBoolean.Default;
		private DefaultBoolean m_allowSort = DefaultBoolean.Default;

		public bool AllowEdit { get { return m_allowEdit; } set { m_allowEdit = value; } }
		/// <summary>False keeps the column's cells from taking focus, so they cannot be edited.</summary>
		public bool AllowFocus { get { return m_allowFocus; } set { m_allowFocus = value; } }
		public bool AllowMove { get { return m_allowMove; } set { m_allowMove = value; } }
		public bool AllowSize { get { return m_allowSize; } set { m_allowSize = value; } }
		public bool ShowInCustomizationForm { get { return m_showInCustomizationForm; } set { m_showInCustomizationForm = value; } }
		public DefaultBoolean AllowGroup { get { return m_allowGroup; } set { m_allowGroup = value; } }
		public DefaultBoolean AllowSort { get { return m_allowSort; } set { m_allowSort = value; } }
	}

	public class OptionsColumnFilter
	{
		private bool m_allowFilter = true;

		public bool AllowFilter { get { return m_allowFilter; } set { m_allowFilter = value; } }
	}
}
