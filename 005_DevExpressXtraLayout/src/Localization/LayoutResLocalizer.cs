/*
 * Reads layout UI strings from the LocalizationRes resources embedded in the assembly of the
 * runtime type, and reports the current UI culture name as its language; a lookup that finds
 * nothing yields an empty string.
 */
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace DevExpress.XtraLayout.Localization {
	public class LayoutResLocalizer: LayoutLocalizer {
		ResourceManager manager = null;
		public LayoutResLocalizer() {
			CreateResourceManager();
		}
		protected virtual void CreateResourceManager() {
			if(manager != null) manager.ReleaseAllResources();
			manager = new ResourceManager("DevExpress.XtraLayout.LocalizationRes", GetType().Assembly);
		}
		protected virtual ResourceManager Manager { get { return manager; }}
		public override string Language { get { return CultureInfo.CurrentUICulture.Name; } }
		public override string GetLocalizedString(LayoutStringId id) {
			// The key is the enum member name after a fixed prefix, so a member X is looked up as
			// "LayoutStringId.X".
			string stringId = "LayoutStringId." + id.ToString();
			string res = Manager.GetString(stringId);
			if(res == null) res = "";
			return res;
		}
	}
}
