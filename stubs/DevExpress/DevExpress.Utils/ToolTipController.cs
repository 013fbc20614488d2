// Stands in for the DevExpress WinForms suite (DevExpress.Utils.ToolTipController): asks its
// GetActiveObjectInfo handlers what the pointer is over and shows their text in a plain ToolTip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>
	/// Shows the text at once on every pointer move that changes it, whereas the library's
	/// controller first waits its InitialDelay.
	/// </summary>
	public class ToolTipController : Component
	{
		private ToolTip m_toolTip = new ToolTip();
		private bool m_rounded;
		private string m_shownText;

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		public ToolTipController()
		{
		}

		public ToolTipController(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Kept for the callers; a plain ToolTip draws no rounded corners.</summary>
		public bool Rounded
		{
			get { return m_rounded; }
			set { m_rounded = value; }
		}

		/// <summary>Makes the controller watch the pointer over the control.</summary>
		public void AddClientControl(Control control)
		{
			control.MouseMove += new MouseEventHandler(OnClientMouseMove);
			control.MouseLeave += new EventHandler(OnClientMouseLeave);
		}

		public void RemoveClientControl(Control control)
		{
			control.MouseMove -= new MouseEventHandler(OnClientMouseMove);
			control.MouseLeave -= new EventHandler(OnClientMouseLeave);
		}

		private void OnClientMouseMove(object sender, MouseEventArgs e)
		{
			Control control = (Control)sender;
			ToolTipControllerGetActiveObjectInfoEventArgs args =
				new ToolTipControllerGetActiveObjectInfoEventArgs(control, new Point(e.X, e.Y));
			if (GetActiveObjectInfo != null)
				GetActiveObjectInfo(this, args);

			string text = args.Info == null ? null : args.Info.Text;
			if (text == m_shownText)
				return;
			m_shownText = text;
			if (text == null || text.Length == 0)
				m_toolTip.Hide(control);
			else
				m_toolTip.Show(text, control, e.X + 12, e.Y + 16);
		}

		private void OnClientMouseLeave(object sender, EventArgs e)
		{
			m_shownText = null;
			m_toolTip.Hide((Control)sender);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		private Control m_selectedControl;
		private Point m_controlMousePosition;
		private ToolTipControlInfo m_info;

		public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
		{
			m_selectedControl = selectedControl;
			m_controlMousePosition = controlMousePosition;
		}

		public Control SelectedControl { get { return m_selectedControl; } }
		public Point ControlMousePosition { get { return m_controlMousePosition; } }
		public ToolTipControlInfo Info { get { return m_info; } set { m_info = value; } }
	}

	public class ToolTipControlInfo
	{
		private object m_object;
		private string m_text;

		public ToolTipControlInfo(object obj, string text)
		{
			m_object = obj;
			m_text = text;
		}

		public object Object { get { return m_object; } }
		public string Text { get { return m_text; } }
	}
}
