/*
 * Stands in for an ITreeNode. Every member first calls the inherited ThrowNotImplemented. After
 * that, strings read empty, flags read false, Index reads 0 and Tag reads null, and setters and
 * actions such as Expand, BeginEdit and EndEdit keep no state. Related nodes and collections come
 * back as new stubs built with this node's flag, so Parent keeps yielding yet another node.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
	/// <summary>
	/// Stub class for TreeNode
	/// </summary>
	public class TreeNodeStub : StubBase, ITreeNode
	{        
        public TreeNodeStub()
        {
        }

        public TreeNodeStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ITreeNode Members

		public virtual string CheckedImageId
		{
			get 
			{
                ThrowNotImplemented();
                return string.Empty;
			}
			set 
			{ 
                // The value is discarded, so CheckedImageId still reads empty after assignment.
                ThrowNotImplemented();
			}
		}

		public virtual bool IsExpanded
		{
			get
			{ 
                ThrowNotImplemented();
                // IsExpanded stays false even after Expand, since Expand records nothing.
                return false;
			}
		}

		public virtual void Expand()
		{
            ThrowNotImplemented();
		}

		public virtual bool IsModuleRegistered(IModule i_module)
		{
            ThrowNotImplemented();
            // Returns false for any module, null included.
            return false;
		}

		public virtual string Id
		{
			get 
			{
                ThrowNotImplemented();
                return string.Empty;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual void EndEdit(bool i_cancel)
		{
            ThrowNotImplemented();
		}

		public virtual ICommandPopup CommandPopup
		{
			get
			{ 
                ThrowNotImplemented();
                // A fresh CommandPopupStub is built per read, and an assigned popup is not
                // returned.
                return new CommandPopupStub(m_throwNotImplemented);
			}
			set
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual string ImageId
		{
			get 
			{
                ThrowNotImplemented();
                return string.Empty;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual void BeginEdit()
		{
            ThrowNotImplemented();
		}

		public virtual bool Editable
		{
			get 
			{
                ThrowNotImplemented();
                return false; 
			}
			set 
			{
                ThrowNotImplemented();
			}
		}

		public virtual object Tag
		{
			get 
			{
                ThrowNotImplemented();
                return null;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual ITreeCollection Nodes
		{
			get 
			{
                ThrowNotImplemented();
                // Nodes, GetCollection and ParentCollection each build a separate
                // TreeCollectionStub on every read, and none of them refers back to this node.
                return new TreeCollectionStub(m_throwNotImplemented);
			}
		}

		public virtual void Collapse()
		{
            ThrowNotImplemented();
		}

		public virtual bool Enabled
		{
			get
			{ 
                ThrowNotImplemented();
                return false; 
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual bool Checked
		{
			get 
			{
                ThrowNotImplemented();
                return false;
			}
			set 
			{
                ThrowNotImplemented();
			}
		}

		public virtual ITreeCollection ParentCollection
		{
			get 
			{
                ThrowNotImplemented();
                return new TreeCollectionStub(m_throwNotImplemented);
			}
		}

		public virtual int Index
		{
			get 
			{
                ThrowNotImplemented();
                // Index is 0 for every node, so sibling positions cannot be told apart.
                return 0;
			}
		}

		public virtual string SelectedImageId
		{
			get
			{
                ThrowNotImplemented();
                return string.Empty;
			}
			set
			{
                ThrowNotImplemented();
			}
		}

		public virtual ITreeCollection GetCollection()
		{
            ThrowNotImplemented();
            return new TreeCollectionStub(m_throwNotImplemented);
		}

		public virtual ITreeNode Parent
		{
			get 
			{
                ThrowNotImplemented();
                // Parent is never null here: each read returns a new node whose own Parent is
                // again new, so a loop that walks Parent until null does not end.
                return new TreeNodeStub(m_throwNotImplemented);
			}
		}

		public virtual string Text
		{
			get 
			{
                ThrowNotImplemented();
                return string.Empty;
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

        #endregion
	}
}
