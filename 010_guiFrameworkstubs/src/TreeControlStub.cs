/*
 * Stands in for an ITreeControl. Each member calls the inherited ThrowNotImplemented first. After
 * that, flags read false, event-registration methods keep no callbacks, and node, collection and
 * toolbar accessors build new stubs carrying this control's flag. Since nothing is stored,
 * SetSelected does not change SelectedNode1, and no registered handler fires.
 */
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework.stubs
{
   /// <summary>
	/// Stub for TreeControl
	/// </summary>
	public class TreeControlStub : StubBase, ITreeControl
	{
        public TreeControlStub()
        {
        }

        public TreeControlStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region ITreeControl Members

		public virtual bool EnablePopup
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

		public virtual void ExpandAll()
		{
            ThrowNotImplemented();
		}

		public virtual ITreeNode SelectedNode1
		{
			get 
			{
                ThrowNotImplemented();
                // Returns a new TreeNodeStub per read, while GetSelected returns null, so the two
                // selection queries disagree.
                return new TreeNodeStub(m_throwNotImplemented);
			}
			set 
			{ 
                ThrowNotImplemented();
			}
		}

		public virtual bool EnableRename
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

		public virtual ITreeNode GetSelected(IModule i_module)
		{
            ThrowNotImplemented();
            return null;
		}

		public virtual void SetOnSelected(IModule i_module, OnTreeItemEvent i_onSelected)
		{
            // Neither the module nor the callback is kept, and the same holds for the other SetOn
            // methods.
            ThrowNotImplemented();
		}

		public virtual void SetSelected(ITreeNode i_node)
		{
            ThrowNotImplemented();
		}

		public virtual ITreeCollection Nodes
		{
			get 
			{
                ThrowNotImplemented();
                // Nodes and GetCollection each return a separate new TreeCollectionStub on every
                // call, so they never share an instance.
                return new TreeCollectionStub(m_throwNotImplemented);
			}
		}

		public virtual ICommandBar GetToolbar()
		{
            ThrowNotImplemented();
            // The toolbar is a new CommandBarStub built with this control's flag.
            return new CommandBarStub(m_throwNotImplemented);
		}

		public virtual void SetOnAfterLabelEdit(IModule i_module, OnAfterLabelEdit i_OnAfterLabelEdit)
		{
            ThrowNotImplemented();
		}

		public virtual void SetOnBeforeLabelEdit(IModule i_module, OnBeforeLabelEdit i_OnBeforeLabelEdit)
		{
            ThrowNotImplemented();
		}

		public virtual ITreeCollection GetCollection()
		{
            ThrowNotImplemented();
            return new TreeCollectionStub(m_throwNotImplemented);
		}

		public virtual void SetOnUnSelected(IModule i_module, OnTreeItemEvent i_onUnSelected)
		{
            ThrowNotImplemented();
		}

        #endregion
	}
}
