/*
 * Groups session identity data, a connection exception and a SOCKS5 client. SessionContext stores
 * application, user and session names plus a default port group. SocksProxy opens a TCP
 * connection, either straight to a host or through a SOCKS5 proxy. Through a proxy, it negotiates
 * the method, optionally authenticates with username and password, and sends a CONNECT request
 * before returning the connected SocketChannel.
 */
using System;

namespace valdelin.ct
{

  public class SessionContext
  {
    private string m_appName = "";
    private string m_userName = "";
    private string m_sessionName = "";
    private string m_portGroupDefault = ""; 
    public SessionContext(string i_appName,string i_userName,string i_sessionName,int i_inactivityTimeout)
    {
      m_appName = i_appName;
      m_sessionName = i_sessionName;
      m_userName = i_userName;
    }

    /// <summary>
    /// Leaves every name empty; ExecContext creates one this way when it has no channel.
    /// </summary>
    internal SessionContext()
    {
    }

    public string AppName
    {
      get {return m_appName;}
    }

    public string UserName
    {
      get {return m_userName;}
      set { m_userName = value; }
    }

    public string SessionName
    {
      get {return m_sessionName;}
    }

    public string portGroupDefault
    {
      get {return m_portGroupDefault;}
      set { m_portGroupDefault = value ; }
    }

    /// <summary>
    /// Joins application, session and user name with slashes, in that order: App, S1, u1 gives
    /// App/S1/u1, and an empty context gives //.
    /// </summary>
    public string UserNameForSession()
    {
      return String.Format("{0}/{1}/{2}",AppName,SessionName,UserName);
    }
  }

  // The ConnectionException is used by ConnectToSocks
  public class ConnectionException : System.ApplicationException
  {
    public ConnectionException( string message ) : base( message )
    {
    }
  }  

  
  public class SocksProxy
  {
    private SocksProxy() {}

    private static Trace Tr = new Trace("SocksClient",200);

    internal static void traceF(string i_fmt,params object[] i_args)
    {
      Tr.Msg(i_fmt,i_args);
    }

    /// <summary>
    /// Indexed by the status byte of the proxy's CONNECT reply, codes 0 to 8, followed by a final
    /// generic entry.
    /// </summary>
    static string[] errorMsgs = new string[]{"Operation completed successfully.",
                                            "General SOCKS server failure.",
                                            "Connection not allowed by ruleset.",
                                            "Network unreachable.",
                                            "Host unreachable.",
                                            "Connection refused.",
                                            "TTL expired.",
                                            "Command not supported.",
                                            "Address type not supported.",
                                            "Unknown error."};

    public static string GetAssemblyPath()
    {
      string l_path = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
      return l_path;
    }

    public static SocketChannel ConnectToSocks5Proxy(
        string proxyAddress,
        ushort proxyPort,
        string destAddress,
        ushort destPort,
        string userName,
        string password
        )

    {
      System.Net.IPAddress l_destIP     = null;
      System.Net.IPAddress l_proxyIP    = null;
      byte[]               l_requestbuf = new byte[257];
      byte[]               l_responsebuf= new byte[257];
      bool                 l_authBasic;
      ushort               l_idx;
      byte[]               l_dest;
      int                  l_bytesRecd;

      // Determine the authentication method to use
      if(userName == null)
        l_authBasic = false;
      else
        l_authBasic = true;

      // Get the IP address of the proxy
      try
      {
        l_proxyIP = System.Net.IPAddress.Parse(proxyAddress);
      }
      catch(System.FormatException)
      {
        // Anything that is not an IP literal is resolved by DNS, and the first address returned is
        // used.
        l_proxyIP = System.Net.Dns.GetHostByName(proxyAddress).AddressList[0];
      }

      // Get the IP Address of the destination
      if(destAddress != null)
      {
        try
        {
          string l_address = destAddress;
          // With the SocksClient.FailConnection tag, the parse is forced to fail, so the
          // destination is sent in domain-name form rather than as an address.
          if(Services.HasErrorInjectionTag("SocksClient.FailConnection"))
          {
            l_address = "garbage";
          }
          l_destIP = System.Net.IPAddress.Parse(l_address);
        }
        catch(System.FormatException)
        {
        }
      }
      
      // Setup proxy's endpoint
      System.Net.IPEndPoint l_proxyEP = new System.Net.IPEndPoint(l_proxyIP, proxyPort);
      
      SocketChannel l_proxySocket = new SocketChannel(System.Net.Sockets.AddressFamily.InterNetwork, 
        System.Net.Sockets.SocketType.Stream, 
        System.Net.Sockets.ProtocolType.Tcp);
        
      l_proxySocket.Connect(l_proxyEP); 

      // Without a destination there is no SOCKS exchange; the socket stays connected to
      // proxyAddress itself.
      if(destAddress == null)
      {
        traceF("direct connection: address '{0}' port '{1}'",proxyAddress,proxyPort);
        return l_proxySocket;
      }

      // The greeting is version 5, the number of methods, then the method codes: 0 for no
      // authentication, 2 for username/password.
      l_idx = 0;

      // Protocol Version 5
      l_requestbuf[l_idx++] = 0x05;

      if(!l_authBasic)
      { // Without credentials we only offer 'no authentication'
        l_requestbuf[l_idx++] = 0x01;
        l_requestbuf[l_idx++] = 0x00;
      }
      else
      { // We support both 'no authentication' and username/password
        l_requestbuf[l_idx++] = 0x02;
        l_requestbuf[l_idx++] = 0x00;
        l_requestbuf[l_idx++] = 0x02;
      }

      // Send the authentication Methods
      l_proxySocket.Send(l_requestbuf, l_idx, 0);

      // The two-byte reply holds the version and the chosen method; 0xFF means no offered method
      // was accepted.
      l_bytesRecd = l_proxySocket.Receive(l_responsebuf, 2, 0);

      if(l_bytesRecd != 2)
      {
        throw new ConnectionException("Bad response received from proxy server.");
      }

      if(l_responsebuf[1] == 0xFF)
      {
        l_proxySocket.Close();
        throw new ConnectionException("No authentication methods were accepted by the proxy server.");
      }
      else if(l_responsebuf[1] == 0x02)
      {
        // Do Basic method Username Password

        if(l_authBasic == false)
          throw new ConnectionException("Authentication required by server");
          
        // The subnegotiation is version 1, user length, user bytes, password length, password
        // bytes, each length a single byte. A reply status of 0 means success.
        l_idx = 0;

        l_requestbuf[l_idx++] = 0x01;
        l_requestbuf[l_idx++] = (byte) userName.Length;
        l_dest = System.Text.Encoding.Default.GetBytes(userName);
        l_dest.CopyTo(l_requestbuf, l_idx);
        l_idx += (ushort) l_dest.Length;

        l_requestbuf[l_idx++] = (byte) password.Length;
        l_dest = System.Text.Encoding.Default.GetBytes(password);

        l_dest.CopyTo(l_requestbuf, l_idx);
        l_idx += (ushort) l_dest.Length;

        l_proxySocket.Send(l_requestbuf, l_idx, 0);

        l_bytesRecd = l_proxySocket.Receive(l_responsebuf, 2, 0);

        if(l_bytesRecd != 2)
          throw new ConnectionException("Bad response received from proxy server.");

        if(l_responsebuf[1] != 0x00)
          throw new ConnectionException("Bad Usernaem/Password.");
      }

      // The request is version 5, command 1 (connect), reserved 0, then address type and address,
      // then the port.
      l_idx=0;

      l_requestbuf[l_idx++] = 0x05;
      l_requestbuf[l_idx++] = 0x01; // Connect command
      l_requestbuf[l_idx++] = 0x00; // Reserved

      if(l_destIP != null)
      {
        switch(l_destIP.AddressFamily)
        {
          case System.Net.Sockets.AddressFamily.InterNetwork:
            l_requestbuf[l_idx++] = 0x01; // IPv4 Address
            l_dest = l_destIP.GetAddressBytes();
            l_dest.CopyTo(l_requestbuf, l_idx);
            l_idx += (ushort) l_dest.Length;
            break;
          case System.Net.Sockets.AddressFamily.InterNetworkV6:
            l_requestbuf[l_idx++] = 0x04; // IPv6 Address
            l_dest = l_destIP.GetAddressBytes();
            l_dest.CopyTo(l_requestbuf, l_idx);
            l_idx += (ushort) l_dest.Length;
            break;
          default:
            throw (new System.Exception("Unrecognized address family"));
        }
      }
      else
      {
        // A host name goes as type 3 with a one-byte length; Convert.ToByte throws
        // OverflowException above 255 characters.
        l_requestbuf[l_idx++] = 0x03; // Fully Qualified domain name
        l_requestbuf[l_idx++] = System.Convert.ToByte(destAddress.Length);
        l_dest = System.Text.Encoding.Default.GetBytes(destAddress);
        l_dest.CopyTo(l_requestbuf, l_idx);
        l_idx += (ushort) l_dest.Length;
      }

      // BitConverter yields machine byte order and the loop writes the bytes reversed, which is
      // network order on little-endian machines: port 1080 (0x0438) becomes 04 38.
      l_dest = System.BitConverter.GetBytes(destPort);

      for(int i= l_dest.Length - 1;i>-1;i--)
      {
        l_requestbuf[l_idx++] = l_dest[i]; // Destination Port
      }

      // Send the request
      l_proxySocket.Send(l_requestbuf, l_idx, 0);

      // Grab the response
      l_proxySocket.Receive(l_responsebuf);

      // Byte 1 of the reply is the status; a nonzero value picks its message from errorMsgs.
      if(l_responsebuf[1] != 0x00)
      {
        throw new ConnectionException(errorMsgs[l_responsebuf[1]]);
      }

      traceF("proxy connection: proxy '{0}' port '{1}'. target '{2}' port '{3}'",
        proxyAddress,proxyPort,destAddress,destPort);

      return l_proxySocket;
    }
  }
}
