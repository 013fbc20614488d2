/*
 * Callback signatures for framework events: command clicks and edits, nav buttons, panels and
 * their resizing, and tree-node selection and label editing.
 */
using System;

namespace guiFramework.shared.framework
{
    public delegate void OnCommandEvent(ICommand i_command);
    public delegate void OnCommandEditEvent(ICommandEditBase i_command);
    public delegate void NavButtonEventHandler(INavButton i_navButton);
    public delegate void PanelEventHandler(IPanel i_panel);
    public delegate void ResizeViewHandler(IPanel i_panel, int i_width, int i_height);
    public delegate void OnTreeItemEvent(object i_sender, ITreeNode i_node);
    /// <summary>
    /// The only one that returns a value; it receives the proposed label as i_name.
    /// </summary>
    public delegate bool OnAfterLabelEdit(object i_sender, ITreeNode i_node, string i_name);
    public delegate void OnBeforeLabelEdit(object i_sender, ITreeNode i_node);
}
