// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarItemLink): one place where
// an item is shown, in a bar, a sub menu, a container or a popup menu.
namespace DevExpress.XtraBars
{
	public class BarItemLink
	{
		private BarItem m_item;
		private bool m_beginGroup;
		internal BarItemLinkCollection m_owner;

		internal BarItemLink(BarItem i_item, BarItemLinkCollection i_owner)
		{
			m_item = i_item;
			m_owner = i_owner;
		}

		public BarItem Item { get { return m_item; } }

		/// <summary>Draws a separator before the item.</summary>
		public bool BeginGroup
		{
			get { return m_beginGroup; }
			set
			{
				m_beginGroup = value;
				if (m_owner != null)
					m_owner.OnChanged();
			}
		}
	}
}
