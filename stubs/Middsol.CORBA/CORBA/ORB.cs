// Stands in for Middsol.CORBA.ORB of the Middsol ORB: builds type codes, turns "corbaloc" strings
// into references, keeps the active servants by object key and serves requests for them on a
// loopback TCP port. A request is a length-prefixed frame of object key, operation, response flag
// and the arguments the stub marshalled; the reply frame is the status and what the skeleton
// wrote. A request to this process's own port is dispatched in-process through the same streams.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Middsol.CORBA
{
    public class ORB
    {
        private const string kHost = "127.0.0.1";
        private const string kCorbaloc = "corbaloc::";

        private Hashtable m_servants = new Hashtable();
        private Hashtable m_servantKeys = new Hashtable();
        private int m_nextKey = 0;
        private TcpListener m_listener = null;
        private int m_port = 0;
        private Middsol.PortableServer.POA m_rootPOA;

        internal ORB()
        {
            m_rootPOA = new Middsol.PortableServer.POA(this);
        }

        #region Type codes
        public TypeCode get_primitive_tc(TCKind kind)
        {
            return new TypeCode(kind, "", "", 0, null, null, null);
        }

        public TypeCode create_string_tc(int bound)
        {
            return new TypeCode(TCKind.tk_string, "", "", bound, null, null, null);
        }

        public TypeCode create_sequence_tc(int bound, TypeCode element_type)
        {
            return new TypeCode(TCKind.tk_sequence, "", "", bound, element_type, null, null);
        }

        public TypeCode create_alias_tc(string id, string name, TypeCode original_type)
        {
            return new TypeCode(TCKind.tk_alias, id, name, 0, original_type, null, null);
        }

        public TypeCode create_enum_tc(string id, string name, string[] members)
        {
            return new TypeCode(TCKind.tk_enum, id, name, 0, null, null, members);
        }

        public TypeCode create_struct_tc(string id, string name, StructMember[] members)
        {
            return new TypeCode(TCKind.tk_struct, id, name, 0, null, members, null);
        }

        public TypeCode create_exception_tc(string id, string name, StructMember[] members)
        {
            return new TypeCode(TCKind.tk_except, id, name, 0, null, members, null);
        }

        public TypeCode create_interface_tc(string id, string name)
        {
            return new TypeCode(TCKind.tk_objref, id, name, 0, null, null, null);
        }
        #endregion

        #region References
        /// <summary>
        /// Takes "corbaloc::host:port/key". The target's interfaces are asked for when the
        /// reference is narrowed.
        /// </summary>
        public Object string_to_object(string str)
        {
            // Only the "corbaloc::host:port/key" form is taken here, and without a port it raises
            // BAD_PARAM; a CORBA ORB's string_to_object also accepts "IOR:" strings and
            // "corbaloc:iiop:" addresses, and it falls back to the default port 2809 when none is
            // given.
            if (str == null || !str.StartsWith(kCorbaloc))
                throw new BAD_PARAM("Not a corbaloc reference: " + str);
            string address = str.Substring(kCorbaloc.Length);
            int slash = address.IndexOf('/');
            int colon = (slash < 0) ? -1 : address.LastIndexOf(':', slash);
            int port = 0;
            if (colon <= 0 || slash == address.Length - 1 ||
                !int.TryParse(address.Substring(colon + 1, slash - colon - 1), out port))
                throw new BAD_PARAM("Not a corbaloc reference: " + str);
            Middsol.CORBA.portable.ObjectReference reference = new Middsol.CORBA.portable.ObjectReference();
            reference._set_delegate(new Middsol.CORBA.portable.Delegate(
                address.Substring(0, colon), port, address.Substring(slash + 1), null));
            return reference;
        }

        /// <summary>
        /// Serves this ORB's objects on the given loopback port (0 picks a free one). Without
        /// this call the first activated servant opens a free port.
        /// </summary>
        public void listen(int port)
        {
            lock (this)
            {
                if (m_listener != null)
                    throw new BAD_OPERATION("ORB is already listening on port " + m_port);
                m_listener = new TcpListener(IPAddress.Loopback, port);
                m_listener.Start();
                m_port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
                Thread accept = new Thread(acceptLoop);
                accept.IsBackground = true;
                accept.Start();
            }
        }

        internal Middsol.PortableServer.POA rootPOA()
        {
            return m_rootPOA;
        }

        internal string activate(Middsol.PortableServer.POA poa, Middsol.PortableServer.Servant servant, string key)
        {
            lock (this)
            {
                if (m_listener == null)
                    listen(0);
                if (key == null)
                    key = "obj" + (++m_nextKey);
                if (m_servants.ContainsKey(key))
                    throw new BAD_PARAM("Object id already active: " + key);
                m_servants[key] = servant;
                m_servantKeys[servant] = key;
                return key;
            }
        }

        internal void deactivate(string key)
        {
            lock (this)
            {
                object servant = m_servants[key];
                if (servant == null)
                    throw new OBJECT_NOT_EXIST("Object id not active: " + key);
                m_servants.Remove(key);
                m_servantKeys.Remove(servant);
            }
        }

        /// <summary>
        /// A servant that is not active yet is activated under a new key.
        /// </summary>
        internal Object reference(Middsol.PortableServer.POA poa, Middsol.PortableServer.Servant servant)
        {
            string key;
            lock (this)
            {
                key = (string)m_servantKeys[servant];
                if (key == null)
                    key = activate(poa, servant, null);
            }
            Middsol.CORBA.portable.ObjectReference reference = new Middsol.CORBA.portable.ObjectReference();
            reference._set_delegate(new Middsol.CORBA.portable.Delegate(
                kHost, m_port, key, servant._all_interfaces(poa, Encoding.ASCII.GetBytes(key))));
            return reference;
        }
        #endregion

        #region Requests
        /// <summary>
        /// Sends one request and gives its reply frame. A target that cannot be reached raises
        /// TRANSIENT.
        /// </summary>
        internal byte[] call(string host, int port, byte[] request)
        {
            // Both this call path and acceptLoop exchange this stub's own length-prefixed frames
            // rather than GIOP messages over IIOP, as a CORBA ORB does. Only processes running
            // this stub can serve or answer these requests.
            if (m_listener != null && port == m_port && (host == kHost || host == "localhost"))
                return dispatch(request);
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(host, port);
                    NetworkStream stream = client.GetStream();
                    writeFrame(stream, request);
                    byte[] reply = readFrame(stream);
                    if (reply == null)
                        throw new TRANSIENT("Connection to " + host + ":" + port + " closed before the reply");
                    return reply;
                }
            }
            catch (SocketException e)
            {
                throw new TRANSIENT("Cannot reach " + host + ":" + port + ": " + e.Message);
            }
            catch (IOException e)
            {
                throw new TRANSIENT("Connection to " + host + ":" + port + " failed: " + e.Message);
            }
        }

        private void acceptLoop()
        {
            while (true)
            {
                TcpClient client = m_listener.AcceptTcpClient();
                Thread serve = new Thread(serveConnection);
                serve.IsBackground = true;
                serve.Start(client);
            }
        }

        private void serveConnection(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request;
                    while ((request = readFrame(stream)) != null)
                        writeFrame(stream, dispatch(request));
                }
                catch (IOException)
                {
                }
            }
        }

        private byte[] dispatch(byte[] request)
        {
            Middsol.CORBA.portable.InputStream input = new Middsol.CORBA.portable.InputStream(request);
            Middsol.CORBA.portable.OutputStream reply;
            try
            {
                string key = input.read_string();
                string operation = input.read_string();
                input.read_boolean();
                Middsol.PortableServer.Servant servant;
                lock (this)
                {
                    servant = (Middsol.PortableServer.Servant)m_servants[key];
                }
                if (servant == null)
                    throw new OBJECT_NOT_EXIST("No servant active under " + key);
                Middsol.CORBA.portable.ReplyHandler handler = new Middsol.CORBA.portable.ReplyHandler();
                if (operation == "_is_a")
                {
                    string id = input.read_string();
                    string[] ids = servant._all_interfaces(m_rootPOA, Encoding.ASCII.GetBytes(key));
                    reply = handler.createReply();
                    reply.write_boolean(Array.IndexOf(ids, id) >= 0);
                }
                else
                {
                    Middsol.CORBA.portable.InvokeHandler skeleton = servant as Middsol.CORBA.portable.InvokeHandler;
                    if (skeleton == null)
                        throw new BAD_OPERATION("Servant has no skeleton");
                    reply = skeleton._invoke(operation, input, handler);
                }
            }
            catch (System.Exception e)
            {
                reply = Middsol.CORBA.portable.ReplyHandler.createSystemExceptionReply(e);
            }
            return reply.toByteArray();
        }

        private static void writeFrame(Stream stream, byte[] frame)
        {
            byte[] buffer = new byte[4 + frame.Length];
            BitConverter.GetBytes(frame.Length).CopyTo(buffer, 0);
            frame.CopyTo(buffer, 4);
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
        }

        /// <summary>
        /// Gives null when the peer closed the connection before a new frame.
        /// </summary>
        private static byte[] readFrame(Stream stream)
        {
            byte[] header = readBytes(stream, 4, true);
            if (header == null)
                return null;
            return readBytes(stream, BitConverter.ToInt32(header, 0), false);
        }

        private static byte[] readBytes(Stream stream, int count, bool endAllowed)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    if (endAllowed && done == 0)
                        return null;
                    throw new IOException("Connection closed inside a frame");
                }
                done += n;
            }
            return buffer;
        }
        #endregion
    }
}
