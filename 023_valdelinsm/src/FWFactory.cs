using System.Windows.Forms;

using guiFramework.shared.framework;

namespace valdelin.sm 
{
	// Convenience class, using frequently-requested objects
	internal class FWFactory
	{
		internal static void SetFramework(IFramework i_framework)
		{
			m_framework = i_framework;
		}
		internal static IViewManager ViewManager 
		{
			get { return m_framework.GetViewManager(); }
		}
		internal static ITreeControl TreeControl 
		{
			get { return m_framework.GetTreeControl(); }
		}
		internal static ICommandManager CommandManager 
		{
			get { return m_framework.GetCommandManager(); }
		}
		internal static IImageManager ImageManager 
		{
			get { return m_framework.GetImageManager(); }
		}
		/// <summary>
		/// The active GUI form, or the master form while no form has been activated (without a
		/// window manager no form is); null when it is not a Windows Forms Form.
		/// </summary>
		internal static Form Form 
		{
            get { return (m_framework.GetActiveGuiForm() ?? m_framework.GetMasterGuiForm()) as Form; }
		}
		internal static IMessageDispatcher Dispatcher 
		{
			get { return m_framework.GetMessageDispatcher(); }
		}

		static private IFramework m_framework = null;
	}
}
