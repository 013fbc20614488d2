/*
 * Shows an error to the user in a modal form with a message id, message, UTC time and a
 * collapsible panel of stack-trace text. Either static Show overload builds the form, fills it
 * through write-only properties and blocks in ShowDialog. The Exception overload folds the
 * inner-exception chain into one trace and sets the id to "unknown". The Details button toggles
 * the panel and form height, while the Help button or a help request opens a page named after the
 * message id inside HelpFilename.
 */
namespace valdelin.gt
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	public partial class ExceptionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every dialog; until it names an existing file, DoHelp returns without opening
		/// anything.
		/// </summary>
		public static string HelpFilename = String.Empty;

		private System.Windows.Forms.TextBox m_stackTrace;
		private System.Windows.Forms.PictureBox m_Icon;
		private System.Windows.Forms.TextBox m_messageId;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel m_detailPanel;
		private SimpleButton m_detailButton;
		private bool m_showDetails;
		private Size m_simpleSize;
		private Size m_detailSize;
		private SimpleButton m_close;
		private SimpleButton m_help;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_time;
		private System.Windows.Forms.TextBox m_message;

		public static void Show(Control owner, ExceptionWrapper exception)
		{
			ExceptionDialog dlg = new ExceptionDialog(owner);
			
			dlg.MessageId = exception.m_messageId;
			dlg.Message = exception.m_message;
			dlg.StackTrace = exception.m_stackTrace;
			dlg.Time = exception.m_time;

			dlg.ShowDialog(owner);
		}

		public static void Show(Control owner, Exception exception)
		{
			// combine Exception chain of stack traces
			string fullTrace = "";

			// Walks from the outer exception inward, so one wrapped inner exception yields two
			// sections, each opened by a dashed separator line.
			for (Exception ex = exception; ex != null; ex = ex.InnerException)
			{
				fullTrace += String.Format("\r\n---------------------------\r\nException type : {0}\r\n",
								   ex.GetType().ToString());
				fullTrace += String.Format("Message : {0}\r\n", ex.Message);
				fullTrace += String.Format("Source : {0}\r\n\r\n", ex.Source);
				fullTrace += ex.StackTrace;
			}

			ExceptionDialog dlg = new ExceptionDialog(owner);
			
			dlg.MessageId = "unknown";
			dlg.Message = exception.Message;
			dlg.StackTrace = fullTrace;

			dlg.ShowDialog(owner);
		}

		public string MessageId
		{
			set { m_messageId.Text = value; }
		}
		public string Message
		{
			set { m_message.Text = value; }
		}

		public string StackTrace
		{
			set { m_stackTrace.Text = value; }
		}

		public string Time
		{
			set 
			{
				// Null or empty input falls back to the current UTC time, matching the "Time
				// (UTC):" label.
				if (value == null || value.Length == 0)
					m_time.Text = DateTime.UtcNow.ToString();
				else
					m_time.Text = value; 
			}
		}

		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExceptionDialog));
			this.m_messageId = new System.Windows.Forms.TextBox();
			this.m_stackTrace = new System.Windows.Forms.TextBox();
			this.m_Icon = new System.Windows.Forms.PictureBox();
			this.m_close = new DevExpress.XtraEditors.SimpleButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_detailPanel = new System.Windows.Forms.Panel();
			this.m_detailButton = new DevExpress.XtraEditors.SimpleButton();
			this.m_help = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.m_time = new System.Windows.Forms.TextBox();
			this.m_message = new System.Windows.Forms.TextBox();
			this.m_detailPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_messageId
			// 
			this.m_messageId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_messageId.AutoSize = false;
			this.m_messageId.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_messageId.Location = new System.Drawing.Point(128, 8);
			this.m_messageId.Multiline = true;
			this.m_messageId.Name = "m_messageId";
			this.m_messageId.ReadOnly = true;
			this.m_messageId.Size = new System.Drawing.Size(268, 18);
			this.m_messageId.TabIndex = 2;
			this.m_messageId.Text = "message id";
			// 
			// m_stackTrace
			// 
			this.m_stackTrace.AutoSize = false;
			this.m_stackTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_stackTrace.Location = new System.Drawing.Point(0, 0);
			this.m_stackTrace.Multiline = true;
			this.m_stackTrace.Name = "m_stackTrace";
			this.m_stackTrace.ReadOnly = true;
			this.m_stackTrace.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_stackTrace.Size = new System.Drawing.Size(402, 155);
			this.m_stackTrace.TabIndex = 0;
			this.m_stackTrace.Text = "exception";
			// 
			// m_Icon
			// 
			this.m_Icon.Location = new System.Drawing.Point(8, 8);
			this.m_Icon.Name = "m_Icon";
			this.m_Icon.Size = new System.Drawing.Size(40, 40);
			this.m_Icon.TabIndex = 2;
			this.m_Icon.TabStop = false;
			// 
			// m_close
			// 
			this.m_close.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.m_close.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_close.Location = new System.Drawing.Point(244, 103);
			this.m_close.Name = "m_close";
			this.m_close.TabIndex = 0;
			this.m_close.Text = "&Close";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(60, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Msg id :";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(60, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Message :";
			// 
			// m_detailPanel
			// 
			this.m_detailPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_detailPanel.Controls.Add(this.m_stackTrace);
			this.m_detailPanel.Location = new System.Drawing.Point(2, 133);
			this.m_detailPanel.Name = "m_detailPanel";
			this.m_detailPanel.Size = new System.Drawing.Size(402, 155);
			this.m_detailPanel.TabIndex = 6;
			// 
			// m_detailButton
			// 
			this.m_detailButton.Location = new System.Drawing.Point(4, 103);
			this.m_detailButton.Name = "m_detailButton";
			this.m_detailButton.TabIndex = 6;
			this.m_detailButton.Text = "Details >>";
			this.m_detailButton.Click += new System.EventHandler(this.OnDetailClick);
			// 
			// m_help
			// 
			this.m_help.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.m_help.Location = new System.Drawing.Point(324, 103);
			this.m_help.Name = "m_help";
			this.m_help.TabIndex = 1;
			this.m_help.Text = "&Help";
			this.m_help.Click += new System.EventHandler(this.OnDoHelp);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(60, 78);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 18);
			this.label1.TabIndex = 5;
			this.label1.Text = "Time (UTC):";
			// 
			// m_time
			// 
			this.m_time.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_time.AutoSize = false;
			this.m_time.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_time.Location = new System.Drawing.Point(128, 78);
			this.m_time.Name = "m_time";
			this.m_time.ReadOnly = true;
			this.m_time.Size = new System.Drawing.Size(268, 18);
			this.m_time.TabIndex = 3;
			this.m_time.Text = "time";
			// 
			// m_message
			// 
			this.m_message.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_message.AutoSize = false;
			this.m_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_message.Location = new System.Drawing.Point(128, 28);
			this.m_message.Multiline = true;
			this.m_message.Name = "m_message";
			this.m_message.ReadOnly = true;
			this.m_message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_message.Size = new System.Drawing.Size(268, 41);
			this.m_message.TabIndex = 3;
			this.m_message.Text = "message";
			// 
			// ExceptionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(406, 301);
			this.Controls.Add(this.m_detailPanel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_close);
			this.Controls.Add(this.m_Icon);
			this.Controls.Add(this.m_messageId);
			this.Controls.Add(this.m_message);
			this.Controls.Add(this.m_time);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_detailButton);
			this.Controls.Add(this.m_help);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ExceptionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Valdelin Error";
			this.m_detailPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ShowDetails(bool show)
		{
			// A call matching the current state returns at once, so height and button text change
			// only on a real toggle.
			if (show == m_showDetails)
				return;
			if (show)
			{
				Height = m_detailSize.Height; ;
				m_detailPanel.Show();
				m_detailButton.Text = "Details <<";
			}
			if (!show)
			{  
				Height = m_simpleSize.Height;
				m_detailPanel.Hide();
				m_detailButton.Text = "Details >>";
			}
			m_showDetails = show;
		}

		private void OnDetailClick(object sender, EventArgs e)
		{
			if (m_showDetails)
				ShowDetails(false);
			else
				ShowDetails(true);
		}

		private void DoHelp()
		{
			// Without the help file (none set, or not installed) there is nothing to open.
			if (!System.IO.File.Exists(HelpFilename))
				return;
			// The page name is the message id plus ".htm", for example "unknown.htm" for dialogs
			// built from a raw Exception.
			Help.ShowHelp(this, HelpFilename, m_messageId.Text + ".htm");
		}

		private void OnDoHelp(object sender, System.EventArgs e)
		{
			DoHelp();
		}

		protected override void OnHelpRequested(HelpEventArgs e)
		{
			DoHelp();
			// Marking the request handled keeps it from going on to the default help handling.
			e.Handled = true;
		}
	}
}
