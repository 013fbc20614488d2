using System;
using System.IO;

namespace valdelin.tscs
{
    /// <summary>
    /// A file a client uploads to the server in segments (FileBeginDownLoad, FileUploadSegment,
    /// FileEndDownLoad): its name, the local copy's path and the stream writing it.
    /// </summary>
    internal class ClientFileSession
    {
        public string name;
        public string path;
        public FileStream fs;
        public BinaryWriter writer;
    }
}
