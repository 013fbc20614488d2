using System;
using System.IO;

namespace valdelin.ct
{
    /// <summary>
    /// One file a client uploads in segments: the name it gave, the local copy's path, and the
    /// stream and writer open on that copy until the upload ends.
    /// </summary>
    public class ClientFileSession
    {
        public string       name;
        public string       path;
        public FileStream   fs;
        public BinaryWriter writer;
    }
}
