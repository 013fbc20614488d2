using System;
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// Passes messages between the modules of a framework.
    /// </summary>
    public interface IMessageDispatcher
    {
        object Send(IModule i_sender, Guid i_receiverModuleId, string i_command, params object[] i_args);
        void Broadcast(IModule i_sender, string i_command, params object[] i_args);
        bool HasModule(Guid i_moduleId);
    }
}
