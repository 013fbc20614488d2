/*
 * Stands in for a single framework, the root from which forms, managers, the dispatcher and app
 * info are reached. Each member runs the inherited throw check first. With the flag off, most
 * getters return a new child stub built with this object's flag, and value properties read
 * Guid.Empty, empty strings, Size.Empty, Point.Empty, false or null. Setters and the mode, save
 * and exit calls keep nothing, so state written is never seen again.
 */
namespace guiFramework.stubs
{
    using System;
    using System.Drawing;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for FrameworkStub.
    /// </summary>
    public class FrameworkStub : StubBase, IFramework
    {
        public FrameworkStub()
        {
        }

        /// <summary>
        /// FrameworkManagerStub and GuiFormStub create this type with their own flag, so a tree of
        /// stubs reached from one non-throwing root is non-throwing throughout.
        /// </summary>
        public FrameworkStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IFramework Members

        public virtual IGuiForm CreateGuiForm()
        {
            this.ThrowNotImplemented();
            // CreateGuiForm and GetActiveGuiForm each return a new GuiFormStub, so the active form
            // is never the one just created.
            return new GuiFormStub(m_throwNotImplemented);
        }

        public virtual IViewManager GetViewManager()
        {
            this.ThrowNotImplemented();
            return new ViewManagerStub(m_throwNotImplemented);
        }

        public virtual IImageManager GetImageManager()
        {
            this.ThrowNotImplemented();
            return new ImageManagerStub(m_throwNotImplemented);
        }

        public virtual IGuiForm GetActiveGuiForm()
        {
            this.ThrowNotImplemented();
            return new GuiFormStub(m_throwNotImplemented);
        }

        public virtual ITreeControl GetTreeControl()
        {
            this.ThrowNotImplemented();
            return new TreeControlStub(m_throwNotImplemented);
        }

        public virtual Guid Id
        {
            get
            {
                this.ThrowNotImplemented();
                // Returns Guid.Empty, not the id given to FrameworkManagerStub.CreateGuiFramework,
                // because no id is stored.
                return Guid.Empty;
            }
        }

        public virtual string CurrentMode
        {
            get
            {
                this.ThrowNotImplemented();
                // CurrentMode and StartMode both read empty, and LoadMode does not change them.
                return string.Empty;
            }
        }

        public virtual void SaveMode()
        {
            this.ThrowNotImplemented();
        }

        public virtual Size MinimumSize
        {
            get
            {
                this.ThrowNotImplemented();
                return Size.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual object Tag
        {
            get
            {
                this.ThrowNotImplemented();
                return null;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual IMessageDispatcher GetMessageDispatcher()
        {
            this.ThrowNotImplemented();
            return new MessageDispatcherStub(m_throwNotImplemented);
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

        public virtual IFrameworkManager GetFrameworkManager()
        {
            this.ThrowNotImplemented();
            // FrameworkStub and FrameworkManagerStub create each other on demand, so moving back
            // and forth between them keeps making new objects instead of returning the first one.
            return new FrameworkManagerStub(m_throwNotImplemented);
        }

        public virtual Size Size
        {
            get
            {
                this.ThrowNotImplemented();
                return Size.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual Point Location
        {
            get
            {
                this.ThrowNotImplemented();
                return Point.Empty;
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual ICommandManager GetCommandManager()
        {
            this.ThrowNotImplemented();
            return new CommandManagerStub(m_throwNotImplemented);
        }

        public virtual void LoadMode(string i_mode)
        {
            this.ThrowNotImplemented();
        }

        public virtual void ResetAllModes()
        {
            this.ThrowNotImplemented();
        }

        public virtual string StartMode
        {
            get
            {
                this.ThrowNotImplemented();
                return string.Empty;
            }
        }

        public virtual bool Exit()
        {
            this.ThrowNotImplemented();
            // Exit returns false once the check passes; SaveWhenExit also reads false and ignores
            // assignments.
            return false;
        }

        public virtual bool SaveWhenExit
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

        #endregion

        #region C# IFramework

        /// <summary>
        /// The members in this region are not virtual, so derived stubs cannot override them.
        /// </summary>
        public bool InvokeRequired
        {
            get
            {
                this.ThrowNotImplemented();
                // InvokeRequired reads false, and Invoke returns null without calling i_callback,
                // so any work passed to Invoke never runs.
                return false;
            }
        }

        public object Invoke(Delegate i_callback, object[] i_args)
        {
            this.ThrowNotImplemented();
            return null;
        }

        public object QueryInterface(Guid i_moduleId, Type i_interfaceType)
        {
            this.ThrowNotImplemented();
            // QueryInterface returns null for any module and type, even with the flag off.
            return null;
        }


        #endregion

        #region IFramework Members


        /// <summary>
        /// GetPlugins and GetMasterGuiForm are not virtual and return null rather than a child
        /// stub, so code that reaches plugins through a non-throwing framework must handle null; no
        /// PluginsStub is created here.
        /// </summary>
        public IPlugins GetPlugins()
        {
            this.ThrowNotImplemented();
            return null;
        }

        public IGuiForm GetMasterGuiForm()
        {
            this.ThrowNotImplemented();
            return null;
        }

        public virtual string PaintStyleName
        {
            get
            {
                this.ThrowNotImplemented();
                return "";
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual string SkinName
        {
            get
            {
                this.ThrowNotImplemented();
                return "";
            }
            set
            {
                this.ThrowNotImplemented();
            }
        }

        public virtual void SaveFile()
        {
            this.ThrowNotImplemented();
        }

        public virtual IGuiPersistent GuiPersistent
        {
            get
            {
                this.ThrowNotImplemented();
                // GuiPersistent, GetAppUserPath and AppIcon return null on a non-throwing stub,
                // unlike the getters that return new stubs.
                return null;
            }
        }

        public virtual string GetAppUserPath()
        {
            this.ThrowNotImplemented();
            return null;
        }

        public virtual Icon AppIcon
        {
            get
            {
                this.ThrowNotImplemented();
                return null;
            }
        }

        public IAppInfoProvider GetAppInfoProvider()
        {
            this.ThrowNotImplemented();
            // GetAppInfoProvider is not virtual, but unlike GetPlugins it returns a new
            // AppInfoProviderStub that carries the flag.
            return new AppInfoProviderStub(m_throwNotImplemented);
        }

        #endregion
    }
}
