namespace valdelin.gt
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class ExceptionDialog
	{
		/// <summary>
		/// The dialog opens with the details hidden; "Details >>" shows the detail panel below.
		/// </summary>
		public ExceptionDialog(Control owner)
		{
			InitializeComponent();

			m_Icon.Image = SystemIcons.Error.ToBitmap();
			Time = String.Empty;

			// The full height shows the detail panel; the short one ends just above it.
			m_detailSize = Size;
			m_simpleSize = new Size(Width, Height - m_detailPanel.Height);
			m_showDetails = true;
			ShowDetails(false);
		}
	}
}
