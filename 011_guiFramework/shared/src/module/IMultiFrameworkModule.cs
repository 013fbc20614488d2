using System;

namespace guiFramework.shared.module
{
    /// <summary>
    /// A module told when frameworks of the same process are created, removed or renamed.
    /// </summary>
    public interface IMultiFrameworkModule
    {
        void OnFrameworkCreated(Guid i_id);
        void OnFrameworkRemoved(Guid i_id);
        void OnFrameworkCaptionChanged(Guid i_id);
    }
}
