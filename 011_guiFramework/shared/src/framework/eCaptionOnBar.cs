namespace guiFramework.shared.framework
{
    /// <summary>
    /// Whether a command shows its text on a bar, and on which side of its image.
    /// </summary>
    public enum eCaptionOnBar
    {
        None = 0,
        NEVER_SHOW = None,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
    }
}
