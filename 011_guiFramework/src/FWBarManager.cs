/*
 * Implements the shared command-manager interface for the framework form. Typed commands are
 * created lazily and kept in one table keyed by id, so asking twice for the same id returns the
 * same object. Containers, groups, popups and the menu, tool and status bars are forwarded to the
 * command manager of the first GuiForm in m_framework.m_guiForms. Methods that touch the table
 * first check InvokeRequired and, when needed, re-enter themselves on the form's UI thread through
 * Control.Invoke, blocking until the result comes back. The internal Load methods get a command
 * through those same Create methods and then apply attributes read from an XML element.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;

namespace guiFramework
{
	public class FWBarManager : shared.framework.ICommandManager
	{
	  ///////////////////////////////////////////////////////////////////////////
	  // DATAMEMBERS
   	  ///////////////////////////////////////////////////////////////////////////
		private GuiFrameworkForm								m_framework;
		/// <summary>
		/// Maps each command id to its single command object, whatever its kind, and is only read
		/// or written on the UI thread because every method that touches it marshals there first.
		/// All kinds share one id namespace, so asking for an id under a different kind than it was
		/// created with fails the cast with InvalidCastException.
		/// </summary>
		private	System.Collections.Hashtable					m_CommandMap			= new System.Collections.Hashtable();
	    /// <summary>
	    /// Only stored and returned here; it is volatile so that a write from one thread is seen by
	    /// reads on others without marshalling to the UI thread.
	    /// </summary>
	    private volatile bool                                   m_autoHideToolbars      = false;
	  ///////////////////////////////////////////////////////////////////////////
	  // CONSTRUCTOR
   	  ///////////////////////////////////////////////////////////////////////////
		public	FWBarManager(GuiFrameworkForm i_framework)
		{
			m_framework	=	i_framework;
		}

	  ///////////////////////////////////////////////////////////////////////////
	  // ICommandManager
   	  ///////////////////////////////////////////////////////////////////////////
		public guiFramework.shared.framework.ICommandContainer CreateCommandContainer(string i_id)
		{
			// Requires m_framework.m_guiForms to be non-empty with a GuiForm as its first entry,
			// otherwise the as-cast yields null and this throws NullReferenceException; unlike the
			// Create methods below, no UI-thread marshalling is done here.
			return (m_framework.m_guiForms[0] as GuiForm).GetFormCommandManager().CreateCommandContainer(i_id);
		}

		public guiFramework.shared.framework.ICommandGroup CreateCommandGroup(string i_id)
		{
			return (m_framework.m_guiForms[0] as GuiForm).GetFormCommandManager().CreateCommandGroup(i_id);
		}

		public guiFramework.shared.framework.ICommand CreateCommand(string i_Id)
		{
			// On a worker thread, Invoke runs this same method on the UI thread and blocks, and
			// the boxed result is cast back to the interface.
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommand)m_framework.Invoke(new Delegate_CreateCommand(CreateCommand), new object[]{i_Id});

			// Hashtable returns null for an unknown key, which selects the create branch, while a
			// null id throws ArgumentNullException; for example, CreateCommand("Save") called
			// twice yields one FWCommand, and the second call just reads it back.
			FWCommand command = (FWCommand)m_CommandMap[i_Id];
			if(command == null)
			{
				command = new FWCommand(m_framework, i_Id);
				m_CommandMap[i_Id] = command;
			}
			return command;
		}

		public guiFramework.shared.framework.ICommandEdit CreateCommandEdit(string i_Id)
		{
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommandEdit)m_framework.Invoke(new Delegate_CreateCommandEdit(CreateCommandEdit), new object[]{i_Id});

			FWCommandEdit command = (FWCommandEdit)m_CommandMap[i_Id];
			if(command == null)
			{
				command = new FWCommandEdit(m_framework, i_Id);
				m_CommandMap[i_Id] = command;
			}
			return command;
		}

		public guiFramework.shared.framework.ICommandCombo CreateCommandCombo(string i_id)
		{
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommandCombo)m_framework.Invoke(new Delegate_CreateCommandCombo(CreateCommandCombo), new object[]{i_id});

			FWCommandCombo	combo	= (FWCommandCombo)m_CommandMap[i_id];
			if(combo == null)
			{
				combo = new FWCommandCombo(m_framework, i_id);
				m_CommandMap[i_id] = combo;
			}
			return combo;
		}

		public guiFramework.shared.framework.ICommandProgressBar CreateCommandProgressBar(string i_id)
		{
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommandProgressBar)m_framework.Invoke(new Delegate_CreateCommandProgressBar(CreateCommandProgressBar), new object[]{i_id});

			FWCommandProgressBar	progress	=	(FWCommandProgressBar)m_CommandMap[i_id];
			if(progress == null)
			{
				progress	=	new FWCommandProgressBar(m_framework, i_id);
				m_CommandMap[i_id]	=	progress;
			}
			return progress;
		}

		public guiFramework.shared.framework.ICommandStatic CreateCommandStatic(string i_id)
		{
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommandStatic)m_framework.Invoke(new Delegate_CreateCommandStatic(CreateCommandStatic), new object[]{i_id});

			FWCommandStatic static_ = (FWCommandStatic)m_CommandMap[i_id];
			if(static_ == null)
			{
				static_ = new FWCommandStatic(m_framework, i_id);
				m_CommandMap[i_id] = static_;
			}
			return static_;
		}

		public guiFramework.shared.framework.ICommandBase	GetCommandBase(string i_id)
		{
			if(m_framework.InvokeRequired)
				return (guiFramework.shared.framework.ICommandBase)m_framework.Invoke(new Delegate_GetCommandBase(GetCommandBase), new object[]{i_id});

			// Returns null for an unknown id rather than creating anything.
			return (guiFramework.shared.framework.ICommandBase)m_CommandMap[i_id];
		}

		public guiFramework.shared.framework.ICommandBar GetMenuBar()
		{
			return (m_framework.m_guiForms[0] as GuiForm).GetFormCommandManager().GetMenuBar();
		}

		public string[] GetCommandIds()
		{
			if(m_framework.InvokeRequired)
				return (string[])m_framework.Invoke(new Delegate_GetCommandIds(GetCommandIds), new object[]{});

			// Sizing the array from Count before copying is consistent because the table is only
			// touched on this thread; the order follows Hashtable enumeration, not creation order.
			string[] ids	=	new string[m_CommandMap.Count];
			int i=0;
			foreach(string id in m_CommandMap.Keys)
				ids[i++] = id;
			return ids;
		}
		public guiFramework.shared.framework.ICommandBar GetToolBar(string i_Category)
		{
			GuiForm	form	=	m_framework.m_guiForms[0] as GuiForm;
			return	form.GetFormCommandManager().GetToolBar(i_Category);
		}

		public bool AutoHideToolbars
		{
	        get
	        {
		        return m_autoHideToolbars;		                
	        }
	        set
	        {
		        m_autoHideToolbars = value;
	        }
		}
		public guiFramework.shared.framework.ICommandPopup	CreateCommandPopup()
		{
			GuiForm	form	=	m_framework.m_guiForms[0] as GuiForm;
			return form.GetFormCommandManager().CreateCommandPopup();
		}

		public guiFramework.shared.framework.ICommandBar GetStatusBar()
		{
			return (m_framework.m_guiForms[0] as GuiForm).GetFormCommandManager().GetStatusBar();
		}

		internal guiFramework.shared.framework.ICommandBase LoadCommandStatic(string refer, XmlElement i_element)
		{
			// Going through CreateCommandStatic means an existing command with this id is
			// reconfigured rather than replaced, and calls from other threads are marshalled.
			FWCommandStatic	cmd	=	(FWCommandStatic)CreateCommandStatic(refer);
            if(i_element.Attributes["autoSize"]!=null)
            {
                string	autoSize	=	i_element.Attributes["autoSize"].Value;
                // The comparison is case-sensitive, so any other value, such as "spring", leaves
                // AutoSize as it was.
                if(autoSize=="None")
                    cmd.AutoSize	=	guiFramework.shared.framework.eAutoSize.eNone;
                else if(autoSize=="Content")
                    cmd.AutoSize	=	guiFramework.shared.framework.eAutoSize.eContent;
                else if(autoSize=="Spring")
                    cmd.AutoSize	=	guiFramework.shared.framework.eAutoSize.eSpring;
            }
			// Convert.ToInt32 throws FormatException for non-numeric text; for example,
			// width="150" sets Width to 150 and resizes every bar item already created for this
			// command.
			if(i_element.Attributes["width"]!=null)
				cmd.Width	=	System.Convert.ToInt32(i_element.Attributes["width"].Value);
			return cmd;
		}

		internal guiFramework.shared.framework.ICommandProgressBar LoadCommandProgressBar(string refer, XmlElement i_element)
		{
			FWCommandProgressBar	cmd	=	(FWCommandProgressBar)CreateCommandProgressBar(refer);
			if(i_element.Attributes["width"]!=null)
				cmd.Width	=	System.Convert.ToInt32(i_element.Attributes["width"].Value);
			// Minimum is applied before maximum, each only when its attribute is present, so an
			// absent attribute keeps the current bound.
			if(i_element.Attributes["minimum"]!=null)
				cmd.Minimum	=	System.Convert.ToInt32(i_element.Attributes["minimum"].Value);
			if(i_element.Attributes["maximum"]!=null)
				cmd.Maximum	=	System.Convert.ToInt32(i_element.Attributes["maximum"].Value);
			return cmd;
		}

		/// <summary>
		/// These delegates match the public methods so that each one can pass itself to
		/// Control.Invoke.
		/// </summary>
		delegate guiFramework.shared.framework.ICommand Delegate_CreateCommand(string i_Id);
		delegate guiFramework.shared.framework.ICommandEdit Delegate_CreateCommandEdit(string i_Id);
		delegate guiFramework.shared.framework.ICommandCombo Delegate_CreateCommandCombo(string i_id);
		delegate guiFramework.shared.framework.ICommandProgressBar Delegate_CreateCommandProgressBar(string i_id);
		delegate guiFramework.shared.framework.ICommandStatic Delegate_CreateCommandStatic(string i_id);
		delegate guiFramework.shared.framework.ICommandBase	Delegate_GetCommandBase(string i_id);
		delegate string[] Delegate_GetCommandIds();
	}
}
