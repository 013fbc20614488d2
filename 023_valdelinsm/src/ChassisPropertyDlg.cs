/*
 * Shows the properties of one chassis, chosen by name from an array the caller supplies, in a
 * paged tree dialog derived from TreePropertyDialog. The constructor stores the selected name and
 * builds the layout. PopulatePages then finds the matching ChassisProperty, hands it and the whole
 * array to a single ChassisPropertyPage, and titles the dialog after it. On an OK close each page
 * saves its data, and the window position is written on every close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using valdelin.gt;
using valdelin.sm.tools;

namespace valdelin.sm {
	public class ChassisPropertyDlg : valdelin.gt.TreePropertyDialog {

		/// <summary>
		/// One chassis's settings: name, master and GPS flags are fixed at construction; the other
		/// values can be changed later through setters.
		/// </summary>
		public class ChassisProperty { 

			private string m_name;
			private bool m_master;
            private bool m_gps;
			private string m_masterIp;
			private int m_cableLength;
			private int m_trasmitDelay;
            private string m_ixosVersion;
            private string m_hwmanagerVersion;

			public string Name {
				get { return m_name; }
			}

			public bool Master {
				get { return m_master; }
			}

            public bool Gps {
                get { return m_gps; }
            }

			public string MasterIp {
				get { return m_masterIp; }
				set { m_masterIp = value; }
			}

			public int CableLength {
				get { return m_cableLength; }
				set { m_cableLength = value; }
			}

			public int TrasmitDelay {
				get { return m_trasmitDelay; }
				set { m_trasmitDelay = value; }
			}

            public string IxosVersion {
                get { return m_ixosVersion; }
                set { m_ixosVersion = value; }
            }

            public string HwManagerVersion {
                get { return m_hwmanagerVersion; }
                set { m_hwmanagerVersion = value; }
            }

            /// <summary>
            /// A null masterIp is stored as "", and a master chassis always starts with cable
            /// length 0, e.g. master=true, cablelength=30 stores 0.
            /// </summary>
            public ChassisProperty(string name, bool master, bool gps,  int cablelength, int trasmitDelay, string masterIp, string ixos, string hwmanager) {
				m_name = name;
				m_master = master;
                m_gps = gps;
				if(masterIp == null) {
					m_masterIp = "";
				} else {
					m_masterIp = masterIp;
				}
				if(m_master==true) {
					m_cableLength = 0;
				} else {
					m_cableLength = cablelength;
				}
				m_trasmitDelay = trasmitDelay;
                m_ixosVersion = ixos;
                m_hwmanagerVersion = hwmanager;
			}
		}

		private ChassisProperty[] m_chassis;
		private string m_selectedChassisDns;

		#region Public Methods

		/// <summary>
		/// Linear search comparing names with string ==, which is exact and case-sensitive; returns
		/// the first match when names repeat, null when none match.
		/// </summary>
		public ChassisProperty SelectedChassis() {
			foreach(ChassisProperty chassis in m_chassis) {
				if(chassis.Name == m_selectedChassisDns) {
					return chassis;
				}
			}

			return null;
		}

		#endregion

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The name is stored before InitializeComponent, and PopulatePages runs after it because
		/// it writes the title label and adds pages configured by that setup.
		/// </summary>
		public ChassisPropertyDlg(string selectedChassisDns, ChassisProperty[] chassis) {
			m_selectedChassisDns = selectedChassisDns;
			InitializeComponent();

			m_chassis = chassis;
			PopulatePages();
			this.Icon = AppIcon.GetAppIcon();
		}

		#region Window Events

		/// <summary>
		/// Position is restored after base loading so the saved location overrides the default
		/// layout.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);

			AppConfig.LoadPosition(this);
		}

		private void PopulatePages() {
			// Without a chassis of the selected name there is no page to fill; the title names it.
			if(SelectedChassis() == null) {
				m_title.Text = String.Format("Chassis Configuration {0}", m_selectedChassisDns);
				return;
			}

			// Only one page is built; it receives the full array as well as the selected chassis.
			ChassisPropertyPage page1 = new ChassisPropertyPage();

			page1.LoadControlValues(SelectedChassis(), m_chassis);

			ChassisProperty chassis = SelectedChassis();

			page1.ChassisProperty = chassis;

			AddPage(page1);

			if(m_chassis!=null && m_chassis.Length>0) {
				// Shows the page just added.
				SelectPage(0);
			}

			m_title.Text = String.Format("Chassis Configuration {0}", chassis.Name);
		}

		protected override void OnClosing(CancelEventArgs e) { 
			if (DialogResult == DialogResult.OK) {
				// Every page from GetPages is cast to ChassisPropertyPage, so adding a page of
				// another type would throw InvalidCastException on an OK close.
				foreach(System.Windows.Forms.Control obj in this.GetPages()) {
					ChassisPropertyPage page = (ChassisPropertyPage)obj;

					page.SaveData();
				}
			}

			AppConfig.WritePosition(this);
			base.OnClosing(e);
		}

		protected override void Dispose(bool disposing) {
			if(disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}
		#endregion Window Events
		#region Windows Forms Designer generated code

		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.m_tree)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tree
			// 
			this.m_tree.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Window;
			this.m_tree.Appearance.EvenRow.Options.UseBackColor = true;
			this.m_tree.Name = "m_tree";
			this.m_tree.OptionsBehavior.AutoChangeParent = false;
			this.m_tree.OptionsBehavior.AutoMoveRowFocus = true;
			this.m_tree.OptionsBehavior.AutoNodeHeight = false;
			this.m_tree.OptionsBehavior.AutoSelectAllInEditor = false;
			this.m_tree.OptionsBehavior.CloseEditorOnLostFocus = false;
			this.m_tree.OptionsBehavior.Editable = false;
			this.m_tree.OptionsBehavior.ExpandNodeOnDrag = false;
			this.m_tree.OptionsBehavior.ResizeNodes = false;
			this.m_tree.OptionsBehavior.ShowToolTips = false;
			this.m_tree.OptionsBehavior.SmartMouseHover = false;
			this.m_tree.OptionsView.ShowColumns = false;
			this.m_tree.OptionsView.ShowFocusedFrame = false;
			this.m_tree.OptionsView.ShowHorzLines = false;
			this.m_tree.OptionsView.ShowIndicator = false;
			this.m_tree.OptionsView.ShowRoot = false;
			this.m_tree.OptionsView.ShowVertLines = false;
			this.m_tree.Size = new System.Drawing.Size(129, 226);
			this.m_tree.Styles.AddReplace("FooterPanel", new DevExpress.Utils.ViewStyle("FooterPanel", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText));
			this.m_tree.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyle("HeaderPanel", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText));
			this.m_tree.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyle("FocusedCell", "IxlevikTree", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", default(DevExpress.Utils.StyleOptions), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText));
			this.m_tree.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyle("FocusedRow", "IxlevikTree", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", ((DevExpress.Utils.StyleOptions)((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText));
			this.m_tree.Styles.AddReplace("Row", new DevExpress.Utils.ViewStyle("Row", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText));
			this.m_tree.Styles.AddReplace("SelectedRow", new DevExpress.Utils.ViewStyle("SelectedRow", "IxlevikTree", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", ((DevExpress.Utils.StyleOptions)((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText));
			this.m_tree.Styles.AddReplace("HideSelectionRow", new DevExpress.Utils.ViewStyle("HideSelectionRow", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", ((DevExpress.Utils.StyleOptions)((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
				| DevExpress.Utils.StyleOptions.UseFont) 
				| DevExpress.Utils.StyleOptions.UseForeColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.InactiveCaption, System.Drawing.SystemColors.InactiveCaptionText));
			this.m_tree.Styles.AddReplace("Preview", new DevExpress.Utils.ViewStyle("Preview", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, true, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.Color.Blue));
			this.m_tree.Styles.AddReplace("VertLine", new DevExpress.Utils.ViewStyle("VertLine", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, false, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.Control));
			this.m_tree.Styles.AddReplace("GroupButton", new DevExpress.Utils.ViewStyle("GroupButton", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, false, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.ControlText, System.Drawing.SystemColors.Control));
			this.m_tree.Styles.AddReplace("OddRow", new DevExpress.Utils.ViewStyle("OddRow", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", default(DevExpress.Utils.StyleOptions), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.LightSalmon, System.Drawing.SystemColors.WindowText));
			this.m_tree.Styles.AddReplace("EvenRow", new DevExpress.Utils.ViewStyle("EvenRow", "IxlevikTree", new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", ((DevExpress.Utils.StyleOptions)((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor))), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText));
			this.m_tree.Styles.AddReplace("TreeLine", new DevExpress.Utils.ViewStyle("TreeLine", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ControlDark));
			this.m_tree.Styles.AddReplace("HorzLine", new DevExpress.Utils.ViewStyle("HorzLine", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, false, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.Control));
			this.m_tree.Styles.AddReplace("Empty", new DevExpress.Utils.ViewStyle("Empty", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window));
			this.m_tree.Styles.AddReplace("GroupFooter", new DevExpress.Utils.ViewStyle("GroupFooter", "IxlevikTree", new System.Drawing.Font("Tahoma", 8.25F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText));
			// 
			// m_title
			// 
			this.m_title.Location = new System.Drawing.Point(139, 5);
			this.m_title.Name = "m_title";
			this.m_title.Size = new System.Drawing.Size(289, 19);
			this.m_title.Click += new System.EventHandler(this.m_title_Click);
			// 
			// ChassisPropertyDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(435, 275);
			this.MinimumSize = new System.Drawing.Size(199, 143);
			this.Name = "ChassisPropertyDlg";
			this.Text = "Chassis Properties";
			((System.ComponentModel.ISupportInitialize)(this.m_tree)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Message Handlers

		protected override void OnHelpRequested(HelpEventArgs e) {
			StackManagerHelp.Launch(this, this.GetType().ToString());
			e.Handled = true;
		}

		/// <summary>
		/// Help button hook from the base dialog; it opens the same topic as F1.
		/// </summary>
		protected override void OnDoHelp() {
			StackManagerHelp.Launch(this, this.GetType().ToString());
		}
		#endregion

		private void m_title_Click(object sender, System.EventArgs e) {
		}
	}
}
