/*
 * Hosts the selected port group's view inside a single panel added to the framework's main region.
 * It keeps one PortGroupView per group and swaps it in on selection. Views report new, changed and
 * selected elements back, which rebuilds the tree or updates the selection and command state.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using guiFramework.shared.framework;
using guiFramework.shared.module;
using valdelin.clcs;


namespace valdelin.sm
{
	internal class ViewContext
	{
		private StackManagerPlugin				m_plugin		= null;			// Owner
		
		private Panel							m_stackView		= null;	// The view displaying the selected stack

		private IPanel							m_fwView		= null;

		/// <summary>
		/// Views are created once per group and reused, so their event handlers are subscribed only
		/// at creation.
		/// </summary>
		private Hashtable						m_groupViews	= new Hashtable();
		
		private StackElementPlugin				m_selected		= null;

		internal ViewContext(StackManagerPlugin i_plugin)
		{
			m_plugin			=i_plugin;
			m_stackView			= new Panel();
			// An existing panel with this id is reused; otherwise a new one is created around
			// m_stackView.
			if ((m_fwView		= FWFactory.ViewManager.GetPanel("Framework.MainView.ViewContext")) == null)
			{
				m_fwView		= FWFactory.ViewManager.CreatePanel(m_plugin, m_stackView, "Framework.MainView.ViewContext");
			}
			FWFactory.ViewManager.GetMainRegion().AddChild(m_fwView, true);
		}

		internal Panel View
		{
			get{return m_stackView;}
		}

		internal StackElementPlugin Selected
		{
			get{return m_selected;}
		}

		internal bool ContainsFocus
		{
			get{return m_stackView.ContainsFocus;}
		}

		internal Control TopLevelControl
		{
			get{return m_stackView.TopLevelControl;}
		}

		internal void Select(PortGroup i_newGroup)
		{			
			PortGroupView	newView			= null;
			if (i_newGroup != null)
			{
				newView						= (PortGroupView)m_groupViews[i_newGroup];
				if (newView == null)
				{
					m_groupViews[i_newGroup]	= newView	= new PortGroupView(m_plugin, i_newGroup);
					newView.NotifyNewNode				+= new PortGroupView.NotifyNewNodeEventHandler(onNewNode);
					newView.NotifyNodeSelect			+= new PortGroupView.NotifyNodeSelectEventHandler(onSelectNode);
					newView.NotifyNodeChange			+= new PortGroupView.NotifyNodeChangeEventHandler(onChangeNode);
				}
			}

			PortGroupView	currentView		= null;
			// The panel holds at most one view, always at index 0, and CurrentView reads the same
			// slot.
			if (m_stackView.Controls.Count > 0)
				currentView					= (PortGroupView)m_stackView.Controls[0];
						
			// A null group removes the current view and leaves the panel empty. Reselecting the
			// group already shown changes nothing.
			if (!object.Equals(newView, currentView))
			{				
				if (currentView != null)
				{
					m_stackView.Controls.Remove(currentView);					
				}

				if (newView != null)
				{
					m_stackView.Controls.Add(newView);
				}
			}
		}

		internal void Select(PortGroup i_newGroup, StackElementPlugin i_stack)
		{
			Select(i_newGroup);
			PortGroupView curView = CurrentView;
			if (CurrentView != null)
			{
				// The element is selected only when a view is showing, which is not the case after
				// a null group.
				CurrentView.Select(i_stack);
				return;
			}
		}

		internal PortGroupView CurrentView
		{
			get
			{
				if (m_stackView.Controls.Count > 0)
					return (PortGroupView)m_stackView.Controls[0];

				return null;
			}
		}

		internal void RefreshView()
		{
			if (CurrentView != null)
			{
				CurrentView.RefreshView();
			}
		}

		internal void RebuildView(StackElementPlugin i_selected)
		{
			if (CurrentView != null)
			{
				CurrentView.RebuildView(i_selected);
			}
		}

		internal DataDrivenForm GetStackForm()
		{
			DataDrivenForm	form	= null;
			if (CurrentView != null)
			{
				form	= CurrentView.CurrentForm;
			}
			return form;
		}

		// Save all of the cached data on the current form.
		internal void Flush()
		{
			if (CurrentView != null)
			{
				CurrentView.SaveData();
			}
		}

		private void onNewNode(PortGroup group, StackElementPlugin node)
		{
            m_plugin.TreeContext.RefreshRoot();
		}

		private void onSelectNode(PortGroup group, StackElementPlugin node)
		{
			// Records the element chosen inside the view, exposed through Selected, then updates
			// the plugin's command UI.
			m_selected						= node;
			m_plugin.UpdateCommandUI();
		}

		private void onChangeNode(PortGroup group, StackElementPlugin node)
		{
			// Any element change rebuilds the whole tree so that names and structure match.
			m_plugin.TreeContext.RefreshRoot();
		}
	}
}
