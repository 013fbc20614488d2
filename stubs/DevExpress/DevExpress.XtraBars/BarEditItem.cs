// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.BarEditItem): a bar item that
// hosts an editor made from its repository item (Edit). All its editors show EditValue; a value
// typed into one becomes the item's EditValue and raises EditValueChanged.
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarEditItem : BarItem
	{
		private RepositoryItem m_edit;
		private object m_editValue;

		public event EventHandler EditValueChanged;

		public RepositoryItem Edit
		{
			get { return m_edit; }
			set { m_edit = value; UpdateViews(); }
		}

		/// <summary>Raises EditValueChanged only when the value really changes.</summary>
		public object EditValue
		{
			get { return m_editValue; }
			set
			{
				if (Object.Equals(m_editValue, value))
					return;
				m_editValue = value;
				UpdateViews();
				if (EditValueChanged != null)
					EditValueChanged(this, EventArgs.Empty);
			}
		}

		internal override ToolStripItem CreateView(bool i_inMenu, BarItemLink i_link)
		{
			Panel holder = new Panel();
			holder.Height = 21;
			ToolStripControlHost view = new ToolStripControlHost(holder);
			view.AutoSize = false;
			return view;
		}

		internal override void UpdateView(ToolStripItem i_view)
		{
			ToolStripControlHost host = (ToolStripControlHost)i_view;
			host.ToolTipText = Hint;
			host.Enabled = Enabled;
			Control holder = host.Control;
			// The host takes the size the editor's holder asks for.
			holder.MinimumSize = holder.Size = new System.Drawing.Size(Width > 0 ? Width : 100, 21);
			host.Size = holder.Size;
			BaseEdit editor = holder.Controls.Count > 0 ? holder.Controls[0] as BaseEdit : null;
			// A new repository item replaces the editor; otherwise the editor only takes the value.
			if (editor != null && editor.Tag != m_edit)
			{
				holder.Controls.Remove(editor);
				editor.Dispose();
				editor = null;
			}
			if (editor == null && m_edit != null)
			{
				editor = m_edit.CreateEditor();
				editor.Tag = m_edit;
				editor.Dock = DockStyle.Fill;
				if (m_edit.Appearance.Options.UseBackColor)
					editor.BackColor = m_edit.Appearance.BackColor;
				editor.EditValue = m_editValue;
				editor.EditValueChanged += new EventHandler(OnEditorValueChanged);
				holder.Controls.Add(editor);
			}
			if (editor != null && !Object.Equals(editor.EditValue, m_editValue))
				editor.EditValue = m_editValue;
		}

		private void OnEditorValueChanged(object sender, EventArgs e)
		{
			EditValue = ((BaseEdit)sender).EditValue;
		}
	}
}
