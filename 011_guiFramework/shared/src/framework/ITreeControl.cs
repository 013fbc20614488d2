/*
 * Declares a tree whose handlers are registered per module: selection, unselection and both
 * label-edit events each have a setter taking the module, and GetSelected also takes one. Rename
 * and popup menus are switched as a whole through EnableRename and EnablePopup.
 */
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The framework's tree; every module adds its own nodes and gets its own selection events.
    /// </summary>
    public interface ITreeControl
    {
        ITreeCollection Nodes { get; }
        ITreeCollection GetCollection();
        ITreeNode SelectedNode1 { get; set; }
        ITreeNode GetSelected(IModule i_module);
        void SetSelected(ITreeNode i_node);
        void ExpandAll();
        bool EnableRename { get; set; }
        bool EnablePopup { get; set; }
        /// <summary>
        /// The tree has a command bar of its own, returned by GetToolbar.
        /// </summary>
        ICommandBar GetToolbar();
        void SetOnSelected(IModule i_module, OnTreeItemEvent i_onSelected);
        void SetOnUnSelected(IModule i_module, OnTreeItemEvent i_onUnSelected);
        void SetOnAfterLabelEdit(IModule i_module, OnAfterLabelEdit i_onAfterLabelEdit);
        void SetOnBeforeLabelEdit(IModule i_module, OnBeforeLabelEdit i_onBeforeLabelEdit);
    }
}
