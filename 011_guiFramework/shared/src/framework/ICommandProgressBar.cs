/*
 * Progress-bar command on a bar, with a width, a range and a position.
 */
namespace guiFramework.shared.framework
{
    public interface ICommandProgressBar : ICommandBase
    {
        int Width { get; set; }
        int Minimum { get; set; }
        int Maximum { get; set; }
        int Position { get; set; }
    }
}
