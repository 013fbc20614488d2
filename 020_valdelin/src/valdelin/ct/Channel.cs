using System.Net.Sockets;

namespace valdelin.ct
{
    /// <summary>
    /// Adds no members of its own; it exists so channel code can use one named socket type.
    /// </summary>
    public class Channel: Socket
    {
        public Channel( AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType )
            : base( addressFamily, socketType, protocolType )
        {
        }
    }
}
