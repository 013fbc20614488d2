namespace guiFramework.shared.framework
{
    /// <summary>
    /// Where a bar docks. Callers spell the members several ways; the aliases share one value.
    /// </summary>
    public enum eDockStyle
    {
        NONE = 0,
        None = NONE,
        DOCK_NONE = NONE,
        TOP = 1,
        Top = TOP,
        BOTTOM = 2,
        Bottom = BOTTOM,
        LEFT = 3,
        Left = LEFT,
        RIGHT = 4,
        Right = RIGHT,
        eDockRight = RIGHT,
    }
}
