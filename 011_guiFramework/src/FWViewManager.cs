using System.Xml;
using guiFramework.shared.framework;
using guiFramework.shared.module;
using System.Windows.Forms;

namespace guiFramework
{
	/// <summary>
	/// Creates and finds the panels and regions of the client.
	/// </summary>
	public class FWViewManager : IViewManager
	{
		// reference to the application
		private GuiFrameworkForm m_framework;

		// remembers all created panels in an ordered map
		// normally implemented using a hashmap. The implementation
		// splits it into the original hashmap and an arraylist that
		// stores the order of the key insertion.
		internal OrderedMap m_PanelsMap = new OrderedMap();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_framework">The parent client form</param>
		public FWViewManager(GuiFrameworkForm i_framework)
		{
			// The framework form is used both as the UI thread target for Invoke and as the source
			// of the first gui form.
			m_framework = i_framework;
		}

		/// <summary>
		/// Get Control from win control base class
		/// by creating a Panel out of it.
		/// </summary>
		/// <param name="i_module">the module that creates the panel</param>
		/// <param name="control">the control to be embedded in the panel</param>
		/// <param name="i_id">the unique panel identifier</param>
		/// <returns>interface to the created Panel</returns>
		public IPanel CreatePanel(IModule i_module, Control control, string i_id)
		{
			// call this method in the control's thread
			// and wait until that thread is finished
			// otherwise we get threading trouble if control is a d3dimageviewer
			// (there is a problem with the mainthread and the rendering thread)
			if (m_framework.InvokeRequired)
			{
				// Calls from other threads are re-run synchronously on the UI thread, so panels
				// are always built and stored there.
				Delegate_CreatePanel thismethod = new Delegate_CreatePanel(CreatePanel);
				object[]             args       = new object[] { i_module,control,i_id };
				return (IPanel)m_framework.Invoke(thismethod,args);
			}
			else
			{
				// An existing id is overwritten with a new panel but keeps its original place in
				// the insertion order.
				m_PanelsMap[i_id] = new FWPanel(control, i_module, i_id);
				return (IPanel)m_PanelsMap[i_id];
			}
		}

		/// <summary>
		/// Get the panel with the corresponding id if it has been created, or null if there is no such panel
		/// </summary>
		/// <param name="i_id">the unique panel identifier</param>
		/// <returns>interface to the panel with the corresponding id</returns>
		public IPanel GetPanel( string i_id )
		{
			// Lookups also run on the UI thread so they never race against CreatePanel writing the
			// map.
			if (m_framework.InvokeRequired)
			{
				Delegate_GetPanel thismethod = new Delegate_GetPanel(GetPanel);
				object[]          args       = new object[] { i_id };
				return (IPanel)m_framework.Invoke(thismethod,args);
			}
			else
				return (IPanel)m_PanelsMap[i_id];
		}

		/// <summary>
		/// Return the mainregion of the client
		/// </summary>
		/// <returns>interface to mainregion</returns>
		public IMainRegion GetMainRegion()
		{
			// All region calls go to the first gui form only, and fail if that list is empty or
			// its first entry is not an IGuiForm.
			return (m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().GetMainRegion();
		}

		/// <summary>
		/// create a new navbarregion with the given id
		/// </summary>
		/// <param name="i_id">the unique identifier</param>
		/// <returns>interface to navbarregion</returns>
		public INavBarRegion CreateNavBarRegion(string i_id)
		{
			// The id is not used; the single existing navbar region of the first gui form is
			// returned.
			return (m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().GetNavBarRegion();
		}

		/// <summary>
		/// create a new tabbesregion with the given id
		/// </summary>
		/// <param name="i_id">the unique identifier</param>
		/// <returns>interface to tabsregion</returns>
		public ITabsRegion CreateTabsRegion(string i_id)
		{
			return (m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().CreateTabsRegion(i_id);
		}

		/// <summary>
		/// create a new mdiregion with the given id
		/// </summary>
		/// <param name="i_id">the unique identifier</param>
		/// <returns>interface to mdiregion</returns>
		public IMdiRegion CreateMdiRegion(string i_id)
		{
			return (m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().CreateMdiRegion(i_id);
		}

		/// <summary>
		/// create a new docregion
		/// </summary>
		/// <returns>interface to docregion</returns>
		public IDockRegion CreateDocRegion()
		{
			return (m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().CreateDocRegion();
		}

		/// <summary>
		/// remove a docregion
		/// </summary>
		/// <param name="i_region">the docregion to remove</param>
		public void RemoveDocRegion(IDockRegion i_region)
		{
			(m_framework.m_guiForms[0] as IGuiForm).GetRegionManager().RemoveDocRegion(i_region);
		}

		/// <summary>
		/// Freeze the main region. Call freeze before serious ui manupulation e.g. when populating a navigator.
		/// </summary>
		public void BeginUpdate()
		{
			(m_framework.m_guiForms[0] as IGuiForm).BeginUpdate();
		}

		/// <summary>
		/// Defreeze the main region. Call Unfreeze after serious ui manupulation e.g. when populating a navigator.
		/// </summary>
		public void EndUpdate()
		{
			(m_framework.m_guiForms[0] as IGuiForm).EndUpdate();
		}

		/// <summary>
		/// Return an panel with the saved settings from an xml element
		/// </summary>
		/// <param name="i_xmlElement">the xmlelement to read the settings from</param>
		internal IPanel GetPanel(XmlElement i_xmlElement)
		{
			// Without a "ref" attribute the id stays null and indexing the Hashtable with a null
			// key throws.
			string panelID=null;
			// check if it is a reference
			if (i_xmlElement.Attributes["ref"]!=null)
			{
				// get the id of the panel
				panelID = i_xmlElement.Attributes["ref"].Value;
				// An unknown reference only shows a message box and the method then returns null.
				if (m_PanelsMap[panelID]==null)
					MessageBox.Show("Error: The XML refer to a Panel \"" + panelID + "\" that is never get Created by the Module!" , "Loading Error");
			}
			return (IPanel)m_PanelsMap[panelID];
		}

		// define a delegate to answer this method a thread safe way
		private delegate IPanel Delegate_CreatePanel(IModule i_module, Control control, string i_id);
		/// <summary>
		/// Matches the public GetPanel overload so Invoke resolves the string version, not the XML
		/// one.
		/// </summary>
		private delegate IPanel Delegate_GetPanel(string i_id);
	}
}
