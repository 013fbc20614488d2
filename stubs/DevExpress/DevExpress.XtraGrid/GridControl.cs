// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.GridControl): the control that
// shows its MainView over its DataSource and hands the view painting, mouse and keys.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControl : Control, ISupportInitialize
	{
		/// <summary>The handle of no row.</summary>
		public const int InvalidRowHandle = -999997;

		private object m_dataSource;
		private BaseView m_mainView;
		private ViewCollection m_viewCollection = new ViewCollection();
		private ViewStyles m_styles = new ViewStyles();
		private EmbeddedNavigator m_embeddedNavigator = new EmbeddedNavigator();
		private ToolTipController m_toolTipController;
		private VScrollBar m_scrollBar;

		public GridControl()
		{
			AddStyle("EvenRow", StyleOptions.None, SystemColors.Window, SystemColors.WindowText);
			AddStyle("OddRow", StyleOptions.None, SystemColors.Window, SystemColors.WindowText);
			AddStyle("FocusedRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.Highlight, SystemColors.HighlightText);
			AddStyle("SelectedRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.Highlight, SystemColors.HighlightText);
			AddStyle("HideSelectionRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.ControlDark, SystemColors.HighlightText);
			AddStyle("FocusedCell", StyleOptions.None, SystemColors.Window, SystemColors.WindowText);
			AddStyle("GroupRow", StyleOptions.UseBackColor | StyleOptions.UseForeColor, SystemColors.Control, SystemColors.ControlText);
			m_styles.Changed += new EventHandler(OnStylesChanged);

			// This stub gives the grid only a vertical scroll bar, while a DevExpress grid can
			// also show a horizontal one for columns wider than the control.
			m_scrollBar = new VScrollBar();
			m_scrollBar.Dock = DockStyle.Right;
			m_scrollBar.Visible = false;
			m_scrollBar.ValueChanged += new EventHandler(OnScroll);
			Controls.Add(m_scrollBar);

			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
		}

		private void AddStyle(string name, StyleOptions options, Color back, Color fore)
		{
			m_styles.AddReplace(name, new ViewStyleEx(name, options, back, fore));
		}

		protected override Size DefaultSize { get { return new Size(400, 200); } }

		public object DataSource
		{
			get { return m_dataSource; }
			set
			{
				m_dataSource = value;
				if (m_mainView != null)
					m_mainView.OnDataSourceChanged();
			}
		}

		/// <summary>The view shown; a grid gets a GridView of its own when none is set.</summary>
		public BaseView MainView
		{
			get
			{
				if (m_mainView == null)
				{
					GridView view = new GridView();
					m_viewCollection.Add(view);
					MainView = view;
				}
				return m_mainView;
			}
			set
			{
				m_mainView = value;
				if (m_mainView != null)
				{
					if (!m_viewCollection.Contains(m_mainView))
						m_viewCollection.Add(m_mainView);
					m_mainView.GridControl = this;
				}
				Invalidate();
			}
		}

		public ViewCollection ViewCollection { get { return m_viewCollection; } }
		public ViewStyles Styles { get { return m_styles; } }
		public EmbeddedNavigator EmbeddedNavigator { get { return m_embeddedNavigator; } }

		public ToolTipController ToolTipController
		{
			get { return m_toolTipController; }
			set
			{
				if (m_toolTipController != null)
					m_toolTipController.RemoveClientControl(this);
				m_toolTipController = value;
				if (m_toolTipController != null)
					m_toolTipController.AddClientControl(this);
			}
		}

		/// <summary>Reads the rows of the DataSource again.</summary>
		public void RefreshDataSource()
		{
			ColumnView view = m_mainView as ColumnView;
			if (view != null)
				view.RefreshData();
		}

		internal VScrollBar VScrollBar { get { return m_scrollBar; } }

		/// <summary>
		/// BeginInit does nothing here, so settings made before EndInit take effect at once and
		/// EndInit only repaints, while DevExpress holds them back until EndInit.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Invalidate();
		}

		private void OnStylesChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void OnScroll(object sender, EventArgs e)
		{
			GridView view = m_mainView as GridView;
			if (view != null)
				view.OnScroll(m_scrollBar.Value);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (m_mainView != null)
				m_mainView.Draw(e.Graphics, ClientRectangle);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (m_mainView != null)
				m_mainView.ProcessSizeChanged();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (m_mainView != null)
				m_mainView.ProcessMouseDown(e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (m_mainView != null)
				m_mainView.ProcessMouseWheel(e);
			base.OnMouseWheel(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled && m_mainView != null && m_mainView.ProcessKeyDown(e))
				e.Handled = true;
		}
	}

	public class ViewCollection : CollectionBase
	{
		public BaseView this[int index] { get { return (BaseView)List[index]; } }

		public int Add(BaseView view)
		{
			return List.Add(view);
		}

		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
			{
				if (!List.Contains(view))
					List.Add(view);
			}
		}

		public bool Contains(BaseView view)
		{
			return List.Contains(view);
		}
	}

	/// <summary>Kept for the callers: the stand-in shows no record navigator.</summary>
	public class EmbeddedNavigator
	{
		private string m_name = String.Empty;

		public string Name { get { return m_name; } set { m_name = value; } }
	}
}
