/*
 * Stands in for an application-info provider: both GetAppInfo overloads run the inherited throw
 * check first, and only when it lets them continue do they return a new AppInfoStub.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for AppInfoProviderStub.
    /// </summary>
    public class AppInfoProviderStub : StubBase, IAppInfoProvider
    {
        public AppInfoProviderStub()
        {
        }

        public AppInfoProviderStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IAppInfoProvider Members

        public virtual IAppInfo GetAppInfo()
        {
            this.ThrowNotImplemented();
            // The new AppInfoStub gets this provider's flag, so a non-throwing provider yields an
            // info object that also does not throw.
            return new AppInfoStub(m_throwNotImplemented);
        }

        public virtual IAppInfo GetAppInfo(string i_myName, string i_myVersion, string i_myPath)
        {
            this.ThrowNotImplemented();
            return new AppInfoStub(m_throwNotImplemented);
        }

        #endregion
    }
}
