using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace valdelin.sm.Design
{
	/// <summary>
	/// Menu command service of the form designer: the designers register their commands here and
	/// the designer's toolbar invokes them by id.
	/// </summary>
	public class SMMenuCommandService : IMenuCommandService
	{
		private Hashtable				m_commands = new Hashtable();
		private DesignerVerbCollection	m_verbs = new DesignerVerbCollection();

		public SMMenuCommandService()
		{
		}

		public DesignerVerbCollection Verbs
		{
			get { return m_verbs; }
		}

		public void AddCommand(MenuCommand i_command)
		{
			m_commands[i_command.CommandID] = i_command;
		}

		public void RemoveCommand(MenuCommand i_command)
		{
			m_commands.Remove(i_command.CommandID);
		}

		public MenuCommand FindCommand(CommandID i_commandID)
		{
			return (MenuCommand)m_commands[i_commandID];
		}

		/// <summary>
		/// Invokes the registered command of that id; false if none is registered or it is
		/// disabled.
		/// </summary>
		public bool GlobalInvoke(CommandID i_commandID)
		{
			MenuCommand command = FindCommand(i_commandID);
			if (command == null || !command.Enabled)
				return false;
			command.Invoke();
			return true;
		}

		public void AddVerb(DesignerVerb i_verb)
		{
			m_verbs.Add(i_verb);
		}

		public void RemoveVerb(DesignerVerb i_verb)
		{
			m_verbs.Remove(i_verb);
		}

		/// <summary>
		/// Shows the designer verbs as a context menu at the screen position x, y.
		/// </summary>
		public void ShowContextMenu(CommandID i_menuID, int i_x, int i_y)
		{
			if (m_verbs.Count == 0)
				return;

			ContextMenu menu = new ContextMenu();
			foreach (DesignerVerb verb in m_verbs)
			{
				MenuItem item = new MenuItem(verb.Text, new EventHandler(onVerb));
				item.Tag = verb;
				item.Enabled = verb.Enabled;
				menu.MenuItems.Add(item);
			}
			Form form = Form.ActiveForm;
			if (form != null)
				menu.Show(form, form.PointToClient(new System.Drawing.Point(i_x, i_y)));
		}

		private void onVerb(object i_sender, EventArgs i_args)
		{
			((DesignerVerb)((MenuItem)i_sender).Tag).Invoke();
		}
	}
}
