/*
 * Provides a free-text command. update attaches one RepositoryItemTextEdit, named by the command
 * Id and not focusable, as the editor of every bar item. Value tracking comes from the base class.
 */
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class FWCommandEdit : FWCommandEditBase, ICommandEdit
	{
		internal const string XML_TAG_COMMANDEDIT = "CommandEdit";

		private RepositoryItemTextEdit m_edit = new RepositoryItemTextEdit();
		private Hashtable m_onEditValueChanged = new Hashtable();

		public FWCommandEdit( GuiFrameworkForm i_framework, string i_Id ) : base( i_framework, i_Id )
		{
			m_edit.AllowFocused = false;
			m_edit.Name = i_Id;
		}

		internal override void update( BarItem i_barItem )
		{
			base.update( i_barItem );
			(i_barItem as BarEditItem).Edit = m_edit;
		}
	}
}
