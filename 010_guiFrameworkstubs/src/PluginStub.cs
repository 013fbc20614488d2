/*
 * Stands in for a plugin: CreateModule and GetModules run the inherited throw check first. With
 * the flag off, CreateModule returns null for any type and parameters, and GetModules returns a
 * new, empty Hashtable.
 */
namespace guiFramework.stubs
{
    using System.Collections;
    using guiFramework.shared.framework;
    using guiFramework.shared.module;

    /// <summary>
    /// Summary description for PluginStub.
    /// </summary>
    public class PluginStub : StubBase, IPlugin
    {
        public PluginStub()
        {
        }

        public PluginStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IPlugin Members

        public virtual IModule CreateModule(string i_type, Hashtable i_params)
        {
            this.ThrowNotImplemented();
            return null;
        }

        public virtual Hashtable GetModules()
        {
            this.ThrowNotImplemented();
            return new Hashtable();
        }

        #endregion
    }
}
