using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;

namespace valdelin.gt
{
	/// <summary>
	/// List control based on the tree, with an optional check box column.
	/// </summary>
	public class IxlevikListCtrl : IxlevikTree
	{
		/// <summary>
		/// One shared check editor; GetCheckboxColumn finds the check column by comparing against
		/// this exact instance.
		/// </summary>
		private RepositoryItemCheckEdit m_checkEdit = null;

		public IxlevikListCtrl()
		{
			RowHeight = 16;
			// Replaces the flags set by Init, turning off preview and tree lines for a flat list
			// look.
			ViewOptions = ViewOptionsFlags.AutoSelectNodes;
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			m_checkEdit = new RepositoryItemCheckEdit();
		}

		/// <summary>
		/// Enable check boxes for the specified column index
		/// </summary>
		/// <param name="absoluteColIndex"></param>
		public void EnableCheck(int absoluteColIndex)
		{
			// An index out of range is ignored with no error.
			if (absoluteColIndex >= 0 && absoluteColIndex < Columns.Count)
			{
				Columns[absoluteColIndex].ColumnEdit = m_checkEdit;
			}
		}

		/// <summary>
		/// Get the checkbox column pointer.  Return null if there is none.
		/// </summary>
		/// <returns></returns>
		private TreeListColumn GetCheckboxColumn()
		{
			foreach (TreeListColumn col in Columns)
			{
				if (col.ColumnEdit != null && col.ColumnEdit == m_checkEdit)
				{
					return col;
				}
			}
			return null;
		}

		/// <summary>
		/// If there is a check colum, toggle the selected rows.
		/// </summary>
		private void ToggleSelection()
		{
			if (Selection.Count == 0)
			{
				return;
			}
			TreeListColumn checkCol = GetCheckboxColumn();
			if (checkCol == null)
			{
				return;
			}
			BeginUpdate();
			// All selected rows are set to the opposite of the focused row's value, so a mixed
			// selection becomes uniform instead of each row flipping.
			object focusedCheckValue = FocusedNode.GetValue(checkCol.AbsoluteIndex);
			bool currentCheckValue = focusedCheckValue != null && !Convert.IsDBNull(focusedCheckValue) && (bool)Convert.ChangeType(focusedCheckValue, typeof(bool));
			foreach (TreeListNode node in Selection)
			{
				// The value is written by absolute index, so this works even if the column is
				// hidden or moved.
				node.SetValue(checkCol.AbsoluteIndex, !currentCheckValue);
			}
			EndUpdate();
		}

		/// <summary>
		/// Does nothing unless a check column exists, and selects only top-level nodes, not their
		/// children.
		/// </summary>
		private void SelectAll()
		{
			TreeListColumn checkCol = GetCheckboxColumn();
			if (checkCol == null)
			{
				return;
			}
			BeginUpdate();
			Selection.Clear();
			foreach (TreeListNode node in Nodes)
			{
				Selection.Add(node);
			}
			EndUpdate();
		}

		/// <summary>
		/// Respond to key presses.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// In selector mode the space bar never toggles checks.
			if ((BehaviorOptions & BehaviorOptionsFlags.Selector) != 0)
			{
				// When in selector mode, it doesn't make sense to check - it's not available.
				return;
			}
			if (e.KeyChar != ' ')
			{
				return;
			}
			ToggleSelection();
		}

		/// <summary>
		/// Allows us to use ctrl+A 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.A && e.Control)
			{
				// The key still goes on to base.OnKeyDown after the selection is set.
				SelectAll();
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// Handle some mouse up events
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = base.GetHitInfo(new Point(e.X, e.Y));
			TreeListColumn checkCol = GetCheckboxColumn();

			// Handle the check box column
			if (hitInfo != null && hitInfo.Column == checkCol && hitInfo.HitInfoType == HitInfoType.Cell)
			{
				// A click in the check column toggles the whole selection and skips
				// base.OnMouseUp, so the selection is not reduced to one node.
				ToggleSelection();
				return;
			}
			// Handle normal clicking
			base.OnMouseUp(e);
		}
	}
}
