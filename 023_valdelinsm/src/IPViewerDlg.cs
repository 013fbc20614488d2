/*
 * Shows, in a grid, the test IP addresses and VLAN settings of every port in one port group. The
 * constructor builds the grid with a fixed set of columns and binds it to an empty row list.
 * OnLoad then fills that list through LoadData, which asks the group for its ports and then for
 * the addresses of each port in turn. If loading fails, the error is shown and the dialog closes
 * itself; on closing, the window position is stored again.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using valdelin.gt;
using valdelin.clcs;
using valdelin.sm.tools;

#endregion

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for IPViewer.
	/// </summary>
	public class IPViewerDlg : Form
	{
		/// <summary>
		/// Row list bound to the grid. LoadData clears it and adds one row for each interface of
		/// each port.
		/// </summary>
		private IPAddressGridData		m_data;
		/// <summary>
		/// May be null, in which case LoadData leaves the grid empty and still succeeds.
		/// </summary>
		private PortGroup				m_group;
        private IxlevikGridControl			m_grid;
        private IxlevikGridView			m_gridView;
		private SimpleButton			m_help;
		private Panel					m_gridPanel;
		private SimpleButton			m_close;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		//*************************************************************************
		//* Name:	Constructor
		//* Desc:	Initializes the dialog.
		//* Params:	The port group.
		//* Return:	None.
		//*************************************************************************
		public IPViewerDlg(PortGroup group)
		{
			m_data = new IPAddressGridData();
			m_group = group;
			// Must run before the grid is added to m_gridPanel at the end of the constructor,
			// because that panel is created here.
			InitializeComponent();
			AppConfig.LoadPosition(this);

			// ************************************************************
			// Initialize grid
			// ************************************************************
            m_grid = new IxlevikGridControl();
			m_grid.Dock = DockStyle.Fill;
            m_grid.SetDefault();
            m_grid.DataSource = m_data;

            m_gridView = new IxlevikGridView();
            m_gridView.SetDefault();
            m_gridView.GridControl = m_grid;
			// Clearing the columns and turning off auto-population means only the six columns
			// added below appear, rather than one for each property of the row type.
			m_gridView.Columns.Clear();
            m_gridView.OptionsBehavior.AutoPopulateColumns = false;

            // Arguments are the row field, the column caption and the width.
            m_gridView.AddColumn("Port", "Port", 150);
            m_gridView.AddColumn("Address", "IP Address", 150);
			m_gridView.AddColumn("VlanId", "VLAN Id", 80);
			m_gridView.AddColumn("VlanPriority", "VLAN Priority", 80);
			m_gridView.AddColumn("InnerVlanId", "Inner VLAN Id", 80);
			m_gridView.AddColumn("InnerVlanPriority", "Inner VLAN Priority", 80);

            // ************************************************************
            // Set grid column properties.
            // ************************************************************
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in m_gridView.Columns)
            {
                // ************************************************************
                // Disallow sorting of IP address column
                // ************************************************************
                if (col.Name == "coladdress")
                {
                    // Only a column whose Name is "coladdress" loses sorting; every other column
                    // keeps the view's default.
                    col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                }
            }

            // ************************************************************
            // Initialize the grid control to use the bound data view
            // ************************************************************
            m_grid.MainView = m_gridView;

			// Docked to fill the anchored panel, so the grid grows and shrinks with the dialog.
			m_gridPanel.Controls.Add(m_grid);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// On failure LoadData has already shown the error, so the dialog simply closes.
			if (!LoadData())
			{
				Close();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Stored before the base class raises Closing, so the position is written even if a
			// handler then cancels the close.
			AppConfig.WritePosition(this);

			base.OnClosing(e);
		}

		//***************************************************************************
		//* Name:	OnHelpRequested
		//* Desc:	Called when help is requested.
		//* Param1:	The help event.
		//* Return:	None
		//***************************************************************************
		protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs e)
		{
			// Marking the event handled stops it from passing on to parent controls. Help is keyed
			// by the full type name, the same as in DoHelp.
			StackManagerHelp.Launch(this, this.GetType().ToString());	
			e.Handled = true;
		}

		//***************************************************************************
		//* Name:	DoHelp
		//* Desc:	Called when the Help button is clicked.
		//* Param1:	The sender.
		//* Param2:	The event.
		//* Return:	None
		//***************************************************************************
		private void DoHelp(Object sender, EventArgs e)
		{
			StackManagerHelp.Launch(this, this.GetType().ToString());
		}

		private bool LoadData()
		{
			bool result = true;
			using (valdelin.gt.WaitCursor wait = new valdelin.gt.WaitCursor())
			{
				try
				{
					// Cleared first, so a second call does not duplicate rows.
					m_data.Clear();

					PortGroup.PortList ports = null;
					// A one-item list reused for every port, so each GetTestIpAddresses call
					// covers one port and its results can be labelled with that port.
					PortGroup.PortList tports = new PortGroup.PortList();
					if (m_group != null)
					{
						m_group.GetPorts(ref ports);

						foreach (PortGroup.Port port in ports)
						{
							PortGroup.InterfaceInfoList iflist = null;
							tports.Clear();
							tports.Add(port);
							m_group.GetTestIpAddresses(tports, ref iflist);
							// For example, chassis 1, card 2 and port 3 give the label "1:2:3".
							string name = port.chassis + ":" + port.card + ":" + port.port;
							foreach (PortGroup.InterfaceInfo interfaceInfo in iflist)
							{
								m_data.AddData(name, interfaceInfo);
							}
						}
					}	
					// The list sends no change events, so the grid reads its rows again.
					m_grid.RefreshDataSource();
				}
				catch (ClientException ex)
				{
					MiscUtil.ShowException(this, ex);
					// Either kind of exception is shown to the user and makes LoadData return
					// false, which OnLoad answers by closing the dialog.
					result = false;
				}
				catch (Exception ex)
				{
					MiscUtil.ShowException(this, ex);
					result = false;
				}
			}

			return result;
		}

		//*************************************************************************
		//* Name:	Dispose
		//* Desc:	Cleanup resources.
		//* Params:	Disposing.
		//* Return:	None.
		//*************************************************************************
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		//*************************************************************************
		//* Name:	InitializeComponent
		//* Desc:	Initializes controls.
		//* Param1:	None.
		//* Return:	None.
		//*************************************************************************
		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.m_help = new DevExpress.XtraEditors.SimpleButton();
			this.m_close = new DevExpress.XtraEditors.SimpleButton();
			this.m_gridPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_help
			// 
			this.m_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_help.Location = new System.Drawing.Point(384, 212);
			this.m_help.Name = "m_help";
			this.m_help.TabIndex = 6;
			this.m_help.Text = "&Help";
			this.m_help.Click += new System.EventHandler(this.DoHelp);
			// 
			// m_close
			// 
			this.m_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_close.Location = new System.Drawing.Point(304, 212);
			this.m_close.Name = "m_close";
			this.m_close.TabIndex = 5;
			this.m_close.Text = "&Close";
			// 
			// m_gridPanel
			// 
			this.m_gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_gridPanel.Location = new System.Drawing.Point(8, 11);
			this.m_gridPanel.Name = "m_gridPanel";
			this.m_gridPanel.Size = new System.Drawing.Size(450, 191);
			this.m_gridPanel.TabIndex = 7;
			// 
			// IPViewerDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_close;
			this.ClientSize = new System.Drawing.Size(466, 242);
			this.Controls.Add(this.m_gridPanel);
			this.Controls.Add(this.m_help);
			this.Controls.Add(this.m_close);
			this.Name = "IPViewerDlg";
			this.Text = "Allocated IP Addresses";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
