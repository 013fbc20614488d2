using System;
using System.Collections;

namespace valdelin.ct
{
    /// <summary>
    /// A file moving between client and server in blocks. Each context gets a process-wide id that
    /// goes over the wire as a "file" argument; _WriteFileBlock, _ReadFileBlock and
    /// _CloseFileTransferContext find it again by that id.
    /// </summary>
    public abstract class FileTransferContext
    {
        private static Hashtable ms_contexts = new Hashtable();
        private static long      ms_nextId   = 1;

        public readonly long id;

        protected FileTransferContext()
        {
            lock( ms_contexts.SyncRoot )
            {
                id = ms_nextId++;
                ms_contexts[id] = this;
            }
        }

        public static FileTransferContext FindContext( long i_id )
        {
            FileTransferContext context;
            lock( ms_contexts.SyncRoot )
            {
                context = (FileTransferContext)ms_contexts[i_id];
            }
            if( context == null )
                throw new ServerException( "Valdelin.FileTransfer.UnknownContext", i_id );
            return context;
        }

        /// <summary>Appends a block sent by the client.</summary>
        public abstract void Write( byte[] i_data );

        /// <summary>Returns the next block for the client; an empty block ends the file.</summary>
        public abstract byte[] Read( int i_maxBytes );

        /// <summary>Path of a local file holding the whole content.</summary>
        public abstract string GetFilePath();

        /// <summary>Forgets the id; the subclass frees what it holds.</summary>
        public virtual void Release()
        {
            lock( ms_contexts.SyncRoot )
            {
                ms_contexts.Remove( id );
            }
        }
    }
}
