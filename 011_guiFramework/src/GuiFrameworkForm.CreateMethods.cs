using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	public partial class GuiFrameworkForm
	{
		#region methods
		/// <summary>
		/// create tree node from framework
		/// <param name="i_command">command content text and icon</param>
		/// </summary>
		/// <returns></returns>
		public ICommand CreateCommand(string i_commandId)
		{
			// This passes the call on to the command manager.
			return m_BarManager.CreateCommand(i_commandId);
		}
		/// <summary>
		/// create commandpopup from framework
		/// </summary>
		/// <returns></returns>
		public ICommandPopup CreateCommandPopup()
		{
			return  m_BarManager.CreateCommandPopup();
		}
		/// <summary>
		/// create persistent from framework
		/// </summary>
		/// <returns></returns>
		public IPersistent CreatePersistent()
		{
			// Each call returns a new instance.
			return new FWPersistent();
		}

		#endregion methods
	}
}
