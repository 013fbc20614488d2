using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

using System.Threading;

namespace valdelin.clcs
{
  public class ServerProcess
  {
    /// <summary>
    /// Name of the server process
    /// </summary>
    private const string mk_serverName = @"IxValdelinTestServer";
    /// <summary>
    /// Name of the server executable
    /// </summary>
    private const string mk_serverExe = @"IxValdelinTestServer.exe";
    /// <summary>
    /// When true, the started server gets --auto-exit appended to its arguments; this has no effect
    /// on a server that is already running.
    /// </summary>
    static private bool ms_autoexit = true;
    private static Process ms_server = null;
    private static object ms_lock = new object();
    private static string ms_args = string.Empty;
    private static int ms_port = 0;
    private static string ms_Path = string.Empty;

    static ServerProcess()
    {
      Assembly ca = Assembly.GetExecutingAssembly();
      Uri uri = new Uri(ca.CodeBase);

      ms_Path = Path.GetDirectoryName(uri.LocalPath);
    }

    public static string ServerPath
    {
      get
      {
        return ms_Path;
      }
      set
      {
        ms_Path = value;
      }
    }

    public static int Port
    {
      get
      {
        return ms_port;
      }
    }

    public static bool AutoExit
    {
      get
      {
        return ms_autoexit;
      }
      set
      {
        ms_autoexit = value;
      }
    }

    public static string Arguments
    {
      get
      {
        return ms_args;
      }
      set
      {
        ms_args = value;
      }
    }

    public static void Run()
    {
      lock(ms_lock)
      {
        // A server that has exited is dropped, so Run finds or starts a new one rather than
        // reusing the dead process.
        if((ms_server != null) && (ms_server.HasExited))
        {
          ms_server = null;
        }

        if(ms_server == null)
        {
          // Determine if the server is already running
          ms_server = findServer();
          // Instantiate the server if necessary
          if(ms_server == null)
          {
            ms_server = runServer();
          }

          // Determine the port number for communication with the server
          string path = Path.GetTempPath();
          // The server writes its port as a 4-byte Int32 into a temp file named after process name
          // and id, e.g. IxValdelinTestServer.1234. The name is the server's own: seen from here,
          // under Mono the process is named after the runtime.
          string file = Path.Combine(path, mk_serverName + "." + ms_server.Id);

          int n;
          // Polls up to 100 times, one second apart, while the new server creates the file: about
          // 100 seconds in total.
          for(n = 100; n > 0; n--)
          {
            try
            {
              FileStream fs = File.OpenRead(file);
              BinaryReader br = new BinaryReader(fs);

              ms_port = br.ReadInt32();
              br.Close();
              fs.Close();
              break;
            }
            catch
            {
              Thread.Sleep(1000);
            }
          }

          // ms_server stays set when the port cannot be read, so a later Run skips the search and
          // keeps the old port.
          if(n <= 0)
          {
            throw new Exception("Unable to read port information");
          }
        }
      }
    }

    private static Process findServer()
    {
      Process server = null;
      Assembly ca = Assembly.GetExecutingAssembly();
      Version cVersion = ca.GetName().Version;
      Process[] processes = Process.GetProcessesByName(mk_serverName);

      foreach(Process p in processes)
      {
        // A process from another user or a higher integrity level can make MainModule throw, which
        // makes the whole search fail.
        FileVersionInfo fvi = p.MainModule.FileVersionInfo;
        // Only a server whose file version matches this assembly's version in all four parts is
        // reused.
        if(
          (fvi.FileMajorPart == cVersion.Major) &&
          (fvi.FileMinorPart == cVersion.Minor) &&
          (fvi.FileBuildPart == cVersion.Build) &&
          (fvi.FilePrivatePart == cVersion.Revision)
        )
        {
          server = p;
          break;
        }
      }

      return server;
    }

    private static Process runServer()
    {
      Process proc = null;
      string path = Path.Combine(ms_Path, mk_serverExe);
      ProcessStartInfo si = new ProcessStartInfo();

      si.FileName = path;
      si.Arguments = ms_args;
      if(ms_autoexit)
      {
        // A leading space keeps the flag separate from whatever arguments were set before.
        si.Arguments += " --auto-exit";
      }
      si.WindowStyle = ProcessWindowStyle.Hidden;
      proc = Process.Start(si);


      return proc;
    }
  }
}
