using System;
using System.Drawing;

namespace valdelin.gt
{
	public partial class BlockDrawingShape
	{
		/// <summary>
		/// The shape's rectangle is its Size centred on CenterPoint.
		/// </summary>
		protected void CalcRectangle()
		{
			m_Rectangle = new Rectangle(m_CenterPoint.X - m_Size.Width / 2, m_CenterPoint.Y - m_Size.Height / 2,
				m_Size.Width, m_Size.Height);
		}
	}
}
