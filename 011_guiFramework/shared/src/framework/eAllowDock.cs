using System;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// Where a dock region may be docked, as flags.
    /// </summary>
    [Flags]
    public enum eAllowDock
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        Fill = 16,
        Floating = 32,
        All = Top | Bottom | Left | Right | Fill | Floating,
    }
}
