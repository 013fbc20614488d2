// Stands in for Middsol.CORBA.portable.InputStream of the Middsol ORB: reads back, in the same
// order, what an OutputStream marshalled; reading past the end raises MARSHAL.
using System;
using System.Text;

namespace Middsol.CORBA.portable
{
    public class InputStream
    {
        private byte[] m_data;
        private int m_pos;

        public InputStream(byte[] data) : this(data, 0)
        {
        }

        internal InputStream(byte[] data, int start)
        {
            m_data = data;
            m_pos = start;
        }

        internal int position()
        {
            return m_pos;
        }

        /// <summary>
        /// Values are read unaligned and in the host's byte order with no byte-order flag. CDR, by
        /// contrast, aligns each primitive to its size and marks the sender's byte order.
        /// </summary>
        private int take(int count)
        {
            if (count < 0 || m_pos + count > m_data.Length)
                throw new Middsol.CORBA.MARSHAL("Read past the end of the stream");
            int at = m_pos;
            m_pos += count;
            return at;
        }

        public bool read_boolean()
        {
            return m_data[take(1)] != 0;
        }

        public byte read_octet()
        {
            return m_data[take(1)];
        }

        public ushort read_ushort()
        {
            return BitConverter.ToUInt16(m_data, take(2));
        }

        public int read_long()
        {
            return BitConverter.ToInt32(m_data, take(4));
        }

        public uint read_ulong()
        {
            return BitConverter.ToUInt32(m_data, take(4));
        }

        public long read_longlong()
        {
            return BitConverter.ToInt64(m_data, take(8));
        }

        public string read_string()
        {
            int length = read_long();
            if (length < 1)
                throw new Middsol.CORBA.MARSHAL("Invalid string length");
            int at = take(length);
            return Encoding.UTF8.GetString(m_data, at, length - 1);
        }

        /// <summary>
        /// Gives a reference that narrows through the interface helpers, or null for a nil
        /// reference.
        /// </summary>
        public Middsol.CORBA.Object read_Object()
        {
            string key = read_string();
            if (key.Length == 0)
                return null;
            Delegate target = Delegate.read(key, this);
            ObjectReference reference = new ObjectReference();
            reference._set_delegate(target);
            return reference;
        }
    }
}
