/*
 * Context menu filled with commands, each optionally starting a group, shown at a point.
 */
using System.Drawing;

namespace guiFramework.shared.framework
{
    public interface ICommandPopup
    {
        void Add(ICommandBase i_commandBase);
        void Add(ICommandBase i_commandBase, bool i_beginGroup);
        void ShowPopup(Point i_point);
    }
}
