using System;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The caption buttons of a dock region, as flags.
    /// </summary>
    [Flags]
    public enum eDockButtons
    {
        None = 0,
        Close = 1,
        Hide = Close,
        AutoHide = 2,
        Maximize = 4,
        MaximizeRestore = Maximize,
        All = Close | AutoHide | Maximize,
    }
}
