/*
 * A text-edit repository item that drops typed characters missing from FilterMask by marking the
 * KeyPress as handled.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace valdelin.sm
{
	internal class RepositoryItemFilterEdit : RepositoryItemTextEdit
	{
		private const int	kFirstASCIIChar		=	32;
		private string		m_FilterMask;

		public RepositoryItemFilterEdit()
		{
			m_FilterMask		=	string.Empty;
			KeyPress			+=new KeyPressEventHandler(OnKeyPress);
		}

		public	string	FilterMask
		{
			get { return m_FilterMask; }
			set { m_FilterMask = value; }
		}

		/// <summary>
		/// Codes below 32, such as backspace, always pass, and an empty mask passes every key; with
		/// mask "0123456789" the key 'a' returns false.
		/// </summary>
		protected virtual bool IsValidChar(int Key)
		{
			// accept first 32 chars automatically.
			if (Key < kFirstASCIIChar)
			{
				return true;
			}

			if (m_FilterMask.Length == 0)
			{
				return true;
			}

			int found = m_FilterMask.IndexOf((char) Key);
			return (found >= 0);
		}

		/// <summary>
		/// KeyPress eventhandler
		/// </summary>
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (IsValidChar(e.KeyChar))
				return;

			e.Handled = true;				
		}
	}
}
