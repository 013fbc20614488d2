using System.Net.Sockets;

namespace valdelin.ct
{
    /// <summary>
    /// Adds no members of its own; it names the socket a SOCKS proxy connection hands back.
    /// </summary>
    public class SocketChannel: Socket
    {
        public SocketChannel( AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType )
            : base( addressFamily, socketType, protocolType )
        {
        }
    }
}
