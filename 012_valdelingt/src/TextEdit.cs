using System;

namespace valdelin.gt
{
	/// <summary>
	/// Free text entry: a FilterEdit with an empty mask, so every character can be typed.
	/// </summary>
	public class TextEdit : valdelin.gt.FilterEdit
	{
		public TextEdit()
		{
		}
	}
}
