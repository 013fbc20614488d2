/*
 * Stands in for an ITreeCollection that appears empty: enumeration yields nothing and Count reads
 * 0, yet the index and AddChild lookups still hand back new TreeNodeStubs. Each member calls the
 * inherited ThrowNotImplemented before producing its placeholder. No node is stored, so Clear and
 * RemoveChild change nothing.
 */
using System.Collections;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub class for TreeCollection
	/// </summary>
	public class TreeCollectionStub : StubBase, ITreeCollection
	{
        public TreeCollectionStub()
        {
        }

        public TreeCollectionStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ITreeCollection Members

		public virtual IEnumerator GetEnumerator()
		{
            ThrowNotImplemented();
            // Enumerates a new empty ArrayList, so a foreach over the collection runs zero times
            // instead of meeting a null enumerator.
            return new ArrayList().GetEnumerator();
		}

        /// <summary>
        /// Get a specific TreeNode.
        /// </summary>
        public virtual ITreeNode this[int i_index]
        {
            get
            {
                ThrowNotImplemented();
                // Nothing checks the index against Count: any index, such as 5 on this empty
                // collection, returns a new node.
                return new TreeNodeStub(m_throwNotImplemented);
            }
        }

        /// <summary>
        /// Get the number of ITreeNodes within the collection.
        /// </summary>
        public virtual int Count
        {
            get
            {
                ThrowNotImplemented();
                return 0;
            }
        }

		public virtual ITreeNode AddChild(IModule i_module, string i_id)
		{
            ThrowNotImplemented();
            return new TreeNodeStub(m_throwNotImplemented);
		}

		public virtual ITreeNode AddChildAfterId(IModule i_module, string i_id, string i_afterId)
		{
            ThrowNotImplemented();
            // Unlike AddChild, the positional adds return null, so callers must handle a missing
            // node here.
            return null;
		}

		public virtual ITreeNode AddChildFirst(IModule i_module, string i_id)
		{
            ThrowNotImplemented();
            return null;
		}

		public virtual void Clear()
		{
            ThrowNotImplemented();
		}

		public virtual ITreeNode GetNode(int i_index)
		{
            ThrowNotImplemented();
            return new TreeNodeStub(m_throwNotImplemented);
		}

		public virtual void RemoveChild(ITreeNode node)
		{
            ThrowNotImplemented();
		}

        #endregion
    }
}
