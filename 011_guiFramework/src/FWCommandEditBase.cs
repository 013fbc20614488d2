/*
 * Serves as the base for commands shown as editors in bars. One BarEditItem is created per bar
 * manager and cached in m_itemsMap. m_editObject holds the single current value, and both the
 * setters and the EditValueChanged handler copy it to every item so that all copies match.
 * Handlers registered by Guid are called after each change. EditText marshals to the form's
 * thread; Width and the change handler do not.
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
	public class FWCommandEditBase : FWCommandBase, ICommandEditBase
	{
		/// <summary>
		/// Current value shared by all bar items. It is either a string set through EditText or
		/// whatever value an edited item reported.
		/// </summary>
		protected volatile object m_editObject = null;
		private Hashtable m_onEditValueChanged = new Hashtable();
		protected volatile int m_width = 200;

		private delegate void Delegate_SetOnEditValueChanged( Guid i_id, OnCommandEditEvent i_onCommandEdit );


		public FWCommandEditBase( GuiFrameworkForm i_framework, string i_id ) : base( i_framework, i_id )
		{
		}

		protected delegate string Delegate_getEditText();
		protected delegate void Delegate_setEditText( string i_Text );

		protected string getEditText()
		{
			return EditText;
		}
		protected void setEditText( string i_text )
		{
			EditText = i_text;
		}

		public string EditText
		{
			get
			{
				if( m_framework.InvokeRequired )
					return (string) m_framework.Invoke( new Delegate_getEditText( getEditText ), new object[]{} );
				else
					return m_editObject as string;
			}
			set
			{
				if( m_framework.InvokeRequired )
					m_framework.Invoke( new Delegate_setEditText( setEditText ), new object[]{ value } );
				else
				{
					m_editObject = value;
					foreach( DictionaryEntry entry in m_itemsMap )
					{
						BarItem barItem = entry.Value as BarItem;
						(barItem as BarEditItem).EditValue = value;
					}
				}
			}
		}

		/// <summary>
		/// Registering again with the same Guid replaces the earlier handler.
		/// </summary>
		public void SetOnEditValueChanged( Guid i_id, OnCommandEditEvent i_onCommandEdit )
		{
			if( m_framework.InvokeRequired )
				m_framework.Invoke( new Delegate_SetOnEditValueChanged(SetOnEditValueChanged), new object[]{ i_id, i_onCommandEdit } );
			else
				m_onEditValueChanged[i_id] = i_onCommandEdit;
		}

		public int Width
		{
			get
			{
				return m_width;
			}
			set
			{
				// The width is cached for items created later and is also applied to each existing
				// one.
				m_width = value;
				foreach( DictionaryEntry entry in m_itemsMap )
				{
					BarItem barItem = entry.Value as BarItem;
					barItem.Width = value;
				}
			}
		}

		protected void OnEditValueChanged( object sender, EventArgs e )
		{
			BarEditItem barItemChanged = sender as BarEditItem;
			if( barItemChanged!=null )
			{
				// The edited item's value becomes the shared value and is copied to every other
				// item. The edited item is skipped because it already holds that value.
				m_editObject = barItemChanged.EditValue;
				foreach( DictionaryEntry entry in m_itemsMap )
				{
					BarEditItem barItem = entry.Value as BarEditItem;
					if( barItem!=null && barItem!=barItemChanged )
						barItem.EditValue = m_editObject;
				}
			}

			// Handlers run after the sync, in no set order, and each receives this command. They
			// run even when the sender is not a BarEditItem.
			foreach( DictionaryEntry entry in m_onEditValueChanged )
			{
				OnCommandEditEvent handler = (OnCommandEditEvent) entry.Value;
				handler( this );
			}
		}

		internal override BarItem getBarItem( BarManager i_barManager )
		{
			BarItem barItem = m_itemsMap[i_barManager] as BarItem;
			if( barItem==null )
			{
				barItem = new BarEditItem();
				i_barManager.Items.Add( barItem );
				m_itemsMap[i_barManager] = barItem;
				// update runs only for a newly created item, so each item is wired to
				// OnEditValueChanged once.
				update( barItem );
			}

			return barItem;
		}
		internal override void update( BarItem i_barItem )
		{
			base.update( i_barItem );
			// New items take the cached width and the current value.
			i_barItem.Width = Width;
			(i_barItem as BarEditItem).EditValue = m_editObject;
			(i_barItem as BarEditItem).EditValueChanged += new EventHandler(OnEditValueChanged);
		}
	}
}
