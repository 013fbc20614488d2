namespace guiFramework.shared.framework
{
    /// <summary>
    /// A region that adds its own commands to the popup menu of a panel it holds.
    /// </summary>
    public interface IRegionPopup
    {
        void OnPopupMenu(ICommandPopup i_popupMenu);
    }
}
