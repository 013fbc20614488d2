/*
 * Fixed-size box that shows the program name and the engine's version. It closes with an OK button
 * that returns DialogResult.OK and also answers Enter.
 */
using System.Windows.Forms;
namespace TestScheduler
{
    /// <summary>
    /// Names the program and its version, with an OK button.
    /// </summary>
    public class AboutDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblAbout;
        private System.Windows.Forms.Button btnOk;

        public AboutDialog()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the label.
            this.lblAbout.Text = "IxChariot Test Scheduler\nVersion " + TestSchedulerEngine.version;
        }

        private void InitializeComponent()
        {
            this.lblAbout = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.Location = new System.Drawing.Point(12, 12);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new System.Drawing.Size(256, 40);
            this.lblAbout.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(193, 60);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(280, 92);
            this.Controls.Add(this.lblAbout);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About TestScheduler";
            this.ResumeLayout(false);
        }
    }
}
