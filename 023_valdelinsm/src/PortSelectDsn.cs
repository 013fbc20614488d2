/*
 * A Windows Forms dialog titled "Port Assignment" shows a chassis/card/port tree on the left and a
 * port group tree on the right, separated by a 30-pixel splitter. The constructor moves the two
 * transfer buttons off the form and onto the splitter, centred between the trees. A nesting
 * counter shares one progress strip across overlapping operations, showing an animation while any
 * operation is open. No event handlers are wired here.
 */
namespace valdelin.sm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraGrid;
	using DevExpress.XtraEditors.Repository;
	using System.Resources;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraEditors;

	/// <summary>
	/// Port/Chassis lister.
	/// </summary>
	public class PortSelectDsn : System.Windows.Forms.Form
	{
		//----------------------------------------
		#region Designer dec

		protected System.Windows.Forms.ImageList	m_imageLst;
		protected DevExpress.XtraEditors.SimpleButton	m_addChassis;
		protected DevExpress.XtraEditors.SimpleButton m_removeChassis;
		protected DevExpress.XtraEditors.SimpleButton m_Refresh;
		protected DevExpress.XtraEditors.SimpleButton m_ok;
		protected DevExpress.XtraEditors.SimpleButton m_cancel;
		protected DevExpress.XtraEditors.SimpleButton m_help;
		protected DevExpress.XtraEditors.SimpleButton m_addPortToGroup;
		protected DevExpress.XtraEditors.SimpleButton m_removePortFromGroup;
		protected System.Windows.Forms.Panel m_panel;
		protected System.Windows.Forms.Splitter m_splitter;
		protected System.Windows.Forms.PictureBox m_progress;
		protected DevExpress.XtraTreeList.TreeList m_chassisTree;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_clChassis;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_clOwner;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_clType;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_clName;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_GroupPort;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_Owner;
		protected DevExpress.XtraTreeList.Columns.TreeListColumn m_type;
		protected DevExpress.XtraTreeList.TreeList m_groupTree;
		 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public PortSelectDsn()
		{
			m_progressCount=0;

			//////////////////////////////////////////////////////////////////////
			// Required for Win Form Designer support
			InitializeComponent();

			//////////////////////////////////////////////////////////////////////
			// Lay out the center manually

			// Remove from the form, we need them on the splitter
			this.Controls.Remove(m_addPortToGroup);
			// Both buttons leave the form's control list before joining the splitter, so they are
			// drawn only inside the splitter.
			this.Controls.Remove(m_removePortFromGroup);

			// With the designer sizes, a 30-wide splitter and 24-wide buttons give cx = ry = 3.
			int cx = (m_splitter.Width - m_addPortToGroup.Width) / 2;
			int ry = (m_splitter.Width - m_removePortFromGroup.Width) / 2;

			// Height 352 minus button 23, halved by integer division, gives 164. Lifted by 10, y1
			// is 154, and y2 is 184, leaving a 7-pixel gap under the first button.
			int y1 = (m_splitter.Height - m_addPortToGroup.Height) / 2;
			y1 -= 10;

			int y2 = y1 + 30;

			m_addPortToGroup.Location = new Point(cx, y1);
			m_removePortFromGroup.Location = new Point(ry, y2);

			// Add to the splitter
			m_splitter.Controls.Add(m_addPortToGroup);
			m_splitter.Controls.Add(m_removePortFromGroup);

			// Set the cursor on them
			m_addPortToGroup.Cursor = Cursors.Arrow;
			// The splitter's own resize cursor would otherwise show over the buttons; the
			// designer's AppStarting cursor is replaced here.
			m_removePortFromGroup.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Clean up any resources being used.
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
			this.components = new System.ComponentModel.Container();
			ResourceManager	resources = new System.Resources.ResourceManager(typeof(PortSelectDsn));
			this.m_panel = new System.Windows.Forms.Panel();
			this.m_groupTree = new DevExpress.XtraTreeList.TreeList();
			this.m_GroupPort = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_Owner = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_type = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_imageLst = new System.Windows.Forms.ImageList(this.components);
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_chassisTree = new DevExpress.XtraTreeList.TreeList();
			this.m_clChassis = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_clOwner = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_clType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_clName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.m_addPortToGroup = new DevExpress.XtraEditors.SimpleButton();
			this.m_removePortFromGroup = new DevExpress.XtraEditors.SimpleButton();
			this.m_addChassis = new DevExpress.XtraEditors.SimpleButton();
			this.m_removeChassis = new DevExpress.XtraEditors.SimpleButton();
			this.m_Refresh = new DevExpress.XtraEditors.SimpleButton();
			this.m_ok = new DevExpress.XtraEditors.SimpleButton();
			this.m_cancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_help = new DevExpress.XtraEditors.SimpleButton();
			this.m_progress = new System.Windows.Forms.PictureBox();
			this.m_panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_groupTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_chassisTree)).BeginInit();
			this.SuspendLayout();
			// 
			// m_panel
			// 
			this.m_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.m_groupTree,
																				  this.m_splitter,
																				  this.m_chassisTree});
			this.m_panel.Location = new System.Drawing.Point(8, 8);
			this.m_panel.Name = "m_panel";
			this.m_panel.Size = new System.Drawing.Size(696, 352);
			this.m_panel.TabIndex = 0;
			// 
			// m_groupTree
			// 
			this.m_groupTree.AllowDrop = true;
			this.m_groupTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.m_groupTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																									   this.m_GroupPort,
																									   this.m_Owner,
																									   this.m_type});
			this.m_groupTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_groupTree.Location = new System.Drawing.Point(366, 0);
			this.m_groupTree.Name = "m_groupTree";
			this.m_groupTree.OptionsBehavior.Editable = false;
			this.m_groupTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_groupTree.OptionsSelection.MultiSelect = true;
			this.m_groupTree.OptionsView.ShowFocusedFrame = false;
			this.m_groupTree.OptionsView.ShowHorzLines = false;
			this.m_groupTree.OptionsView.ShowIndentAsRowStyle = true;
			this.m_groupTree.OptionsView.ShowIndicator = false;
			this.m_groupTree.OptionsView.ShowVertLines = false;
			this.m_groupTree.SelectImageList = this.m_imageLst;
			this.m_groupTree.Size = new System.Drawing.Size(330, 352);
			this.m_groupTree.TabIndex = 3;
			this.m_groupTree.TreeLevelWidth = 12;
			// 
			// m_GroupPort
			// 
			this.m_GroupPort.Caption = "Port Group/Port";
			this.m_GroupPort.FieldName = "GroupName";
			this.m_GroupPort.MinWidth = 67;
			this.m_GroupPort.Name = "m_GroupPort";
			this.m_GroupPort.OptionsColumn.AllowEdit = false;
			this.m_GroupPort.OptionsColumn.AllowFocus = false;
			this.m_GroupPort.OptionsColumn.AllowMove = false;
			this.m_GroupPort.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_GroupPort.OptionsColumn.ShowInCustomizationForm = false;
			this.m_GroupPort.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_GroupPort.VisibleIndex = 0;
			this.m_GroupPort.Width = 88;
			// 
			// m_Owner
			// 
			this.m_Owner.Caption = "Owner";
			this.m_Owner.FieldName = "Owner";
			this.m_Owner.Name = "m_Owner";
			this.m_Owner.OptionsColumn.AllowEdit = false;
			this.m_Owner.OptionsColumn.AllowFocus = false;
			this.m_Owner.OptionsColumn.AllowMove = false;
			this.m_Owner.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_Owner.OptionsColumn.ShowInCustomizationForm = false;
			this.m_Owner.VisibleIndex = 1;
			// 
			// m_type
			// 
			this.m_type.Caption = "Type";
			this.m_type.FieldName = "Type";
			this.m_type.Name = "m_type";
			this.m_type.OptionsColumn.AllowEdit = false;
			this.m_type.OptionsColumn.AllowFocus = false;
			this.m_type.OptionsColumn.AllowMove = false;
			this.m_type.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_type.OptionsColumn.ShowInCustomizationForm = false;
			this.m_type.VisibleIndex = 2;
			// 
			// m_imageLst
			// 
			this.m_imageLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.m_imageLst.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageLst.ImageStream")));
			this.m_imageLst.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// m_splitter
			// 
			this.m_splitter.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.m_splitter.Location = new System.Drawing.Point(336, 0);
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(30, 352);
			this.m_splitter.TabIndex = 1;
			this.m_splitter.TabStop = false;
			// 
			// m_chassisTree
			// 
			this.m_chassisTree.AllowDrop = true;
			this.m_chassisTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.m_chassisTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																										 this.m_clChassis,
																										 this.m_clOwner,
																										 this.m_clType,
																										 this.m_clName});
			this.m_chassisTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_chassisTree.Location = new System.Drawing.Point(0, 0);
			this.m_chassisTree.Name = "m_chassisTree";
			this.m_chassisTree.OptionsBehavior.AutoChangeParent = false;
			this.m_chassisTree.OptionsBehavior.AutoSelectAllInEditor = false;
			this.m_chassisTree.OptionsBehavior.CanCloneNodesOnDrop = true;
			this.m_chassisTree.OptionsBehavior.Editable = false;
			this.m_chassisTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_chassisTree.OptionsSelection.MultiSelect = true;
			this.m_chassisTree.OptionsView.ShowFocusedFrame = false;
			this.m_chassisTree.OptionsView.ShowHorzLines = false;
			this.m_chassisTree.OptionsView.ShowIndentAsRowStyle = true;
			this.m_chassisTree.OptionsView.ShowIndicator = false;
			this.m_chassisTree.OptionsView.ShowVertLines = false;
			this.m_chassisTree.SelectImageList = this.m_imageLst;
			this.m_chassisTree.Size = new System.Drawing.Size(336, 352);
			this.m_chassisTree.TabIndex = 0;
			this.m_chassisTree.TreeLevelWidth = 12;
			// 
			// m_clChassis
			// 
			this.m_clChassis.Caption = "Chassis/Card/Port";
			this.m_clChassis.FieldName = "chassis_card_port";
			this.m_clChassis.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.m_clChassis.MinWidth = 64;
			this.m_clChassis.Name = "m_clChassis";
			this.m_clChassis.OptionsColumn.AllowEdit = false;
			this.m_clChassis.OptionsColumn.AllowFocus = false;
			this.m_clChassis.OptionsColumn.AllowMove = false;
			this.m_clChassis.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.m_clChassis.OptionsColumn.ShowInCustomizationForm = false;
			this.m_clChassis.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_clChassis.VisibleIndex = 0;
			this.m_clChassis.Width = 50;
			// 
			// m_clOwner
			// 
			this.m_clOwner.Caption = "Owner";
			this.m_clOwner.FieldName = "Owner";
			this.m_clOwner.Name = "m_clOwner";
			this.m_clOwner.OptionsColumn.AllowEdit = false;
			this.m_clOwner.OptionsColumn.AllowFocus = false;
			this.m_clOwner.OptionsColumn.AllowMove = false;
			this.m_clOwner.VisibleIndex = 1;
			this.m_clOwner.Width = 20;
			// 
			// m_clType
			// 
			this.m_clType.Caption = "Type";
			this.m_clType.FieldName = "Type";
			this.m_clType.Name = "m_clType";
			this.m_clType.OptionsColumn.AllowEdit = false;
			this.m_clType.OptionsColumn.AllowFocus = false;
			this.m_clType.OptionsColumn.AllowMove = false;
			this.m_clType.VisibleIndex = 2;
			this.m_clType.Width = 40;
			// 
			// m_clName
			// 
			this.m_clName.Caption = "Name";
			this.m_clName.FieldName = "Name";
			this.m_clName.Name = "m_clName";
			this.m_clName.OptionsColumn.AllowEdit = false;
			this.m_clName.OptionsColumn.AllowFocus = false;
			this.m_clName.OptionsColumn.AllowMove = false;
			this.m_clName.VisibleIndex = 3;
			this.m_clName.Width = 39;
			// 
			// m_addPortToGroup
			// 
			this.m_addPortToGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_addPortToGroup.Cursor = System.Windows.Forms.Cursors.AppStarting;
			this.m_addPortToGroup.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_addPortToGroup.ImageIndex = 1;
			this.m_addPortToGroup.ImageList = this.m_imageLst;
			this.m_addPortToGroup.Location = new System.Drawing.Point(348, 364);
			this.m_addPortToGroup.Name = "m_addPortToGroup";
			this.m_addPortToGroup.Size = new System.Drawing.Size(24, 23);
			this.m_addPortToGroup.TabIndex = 1;
			// 
			// m_removePortFromGroup
			// 
			this.m_removePortFromGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_removePortFromGroup.Cursor = System.Windows.Forms.Cursors.AppStarting;
			this.m_removePortFromGroup.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.m_removePortFromGroup.ImageIndex = 0;
			this.m_removePortFromGroup.ImageList = this.m_imageLst;
			this.m_removePortFromGroup.Location = new System.Drawing.Point(380, 364);
			this.m_removePortFromGroup.Name = "m_removePortFromGroup";
			this.m_removePortFromGroup.Size = new System.Drawing.Size(24, 23);
			this.m_removePortFromGroup.TabIndex = 2;
			this.m_removePortFromGroup.Text = "<<";
			// 
			// m_addChassis
			// 
			this.m_addChassis.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_addChassis.Location = new System.Drawing.Point(8, 376);
			this.m_addChassis.Name = "m_addChassis";
			this.m_addChassis.Size = new System.Drawing.Size(80, 24);
			this.m_addChassis.TabIndex = 4;
			this.m_addChassis.Text = "&Add Chassis";
			// 
			// m_removeChassis
			// 
			this.m_removeChassis.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_removeChassis.Location = new System.Drawing.Point(96, 376);
			this.m_removeChassis.Name = "m_removeChassis";
			this.m_removeChassis.Size = new System.Drawing.Size(96, 24);
			this.m_removeChassis.TabIndex = 5;
			this.m_removeChassis.Text = "&Remove Chassis";
			// 
			// m_Refresh
			// 
			this.m_Refresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_Refresh.Location = new System.Drawing.Point(200, 376);
			this.m_Refresh.Name = "m_Refresh";
			this.m_Refresh.Size = new System.Drawing.Size(56, 24);
			this.m_Refresh.TabIndex = 6;
			this.m_Refresh.Text = "R&efresh";
			// 
			// m_ok
			// 
			this.m_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ok.Location = new System.Drawing.Point(528, 376);
			this.m_ok.Name = "m_ok";
			this.m_ok.Size = new System.Drawing.Size(56, 24);
			this.m_ok.TabIndex = 7;
			this.m_ok.Text = "&Ok";
			// 
			// m_cancel
			// 
			this.m_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancel.Location = new System.Drawing.Point(592, 376);
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.Size = new System.Drawing.Size(56, 24);
			this.m_cancel.TabIndex = 8;
			this.m_cancel.Text = "Cancel";
			// 
			// m_help
			// 
			this.m_help.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_help.Location = new System.Drawing.Point(656, 376);
			this.m_help.Name = "m_help";
			this.m_help.Size = new System.Drawing.Size(56, 24);
			this.m_help.TabIndex = 9;
			this.m_help.Text = "Help";
			// 
			// m_progress
			// 
			this.m_progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_progress.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_progress.Location = new System.Drawing.Point(0, 408);
			this.m_progress.Name = "m_progress";
			this.m_progress.Size = new System.Drawing.Size(720, 7);
			this.m_progress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_progress.TabIndex = 10;
			this.m_progress.TabStop = false;
			// 
			// PortSelectDsn
			// 
			this.AcceptButton = this.m_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_cancel;
			this.ClientSize = new System.Drawing.Size(720, 414);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_progress,
																		  this.m_help,
																		  this.m_cancel,
																		  this.m_ok,
																		  this.m_Refresh,
																		  this.m_removeChassis,
																		  this.m_addChassis,
																		  this.m_removePortFromGroup,
																		  this.m_addPortToGroup,
																		  this.m_panel});
			this.Name = "PortSelectDsn";
			this.Text = "Port Assignment";
			this.m_panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_groupTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_chassisTree)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//////////////////////////////////////////////////////////////////////
		// Progress counting
		//
		protected bool InProgress
		{
			// True while any StartProgress call still lacks a matching StopProgress.
			get{return m_progressCount!=0;}
		}

		protected void StartProgress()
		{
			m_progressCount++;
			if (m_progressCount==1)
			{
				// The bitmap is looked up as a resource in the runtime type's assembly and
				// namespace, so a derived class must carry it too.
				m_progress.Image=new Bitmap(this.GetType(), "Resources.Rainbow.gif");
			}
		}

		protected void StopProgress()
		{
			m_progressCount--;
			// The count is clamped at zero, so extra stops are harmless. Start, Start, Stop leaves
			// 1, and the image stays.
			if (m_progressCount<=0)
			{
				m_progressCount=0;
				m_progress.Image=null;
			}
		}

		private int		m_progressCount;
	}
}
