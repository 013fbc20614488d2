/*
 * Process-wide settings and helpers held as static members: the data directory derived from the
 * assembly location, a lazily created plugin directory service, retry settings, the active
 * error-injection tags, and a routine that answers a launcher over a named pipe.
 */
using System;
using System.IO;
using System.Reflection;

namespace valdelin.ct
{
  public class Services
  {
    public static readonly Log Log = new Log();
    public static bool temp_disablePhysicalConfig = false;
    /// <summary>
    /// The initializer sets an empty string, which the static constructor then overwrites; a
    /// readonly static field may be assigned there.
    /// </summary>
    public static readonly string dataPath = "";
    static PluginDirectoryService ms_plugin_directory_service;

    public static int	arpMaxRetry = 5;
    public static int	arpWaitBeforeRetryMSec = 2000;

    static bool	ms_autoExit = false;
    public static bool autoExit
    {
      get { return ms_autoExit; }
      set { ms_autoExit = value; }
    }

    public static PluginDirectoryService plugin_directory_service
    {
      get 
      { 
        // Created on first access: data directory D gives D/stackelementplugins.
        if(ms_plugin_directory_service == null)
        {
          string l_path = dataPath + "/stackelementplugins";
          ms_plugin_directory_service = new valdelin.ct.PluginDirectoryService(l_path);
        }
        return ms_plugin_directory_service;
      }
    }

    public Services()
    {
    }

    static Services()
    {
      Assembly l_execAsm = Assembly.GetExecutingAssembly();
      // Takes the directory of the assembly's code base URI, goes two levels up and appends data:
      // an assembly in root/a/b/bin gives root/a/data.
      Uri l_uri = new Uri(l_execAsm.CodeBase);
      dataPath = Path.GetDirectoryName(l_uri.LocalPath);
      dataPath = Path.Combine(dataPath, "../../data");
      dataPath = Path.GetFullPath(dataPath);
    }
    
    private static string[] ms_ErrorInjectionTags = new string[]{};
    
    public static string[] ErrorInjectionTags
    {
      get { return ms_ErrorInjectionTags; }
      set
      {
				// A single empty string, as splitting an empty list produces, counts as no tags.
				if(value.Length==1 && value[0].Length==0)
				{
				value = new string[]{};
				}
				
				Console.WriteLine("*************************************");
				if(value.Length==0)
				{
				Console.WriteLine("** Unsetting ErrorInjectionTags");
				}
				else
				{
        Console.WriteLine("** Setting ErrorInjectionTags:" + string.Join(",",value));
				}
				Console.WriteLine("*************************************");
				
        ms_ErrorInjectionTags = value;
      }
    }

    public static bool HasErrorInjectionTag(string i_errorTag)
    {
      // Whole tags are compared exactly and case-sensitively.
      if(Array.IndexOf(ms_ErrorInjectionTags, i_errorTag) != -1)
        return true;

      return false;
    }
    
    
    public static void SendThroughPipe(string i_pipeName,string i_XProtocolPort)
    {
      // The pipe is opened, not created, so the other side must have created it already.
      IntPtr l_pipeHandle = NamedPipeNative.CreateFile(i_pipeName, NamedPipeNative.GENERIC_READ | NamedPipeNative.GENERIC_WRITE, 0, null,
        NamedPipeNative.OPEN_EXISTING, 0, 0);
  
      byte [] l_outBytes  = new byte [1];
      byte [] l_intResult = new byte [4];
    
      // Wait for the client to send '*'
      bool l_readOp = NamedPipeNative.ReadFile(l_pipeHandle,
        l_outBytes,
        1,
        l_intResult,
        0);

      Assert.Verify(l_readOp);
      
      Assert.Verify(l_outBytes[0] == (byte)'*');

      // The reply is an ior element with fixed text, followed by an XPPort element only when a
      // port is given.
      string l_data = String.Format("<ior>{0}</ior>","not used anymore");
      if(i_XProtocolPort != null)
      {
        l_data += "<XPPort>" + i_XProtocolPort + "</XPPort>";
      }
      
      
      System.Text.ASCIIEncoding l_asciiencoding = new System.Text.ASCIIEncoding();

      byte[] l_iorData = l_asciiencoding.GetBytes(l_data);
      // The string length works as the byte count because ASCIIEncoding yields one byte per
      // character.
      l_readOp = NamedPipeNative.WriteFile(
        l_pipeHandle,
        l_iorData,
        (uint)l_data.Length,
        l_intResult,
        0);

      Assert.Verify(l_readOp);
      
      // The written count comes back little-endian in four bytes: 2A 00 00 00 gives 42.
      int l_resultWritten = l_intResult[0] + (256 * l_intResult[1]) + (65536 * l_intResult[2]) + (16777216 * l_intResult[3]);
      Assert.Verify(l_resultWritten == l_data.Length);
      NamedPipeNative.CloseHandle(l_pipeHandle);
		}
  }
}
