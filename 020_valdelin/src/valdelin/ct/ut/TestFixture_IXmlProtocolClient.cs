/*
 * Hardware test for IXmlProtocolClient. Fixture setup reads the chassis, iteration and port
 * settings from LUnit's settings by XPath-like keys. It builds the port address by formatting the
 * chassis, card and port numbers into a configured format string. The test creates a client on a
 * notifier tied to the current thread, either through the proxy chassis or directly to the port.
 * It then sends 200 version requests, each under a new request id.
 */
using System;
using System.Collections;

using NUnit.Framework;
using System.Threading;

using valdelin.ct;

namespace valdelin.ct.ut
{
  //
  [NUnit.Framework.TestFixture]
  public class TestFixture_IXmlProtocolClient
  {
    /// <summary>
    /// Static, so the values Fixture_Setup fills in are shared by every test in the fixture.
    /// </summary>
    private static string _default_chassis         = null;
    private static string _default_port_address    = null;
    private static bool   _use_proxy = true;
    
    /// <summary>
    /// Shared counter. Each NewRequestId call takes the next value, giving ids such as
    /// "Test_BasicCreate-0", then "Test_BasicCreate-1".
    /// </summary>
    private static int IdSerialNumber = 0;
    private static int _default_iteration_multiplier = 10;

    public static string NewRequestId ( String prefix ) {
       return string.Format ( "{0}-{1}", prefix, IdSerialNumber++ );
    }
    
    [NUnit.Framework.TestFixtureSetUp]
    public void Fixture_Setup () {
      LUnit.SetDataPath();
      _default_chassis     = (string)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_chassis']", typeof(string) );
      _default_iteration_multiplier = (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='iteration_multiplier']",
        typeof(int));
      _default_iteration_multiplier = 500;
      bool setting           = (bool)LUnit.settings.GetValue("//lunit//logging//set[@key='always_send_to_console']", 
        typeof(bool), false );
      // The chassis, card and port numbers read below fill {0}, {1} and {2} of this format string.
      string tempaddr    = (string)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_port_addr_format']", 
        typeof(string), "undefined_setting");

      _default_port_address = String.Format(tempaddr,
        (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_chassis_no']", typeof(int)),
        (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_card_no']",    typeof(int)),
        (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_port_no']",    typeof(int))
      );

    }
    
    /// <summary>
    /// Needs real Ixlevik hardware and is excluded from required runs by its categories.
    /// </summary>
    [NUnit.Framework.Test()]
    [NUnit.Framework.Category("NotRequiredForSubmit")]
    [NUnit.Framework.Category("RequiresIxlevikHardware")]
    public void Test_BasicCreate() {
      String proxyAddress = _default_chassis;
      EventSystem.Notifier notifier = new EventSystem.Notifier(System.Threading.Thread.CurrentThread);
      IXmlProtocolClient client;
      // _use_proxy is initialised to true and never changed here, so the proxied constructor with
      // the chassis address is the one used.
      if ( _use_proxy ) {
        Console.WriteLine ("notifier{0}, proxyAddress{1}, _default_port_address{2}", 
          notifier, proxyAddress, _default_port_address);
        client           = new IXmlProtocolClient(notifier,proxyAddress,_default_port_address);
      } else {
        client           = new IXmlProtocolClient(notifier,_default_port_address);
      }
      for (int i=0; i< 200; i++) {
        string     requestId    = NewRequestId("Test_BasicCreate");
        // The command tree's single entry names the request. Call sends it under requestId and
        // returns the response as a string.
        ArrayList  commandTree = new ArrayList();
        commandTree.Add("ixim-version-request");
        string     response    = client.Call(requestId, commandTree);
        LUnit.VerboseF("iteration {0}: {1}",i,response);
      }
    }
  } // testFixture

}
