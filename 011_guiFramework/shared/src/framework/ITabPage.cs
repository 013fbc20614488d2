/*
 * A tab page region with a caption; SetChild places a panel on it.
 */
namespace guiFramework.shared.framework
{
    public interface ITabPage : IRegion
    {
        string Caption { get; set; }
        void SetChild(IPanel i_panel, bool i_activate);
    }
}
