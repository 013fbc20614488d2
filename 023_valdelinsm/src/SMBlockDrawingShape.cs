/*
 * Draws a stack element as a block: an image chosen by focus state, with the element's text
 * centered over it on one line and trimmed with an ellipsis.
 */
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using valdelin.gt;
using valdelin.clcs;
using guiFramework.shared.framework;

namespace valdelin.sm
{
	public class SMBlockDrawingShape : BlockDrawingShape
	{
		private StackElementPlugin			m_node;
		private PluginImages				m_images;

		/// <summary>
		/// The block of i_node with its top left corner at x, y; it is drawn with the images of
		/// the node's kind.
		/// </summary>
		public SMBlockDrawingShape(StackElementPlugin i_node, int x, int y, int w, int h)
		{
			m_Size = new Size(w, h);
			// Stores the center rather than the corner: x=10, y=20, w=100, h=40 gives a center of
			// (60, 40).
			m_CenterPoint = new Point(x + w / 2, y + h / 2);
			CommonConstructor();
			m_node = i_node;
			m_images = PluginImages.GetPluginImages(i_node);
		}

		public StackElementPlugin Node
		{
			get {return m_node;}
			set {m_node	= value;}
		}
		public override void Draw(BlockDrawingCtrl owner, Graphics dc)
		{
			// The image is drawn at its own size at the rectangle's origin, not stretched to fit
			// the block.
			Image	image	= Focused ? m_images.m_selected : m_images.m_normal;
			dc.DrawImageUnscaled(image, m_Rectangle);

			// Text starts 21 pixels in from the left edge and stops 3 pixels short of the right,
			// so a block 100 pixels wide gets a text area 76 pixels wide.
			RectangleF	txtRect	= new RectangleF(m_Rectangle.X + 21, m_Rectangle.Y, m_Rectangle.Width - 24, m_Rectangle.Height);
			StringFormat	sf	= new StringFormat();
			sf.Alignment		= StringAlignment.Center;
			sf.LineAlignment	= StringAlignment.Center;
			sf.Trimming			= StringTrimming.EllipsisCharacter;
			sf.FormatFlags		= StringFormatFlags.NoWrap;

			if (Text != null)
			{
				dc.DrawString(Text, owner.Font, m_TextBrush, txtRect, sf);
			}
		}

		private static Image getImage(string i_name)
		{
			Image		rt			= null;
			Stream		stream		= Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(SMBlockDrawingShape), i_name);
			if (stream != null)
			{
				using (Bitmap source = new Bitmap(stream))
				{
					rt				= new Bitmap(source);
				}
				stream.Close();
			}
			return rt;
		}
	}

}
