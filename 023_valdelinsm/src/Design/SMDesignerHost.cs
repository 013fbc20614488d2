/*
 * Keeps the designed components as a list of sites in adding order, a component-to-designer table,
 * a selection list whose first entry is the primary selection, and a stack of open transactions.
 * Add sites a component, names it, creates its designer and registers a control with the form;
 * Remove undoes this and drops it from the selection. A rename goes through the site's Name
 * setter, which calls OnRename to validate before changing its name and OnRenamed to pass the
 * change on afterwards. The constructor registers the host as every service interface it
 * implements, and GetService reads from that same container.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace valdelin.sm.Design
{
	/// <summary>
	/// Designer host of the form designer: it holds the designed components with their sites and
	/// designers, and serves the component change, selection, extender and type descriptor filter
	/// services. The DataDrivenForm being designed (m_form) is told of added, renamed and removed
	/// controls.
	/// </summary>
	public class SMDesignerHost : IDesignerHost, IContainer, IComponentChangeService, ISelectionService,
		IExtenderProviderService, IExtenderListService, ITypeDescriptorFilterService
	{
		/// <summary>
		/// Set from outside after construction; while it is null, adds, renames and removes reach
		/// no form.
		/// </summary>
		internal DataDrivenForm		m_form = null;

		private IServiceContainer	m_serviceContainer;
		/// <summary>
		/// Adding order is kept; findSite, Components and RehashComponents all walk this list.
		/// </summary>
		private ArrayList			m_sites = new ArrayList();
		private Hashtable			m_designers = new Hashtable();
		private IComponent			m_rootComponent = null;
		private ArrayList			m_selection = new ArrayList();
		private ArrayList			m_extenderProviders = new ArrayList();
		/// <summary>
		/// The top entry gives TransactionDescription, and InTransaction is true while the stack is
		/// not empty.
		/// </summary>
		private Stack				m_transactions = new Stack();

		public SMDesignerHost(IServiceContainer i_serviceContainer)
		{
			m_serviceContainer = i_serviceContainer;
			// Anything asking the container for one of these designer services gets this host.
			m_serviceContainer.AddService(typeof(IDesignerHost), this);
			m_serviceContainer.AddService(typeof(IContainer), this);
			m_serviceContainer.AddService(typeof(IComponentChangeService), this);
			m_serviceContainer.AddService(typeof(ISelectionService), this);
			m_serviceContainer.AddService(typeof(IExtenderProviderService), this);
			m_serviceContainer.AddService(typeof(IExtenderListService), this);
			m_serviceContainer.AddService(typeof(ITypeDescriptorFilterService), this);
		}

		/// <summary>
		/// Deserialization sets the controls' names after they were sited under generated names:
		/// the sites take the control names again, made unique, and the form's control map follows.
		/// </summary>
		public void RehashComponents()
		{
			foreach (SMDesignSite site in m_sites)
			{
				Control control = site.Component as Control;
				// Skips sites of non-controls, controls without a name, and sites already named
				// exactly like their control; this compare is case-sensitive, unlike findSite.
				if (control == null || control.Name.Length == 0 || control.Name == site.Name)
					continue;
				// SetName bypasses OnRename and OnRenamed, so no validation or rename event
				// happens. Example: control "Button1" on site "button1" keeps "Button1", because
				// findSite finds this same site and uniqueName stops at once.
				site.SetName(uniqueName(control.Name, site));
				// The possibly suffixed name is written back so control and site agree.
				control.Name = site.Name;
			}
		}

		private string uniqueName(string i_name, SMDesignSite i_site)
		{
			string name = i_name;
			// Example: with "label" and "label1" taken by other sites, "Label" tries "Label", then
			// "Label1", then returns "Label2", since findSite ignores case.
			for (int id = 1; findSite(name) != null && findSite(name) != i_site; ++id)
			{
				name = i_name + id;
			}
			return name;
		}

		private SMDesignSite findSite(string i_name)
		{
			foreach (SMDesignSite site in m_sites)
			{
				// Names compare case-insensitively, so "button1" and "Button1" count as the same
				// name throughout the host.
				if (String.Compare(site.Name, i_name, true) == 0)
					return site;
			}
			return null;
		}

		internal void OnRename(SMDesignSite i_site, string i_oldName, string i_newName)
		{
			INameCreationService nameService = (INameCreationService)GetService(typeof(INameCreationService));
			// ValidateName reports a bad name by throwing; that exception, like the duplicate
			// check below, leaves the site's Name setter before the site's name changes.
			if (nameService != null)
				nameService.ValidateName(i_newName);
			SMDesignSite other = findSite(i_newName);
			// A site may change the casing of its own name, because findSite then returns the site
			// itself.
			if (other != null && other != i_site)
				throw new ArgumentException("Duplicate name: " + i_newName);
		}

		internal void OnRenamed(SMDesignSite i_site, string i_oldName, string i_newName)
		{
			Control control = i_site.Component as Control;
			if (control != null)
			{
				// The site already holds the new name when the control is renamed; the form then
				// gets both the old and the new name.
				control.Name = i_newName;
				if (m_form != null)
					m_form.OnChangeName(control, i_oldName, i_newName);
			}
			if (ComponentRename != null)
				ComponentRename(this, new ComponentRenameEventArgs(i_site.Component, i_oldName, i_newName));
		}

		#region IServiceContainer

		public object GetService(Type i_serviceType)
		{
			return m_serviceContainer.GetService(i_serviceType);
		}

		public void AddService(Type i_serviceType, object i_serviceInstance)
		{
			m_serviceContainer.AddService(i_serviceType, i_serviceInstance);
		}

		public void AddService(Type i_serviceType, object i_serviceInstance, bool i_promote)
		{
			m_serviceContainer.AddService(i_serviceType, i_serviceInstance, i_promote);
		}

		public void AddService(Type i_serviceType, ServiceCreatorCallback i_callback)
		{
			m_serviceContainer.AddService(i_serviceType, i_callback);
		}

		public void AddService(Type i_serviceType, ServiceCreatorCallback i_callback, bool i_promote)
		{
			m_serviceContainer.AddService(i_serviceType, i_callback, i_promote);
		}

		public void RemoveService(Type i_serviceType)
		{
			m_serviceContainer.RemoveService(i_serviceType);
		}

		public void RemoveService(Type i_serviceType, bool i_promote)
		{
			m_serviceContainer.RemoveService(i_serviceType, i_promote);
		}

		#endregion

		#region IContainer

		public ComponentCollection Components
		{
			get
			{
				// Builds a new snapshot on each call, so later adds and removes do not show in a
				// collection already returned.
				IComponent[] components = new IComponent[m_sites.Count];
				for (int i = 0; i < m_sites.Count; ++i)
					components[i] = ((SMDesignSite)m_sites[i]).Component;
				return new ComponentCollection(components);
			}
		}

		public void Add(IComponent i_component)
		{
			Add(i_component, null);
		}

		/// <summary>
		/// Sites the component and creates its designer; the first component added is the root and
		/// gets a root designer.
		/// </summary>
		public void Add(IComponent i_component, string i_name)
		{
			// Re-adding a component already sited in this host does nothing; one sited in another
			// container is sited here again.
			if (i_component.Site != null && i_component.Site.Container == this)
				return;

			if (i_name == null || i_name.Length == 0)
			{
				INameCreationService nameService = (INameCreationService)GetService(typeof(INameCreationService));
				// Without a name creation service the type name is used, e.g. "Button"; a second
				// Button added this way then fails the duplicate check below.
				i_name = nameService != null ? nameService.CreateName(this, i_component.GetType()) : i_component.GetType().Name;
			}
			// The case-insensitive duplicate check runs before any event or change, so a rejected
			// add leaves the host as it was.
			if (findSite(i_name) != null)
				throw new ArgumentException("Duplicate name: " + i_name);

			if (ComponentAdding != null)
				ComponentAdding(this, new ComponentEventArgs(i_component));

			SMDesignSite site = new SMDesignSite(this, i_component, i_name);
			m_sites.Add(site);
			i_component.Site = site;

			Control control = i_component as Control;
			// Only a control with an empty name takes the site name; a named control keeps its
			// own, which RehashComponents can later align.
			if (control != null && control.Name.Length == 0)
				control.Name = i_name;

			IDesigner designer;
			// The first component added becomes the root whatever its type; Remove never clears
			// m_rootComponent, so no later add becomes the root.
			if (m_rootComponent == null)
			{
				m_rootComponent = i_component;
				designer = TypeDescriptor.CreateDesigner(i_component, typeof(IRootDesigner));
			}
			else
			{
				designer = TypeDescriptor.CreateDesigner(i_component, typeof(IDesigner));
				// Mono's System.Design lacks the designers some controls name (LabelDesigner,
				// ButtonBaseDesigner ...); without one a click on the control selects nothing.
				if (designer == null && control != null)
					designer = new System.Windows.Forms.Design.ControlDesigner();
			}
			if (designer != null)
			{
				// Stored before Initialize, so GetDesigner already returns this designer while it
				// sets itself up.
				m_designers[i_component] = designer;
				designer.Initialize(i_component);
				// Mono's ControlDesigner does not take the mouse of a control's inner controls (an
				// editor's text box); disabled, they leave their clicks to the designed control.
				if (control != null)
					foreach (Control inner in control.Controls)
						inner.Enabled = false;
			}

			// The cache key is the control's own name, which is the site name only when the
			// control had none before.
			if (control != null && m_form != null)
				m_form.AddToCache(control.Name, control);

			if (ComponentAdded != null)
				ComponentAdded(this, new ComponentEventArgs(i_component));
		}

		public void Remove(IComponent i_component)
		{
			SMDesignSite site = i_component.Site as SMDesignSite;
			if (site == null || !m_sites.Contains(site))
				return;

			if (ComponentRemoving != null)
				ComponentRemoving(this, new ComponentEventArgs(i_component));

			// The form hears of the removal while the component is still sited and its designer is
			// still alive.
			if (m_form != null && i_component is Control)
				m_form.OnRemoveComponent(i_component);

			IDesigner designer = (IDesigner)m_designers[i_component];
			if (designer != null)
			{
				m_designers.Remove(i_component);
				designer.Dispose();
			}
			if (m_selection.Contains(i_component))
			{
				// The copy is needed because Replace clears m_selection; going through
				// SetSelectedComponents also raises the selection events.
				ArrayList selection = new ArrayList(m_selection);
				selection.Remove(i_component);
				SetSelectedComponents(selection, SelectionTypes.Replace);
			}
			m_sites.Remove(site);
			// Clearing Site detaches the component, so a later Add sites it again.
			i_component.Site = null;

			if (ComponentRemoved != null)
				ComponentRemoved(this, new ComponentEventArgs(i_component));
		}

		public void Dispose()
		{
			// Only designers are disposed and the lists cleared; components are not disposed and
			// the form is not told.
			foreach (IDesigner designer in m_designers.Values)
				designer.Dispose();
			m_designers.Clear();
			m_sites.Clear();
		}

		#endregion

		#region IDesignerHost

		public IContainer Container
		{
			get { return this; }
		}

		public bool InTransaction
		{
			get { return m_transactions.Count > 0; }
		}

		public bool Loading
		{
			// Always false, so designers never see the host as loading.
			get { return false; }
		}

		public IComponent RootComponent
		{
			get { return m_rootComponent; }
		}

		public string RootComponentClassName
		{
			get { return m_rootComponent == null ? String.Empty : m_rootComponent.GetType().FullName; }
		}

		public string TransactionDescription
		{
			get { return m_transactions.Count > 0 ? ((DesignerTransaction)m_transactions.Peek()).Description : String.Empty; }
		}

		public event EventHandler Activated;
		public event EventHandler Deactivated;
		public event EventHandler LoadComplete;
		public event DesignerTransactionCloseEventHandler TransactionClosed;
		public event DesignerTransactionCloseEventHandler TransactionClosing;
		public event EventHandler TransactionOpened;
		public event EventHandler TransactionOpening;

		/// <summary>
		/// Shows the root component selected and tells the designers that the document is active.
		/// </summary>
		public void Activate()
		{
			// Replace clears any earlier selection, leaving the root as the only selected
			// component.
			if (m_rootComponent != null)
				SetSelectedComponents(new object[] { m_rootComponent }, SelectionTypes.Replace);
			if (Activated != null)
				Activated(this, EventArgs.Empty);
		}

		public IComponent CreateComponent(Type i_componentClass)
		{
			return CreateComponent(i_componentClass, null);
		}

		public IComponent CreateComponent(Type i_componentClass, string i_name)
		{
			// Needs a public parameterless constructor; naming, siting and designer creation then
			// follow Add.
			IComponent component = (IComponent)Activator.CreateInstance(i_componentClass);
			Add(component, i_name);
			return component;
		}

		public DesignerTransaction CreateTransaction()
		{
			return CreateTransaction(String.Empty);
		}

		public DesignerTransaction CreateTransaction(string i_description)
		{
			if (TransactionOpening != null)
				TransactionOpening(this, EventArgs.Empty);
			DesignerTransaction transaction = new SMDesignerTransaction(this, i_description);
			m_transactions.Push(transaction);
			if (TransactionOpened != null)
				TransactionOpened(this, EventArgs.Empty);
			return transaction;
		}

		private void closeTransaction(DesignerTransaction i_transaction, bool i_commit)
		{
			// Counted before the pop, so the close events report last as true for the outermost
			// transaction.
			bool last = m_transactions.Count == 1;
			if (TransactionClosing != null)
				TransactionClosing(this, new DesignerTransactionCloseEventArgs(i_commit, last));
			if (m_transactions.Count > 0)
				m_transactions.Pop();
			if (TransactionClosed != null)
				TransactionClosed(this, new DesignerTransactionCloseEventArgs(i_commit, last));
		}

		public void DestroyComponent(IComponent i_component)
		{
			Remove(i_component);
			// Removed before disposal, so its designer and selection entry are gone before the
			// component is disposed.
			i_component.Dispose();
		}

		public IDesigner GetDesigner(IComponent i_component)
		{
			return (IDesigner)m_designers[i_component];
		}

		public Type GetType(string i_typeName)
		{
			// Delegates to XmlSerializeContext, so the designer resolves type names the same way
			// that class does.
			return XmlSerializeContext.ResolveType(i_typeName);
		}

		/// <summary>
		/// A transaction of the host; only its nesting is kept, changes are not undone.
		/// </summary>
		private class SMDesignerTransaction : DesignerTransaction
		{
			private SMDesignerHost m_host;

			public SMDesignerTransaction(SMDesignerHost i_host, string i_description)
				: base(i_description)
			{
				m_host = i_host;
			}

			protected override void OnCancel()
			{
				// Cancel and commit both close through the host, differing only in the commit flag
				// the close events carry.
				m_host.closeTransaction(this, false);
			}

			protected override void OnCommit()
			{
				m_host.closeTransaction(this, true);
			}
		}

		#endregion

		#region IComponentChangeService

		public event ComponentEventHandler ComponentAdded;
		public event ComponentEventHandler ComponentAdding;
		public event ComponentChangedEventHandler ComponentChanged;
		public event ComponentChangingEventHandler ComponentChanging;
		public event ComponentEventHandler ComponentRemoved;
		public event ComponentEventHandler ComponentRemoving;
		public event ComponentRenameEventHandler ComponentRename;

		public void OnComponentChanged(object i_component, MemberDescriptor i_member, object i_oldValue, object i_newValue)
		{
			// The host only relays this event; it is raised when a designer or editor calls this
			// method.
			if (ComponentChanged != null)
				ComponentChanged(this, new ComponentChangedEventArgs(i_component, i_member, i_oldValue, i_newValue));
		}

		public void OnComponentChanging(object i_component, MemberDescriptor i_member)
		{
			if (ComponentChanging != null)
				ComponentChanging(this, new ComponentChangingEventArgs(i_component, i_member));
		}

		#endregion

		#region ISelectionService

		public event EventHandler SelectionChanged;
		public event EventHandler SelectionChanging;

		public object PrimarySelection
		{
			// Index 0 is primary because SetSelectedComponents inserts the components it adds at
			// the front.
			get { return m_selection.Count > 0 ? m_selection[0] : null; }
		}

		public int SelectionCount
		{
			get { return m_selection.Count; }
		}

		public bool GetComponentSelected(object i_component)
		{
			return m_selection.Contains(i_component);
		}

		public ICollection GetSelectedComponents()
		{
			// Returns a copy, so callers may hold it while the selection changes.
			return m_selection.ToArray();
		}

		public void SetSelectedComponents(ICollection i_components)
		{
			SetSelectedComponents(i_components, SelectionTypes.Auto);
		}

		/// <summary>
		/// Auto replaces the selection unless Ctrl or Shift is held, which toggles the components
		/// instead; the first component given becomes the primary selection.
		/// </summary>
		public void SetSelectedComponents(ICollection i_components, SelectionTypes i_selectionType)
		{
			if (i_components == null)
				i_components = new object[0];

			// Auto and Normal are resolved from the keys held at call time: Ctrl or Shift makes
			// Toggle, otherwise Replace.
			if ((i_selectionType & (SelectionTypes.Auto | SelectionTypes.Normal)) != 0)
			{
				bool modified = (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != 0;
				i_selectionType = modified ? SelectionTypes.Toggle : SelectionTypes.Replace;
			}

			if (SelectionChanging != null)
				SelectionChanging(this, EventArgs.Empty);

			// Only Replace clears first; Add, Toggle and Remove build on the current selection.
			if ((i_selectionType & SelectionTypes.Replace) != 0)
				m_selection.Clear();

			ArrayList added = new ArrayList();
			foreach (object component in i_components)
			{
				if (component == null)
					continue;
				// Each component is taken out first so it is never listed twice, then goes back
				// unless the type is Remove, or Toggle and it was selected. Example: selection [A,
				// B], Toggle with [B, C] gives [C, A].
				bool selected = m_selection.Contains(component);
				m_selection.Remove(component);
				if ((i_selectionType & SelectionTypes.Remove) == 0
					&& ((i_selectionType & SelectionTypes.Toggle) == 0 || !selected))
				{
					added.Add(component);
				}
			}
			// Inserting at the front keeps the given order, so the first component added becomes
			// primary.
			m_selection.InsertRange(0, added);

			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		#endregion

		#region IExtenderProviderService / IExtenderListService

		public void AddExtenderProvider(IExtenderProvider i_provider)
		{
			// A provider is listed once however often it is added.
			if (!m_extenderProviders.Contains(i_provider))
				m_extenderProviders.Add(i_provider);
		}

		public void RemoveExtenderProvider(IExtenderProvider i_provider)
		{
			m_extenderProviders.Remove(i_provider);
		}

		public IExtenderProvider[] GetExtenderProviders()
		{
			return (IExtenderProvider[])m_extenderProviders.ToArray(typeof(IExtenderProvider));
		}

		#endregion

		#region ITypeDescriptorFilterService

		/// <summary>
		/// In design mode the component's designer filters its properties, e.g. adds the Locked
		/// property the designers read; only a filtered result is cached. Attributes and events
		/// stay as they are.
		/// </summary>
		public bool FilterProperties(IComponent i_component, IDictionary i_properties)
		{
			// Needs a sited component; outside design mode, or when the designer is not an
			// IDesignerFilter, the dictionary is left untouched and false is returned.
			IDesignerFilter filter = i_component.Site.DesignMode ? GetDesigner(i_component) as IDesignerFilter : null;
			if (filter != null)
			{
				filter.PreFilterProperties(i_properties);
				filter.PostFilterProperties(i_properties);
			}
			return filter != null;
		}

		public bool FilterAttributes(IComponent i_component, IDictionary i_attributes)
		{
			// Returns true without changes, so the unmodified attributes and events may be cached.
			return true;
		}

		public bool FilterEvents(IComponent i_component, IDictionary i_events)
		{
			return true;
		}

		#endregion
	}
}
