/*
 * Declares a framework tree node: id, text, tag, separate image ids for the normal, selected and
 * checked states, a popup menu, flags, and its place among siblings through Index, Parent and
 * ParentCollection.
 */
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    public interface ITreeNode
    {
        string Id { get; set; }
        string Text { get; set; }
        object Tag { get; set; }
        string ImageId { get; set; }
        string SelectedImageId { get; set; }
        string CheckedImageId { get; set; }
        ICommandPopup CommandPopup { get; set; }
        bool Editable { get; set; }
        bool Enabled { get; set; }
        bool Checked { get; set; }
        bool IsExpanded { get; }
        int Index { get; }
        ITreeNode Parent { get; }
        ITreeCollection Nodes { get; }
        ITreeCollection ParentCollection { get; }
        ITreeCollection GetCollection();
        bool IsModuleRegistered(IModule i_module);
        void Expand();
        void Collapse();
        /// <summary>
        /// BeginEdit and EndEdit drive label editing, and EndEdit with true cancels it.
        /// </summary>
        void BeginEdit();
        void EndEdit(bool i_cancel);
    }
}
