/*
 * A nav bar button region with caption, image id, one child panel and an active-button-changed
 * handler.
 */
namespace guiFramework.shared.framework
{
    public interface INavButton : IRegion
    {
        string Caption { get; set; }
        string ImageId { get; set; }
        void SetActiveButtonChanged(NavButtonEventHandler i_activeButtonChanged);
        void SetChild(IPanel i_panel, bool i_activate);
    }
}
