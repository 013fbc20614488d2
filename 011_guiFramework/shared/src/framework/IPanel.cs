/*
 * Declares a module's control as the framework sees it: its id, the Windows Forms control, the
 * owning module, a free Tag, and the regions holding it.
 */
using System.Windows.Forms;
using guiFramework.shared.module;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// A module's control placed in the framework; the regions holding it are its parents.
    /// </summary>
    public interface IPanel
    {
        string Id { get; }
        Control Ctrl { get; }
        IModule Module { get; }
        object Tag { get; set; }
        IRegion ActiveParent { get; }
        IGuiForm ParentGuiForm { get; }
        /// <summary>
        /// ParentCount and GetParent walk those parent regions by index, and AddParent adds one.
        /// </summary>
        int ParentCount();
        IRegion GetParent(int i_index);
        void AddParent(IRegion i_parent);
        void SetParentsCaption(string i_caption);
        /// <summary>
        /// FWCommand calls Show and Hide on panels named by id in a command's ActivatePanels
        /// element when the command is clicked.
        /// </summary>
        void Show();
        void Hide();
        bool IsVisible();
        bool HasFocus();
        void SetVisibleChangedEvent(PanelEventHandler i_visibleChanged);
        void SetEnterEvent(PanelEventHandler i_enter);
        void SetLeaveEvent(PanelEventHandler i_leave);
    }
}
