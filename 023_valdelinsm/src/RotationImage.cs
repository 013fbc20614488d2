/*
 * Empty class with only a default constructor; it holds no state.
 */
namespace valdelin.sm
{
	internal class RotationImage
	{
		public RotationImage()
		{
		}
	}
}
