using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;

namespace valdelin.sep
{
    /// <summary>
    /// Engine side of the link to one stat source over TCP (the native stat engine is not here).
    /// A read sends "GET" and the paths, tab separated, on one line; the source answers each path
    /// with a line holding the number of matches, then one line per match:
    /// path (without the source name), type, time stamp in ms, value; tab separated.
    /// </summary>
    public class StatSourceConnection
    {
        private String m_name;
        private String m_host;
        private int m_port;
        private TcpClient m_client;
        private StreamReader m_reader;
        private StreamWriter m_writer;

        public StatSourceConnection(String i_host, int i_port, String i_name)
        {
            m_host = i_host;
            m_port = i_port;
            m_name = i_name;
        }

        public String Name
        {
            get { return m_name; }
        }

        public bool IsConnected
        {
            get { return m_client != null; }
        }

        public bool Connect()
        {
            if (m_client != null)
                return true;
            try
            {
                TcpClient client = new TcpClient();
                client.Connect(m_host, m_port);
                NetworkStream stream = client.GetStream();
                m_reader = new StreamReader(stream);
                m_writer = new StreamWriter(stream);
                m_writer.NewLine = "\n";
                m_writer.AutoFlush = true;
                m_client = client;
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the paths from the source: their first node (the source name or a wildcard) is
        /// not sent. Adds the results to io_results under each path, their paths starting with
        /// this source's name. A failed link is closed; the next read connects again.
        /// </summary>
        public void Read(ArrayList i_paths, Hashtable io_results)
        {
            if (i_paths.Count == 0 || !Connect())
                return;
            try
            {
                String request = "GET";
                foreach (String path in i_paths)
                    request += "\t" + path.Substring(path.IndexOf(StatReference.LBL_SEPERATOR) + 1);
                m_writer.WriteLine(request);
                foreach (String path in i_paths)
                {
                    int count = int.Parse(readLine());
                    for (int i = 0; i < count; i++)
                    {
                        String[] fields = readLine().Split('\t');
                        String fullPath = m_name + StatReference.LBL_SEPERATOR + fields[0];

                        StatReference result = new StatReference();
                        result.m_statReportTokens = fullPath.Split(StatReference.LBL_SEPERATOR);
                        result.m_distTokens = fullPath.Split(StatReference.STAT_SEPERATOR)[0].Split(StatReference.LBL_SEPERATOR);
                        result.m_value = new StatValue();
                        result.m_value.m_type = int.Parse(fields[1]);
                        result.m_value.m_timestamp = UInt64.Parse(fields[2]);
                        if (result.m_value.m_type == StatEngineProxy.kStatTypeString)
                            result.m_value.m_stringValue = fields[3];
                        else
                            result.m_value.m_intValue = Int64.Parse(fields[3]);
                        ((ArrayList)io_results[path]).Add(result);
                    }
                }
            }
            catch (IOException)
            {
                Close();
            }
            catch (FormatException)
            {
                Close();
            }
        }

        private String readLine()
        {
            String line = m_reader.ReadLine();
            if (line == null)
                throw new IOException("Stat source " + m_name + " closed the connection");
            return line;
        }

        public void Close()
        {
            if (m_client != null)
                m_client.Close();
            m_client = null;
        }
    }
}
