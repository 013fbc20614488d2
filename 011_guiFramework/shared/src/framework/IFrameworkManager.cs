/*
 * Registry of the frameworks in one process, addressed by Guid. The three CreateGuiFramework
 * overloads differ only in what they pass: the shorter ones leave out the sub-form icon, then the
 * splash flag. GetFramework, RemoveGuiFramework, Activate and RenameFrameworkCaption each take one
 * framework's id, while DisableAll, EnableAll and Exit take no id.
 */
using System;
using System.Collections;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// Keeps the frameworks of one process, given to the framework by the host program.
    /// </summary>
    public interface IFrameworkManager
    {
        ICollection FrameworksList { get; }
        IFramework GetFramework(Guid i_id);
        IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon, string i_subFormIcon, bool i_enableSplash);
        IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon, bool i_enableSplash);
        IFramework CreateGuiFramework(Guid i_id, string i_caption, string i_manifest, string i_icon);
        bool RemoveGuiFramework(Guid i_id);
        bool Activate(Guid i_id);
        void RenameFrameworkCaption(Guid i_id, string i_caption);
        void DisableAll();
        void EnableAll();
        void Exit();
    }
}
