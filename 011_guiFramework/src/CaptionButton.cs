using System.Drawing;
using System.Windows.Forms;

namespace guiFramework
{
	/// <summary>
	/// A small button drawn on a caption. Rect is where it is, in the coordinates its owner's mouse
	/// events use; Hover and Active change how it is drawn.
	/// </summary>
	internal abstract class CaptionButton
	{
		private bool m_hover;
		private bool m_active;

		public bool Hover
		{
			get { return m_hover; }
			set { m_hover = value; }
		}

		public bool Active
		{
			get { return m_active; }
			set { m_active = value; }
		}

		public abstract Rectangle Rect { get; }

		/// <summary>
		/// The control whose surface the button is drawn on.
		/// </summary>
		protected abstract Control Owner { get; }

		/// <summary>
		/// Draws a framed square with an arrow pointing out of it.
		/// </summary>
		public void DrawButton()
		{
			Control owner = Owner;
			if (owner == null || owner.IsDisposed || !owner.IsHandleCreated || !owner.Visible)
				return;
			Rectangle r = Rect;
			Pen pen = m_active ? SystemPens.ControlText : SystemPens.GrayText;
			using (Graphics g = owner.CreateGraphics())
			{
				g.FillRectangle(m_hover ? SystemBrushes.ControlLightLight : SystemBrushes.Control, r);
				g.DrawRectangle(pen, r);
				g.DrawRectangle(pen, r.Left + 3, r.Top + 5, r.Width - 8, r.Height - 8);
				g.DrawLine(pen, r.Left + r.Width / 2, r.Top + r.Height / 2, r.Right - 2, r.Top + 2);
				g.DrawLine(pen, r.Right - 5, r.Top + 2, r.Right - 2, r.Top + 2);
				g.DrawLine(pen, r.Right - 2, r.Top + 2, r.Right - 2, r.Top + 5);
			}
		}
	}
}
