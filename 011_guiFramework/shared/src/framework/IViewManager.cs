using System.Windows.Forms;
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// Creates and finds the panels of the framework and the regions of its first window.
    /// </summary>
    public interface IViewManager
    {
        IPanel CreatePanel(IModule i_module, Control i_control, string i_id);
        IPanel GetPanel(string i_id);
        IMainRegion GetMainRegion();
        INavBarRegion CreateNavBarRegion(string i_id);
        ITabsRegion CreateTabsRegion(string i_id);
        IMdiRegion CreateMdiRegion(string i_id);
        IDockRegion CreateDocRegion();
        void RemoveDocRegion(IDockRegion i_region);
        void BeginUpdate();
        void EndUpdate();
    }
}
