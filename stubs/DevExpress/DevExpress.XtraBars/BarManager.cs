// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarManager): owns the bars and
// items of one form, places the bars in the form's dock controls (making four if none were
// given), clicks the item whose ItemShortcut is pressed, and closes open menus.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars
{
	public class BarManager : Component, ISupportInitialize
	{
		private Bars m_bars;
		private BarItems m_items;
		private BarDockControls m_dockControls;
		private Bar m_mainMenu;
		private Bar m_statusBar;
		private object m_images;
		private object m_largeImages;
		private DockManager m_dockManager;
		private Control m_form;
		private bool m_allowCustomization = true;
		private bool m_useAltKeyForMenu = true;
		private int m_maxItemId;
		private int m_updateCount;
		internal ArrayList m_openPopups = new ArrayList();

		public BarManager()
		{
			m_bars = new Bars(this);
			m_items = new BarItems(this);
			m_dockControls = new BarDockControls(this);
		}

		public BarManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public Bars Bars { get { return m_bars; } }

		public BarItems Items { get { return m_items; } }

		public BarDockControls DockControls { get { return m_dockControls; } }

		public Bar MainMenu
		{
			get { return m_mainMenu; }
			set
			{
				Bar old = m_mainMenu;
				m_mainMenu = value;
				if (old != null)
					old.RecreateStrip();
				if (value != null)
				{
					m_bars.Add(value);
					value.RecreateStrip();
				}
			}
		}

		/// <summary>The status bar always docks at the bottom.</summary>
		public Bar StatusBar
		{
			get { return m_statusBar; }
			set
			{
				Bar old = m_statusBar;
				m_statusBar = value;
				if (old != null)
					old.RecreateStrip();
				if (value != null)
				{
					m_bars.Add(value);
					value.DockStyle = BarDockStyle.Bottom;
					value.RecreateStrip();
				}
			}
		}

		/// <summary>The ImageList the items' ImageIndex refers to.</summary>
		public object Images
		{
			get { return m_images; }
			set { m_images = value; }
		}

		/// <summary>
		/// Only stored. No item here takes its image from this list, because GetImage reads Images
		/// alone. DevExpress uses LargeImages for items' large images.
		/// </summary>
		public object LargeImages
		{
			get { return m_largeImages; }
			set { m_largeImages = value; }
		}

		public DockManager DockManager
		{
			get { return m_dockManager; }
			set { m_dockManager = value; }
		}

		public Control Form
		{
			get { return m_form; }
			set
			{
				if (m_form is Form)
					((Form)m_form).KeyDown -= new KeyEventHandler(OnFormKeyDown);
				m_form = value;
				if (m_form is Form)
				{
					((Form)m_form).KeyPreview = true;
					((Form)m_form).KeyDown += new KeyEventHandler(OnFormKeyDown);
				}
				LayoutBars();
			}
		}

		/// <summary>
		/// Only stored. Nothing in this stub reads it, so no customization is offered. In
		/// DevExpress, this setting decides whether end users may customize the bars.
		/// </summary>
		public bool AllowCustomization
		{
			get { return m_allowCustomization; }
			set { m_allowCustomization = value; }
		}

		/// <summary>
		/// Only stored. Nothing in this stub reads it. In DevExpress, it decides whether pressing
		/// Alt activates the main menu.
		/// </summary>
		public bool UseAltKeyForMenu
		{
			get { return m_useAltKeyForMenu; }
			set { m_useAltKeyForMenu = value; }
		}

		/// <summary>
		/// Only stored. This stub never hands out item Ids from it. DevExpress uses it to number
		/// the items it creates.
		/// </summary>
		public int MaxItemId
		{
			get { return m_maxItemId; }
			set { m_maxItemId = value; }
		}

		public void BeginUpdate()
		{
			m_updateCount++;
		}

		public void EndUpdate()
		{
			if (m_updateCount > 0)
				m_updateCount--;
			LayoutBars();
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		/// <summary>Closes the drop-downs of every bar and every open popup menu.</summary>
		public void CloseMenus()
		{
			foreach (Bar bar in m_bars)
				foreach (ToolStripItem item in bar.Strip.Items)
					if (item is ToolStripDropDownItem)
						((ToolStripDropDownItem)item).HideDropDown();
			foreach (ToolStripDropDown popup in (ArrayList)m_openPopups.Clone())
				popup.Close();
		}

		/// <summary>Puts every bar in its place: its dock control, its float window, or nowhere.</summary>
		internal void LayoutBars()
		{
			if (m_updateCount > 0 || m_form == null)
				return;
			ArrayList[] sides = new ArrayList[5];
			for (int i = 0; i < sides.Length; i++)
				sides[i] = new ArrayList();
			foreach (Bar bar in m_bars)
			{
				if (!bar.m_visible)
				{
					bar.ShowFloating(false);
					if (bar.BarControl.Parent != null)
						bar.BarControl.Parent.Controls.Remove(bar.BarControl);
				}
				else if (bar.DockStyle == BarDockStyle.None)
				{
					if (bar.BarControl.Parent is BarDockControl)
						bar.BarControl.Parent.Controls.Remove(bar.BarControl);
					bar.ShowFloating(true);
				}
				else
				{
					bar.ShowFloating(false);
					InsertSorted(sides[(int)bar.DockStyle], bar);
				}
			}
			EnsureDockControls();
			foreach (BarDockControl control in m_dockControls)
				if (control.BarDockStyle != BarDockStyle.None)
					control.Arrange(sides[(int)control.BarDockStyle]);
		}

		private static void InsertSorted(ArrayList i_list, Bar i_bar)
		{
			int i = 0;
			while (i < i_list.Count && (((Bar)i_list[i]).DockRow < i_bar.DockRow ||
				(((Bar)i_list[i]).DockRow == i_bar.DockRow && ((Bar)i_list[i]).DockCol <= i_bar.DockCol)))
				i++;
			i_list.Insert(i, i_bar);
		}

		private void EnsureDockControls()
		{
			if (m_dockControls.Count > 0)
				return;
			for (int i = 0; i < 4; i++)
			{
				BarDockControl control = new BarDockControl();
				m_dockControls.Add(control);
				m_form.Controls.Add(control);
			}
		}

		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			foreach (BarItem item in m_items)
				if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled)
				{
					item.PerformClick();
					e.Handled = true;
					return;
				}
		}
	}
}
