/*
 * An MDI region: CreateMdiChild makes a child, AddMdiChild places it.
 */
namespace guiFramework.shared.framework
{
    public interface IMdiRegion : IRegion
    {
        IMdiChild CreateMdiChild();
        void AddMdiChild(IMdiChild i_mdiChild);
    }
}
