/*
 * Saves a form's window rectangle into one ConfigBase entry as "x=.., y=.., w=.., h=.." text and
 * later restores it from that entry. LoadPosition reads back exactly the format that WritePosition
 * writes.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace valdelin.gt
{
	public class FormUtil
	{
		public FormUtil()
		{
			
		}
		
		public static void WritePosition(Form form, ConfigBase config, string path, string key)
		{
			StringBuilder sb = new StringBuilder();

			// RestoreBounds is used when the form is minimized or maximized, so a maximized form
			// stores its normal-window rectangle and not the full-screen one.
			Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			sb.AppendFormat("x={0}, y={1}, w={2}, h={3}", b.Left, b.Top, b.Width, b.Height);
			
			config.SetStringValue(path, key, sb.ToString());
		}

		public static void LoadPosition(Form form, ConfigBase config, string path, string key)
		{
			string val = config.GetStringValue(path, key, String.Empty);

			// A missing entry leaves the form where it is.
			if (val == String.Empty) return;

			try 
			{
				
				// All four values are parsed before anything is assigned, so if any parse throws,
				// the empty catch leaves the form untouched.
				Int32 x = MiscUtil.GetIntValue(val, "x=");
				Int32 y = MiscUtil.GetIntValue(val, "y=");
				Int32 w = MiscUtil.GetIntValue(val, "w=");
				Int32 h = MiscUtil.GetIntValue(val, "h=");

				// Manual start position makes the form use the Location set below rather than its
				// default placement.
				form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				
				form.Location = new Point(x, y);
				form.Size = new Size(w, h);				
			} 
			catch {}
		}		
	}
}
