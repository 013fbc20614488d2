// Part of the stand-in for an Interface Manager: splits the text a client sends into its XML
// messages, one top-level element each (ct/IxpcioHandler sends them one after another).
using System.IO;
using System.Text;

namespace stubs.interfacemanager
{
    public class MessageReader
    {
        private Stream m_stream;
        private StringBuilder m_buffer = new StringBuilder();
        private byte[] m_chunk = new byte[4096];

        public MessageReader(Stream i_stream)
        {
            m_stream = i_stream;
        }

        /// <summary>
        /// The next whole message; null when the client has closed the connection.
        /// </summary>
        public string Next()
        {
            while (true)
            {
                int end = messageEnd(m_buffer.ToString());
                if (end > 0)
                {
                    string message = m_buffer.ToString(0, end).Trim();
                    m_buffer.Remove(0, end);
                    return message;
                }
                int read = m_stream.Read(m_chunk, 0, m_chunk.Length);
                if (read <= 0)
                {
                    return null;
                }
                m_buffer.Append(Encoding.ASCII.GetString(m_chunk, 0, read));
            }
        }

        /// <summary>
        /// The offset just past the end tag of the first element, or 0 while it is incomplete.
        /// </summary>
        private static int messageEnd(string i_text)
        {
            int depth = 0;
            int pos = i_text.IndexOf('<');
            while (pos >= 0)
            {
                int close = tagEnd(i_text, pos);
                if (close < 0)
                {
                    return 0;
                }
                if (i_text[pos + 1] == '/')
                {
                    depth--;
                }
                else if (i_text[pos + 1] != '?' && i_text[pos + 1] != '!' && i_text[close - 1] != '/')
                {
                    depth++;
                }
                if (depth == 0 && i_text[pos + 1] != '?' && i_text[pos + 1] != '!')
                {
                    return close + 1;
                }
                pos = i_text.IndexOf('<', close);
            }
            return 0;
        }

        /// <summary>
        /// The offset of the '>' that ends the tag starting at i_start, quoted values skipped.
        /// </summary>
        private static int tagEnd(string i_text, int i_start)
        {
            char quote = '\0';
            for (int i = i_start + 1; i < i_text.Length; i++)
            {
                char c = i_text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                }
                else if (c == '>')
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
