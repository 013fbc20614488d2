/*
 * An MDI child region; SetChild puts a panel into it.
 */
namespace guiFramework.shared.framework
{
    public interface IMdiChild : IRegion
    {
        void SetChild(IPanel i_panel, bool i_activate);
    }
}
