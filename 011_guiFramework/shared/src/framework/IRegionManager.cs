namespace guiFramework.shared.framework
{
    /// <summary>
    /// Creates the regions of one window.
    /// </summary>
    public interface IRegionManager
    {
        IMainRegion GetMainRegion();
        INavBarRegion GetNavBarRegion();
        ITabsRegion CreateTabsRegion(string i_id);
        IMdiRegion CreateMdiRegion(string i_id);
        IDockRegion CreateDocRegion();
        void RemoveDocRegion(IDockRegion i_region);
    }
}
