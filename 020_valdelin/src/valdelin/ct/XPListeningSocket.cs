/*
 * Binds a TCP listener to the first free port from 5568 to 5597 and accepts connections one at a
 * time, passing each socket to a callback. Close stops the loop by setting a flag and connecting
 * over loopback to wake the pending accept.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

namespace valdelin.ct
{
	public class XPListeningSocket
	{
		public delegate void AcceptHandler(Socket i_acceptor);
		
		private const	int					ms_maxBacklog	= 500;
		private const	int					ms_minPort		= 5568;
		private const	int					ms_maxPort		= 5598;

		private AcceptHandler				m_acceptor = null;
		private Socket						m_listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		private bool						m_exitRequest = false;
		private int							m_tcpPort = ms_minPort;
		private ManualResetEvent			m_accepted = new ManualResetEvent(false);

		public XPListeningSocket(AcceptHandler i_acceptor)
		{
			this.m_acceptor = i_acceptor;

			// A SocketException marks the port taken and the next is tried; if all fail, m_tcpPort
			// ends at 5598 and the constructor throws.
			for(; m_tcpPort < ms_maxPort; m_tcpPort++)
			{
				try
				{
					IPEndPoint		localEP = new IPEndPoint(IPAddress.Any, m_tcpPort);

					m_listener.Bind(localEP);
					m_listener.Listen(ms_maxBacklog);
				}
				catch(SocketException)
				{
					continue;
				}

				break;
			}

			if (m_tcpPort >= ms_maxPort)
				throw new Exception("Unable to bind");
		}

		public int Port
		{
			get {return m_tcpPort;}
		}

		/// <summary>
		/// m_accepted is reset before each BeginAccept and set in the callback, so a new accept
		/// starts only after the previous one completes.
		/// </summary>
		public void Run()
		{
			while(!m_exitRequest)
			{
				m_accepted.Reset();

				m_listener.BeginAccept(new AsyncCallback(acceptCallback), this);

				m_accepted.WaitOne();
			}

			this.m_listener.Close();
		}

		public void Close()
		{
			m_exitRequest = true;

			Socket		s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPEndPoint	localEP = new IPEndPoint(IPAddress.Loopback, m_tcpPort);
				
			// This connection completes the pending accept so Run rechecks m_exitRequest and
			// closes the listener.
			s.Connect(localEP);
		}

		private void acceptCallback(IAsyncResult i_arg)
		{
			Socket		worker = null;

			// Set before EndAccept so the loop goes on even if accepting or the handler throws.
			m_accepted.Set();
			
			try
			{
				
				worker = m_listener.EndAccept(i_arg);
				m_acceptor(worker);
			}
			catch(Exception ex)
			{
				if (worker != null)
					worker.Close();

				Console.Error.WriteLine(ex);
			}
		}
	}
}
