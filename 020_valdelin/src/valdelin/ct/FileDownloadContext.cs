using System;
using System.IO;

namespace valdelin.ct
{
    /// <summary>
    /// A file the server returns: the client reads the stream in blocks, and the context releases
    /// itself and closes the stream when the empty end block is handed out.
    /// </summary>
    public class FileDownloadContext : FileTransferContext
    {
        private Stream m_stream;

        public FileDownloadContext( Stream i_stream )
        {
            m_stream = i_stream;
        }

        public override void Write( byte[] i_data )
        {
            throw new InvalidOperationException( "A download context cannot be written" );
        }

        public override byte[] Read( int i_maxBytes )
        {
            byte[] buffer = new byte[i_maxBytes];
            int    count;
            lock( this )
            {
                count = m_stream.Read( buffer, 0, i_maxBytes );
            }
            if( count == 0 )
                Release();

            byte[] block = new byte[count];
            Array.Copy( buffer, block, count );
            return block;
        }

        public override string GetFilePath()
        {
            throw new InvalidOperationException( "A download context has no local file" );
        }

        public override void Release()
        {
            base.Release();
            lock( this )
            {
                m_stream.Close();
            }
        }
    }
}
