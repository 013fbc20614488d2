using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace guiFramework
{
	public partial class GuiForm
	{
		/// <summary>
		/// A window of the framework with its own dock manager and bar manager. It opens at the
		/// bounds LoadStartPosition read, or where Windows Forms first places it.
		/// </summary>
		public GuiForm(GuiFrameworkForm i_framework)
		{
			m_framework = i_framework;
			m_wrapperMap = new Hashtable();
			m_regionManager = new FWRegionManager(i_framework, this);
			m_formCommandManager = new FWFormCommandManager(i_framework, this, m_regionManager);

			this.StartPosition = FormStartPosition.Manual;
			m_initialDesktopBounds = this.DesktopBounds;
			m_location = base.Location;

			this.Load += new EventHandler(this.OnLoad);
			this.Activated += new EventHandler(this.OnActivated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Closed += new EventHandler(this.OnClosed);
			this.LocationChanged += new EventHandler(this.OnLocationChanged);
		}

		/// <summary>
		/// Reads a StartPosition element as SaveStartPosition writes it: the state, and the
		/// bounds (x, y, width, height), placed at x, y for the style "Manual" and centred on the
		/// screen otherwise.
		/// </summary>
		internal void LoadStartPosition(XmlElement i_element)
		{
			int width = Convert.ToInt32(i_element.GetAttribute("width"));
			int height = Convert.ToInt32(i_element.GetAttribute("height"));
			int x, y;
			if (i_element.GetAttribute("style") == "Manual")
			{
				x = Convert.ToInt32(i_element.GetAttribute("x"));
				y = Convert.ToInt32(i_element.GetAttribute("y"));
			}
			else
			{
				Rectangle screen = Screen.PrimaryScreen.WorkingArea;
				x = screen.X + (screen.Width - width) / 2;
				y = screen.Y + (screen.Height - height) / 2;
			}
			m_initialDesktopBounds = new Rectangle(x, y, width, height);
			this.DesktopBounds = m_initialDesktopBounds;
			m_location = m_initialDesktopBounds.Location;

			switch (i_element.GetAttribute("state"))
			{
				case "Maximized":
					base.WindowState = FormWindowState.Maximized;
					break;
				case "Minimized":
					base.WindowState = FormWindowState.Minimized;
					break;
				default:
					base.WindowState = FormWindowState.Normal;
					break;
			}
		}
	}
}
