namespace guiFramework.shared.framework
{
    /// <summary>
    /// The client area of a window.
    /// </summary>
    public interface IMainRegion : IRegion
    {
        void AddChild(IRegion i_region, bool i_activate);
        void AddChild(IPanel i_panel, bool i_activate);
    }
}
