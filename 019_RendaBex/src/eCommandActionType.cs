namespace RendaBex
{
    /// <summary>
    /// A change of the command stack that OnCommandStackEvent hands on to Python.
    /// </summary>
    public enum eCommandActionType
    {
        kClear,
        kUndo,
        kRedo,
        kTestMode,
        kEditMode
    }
}
