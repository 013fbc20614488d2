/*
 * Keeps the toolbox items in a ListBox shown by DisplayName, with the list's selected item serving
 * as the current tool. Categories, creators and host arguments are ignored, so every overload
 * works on the one flat list. Serializing wraps an item in a DataObject and deserializing reads it
 * back by the ToolboxItem type, which is also how IsSupported and IsToolboxItem decide.
 * SelectedToolboxItemUsed and SetCursor keep the design panel's cursor in step with the selection.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace valdelin.sm.Design
{
	/// <summary>
	/// Toolbox of the form designer, shown as a list of the control types. The item selected in
	/// the list is the tool the designer draws on the form; drawing it clears the selection.
	/// </summary>
	public class SMToolboxService : ListBox, IToolboxService
	{
		/// <summary>
		/// The panel of the design view; it shows the drawing cursor while a tool is selected.
		/// </summary>
		internal Panel	m_designPanel = null;

		/// <summary>
		/// Stored and returned but never used to filter items.
		/// </summary>
		private string	m_selectedCategory = null;

		public SMToolboxService()
		{
			// Items are listed by their DisplayName property rather than ToString.
			DisplayMember = "DisplayName";
		}

		public CategoryNameCollection CategoryNames
		{
			// A new empty collection on each call, as no categories are kept.
			get { return new CategoryNameCollection(new string[0]); }
		}

		public string SelectedCategory
		{
			get { return m_selectedCategory; }
			set { m_selectedCategory = value; }
		}

		public void AddCreator(ToolboxItemCreatorCallback i_creator, string i_format)
		{
		}

		public void AddCreator(ToolboxItemCreatorCallback i_creator, string i_format, IDesignerHost i_host)
		{
		}

		public void RemoveCreator(string i_format)
		{
		}

		public void RemoveCreator(string i_format, IDesignerHost i_host)
		{
		}

		public void AddLinkedToolboxItem(ToolboxItem i_toolboxItem, IDesignerHost i_host)
		{
			AddToolboxItem(i_toolboxItem);
		}

		public void AddLinkedToolboxItem(ToolboxItem i_toolboxItem, string i_category, IDesignerHost i_host)
		{
			AddToolboxItem(i_toolboxItem);
		}

		public void AddToolboxItem(ToolboxItem i_toolboxItem)
		{
			Items.Add(i_toolboxItem);
		}

		public void AddToolboxItem(ToolboxItem i_toolboxItem, string i_category)
		{
			AddToolboxItem(i_toolboxItem);
		}

		public void RemoveToolboxItem(ToolboxItem i_toolboxItem)
		{
			Items.Remove(i_toolboxItem);
		}

		public void RemoveToolboxItem(ToolboxItem i_toolboxItem, string i_category)
		{
			RemoveToolboxItem(i_toolboxItem);
		}

		public ToolboxItem DeserializeToolboxItem(object i_serializedObject)
		{
			IDataObject data = i_serializedObject as IDataObject;
			if (data == null)
				return null;
			// Looks the item up under the ToolboxItem type, so a DataObject made by
			// SerializeToolboxItem comes back as its item, and data without one gives null.
			return (ToolboxItem)data.GetData(typeof(ToolboxItem));
		}

		public ToolboxItem DeserializeToolboxItem(object i_serializedObject, IDesignerHost i_host)
		{
			return DeserializeToolboxItem(i_serializedObject);
		}

		public object SerializeToolboxItem(ToolboxItem i_toolboxItem)
		{
			return new DataObject(i_toolboxItem);
		}

		public ToolboxItem GetSelectedToolboxItem()
		{
			// Null while nothing is selected, and SetCursor then shows the default cursor.
			return SelectedItem as ToolboxItem;
		}

		public ToolboxItem GetSelectedToolboxItem(IDesignerHost i_host)
		{
			return GetSelectedToolboxItem();
		}

		public void SetSelectedToolboxItem(ToolboxItem i_toolboxItem)
		{
			// Setting null clears the list's selection.
			SelectedItem = i_toolboxItem;
		}

		public void SelectedToolboxItemUsed()
		{
			// Clearing the selection after a drawing lets each pick draw one control; SetCursor
			// then resets the panel cursor at once.
			SelectedIndex = -1;
			SetCursor();
		}

		public ToolboxItemCollection GetToolboxItems()
		{
			ToolboxItem[] items = new ToolboxItem[Items.Count];
			// Copied into a new array, so the returned collection does not follow later changes to
			// the list.
			Items.CopyTo(items, 0);
			return new ToolboxItemCollection(items);
		}

		public ToolboxItemCollection GetToolboxItems(IDesignerHost i_host)
		{
			return GetToolboxItems();
		}

		public ToolboxItemCollection GetToolboxItems(string i_category)
		{
			return GetToolboxItems();
		}

		public ToolboxItemCollection GetToolboxItems(string i_category, IDesignerHost i_host)
		{
			return GetToolboxItems();
		}

		public bool IsSupported(object i_serializedObject, ICollection i_filterAttributes)
		{
			return IsToolboxItem(i_serializedObject);
		}

		public bool IsSupported(object i_serializedObject, IDesignerHost i_host)
		{
			return IsToolboxItem(i_serializedObject);
		}

		public bool IsToolboxItem(object i_serializedObject)
		{
			return DeserializeToolboxItem(i_serializedObject) != null;
		}

		public bool IsToolboxItem(object i_serializedObject, IDesignerHost i_host)
		{
			return IsToolboxItem(i_serializedObject);
		}

		/// <summary>
		/// Shows the cross cursor on the design view while a tool is selected; true when it did.
		/// </summary>
		public bool SetCursor()
		{
			bool toolSelected = GetSelectedToolboxItem() != null;
			// Before m_designPanel is set, the return value alone reports whether a tool is
			// selected.
			if (m_designPanel != null)
				m_designPanel.Cursor = toolSelected ? Cursors.Cross : Cursors.Default;
			return toolSelected;
		}
	}
}
