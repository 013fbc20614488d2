// Stand-in for the SOCKS5 proxy of a chassis and the Interface Managers of its port CPUs: serves
// them on the loopback port of its settings until it is stopped.
using System;
using System.Configuration;
using System.Threading;

namespace stubs.interfacemanager
{
    public class Program
    {
        public static int Main(string[] args)
        {
            InterfaceManager.Protocols = ConfigurationManager.AppSettings["Protocols"].Split(',');
            SocksHop hop = new SocksHop(int.Parse(ConfigurationManager.AppSettings["ProxyPort"]),
                                        int.Parse(ConfigurationManager.AppSettings["InterfaceManagerPort"]));
            hop.Start();
            Console.WriteLine("Stand-in Interface Manager serving SOCKS5 on 127.0.0.1:{0}",
                              ConfigurationManager.AppSettings["ProxyPort"]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
