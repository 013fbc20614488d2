namespace RendaBex
{
    /// <summary>
    /// The kind of request in slot 1 of a CppCall from Python; every other value calls the method
    /// named in slot 2.
    /// </summary>
    public enum eActionType
    {
        kMethod,
        kGetProperty,
        kSetProperty,
        kLoadDll,
        kNew
    }
}
