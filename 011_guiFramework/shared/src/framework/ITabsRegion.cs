/*
 * A tabs region whose pages are created, added and selected through SelectedPage.
 */
namespace guiFramework.shared.framework
{
    public interface ITabsRegion : IRegion
    {
        ITabPage CreateTabPage();
        void AddTabPage(ITabPage i_tabPage);
        ITabPage SelectedPage { get; set; }
    }
}
