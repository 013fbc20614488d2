/*
 * Provides a drop-down command whose list entries pair display text with a value, shown in every
 * bar item created for the command. One RepositoryItemComboBox serves as the editor of all those
 * bar items, so Add and RemoveAll change every copy at once. The current choice lives in the
 * inherited m_editObject, which holds either a ComboItem or a plain string. EditText and EditValue
 * read that object and, when set, push it to each bar item. Calls from other threads are re-run on
 * the framework form's thread.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class FWCommandCombo : FWCommandEditBase, ICommandCombo
	{
		internal const string XML_TAG_COMMANDCOMBO = "CommandCombo";

		/// <summary>
		/// Holds the editor settings and the item list; update assigns this one instance to each
		/// bar item.
		/// </summary>
		private RepositoryItemComboBox m_ComboBox = new RepositoryItemComboBox();
		private Hashtable m_onEditValueChanged = new Hashtable();

		public FWCommandCombo( GuiFrameworkForm i_framework, string i_Id ) : base( i_framework, i_Id )
		{
			// Starts with the text box disabled, so the user can only pick from the list; Editable
			// switches typing on and off.
			m_ComboBox.AllowFocused = false;
			m_ComboBox.Name = i_Id;
			m_ComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
		}

		private delegate void Delegate_Add( string i_text, object i_value );
		/// <summary>
		/// This overload uses the text as the value as well, so EditValue later returns that same
		/// string.
		/// </summary>
		public void Add( string i_text ) { Add( i_text, i_text ); }
		public void Add( string i_text, object i_value )
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_Add( Add ), new object[]{ i_text, i_value } );
			else
				m_ComboBox.Items.Add( new ComboItem( i_text, i_value ) );
		}

		/// <summary>
		/// Hides the base EditText so that list selections are understood. A string comes back
		/// unchanged, a ComboItem gives its Text, and anything else gives null.
		/// </summary>
		public string EditText
		{
			get
			{
				if( m_framework.InvokeRequired )
					return (string) m_framework.Invoke( new Delegate_getEditText( getEditText ), new object[]{} );
				else
				{
					if( m_editObject is string )
						return m_editObject as string;
					else if( m_editObject is ComboItem )
						return (m_editObject as ComboItem).Text;
					else
						return null;
				}
			}
			set
			{
				if( m_framework.InvokeRequired )
					m_framework.Invoke( new Delegate_setEditText( setEditText ), new object[]{ value } );
				else
				{
					m_editObject = value;
					// A bar item holding a string gets the new string. A bar item holding a
					// ComboItem has that object's Text renamed in place. Items holding anything
					// else are left untouched.
					foreach( DictionaryEntry entry in m_itemsMap )
					{
						BarEditItem barItem = entry.Value as BarEditItem;
						if( barItem!=null )
						{
							if( barItem.EditValue is string )
								barItem.EditValue = value;
							else if( barItem.EditValue is ComboItem )
								(barItem.EditValue as ComboItem).Text = value;
						}
					}
				}
			}
		}

		private delegate object Delegate_getEditValue();
		private delegate void Delegate_setEditValue( object i_value );

		private object getEditValue()
		{
			return EditValue;
		}
		private void setEditValue( object i_value )
		{
			EditValue = i_value;
		}

		public object EditValue
		{
			get
			{
				if( m_framework.InvokeRequired )
					return m_framework.Invoke( new Delegate_getEditValue( getEditValue ), new object[]{} );
				else
				{
					// Returns the item's Value; a plain string gives null.
					if( m_editObject is ComboItem )
						return (m_editObject as ComboItem).Value;
					else
						return null;
				}
			}
			set
			{
				if( m_framework.InvokeRequired )
					m_framework.Invoke( new Delegate_setEditValue( setEditValue ), new object[]{ value } );
				else
				{
					// Selects the first list entry whose Value equals the given value; for
					// example, after Add("Red", 1), setting 1 selects that entry. If nothing
					// matches, m_editObject keeps its previous object, and that object is pushed
					// to the bar items again.
					foreach( object entryItem in m_ComboBox.Items )
					{
						ComboItem item = entryItem as ComboItem;
						if( item != null && item.Value.Equals( value ) )
						{
							m_editObject = entryItem;
							break;
						}
					}

					foreach( DictionaryEntry entry in m_itemsMap )
					{
						BarEditItem barItem = entry.Value as BarEditItem;
						if( barItem!=null )
							barItem.EditValue = m_editObject;
					}
				}
			}
		}

		private delegate bool Delegate_getEditable();
		private delegate void Delegate_setEditable( bool i_editable );

		private bool getEditable()
		{
			return Editable;
		}
		private void setEditable( bool i_editable )
		{
			Editable = i_editable;
		}

		/// <summary>
		/// True only when the text box uses the Standard style, which accepts typing.
		/// </summary>
		public bool Editable
		{
			get
			{
				if( m_framework.InvokeRequired )
					return (bool) m_framework.Invoke( new Delegate_getEditable( getEditable ), new object[]{} );
				else
					return m_ComboBox.TextEditStyle == TextEditStyles.Standard ? true : false;
			}
			set
			{
				if( m_framework.InvokeRequired )
					m_framework.Invoke( new Delegate_setEditable( setEditable ), new object[]{ value } );
				else
					m_ComboBox.TextEditStyle = value ? TextEditStyles.Standard : TextEditStyles.DisableTextEditor;
			}
		}

		private delegate void Delegate_RemoveAll();
		public void RemoveAll()
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_RemoveAll( RemoveAll ), new object[]{} );
			else
				m_ComboBox.Items.Clear();
		}

		/// <summary>
		/// The base update sets the width, the value and the change handler, and then the shared
		/// combo editor is attached.
		/// </summary>
		internal override void update( BarItem i_barItem )
		{
			base.update( i_barItem );
			(i_barItem as BarEditItem).Edit = m_ComboBox;
		}
	}


	/// <summary>
	/// List entry that pairs shown text with a value. ToString returns the text, so the combo
	/// displays the text.
	/// </summary>
	internal class ComboItem
	{
		private object m_value;
		private string m_text;
		public ComboItem( string i_text, object i_value )
		{
			m_value = i_value;
			m_text = i_text;
		}
		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
			}
		}
		public override string ToString()
		{
			return m_text;
		}
	}
}
