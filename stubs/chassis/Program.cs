// Stand-in for the hardware manager process of a chassis: serves the ChassisNetManager under the
// object key "ConfigChassis", its NICs under "MultiNic" and its management machine under
// "CPDConfig" on the loopback port of its settings until it is stopped. The settings are the
// appSettings, or the config section the first argument names (another chassis).
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Text;
using System.Threading;
using ixlevik.netmanager;

namespace stubs.chassis
{
    public class Program
    {
        public static int Main(string[] args)
        {
            NameValueCollection settings = (args.Length > 0) ? (NameValueCollection)ConfigurationManager.GetSection(args[0])
                                                             : ConfigurationManager.AppSettings;
            int port = int.Parse(settings["ListenPort"]);
            ChassisNetManager netManager = new ChassisNetManager(
                settings["ChassisName"],
                settings["ChassisType"],
                "127.0.0.1",
                settings["IxOSVersion"],
                settings["HardwareManagerVersion"],
                int.Parse(settings["HardwareManagerApiVersion"]),
                settings["Cards"].Split(','),
                settings["Stats"].Split(','),
                settings["PortCpuNetwork"]);

            Middsol.CORBA._ORB.ORB().listen(port);
            netManager._default_POA().activate_object_with_id(Encoding.ASCII.GetBytes("ConfigChassis"), netManager);
            netManager._default_POA().activate_object_with_id(Encoding.ASCII.GetBytes("MultiNic"), new MultiNicConfig(netManager));
            netManager._default_POA().activate_object_with_id(Encoding.ASCII.GetBytes("CPDConfig"),
                new CpdMachine(settings["CpdVersion"], settings["ChassisName"], int.Parse(settings["ManagementNics"]),
                               settings["KernelCrashDump"]));
            Console.WriteLine("Stand-in chassis {0} serving corbaloc::127.0.0.1:{1}/ConfigChassis",
                              settings["ChassisName"], port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
