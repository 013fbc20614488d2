/*
 * Static label command with a width and an auto-size mode.
 */
namespace guiFramework.shared.framework
{
    public interface ICommandStatic : ICommandBase
    {
        int Width { get; set; }
        eAutoSize AutoSize { get; set; }
    }
}
