/*
 * Base of the edit commands: a change handler set per Guid, the edited text and a width.
 */
using System;

namespace guiFramework.shared.framework
{
    public interface ICommandEditBase : ICommandBase
    {
        void SetOnEditValueChanged(Guid i_id, OnCommandEditEvent i_onCommandEdit);
        string EditText { get; set; }
        int Width { get; set; }
    }
}
