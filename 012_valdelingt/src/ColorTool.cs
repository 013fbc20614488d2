/*
 * Maps an index or a string to a Color: indexes 0 to 10 pick a fixed palette, and a string is
 * tried as a known color name, then as a hexadecimal ARGB number.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace valdelin.gt
{
	public class ColorTool
	{
		private const int kMaxRgb=255;
		
		public static Color Generate( int i_index )
		{
			Color color = Color.Empty;
			switch ( i_index )
			{
				case 0:
					color  = Color.Blue;
					break;
				case 1:
					color = Color.Red;
					break;
				case 2:
					color = Color.Green;
					break;
				case 3:
					color = Color.Gray;
					break;
				case 4:
					color = Color.Cyan;
					break;
				case 5:
					color = Color.Fuchsia; 
					break;
				case 6:
					color = Color.Orange;
					break;
				case 7:
					color = Color.Yellow;
					break;
				case 8:
					color = Color.Silver;
					break;
				case 9:
					color = Color.LightGreen;
					break;
				case 10:
					color = Color.Brown;
					break;
				default:
					// Other indexes, negatives included, seed Random with the index itself, so one
					// index gives the same color each time; Next(255) yields 0 to 254 per channel.
					System.Random rnd = new Random( i_index );
					color = Color.FromArgb(rnd.Next(kMaxRgb), rnd.Next(kMaxRgb), rnd.Next(kMaxRgb) );
					break;
			}
			return color;
		}

		public static Color Generate( string i_color )
		{
			Color color = Color.FromName( i_color );
			if ( !(color).IsKnownColor )
			{
				try
				{
					// The hex value is taken whole as ARGB, so six digits such as FF0000 give
					// alpha 0; an opaque red needs FFFF0000.
					int rgb = int.Parse( i_color, NumberStyles.HexNumber );
					color = Color.FromArgb( rgb );
				}
				catch( Exception e )
				{
					Console.WriteLine( string.Format("unkown color {0}", i_color) );
					throw e;	
				}
			}
			return color;
		}
	}
}
