// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls): the buttons of a
// button editor.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft }

	public class EditorButton
	{
		private ButtonPredefines m_kind;

		/// <summary>
		/// Kind is set only here, unlike DevExpress, where Kind also has a setter.
		/// </summary>
		public EditorButton(ButtonPredefines kind)
		{
			m_kind = kind;
		}

		public ButtonPredefines Kind { get { return m_kind; } }
	}

	public class EditorButtonCollection : CollectionBase
	{
		public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton button in buttons)
				List.Add(button);
		}
	}
}
