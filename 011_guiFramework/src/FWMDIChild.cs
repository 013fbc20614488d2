/*
 * A form used as an MDI child. It hosts at most one panel and keeps one native wrapper handle per
 * module. Its region properties return null, and its Show and Hide do nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	public class FWMdiChild : System.Windows.Forms.Form, IMdiChild
	{
		
		public FWMdiChild()
		{
		}

		#region IRegion Members

		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			m_wrapperMap[i_module] = i_wrapperObj;
		}

		public IntPtr GetWrapperObj(IModule i_module)
		{
			// A module with no stored handle gets IntPtr.Zero.
			if (m_wrapperMap[i_module] == null)
				return IntPtr.Zero;
			return (IntPtr)m_wrapperMap[i_module];
		}

		#endregion

		#region IRegion Members

		public IGuiForm ParentGuiForm
		{
			get { return null; }
		}

		public IRegion ActiveParent
		{
			get { return null; }
		}

		public void Show()
		{
		}

		public void Hide()
		{
		}

		#endregion

		#region IMdiChild Members


		public void SetChild(IPanel i_panel,bool i_activate)
		{
			// Only the first panel is attached, and later calls are ignored.
			if (m_Panel == null)
			{
				Controls.Add(i_panel.Ctrl);
				m_Panel = (FWPanel)i_panel;
			}
		}

		internal void Save(XmlDocument i_xmlDoc,XmlNode i_nodeChild)
		{
			// A child with no panel writes nothing into its node.
			if (m_Panel != null)
				m_Panel.Save(i_xmlDoc,i_nodeChild,true);
		}

		#endregion

		private FWPanel m_Panel;
		private Hashtable m_wrapperMap = new Hashtable();

       
	}
}
