/*
 * Holds the MDI child list and a docked MdiClient for one region. Load rebuilds the children from
 * XML, and Save writes them back. updateMdiChilds places the client in a form, parents each child
 * to it and shows it. Panels are resolved through the view manager while loading.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	public class FWMdiRegion : IMdiRegion
	{
		public FWMdiRegion(FWViewManager i_viewManager)
		{
			m_viewManager = i_viewManager;
			//
			// mdiClient1
			//
			m_mdiClient.Dock = System.Windows.Forms.DockStyle.Fill;
			m_mdiClient.Location = new System.Drawing.Point(0, 28);
			m_mdiClient.Name = "mdiClient1";
			m_mdiClient.TabIndex = 0;
		}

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

		#region IMdiRegion Members

		public IMdiChild CreateMdiChild()
		{
			return new FWMdiChild();
		}

		public void AddMdiChild(IMdiChild i_mdiChild)
		{
			m_mdiChilds.Add(i_mdiChild);
		}

		#endregion


		internal void Load(XmlElement i_xmlElement)
		{
			// Only element children named MdiChild are used. Text, comments and other elements are
			// skipped.
			for (XmlNode nodeChild = i_xmlElement.FirstChild;nodeChild != null;nodeChild = nodeChild.NextSibling)
			{	
				if (nodeChild.NodeType == XmlNodeType.Element)
				{
					XmlElement eltChild = (XmlElement)nodeChild;
					if (eltChild.Name == XML_TAG_MDICHILD)
					{
						// The child is created and registered before its panels are read, so a
						// child with no Panel element is still kept.
						IMdiChild mdiChild = CreateMdiChild();
						AddMdiChild(mdiChild);
 
						for (XmlNode nodeMdiChild = eltChild.FirstChild;nodeMdiChild != null;nodeMdiChild = nodeMdiChild.NextSibling)
						{
							if (nodeMdiChild.NodeType == XmlNodeType.Element)
							{
								XmlElement eltMdiChild= (XmlElement)nodeMdiChild;
								// Each Panel element is turned into a panel by the view manager.
								// Because SetChild keeps only the first panel, extra Panel
								// elements are built but not attached.
								if (eltMdiChild.Name == "Panel")
								{
									IPanel panel = m_viewManager.GetPanel(eltMdiChild);
									mdiChild.SetChild(panel,true);
								}
							}
						}
					}
				}
			}
		}

		internal void Save(XmlDocument i_xmlDoc,XmlNode i_nodeMdiRegion)
		{
			// Children are written in list order, and Load appends them in document order, so a
			// save and load keeps the sequence.
			foreach (IMdiChild mdiChild in m_mdiChilds)
			{
				// The element is created with an empty namespace URI, matching the plain name
				// comparison in Load.
				XmlNode node = i_xmlDoc.CreateNode(XmlNodeType.Element,XML_TAG_MDICHILD,"");
				i_nodeMdiRegion.AppendChild(node);
				((FWMdiChild)mdiChild).Save(i_xmlDoc,node);
			}
		}

		internal void updateMdiChilds(Form i_parentForm)
		{
			// The client is added to the form before the children are given it as their MDI
			// parent.
			i_parentForm.Controls.Add(m_mdiClient);
			foreach (FWMdiChild mdiChild in m_mdiChilds)
			{
				mdiChild.MdiParent = i_parentForm;
				mdiChild.Show();
			}
		}

		#region IRegion Members

		public void SetWrapperObj(IModule i_module, IntPtr i_wrapperObj)
		{
			m_wrapperMap[i_module] = i_wrapperObj;
		}

		public IntPtr GetWrapperObj(IModule i_module)
		{
			if (m_wrapperMap[i_module] == null)
				return IntPtr.Zero;
			return (IntPtr)m_wrapperMap[i_module];
		}

		#endregion

		private MdiClient m_mdiClient	      = new MdiClient();
		private ArrayList m_mdiChilds         = new ArrayList();
		private FWViewManager m_viewManager;
		private Hashtable m_wrapperMap        = new Hashtable();

		/// <summary>
		/// Element name for the region itself, visible to other framework classes. XML_TAG_MDICHILD
		/// is used only here.
		/// </summary>
		internal const string XML_TAG_MDIREGION = "MdiRegion";
		private   const string XML_TAG_MDICHILD = "MdiChild";

	}
}
