/*
 * Loads a form definition from an XML file into a design surface, lets the user edit it with a
 * toolbox, a property grid and a toolbar, and writes it back to the same file when the dialog
 * closes with OK. The constructor stores the file, object and group, builds the dialog's own
 * controls and then calls Initialize. Initialize sets up the services and designer host, fills the
 * toolbox, and has loadForm deserialize the XML into a DataDrivenForm. That form is placed inside
 * a non-top-level host form whose root designer view fills the left panel. Selection changes drive
 * the property grid and toolbar state, and toolbar clicks and keys go through the menu command
 * service. saveForm reuses the object-to-GUID map captured by loadForm.
 */
namespace valdelin.sm.Design
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using System.Xml;
	using System.Globalization;
    using System.Resources;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

    using valdelin.clcs;
	using valdelin.sm.tools;
	using valdelin.gt;
	
	using DevExpress.XtraGrid;
	using DevExpress.XtraEditors;

	public class FormDesigner : System.Windows.Forms.Form
	{
		#region Class Data

		/// <summary>
		/// Path of the XML definition; loadForm reads it and saveForm overwrites it.
		/// </summary>
		string			m_xmlFile   = null;
		/// <summary>
		/// Object whose data fills the form; its type name also picks the script class, the window
		/// title suffix and the Object Help topic.
		/// </summary>
		ClientObjectBase 	m_object    = null;
		PortGroup 		m_group     = null;

		/// <summary>
		/// Holds the name creation, UI, toolbox and menu command services and is handed to the
		/// designer host; the selection service is looked up from it.
		/// </summary>
		ServiceContainer 	m_serviceContainer = null;
		SMMenuCommandService 	m_menuService = null;

		/// <summary>
		/// Replaced by the deserializer's map in loadForm and handed back to the serializer in
		/// saveForm, so the save uses the same map the load produced.
		/// </summary>
		Hashtable 		m_objectToGuidMap = new Hashtable();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel m_MainPanel;
		private System.Windows.Forms.Splitter m_splitter;
		private System.Windows.Forms.Panel m_pnlViewHost;
		private SMToolboxService m_lstToolbox;
		private System.Windows.Forms.Splitter m_toolsSplitter;
		private System.Windows.Forms.PropertyGrid m_propertyGrid;
		private System.Windows.Forms.Button m_btnOk;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.ToolBar m_toolBar;
		private System.Windows.Forms.Panel m_pnlTools;
		private System.Windows.Forms.Panel m_pnlProperties;
		private System.Windows.Forms.ImageList m_toolBarImages;
		private System.Windows.Forms.ToolBarButton m_alignLeft;
		private System.Windows.Forms.ToolBarButton m_alignCenter;
		private System.Windows.Forms.ToolBarButton m_alignRight;
		private System.Windows.Forms.ToolBarButton m_alignVCenter;
		private System.Windows.Forms.ToolBarButton m_alignTop;
		private System.Windows.Forms.ToolBarButton m_alignBottom;
		private System.Windows.Forms.ToolBarButton m_sameHSize;
		private System.Windows.Forms.ToolBarButton m_sameVSize;
		private System.Windows.Forms.ToolBarButton m_sameSize;
		private System.Windows.Forms.ToolBarButton m_separator1;
		private System.Windows.Forms.ToolBarButton m_delete;
		/// <summary>
		/// Creates every designed component, so they are sited and have designers; OnShown walks
		/// its Components.
		/// </summary>
		SMDesignerHost m_host;
		private System.Windows.Forms.ToolBarButton m_toFront;
		private System.Windows.Forms.ToolBarButton m_toBack;
		private System.Windows.Forms.ToolBarButton m_undo;
		private System.Windows.Forms.ToolBarButton m_redo;
		private System.Windows.Forms.ToolBarButton m_separator2;
		/// <summary>
		/// Root of the deserialized document; it is what saveForm serializes and what updateButtons
		/// keeps from being deleted.
		/// </summary>
		DataDrivenForm m_form;
		private System.Windows.Forms.ToolBarButton m_separator3;
		private System.Windows.Forms.ToolBarButton m_objectHelp;
		private System.Windows.Forms.ToolBarButton m_controlHelp;
		/// <summary>
		/// Non-top-level Form that the root designer shows; it holds m_form docked to fill and is
		/// also kept from deletion.
		/// </summary>
		Form m_editForm;

		/// <summary>
		/// Maps custom control types to the library type whose help topic is shown; a type missing
		/// from the map uses its own topic.
		/// </summary>
		static Hashtable ms_helpTypeMap = new Hashtable();
		
		#endregion
		
		#region Class Construction / Destruction

		/// <summary>
		/// Runs once, before the first instance, so the help map and the serialization filter are
		/// in place before any form is loaded or saved.
		/// </summary>
		static FormDesigner()
		{
			ms_helpTypeMap.Add(typeof(DDRadioButton), typeof(System.Windows.Forms.RadioButton));
			ms_helpTypeMap.Add(typeof(DDLongEdit), typeof(System.Windows.Forms.TextBox));
			ms_helpTypeMap.Add(typeof(DDComboBox), typeof(DevExpress.XtraEditors.ComboBoxEdit));
			ms_helpTypeMap.Add(typeof(DDGridCtrl), typeof(DevExpress.XtraGrid.GridControl));
			ms_helpTypeMap.Add(typeof(DDIPEdit), typeof(System.Windows.Forms.TextBox));
			ms_helpTypeMap.Add(typeof(DynamicGridControl), typeof(DevExpress.XtraGrid.GridControl));
			ms_helpTypeMap.Add(typeof(DevExLookUpEdit), typeof(DevExpress.XtraEditors.LookUpEdit));
			ms_helpTypeMap.Add(typeof(DevExSpinEdit), typeof(DevExpress.XtraEditors.SpinEdit));
			
			XmlSerializeContext.AddFilter(new PropertyFilter(propertyFilter));
			XmlSerializeContext.AddDontRefType( typeof( DevExpress.XtraEditors.Mask.NumericMaskProperties ) );
		}

		/// <summary>
		/// Serialization filter: returns -1 for the Controls property of DataGrid,
		/// DDSubFormHardware or any subclass of them, and 0 for every other type and property pair.
		/// For example, a type derived from DataGrid with property Controls gives -1, while its
		/// other properties give 0.
		/// </summary>
		static int propertyFilter(Type i_type, PropertyInfo i_info)
		{
			if (typeof(DataGrid).IsAssignableFrom(i_type))
			{
	            if (i_info.Name == "Controls")
                {
    				return -1;
               }
			}

			if (typeof(DDSubFormHardware).IsAssignableFrom(i_type))
			{
	            if (i_info.Name == "Controls")
                {
    				return -1;
               }
			}

			return 0;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="i_xmlFile"></param>
		/// <param name="i_object"></param>
		/// <param name="i_group"></param>
        public FormDesigner( string i_xmlFile, ClientObjectBase i_object, PortGroup i_group )
		{
			// Called before any loading happens in Initialize.
			DynamicGridControl.SetFilters();
			
			m_xmlFile = i_xmlFile;
			m_object = i_object;
			m_group = i_group;

			InitializeComponent();

			// With KeyPreview on, this dialog sees key presses before the focused designed
			// control, which onFormDesignerKeyDown relies on.
			KeyPreview = true;
			KeyDown += new KeyEventHandler(onFormDesignerKeyDown);
			
			
			// The extra tabs are registered before Initialize so they are available when the first
			// selection reaches the grid.
			m_propertyGrid.PropertyTabs.AddTabType(typeof(PropGridEventsTab));
			m_propertyGrid.PropertyTabs.AddTabType(typeof(PropGridBindingsTab));

			// The saved position is restored here and written back in Dispose.
			AppConfig.LoadPosition(this);
			
			// Must follow InitializeComponent, because it uses the toolbox list, the view panel
			// and the property grid created there.
			Initialize();
		}

		#endregion
		
		#region Class Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Written before the disposing check, so the position is stored on both dispose paths.
			AppConfig.WritePosition(this);
			
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Mono's ShowDialog disables every other open form, the designed host form too, and the
		/// data bound while loading disables controls that have no value; Mono's designers take
		/// clicks on enabled controls only, so every designed control is enabled again.
		/// </summary>
		protected override void OnShown( EventArgs e )
		{
			foreach (IComponent component in m_host.Components)
			{
				if (component is Control)
					((Control)component).Enabled = true;
			}
			base.OnShown( e );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the toolbar across the top, the design view on the left and the toolbox over the
		/// property grid on the right. ImageIndex values point into the image stream loaded from
		/// resources, and ontoolBarClick and onClosing are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDesigner));
			this.components = new System.ComponentModel.Container();
			this.m_toolBar = new System.Windows.Forms.ToolBar();
			this.m_undo = new System.Windows.Forms.ToolBarButton();
			this.m_redo = new System.Windows.Forms.ToolBarButton();
			this.m_separator2 = new System.Windows.Forms.ToolBarButton();
			this.m_alignLeft = new System.Windows.Forms.ToolBarButton();
			this.m_alignCenter = new System.Windows.Forms.ToolBarButton();
			this.m_alignRight = new System.Windows.Forms.ToolBarButton();
			this.m_alignTop = new System.Windows.Forms.ToolBarButton();
			this.m_alignVCenter = new System.Windows.Forms.ToolBarButton();
			this.m_alignBottom = new System.Windows.Forms.ToolBarButton();
			this.m_sameHSize = new System.Windows.Forms.ToolBarButton();
			this.m_sameVSize = new System.Windows.Forms.ToolBarButton();
			this.m_sameSize = new System.Windows.Forms.ToolBarButton();
			this.m_toFront = new System.Windows.Forms.ToolBarButton();
			this.m_toBack = new System.Windows.Forms.ToolBarButton();
			this.m_separator1 = new System.Windows.Forms.ToolBarButton();
			this.m_delete = new System.Windows.Forms.ToolBarButton();
			this.m_separator3 = new System.Windows.Forms.ToolBarButton();
			this.m_objectHelp = new System.Windows.Forms.ToolBarButton();
			this.m_controlHelp = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarImages = new System.Windows.Forms.ImageList(this.components);
			this.m_MainPanel = new System.Windows.Forms.Panel();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_pnlViewHost = new System.Windows.Forms.Panel();
			this.m_pnlTools = new System.Windows.Forms.Panel();
			this.m_lstToolbox = new valdelin.sm.Design.SMToolboxService();
			this.m_toolsSplitter = new System.Windows.Forms.Splitter();
			this.m_pnlProperties = new System.Windows.Forms.Panel();
			this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.m_btnOk = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_MainPanel.SuspendLayout();
			this.m_pnlTools.SuspendLayout();
			this.m_pnlProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_toolBar
			// 
			this.m_toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.m_undo,
																						 this.m_redo,
																						 this.m_separator2,
																						 this.m_alignLeft,
																						 this.m_alignCenter,
																						 this.m_alignRight,
																						 this.m_alignTop,
																						 this.m_alignVCenter,
																						 this.m_alignBottom,
																						 this.m_sameHSize,
																						 this.m_sameVSize,
																						 this.m_sameSize,
																						 this.m_toFront,
																						 this.m_toBack,
																						 this.m_separator1,
																						 this.m_delete,
																						 this.m_separator3,
																						 this.m_objectHelp,
																						 this.m_controlHelp});
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.ImageList = this.m_toolBarImages;
			this.m_toolBar.Location = new System.Drawing.Point(0, 0);
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.Size = new System.Drawing.Size(824, 28);
			this.m_toolBar.TabIndex = 2;
			this.m_toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ontoolBarClick);
			// 
			// m_undo
			// 
			this.m_undo.ImageIndex = 12;
			this.m_undo.ToolTipText = "Undo";
			// 
			// m_redo
			// 
			this.m_redo.ImageIndex = 13;
			this.m_redo.ToolTipText = "Redo";
			// 
			// m_separator2
			// 
			this.m_separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_alignLeft
			// 
			this.m_alignLeft.ImageIndex = 0;
			this.m_alignLeft.ToolTipText = "Align Left";
			// 
			// m_alignCenter
			// 
			this.m_alignCenter.ImageIndex = 1;
			this.m_alignCenter.ToolTipText = "Align Center";
			// 
			// m_alignRight
			// 
			this.m_alignRight.ImageIndex = 2;
			this.m_alignRight.ToolTipText = "Align Right";
			// 
			// m_alignTop
			// 
			this.m_alignTop.ImageIndex = 3;
			this.m_alignTop.ToolTipText = "Align Top";
			// 
			// m_alignVCenter
			// 
			this.m_alignVCenter.ImageIndex = 4;
			this.m_alignVCenter.ToolTipText = "Align Vertical Center";
			// 
			// m_alignBottom
			// 
			this.m_alignBottom.ImageIndex = 5;
			this.m_alignBottom.ToolTipText = "Align Bottom";
			// 
			// m_sameHSize
			// 
			this.m_sameHSize.ImageIndex = 6;
			this.m_sameHSize.ToolTipText = "Same Horizontal Size";
			// 
			// m_sameVSize
			// 
			this.m_sameVSize.ImageIndex = 7;
			this.m_sameVSize.ToolTipText = "Same Vertical Size";
			// 
			// m_sameSize
			// 
			this.m_sameSize.ImageIndex = 8;
			this.m_sameSize.ToolTipText = "Same Size";
			// 
			// m_toFront
			// 
			this.m_toFront.ImageIndex = 11;
			this.m_toFront.ToolTipText = "Bring To Front";
			// 
			// m_toBack
			// 
			this.m_toBack.ImageIndex = 10;
			this.m_toBack.ToolTipText = "Push To Back";
			// 
			// m_separator1
			// 
			this.m_separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_delete
			// 
			this.m_delete.ImageIndex = 9;
			this.m_delete.ToolTipText = "Delete";
			// 
			// m_separator3
			// 
			this.m_separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// m_objectHelp
			// 
			this.m_objectHelp.ImageIndex = 14;
			this.m_objectHelp.ToolTipText = "Object Help";
			// 
			// m_controlHelp
			// 
			this.m_controlHelp.ImageIndex = 15;
			this.m_controlHelp.ToolTipText = "Control Help";
			// 
			// m_toolBarImages
			// 
			this.m_toolBarImages.ImageSize = new System.Drawing.Size(16, 16);
			this.m_toolBarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolBarImages.ImageStream")));
			this.m_toolBarImages.TransparentColor = System.Drawing.Color.Red;
			// 
			// m_MainPanel
			// 
			this.m_MainPanel.Controls.Add(this.m_splitter);
			this.m_MainPanel.Controls.Add(this.m_pnlViewHost);
			this.m_MainPanel.Controls.Add(this.m_pnlTools);
			this.m_MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_MainPanel.Location = new System.Drawing.Point(0, 28);
			this.m_MainPanel.Name = "m_MainPanel";
			this.m_MainPanel.Size = new System.Drawing.Size(824, 511);
			this.m_MainPanel.TabIndex = 1;
			// 
			// m_splitter
			// 
			this.m_splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_splitter.Location = new System.Drawing.Point(456, 0);
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(8, 511);
			this.m_splitter.TabIndex = 7;
			this.m_splitter.TabStop = false;
			// 
			// m_pnlViewHost
			// 
			this.m_pnlViewHost.BackColor = System.Drawing.SystemColors.Window;
			this.m_pnlViewHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlViewHost.Location = new System.Drawing.Point(0, 0);
			this.m_pnlViewHost.Name = "m_pnlViewHost";
			this.m_pnlViewHost.Size = new System.Drawing.Size(464, 511);
			this.m_pnlViewHost.TabIndex = 9;
			// 
			// m_pnlTools
			// 
			this.m_pnlTools.Controls.Add(this.m_lstToolbox);
			this.m_pnlTools.Controls.Add(this.m_toolsSplitter);
			this.m_pnlTools.Controls.Add(this.m_pnlProperties);
			this.m_pnlTools.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_pnlTools.Location = new System.Drawing.Point(464, 0);
			this.m_pnlTools.Name = "m_pnlTools";
			this.m_pnlTools.Size = new System.Drawing.Size(360, 511);
			this.m_pnlTools.TabIndex = 8;
			// 
			// m_lstToolbox
			// 
			this.m_lstToolbox.BackColor = System.Drawing.SystemColors.Control;
			this.m_lstToolbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lstToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lstToolbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.m_lstToolbox.IntegralHeight = false;
			this.m_lstToolbox.Location = new System.Drawing.Point(0, 0);
			this.m_lstToolbox.Name = "m_lstToolbox";
			this.m_lstToolbox.SelectedCategory = null;
			this.m_lstToolbox.Size = new System.Drawing.Size(360, 79);
			this.m_lstToolbox.Sorted = true;
			this.m_lstToolbox.TabIndex = 2;
			// 
			// m_toolsSplitter
			// 
			this.m_toolsSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_toolsSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_toolsSplitter.Location = new System.Drawing.Point(0, 79);
			this.m_toolsSplitter.Name = "m_toolsSplitter";
			this.m_toolsSplitter.Size = new System.Drawing.Size(360, 8);
			this.m_toolsSplitter.TabIndex = 3;
			this.m_toolsSplitter.TabStop = false;
			// 
			// m_pnlProperties
			// 
			this.m_pnlProperties.Controls.Add(this.m_propertyGrid);
			this.m_pnlProperties.Controls.Add(this.m_btnOk);
			this.m_pnlProperties.Controls.Add(this.m_btnCancel);
			this.m_pnlProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_pnlProperties.Location = new System.Drawing.Point(0, 87);
			this.m_pnlProperties.Name = "m_pnlProperties";
			this.m_pnlProperties.Size = new System.Drawing.Size(360, 424);
			this.m_pnlProperties.TabIndex = 0;
			// 
			// m_propertyGrid
			// 
			this.m_propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_propertyGrid.CommandsVisibleIfAvailable = true;
			this.m_propertyGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.m_propertyGrid.LargeButtons = false;
			this.m_propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.m_propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.Size = new System.Drawing.Size(360, 368);
			this.m_propertyGrid.TabIndex = 5;
			this.m_propertyGrid.Text = "propertyGrid1";
			this.m_propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.m_propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// m_btnOk
			// 
			this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOk.Location = new System.Drawing.Point(176, 384);
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Size = new System.Drawing.Size(80, 24);
			this.m_btnOk.TabIndex = 6;
			this.m_btnOk.Text = "Ok";
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(264, 384);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(80, 24);
			this.m_btnCancel.TabIndex = 7;
			this.m_btnCancel.Text = "Cancel";
			// 
			// FormDesigner
			// 
			this.AcceptButton = this.m_btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(824, 539);
			this.Controls.Add(this.m_MainPanel);
			this.Controls.Add(this.m_toolBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "FormDesigner";
			this.Text = "Stack Manager Form Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.onClosing);
			this.m_MainPanel.ResumeLayout(false);
			this.m_pnlTools.ResumeLayout(false);
			this.m_pnlProperties.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Factory used by the deserializer: controls are made through the host so they join the
		/// design surface; other types go through Activator with nonPublic true, so a non-public
		/// parameterless constructor also works.
		/// </summary>
		private object createInstance(Type type)
		{
			object newObject = null;
			if (typeof(Control).IsAssignableFrom(type))
			{
				newObject = m_host.CreateComponent(type);
			}
			else 
			{
				newObject = Activator.CreateInstance(type, true);
			}

			return newObject;
		}

		private Control loadForm()
		{
			XmlTextReader xmlReader = new XmlTextReader(m_xmlFile);
			// With no resolver, external DTDs and entities in the file are not fetched.
			xmlReader.XmlResolver = null;
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(xmlReader);
			xmlReader.Close();

			SuspendLayout();
            
			// The root is created through the host and given to it before deserialization, so it
			// is a designed component like its children.
			m_form = (DataDrivenForm) m_host.CreateComponent(typeof(DataDrivenForm));
			m_host.m_form = m_form;
			
			XmlSerializeContext context = new XmlSerializeContext();
			context.CreateInstance = new CreateInstanceHandler(createInstance);
			// Fills m_form from the XML, creating each nested object through createInstance.
			context.Deserialize(xmlDocument, m_form);
			m_objectToGuidMap = context.ObjectToGuidMap;
			// Runs after deserialization, once all components exist.
			m_host.RehashComponents();
			m_form.CollectControls();
			
			m_form.SetData(m_object, true);
            
            try
            {
                // Any failure here is shown and loading continues without the script. If the class
                // is missing, CreateInstance yields null and the first SetForm call throws into
                // the same catch.
                CodeGenerator codeGen = new CodeGenerator(m_form);
                Assembly assembly = codeGen.Compile(DateTime.Now);
                // The script class name follows the edited object's type. For example, an object
                // of type Foo needs the class valdelin.sm.form.Foo_Script.
                IFormScript script = (IFormScript)assembly.CreateInstance(
                   String.Format("valdelin.sm.form.{0}_Script", m_object.GetType().Name));
                // The form is attached only for the SetObject call and detached right after.
                script.SetForm(m_form);
                script.SetObject(m_group, m_object);
                script.SetForm(null);
            }
            catch (Exception exception)
            {
                valdelin.sm.MiscUtil.ShowException(this, exception);
            }
            
			ResumeLayout(true);

			// For an object of type Foo the title becomes "Stack Manager Form Editor (Foo)".
			Text = Text + " (" + m_object.GetType().Name + ")";

			return m_form;
		}

		/// <summary>
		/// Returns true once the file is written; any exception is shown and gives false, which
		/// onClosing uses to keep the dialog open.
		/// </summary>
		private bool saveForm()
		{
			try
			{
				using( WaitCursor waitCursor = new WaitCursor() )
				{
					// The controls read their Enabled state through the host form, so it is enabled
					// while the form is written.
					m_editForm.Enabled = true;
					XmlSerializeContext context = new XmlSerializeContext();
					StreamWriter sw = new StreamWriter(m_xmlFile);
					context.ObjectToGuidMap = m_objectToGuidMap;
					context.Serialize(m_form, sw);
					sw.Close();
					
					return true;
				}
			}
			catch (Exception exception)
			{
				valdelin.sm.MiscUtil.ShowException(this,exception);
			}

			return false;
		}

		void Initialize()
		{
			// Design mode stays off while the form is built and loaded, and is turned on only
			// after the view is attached.
			SMDesignSite.SetDesignMode(false);

			m_serviceContainer = new ServiceContainer();

			m_serviceContainer.AddService(typeof(INameCreationService), new SMNameCreationService());
			m_serviceContainer.AddService(typeof(IUIService), new GUIService(this));

			m_host = new SMDesignerHost(m_serviceContainer);
			m_host.AddExtenderProvider(new ListProvider());
			m_host.AddExtenderProvider(new ComboProvider());
			m_host.AddExtenderProvider(new EnabledDevExProvider());
			
			m_serviceContainer.AddService(typeof(IToolboxService), m_lstToolbox);
			// The toolbox is given the view panel it works with before it is filled.
			m_lstToolbox.m_designPanel = m_pnlViewHost;
			PopulateToolbox((IToolboxService)m_serviceContainer.GetService(typeof(IToolboxService)));

			m_menuService = new SMMenuCommandService();
			m_serviceContainer.AddService(typeof(IMenuCommandService), m_menuService);

			// Create the host form for the document
			m_editForm = (Form) m_host.CreateComponent(typeof(Form));
			// A non-top-level form can be added as a child control, which the root designer view
			// needs.
			m_editForm.TopLevel = false;
			m_editForm.Text = "";

			{
				Control dataDrivenForm = loadForm();
				dataDrivenForm.Dock = DockStyle.Fill;
				// Taken before the docked form is added, so the host form's client area matches
				// the size stored in the XML.
				m_editForm.ClientSize = dataDrivenForm.Size;
				m_editForm.Controls.Add(dataDrivenForm);
			}

			// Works only because m_editForm was made by the host, which gives it a root designer.
			IRootDesigner rootDesigner = (IRootDesigner)m_host.GetDesigner(m_editForm);
			Control view = (Control) rootDesigner.GetView(ViewTechnology.Default);
			view.Dock = DockStyle.Fill;
			m_pnlViewHost.Controls.Add( view );
			
			SMDesignSite.SetDesignMode(true);

			ISelectionService selectionService = (ISelectionService)m_serviceContainer.GetService(typeof(ISelectionService));
			selectionService.SelectionChanged += new EventHandler(OnSelectionChanged);

			m_host.Activate();
		}

		/// <summary>
		/// Adds one toolbox entry for a type with the given display text.
		/// </summary>
		static void addControlType(IToolboxService i_toolbox, Type i_type, string i_display)
		{
				ToolboxItem button = new ToolboxItem(i_type);
				button.DisplayName = i_display;
				i_toolbox.AddToolboxItem(button);
		}

		/// <summary>
		/// The list is sorted, so entries show alphabetically, not in call order.
		/// </summary>
		void PopulateToolbox(IToolboxService i_toolbox)
		{
			addControlType(i_toolbox, typeof(Button), "MS Button");
			addControlType(i_toolbox, typeof(CheckBox), "MS Check Box");
			addControlType(i_toolbox, typeof(ListBox), "MS List Box");
			addControlType(i_toolbox, typeof(CheckedListBox), "MS Checked List Box");
			addControlType(i_toolbox, typeof(System.Windows.Forms.ComboBox), "MS Combo Box");
			addControlType(i_toolbox, typeof(DataGrid), "MS Data Grid");
			addControlType(i_toolbox, typeof(TextBox), "MS Text Box");
			addControlType(i_toolbox, typeof(DateTimePicker), "MS Date/Time Picker");
			addControlType(i_toolbox, typeof(GroupBox), "MS Group Box");
			addControlType(i_toolbox, typeof(HScrollBar), "MS Horizontal Scroll Bar");
			addControlType(i_toolbox, typeof(Label), "MS Label");
			addControlType(i_toolbox, typeof(LinkLabel), "MS Link Label");
			addControlType(i_toolbox, typeof(ListView), "MS List View");
			addControlType(i_toolbox, typeof(MonthCalendar), "MS Calendar");
			addControlType(i_toolbox, typeof(DomainUpDown), "MS Spin Control");
			addControlType(i_toolbox, typeof(NumericUpDown), "MS Numeric Spin Control");
			addControlType(i_toolbox, typeof(Panel), "MS Panel");
			addControlType(i_toolbox, typeof(PictureBox), "MS Picture Box");
			addControlType(i_toolbox, typeof(ProgressBar), "MS Progress Bar");
			addControlType(i_toolbox, typeof(RadioButton), "MS Radio Button");
			addControlType(i_toolbox, typeof(RichTextBox), "MS Rich Edit");
			addControlType(i_toolbox, typeof(Splitter), "MS Splitter");
			addControlType(i_toolbox, typeof(StatusBar), "MS Status Bar");
			addControlType(i_toolbox, typeof(TabControl), "MS TabControl");
			addControlType(i_toolbox, typeof(TrackBar), "MS Track Bar");
			addControlType(i_toolbox, typeof(TreeView), "MS Tree View");
			addControlType(i_toolbox, typeof(VScrollBar), "MS Vertical Scroll Bar");

			addControlType(i_toolbox, typeof(DDRadioButton), "Ixlevik  Radio Button" );
			addControlType(i_toolbox, typeof(DynamicGridControl), "Ixlevik  Dynamic Grid Control");

			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.TextEdit), "DevEx  Text Edit Box");
			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.SimpleButton), "DevEx  Button");
			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.ButtonEdit), "DevEx  Button Edit Box");
			addControlType(i_toolbox, typeof(DevExSpinEdit), "DevEx  Spin Edit Box");
			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.DateEdit), "DevEx  Date Edit Box");
			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.TimeEdit), "DevEx  Time Edit Box");
			addControlType(i_toolbox, typeof(DevExpress.XtraEditors.CheckEdit), "DevEx  Check Box");
			addControlType(i_toolbox, typeof(DevExLookUpEdit), "DevEx  LookUp Edit");
		}

		/// <summary>
		/// With several components selected, the grid gets all of them and edits their shared
		/// properties; with none it is cleared.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			ISelectionService selectionService = (ISelectionService)m_serviceContainer.GetService(typeof(ISelectionService));
			if (selectionService.SelectionCount == 0)
			{
				m_propertyGrid.SelectedObject = null;
			}
			else
			{
				Object[] objs = new Object[selectionService.SelectionCount];
				selectionService.GetSelectedComponents().CopyTo(objs, 0);
				m_propertyGrid.SelectedObjects = objs;
			}

			updateButtons();
		}

		/// <summary>
		/// For one selected control, Control Help, Delete, Bring To Front and Push To Back are
		/// enabled, but align and size need two or more. Delete is off whenever either root form is
		/// in the selection. Undo and redo are hidden on every update.
		/// </summary>
		private void updateButtons()
		{
			ISelectionService ss = (ISelectionService)m_serviceContainer.GetService(typeof(ISelectionService));

			m_controlHelp.Enabled = ss.SelectionCount == 1;
			m_alignLeft.Enabled = ss.SelectionCount > 1;
			m_alignCenter.Enabled = ss.SelectionCount > 1;
			m_alignRight.Enabled = ss.SelectionCount > 1;
			m_alignVCenter.Enabled = ss.SelectionCount > 1;
			m_alignTop.Enabled = ss.SelectionCount > 1;
			m_alignBottom.Enabled = ss.SelectionCount > 1;
			m_sameHSize.Enabled = ss.SelectionCount > 1;
			m_sameVSize.Enabled = ss.SelectionCount > 1;
			m_sameSize.Enabled = ss.SelectionCount > 1;
			m_delete.Enabled = ss.SelectionCount > 0 && !ss.GetComponentSelected(m_form) && !ss.GetComponentSelected(m_editForm);
			m_toFront.Enabled = ss.SelectionCount > 0;
			m_toBack.Enabled = ss.SelectionCount > 0;
			m_undo.Visible = false;
			m_redo.Visible = false;
		}

		/// <summary>
		/// Sends the same Delete command as the toolbar button and the Delete key.
		/// </summary>
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			m_menuService.GlobalInvoke( StandardCommands.Delete );
		}


		/// <summary>
		/// Only an OK close saves; if saving fails the close is cancelled so the edits stay open.
		/// Cancel closes without writing.
		/// </summary>
		private void onClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( DialogResult == DialogResult.OK )
			{
				if( !saveForm() )
					e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Launches H2Viewer.exe from the folder of the running assembly. For DDComboBox the
		/// keyword is "K$DevExpress.XtraEditors.ComboBoxEdit class". Any failure is written to the
		/// console only.
		/// </summary>
		private void showHelpForClass( Type type )
		{
			try
			{
				Type helpType = (Type)ms_helpTypeMap[type];
				if ( helpType == null ) helpType = type;
				
				Assembly assembly = Assembly.GetExecutingAssembly();
				// CodeBase is a URI, and LocalPath turns it into a file path.
				Uri uri = new Uri(assembly.CodeBase);
				string path = Path.Combine(Path.GetDirectoryName(uri.LocalPath), "H2Viewer.exe");

				ProcessStartInfo processInfo = new ProcessStartInfo();
				processInfo.FileName = path;
				processInfo.WindowStyle = ProcessWindowStyle.Normal;
				processInfo.ErrorDialog = true;
				processInfo.ErrorDialogParentHandle = this.Handle;
				processInfo.Arguments = "/appid valdelin.ms.Design.FormDesigner /helpcol \"ms-help://MS.VSCC.2003\"";
				processInfo.Arguments += string.Format(" /keyword \"K${0} class\"", helpType.FullName);
				Process.Start(processInfo);

			}
			catch( Exception e )
			{
				Console.WriteLine(e);
			}
		}

		/// <summary>
		/// Each button maps to one standard command; the Align Center button sends
		/// AlignVerticalCenters and the Align Vertical Center button sends AlignHorizontalCenters.
		/// Control Help acts only when there is a primary selection.
		/// </summary>
		private void ontoolBarClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ISelectionService ss = (ISelectionService)m_serviceContainer.GetService(typeof(ISelectionService));
			if( e.Button == m_alignLeft )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignLeft );
			}
			else if( e.Button == m_alignCenter )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignVerticalCenters );
			}
			else if( e.Button == m_alignRight )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignRight );
			}
			else if( e.Button == m_alignVCenter )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignHorizontalCenters );
			}
			else if( e.Button == m_alignTop )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignTop );
			}
			else if( e.Button == m_alignBottom )
			{
				m_menuService.GlobalInvoke( StandardCommands.AlignBottom );
			}
			else if( e.Button == m_sameHSize )
			{
				m_menuService.GlobalInvoke( StandardCommands.SizeToControlWidth );
			}
			else if( e.Button == m_sameVSize )
			{
				m_menuService.GlobalInvoke( StandardCommands.SizeToControlHeight );
			}
			else if( e.Button == m_sameSize )
			{
				m_menuService.GlobalInvoke( StandardCommands.SizeToControl );
			}
			else if( e.Button == m_delete )
			{
				m_menuService.GlobalInvoke( StandardCommands.Delete );
			}
			else if( e.Button == m_toFront )
			{
				m_menuService.GlobalInvoke( StandardCommands.BringToFront );
			}
			else if( e.Button == m_toBack )
			{
				m_menuService.GlobalInvoke( StandardCommands.SendToBack );
			}
			else if( e.Button == m_undo )
			{
				m_menuService.GlobalInvoke( StandardCommands.Undo );
			}
			else if( e.Button == m_redo )
			{
				m_menuService.GlobalInvoke( StandardCommands.Redo );
			}
			else if( e.Button == m_objectHelp )
			{
				showHelpForClass(m_object.GetType());
			}
			else if( e.Button == m_controlHelp && ss.PrimarySelection != null )
			{
				showHelpForClass(ss.PrimarySelection.GetType());
			}
		}
		
		void onFormDesignerKeyDown( object sender, KeyEventArgs e )
		{
			// Keys are handled only while focus is inside the design view, so typing in the
			// property grid is unaffected.
			if (m_pnlViewHost.ContainsFocus)
			{
				switch( e.KeyCode )
				{
					case Keys.Delete:
						m_menuService.GlobalInvoke( StandardCommands.Delete );
						return;
	
					case Keys.Left:
						ISelectionService ss = (ISelectionService)m_serviceContainer.GetService(typeof(ISelectionService));
						// Copied to an array before the loop, which moves each selected control 4
						// pixels left and skips components that are not controls.
						object[] objs = new Object[ss.SelectionCount];
						ss.GetSelectedComponents().CopyTo(objs, 0);
						foreach( Object component in objs )
						{
							Control c = component as Control;
							if( c != null )
							{
								c.Left -= 4;
							}
						}
						return;
						
				}
			}
		}
		#endregion
	}
}
