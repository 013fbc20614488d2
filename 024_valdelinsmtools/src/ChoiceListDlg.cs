/*
 * Shows a dialog where the user ticks entries in a four-column checkable list and can type extra
 * entries in a text box, then exchanges the result as one delimited string. Callers fill the list
 * with SetChoiceList and only then assign SelectedChoices, because parsing marks only names that
 * already exist as nodes. Reading SelectedChoices returns the ticked names followed by the
 * leftover typed text, joined with "; ". The typed text is reparsed whenever the box loses focus
 * and again on read, so typed names that match a list entry become ticks.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using valdelin.gt;
using static valdelin.scs.Schema;

namespace valdelin.sm.tools {
    /// <summary>
    /// Summary description for ChoiceListDlg.
    /// </summary>
    public class ChoiceListDlg : Form {
	    private DevExpress.XtraEditors.SimpleButton	    m_help;
	    private DevExpress.XtraEditors.SimpleButton	    m_cancel;
	    private DevExpress.XtraEditors.SimpleButton	    m_ok;
	    private Panel				    m_ListPanel;
        private IxlevikListCtrl                m_choiceTree;
        private Label                       m_userDefinedLabel;
        private DevExpress.XtraEditors.TextEdit             m_userData;

        /// <summary>
        /// Help topic key built in the constructor and passed to StackManagerHelp by both help
        /// paths.
        /// </summary>
        string                              m_choiceType;

        /// <summary>
        /// Setter ticks matching nodes and puts unmatched names in the text box; getter rebuilds
        /// the string from the current state.
        /// </summary>
        public string SelectedChoices {
            get { return BuildSelectedString(); }
            set { ParseSelectedString(value); }
        }

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// These values are used directly as node cell indexes, so each must equal the
        /// AbsoluteIndex given to its column in the constructor.
        /// </summary>
        private enum eColumns {kSelected=0, kValue=1, kName=2,kDescription=3}


        public ChoiceListDlg(string i_type) {
            //
            // Required for Windows Form Designer support
            //
		    InitializeComponent();
            // Restores the dialog's saved position; OnClosed stores it again.
            valdelin.sm.tools.AppConfig.LoadPosition(this);

            // Help key, e.g. i_type "Port" gives "valdelin.sm.tools.ChoiceListDlg.Port".
            m_choiceType = this.GetType() + "." + i_type;

            // The list control is created here rather than in InitializeComponent and fills the
            // designer's panel.
            m_choiceTree = new IxlevikListCtrl();
            m_choiceTree.Dock = DockStyle.Fill;
            m_ListPanel.Controls.Add(m_choiceTree);

            //
            // Setup the columns
            //
            DevExpress.XtraTreeList.Columns.TreeListColumn column;

            column = m_choiceTree.Columns.AddField("Selected");
		    column.VisibleIndex     = (int) eColumns.kSelected;
            // AbsoluteIndex is pinned to the enum value so node[(int)eColumns.x] reads the
            // intended cell.
            column.AbsoluteIndex    = column.VisibleIndex;
		    column.Width            = 60;
		    column.OptionsColumn.AllowSort	= false;

            column = m_choiceTree.Columns.AddField("Value");
            column.VisibleIndex     = (int) eColumns.kValue;
            column.AbsoluteIndex    = column.VisibleIndex;
            column.Width            = 60;
            column.OptionsColumn.AllowSort	= false;

            column = m_choiceTree.Columns.AddField("Name");
            column.VisibleIndex     = (int) eColumns.kName;
            column.AbsoluteIndex    = column.VisibleIndex;
            column.Width            = 120;
            column.OptionsColumn.AllowSort	= false;

            column = m_choiceTree.Columns.AddField("Description");
            column.VisibleIndex     = (int) eColumns.kDescription;
            column.AbsoluteIndex    = column.VisibleIndex;
            column.Width            = 200;
            column.OptionsColumn.AllowSort	= false;

            //
            // Setup the tree
            //
            m_choiceTree.EnableCheck((int)eColumns.kSelected);
            // Typed names are reconciled with the list as soon as the user leaves the text box.
            m_userData.Leave += new System.EventHandler(this.OnLeaveUserData);
        }

        protected override void OnClosed(EventArgs e)
        {
            valdelin.sm.tools.AppConfig.WritePosition(this);
            base.OnClosed (e);
        }

        /// <summary>
        /// Appends one unticked root node per Choice; BeginUpdate and EndUpdate batch the redraw.
        /// Calling it twice adds the nodes again rather than replacing them.
        /// </summary>
        public void SetChoiceList(ArrayList choices) {
            m_choiceTree.BeginUpdate();
            foreach(Choice choice in choices) {
                string TMP = choice.ToString();

                // Add a node with the info
                DevExpress.XtraTreeList.Nodes.TreeListNode node = m_choiceTree.AppendNode(null, null);

                // Set up the values in categories
		        node[(int)eColumns.kSelected]    = false;
		        node[(int)eColumns.kValue]       = choice.Value;
		        node[(int)eColumns.kName]        = choice.Name;
		        node[(int)eColumns.kDescription] = choice.Description;
            }
            m_choiceTree.EndUpdate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChoiceListDlg));
            this.m_help = new DevExpress.XtraEditors.SimpleButton();
            this.m_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_ok = new DevExpress.XtraEditors.SimpleButton();
            this.m_ListPanel = new System.Windows.Forms.Panel();
            this.m_userDefinedLabel = new System.Windows.Forms.Label();
            this.m_userData = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_userData.Properties)).BeginInit();
            this.SuspendLayout();

            this.m_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_help.Location = new System.Drawing.Point(367, 248);
            this.m_help.Name = "m_help";
            this.m_help.TabIndex = 5;
            this.m_help.Text = "&Help";
            this.m_help.Click += new System.EventHandler(this.OnHelp);

            this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancel.Location = new System.Drawing.Point(287, 248);
            this.m_cancel.Name = "m_cancel";
            this.m_cancel.TabIndex = 4;
            this.m_cancel.Text = "&Cancel";

            this.m_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ok.Location = new System.Drawing.Point(207, 248);
            this.m_ok.Name = "m_ok";
            this.m_ok.TabIndex = 3;
            this.m_ok.Text = "&OK";

            this.m_ListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ListPanel.Location = new System.Drawing.Point(10, 10);
            this.m_ListPanel.Name = "m_ListPanel";
            this.m_ListPanel.Size = new System.Drawing.Size(440, 188);
            this.m_ListPanel.TabIndex = 0;
            this.m_ListPanel.TabStop = true;

            this.m_userDefinedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_userDefinedLabel.Location = new System.Drawing.Point(13, 216);
            this.m_userDefinedLabel.Name = "m_userDefinedLabel";
            this.m_userDefinedLabel.Size = new System.Drawing.Size(78, 16);
            this.m_userDefinedLabel.TabIndex = 1;
            this.m_userDefinedLabel.Text = "User defined ";

            this.m_userData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_userData.EditValue = "";
            this.m_userData.Location = new System.Drawing.Point(95, 212);
            this.m_userData.Name = "m_userData";
            this.m_userData.Size = new System.Drawing.Size(355, 20);
            this.m_userData.TabIndex = 2;

            this.AcceptButton = this.m_ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancel;
            this.ClientSize = new System.Drawing.Size(459, 279);
            this.Controls.Add(this.m_userData);
            this.Controls.Add(this.m_userDefinedLabel);
            this.Controls.Add(this.m_ListPanel);
            this.Controls.Add(this.m_help);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChoiceListDlg";
            this.ShowInTaskbar = false;
            this.Text = "ChoiceListDlg";
            ((System.ComponentModel.ISupportInitialize)(this.m_userData.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Searches only top-level nodes and compares the Name cell with case-sensitive string
        /// equality, returning the first match or null.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode FindNodeWithName(string name) {
            DevExpress.XtraTreeList.Nodes.TreeListNode node;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode _node in m_choiceTree.Nodes)
            {
                if ((string)_node[(int)eColumns.kName] == name)
                {
                    node = _node;
                    return node;
                }
            }
                
            return null;
        }

        /// <summary>
        /// Example: with list names A, B and C, ticked A and typed "B, x", the first parse ticks B
        /// and leaves "x", giving "A; B; x".
        /// </summary>
        private string BuildSelectedString() {
            // Pick up any entered by hand
            ParseSelectedString(m_userData.Text);

            ArrayList SelectedChoices = new ArrayList();

            // Assemble any selections from the lists
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode in m_choiceTree.Nodes) {
                if ((bool) treeListNode[(int) eColumns.kSelected])
                    SelectedChoices.Add(((string) treeListNode[(int) eColumns.kName]).ToString());
            }

            // Add any user defined choices
            string delimiter = ",;";

            if (m_userData.Text.Length > 0) {
                // Strips stray leading and trailing commas and semicolons, such as ";x;" becoming
                // "x", before the text is added as one entry.
                string selection = m_userData.Text.TrimStart(delimiter.ToCharArray());
                selection = selection.TrimEnd(delimiter.ToCharArray());
                SelectedChoices.Add(selection);
            }

            // Now turn it into a string
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Empty entries are skipped, and the separator is written only after the first
            // position.
            for (int i=0; i<SelectedChoices.Count; i++) {
                if (((string) SelectedChoices[i]).Length > 0) {
                    if (i > 0)
                        builder.AppendFormat("; ");
                    builder.Append((string) SelectedChoices[i]);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Splits on both commas and semicolons and trims each piece. Pieces that match a node name
        /// tick that node; the rest are rejoined with "; " into the text box. Nodes that were
        /// already ticked are never cleared here.
        /// </summary>
        private void ParseSelectedString(string value) {
            // build the other choices separated by ;,
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            string delimiter = ",;";

            string [] userSelections = value.Split(delimiter.ToCharArray());
            foreach (string userSelection in userSelections) {
                // remove leading and trailing spaces
                string selection = userSelection.Trim();
                if (selection.Length > 0)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = FindNodeWithName(selection);

                    if (node != null)
                        node[(int) eColumns.kSelected] = true;
                    else {
                        if (builder.Length > 0)
                            builder.AppendFormat("; ");
                        builder.AppendFormat("{0}", selection);
                    }
                }
            }

            // The text box is overwritten, so after this it holds only names that match no list
            // entry.
            m_userData.Text = builder.ToString();
        }

        private void OnLeaveUserData(object sender, EventArgs e)
        {
            ParseSelectedString(m_userData.Text);
        }

        /// <summary>
        /// Pressing F1 opens the same topic as the Help button; marking the event handled stops it
        /// from being passed on to other handlers.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs e)
        {
            StackManagerHelp.Launch(this, m_choiceType);
            e.Handled = true;
        }

        private void OnHelp(object i_sender, EventArgs i_e) {
            StackManagerHelp.Launch(this, m_choiceType);
        }
    }
}
