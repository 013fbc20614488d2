/*
 * Stands in for the module message dispatcher: Send, Broadcast and HasModule each run the
 * inherited throw check first. With the flag off, no message reaches any module, Send returns
 * null, and HasModule returns false for every id, so every receiver looks absent.
 */
namespace guiFramework.stubs
{
    using System;
    using guiFramework.shared.framework;
    using guiFramework.shared.module;

    /// <summary>
    /// Summary description for MessageDispatcherStub.
    /// </summary>
    public class MessageDispatcherStub : StubBase, IMessageDispatcher
    {
        public MessageDispatcherStub()
        {
        }

        public MessageDispatcherStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IMessageDispatcher Members

        /// <summary>
        /// The sender, receiver id, command and params array are all accepted but not read.
        /// </summary>
        public virtual object Send(IModule Sender, Guid i_ReceiverModuleId, string i_Command, params object[] i_Args)
        {
            this.ThrowNotImplemented();
            return null;
        }

        public virtual void Broadcast(IModule i_Sender, string i_Command, params object[] i_Args)
        {
            this.ThrowNotImplemented();
        }

        public virtual bool HasModule(Guid i_ModuleId)
        {
            this.ThrowNotImplemented();
            return false;
        }

        #endregion
    }
}
