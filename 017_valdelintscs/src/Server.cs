/*
 * Hosts the test server process. Run drives startup in a fixed order: it parses arguments and
 * environment settings, sets up logging and the message cache, optionally launches StatTestSource,
 * and starts XPServer. It then registers built-in and plugin classes and writes the listening port
 * to a temp file, also sending it through a named pipe when requested. Last, it starts two
 * IMMonitor threads and reads the package list. ShutdownSignal stops IMMonitor and ends the
 * process with exit code 0, or 1 if shutdown throws, while the finalizer removes the port file.
 */
namespace valdelin.tscs {
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Threading;
using valdelin.ct;
using System.Diagnostics;
using System.Reflection;


internal class Server { 

  /// <summary>
  /// Set by every constructor call, so CurrentServer returns the latest Server created, or null
  /// before any exists.
  /// </summary>
  private static Server ms_server = null;

  public Server() {
    Server.ms_server = this;
	}

  ~Server() {
    try {
      // Any failure is swallowed, since an exception escaping a finalizer would end the process.
      File.Delete(this.m_portFile);
    }
    catch (Exception) {
    }
  }

	/// <summary>
	/// Full path of the temp file holding the server port; Run sets it and the finalizer deletes
	/// the file.
	/// </summary>
	private string m_portFile = "";

  /// <summary>
  /// Holds the StatTestSource process only when this server launched it; otherwise it stays null.
  /// </summary>
  private Process m_statTestSource = null;
  /// <summary>
  /// Win32 FindWindow returns a nonzero handle for a top-level window whose title matches
  /// lpWindowName, and 0 when none does; a null class name matches any class.
  /// </summary>
  [DllImport("user32", EntryPoint = "FindWindow")]
  public static extern int FindWindowA(string lpClassName, string lpWindowName);

  /// <summary>
  /// Set by --launch-test-source; ParseArguments resets it to false when setDefaults is true.
  /// </summary>
  private bool m_launchTestSource = false;

  /// <summary>
  /// Set by --local; it makes Run also send the port through the launch pipe.
  /// </summary>
  private bool m_local = false;

  public static Server CurrentServer { get {return ms_server;} }

  private static valdelin.ct.Trace Tr = new valdelin.ct.Trace("TestServerMain", 200);

  /// <summary>
  /// Forwards a format string and its arguments to the shared trace Tr.
  /// </summary>
  internal static void traceF(string i_fmt, params object[] i_args) {
    Tr.Msg(i_fmt, i_args);
  }

  private Process LaunchProcess(string i_path, string i_exe, string i_args, bool i_hideProcess) {
    ProcessStartInfo processInfo = new ProcessStartInfo();
    // The path is joined with a backslash, which gives a Windows-style path.
    processInfo.FileName = i_path + "\\" + i_exe;
    processInfo.Arguments = i_args;
    if (i_hideProcess) {
      processInfo.WindowStyle = ProcessWindowStyle.Hidden;
    }
    else {
      processInfo.WindowStyle = ProcessWindowStyle.Normal;
    }
    processInfo.CreateNoWindow = false;
    Process process = null;
    try {
      process = Process.Start(processInfo);
    } catch (Exception e) {
      Console.WriteLine("Process Launch Error: file='{0}' args='{1}'\n{2}\n\n", processInfo.FileName, processInfo.Arguments, e.ToString());
      // A launch failure is printed with the file name and arguments and then rethrown to the
      // caller.
      throw e;
    }
    return process;
  }

  public string GetAppDir() {
    // The executing assembly's first module is used, so the result follows where the assembly was
    // loaded from rather than the working directory.
    Module module = Assembly.GetExecutingAssembly().GetModules()[0];
    string appFile = module.FullyQualifiedName;
    string appDir = Path.GetDirectoryName(appFile);
    return appDir;
  }

  public string GetUserTempFolder() {
    return Path.GetTempPath();
  }

  private void LaunchExternalProcesses() {
    string path = GetAppDir();
    if (m_launchTestSource) {
      int hwnd = 0;
      try {
        // A running StatTestSource is detected by a window titled with its full path; a new one is
        // launched only when no such window exists.
        hwnd = FindWindowA(null, path + "\\StatTestSource.exe");
      } catch (DllNotFoundException) {
        // No user32 (Mono on Linux): no window can be found, as when none has the title.
      }
      if (hwnd == 0) {
        m_statTestSource = LaunchProcess(path, "StatTestSource.exe", "StatTestSource -client_port", false);
      }
    }
  }

  private void ParseArguments(string[] args, bool setDefaults) {
    // Defaults and environment overrides apply only when setDefaults is true; the argument loop
    // runs either way, so command-line flags override these values.
    if (setDefaults) {
      m_launchTestSource = false;
      string traceLevel = System.Environment.GetEnvironmentVariable("TESTSERVER_TRACELEVEL");
      if (traceLevel != null) {
        // A value that does not parse leaves the level at 200, so TESTSERVER_TRACELEVEL=abc sets
        // level 200 and prints it.
        int v = 200;
        try {
          v = int.Parse(traceLevel);
        }
        catch (Exception) { }
        valdelin.ct.Trace.TraceLevel = v;
        Console.WriteLine("Setting trace level from TESTSERVER_TRACELEVEL to {0}", v);
      }

      string arpMaxRetryNumber = System.Environment.GetEnvironmentVariable("TESTSERVER_ARP_MAX_RETRY_NUMBER");
      if (arpMaxRetryNumber != null) {
        // The current setting is the starting point, so an unparsable value leaves it unchanged;
        // the wait setting below follows the same pattern.
        int v = valdelin.ct.Services.arpMaxRetry;
        try {
          v = int.Parse(arpMaxRetryNumber);
        }
        catch (Exception) { }
        valdelin.ct.Services.arpMaxRetry = v;
        Console.WriteLine("Setting ARP_MAX_RETRY from TESTSERVER_ARP_MAX_RETRY_NUMBER to {0}", v);
      }

      string arpWaitBeforeRetryMSec = System.Environment.GetEnvironmentVariable("TESTSERVER_ARP_WAIT_BEFORE_RETRY_MSEC");
      if (arpWaitBeforeRetryMSec != null) {
        int v = valdelin.ct.Services.arpWaitBeforeRetryMSec;
        try {
          v = int.Parse(arpWaitBeforeRetryMSec);
        }
        catch (Exception) { }
        valdelin.ct.Services.arpWaitBeforeRetryMSec = v;
        Console.WriteLine("Setting ARP_WAIT_BEFORE_RETRY from TESTSERVER_ARP_WAIT_BEFORE_RETRY_MSEC to {0}", v);
      }

    }
    int numArgs = args.GetLength(0);
    // Each branch advances arg itself, and flags that take a value advance it twice.
    for (var arg = 0; arg < numArgs; /*nop*/) {
      // Arguments not starting with '-' are skipped; an empty argument string throws
      // IndexOutOfRangeException here.
      if (args[arg][0] != '-') {
      // Its probably a file
        ++arg;
      } else if (args[arg] == "--disable-physical-config") {
        valdelin.ct.Services.temp_disablePhysicalConfig = true;
        ++arg;
      } else if (args[arg] == "--enable-physical-config") {
        valdelin.ct.Services.temp_disablePhysicalConfig = false;
        ++arg;
      } else if (args[arg] == "--auto-exit") {
        // Auto-exit is set both on the XPServer instance and in Services.
        valdelin.ct.XPServer.Instance.AutoExit = true;
        valdelin.ct.Services.autoExit = true;
        ++arg;
      } else if (args[arg] == "--launch-test-source") {
        m_launchTestSource = true;
        ++arg;
      } else if (args[arg] == "--local") {
        m_local = true;
        ++arg;
      } else if (args[arg] == "--service") {
        ++arg;
      } else if (args[arg] == "--trace-level" && arg + 1 < numArgs) {
        ++arg;
        if (arg >= numArgs) {
          Console.WriteLine("missing value for --trace-level");
          System.Environment.Exit(1);
        }
        valdelin.ct.Trace.TraceLevel = int.Parse(args[arg]);
        ++arg;
      } else if (args[arg] == "--log-valdelin-error-constructions") {
        // vestigial
        ++arg;
      } else if (args[arg] == "--log-always-send-to-console") {
        Services.Log.AlwaysSendToConsole = true;
        ++arg;
      } else if (args[arg] == "--orb-log-file") {
        // Log file for ORB
        ++arg;
        // A trailing --orb-log-file has no value check in its condition, so it reaches this test
        // and exits the process with code 1; a given value is skipped without being read.
        if (arg >= numArgs) {
          Console.WriteLine("missing value for --orb-log-file");
          System.Environment.Exit(1);
        }
        ++arg;    
      } else if (args[arg] == "--orb-debug-level" && arg + 1 < numArgs) {
        // vestigial
        ++arg;
        if (arg >= numArgs) {
          Console.WriteLine("missing value for --orb-debug-level");
          System.Environment.Exit(1);
        }
        ++arg;
      } else if (args[arg] == "--data-path" && arg + 1 < numArgs) {
        // override data path
        ++arg;
        // The value is consumed without being read, so Services.dataPath keeps its existing value.
        ++arg;
      }
      else 
        ++arg;
    }
  }

  /// <summary>
  /// Runs the shutdown steps in order, with trace lines around each, and never returns normally:
  /// the process exits with 0 after success or with 1 when a step throws.
  /// </summary>
  public void ShutdownSignal(object o)
  {
    string fname = "ShutdownSignal";
    try
    {
	  {
	    string tfmt = "{0}: Shutting down XProtocolManager";
		object[] targs = new object[]{fname};
        traceF(tfmt, targs);
		tfmt = "{0}: XProtocolManager done";
		traceF(tfmt, targs);
	  }
	  {
	    string tfmt = "{0}: :Shutting down IMMonitor";
		object[] targs = new object[]{fname};
        traceF(tfmt, targs);
      // If Stop throws, control jumps straight to the catch and the remaining trace lines are
      // skipped.
      valdelin.ct.IMMonitor.Stop();
		tfmt = "{0}: IMMonitor done";
		object[] eargs = new object[]{fname};
		traceF(tfmt, eargs);
	  }
	  {
		string tfmt = "{0}: Shutting down orb";
		object[] targs = new object[]{fname};
        traceF(tfmt, targs);
		tfmt = "{0}: orb done";
		traceF(tfmt, targs);
    }
    }
    catch(Exception e)
    {
      // Reporting is wrapped so that a failure while writing the error still lets the process exit
      // with 1.
      try {
        Console.WriteLine("{0} Error: {1}", fname, e.ToString());
		string tfmt = "{0} Error: {1}";
		object[] targs = new object[]{fname, e.ToString()};
        traceF(tfmt, targs);
	  } catch(Exception ex) {ex = ex;}
      Environment.Exit(1);
    }

	{
	  string tfmt = "{0}: Exiting";
	  object[] targs = new object[]{fname};
	  traceF(tfmt, targs);
	}
    Environment.Exit(0);
  }

  public void Run(String[] args) {
    // All of Run executes inside this ExecContext, which is disposed when Run returns, after the
    // IMMonitor threads have started.
    using (ExecContext aca = new ExecContext((ISession)null)) {
      new TestServerPrivate();

      // Arguments are parsed before logging and the server start, so the trace level and service
      // flags are already in effect.
      ParseArguments(args, true);

      // Logs go under Services.dataPath/logs; if that directory can't be created, the error is
      // printed and log4net setup is skipped, but startup continues.
      String logDir = Path.GetFullPath(Path.Combine(Services.dataPath, "logs"));
      Boolean logDirectoryAvailable = false;
      try {
        Directory.CreateDirectory(logDir);
        logDirectoryAvailable = true;
      } catch (Exception e) {
        Console.WriteLine("Error creating server log directory '{0}': {1}", logDir, e.ToString());
      }

      if ( logDirectoryAvailable ) {
	      string fileName = Path.Combine(logDir, "valdelin-testserver.log");
	      try {
	        Log._L4NetInit(fileName);
	      } catch (Exception e) {
	        Console.WriteLine("Error initializing log4net logging '{0}'", e.ToString());
	      }
      }

      try {
        // A failure to load the message catalog is only printed as a warning.
        valdelin.ct.MessageDB.LoadMessageCache();
      } catch (Exception e) {
        Console.WriteLine("Warning: error loading error message catalog: {0}", e.ToString());
      }

      LaunchExternalProcesses();

      // XPServer is started before its port is written to the temp file and logged below.
      valdelin.ct.XPServer.Instance.Start();

      // Classes are registered after XPServer starts and before the session context and threads
      // are created.
      LoadBuiltins();

      new SessionContext("valdelin", "valdelin", "valdelin_internal", 0);    
      try {
        Process thisProcess = Process.GetCurrentProcess();
        String tempDir = Path.GetTempPath();
        // The file is named after the process name and ID in the user temp folder, so a process
        // with ID 4321 gets <name>.4321; the path is kept so the finalizer can delete it.
        String fileName = Path.Combine(tempDir, thisProcess.ProcessName + "." + thisProcess.Id);
        m_portFile = fileName;
        FileStream fs = File.Create(fileName);
        BinaryWriter bw = new BinaryWriter(fs);
        // The port is written with BinaryWriter's binary form for its type, not as text.
        bw.Write(XPServer.Instance.Port);
        bw.Flush();
        bw.Close();
        fs.Close();
      } 
      catch (Exception e) {
        // A failure to write the port file is logged and does not stop startup.
        Services.Log.Write(e.ToString());
      }

      if(m_local) {
        // In local mode the port is also sent through the named pipe as decimal text.
        Services.SendThroughPipe("\\\\.\\pipe\\TEST_SERVER_LAUNCH_PIPE", XPServer.Instance.Port.ToString());
      }

      Services.Log.Write("Server running on port {0}", XPServer.Instance.Port);
      Console.WriteLine("Server running on port {0}", XPServer.Instance.Port);
      ThreadStart threadDelegate = new ThreadStart(valdelin.ct.IMMonitor.StartCommunicationWithInterfaceManager);
      // Threads are foreground by default, so these keep the process alive after Run returns and
      // Main finishes.
      Thread t = new Thread(threadDelegate);
      t.Name = "IMMonitor Thread";
      t.Start();

      ThreadStart threadDelegate2 = new ThreadStart(IMMonitor.StartEventProcessing);
      Thread t2 = new Thread(threadDelegate2);
      t2.Name = "IMMonitor Event Thread";
      t2.Start();

      // The package list is read last, after both IMMonitor threads are running.
      TestServer.ReadValdelinPackageList();
    }
  }

  /// <summary>
  /// Registers the built-in skeleton classes with PackageManager, then the types of each plugin
  /// from PortGroup.PluginList that is not registered yet.
  /// </summary>
  public static void LoadBuiltins()
  {
    PackageManager.RegisterClass(TestServerUnitTestNodeSkeleton._classInfo);
    PackageManager.RegisterClass(NodeTestSkeleton._classInfo);
    PackageManager.RegisterClass(NodeTestASkeleton._classInfo);
    PackageManager.RegisterClass(NodeTestBSkeleton._classInfo);
    PackageManager.RegisterClass(DDGTestSkeleton._classInfo);
    PackageManager.RegisterClass(XPBootstrapSkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestASkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestBSkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestCSkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestDSkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestOSkeleton._classInfo);
    PackageManager.RegisterClass(XPUnitTestSkeleton._classInfo);
    PackageManager.RegisterClass(XProtocolObjectSkeleton._classInfo);
    PackageManager.RegisterClass(TestServerSkeleton._classInfo);
    PackageManager.RegisterClass(TestServerPrivateSkeleton._classInfo);
    PackageManager.RegisterClass(SessionSkeleton._classInfo);
    PackageManager.RegisterClass(StatViewTemplateSkeleton._classInfo);
    PackageManager.RegisterClass(StackManagerAppSkeleton._classInfo);
    PackageManager.RegisterClass(TreeNodeSkeleton._classInfo);
    PackageManager.RegisterClass(AggregatedStatSkeleton._classInfo);
    PackageManager.RegisterClass(ChartAxisSkeleton._classInfo);
    PackageManager.RegisterClass(ChartXAxisSkeleton._classInfo);
    PackageManager.RegisterClass(ChartYAxisSkeleton._classInfo);
    PackageManager.RegisterClass(StatAttributeSkeleton._classInfo);
    PackageManager.RegisterClass(StatAttributeListSkeleton._classInfo);
    PackageManager.RegisterClass(StatCatalogItemSkeleton._classInfo);
    PackageManager.RegisterClass(StatCatalogStatSkeleton._classInfo);
    PackageManager.RegisterClass(StatConsumerSkeleton._classInfo);
    PackageManager.RegisterClass(StatFilterSkeleton._classInfo);
    PackageManager.RegisterClass(StatFilterGroupSkeleton._classInfo);
    PackageManager.RegisterClass(StatManagerSkeleton._classInfo);
    PackageManager.RegisterClass(StatSpecSkeleton._classInfo);
    PackageManager.RegisterClass(StatViewSkeleton._classInfo);
    PackageManager.RegisterClass(StatViewerSkeleton._classInfo);
    PackageManager.RegisterClass(StatWatchSkeleton._classInfo);
    PackageManager.RegisterClass(TestSkeleton._classInfo);
    PackageManager.RegisterClass(ServiceExtensionSkeleton._classInfo);
    PackageManager.RegisterClass(ServiceExtensionsWrapperSkeleton._classInfo);
    PackageManager.RegisterClass(GenericTestModelSkeleton._classInfo);
    PackageManager.RegisterClass(StackElementPluginSkeleton._classInfo);
    PackageManager.RegisterClass(DataDrivenFormBaseSkeleton._classInfo);
    PackageManager.RegisterClass(GlobalPluginSkeleton._classInfo);
    PackageManager.RegisterClass(HardwarePluginSkeleton._classInfo);
    PackageManager.RegisterClass(TCPPluginSkeleton._classInfo);
    PackageManager.RegisterClass(DnsPluginSkeleton._classInfo);
    PackageManager.RegisterClass(DnsHostSkeleton._classInfo);
    PackageManager.RegisterClass(DnsNameServerSkeleton._classInfo);
    PackageManager.RegisterClass(DnsSearchSkeleton._classInfo);
    PackageManager.RegisterClass(RoutesPluginSkeleton._classInfo);
    PackageManager.RegisterClass(RouteSkeleton._classInfo);
    PackageManager.RegisterClass(FilterPluginSkeleton._classInfo);
    PackageManager.RegisterClass(IpV4V6PluginSkeleton._classInfo);
    PackageManager.RegisterClass(IpV4V6RangeSkeleton._classInfo);
    PackageManager.RegisterClass(VlanSkeleton._classInfo);
    PackageManager.RegisterClass(DhcpSkeleton._classInfo);
    PackageManager.RegisterClass(DhcpSettingsSkeleton._classInfo);
    PackageManager.RegisterClass(PortControllerSkeleton._classInfo);
    PackageManager.RegisterClass(PortControllerServiceSkeleton._classInfo);
    PackageManager.RegisterClass(PortGroupSkeleton._classInfo);
    PackageManager.RegisterClass(BranchToNicSkeleton._classInfo);
    PackageManager.RegisterClass(EthernetPluginSkeleton._classInfo);
    PackageManager.RegisterClass(MacRangeSkeleton._classInfo);
    PackageManager.RegisterClass(VlanIdRangeSkeleton._classInfo);
    PackageManager.RegisterClass(ChassisSkeleton._classInfo);
    PackageManager.RegisterClass(ChassisConfigSkeleton._classInfo);
    PackageManager.RegisterClass(POSPluginSkeleton._classInfo);
    PackageManager.RegisterClass(POSPayLoadSkeleton._classInfo);
    PackageManager.RegisterClass(PPPPayLoadSkeleton._classInfo);
    PackageManager.RegisterClass(DodUnitTestPluginSkeleton._classInfo);
    PackageManager.RegisterClass(SonetATMBasePluginSkeleton._classInfo);
    PackageManager.RegisterClass(ATMPluginSkeleton._classInfo);
    PackageManager.RegisterClass(AtmRangeSkeleton._classInfo);
    PackageManager.RegisterClass(PvcRangeSkeleton._classInfo);
    PackageManager.RegisterClass(CardPluginSkeleton._classInfo);
    PackageManager.RegisterClass(EthernetELMPluginSkeleton._classInfo);
    PackageManager.RegisterClass(DualPhyPluginSkeleton._classInfo);
    PackageManager.RegisterClass(EmulatedRouterPluginSkeleton._classInfo);
    PackageManager.RegisterClass(GenericStatSourceSkeleton._classInfo);
    PackageManager.RegisterClass(SnmpPluginSkeleton._classInfo);
    PackageManager.RegisterClass(SnmpStatSourceSkeleton._classInfo);
    PackageManager.RegisterClass(SnmpStatVariableSkeleton._classInfo);
    PackageManager.RegisterClass(PortWatchSkeleton._classInfo);
    PackageManager.RegisterClass(CsvHeaderFieldSkeleton._classInfo);
    PackageManager.RegisterClass(CsvRequestOptionsSkeleton._classInfo);
    PackageManager.RegisterClass(ChassisCardSkeleton._classInfo);
    PackageManager.RegisterClass(DataStoreSkeleton._classInfo);
    PackageManager.RegisterClass(ActivityInstanceSkeleton._classInfo);
    PackageManager.RegisterClass(ActivityModelInstanceSkeleton._classInfo);
    PackageManager.RegisterClass(TrafficShapeSkeleton._classInfo);
    PackageManager.RegisterClass(TrafficShapeClientSkeleton._classInfo);
    PackageManager.RegisterClass(TrafficShapeServerSkeleton._classInfo);
    // Register any additional PluginTypes
    IPluginInfo[] pluginList = PortGroup.PluginList();
    foreach(IPluginInfo info in pluginList) {
      // Plugins for which IsPluginRegistered is true are skipped.
      if(!PackageManager.IsPluginRegistered(info.Type)) {
        try {
          // Each plugin is loaded from <SourceLocation>/<Type>.dll, so source location plugins and
          // type Foo give plugins/Foo.dll.
          string pItemString = info.SourceLocation + "/" + info.Type + ".dll";
          Assembly a = Assembly.LoadFrom(pItemString);
          System.Type[] typeList = a.GetTypes();
          foreach(System.Type t in typeList) {
            PropertyInfo pInfo = null;
            try {
              // GetProperty looks for a public _classInfo property; types without one get null and
              // are skipped, and an ambiguous match is reported here and skipped.
              pInfo = t.GetProperty("_classInfo");
            } catch(Exception e) {
              Console.Error.WriteLine("Plugin : " + info.Type);
              Console.Error.WriteLine(e.Message);
            }
            if(pInfo != null) {
              // GetValue with a null target works only for a static property; an instance
              // _classInfo, or a value that isn't a ClassInfo, throws to the outer catch and skips
              // the rest of that assembly's types.
              PackageManager.ClassInfo cInfo = (PackageManager.ClassInfo)pInfo.GetValue(null, null);
              PackageManager.RegisterClass(cInfo);
            }
          }
        }
        catch(Exception e2) {
          // Errors from loading or registering one plugin go to standard error, and the loop moves
          // on to the next plugin.
          Console.Error.WriteLine("Plugin : " + info.Type);
          Console.Error.WriteLine(e2.Message);
        }
      }
    }
  }
}

}
