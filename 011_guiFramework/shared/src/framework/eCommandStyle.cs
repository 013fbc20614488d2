namespace guiFramework.shared.framework
{
    /// <summary>
    /// A plain button, a check button, or one of a group of radio buttons.
    /// </summary>
    public enum eCommandStyle
    {
        BUTTON_STYLE = 0,
        eCheck = 1,
        RadioButton = 2,
    }
}
