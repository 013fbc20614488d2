// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarItem): one command of a
// BarManager. Every bar, menu or popup that links the item shows it as a tool strip item (its
// "view"); changing the item updates all its views.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItem : Component
	{
		private BarManager m_manager;
		private string m_caption = "";
		private string m_hint = "";
		private string m_name = "";
		private bool m_enabled = true;
		private Image m_glyph;
		private int m_imageIndex = -1;
		private int m_width;
		private BarItemPaintStyle m_paintStyle = BarItemPaintStyle.Standard;
		private object m_tag;
		private BarShortcut m_itemShortcut;
		internal ArrayList m_views = new ArrayList();

		public event ItemClickEventHandler ItemClick;

		public BarManager Manager
		{
			get { return m_manager; }
			set { m_manager = value; }
		}

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value == null ? "" : value; UpdateViews(); }
		}

		public string Hint
		{
			get { return m_hint; }
			set { m_hint = value == null ? "" : value; UpdateViews(); }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; UpdateViews(); }
		}

		public Image Glyph
		{
			get { return m_glyph; }
			set { m_glyph = value; UpdateViews(); }
		}

		/// <summary>Index into the manager's Images list; -1 for none.</summary>
		public int ImageIndex
		{
			get { return m_imageIndex; }
			set { m_imageIndex = value; UpdateViews(); }
		}

		/// <summary>Width of edit and static items; 0 lets the item size itself.</summary>
		public int Width
		{
			get { return m_width; }
			set { m_width = value; UpdateViews(); }
		}

		public BarItemPaintStyle PaintStyle
		{
			get { return m_paintStyle; }
			set { m_paintStyle = value; UpdateViews(); }
		}

		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		public BarShortcut ItemShortcut
		{
			get { return m_itemShortcut; }
			set { m_itemShortcut = value; UpdateViews(); }
		}

		public void PerformClick()
		{
			OnClick(null);
		}

		internal virtual void OnClick(BarItemLink i_link)
		{
			if (ItemClick != null)
				ItemClick(this, new ItemClickEventArgs(this, i_link));
		}

		/// <summary>The glyph, or else the manager's image at ImageIndex.</summary>
		internal Image GetImage()
		{
			if (m_glyph != null)
				return m_glyph;
			ImageList images = m_manager == null ? null : m_manager.Images as ImageList;
			if (images != null && m_imageIndex >= 0 && m_imageIndex < images.Images.Count)
				return images.Images[m_imageIndex];
			return null;
		}

		/// <summary>Adds this item's view(s) for a link to a strip or a drop-down.</summary>
		internal virtual void AddViews(ToolStripItemCollection i_target, bool i_inMenu, BarItemLink i_link, ArrayList i_containers)
		{
			ToolStripItem view = CreateView(i_inMenu, i_link);
			view.Disposed += new EventHandler(OnViewDisposed);
			m_views.Add(view);
			UpdateView(view);
			i_target.Add(view);
		}

		internal virtual ToolStripItem CreateView(bool i_inMenu, BarItemLink i_link)
		{
			ToolStripItem view;
			if (i_inMenu)
				view = new ToolStripMenuItem();
			else
				view = new ToolStripButton();
			view.Click += delegate { OnClick(i_link); };
			return view;
		}

		internal virtual void UpdateView(ToolStripItem i_view)
		{
			Image image = GetImage();
			i_view.Text = m_caption;
			i_view.ToolTipText = m_hint;
			i_view.Enabled = m_enabled;
			i_view.Image = image;
			bool inMenu = i_view.Owner is ToolStripDropDown || i_view.Owner is MenuStrip || i_view is ToolStripMenuItem;
			if (inMenu || m_paintStyle == BarItemPaintStyle.CaptionGlyph)
				i_view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			else if (m_paintStyle == BarItemPaintStyle.Caption || image == null)
				i_view.DisplayStyle = ToolStripItemDisplayStyle.Text;
			else
				i_view.DisplayStyle = ToolStripItemDisplayStyle.Image;
			ToolStripMenuItem menuItem = i_view as ToolStripMenuItem;
			// Only shows the keys beside menu items: nothing here clicks the item when they are
			// pressed, whereas the library's shortcut does.
			if (menuItem != null && m_itemShortcut != null)
				menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(m_itemShortcut.Key);
		}

		protected void UpdateViews()
		{
			foreach (ToolStripItem view in (ArrayList)m_views.Clone())
				UpdateView(view);
		}

		private void OnViewDisposed(object sender, EventArgs e)
		{
			m_views.Remove(sender);
		}
	}
}
