/*
 * A DevExpress GridControl subclass. Its SetDefault applies a fixed look to the named view styles:
 * plain window-colored even rows, WhiteSmoke odd rows, no focused-row coloring and a PowderBlue
 * focused cell. If there is no "EvenRow" style, nothing changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.Utils;

namespace valdelin.gt
{
	[Serializable]
	public class IxlevikGridControl : DevExpress.XtraGrid.GridControl
	{
		public IxlevikGridControl()
		{
		}

		public void SetDefault()
		{
			ViewStyleEx evenrow = (ViewStyleEx) Styles["EvenRow"];
			if (evenrow != null)
			{
				// change even row style
				evenrow.Options = global::DevExpress.Utils.StyleOptions.UseForeColor | global::DevExpress.Utils.StyleOptions.UseBackColor;
				// BackColor and BackColor2 are the same, so the horizontal gradient draws as a
				// solid color.
				evenrow.BackColor = System.Drawing.SystemColors.Window;
				evenrow.BackColor2 = System.Drawing.SystemColors.Window;
				evenrow.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;

				// change odd row style
				ViewStyleEx oddrow = (ViewStyleEx) Styles["OddRow"];
				oddrow.Options = global::DevExpress.Utils.StyleOptions.UseForeColor | global::DevExpress.Utils.StyleOptions.UseBackColor;
				oddrow.BackColor = System.Drawing.Color.WhiteSmoke;
				oddrow.BackColor2 = System.Drawing.Color.WhiteSmoke;
				oddrow.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;

				// change focused row
				ViewStyleEx focusauto = (ViewStyleEx) Styles["FocusedRow"];
				// With all options cleared, the focused-row style applies none of its own
				// settings, so only the focused-cell style stands out.
				focusauto.Options = global::DevExpress.Utils.StyleOptions.None;
			
				// change focus cell
				ViewStyleEx focuscell = (ViewStyleEx) Styles["FocusedCell"];
				focuscell.Options = global::DevExpress.Utils.StyleOptions.UseForeColor 
					| global::DevExpress.Utils.StyleOptions.UseBackColor
					| global::DevExpress.Utils.StyleOptions.UseFont;
				
				focuscell.BackColor = System.Drawing.Color.PowderBlue;	
			}

		}
	}
}
