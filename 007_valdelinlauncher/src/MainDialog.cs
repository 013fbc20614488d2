/*
 * A small form with three buttons over one server connection. Connect opens a session on localhost
 * port 5568 and adds the licenses given at construction. Stack Manager and Open Test call Connect
 * first when no session exists yet. The test server, the session and the Stack Manager test model
 * are kept in fields and shared by all three handlers, so each later click works against the last
 * session opened.
 */
namespace valdelin.launcher
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using valdelin.sm;
    using valdelin.fo;
	using valdelin.clcs;
	using valdelin.gt;

	/// <summary>
	/// Summary description for Main.
	/// </summary>
	public class MainDialog : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.Button connect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These are set by connect_Click and stay null until the first connection.
		/// </summary>
		private TestServer m_xmlTestServer = null;
		private Session m_xmlSession = null;
		
		private const string s_defaultPortGroup =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<valdelin formatVersion=""1"" schemaVersion=""1"">
  <PortGroup type=""PortGroup"">
    <globalPluginList type=""ListNode"">
      <FilterPlugin type=""FilterPlugin"">
        <comment type=""String"" />
        <ip type=""String"">IGMP; TCP; UDP; IPv6; IPv6-ICMP; IPv6-NoNxt; 1;</ip>
        <mac type=""String"">IPv4; PPPoE Disc; PPPoE Sess; IPv6</mac>
        <initialAction type=""String"">reset</initialAction>
        <childrenList type=""ListNode"" />
        <pppoenetwork type=""Bool"">0</pppoenetwork>
        <icmp type=""String"" />
        <all type=""Bool"">0</all>
        <isis type=""Bool"">0</isis>
        <tcp type=""String"" />
        <pppoecontrol type=""Bool"">0</pppoecontrol>
        <udp type=""String"" />
      </FilterPlugin>
    </globalPluginList>
    <portList type=""StringList"" />
    <stack type=""EthernetPlugin"">
        <macRangeList type=""ListNode"">
          <MacRange type=""MacRange"" objectid=""-1"">
            <name type=""String"">mac-1</name>
            <mac type=""String"">aa:bb:cc:00:00:01</mac>
            <incrementBy type=""String"">00:00:00:00:00:01</incrementBy>
          </MacRange>
        </macRangeList>
      <enabled type=""Bool"">1</enabled>
      <autoNegotiate type=""Bool"">1</autoNegotiate>
      <speed type=""String"">k100FD</speed>
      <comment type=""String"" />
      <childrenList type=""ListNode"">
        <IpV4V6Plugin type=""IpV4V6Plugin"">
          <comment type=""String"">IP</comment>
          <childrenList type=""ListNode"" />
        </IpV4V6Plugin>
      </childrenList>
      <incrementBy type=""String"">00:00:00:00:00:01</incrementBy>
    </stack>
    <name type=""String"">Client Network</name>
  </PortGroup>
</valdelin>
";

		private string[] m_licenses = new string[]{};
		/// <summary>
		/// This is created on the first Stack Manager launch and reused afterwards, so edits made
		/// in one Stack Manager window are still present when it is opened again.
		/// </summary>
		private valdelin.clcs.GenericTestModel stackmanager_config = null;
		private Button m_launchStackManager;
		private Button m_openTestButton;
		

		/// <summary>
		/// The license array must not be null, because connect_Click enumerates it with foreach.
		/// </summary>
		public MainDialog(string[] i_licenses)
		{
			m_licenses = i_licenses;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal, not on finalizer
			// calls.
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
            this.connect = new System.Windows.Forms.Button();
            this.m_launchStackManager = new System.Windows.Forms.Button();
            this.m_openTestButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // connect
            // 
            this.connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connect.Location = new System.Drawing.Point(16, 8);
            this.connect.Name = "connect";
            this.connect.Size = new System.Drawing.Size(96, 23);
            this.connect.TabIndex = 0;
            this.connect.Text = "Connect";
            this.connect.Click += new System.EventHandler(this.connect_Click);
            // 
            // m_launchStackManager
            // 
            this.m_launchStackManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_launchStackManager.Location = new System.Drawing.Point(16, 40);
            this.m_launchStackManager.Name = "m_launchStackManager";
            this.m_launchStackManager.Size = new System.Drawing.Size(96, 23);
            this.m_launchStackManager.TabIndex = 2;
            this.m_launchStackManager.Text = "Stack Manager";
            this.m_launchStackManager.Click += new System.EventHandler(this.OnLaunchStackManager);
            // 
            // m_openTestButton
            // 
            this.m_openTestButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_openTestButton.Location = new System.Drawing.Point(16, 72);
            this.m_openTestButton.Name = "m_openTestButton";
            this.m_openTestButton.Size = new System.Drawing.Size(96, 23);
            this.m_openTestButton.TabIndex = 3;
            this.m_openTestButton.Text = "Open Test";
            this.m_openTestButton.Click += new System.EventHandler(this.onOpenTest);
            // 
            // MainDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(128, 110);
            this.Controls.Add(this.m_openTestButton);
            this.Controls.Add(this.m_launchStackManager);
            this.Controls.Add(this.connect);
            this.Name = "MainDialog";
            this.Text = "Main";
            this.ResumeLayout(false);

		}
		#endregion

		private void connect_Click(object sender, System.EventArgs e)
		{
			// Change the Cursor State.
			Cursor c = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			Cursor.Current = c;
			
			// Host and port are fixed here, so the -host and -port options parsed by Launcher do
			// not reach this form.
			ITransactionContext ctx = TransactionFactory.Factory.CreateTransactionContext();
		    ctx.Init("localhost", 5568);
		    m_xmlTestServer = (TestServer) ctx.FindObject(1);

			// OpenSession fills m_xmlSession through ref. Each click opens another session and
			// replaces the stored one. The application is the one the server saves every test under,
			// so Open Test lists them.
			m_xmlTestServer.OpenSession("ZalraRix", System.Environment.UserName, System.Environment.MachineName, 300, ref m_xmlSession);
	
			// Licenses attach to this session only, so they are added again on each connection.
			foreach (string license in m_licenses)
				m_xmlSession.AddLicense(license);
		}

		private void OnLaunchStackManager(object sender, System.EventArgs e)
		{
			// Static Stack Manager setup runs before any app is built.
			StackManagerPlugin.InitStaticOnce();

			// Handlers pass a null sender and null args, which connect_Click does not read.
			if (m_xmlSession == null)
				connect_Click(null, null);
				
			if (stackmanager_config == null) 
			{
				Test config = null;
				// CreateTest fills config through ref, and the new test also becomes the session's
				// editable test; the cast throws InvalidCastException if the server returns
				// another Test type.
				m_xmlSession.CreateTest(ref config);
				m_xmlSession.editableTest = config;
				stackmanager_config = (valdelin.clcs.GenericTestModel) config;
			}

			StackManagerApp app = new StackManagerApp(stackmanager_config, m_xmlTestServer);
			// Options are passed as string name/value pairs, and the log window height is given in
			// pixels as text.
			app.SetUIOption("StandAlone", "StandAlone");
            app.SetUIOption("LogWindowHeightPixels", "40");
			// The app is shown modally with this form as owner, and the result is ignored here,
			// unlike in Launcher's stack mode.
			app.ShowDialog(this);
			app.Dispose();
		}

		private void onOpenTest(object i_sender, System.EventArgs i_eventArgs)
		{
			if (m_xmlSession == null)
				connect_Click(null, null);

            // The open dialog is given the session that connect_Click stored.
            valdelin.fo.FileOpen fileOpenDialog = new valdelin.fo.FileOpen(m_xmlSession);

            // The dialog is modal without an owner and is disposed once it closes, since the
            // instance is not reused.
            fileOpenDialog.ShowDialog();
			fileOpenDialog.Dispose();
		}
	}
}
