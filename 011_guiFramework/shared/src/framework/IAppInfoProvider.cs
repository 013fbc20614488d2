/*
 * Gives an IAppInfo, either a default one or one from a given name, version and path.
 */
namespace guiFramework.shared.framework
{
    public interface IAppInfoProvider
    {
        IAppInfo GetAppInfo();
        IAppInfo GetAppInfo(string i_myName, string i_myVersion, string i_myPath);
    }
}
