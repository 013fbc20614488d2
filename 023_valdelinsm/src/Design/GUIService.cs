/*
 * Gives the form designer's components one owner window for their dialogs and message boxes, plus
 * a Styles table seeded with the owner's font and the system highlight color. Component editors
 * and tool windows are declined by returning false, and SetUIDirty does nothing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace valdelin.sm.Design
{
	/// <summary>
	/// UI service of the form designer: designers show their dialogs and messages through it,
	/// owned by the designer window.
	/// </summary>
	public class GUIService : IUIService
	{
		private Form		m_owner;
		private Hashtable	m_styles = new Hashtable();

		public GUIService(Form i_owner)
		{
			m_owner = i_owner;
			// DialogFont and HighlightColor are the standard IUIService style keys; the font is
			// the owner's font at construction, so later font changes on the owner are not seen
			// here.
			m_styles["DialogFont"] = i_owner.Font;
			m_styles["HighlightColor"] = SystemColors.Highlight;
		}

		public IDictionary Styles
		{
			get { return m_styles; }
		}

		public bool CanShowComponentEditor(object i_component)
		{
			return false;
		}

		public bool ShowComponentEditor(object i_component, IWin32Window i_parent)
		{
			return false;
		}

		public IWin32Window GetDialogOwnerWindow()
		{
			return m_owner;
		}

		public void SetUIDirty()
		{
		}

		public DialogResult ShowDialog(Form i_form)
		{
			// Passing the owner makes the dialog modal over the designer window.
			return i_form.ShowDialog(m_owner);
		}

		public void ShowError(string i_message)
		{
			// The owner's title is used as the caption, so errors appear under the designer
			// window's name.
			MessageBox.Show(m_owner, i_message, m_owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowError(Exception i_ex)
		{
			ShowError(i_ex.Message);
		}

		public void ShowError(Exception i_ex, string i_message)
		{
			// The caller's message comes first and the exception text follows on its own line.
			ShowError(i_message + "\n" + i_ex.Message);
		}

		public void ShowMessage(string i_message)
		{
			ShowMessage(i_message, m_owner.Text);
		}

		public void ShowMessage(string i_message, string i_caption)
		{
			MessageBox.Show(m_owner, i_message, i_caption);
		}

		public DialogResult ShowMessage(string i_message, string i_caption, MessageBoxButtons i_buttons)
		{
			return MessageBox.Show(m_owner, i_message, i_caption, i_buttons);
		}

		public bool ShowToolWindow(Guid i_toolWindow)
		{
			return false;
		}
	}
}
