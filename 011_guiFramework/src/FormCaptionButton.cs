using System.Drawing;
using System.Windows.Forms;

namespace guiFramework
{
	/// <summary>
	/// The caption button of a form, left of its system buttons, in window coordinates (the client
	/// area starts below the title bar). It is drawn through the form's own surface, so it shows
	/// only where the title bar is part of that surface.
	/// </summary>
	internal class FormCaptionButton : CaptionButton
	{
		private Form m_form;

		public FormCaptionButton(Form i_form)
		{
			m_form = i_form;
		}

		public override Rectangle Rect
		{
			get
			{
				Size button = SystemInformation.CaptionButtonSize;
				Size border = SystemInformation.FrameBorderSize;
				return new Rectangle(m_form.Width - 4 * button.Width - border.Width, border.Height + 2, button.Width - 4, button.Height - 4);
			}
		}

		protected override Control Owner
		{
			get { return m_form; }
		}
	}
}
