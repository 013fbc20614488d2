using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace valdelin.gt
{
	/// <summary>
	/// Provides a dropdown list editing capability for components.
	/// </summary>
	public abstract class BaseListBoxEditor : UITypeEditor
	{
		/// <summary>
		/// Stored per call so the click and key handlers can close the drop-down; one editor
		/// instance serves one open drop-down at a time.
		/// </summary>
		private IWindowsFormsEditorService editorService;
		/// <summary>
		/// Set only by a click or Enter, so closing the drop-down any other way leaves the value
		/// unchanged.
		/// </summary>
		private bool m_validSelection = false;

		// If true, the implementation will add a "New" item into the list.
		// Override the CreateNewItem method to provide an implementation.
		protected bool m_includeNone = false;
		protected bool m_includeNew = false;

		/// <summary>
		/// Return the new item name when the menu item is pressed.
		/// </summary>
		/// <returns></returns>
		public virtual string CreateNewItem()
		{
			return "newThing";
		}

		/// <summary>
		/// Return the items to show in the list box.
		/// </summary>
		/// <returns>Any array of strings for the list box items.</returns>
		public virtual ArrayList GetListBoxItems()
		{
			return new ArrayList();
		}

		/// <summary>
		/// Uses the WindowsFormEditorService to display a dropdown list.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If supplied the context and provider, go ahead and open the list.
			if (context != null 
				&& context.Instance != null 
				&& provider != null
			)
			{
				// Get the svc that pops up ya drop list.
				editorService = (IWindowsFormsEditorService)
					provider.GetService(typeof(IWindowsFormsEditorService));
			
				// If we have a service, respond to user selection.
				if (editorService != null)
				{
					// These markers are compared by text, so a real item with the same text is
					// handled as the special entry.
					const string newItem = "<New>";		// This will let us show a default new item in the list.
					const string noneItem = "<None>";	// This will let us show a default none item in the list.

					ListBoxWithEnterAsInputKey listBox = new ListBoxWithEnterAsInputKey();

					// The returned list is changed in place by the inserts below; an override that
					// returns a shared list will gain the markers on every call.
					ArrayList items = GetListBoxItems();
					if (m_includeNone)
					{
						// When both are on, the order is <New>, <None>, then the items, because
						// <New> is inserted at 0 last.
						items.Insert(0, noneItem);
					}
					if (m_includeNew)
					{
						items.Insert(0, newItem);
					}

					// Every item is cast to string here, so a non-string item throws
					// InvalidCastException.
					foreach (string item in items)
					{
						listBox.Items.Add(item);
					}

					// Setup the initial list box view specs.
					listBox.Height = Math.Min(
						listBox.ItemHeight * (listBox.Items.Count + 1),
						listBox.Height);
					// An empty list gets a width of -1.
					listBox.Width = listBox.GetLargestTextExtent();
				
					// If somebody refuses to use the setter method, we need to be a
					// little bulletproof.
					listBox.SelectedItem = value;
					// When the current value is not in the list, the first entry is preselected.
					if (listBox.SelectedItem == null && listBox.Items.Count > 0)
					{
						listBox.SelectedItem = listBox.Items[0];
					}

					// Set up a delegate to be notified when the ListBox closes,
					listBox.Click += new EventHandler(ListBoxClick);
					listBox.KeyDown += new KeyEventHandler(ListBoxKeyDown);
					// Reset before each drop-down so a selection from an earlier call does not
					// count.
					m_validSelection = false;
				
					// Drop down the list box, and wait for the user to make a selection.
					editorService.DropDownControl(listBox);

					if (listBox.SelectedItem != null && m_validSelection)
					{
						if (listBox.SelectedItem.ToString() == newItem)
						{
							// User selected to add a new item.
							string newValue = CreateNewItem();
							// A null or empty name from CreateNewItem keeps the old value.
							if (newValue != null && newValue != String.Empty)
							{
								// <None> turns into String.Empty, not null.
								value = newValue;
							}
						}
						else if (listBox.SelectedItem.ToString() == noneItem)
						{
							// User selected to clear an item.
							value = String.Empty;
						}
						else 
						{
							// User selected an existing item.
							value = listBox.SelectedItem;
						}
					}
				}
			}
			// Without a context, instance, provider or editor service, the value is returned
			// unchanged.
			return value;
		}
		/// <summary>
		/// Returns an enumeration that identifies the UITypeEditor supports for editing
		/// the source instance, when the EditValue method is called on the source instance.
		/// returns the DropDown value, as required by the UITypeEditor.
		/// </summary>
		/// <param name="context"></param>
		/// <returns>The enumeration that shows DropDown editing style</returns>
		public override UITypeEditorEditStyle GetEditStyle
			(ITypeDescriptorContext context)
		{
			UITypeEditorEditStyle editorStyle;
			// The drop-down style is given only when there is an instance to edit.
			if (context != null && context.Instance != null)
			{
				editorStyle = UITypeEditorEditStyle.DropDown;
			}
			else
			{
				editorStyle = base.GetEditStyle(context);
			}
			return editorStyle;
		}

		/// <summary>
		/// Closes the drop-down list when the user selects an item in the list box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListBoxClick(object sender, EventArgs e)
		{
			if (editorService != null)
			{
				m_validSelection = true;
				editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// Closes the drop-down list when the user selects a item with the key.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && editorService != null)
			{
				m_validSelection = true;
				editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// Provides an encapsulation of a list box that uses the Enter key.
		/// </summary>
		private class ListBoxWithEnterAsInputKey : ListBox
		{
			/// <summary>
			/// Constructor - configures the view of the list box.
			/// </summary>
			internal ListBoxWithEnterAsInputKey()
				: base()
			{
				this.BorderStyle = BorderStyle.None;
				this.HorizontalScrollbar = true;
				this.Size = new Size(120, 433);
			}

			/// <summary>
			/// Determine the size of the list box for use in the UITypeEditor.
			/// </summary>
			public int GetLargestTextExtent()
			{
				// Stays -1 when the list has no items.
				int maxExtent = -1;
				if (this.Items.Count >= 1)
				{
					Graphics g = this.CreateGraphics();

					int vscrollWidth = SystemInformation.VerticalScrollBarWidth;

					foreach (object o in this.Items)
					{
						// measure string
						int newExtent = (int)g.MeasureString(o.ToString(), this.Font).Width + vscrollWidth;
						if (newExtent > maxExtent)
						{
							maxExtent = newExtent;
						}
					}
				}

				return maxExtent;
			}

			/// <summary>
			/// Overrides the default components to use Enter key in the list box.
			/// </summary>
			/// <param name="keyData"></param>
			/// <returns></returns>
			protected override bool IsInputKey( Keys keyData ) 
			{
				bool deferToBase = true;

				// Specify that we want VK_RETURN.

				if ( keyData == Keys.Enter )
				{
					deferToBase = false;
				}

				// If it wasn't VK_RETURN, let the base class handle it.

				if ( deferToBase == true )
				{
					deferToBase = base.IsInputKey( keyData );
				}
				else
				{
					deferToBase = true;
				}
				return deferToBase;
			}
		}
	}
}
