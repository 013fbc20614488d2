using System;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// A button or menu item; every module that set a handler is called when it is clicked.
    /// </summary>
    public interface ICommand : ICommandBase
    {
        void SetOnCommand(Guid i_id, OnCommandEvent i_onCommand);
        object Tag { get; set; }
        uint ItemShortcut { set; }
        bool Checked { get; set; }
        eCommandStyle Style { get; set; }
    }
}
