// Stand-in for the hardware manager process of a chassis: serves the ChassisNetManager under the
// object key "ConfigChassis" on the loopback port of its settings until it is stopped.
using System;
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
            int port = int.Parse(ConfigurationManager.AppSettings["ListenPort"]);
            ChassisNetManager netManager = new ChassisNetManager(
                ConfigurationManager.AppSettings["ChassisName"],
                ConfigurationManager.AppSettings["ChassisType"],
                "127.0.0.1",
                ConfigurationManager.AppSettings["IxOSVersion"],
                ConfigurationManager.AppSettings["HardwareManagerVersion"],
                int.Parse(ConfigurationManager.AppSettings["HardwareManagerApiVersion"]),
                ConfigurationManager.AppSettings["Cards"].Split(','),
                ConfigurationManager.AppSettings["Stats"].Split(','),
                ConfigurationManager.AppSettings["PortCpuNetwork"]);

            Middsol.CORBA._ORB.ORB().listen(port);
            netManager._default_POA().activate_object_with_id(Encoding.ASCII.GetBytes("ConfigChassis"), netManager);
            Console.WriteLine("Stand-in chassis {0} serving corbaloc::127.0.0.1:{1}/ConfigChassis",
                              ConfigurationManager.AppSettings["ChassisName"], port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
