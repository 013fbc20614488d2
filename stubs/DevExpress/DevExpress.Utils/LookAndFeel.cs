// Stands in for the DevExpress WinForms suite (DevExpress.LookAndFeel): keeps the skin name and the
// "use default" switch the callers set; the stand-in controls draw in plain Windows Forms style.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		private static UserLookAndFeel ms_default = new UserLookAndFeel();
		private string m_skinName = "Caramel";
		private bool m_useDefaultLookAndFeel = true;

		public event EventHandler StyleChanged;

		public static UserLookAndFeel Default { get { return ms_default; } }

		public string SkinName
		{
			get { return m_skinName; }
			set
			{
				m_skinName = value;
				if (StyleChanged != null)
					StyleChanged(this, EventArgs.Empty);
			}
		}

		public bool UseDefaultLookAndFeel
		{
			get { return m_useDefaultLookAndFeel; }
			set { m_useDefaultLookAndFeel = value; }
		}
	}

	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel()
		{
		}

		public DefaultLookAndFeel(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The application-wide look and feel.</summary>
		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
	}
}
