/*
 * Stands in for a command bar: every property accessor and method runs the inherited throw check
 * first, so with the default flag any use throws NotImplementedException naming that member. With
 * the flag off, getters return fixed values (DOCK_NONE, row and column 0, false,
 * CAN_DOCK_HORIZONTALLY, an empty caption), while setters, Add and ForceRepaint keep nothing.
 */
using guiFramework.shared.framework;

namespace guiFramework.stubs
{
	/// <summary>
	/// Summary description for CommandBarStub.
	/// </summary>
	public class CommandBarStub : StubBase, ICommandBar
	{
		public CommandBarStub()
		{
		}

		/// <summary>
		/// Passes the flag down to StubBase, so this bar can be made non-throwing; the
		/// parameterless constructor leaves the flag at true.
		/// </summary>
		public CommandBarStub(bool throwNotImplemented ) : base(throwNotImplemented) {}
		#region ICommandBar Members

		public virtual eDockStyle Dock
		{
			get
			{
                this.ThrowNotImplemented();
                return eDockStyle.DOCK_NONE;
			}
			set
			{
                this.ThrowNotImplemented();
			}
		}

        public virtual int DockRow
		{
			get
			{
                this.ThrowNotImplemented();
                return 0;
			}
			set
			{
                this.ThrowNotImplemented();
			}
		}

		public virtual bool Visible
		{
			get
			{
                this.ThrowNotImplemented();
                return false;
			}
			set
			{
                this.ThrowNotImplemented();
			}
		}

		public virtual eCanDockStyle CanDock
		{
			get
			{
                this.ThrowNotImplemented();
                // A non-throwing bar reports CAN_DOCK_HORIZONTALLY whatever was assigned before.
                return eCanDockStyle.CAN_DOCK_HORIZONTALLY;
			}
			set
			{
                this.ThrowNotImplemented();
			}
		}

		
		public virtual string Caption
		{
			get
			{
                this.ThrowNotImplemented();
                return string.Empty;
			}
			set
			{
                this.ThrowNotImplemented();
			}
		}

        public virtual bool WholeRow
        {
            get
            {
                this.ThrowNotImplemented();
                return false;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual int DockCol
        {
            get
            {
                this.ThrowNotImplemented();
                return 0;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        /// <summary>
        /// Both Add overloads discard the command and the group flag, so later reads and
        /// ForceRepaint see no change.
        /// </summary>
        public virtual void Add(guiFramework.shared.framework.ICommandBase i_commandBase, bool i_BeginGroup)
        {
            this.ThrowNotImplemented();
        }

        public virtual void Add(ICommandBase i_commandBase)
        {
            this.ThrowNotImplemented();
        }

        public virtual void ForceRepaint()
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
