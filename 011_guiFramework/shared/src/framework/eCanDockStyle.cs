using System;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The sides a bar may dock on, as flags.
    /// </summary>
    [Flags]
    public enum eCanDockStyle
    {
        None = 0,
        TOP = 1,
        Top = TOP,
        BOTTOM = 2,
        Bottom = BOTTOM,
        LEFT = 4,
        Left = LEFT,
        RIGHT = 8,
        Right = RIGHT,
        FLOATING = 16,
        Floating = FLOATING,
        CAN_DOCK_HORIZONTALLY = TOP | BOTTOM,
        All = TOP | BOTTOM | LEFT | RIGHT | FLOATING,
        CanDockAll = All,
    }
}
