// Stands in for Middsol.CORBA.portable.OutputStream of the Middsol ORB: marshals IDL values into
// a byte buffer (little-endian; a string is a length counting a closing NUL, its UTF-8 bytes and
// the NUL; an object reference is its object key, host, port and repository ids).
using System.IO;
using System.Text;

namespace Middsol.CORBA.portable
{
    public class OutputStream
    {
        private MemoryStream m_buffer = new MemoryStream();
        private BinaryWriter m_writer;

        public OutputStream()
        {
            m_writer = new BinaryWriter(m_buffer);
        }

        public void write_boolean(bool value)
        {
            m_writer.Write((byte)(value ? 1 : 0));
        }

        public void write_octet(byte value)
        {
            m_writer.Write(value);
        }

        public void write_ushort(ushort value)
        {
            m_writer.Write(value);
        }

        public void write_long(int value)
        {
            m_writer.Write(value);
        }

        public void write_ulong(uint value)
        {
            m_writer.Write(value);
        }

        public void write_longlong(long value)
        {
            m_writer.Write(value);
        }

        /// <summary>
        /// A null string goes out as the empty string.
        /// </summary>
        public void write_string(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value == null ? "" : value);
            m_writer.Write(bytes.Length + 1);
            m_writer.Write(bytes);
            m_writer.Write((byte)0);
        }

        /// <summary>
        /// A nil reference goes out as an empty object key. Anything else must be a reference
        /// the ORB made (a stub or a narrowed reference), which carries its delegate.
        /// </summary>
        public void write_Object(Middsol.CORBA.Object value)
        {
            if (value == null)
            {
                write_string("");
                return;
            }
            ObjectImpl reference = value as ObjectImpl;
            if (reference == null || reference._get_delegate() == null)
                throw new Middsol.CORBA.BAD_PARAM("Not an object reference");
            reference._get_delegate().write(this);
        }

        public InputStream create_input_stream()
        {
            return new InputStream(toByteArray());
        }

        internal byte[] toByteArray()
        {
            m_writer.Flush();
            return m_buffer.ToArray();
        }
    }
}
