namespace guiFramework
{
	/// <summary>
	/// A change of a module's command stack, as handed on to Python by the RendaBex module.
	/// </summary>
	public enum eCommandStackAction
	{
		kClear,
		kUndo,
		kRedo,
		kTestMode,
		kEditMode
	}
}
