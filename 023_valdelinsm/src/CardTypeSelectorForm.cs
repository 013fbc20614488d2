using System;
using System.Collections;
using System.Windows.Forms;

using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Card part of a hardware element's form: a list of the card types the element's card can be,
	/// and below it the data driven form of the card. Choosing another type gives the element a
	/// new card of that type.
	/// </summary>
	public class CardTypeSelectorForm : System.Windows.Forms.Panel
	{
		private ComboBox			m_cardType;
		private DataDrivenForm		m_cardForm = null;
		private HardwarePlugin		m_hardware = null;
		/// <summary>
		/// Set while SetData selects the current card type, so that no new card is made.
		/// </summary>
		private bool				m_ignoreSelection = false;

		public CardTypeSelectorForm(CachingProxyWrapper dataWrapper)
		{
			m_cardType = new ComboBox();
			m_cardType.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cardType.Dock = DockStyle.Top;
			foreach (Type type in typeof(CardPlugin).Assembly.GetTypes())
			{
				if (type.IsSubclassOf(typeof(CardPlugin)) && !type.IsAbstract)
				{
					m_cardType.Items.Add(type.Name);
				}
			}
			m_cardType.SelectedIndexChanged += new EventHandler(onCardTypeChanged);
			Controls.Add(m_cardType);
		}

		public void PushData()
		{
			if (m_cardForm != null)
				m_cardForm.PushData();
		}

		public void SaveData()
		{
			if (m_cardForm != null)
				m_cardForm.SaveData();
		}

		public void RefreshData()
		{
			if (m_cardForm != null)
				m_cardForm.RefreshData();
		}

		public void SetData(ClientObjectBase node, bool refreshControls)
		{
			m_hardware = node as HardwarePlugin;
			CardPlugin card = (m_hardware != null) ? m_hardware.card : null;

			m_ignoreSelection = true;
			m_cardType.SelectedItem = (card != null) ? card.GetType().Name : null;
			m_ignoreSelection = false;
			m_cardType.Enabled = m_hardware != null;

			showCard(card);
		}

		private void showCard(CardPlugin i_card)
		{
			if (m_cardForm != null)
			{
				Controls.Remove(m_cardForm);
				m_cardForm.Dispose();
				m_cardForm = null;
			}
			if (i_card == null)
				return;

			m_cardForm = new DataDrivenForm(i_card);
			m_cardForm.Dock = DockStyle.Fill;
			Controls.Add(m_cardForm);
			m_cardForm.BringToFront();
			m_cardForm.LoadForm();
		}

		private void onCardTypeChanged(object i_sender, EventArgs i_args)
		{
			if (m_ignoreSelection || m_hardware == null || m_cardType.SelectedItem == null)
				return;

			Type type = typeof(CardPlugin).Assembly.GetType(typeof(CardPlugin).Namespace + "." + m_cardType.SelectedItem);
			CardPlugin card = (CardPlugin)m_hardware._Context.CreateNewObject(type);
			m_hardware.card = card;
			CachingProxy.SetGlobalModified();
			showCard(card);
		}
	}
}
