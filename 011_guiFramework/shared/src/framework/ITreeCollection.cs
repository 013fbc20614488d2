using System.Collections;
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// The child nodes of the tree or of a node, added by id.
    /// </summary>
    public interface ITreeCollection : IEnumerable
    {
        int Count { get; }
        ITreeNode this[int i_index] { get; }
        ITreeNode GetNode(int i_index);
        ITreeNode AddChild(IModule i_module, string i_id);
        ITreeNode AddChildAfterId(IModule i_module, string i_id, string i_afterId);
        ITreeNode AddChildFirst(IModule i_module, string i_id);
        void RemoveChild(ITreeNode i_node);
        void Clear();
    }
}
