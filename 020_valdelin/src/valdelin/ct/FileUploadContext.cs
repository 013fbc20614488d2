using System;
using System.IO;

namespace valdelin.ct
{
    /// <summary>
    /// A file the client sends: its blocks are written to a temporary file, which the method that
    /// receives the context reads through GetFilePath.
    /// </summary>
    public class FileUploadContext : FileTransferContext
    {
        private string     m_path;
        private FileStream m_stream;

        public FileUploadContext()
        {
            m_path   = Path.GetTempFileName();
            m_stream = new FileStream( m_path, FileMode.Create, FileAccess.Write );
        }

        public override void Write( byte[] i_data )
        {
            lock( this )
            {
                m_stream.Write( i_data, 0, i_data.Length );
            }
        }

        public override byte[] Read( int i_maxBytes )
        {
            throw new InvalidOperationException( "An upload context cannot be read" );
        }

        /// <summary>
        /// The upload is complete once its path is asked for, so the file is closed here and can
        /// then be opened by the reader.
        /// </summary>
        public override string GetFilePath()
        {
            lock( this )
            {
                if( m_stream != null )
                {
                    m_stream.Close();
                    m_stream = null;
                }
            }
            return m_path;
        }

        public override void Release()
        {
            base.Release();
            lock( this )
            {
                if( m_stream != null )
                {
                    m_stream.Close();
                    m_stream = null;
                }
            }
            File.Delete( m_path );
        }
    }
}
