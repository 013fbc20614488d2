/*
 * A resizable window that lists the message strings passed to its constructor; its Close button or
 * Escape closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valdelin.sm {
	/// <summary>
	/// Lists the messages of an .its configuration conversion; shown modeless.
	/// </summary>
	public class ItsConvResultsDlg : System.Windows.Forms.Form {
		private System.Windows.Forms.ListBox m_messages;
		private System.Windows.Forms.Button m_close;

		public ItsConvResultsDlg(string[] i_messages) {
			InitializeComponent();
			this.Icon = AppIcon.GetAppIcon();
			m_messages.Items.AddRange(i_messages);
		}

		private void InitializeComponent() {
			this.m_messages = new System.Windows.Forms.ListBox();
			this.m_close = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.m_messages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_messages.HorizontalScrollbar = true;
			this.m_messages.IntegralHeight = false;
			this.m_messages.Location = new System.Drawing.Point(8, 8);
			this.m_messages.Size = new System.Drawing.Size(464, 216);
			this.m_messages.TabIndex = 0;

			this.m_close.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_close.Location = new System.Drawing.Point(397, 232);
			this.m_close.TabIndex = 1;
			this.m_close.Text = "&Close";
			this.m_close.Click += new System.EventHandler(this.onClose);

			this.CancelButton = this.m_close;
			this.ClientSize = new System.Drawing.Size(480, 264);
			this.Controls.Add(this.m_messages);
			this.Controls.Add(this.m_close);
			this.ShowInTaskbar = false;
			this.Text = "ITS conversion results";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Needed when the form is shown modeless, because the button's DialogResult closes a form
		/// only when it was opened with ShowDialog.
		/// </summary>
		private void onClose(object i_sender, System.EventArgs i_args) {
			Close();
		}
	}
}
