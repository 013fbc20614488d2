using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// What GuiFrameworkForm.CreatePersistent hands out.
	/// </summary>
	public class FWPersistent : IPersistent
	{
	}
}
