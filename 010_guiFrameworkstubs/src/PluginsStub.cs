/*
 * Stands in for the plugin collection: GetPlugins and CreatePlugin run the inherited throw check
 * first. With the flag off, the list is a new, empty ArrayList, and CreatePlugin returns a new
 * PluginStub carrying this flag; that stub is never added to the list.
 */
namespace guiFramework.stubs
{
    using System.Collections;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for PluginsStub.
    /// </summary>
    public class PluginsStub : StubBase, IPlugins
    {
        public PluginsStub()
        {
        }

        public PluginsStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IPlugins Members

        public virtual ArrayList GetPlugins()
        {
            this.ThrowNotImplemented();
            return new ArrayList();
        }

        public virtual IPlugin CreatePlugin(string i_name, string i_description, string i_fileName)
        {
            this.ThrowNotImplemented();
            return new PluginStub(m_throwNotImplemented);
        }

        #endregion
    }
}
