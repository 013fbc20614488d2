// Stands in for the DevExpress WinForms suite (DevExpress.XtraNavBar.NavBarGroup): one group of a
// navigation pane: a button with caption and image, and the control container it shows.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraNavBar
{
	public class NavBarGroup : Component
	{
		private string m_caption = "";
		private NavBarGroupControlContainer m_controlContainer;
		private NavBarGroupStyle m_groupStyle = NavBarGroupStyle.Default;
		private int m_groupClientHeight;
		private Image m_smallImage;
		private Image m_largeImage;
		private int m_smallImageIndex = -1;
		private int m_largeImageIndex = -1;
		private bool m_visible = true;
		internal NavBarControl m_navBar;

		public NavBarGroup()
		{
		}

		public NavBarGroup(string caption)
		{
			m_caption = caption;
		}

		public NavBarControl NavBar { get { return m_navBar; } }

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value; Changed(); }
		}

		public NavBarGroupControlContainer ControlContainer
		{
			get { return m_controlContainer; }
			set { m_controlContainer = value; Changed(); }
		}

		public NavBarGroupStyle GroupStyle
		{
			get { return m_groupStyle; }
			// Stored only: every group is laid out alike whatever its style, unlike DevExpress.
			set { m_groupStyle = value; }
		}

		public int GroupClientHeight
		{
			get { return m_groupClientHeight; }
			set { m_groupClientHeight = value; }
		}

		public Image SmallImage
		{
			get { return m_smallImage; }
			set { m_smallImage = value; Changed(); }
		}

		public Image LargeImage
		{
			get { return m_largeImage; }
			set { m_largeImage = value; Changed(); }
		}

		public int SmallImageIndex
		{
			get { return m_smallImageIndex; }
			// No image list is read: an index of 0 or more leaves SmallImage unchanged, whereas
			// DevExpress takes that image from the control's list.
			set { m_smallImageIndex = value; if (value < 0) m_smallImage = null; Changed(); }
		}

		public int LargeImageIndex
		{
			get { return m_largeImageIndex; }
			set { m_largeImageIndex = value; if (value < 0) m_largeImage = null; Changed(); }
		}

		/// <summary>A hidden group has no button.</summary>
		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; Changed(); }
		}

		private void Changed()
		{
			if (m_navBar != null)
				m_navBar.LayoutGroups();
		}
	}
}
