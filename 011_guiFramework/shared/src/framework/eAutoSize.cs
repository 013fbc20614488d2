namespace guiFramework.shared.framework
{
    /// <summary>
    /// How a static command is sized: fixed width, by its content, or filling the bar.
    /// </summary>
    public enum eAutoSize
    {
        eNone = 0,
        None = eNone,
        AUTO_SIZE_NONE = eNone,
        eContent = 1,
        AutoSize = eContent,
        eSpring = 2,
        Spring = eSpring,
    }
}
