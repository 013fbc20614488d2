using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// A button or menu item. A click shows the panels of its ActivatePanels list, hides the ones
	/// listed with show="0", and then calls the handler every module set with SetOnCommand.
	/// </summary>
	public class FWCommand : FWCommandBase, ICommand
	{
		internal const string XML_TAG_COMMAND = "Command";

		/// <summary>
		/// Handlers keyed by the setting module's id; setting again with the same id replaces the
		/// handler.
		/// </summary>
		private Hashtable m_onCommand = new Hashtable();
		private volatile object m_tag;
		private volatile bool m_checked = false;
		private volatile eCommandStyle m_style = eCommandStyle.BUTTON_STYLE;
		private volatile BarShortcut m_itemShortcut = null;
		/// <summary>
		/// Ids of the panels a click shows and hides, read from the command's ActivatePanels element.
		/// Both are null when the command has none.
		/// </summary>
		internal ArrayList m_activatePanels = null;
		internal ArrayList m_deactivatePanels = null;

		public FWCommand(GuiFrameworkForm i_framework, string i_id) : base(i_framework, i_id)
		{
		}

		public void SetOnCommand(Guid i_id, OnCommandEvent i_onCommand)
		{
			if (m_framework.InvokeRequired)
				m_framework.Invoke(new Delegate_SetOnCommand(SetOnCommand), new object[] { i_id, i_onCommand });
			else
				m_onCommand[i_id] = i_onCommand;
		}

		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		/// <summary>
		/// A Shortcut value, e.g. (uint)Shortcut.F1.
		/// </summary>
		public uint ItemShortcut
		{
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setItemShortcut(setItemShortcut), new object[] { value });
				else
				{
					m_itemShortcut = new BarShortcut((Shortcut)value);
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarItem)entry.Value).ItemShortcut = m_itemShortcut;
				}
			}
		}

		public bool Checked
		{
			get { return m_checked; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setChecked(setChecked), new object[] { value });
				else
				{
					m_checked = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarButtonItem)entry.Value).Down = value;
				}
			}
		}

		/// <summary>
		/// Check and radio commands are check buttons: a click toggles Checked.
		/// </summary>
		public eCommandStyle Style
		{
			get { return m_style; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setStyle(setStyle), new object[] { value });
				else
				{
					m_style = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarButtonItem)entry.Value).ButtonStyle = getButtonStyle();
				}
			}
		}

		/// <summary>
		/// Reads the ActivatePanels element of a Command element: each Panel child's ref is shown on
		/// a click, or hidden when its show attribute is "0".
		/// </summary>
		internal void LoadActivatePanels(XmlElement i_element)
		{
			m_activatePanels = null;
			m_deactivatePanels = null;
			for (XmlNode node = i_element.FirstChild; node != null; node = node.NextSibling)
				if (node.NodeType == XmlNodeType.Element && node.Name == "ActivatePanels")
				{
					m_activatePanels = new ArrayList();
					m_deactivatePanels = new ArrayList();
					for (XmlNode panelNode = node.FirstChild; panelNode != null; panelNode = panelNode.NextSibling)
						if (panelNode.NodeType == XmlNodeType.Element && panelNode.Name == FWPanel.XML_TAG_PANEL)
						{
							XmlElement panelElement = (XmlElement)panelNode;
							if (panelElement.GetAttribute("show") == "0")
								m_deactivatePanels.Add(panelElement.GetAttribute("ref"));
							else
								m_activatePanels.Add(panelElement.GetAttribute("ref"));
						}
				}
		}

		internal override BarItem getBarItem(BarManager i_barManager)
		{
			BarItem barItem = m_itemsMap[i_barManager] as BarItem;
			if (barItem == null)
			{
				barItem = new BarButtonItem();
				i_barManager.Items.Add(barItem);
				m_itemsMap[i_barManager] = barItem;
				barItem.ItemClick += new ItemClickEventHandler(OnItemClick);
				update(barItem);
			}
			return barItem;
		}

		internal override void update(BarItem i_barItem)
		{
			base.update(i_barItem);
			BarButtonItem button = (BarButtonItem)i_barItem;
			button.ButtonStyle = getButtonStyle();
			button.Down = m_checked;
			button.ItemShortcut = m_itemShortcut;
		}

		private BarButtonStyle getButtonStyle()
		{
			return m_style == eCommandStyle.BUTTON_STYLE ? BarButtonStyle.Default : BarButtonStyle.Check;
		}

		private void OnItemClick(object sender, ItemClickEventArgs e)
		{
			// A check button has already toggled; the other bar items of the command follow it.
			if (m_style != eCommandStyle.BUTTON_STYLE)
				Checked = ((BarButtonItem)e.Item).Down;

			if (m_activatePanels != null)
			{
				foreach (string panelId in m_activatePanels)
				{
					IPanel panel = m_framework.m_ViewManager.GetPanel(panelId);
					if (panel != null)
						panel.Show();
				}
				foreach (string panelId in m_deactivatePanels)
				{
					IPanel panel = m_framework.m_ViewManager.GetPanel(panelId);
					if (panel != null)
						panel.Hide();
				}
			}

			foreach (DictionaryEntry entry in new Hashtable(m_onCommand))
				((OnCommandEvent)entry.Value)(this);
		}

		private void setItemShortcut(uint i_shortcut) { ItemShortcut = i_shortcut; }
		private void setChecked(bool i_checked) { Checked = i_checked; }
		private void setStyle(eCommandStyle i_style) { Style = i_style; }

		private delegate void Delegate_SetOnCommand(Guid i_id, OnCommandEvent i_onCommand);
		private delegate void Delegate_setItemShortcut(uint i_shortcut);
		private delegate void Delegate_setChecked(bool i_checked);
		private delegate void Delegate_setStyle(eCommandStyle i_style);
	}
}
