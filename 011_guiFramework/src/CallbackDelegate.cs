namespace guiFramework
{
	// a parameterless callback
	internal delegate void CallbackDelegate();
}
