/*
 * Shows a dialog that asks for a chassis name and offers names from a history stored in the app
 * config under "AddChassisHistory". On OK it tries to connect to that name through the test
 * model's chassis configuration before the dialog may close. If the link state does not come back
 * true, the close is cancelled and the user can correct the name. Only after a successful
 * connection is the name added to the history and the history saved. Window position is restored
 * at construction and written on dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valdelin.clcs;
using valdelin.sm.tools;
using valdelin.gt;
using DevExpress.XtraEditors;

namespace valdelin.sm {
	public class AddChassisDlg : System.Windows.Forms.Form {
		Container components = null;
		private valdelin.clcs.GenericTestModel m_testServer = null;
		private valdelin.gt.SimpleHistoryList m_history;
		private System.Windows.Forms.GroupBox m_chassisNameFrame;
		private valdelin.gt.ComboBox m_chassisName;
		public string ChassisName {
			get {
				return m_chassisName.Text;
			}
			set {
				m_chassisName.Text = value;
			}
		}
		private DevExpress.XtraEditors.SimpleButton m_help;
		private DevExpress.XtraEditors.SimpleButton m_cancel;
		private DevExpress.XtraEditors.SimpleButton m_ok;

		/// <summary>
		/// InitializeComponent must run before LoadHistory, which fills the combo box it creates,
		/// and the history list must already exist.
		/// </summary>
		public AddChassisDlg(valdelin.clcs.GenericTestModel testServerModel) {
			m_testServer = testServerModel;
			m_history = new SimpleHistoryList();

			InitializeComponent();

			LoadHistory();
			AppConfig.LoadPosition(this);
			this.Icon = AppIcon.GetAppIcon();
		}

		/// <summary>
		/// Only an OK close is checked: a failed connection keeps the dialog open, while Cancel
		/// closes it without testing or saving.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) { 
			if (DialogResult == DialogResult.OK) {
				if (TestConnection(m_chassisName.Text) == false) {
					e.Cancel = true;
					return;
				} 

				SaveHistory();
			}

			base.OnClosing(e);    
		}
    
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			AppConfig.WritePosition(this);
			
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Private Methods

		private void LoadHistory() {
			// Clears the placeholder text the designer puts into the box.
			m_chassisName.Text = "";
			m_chassisName.Items.Clear();

			string historylist = AppConfig.GetStringValue("AddChassisHistory", "");
			m_history.SetHistoryString(historylist);
			foreach(string item in m_history.GetHistoryItems()) {
				// Empty history entries are skipped so they never appear as blank choices.
				if(item.Length>0) {
					m_chassisName.Items.Add(item);
				}
			}

			// Preselects the newest-first entry; with no history the text stays empty.
			if(m_chassisName.Items.Count>0) {
				m_chassisName.SelectedIndex = 0;
			}
		}

		private void SaveHistory() {
			m_history.Add(m_chassisName.Text);
			AppConfig.SetStringValue("AddChassisHistory", m_history.GetHistoryString());
		}

		/// <summary>
		/// linkState starts false, so a ClientException, shown to the user, yields false and the
		/// dialog stays open.
		/// </summary>
		private bool TestConnection(string ipaddress) {
			bool linkState = false;
			this.Cursor = Cursors.WaitCursor;

			try {
				m_testServer.chassisConfig.EstablishConnection(ipaddress, ref linkState);
			} catch(ClientException ex) {
				MiscUtil.ShowException(this, ex);
			}

			this.Cursor = Cursors.Arrow;

			return linkState;
		}

		private void InitializeComponent()
		{
            this.m_chassisNameFrame = new System.Windows.Forms.GroupBox();
            this.m_chassisName = new valdelin.gt.ComboBox();
            this.m_help = new DevExpress.XtraEditors.SimpleButton();
            this.m_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_ok = new DevExpress.XtraEditors.SimpleButton();
            this.m_chassisNameFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chassisNameFrame
            // 
            this.m_chassisNameFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chassisNameFrame.Controls.Add(this.m_chassisName);
            this.m_chassisNameFrame.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chassisNameFrame.Location = new System.Drawing.Point(7, 9);
            this.m_chassisNameFrame.Name = "m_chassisNameFrame";
            this.m_chassisNameFrame.Size = new System.Drawing.Size(326, 59);
            this.m_chassisNameFrame.TabIndex = 0;
            this.m_chassisNameFrame.TabStop = false;
            this.m_chassisNameFrame.Text = "Chassis Name";
            // 
            // m_chassisName
            // 
            this.m_chassisName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chassisName.AutoComplete = true;
            this.m_chassisName.Location = new System.Drawing.Point(12, 22);
            this.m_chassisName.MaxDropDownItems = 10;
            this.m_chassisName.Name = "m_chassisName";
            this.m_chassisName.Size = new System.Drawing.Size(302, 21);
            this.m_chassisName.TabIndex = 0;
            this.m_chassisName.Text = "m_chassisName";
            // 
            // m_help
            // 
            this.m_help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_help.Location = new System.Drawing.Point(256, 80);
            this.m_help.Name = "m_help";
            this.m_help.TabIndex = 3;
            this.m_help.Text = "&Help";
            this.m_help.Click += new System.EventHandler(this.DoHelp);
            // 
            // m_cancel
            // 
            this.m_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancel.Location = new System.Drawing.Point(176, 80);
            this.m_cancel.Name = "m_cancel";
            this.m_cancel.TabIndex = 2;
            this.m_cancel.Text = "&Cancel";
            // 
            // m_ok
            // 
            this.m_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ok.Location = new System.Drawing.Point(96, 80);
            this.m_ok.Name = "m_ok";
            this.m_ok.TabIndex = 1;
            this.m_ok.Text = "&OK";
            // 
            // AddChassisDlg
            // 
            this.AcceptButton = this.m_ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancel;
            this.ClientSize = new System.Drawing.Size(339, 111);
            this.Controls.Add(this.m_help);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_chassisNameFrame);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddChassisDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add New Chassis";
            this.m_chassisNameFrame.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#region Message Handlers

		/// <summary>
		/// F1 and the Help button open the same topic, keyed by the full type name; Handled stops
		/// the default help processing.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs e) {
			StackManagerHelp.Launch(this, GetType().ToString());
			e.Handled = true;
		}

		private void DoHelp(object sender, System.EventArgs e) {
			StackManagerHelp.Launch(this, GetType().ToString());
		}		
		#endregion
	}
}
