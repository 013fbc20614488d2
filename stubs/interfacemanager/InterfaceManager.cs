// Stand-in for the Interface Manager of a port CPU (the XML service ct/IMExecutive and
// ct/IMMonitor talk to through the chassis' SOCKS5 proxy): loads, starts, stops and unloads
// layers of the protocols the port CPU has and refuses the others, keeps the interfaces and
// addresses a Ranges layer is given, answers neighbor (ARP) queries from the addresses configured
// on all the port CPUs it stands in for, and records (prints) the other commands passed to a
// layer: gratuitous ARP, script runs, settings.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace stubs.interfacemanager
{
    public class InterfaceManager
    {
        // One Interface Manager for each port CPU address; all of them share one lock, as a
        // neighbor query reads the interfaces of the others.
        private static Hashtable ms_managers = new Hashtable();
        public static string[] Protocols = new string[0];

        private string m_address;
        private ArrayList m_layers = new ArrayList();
        private Hashtable m_interfaces = new Hashtable();

        private InterfaceManager(string i_address)
        {
            m_address = i_address;
        }

        public static InterfaceManager At(string i_address)
        {
            lock (ms_managers)
            {
                InterfaceManager manager = (InterfaceManager)ms_managers[i_address];
                if (manager == null)
                {
                    manager = new InterfaceManager(i_address);
                    ms_managers[i_address] = manager;
                }
                return manager;
            }
        }

        /// <summary>
        /// Answers the requests of one connection, in order, until the client closes it.
        /// </summary>
        public void Serve(Stream i_stream)
        {
            MessageReader reader = new MessageReader(i_stream);
            string message;
            while ((message = reader.Next()) != null)
            {
                string response;
                lock (ms_managers)
                {
                    response = handle(message);
                }
                byte[] bytes = Encoding.ASCII.GetBytes(response + "\n");
                i_stream.Write(bytes, 0, bytes.Length);
            }
        }

        private string handle(string i_message)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(i_message);
            XmlElement request = doc.DocumentElement;
            string name = request.Name.EndsWith("-request") ? request.Name.Substring(0, request.Name.Length - 8) : request.Name;
            string requestId = request.HasAttribute("request-id")
                ? string.Format(" request-id=\"{0}\"", SecurityElement.Escape(request.GetAttribute("request-id"))) : "";
            StringBuilder body = new StringBuilder();
            try
            {
                switch (name)
                {
                    case "ixim-load-protocol":
                        load(request);
                        break;
                    case "ixim-start-protocol":
                    case "ixim-stop-protocol":
                        layer(request);
                        break;
                    case "ixim-unload-protocol":
                        unload(layer(request));
                        break;
                    case "ixim-pass":
                        pass(layer(request), request, body);
                        break;
                    case "ixim-resolve-neighbors":
                        resolveNeighbors(request, body);
                        break;
                    case "ixim-get-stack-configuration":
                        foreach (ProtocolLayer l in m_layers)
                        {
                            body.AppendFormat("<layer-instance><protocol-id>{0}</protocol-id><protocol>{1}</protocol></layer-instance>",
                                              SecurityElement.Escape(l.id), SecurityElement.Escape(l.protocol));
                        }
                        break;
                    default:
                        throw new Refusal("UnknownRequest", "unknown request {0}", request.Name);
                }
            }
            catch (Refusal refusal)
            {
                Console.WriteLine("{0}: {1} refused: {2}", m_address, name, refusal.Message);
                return string.Format("<{0}-error{1}><error>{2}</error><display>{3}</display></{0}-error>",
                                     name, requestId, refusal.Code, SecurityElement.Escape(refusal.Message));
            }
            return string.Format("<{0}-response{1}>{2}</{0}-response>", name, requestId, body);
        }

        private static string text(XmlNode i_node, string i_child)
        {
            XmlNode child = i_node.SelectSingleNode(i_child);
            return (child == null) ? null : child.InnerText.Trim();
        }

        private static int number(XmlNode i_node, string i_child)
        {
            string value = text(i_node, i_child);
            int result;
            if (value == null || !int.TryParse(value, out result))
            {
                throw new Refusal("InvalidValue", "{0} has no valid {1}", i_node.Name, i_child);
            }
            return result;
        }

        private ProtocolLayer findLayer(string i_id)
        {
            foreach (ProtocolLayer l in m_layers)
            {
                if (l.id == i_id)
                    return l;
            }
            return null;
        }

        private ProtocolLayer layer(XmlElement i_request)
        {
            string id = text(i_request, "protocol-id");
            ProtocolLayer found = findLayer(id);
            if (found == null)
            {
                throw new Refusal("UnknownProtocolId", "protocol-id {0} is not loaded", id);
            }
            return found;
        }

        private void load(XmlElement i_request)
        {
            string id = text(i_request, "protocol-id");
            string protocol = text(i_request, "protocol");
            string lowerLayerId = text(i_request, "lower-layer-id");
            if (Array.IndexOf(Protocols, protocol) < 0)
            {
                throw new Refusal("UnknownProtocol", "protocol {0} is not available on port CPU {1}", protocol, m_address);
            }
            if (findLayer(id) != null)
            {
                throw new Refusal("ProtocolIdInUse", "protocol-id {0} is already loaded", id);
            }
            if (lowerLayerId != null && findLayer(lowerLayerId) == null)
            {
                throw new Refusal("UnknownLowerLayer", "lower-layer-id {0} is not loaded", lowerLayerId);
            }
            m_layers.Add(new ProtocolLayer(id, protocol));
        }

        /// <summary>
        /// The interfaces and addresses that rest on the layer go with it.
        /// </summary>
        private void unload(ProtocolLayer i_layer)
        {
            m_layers.Remove(i_layer);
            foreach (NetworkInterface nif in new ArrayList(m_interfaces.Values))
            {
                if (nif.linkLayerId == i_layer.id || nif.rangesLayerId == i_layer.id)
                {
                    m_interfaces.Remove(nif.id);
                    continue;
                }
                foreach (string address in new ArrayList(nif.addresses.Keys))
                {
                    if ((string)nif.addresses[address] == i_layer.id)
                        nif.addresses.Remove(address);
                }
            }
        }

        private void pass(ProtocolLayer i_layer, XmlElement i_request, StringBuilder o_body)
        {
            XmlNode batch = i_request.SelectSingleNode("batch");
            if (batch == null)
            {
                throw new Refusal("InvalidRequest", "ixim-pass to {0} has no batch", i_layer.id);
            }
            foreach (XmlNode node in batch.ChildNodes)
            {
                XmlElement command = node as XmlElement;
                if (command == null)
                    continue;
                switch (command.Name)
                {
                    case "static-add-interface-range":
                        addInterfaces(i_layer, command);
                        break;
                    case "ipv4-add-address-range":
                    case "ipv6-add-address-range":
                        addAddresses(command);
                        break;
                    case "start-statistics":
                        startStatistics(command, o_body);
                        break;
                    default:
                        Console.WriteLine("{0}: {1} {2} {3}", m_address, i_layer.protocol, command.Name, command.InnerXml);
                        break;
                }
            }
        }

        private void addInterfaces(ProtocolLayer i_ranges, XmlElement i_command)
        {
            string linkLayerId = text(i_command, "interface-protocol-id");
            if (findLayer(linkLayerId) == null)
            {
                throw new Refusal("UnknownProtocolId", "interface-protocol-id {0} is not loaded", linkLayerId);
            }
            int first = number(i_command, "first-interface-id");
            int count = number(i_command, "count");
            bool enabled = text(i_command, "enabled") != "no";
            for (int i = 0; i < count; i++)
            {
                if (m_interfaces.Contains(first + i))
                {
                    throw new Refusal("InterfaceIdInUse", "interface {0} already exists", first + i);
                }
                string mac = step(text(i_command, "first-mac"), text(i_command, "mac-increment"), i, ':');
                m_interfaces[first + i] = new NetworkInterface(first + i, mac, enabled, linkLayerId, i_ranges.id);
            }
        }

        private void addAddresses(XmlElement i_command)
        {
            string addressLayerId = text(i_command, "address-protocol-id");
            if (findLayer(addressLayerId) == null)
            {
                throw new Refusal("UnknownProtocolId", "address-protocol-id {0} is not loaded", addressLayerId);
            }
            int first = number(i_command, "first-interface-id");
            int count = number(i_command, "count");
            for (int i = 0; i < count; i++)
            {
                NetworkInterface nif = (NetworkInterface)m_interfaces[first + i];
                if (nif == null)
                {
                    throw new Refusal("UnknownInterface", "interface {0} does not exist", first + i);
                }
                nif.addresses[step(text(i_command, "first-address"), text(i_command, "address-increment"), i, '.')] = addressLayerId;
            }
        }

        /// <summary>
        /// Names the interface of each address of the ranges asked for.
        /// </summary>
        private void startStatistics(XmlElement i_command, StringBuilder o_body)
        {
            o_body.Append("<interfaces>");
            foreach (XmlElement range in i_command.SelectNodes("range"))
            {
                int count = int.Parse(range.GetAttribute("count"));
                for (int i = 0; i < count; i++)
                {
                    string address = step(range.GetAttribute("baseip"), range.GetAttribute("increment"), i, '.');
                    NetworkInterface nif = interfaceWith(this, address);
                    if (nif != null)
                    {
                        o_body.AppendFormat("<interface ip=\"{0}\" iface=\"{1}\"/>", address, nif.id);
                    }
                }
            }
            o_body.Append("</interfaces>");
        }

        /// <summary>
        /// Each neighbor asked for whose address an enabled interface of a port CPU holds is
        /// answered with that interface's MAC address.
        /// </summary>
        private void resolveNeighbors(XmlElement i_request, StringBuilder o_body)
        {
            foreach (XmlElement neighbor in i_request.SelectNodes("neighbor"))
            {
                if (!m_interfaces.Contains(number(neighbor, "interface-id")))
                {
                    throw new Refusal("UnknownInterface", "interface {0} does not exist", number(neighbor, "interface-id"));
                }
                string address = text(neighbor, "dst-address");
                foreach (InterfaceManager manager in ms_managers.Values)
                {
                    NetworkInterface nif = interfaceWith(manager, address);
                    if (nif != null)
                    {
                        o_body.AppendFormat("<neighbor><dst-address>{0}</dst-address><dst-mac>{1}</dst-mac></neighbor>",
                                            address, nif.mac);
                        break;
                    }
                }
            }
        }

        private static NetworkInterface interfaceWith(InterfaceManager i_manager, string i_address)
        {
            foreach (NetworkInterface nif in i_manager.m_interfaces.Values)
            {
                if (nif.enabled && nif.addresses.Contains(i_address))
                    return nif;
            }
            return null;
        }

        /// <summary>
        /// i_first plus i_times i_increment, both as MAC ("00:00:0a:00:00:01") or IP addresses.
        /// </summary>
        private static string step(string i_first, string i_increment, int i_times, char i_separator)
        {
            byte[] value = bytes(i_first, i_separator);
            byte[] increment = bytes(i_increment, i_separator);
            if (increment.Length != value.Length)
            {
                throw new Refusal("InvalidValue", "increment {0} does not fit {1}", i_increment, i_first);
            }
            for (int t = 0; t < i_times; t++)
            {
                int carry = 0;
                for (int i = value.Length - 1; i >= 0; i--)
                {
                    int sum = value[i] + increment[i] + carry;
                    value[i] = (byte)sum;
                    carry = sum >> 8;
                }
            }
            if (i_separator == '.')
            {
                return new IPAddress(value).ToString();
            }
            string[] parts = new string[value.Length];
            for (int i = 0; i < value.Length; i++)
                parts[i] = value[i].ToString("x2");
            return string.Join(":", parts);
        }

        private static byte[] bytes(string i_value, char i_separator)
        {
            if (i_value == null)
            {
                throw new Refusal("InvalidValue", "missing address");
            }
            if (i_separator == '.')
            {
                IPAddress address;
                if (!IPAddress.TryParse(i_value, out address))
                {
                    throw new Refusal("InvalidValue", "{0} is not an IP address", i_value);
                }
                return address.GetAddressBytes();
            }
            string[] parts = i_value.Split(':', '-', ' ');
            if (parts.Length != 6)
            {
                throw new Refusal("InvalidValue", "{0} is not a MAC address", i_value);
            }
            byte[] result = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                if (!byte.TryParse(parts[i], NumberStyles.HexNumber, null, out result[i]))
                {
                    throw new Refusal("InvalidValue", "{0} is not a MAC address", i_value);
                }
            }
            return result;
        }
    }
}
