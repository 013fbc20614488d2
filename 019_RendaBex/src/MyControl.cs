using System.Windows.Forms;

namespace RendaBex
{
    /// <summary>
    /// The control a Python window is placed in (setParent) when Python adds a main window, a
    /// dockable view or a panel.
    /// </summary>
    public class MyControl : UserControl
    {
    }
}
