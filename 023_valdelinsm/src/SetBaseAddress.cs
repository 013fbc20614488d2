/*
 * A fixed-size dialog with one text box: Enter presses OK and Escape presses Cancel, each setting
 * the DialogResult, and the caller then reads IpAddress.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valdelin.sm {
	/// <summary>
	/// Asks for the base (management) IP address of a chassis.
	/// </summary>
	public class SetBaseAddress : System.Windows.Forms.Form {
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.TextBox m_ipAddress;
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;

		public SetBaseAddress() {
			InitializeComponent();
			this.Icon = AppIcon.GetAppIcon();
		}

		public string IpAddress {
			// Only surrounding spaces are trimmed; the text is not checked as an address.
			get { return m_ipAddress.Text.Trim(); }
			set { m_ipAddress.Text = value; }
		}

		private void InitializeComponent() {
			this.m_label = new System.Windows.Forms.Label();
			this.m_ipAddress = new System.Windows.Forms.TextBox();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.m_label.Location = new System.Drawing.Point(12, 15);
			this.m_label.Size = new System.Drawing.Size(80, 16);
			this.m_label.Text = "Base address";

			this.m_ipAddress.Location = new System.Drawing.Point(96, 12);
			this.m_ipAddress.Size = new System.Drawing.Size(160, 20);
			this.m_ipAddress.TabIndex = 0;

			this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ok.Location = new System.Drawing.Point(100, 44);
			this.m_ok.TabIndex = 1;
			this.m_ok.Text = "&OK";

			this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancel.Location = new System.Drawing.Point(181, 44);
			this.m_cancel.TabIndex = 2;
			this.m_cancel.Text = "&Cancel";

			this.AcceptButton = this.m_ok;
			this.CancelButton = this.m_cancel;
			this.ClientSize = new System.Drawing.Size(268, 78);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_ipAddress);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set base address";
			this.ResumeLayout(false);
		}
	}
}
