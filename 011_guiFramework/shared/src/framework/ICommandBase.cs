using System.Drawing;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// What every command shows on the bars, menus and popups it is added to.
    /// </summary>
    public interface ICommandBase
    {
        string Id { get; set; }
        string Text { get; set; }
        string Tooltip { get; set; }
        string ImageId { get; set; }
        Image CustomImage { get; set; }
        eCaptionOnBar CaptionOnBar { get; set; }
        bool Enabled { get; set; }
    }
}
