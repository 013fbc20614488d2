/*
 * Displays a list of MessageReport objects read-only in a sortable DataGrid. The constructor keeps
 * the list and builds the grid through InitializeComponent, and InitDataGrid then copies each
 * report into a DataTable row. The rows are shown through a DataView, styled by a table style
 * whose mapping names must match the table and column names.
 */
using Infragistics.Win.UltraWinSchedule;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
namespace TestScheduler
{
    /// <summary>
    /// Shows the reported scheduling messages in a grid.
    /// </summary>
    public class MessageDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGrid dgMsgs;
        /// <summary>
        /// Every element is cast to MessageReport in InitDataGrid, so any other type throws
        /// InvalidCastException, and a null list throws at messages.Count.
        /// </summary>
        private System.Collections.ArrayList messages;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public MessageDialog(System.Collections.ArrayList messages)
        {
            this.messages = messages;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because dgMsgs is created there and its ClientSize
            // sets the Message column width.
            InitDataGrid();
        }

        private void InitDataGrid()
        {
            System.Data.DataTable dt = new DataTable("Message");
            dt.Columns.Add("ReportTime");
            dt.Columns.Add("Code");
            dt.Columns.Add("Message");
            for (int i = 0; i < messages.Count; i++)
            {
                MessageReport mr = (MessageReport)messages[i];
                DataRow dr = dt.NewRow();
                dr["ReportTime"] = mr.ReportTime;
                // Codes of 200 or more are stored as DBNull, and NullText being empty makes those
                // cells show blank.
                if (mr.Code < 200) dr["Code"] = mr.Code;
                else dr["Code"] = System.DBNull.Value;
                dr["Message"] = mr.Message;
                dt.Rows.Add(dr);
            }

            System.Data.DataView dv = new DataView(dt);
            this.dgMsgs.DataSource = dv;
            this.dgMsgs.AllowSorting = true;

            // Set up table columns
            DataGridTableStyle ts = new DataGridTableStyle();
            ts.AllowSorting = true;
            // This must equal the DataTable name "Message", or the grid ignores this style and
            // falls back to default columns.
            ts.MappingName="Message";
            ts.ReadOnly = true;
            int timeWidth = 150;
            int codeWidth = 40;
            // Setup the column style for the Time
            DataGridTextBoxColumn ts1 = new DataGridTextBoxColumn();
            ts1.MappingName = "ReportTime";
            ts1.HeaderText = "Report Time";
            ts1.Format = "c";
            ts1.Width = timeWidth;
            ts1.ReadOnly = true;
            ts1.NullText = string.Empty;
            ts.GridColumnStyles.Add(ts1);
            ts1 = new DataGridTextBoxColumn();
            ts1.MappingName = "Code";
            ts1.HeaderText = "Code";
            ts1.Width = codeWidth;
            ts1.ReadOnly = true;
            ts1.NullText = string.Empty;
            ts.GridColumnStyles.Add(ts1);
            ts1 = new DataGridTextBoxColumn();
            ts1.MappingName = "Message";
            ts1.HeaderText = "Message";
            ts1.Format = "c";
            // The Message column takes the remaining width: with the designer's 560-pixel grid,
            // 560 - 5 - 150 - 40 = 365, less the row header width.
            ts1.Width = this.dgMsgs.ClientSize.Width - ts.RowHeaderWidth - 5 - timeWidth - codeWidth;
            ts1.ReadOnly = true;
            ts1.NullText = string.Empty;
            ts.GridColumnStyles.Add(ts1);

            // Clearing first leaves this as the only registered style.
            this.dgMsgs.TableStyles.Clear();
            this.dgMsgs.TableStyles.Add(ts);
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, and only if something
        /// created it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgMsgs = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgs)).BeginInit();
            this.SuspendLayout();
            // 
            // dgMsgs
            // 
            this.dgMsgs.CaptionText = "Messages";
            this.dgMsgs.DataMember = "";
            this.dgMsgs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMsgs.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgMsgs.Location = new System.Drawing.Point(0, 0);
            this.dgMsgs.Name = "dgMsgs";
            this.dgMsgs.ReadOnly = true;
            this.dgMsgs.Size = new System.Drawing.Size(560, 366);
            this.dgMsgs.TabIndex = 1;
            // 
            // MessageDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(560, 366);
            this.Controls.Add(this.dgMsgs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MessageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Scheduling Messages";
            ((System.ComponentModel.ISupportInitialize)(this.dgMsgs)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
