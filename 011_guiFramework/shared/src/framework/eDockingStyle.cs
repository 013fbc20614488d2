namespace guiFramework.shared.framework
{
    /// <summary>
    /// Where a dock region sits; Dock names the default docked side, Bottom.
    /// </summary>
    public enum eDockingStyle
    {
        Float = 0,
        Top = 1,
        Bottom = 2,
        Dock = Bottom,
        Left = 3,
        eLeft = Left,
        Right = 4,
        Fill = 5,
    }
}
