/*
 * A WinForms user control that shows one chassis's mode, software versions, cable length, master
 * choice and transmit delay, and writes edits back to the ChassisProperty it holds. Setting
 * ChassisProperty stores the object and pushes its values into the controls through UpdateData.
 * Reading it first runs SaveData, so the caller gets the current edits. The two-argument
 * LoadControlValues fills the master list and must run before the property is set, because
 * UpdateData selects MasterIp only if that text is already in the list. Controls for slaves and
 * for GPS masters share the same rows and are switched by visibility.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using valdelin.clcs;
using valdelin.gt;
using static valdelin.sm.ChassisPropertyDlg;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for ChassisPropertyPage.
	/// </summary>
	public class ChassisPropertyPage : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraEditors.TextEdit m_chassisMode;
		private DevExpress.XtraEditors.TextEdit m_ixosVer;
		private DevExpress.XtraEditors.TextEdit m_hwmVer;
		private System.Windows.Forms.GroupBox m_chassisGroupbox;
		private DevExpress.XtraEditors.ComboBoxEdit m_cableLength;
		private DevExpress.XtraEditors.ComboBoxEdit m_mastersList;
		private System.Windows.Forms.Label m_label2;
		private System.Windows.Forms.Label m_label3;
		private System.Windows.Forms.Label m_label1;
		private System.Windows.Forms.Label m_mastersListLabel;
		private System.Windows.Forms.Label m_cableLengthLabel;
		private System.Windows.Forms.Label m_trasmitDelayLabel1;
		private System.Windows.Forms.Label m_trasmitDelayLabel2;
		private System.Windows.Forms.Label m_trasmitDelayLabel3;
		private DevExpress.XtraEditors.SpinEdit m_trasmitDelay;
		private ChassisProperty m_chassis;

        /// <summary>
        /// Get the chassis object
        /// </summary>
		public ChassisProperty ChassisProperty
		{
            get
            {
                // Reading has a side effect: control values are copied into m_chassis, which must
                // already have been set.
                SaveData();
                return m_chassis;
            }
            set
            {
                m_chassis = value;
                UpdateData();
            }
		}

        public void LoadControlValues(ChassisProperty chassisOfInterest, ChassisProperty[] potentialMasters)
        {
            // Masters get no master list. For a slave, the clear also drops the "None" entry added
            // by the constructor, and the list is refilled with the names of other master chassis.
            if (!chassisOfInterest.Master)
            {
                m_mastersList.Properties.Items.Clear();

                foreach (ChassisProperty chassisProp in potentialMasters)
                {
                    // Reference comparison keeps the chassis itself out even when it appears in
                    // potentialMasters.
                    if ((chassisProp != chassisOfInterest) && (chassisProp.Master))
                    {
                        m_mastersList.Properties.Items.Add(chassisProp.Name);
                    }
                }
            }

            LoadControlValues(chassisOfInterest);
        }

        internal void LoadControlValues(ChassisProperty chassisOfInterest)
        {
            // For example, a GPS master shows "Master (GPS)" and a slave without GPS shows
            // "Slave".
            m_chassisMode.Text = string.Format("{0}{1}",
                (chassisOfInterest.Master) ? "Master" : "Slave",
                (chassisOfInterest.Gps) ? " (GPS)" : "");
            m_ixosVer.Text = chassisOfInterest.IxosVersion;
            m_hwmVer.Text = chassisOfInterest.HwManagerVersion;

            // Show visible controls for slaves
            bool visible = !chassisOfInterest.Master;

            m_cableLength.Visible = visible;
            m_cableLengthLabel.Visible = visible;
            m_mastersList.Visible = visible;
            m_mastersListLabel.Visible = visible;


            // Show visibile controls for masters only.
            visible = chassisOfInterest.Master && chassisOfInterest.Gps;
            // Only a GPS master sees the transmit delay; a slave sees cable length and master list
            // instead, so the two sets never show together.
            m_trasmitDelayLabel1.Visible = visible;
            m_trasmitDelayLabel2.Visible = visible;
            m_trasmitDelayLabel3.Visible = visible;
            m_trasmitDelay.Visible = visible;
        }

        #region Private Members

        private System.ComponentModel.Container components = null;

		public ChassisPropertyPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // The transmit-delay controls are moved onto the cable-length and master-list rows,
            // which works because the two sets are never visible at once.
            m_trasmitDelayLabel1.Top    = m_cableLengthLabel.Top;
            m_trasmitDelayLabel2.Top    = m_cableLengthLabel.Top;
            m_trasmitDelayLabel3.Top    = m_mastersListLabel.Top;
            m_trasmitDelay.Top    = m_cableLength.Top;

			m_chassisMode.Properties.ReadOnly   = true;
            m_ixosVer.Properties.ReadOnly       = true;
            m_hwmVer.Properties.ReadOnly        = true;

            m_cableLength.Properties.Items.Clear();
			// Adds eight entries, 3ft, 6ft, up to 24ft, each holding its boxed int so SaveData and
			// UpdateData can read the number back.
			for( int i = 3; i <= 24; i+=3 )
			{
				// Need name and value pair for IxNET, If we
				// don't we only receive the selected value
				string name = string.Format("{0}ft", i);
				m_cableLength.Properties.Items.Add(new NameObjectPair(name, i));
			}
            m_mastersList.Properties.Items.Add("None");
        }
		
		public void SaveData()
		{
			NameObjectPair pair = m_cableLength.SelectedItem as NameObjectPair;
			// With no selection, CableLength keeps its previous value.
			if( pair != null )
				m_chassis.CableLength = (int)pair.Object;

			string mastersIpAddress = (string)m_mastersList.SelectedItem;
			// A null selection leaves MasterIp unchanged.
			if( mastersIpAddress != null )
				m_chassis.MasterIp = mastersIpAddress;

			// The designer makes the spin edit integer-only with a maximum of 1000, so the decimal
			// converts to a whole int.
			m_chassis.TrasmitDelay = (int)m_trasmitDelay.Value;

		}

		private void UpdateData()
		{
			this.Text = m_chassis.Name;

			// The default is the first entry, 3ft; the loop below replaces it when CableLength
			// equals one of the eight values.
			m_cableLength.SelectedIndex = 0;
			
			m_trasmitDelay.Value = m_chassis.TrasmitDelay;

			LoadControlValues(m_chassis);

			if (!m_chassis.Master)
			{
				int index = m_mastersList.Properties.Items.IndexOf(m_chassis.MasterIp);
                // If MasterIp matches no item text, the combo keeps its earlier selection or shows
                // its null text.
                if (index > -1 )
				    m_mastersList.SelectedIndex = index;
			}

			foreach( NameObjectPair pair in m_cableLength.Properties.Items )
			{
				// The unboxing cast matches the ints boxed in the constructor.
				if( (int)pair.Object == m_chassis.CableLength )
				{
					m_cableLength.SelectedItem = pair;
					break;
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_chassisGroupbox = new System.Windows.Forms.GroupBox();
            this.m_trasmitDelay = new DevExpress.XtraEditors.SpinEdit();
            this.m_trasmitDelayLabel3 = new System.Windows.Forms.Label();
            this.m_trasmitDelayLabel2 = new System.Windows.Forms.Label();
            this.m_trasmitDelayLabel1 = new System.Windows.Forms.Label();
            this.m_chassisMode = new DevExpress.XtraEditors.TextEdit();
            this.m_hwmVer = new DevExpress.XtraEditors.TextEdit();
            this.m_ixosVer = new DevExpress.XtraEditors.TextEdit();
            this.m_mastersList = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_cableLength = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_label1 = new System.Windows.Forms.Label();
            this.m_label3 = new System.Windows.Forms.Label();
            this.m_label2 = new System.Windows.Forms.Label();
            this.m_mastersListLabel = new System.Windows.Forms.Label();
            this.m_cableLengthLabel = new System.Windows.Forms.Label();
            this.m_chassisGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trasmitDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chassisMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hwmVer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ixosVer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mastersList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cableLength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chassisGroupbox
            // 
            this.m_chassisGroupbox.Controls.Add(this.m_trasmitDelay);
            this.m_chassisGroupbox.Controls.Add(this.m_trasmitDelayLabel3);
            this.m_chassisGroupbox.Controls.Add(this.m_trasmitDelayLabel2);
            this.m_chassisGroupbox.Controls.Add(this.m_trasmitDelayLabel1);
            this.m_chassisGroupbox.Controls.Add(this.m_chassisMode);
            this.m_chassisGroupbox.Controls.Add(this.m_hwmVer);
            this.m_chassisGroupbox.Controls.Add(this.m_ixosVer);
            this.m_chassisGroupbox.Controls.Add(this.m_mastersList);
            this.m_chassisGroupbox.Controls.Add(this.m_cableLength);
            this.m_chassisGroupbox.Controls.Add(this.m_label1);
            this.m_chassisGroupbox.Controls.Add(this.m_label3);
            this.m_chassisGroupbox.Controls.Add(this.m_label2);
            this.m_chassisGroupbox.Controls.Add(this.m_mastersListLabel);
            this.m_chassisGroupbox.Controls.Add(this.m_cableLengthLabel);
            this.m_chassisGroupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chassisGroupbox.Location = new System.Drawing.Point(0, 0);
            this.m_chassisGroupbox.Name = "m_chassisGroupbox";
            this.m_chassisGroupbox.Size = new System.Drawing.Size(348, 331);
            this.m_chassisGroupbox.TabIndex = 0;
            this.m_chassisGroupbox.TabStop = false;
            this.m_chassisGroupbox.Text = "Chassis Properties";
            // 
            // m_trasmitDelay
            // 
            this.m_trasmitDelay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_trasmitDelay.Location = new System.Drawing.Point(102, 177);
            this.m_trasmitDelay.Name = "m_trasmitDelay";
            this.m_trasmitDelay.Properties.DisplayFormat.FormatString = "d";
            this.m_trasmitDelay.Properties.EditFormat.FormatString = "d";
            this.m_trasmitDelay.Properties.IsFloatValue = false;
            this.m_trasmitDelay.Properties.Mask.EditMask = "d";
            this.m_trasmitDelay.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_trasmitDelay.Size = new System.Drawing.Size(85, 20);
            this.m_trasmitDelay.TabIndex = 12;
            // 
            // m_trasmitDelayLabel3
            // 
            this.m_trasmitDelayLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_trasmitDelayLabel3.Location = new System.Drawing.Point(12, 210);
            this.m_trasmitDelayLabel3.Name = "m_trasmitDelayLabel3";
            this.m_trasmitDelayLabel3.Size = new System.Drawing.Size(324, 77);
            this.m_trasmitDelayLabel3.TabIndex = 14;
            this.m_trasmitDelayLabel3.Text = "Transmit Delay is a chassis chain time delay that is added to Start Transmit and " +
                "Clear Timestamps actions. This value is a global value for the entire virtual ch" +
                "assis chain.";
            // 
            // m_trasmitDelayLabel2
            // 
            this.m_trasmitDelayLabel2.Location = new System.Drawing.Point(190, 177);
            this.m_trasmitDelayLabel2.Name = "m_trasmitDelayLabel2";
            this.m_trasmitDelayLabel2.Size = new System.Drawing.Size(61, 20);
            this.m_trasmitDelayLabel2.TabIndex = 13;
            this.m_trasmitDelayLabel2.Text = "seconds";
            this.m_trasmitDelayLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_trasmitDelayLabel1
            // 
            this.m_trasmitDelayLabel1.Location = new System.Drawing.Point(12, 177);
            this.m_trasmitDelayLabel1.Name = "m_trasmitDelayLabel1";
            this.m_trasmitDelayLabel1.Size = new System.Drawing.Size(94, 20);
            this.m_trasmitDelayLabel1.TabIndex = 11;
            this.m_trasmitDelayLabel1.Text = "Transmit Delay";
            this.m_trasmitDelayLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_chassisMode
            // 
            this.m_chassisMode.EditValue = "";
            this.m_chassisMode.Location = new System.Drawing.Point(102, 24);
            this.m_chassisMode.Name = "m_chassisMode";
            this.m_chassisMode.Size = new System.Drawing.Size(152, 20);
            this.m_chassisMode.TabIndex = 2;
            // 
            // m_hwmVer
            // 
            this.m_hwmVer.EditValue = "";
            this.m_hwmVer.Location = new System.Drawing.Point(102, 89);
            this.m_hwmVer.Name = "m_hwmVer";
            this.m_hwmVer.Size = new System.Drawing.Size(152, 20);
            this.m_hwmVer.TabIndex = 6;
            // 
            // m_ixosVer
            // 
            this.m_ixosVer.EditValue = "";
            this.m_ixosVer.Location = new System.Drawing.Point(102, 53);
            this.m_ixosVer.Name = "m_ixosVer";
            this.m_ixosVer.Size = new System.Drawing.Size(152, 20);
            this.m_ixosVer.TabIndex = 4;
            // 
            // m_mastersList
            // 
            this.m_mastersList.Location = new System.Drawing.Point(102, 147);
            this.m_mastersList.Name = "m_mastersList";
            this.m_mastersList.Properties.NullText = "Select A Master Chassis";
            this.m_mastersList.Size = new System.Drawing.Size(152, 20);
            this.m_mastersList.TabIndex = 10;
            // 
            // m_cableLength
            // 
            this.m_cableLength.AllowDrop = true;
            this.m_cableLength.EditValue = "";
            this.m_cableLength.Location = new System.Drawing.Point(102, 118);
            this.m_cableLength.Name = "m_cableLength";
            this.m_cableLength.Size = new System.Drawing.Size(152, 20);
            this.m_cableLength.TabIndex = 8;
            // 
            // m_label1
            // 
            this.m_label1.Location = new System.Drawing.Point(12, 24);
            this.m_label1.Name = "m_label1";
            this.m_label1.Size = new System.Drawing.Size(94, 20);
            this.m_label1.TabIndex = 1;
            this.m_label1.Text = "Chassis Mode";
            this.m_label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_label3
            // 
            this.m_label3.Location = new System.Drawing.Point(12, 76);
            this.m_label3.Name = "m_label3";
            this.m_label3.Size = new System.Drawing.Size(94, 33);
            this.m_label3.TabIndex = 5;
            this.m_label3.Text = "Hardware Manager Version";
            this.m_label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_label2
            // 
            this.m_label2.Location = new System.Drawing.Point(12, 53);
            this.m_label2.Name = "m_label2";
            this.m_label2.Size = new System.Drawing.Size(94, 20);
            this.m_label2.TabIndex = 3;
            this.m_label2.Text = "IxOS Version";
            this.m_label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_mastersListLabel
            // 
            this.m_mastersListLabel.Location = new System.Drawing.Point(12, 147);
            this.m_mastersListLabel.Name = "m_mastersListLabel";
            this.m_mastersListLabel.Size = new System.Drawing.Size(94, 20);
            this.m_mastersListLabel.TabIndex = 9;
            this.m_mastersListLabel.Text = "Master of Slave";
            this.m_mastersListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cableLengthLabel
            // 
            this.m_cableLengthLabel.Location = new System.Drawing.Point(12, 118);
            this.m_cableLengthLabel.Name = "m_cableLengthLabel";
            this.m_cableLengthLabel.Size = new System.Drawing.Size(94, 20);
            this.m_cableLengthLabel.TabIndex = 7;
            this.m_cableLengthLabel.Text = "Cable Length";
            this.m_cableLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChassisPropertyPage
            // 
            this.Controls.Add(this.m_chassisGroupbox);
            this.Name = "ChassisPropertyPage";
            this.Size = new System.Drawing.Size(348, 331);
            this.m_chassisGroupbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_trasmitDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chassisMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_hwmVer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ixosVer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mastersList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cableLength.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		}
}
