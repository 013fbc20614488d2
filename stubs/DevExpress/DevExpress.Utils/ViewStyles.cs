// Stands in for the DevExpress WinForms suite (the Styles collection of trees and grids): styles
// looked up by name, replaced with AddReplace.
using System;
using System.Collections;

namespace DevExpress.Utils
{
	public class ViewStyles
	{
		private Hashtable m_styles = new Hashtable();

		public event EventHandler Changed;

		/// <summary>The style of that name, or null when there is none.</summary>
		public ViewStyle this[string name]
		{
			get { return (ViewStyle)m_styles[name]; }
		}

		public void AddReplace(string name, ViewStyle style)
		{
			m_styles[name] = style;
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
