// Stand-in for the stat source of a chassis: answers the stat engine's reads (025_sep
// StatSourceConnection: "GET" and the paths, tab separated, on one line) with its counters, on
// the loopback ports of its settings until it is stopped.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace stubs.statsource
{
    /// <summary>
    /// Listens on each loopback port in ListenPorts and serves each client on its own thread, one
    /// GET line at a time. The first line whose first field is not GET, or a closed connection,
    /// ends that client's session.
    /// </summary>
    public class Program
    {
        private static StatSource ms_source;

        public static int Main(string[] args)
        {
            ms_source = new StatSource(long.Parse(ConfigurationManager.AppSettings["StartValue"]),
                                       ConfigurationManager.AppSettings["Counters"]);
            foreach (string port in ConfigurationManager.AppSettings["ListenPorts"].Split(','))
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
                listener.Start();
                Thread accept = new Thread(delegate() { acceptClients(listener); });
                accept.IsBackground = true;
                accept.Start();
                Console.WriteLine("Stand-in stat source serving 127.0.0.1:{0}", port);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void acceptClients(TcpListener i_listener)
        {
            while (true)
            {
                TcpClient client = i_listener.AcceptTcpClient();
                Thread serve = new Thread(delegate() { serveClient(client); });
                serve.IsBackground = true;
                serve.Start();
            }
        }

        private static void serveClient(TcpClient i_client)
        {
            using (i_client)
            {
                try
                {
                    StreamReader reader = new StreamReader(i_client.GetStream());
                    StreamWriter writer = new StreamWriter(i_client.GetStream());
                    writer.NewLine = "\n";
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] fields = line.Split('\t');
                        if (fields[0] != "GET")
                            break;
                        for (int i = 1; i < fields.Length; i++)
                        {
                            foreach (string answer in ms_source.Read(fields[i]))
                                writer.WriteLine(answer);
                        }
                        writer.Flush();
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
