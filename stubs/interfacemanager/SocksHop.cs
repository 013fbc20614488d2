// Part of the stand-in for a chassis: its SOCKS5 proxy (the side ct/SessionManager.cs SocksProxy
// talks to). A CONNECT to a port CPU's address on the Interface Manager port is handed to the
// Interface Manager of that address; the connection then carries its requests and responses.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace stubs.interfacemanager
{
    public class SocksHop
    {
        // Reply codes of RFC 1928.
        private const byte kSucceeded = 0x00;
        private const byte kConnectionRefused = 0x05;
        private const byte kCommandNotSupported = 0x07;
        private const byte kAddressTypeNotSupported = 0x08;

        private int m_proxyPort;
        private int m_interfaceManagerPort;
        private TcpListener m_listener;

        public SocksHop(int i_proxyPort, int i_interfaceManagerPort)
        {
            m_proxyPort = i_proxyPort;
            m_interfaceManagerPort = i_interfaceManagerPort;
        }

        public void Start()
        {
            m_listener = new TcpListener(IPAddress.Loopback, m_proxyPort);
            m_listener.Start();
            Thread accept = new Thread(acceptClients);
            accept.IsBackground = true;
            accept.Start();
        }

        private void acceptClients()
        {
            while (true)
            {
                TcpClient client = m_listener.AcceptTcpClient();
                Thread serve = new Thread(delegate() { serveClient(client); });
                serve.IsBackground = true;
                serve.Start();
            }
        }

        private void serveClient(TcpClient i_client)
        {
            using (i_client)
            {
                try
                {
                    NetworkStream stream = i_client.GetStream();
                    string address = connect(stream);
                    if (address != null)
                    {
                        InterfaceManager.At(address).Serve(stream);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
                catch (Exception e)
                {
                    Console.WriteLine("Connection closed: " + e.Message);
                }
            }
        }

        /// <summary>
        /// The method negotiation (only "no authentication" is offered back) and the CONNECT
        /// request; gives the destination address when the connection is granted.
        /// </summary>
        private string connect(NetworkStream i_stream)
        {
            byte[] head = readExact(i_stream, 2);
            byte[] methods = readExact(i_stream, head[1]);
            if (head[0] != 5 || Array.IndexOf(methods, (byte)0) < 0)
            {
                i_stream.Write(new byte[] { 5, 0xFF }, 0, 2);
                return null;
            }
            i_stream.Write(new byte[] { 5, 0 }, 0, 2);

            byte[] request = readExact(i_stream, 4);
            string address;
            switch (request[3])
            {
                case 1:
                    address = new IPAddress(readExact(i_stream, 4)).ToString();
                    break;
                case 3:
                    address = Encoding.ASCII.GetString(readExact(i_stream, readExact(i_stream, 1)[0]));
                    break;
                case 4:
                    address = new IPAddress(readExact(i_stream, 16)).ToString();
                    break;
                default:
                    reply(i_stream, kAddressTypeNotSupported);
                    return null;
            }
            byte[] port = readExact(i_stream, 2);
            if (request[1] != 1)
            {
                reply(i_stream, kCommandNotSupported);
                return null;
            }
            if ((port[0] << 8 | port[1]) != m_interfaceManagerPort)
            {
                reply(i_stream, kConnectionRefused);
                return null;
            }
            reply(i_stream, kSucceeded);
            return address;
        }

        private void reply(NetworkStream i_stream, byte i_code)
        {
            i_stream.Write(new byte[] { 5, i_code, 0, 1, 127, 0, 0, 1,
                                        (byte)(m_proxyPort >> 8), (byte)m_proxyPort }, 0, 10);
        }

        private static byte[] readExact(NetworkStream i_stream, int i_count)
        {
            byte[] buffer = new byte[i_count];
            int read = 0;
            while (read < i_count)
            {
                int n = i_stream.Read(buffer, read, i_count - read);
                if (n <= 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }
    }
}
