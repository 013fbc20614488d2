using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace valdelin.gt
{
	/// <summary>
	/// TreeList derived class.  Make it easier for user to create a tree.  Handles drag/drop.
	/// </summary>
	public class IxlevikTree : TreeList
	{
		#region Member Variables
		/// <summary>
		/// When false, OnCalcNodeDragImage forces ImageIndex to -1 so no drag image is drawn at
		/// all.
		/// </summary>
		private bool			m_showDragNodeImage;	// Show the drag move/copy image
		/// <summary>
		/// Set true only by a left button down on a cell and cleared on every mouse up, so it is
		/// true only while a left press that began on a cell is held.
		/// </summary>
		private bool			m_CanDragNodes;			// Indicates if the selected node can be dragged
		#endregion
		#region Properties
		/// <summary>
		/// Sets whether we should show move/copy drag image
		/// </summary>
		public bool ShowDragNodeImage
		{
			get { return m_showDragNodeImage; }
			set { m_showDragNodeImage = value; }
		}

		/// <summary>
		/// Returns true if the nodes can be dragged.
		/// </summary>
		public bool CanDragNodes
		{
			get { return m_CanDragNodes; }
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public IxlevikTree()
		{
			m_showDragNodeImage = true;
			m_CanDragNodes = false;

			// Init subscribes OnCalcNodeDragImage; calling Init again on the same instance adds
			// the handler a second time.
			Init();
		}

		#region Member Functions
		/// <summary>
		/// Initialize some style stuff.
		/// </summary>
		public void Init()
		{
			// Set the behavior and view options
			BehaviorOptions = BehaviorOptionsFlags.AllowMultiselect |
							  BehaviorOptionsFlags.EnableCellTooltips |
							  BehaviorOptionsFlags.CanMoveNodesToDifferentTrees |
							  BehaviorOptionsFlags.AllowRemoveSelfBeforeAdd;
			// AutoSelectNodes is overwritten to just this flag by IxlevikListCtrl, which drops
			// preview and lines for the list view.
			ViewOptions = ViewOptionsFlags.AutoSelectNodes |
						  ViewOptionsFlags.ShowPreview |
						  ViewOptionsFlags.AlwaysShowLines;

			GroupButtonSize = 12;
			RowHeight = 18;

			// Setup some colors
			ViewStyle evenRowStyle = Styles["EvenRow"];
			// The EvenRow, OddRow, FocusedRow, SelectedRow and FocusedCell styles are fetched by
			// name from Styles and changed in place, so one variable is reused for all of them.
			evenRowStyle.Options = StyleOptions.UseBackColor | StyleOptions.UseForeColor;
			evenRowStyle.BackColor = SystemColors.Window;
			evenRowStyle = Styles["OddRow"];
			evenRowStyle.Options = StyleOptions.UseNone;
			evenRowStyle = Styles["FocusedRow"];
			evenRowStyle.BackColor = SystemColors.Highlight;
			evenRowStyle.Options = StyleOptions.UseBackColor | StyleOptions.UseForeColor;
			evenRowStyle = Styles["SelectedRow"];
			evenRowStyle.BackColor = SystemColors.Highlight;
			evenRowStyle.Options = StyleOptions.UseBackColor | StyleOptions.UseForeColor;
			evenRowStyle = Styles["FocusedCell"];
			evenRowStyle.Options = StyleOptions.UseNone;

			// Don't show any drag node image by default.
			this.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(OnCalcNodeDragImage);
		}

		/// <summary>
		/// Populate the result array with all the selected node's tags. Return
		/// the array size when finished.
		/// </summary>
		/// <param name="of_type">The type of the tags to return</param>
		/// <param name="recursive">True for recursion</param>
		/// <param name="result">Dynamic list of node objects</param>
		/// <returns></returns>
		public int GetSelectedNodeTags(Type of_type, bool recursive, ref ArrayList result)
		{
			// The caller's list is appended to, not cleared, so the returned count includes any
			// items already in it.
			foreach (TreeListNode node in Selection)
			{
				GetSelectedNodeTags(node, of_type, recursive, ref result);
			}

			return result.Count;
		}

		/// <summary>
		/// Traverse the node tree looking for tags of the given type.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="recursive"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		private void GetSelectedNodeTags(TreeListNode node, Type of_type, bool recursive, ref ArrayList result)
		{
			// Only an exact type match counts; a tag of a derived type is skipped.
			if (node.Tag != null && node.Tag.GetType() == of_type)
			{
				result.Add(node.Tag);
			}

			// With recursion a child that is also selected is visited twice, once on its own and
			// once through its parent, so its tag can be added twice.
			if (recursive)
			{
				foreach (TreeListNode child in node.Nodes)
				{
					GetSelectedNodeTags(child, of_type, recursive, ref result);
				}
			}
		}

		/// <summary>
		/// If the flag is set, clear all and set node.
		/// </summary>
		/// <param name="node"></param>
		private void SetSelection(TreeListNode node)
		{
			// Without AllowRemoveSelfBeforeAdd the selection is left as it is; Init sets this flag
			// by default.
			if ((BehaviorOptions & BehaviorOptionsFlags.AllowRemoveSelfBeforeAdd) > 0)
			{
				Selection.Clear();
				Selection.Add(node);
			}

		}
		#endregion
		#region Overrides
		// Raises the use key events.
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			// Moves the focused node to the first top-level node in the control.
			if (e.KeyCode == Keys.Home)
			{
				// Home and End are not marked handled and fall through to base.OnKeyDown as well.
				SetFocusedNode(MoveFirst());
				SetSelection(FocusedNode);
			}
			// Moves the focused node to the last visible node in the control.
			if (e.KeyCode == Keys.End)
			{
				SetFocusedNode(MoveLast());
				SetSelection(FocusedNode);
			}
			if (FocusedNode != null)
			{
				// Expands the focused node (if any), or moves the focus from a node
				// to its first child node.
				if (e.KeyCode == Keys.Right) 
				{
					// Right on a collapsed parent only expands it; a second Right then steps into
					// the first child.
					if (!FocusedNode.Expanded && FocusedNode.HasChildren)
						FocusedNode.Expanded = true;
					else
						MoveNextVisible();
					// Marking the key handled and returning keeps base.OnKeyDown from moving the
					// focus a second time.
					e.Handled = true;
					SetSelection(FocusedNode);
					return;
				}
				// Moves the focus from a node to its parent node, or collapses
				// the focused node (if any).
				if (e.KeyCode == Keys.Left) 
				{
					// Left on an expanded node only collapses it; a second Left then moves to the
					// previous visible node.
					if (FocusedNode.Expanded)
						FocusedNode.Expanded = false;
					else 
						MovePrevVisible();
					e.Handled = true;
					SetSelection(FocusedNode);
					return;
				}
			}
			// Allow the central key handler to respond to the key events.
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Capture the node that was clicked on so we can track it for drag/drop.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = base.GetHitInfo(new Point(e.X, e.Y));

			// Set the focused node to our matched node when right clicking.
			if (e.Button == MouseButtons.Right && Selection.Count <= 1 && hitInfo.HitInfoType == HitInfoType.Cell)
			{
				// A right click on a cell retargets focus only when at most one node is selected,
				// so a context menu over a multi-selection keeps the whole set.
				FocusedNode = hitInfo.Node;

				// Make sure the node is selected otherwise the user may
				// act on some other node than the one they thought most
				// recently selected.
				if (!Selection.Contains(hitInfo.Node))
				{
					Selection.Clear();
					Selection.Add(FocusedNode);
				}
			}

			// It looks a bit weird that this is done here as opposed to a begin drag method,
			// but the nature of the API makes it so that the node is selected after a left
			// button is clicked which is exactly four ticks after the OnDragStart is called.
			// So to prevent the last added node in a multi-select to be dragged, we are going
			// to track the last left click and match it up with what node it was on.  This
			// way I know if it's the same node, and can track when to not allow the node to be
			// dragged as this is done before the mouse up event.
			if (e.Button == MouseButtons.Left)
				{
					// The node has been left clicked so let's start tracking it.
					if (hitInfo.HitInfoType == HitInfoType.Cell)
					{
						// Any left press on a cell arms dragging; a press elsewhere disarms it.
						m_CanDragNodes = true;
					}
					else
					{
						m_CanDragNodes = false;
					}
				}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Stop drag tracking and reduce a multi-selection to the focused node.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Cleared before anything else, including the early return below, so a drag can never
			// stay armed after the button is released.
			m_CanDragNodes = false;

			// Handle a multi-select mouse up
			if (Selection.Count > 1 && Control.ModifierKeys == Keys.None)
			{
				// A plain click inside a multi-selection reduces it to the focused node; with Ctrl
				// or Shift held the set is kept so it can be extended.
				TreeListHitInfo hitInfo = base.GetHitInfo(new Point(e.X, e.Y));
				// If we've clicked on nothing, keep our selected set.
				if (hitInfo.Node == null)
				{
					// Returning here also skips base.OnMouseUp.
					return;
				}

				TreeListNode tempNode = FocusedNode;

				Selection.Clear();
				Selection.Add(tempNode);
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// This mouse move will occassionally throw an exception when the column is very small,
		/// and we ignore the exception as it's not important.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				// Only NullReferenceException is swallowed; any other exception from the base
				// handler still propagates.
				base.OnMouseMove(e);
			}
			catch (System.NullReferenceException)
			{
			}
		}
		#endregion
		#region Event Functions
		/// <summary>
		/// Set the default cursor.
		/// </summary>
		private void SetDefaultCursor()
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Set the drag cursor.
		/// </summary>
		private void SetDragCursor(DragDropEffects e)
		{
			if (e == DragDropEffects.Move)
			{
				// The icon is read as an embedded resource of this assembly; if the resource name
				// does not match, the stream is null.
				this.Cursor = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("TreeListDragDrop.move.ico"));
			}
			if (e == DragDropEffects.Copy)
			{
				this.Cursor = new System.Windows.Forms.Cursor(Assembly.GetExecutingAssembly().GetManifestResourceStream("TreeListDragDrop.copy.ico"));
			}
			if (e == DragDropEffects.None)
			{
				this.Cursor = Cursors.No;
			}
		}

		/// <summary>
		/// Try to cast the data into a tree list node.
		/// 
		/// We aren't using this right now, but it is handy to know how to get the node from a
		/// drag/drop operation.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private TreeListNode GetDragNode(IDataObject data)
		{
			return data.GetData(typeof(TreeListNode)) as TreeListNode;
		}

		/// <summary>
		/// Our use has dragged off the control so reset the drag/drop effect and the cursor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeList1_DragLeave(object sender, System.EventArgs e)
		{
			System.Console.WriteLine("**DragLeave**");
			SetDefaultCursor();
		}

		/// <summary>
		/// Set the drag effect to not allowed.  We are currently doing this to allow
		/// the user to set a target node, and let them do something meaningful.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeList1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Console.WriteLine("DragOver");

			// Show it cancelled until the user takes action.
			e.Effect = DragDropEffects.None;
			// Every drag over this control is rejected with the No cursor.
			SetDragCursor(e.Effect);
		}

		/// <summary>
		/// Set the drag and drop to use our cursors.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeList1_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			System.Console.WriteLine("GiveFeedback");
			// Turning off default cursors lets the cursor set in SetDragCursor stay visible during
			// the drag.
			e.UseDefaultCursors = false;
		}

		/// <summary>
		/// Set the default cursor when the node is dropped.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeList1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Console.WriteLine("DragDrop");
			SetDefaultCursor();
		}

		/// <summary>
		/// Add this to text the what the drag enter message is so we can tell sequence of events.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IxlevikTree_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Console.WriteLine("----DragEnter");
		}

		/// <summary>
		/// Select a drag icon.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCalcNodeDragImage(object sender, CalcNodeDragImageIndexEventArgs e)
		{
			if (!ShowDragNodeImage)
			{
				// -1 means no image.
				e.ImageIndex = -1;
				return;
			}
		
			// Make sure it's a good node before showing the image.
			if (e.DragArgs.Effect == DragDropEffects.None)
			{
				// A drop that is not allowed shows no image; otherwise the index the control
				// computed is kept.
				e.ImageIndex = -1;
			}
		}
		#endregion
	}
}
