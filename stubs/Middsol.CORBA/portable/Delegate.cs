// Stands in for Middsol.CORBA.portable.Delegate of the Middsol ORB: where an object reference
// points (host, port, object key) and which repository ids it has; it sends the stub's requests
// and turns the reply's status into a result stream, an ApplicationException or a
// SystemException.
using System;

namespace Middsol.CORBA.portable
{
    public class Delegate
    {
        private string m_host;
        private int m_port;
        private string m_key;
        // Null when the reference came from a string: _is_a then asks the target.
        private string[] m_ids;

        internal Delegate(string host, int port, string key, string[] ids)
        {
            m_host = host;
            m_port = port;
            m_key = key;
            m_ids = ids;
        }

        internal string[] ids()
        {
            return (m_ids == null) ? new string[0] : m_ids;
        }

        internal bool is_a(string repositoryId)
        {
            if (m_ids != null)
                return Array.IndexOf(m_ids, repositoryId) >= 0;
            OutputStream output = request("_is_a", true);
            output.write_string(repositoryId);
            return invoke(output).read_boolean();
        }

        internal bool equivalent(Delegate other)
        {
            return m_host == other.m_host && m_port == other.m_port && m_key == other.m_key;
        }

        internal OutputStream request(string operation, bool responseExpected)
        {
            OutputStream output = new OutputStream();
            output.write_string(m_key);
            output.write_string(operation);
            output.write_boolean(responseExpected);
            return output;
        }

        internal InputStream invoke(OutputStream output)
        {
            byte[] reply = Middsol.CORBA._ORB.ORB().call(m_host, m_port, output.toByteArray());
            InputStream input = new InputStream(reply);
            int status = input.read_long();
            // Only five system exception names are mapped back here; any other, such as
            // COMM_FAILURE or NO_PERMISSION, becomes UNKNOWN. The minor code and completion status
            // that CORBA system exceptions carry are not sent, so the rethrown exception has
            // neither.
            if (status == ReplyHandler.kNoException)
                return input;
            if (status == ReplyHandler.kUserException)
            {
                int start = input.position();
                string id = input.read_string();
                throw new ApplicationException(id, new InputStream(reply, start));
            }
            string name = input.read_string();
            string reason = input.read_string();
            switch (name)
            {
                case "BAD_PARAM":
                    throw new Middsol.CORBA.BAD_PARAM(reason);
                case "MARSHAL":
                    throw new Middsol.CORBA.MARSHAL(reason);
                case "BAD_OPERATION":
                    throw new Middsol.CORBA.BAD_OPERATION(reason);
                case "TRANSIENT":
                    throw new Middsol.CORBA.TRANSIENT(reason);
                case "OBJECT_NOT_EXIST":
                    throw new Middsol.CORBA.OBJECT_NOT_EXIST(reason);
                default:
                    throw new Middsol.CORBA.UNKNOWN(reason);
            }
        }

        /// <summary>
        /// The object key first, so that read_Object can tell a nil reference by its empty key.
        /// </summary>
        internal void write(OutputStream output)
        {
            output.write_string(m_key);
            output.write_string(m_host);
            output.write_long(m_port);
            string[] repositoryIds = ids();
            output.write_long(repositoryIds.Length);
            foreach (string id in repositoryIds)
                output.write_string(id);
        }

        internal static Delegate read(string key, InputStream input)
        {
            string host = input.read_string();
            int port = input.read_long();
            int count = input.read_long();
            string[] repositoryIds = null;
            if (count > 0)
            {
                repositoryIds = new string[count];
                for (int i = 0; i < count; i++)
                    repositoryIds[i] = input.read_string();
            }
            return new Delegate(host, port, key, repositoryIds);
        }
    }
}
