// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.SimpleButton): a plain push button.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public class SimpleButton : Button
	{
		private HorzAlignment m_imageAlignment = HorzAlignment.Default;

		/// <summary>Where the button's image sits across it.</summary>
		public HorzAlignment ImageAlignment
		{
			get { return m_imageAlignment; }
			set
			{
				m_imageAlignment = value;
				if (value == HorzAlignment.Near)
					ImageAlign = ContentAlignment.MiddleLeft;
				else if (value == HorzAlignment.Far)
					ImageAlign = ContentAlignment.MiddleRight;
				else
					ImageAlign = ContentAlignment.MiddleCenter;
			}
		}
	}
}
