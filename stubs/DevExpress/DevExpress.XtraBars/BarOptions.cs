// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarOptions): a bar's options.
namespace DevExpress.XtraBars
{
	public class BarOptions
	{
		private Bar m_bar;
		private bool m_drawDragBorder = true;
		private bool m_multiLine;
		private bool m_useWholeRow;
		private bool m_allowQuickCustomization = true;
		private bool m_rotateWhenVertical = true;

		internal BarOptions(Bar i_bar)
		{
			m_bar = i_bar;
		}

		/// <summary>Shows the drag grip at the start of the bar.</summary>
		public bool DrawDragBorder
		{
			get { return m_drawDragBorder; }
			set { m_drawDragBorder = value; m_bar.OnOptionsChanged(); }
		}

		public bool MultiLine
		{
			get { return m_multiLine; }
			set { m_multiLine = value; m_bar.OnOptionsChanged(); }
		}

		/// <summary>The bar takes the whole width (or height) of its dock row.</summary>
		public bool UseWholeRow
		{
			get { return m_useWholeRow; }
			set { m_useWholeRow = value; m_bar.OnOptionsChanged(); }
		}

		public bool AllowQuickCustomization
		{
			get { return m_allowQuickCustomization; }
			set { m_allowQuickCustomization = value; }
		}

		public bool RotateWhenVertical
		{
			get { return m_rotateWhenVertical; }
			set { m_rotateWhenVertical = value; }
		}

		/// <summary>Hides the bar until its Visible is set again.</summary>
		public bool Hidden
		{
			get { return !m_bar.m_visible; }
			set { m_bar.SetVisible(!value); }
		}
	}
}
