namespace guiFramework
{
	/// <summary>
	/// Window messages the framework's controls react to.
	/// </summary>
	internal enum WIN
	{
		WM_PAINT = 0x000F,
		WM_NCPAINT = 0x0085,
	}
}
