/*
 * NUnit fixtures cover three areas: reverse enumeration over two collection types, connections
 * through a SOCKS5 proxy, and repeated reads of the plugin directory service. The SOCKS fixture
 * reads the chassis address, the port-address parts and an iteration multiplier from LUnit
 * settings once, before any of its tests run. The hardware test depends on those values, while the
 * login test runs its own loopback proxy on a background thread and needs no settings. The
 * directory test serializes the service a thousand times and matches each result against a regex.
 */
using System;
using System.Data;
using System.Collections;
using NUnit.Framework;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.Sockets;
using System.Collections.Specialized;
using valdelin.ct.Address;

namespace valdelin.ct.ut
{
        //==============================================================================
        [TestFixture]
        public class TestFixture_ReverseIEnumerable
        {
            //--------------------------------------------------------------------------
            [Test]
            public void Test_ArrayList()
            {
                ArrayList   a = new ArrayList();

                a.Add("First");
                a.Add("Second");
                a.Add("Third");

                string  s = "";
                string  ideal = "ThirdSecondFirst";
                string  error_message = "reverse enumeration of array list failed";

                // The items are added as First, Second, Third and must come back last-first, so
                // concatenating them yields ThirdSecondFirst.
                foreach (string item in new ReverseIEnumerable(a))
                {
                    s += item;
                }

                NUnit.Framework.Assert.AreEqual(ideal, s, error_message);
            }
            //--------------------------------------------------------------------------
            [Test]
            public void Test_StringCollection()
            {
                StringCollection   a = new StringCollection();

                a.Add("First");
                a.Add("Second");
                a.Add("Third");

                string  s = "";
                string  ideal = "ThirdSecondFirst";
                string  error_message = "reverse enumeration of string collection failed";

                // This is the same check run over a StringCollection instead of an ArrayList.
                foreach (string item in new ReverseIEnumerable(a))
                {
                    s += item;
                }

                NUnit.Framework.Assert.AreEqual(ideal, s, error_message);
            }
            //--------------------------------------------------------------------------
        }
        //==============================================================================

        //==============================================================================
        [TestFixture]
        public class TestFixture_SocksClient
        {
            //--------------------------------------------------------------------------
            private static string   _default_chassis            = null;
            /// <summary>
            /// The value stays 10 if setup throws before the iteration_multiplier setting is read,
            /// because the catch only logs the error.
            /// </summary>
            private static int      _default_iteration_multiplier = 10;
            private static string   _default_port_address       = null;
            //--------------------------------------------------------------------------
            private const   ushort  _INTERFACEMANAGER_PORT      = 6665;
            /// <summary>
            /// 1080 is the usual SOCKS port. The hardware test connects to the proxy on this port
            /// and asks it to reach _INTERFACEMANAGER_PORT at the configured port address.
            /// </summary>
            private const   ushort  _IXIAPROXY_PORT             = 1080;

            /// <summary>
            /// The hardware test passes these null credentials straight through to
            /// ConnectToSocks5Proxy.
            /// </summary>
            private const string    _USERNAME = null;
            private const string    _PASSWORD = null;
            //--------------------------------------------------------------------------
            [TestFixtureSetUp]
            public void Fixture_Setup()
            {
                try
                {
                    // The settings are read only after this call, and every lookup below goes
                    // through LUnit.settings with an XPath key.
                    LUnit.SetDataPath();

                    _default_chassis = (string)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_chassis']", typeof(string));
                    _default_iteration_multiplier = (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='iteration_multiplier']", typeof(int));

                    string  port_format = (string)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_port_addr_format']", typeof(string), "undefined_setting");
                    int chassis_number = (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_chassis_no']", typeof(int));
                    int card_number = (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_card_no']", typeof(int));
                    int port_number = (int)LUnit.settings.GetValue("//lunit//defaults//set[@key='ixlevik_port_no']", typeof(int));

                    // The setting supplies a format string whose {0}, {1} and {2} receive the
                    // chassis, card and port numbers; for example, "{0};{1};{2}" with 1, 2 and 3
                    // gives "1;2;3".
                    _default_port_address = string.Format(port_format, chassis_number, card_number, port_number);
                }
                catch (Exception e)
                {
                    // Errors are only written to stderr, so the tests still run with whatever
                    // values were set before the failure, which may include null addresses.
                    Console.Error.WriteLine(e);
                }
            }
            //--------------------------------------------------------------------------
            [Test]
            [Category("RequiresIxlevikHardware")]
            [Category("NotRequiredForSubmit")]
            public void Test_BunchOfConnects()
            {
                string  ip = _default_chassis;
                string  port = _default_port_address;
                // With the default multiplier of 10, this gives 100 connect-and-close cycles.
                int     render_loops = 10 * _default_iteration_multiplier;

                ushort  dest_port = _INTERFACEMANAGER_PORT;

                string  username = _USERNAME;
                string  password = _PASSWORD;

                for (int foo=0; foo < render_loops; foo++)
                {
                    LUnit.VerboseF("SocksClient: Iteration {0}", foo);
                    Console.WriteLine("SocksClient: Iteration {0}", foo);

                    // Each iteration opens a new channel through the proxy and closes it
                    // immediately, so the test repeats connection setup and teardown many times.
                    SocketChannel   channel = 
                        SocksProxy.ConnectToSocks5Proxy(ip, _IXIAPROXY_PORT, port, dest_port, username, password);

                    channel.Close();
                }
            }
            //--------------------------------------------------------------------------
            [Test]
            public void Test_UsernamePasswordLogin()
            {
                // A proxy that picks username/password gets the login sub-negotiation, version 1.
                TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
                // Port 0 lets the operating system pick a free port, which is read back below from
                // LocalEndpoint.
                listener.Start();
                byte[] received = new byte[257];
                System.Threading.Thread proxy = new System.Threading.Thread(delegate()
                {
                    using (Socket s = listener.AcceptSocket())
                    {
                        // The client's greeting is read and discarded.
                        s.Receive(new byte[257]);
                        // This reply carries SOCKS version 5 and method 2, which selects
                        // username/password authentication.
                        s.Send(new byte[] {5, 2});
                        // The login request is stored in received so that its first byte, the
                        // sub-negotiation version, can be checked after the exchange.
                        s.Receive(received);
                        // Version 1 with status 0 means the login was accepted.
                        s.Send(new byte[] {1, 0});
                        s.Receive(new byte[257]);
                        s.Send(new byte[] {5, 0, 0, 1, 127, 0, 0, 1, 0, 80});
                    }
                });
                proxy.Start();
                ushort proxyPort = (ushort)((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                // The client runs on this thread and must finish the whole exchange before Close,
                // after which the proxy thread can exit its using block.
                SocksProxy.ConnectToSocks5Proxy("127.0.0.1", proxyPort, "127.0.0.1", 80, "user", "secret").Close();
                // Joining before Stop and before the assertion guarantees that the proxy thread
                // has finished writing into received.
                proxy.Join();
                listener.Stop();
                NUnit.Framework.Assert.AreEqual(1, received[0], "login sub-negotiation version");
            }
            //--------------------------------------------------------------------------
        }
        //==============================================================================

        //==============================================================================
        [TestFixture]
        public class TestFixture_Services
        {
            //--------------------------------------------------------------------------
            [TestFixtureSetUp]
                public void Fixture_Setup()
                {
                }
            //------------------------------------------------------------------
            [Test]
                public void Test_AccessDirectoryService()
                {
                    int         i;
                    for (i=0; i < 1000; i++)
                    { 
                        // The property is read afresh on each of the 1000 passes, and every read's
                        // serialized form must match the pattern.
                        PluginDirectoryService dir = Services.plugin_directory_service;

                        string     serialized = dir._AsString();
                        // The fragment lugin matches both Plugin and plugin, and the pattern
                        // requires Version, Type and Name fields in that order.
                        string     pattern = "^.*lugin.*:Version=.*,Type=.*lugin.*,Name=.*$";

                        LUnit.AssertRegex(pattern, serialized);
                    }
                }
            //------------------------------------------------------------------
        }
        //==============================================================================
    }
