using System;
using System.IO;

namespace valdelin.ct
{
    /// <summary>
    /// A stream over a temporary file that deletes the file when the stream is closed.
    /// </summary>
    public class TempFileStream : FileStream
    {
        public TempFileStream( string i_path, FileMode i_mode )
            : base( i_path, i_mode )
        {
        }

        protected override void Dispose( bool i_disposing )
        {
            string path = Name;
            base.Dispose( i_disposing );
            File.Delete( path );
        }
    }
}
