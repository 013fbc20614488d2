/*
 * Process-wide singleton that starts the listener on first Start and runs its accept loop on a
 * foreground thread, creating an XPChannel for each accepted socket.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

namespace valdelin.ct
{
	public class XPServer:IWriteOwner
	{
		public static readonly XPServer	Instance = new XPServer();

		private XPListeningSocket	m_listener = null;
		private Thread				m_listeningThread = null;
		private bool				m_autoExit = false;

		private XPServer()
		{
		}

		public bool AutoExit
		{
			get {return m_autoExit;}
			set {m_autoExit = value;}
		}

		public string LockOwnerId
		{
			get {return "Test Server";}
		}

		public bool Disposed
		{
			get {return false;}
		}

		/// <summary>
		/// Calls after the first are no-ops while the listener exists.
		/// </summary>
		public void Start()
		{
			if (m_listener == null)
			{
				m_listener = new XPListeningSocket(new XPListeningSocket.AcceptHandler(acceptor));

				m_listeningThread = new Thread(new ThreadStart(run));
				// A foreground thread keeps the process alive while listening.
				m_listeningThread.IsBackground = false;
				m_listeningThread.Start();
			}
		}

		public int Port
		{
			get {return m_listener.Port;}
		}

		private void run()
		{
			m_listener.Run();
		}

		private void acceptor(Socket i_acceptor)
		{
			// The channel adds itself to the static channel list, so no reference is kept here.
			new XPChannel(i_acceptor);
		}
	}
}
