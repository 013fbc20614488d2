using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Collections;
using System.Threading;

namespace valdelin.clcs
{
	/// <summary>
	/// Wrapper for socket implementation
	/// </summary>
	internal class ClientSocket
	{
		private const int kRecvBufferSize = 4098;
		public const string kTLSClientSocketSlot = "TLSClientSocketDataSlot";
		/// <summary>
		/// Message for callers that would block the receive thread while waiting for its own reply.
		/// </summary>
		public const string kErrorDeadLock = "Wait can not be called from communication thread.";

		private Socket m_socket = null;
		private AsyncCallback m_recvCallback = null;
		private AsyncCallback m_sendCallback = null;
		private byte[] m_recvBuffer = new byte[kRecvBufferSize];
		private Queue m_outQueue = new Queue();
		/// <summary>
		/// True while a send is in flight; guarded by the m_outQueue lock so only one BeginSend
		/// runs at a time and messages keep their order.
		/// </summary>
		private bool m_sendScheduled = false;
		private OnReceiveHandler m_onReceive = null;
		private bool m_closed = false;
		private CommunicationException m_lastError = null;
		private static LocalDataStoreSlot ms_tslSlot = null;
		/// <summary>
		/// Collects bytes of the message being received until its zero terminator arrives; a
		/// message may span several reads.
		/// </summary>
		private MemoryStream m_stream = new MemoryStream();

		static ClientSocket()
		{
			// Marks threads that are currently running the receive handler, so waits on those
			// threads can be detected.
			ClientSocket.ms_tslSlot = Thread.AllocateNamedDataSlot(ClientSocket.kTLSClientSocketSlot);
		}

		internal ClientSocket()
		{
			m_recvCallback = new AsyncCallback(onDataReceived);
			m_sendCallback = new AsyncCallback(onDataSent);
		}

		/// <summary>
		/// Accessor. Gets the last error that occured during the communication
		/// </summary>
		internal CommunicationException LastError
		{
			get { return m_lastError; }
		}

		internal void clearError()
		{
			m_lastError = null;
		}

		/// <summary>
		/// Accessor. Gets or sets the receive handler for this socket
		/// </summary>
		internal OnReceiveHandler Receiver
		{
			get { return m_onReceive; }
			set { m_onReceive = value; }
		}

		/// <summary>
		/// Closes the socket
		/// </summary>
		internal void close()
		{
			m_closed = true;
			if (m_socket != null)
				m_socket.Close();
		}

		/// <summary>
		/// Initializes the socket with specified hostname and port
		/// </summary>
		/// <param name="i_hostname">hostname</param>
		/// <param name="i_port">port number</param>
		internal void init(string i_hostname, int i_port)
		{
			try
			{
				m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// Disables Nagle batching so short messages are sent at once.
				m_socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, 1);
				IPHostEntry hostEntry = Dns.GetHostByName(i_hostname);
				// Only the first resolved address is tried.
				IPEndPoint endPoint = new IPEndPoint(hostEntry.AddressList[0], i_port);
				m_socket.Connect(endPoint);
				beginReceive();
			}
			catch (Exception e)
			{
				m_lastError = new CommunicationException(e.Message);
				throw m_lastError;
			}
		}

		/// <summary>
		/// Sends message to server
		/// </summary>
		/// <param name="i_buffer">bytes to send</param>
		internal void sendMessage(byte[] i_buffer)
		{
			// Every message must end in the zero byte that the receiver splits on.
			if (i_buffer == null || i_buffer.Length == 0 || i_buffer[i_buffer.Length - 1] != 0x00)
			{
				throw new ArgumentException();
			}
			if (m_closed)
			{
				Console.Error.WriteLine("Socket was closed");
				return;
			}

			try
			{
				lock (m_outQueue)
				{
					// While a send is pending new buffers queue up; onDataSent sends them in
					// order.
					if (m_sendScheduled)
					{
						m_outQueue.Enqueue(i_buffer);
					}
					else
					{
						m_sendScheduled = true;
						m_socket.BeginSend(i_buffer, 0, i_buffer.Length, SocketFlags.None, m_sendCallback, m_socket);
					}
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception e)
			{
				m_lastError = new CommunicationException(e.Message);
				throw m_lastError;
			}
		}

		/// <summary>
		/// Requests reception of data
		/// </summary>
		private void beginReceive()
		{
			m_socket.BeginReceive(m_recvBuffer, 0, m_recvBuffer.Length, SocketFlags.None, m_recvCallback, null);
		}

		/// <summary>
		/// Decompose received data into several messages
		/// </summary>
		/// <param name="i_buffer">byte array</param>
		private void onReceive(byte[] i_buffer, int i_offset, int i_count)
		{
			const byte terminator = 0x00;

			int end = i_offset + i_count;
			int ofs = i_offset;
			do
			{
				bool terminatorFound = false;
				// Finds the next terminator in the unread part of the current read only.
				int next = Array.IndexOf(i_buffer, terminator, ofs, end - ofs);
				if (next == -1)
				{
					next = end;
				}
				else
				{
					terminatorFound = true;
				}
				m_stream.Write(i_buffer, ofs, next - ofs);
				ofs = next;
				if (terminatorFound)
				{
					// Skips the terminator so it is not part of the next message.
					ofs++;

					m_stream.Position = 0;
					if (m_onReceive != null)
					{
						// Flags this thread as the communication thread for the duration of the
						// handler call.
						Thread.SetData(ms_tslSlot, bool.TrueString);
						XmlTextReader reader = new XmlTextReader(m_stream);
						reader.XmlResolver = null;
						m_onReceive(reader);
						reader.Close();
						Thread.SetData(ms_tslSlot, null);
					}
					// A fresh stream per message; the old one was consumed by the reader.
					m_stream = new MemoryStream();
				}
			} while (ofs < end);
		}

		/// <summary>
		/// Receive callback. Called on a worker thread when data has been received
		/// </summary>
		/// <param name="i_asyn"></param>
		private void onDataReceived(IAsyncResult i_asyn)
		{
			try
			{
				int i = m_socket.EndReceive(i_asyn);
				// Zero bytes means the peer closed; no new receive is started then.
				if (i > 0)
				{
					onReceive(m_recvBuffer, 0, i);
					beginReceive();
				}
				else if (!m_closed)
				{
					m_lastError = new CommunicationException("Connection closed by peer");
					if (m_onReceive != null)
					{
						// A null reader tells the handler that the connection failed.
						m_onReceive(null);
					}
				}
			}
			catch (Exception e)
			{
				if (!m_closed)
				{
					m_lastError = new CommunicationException(e.Message);
					Console.WriteLine(e);
					if (m_onReceive != null)
					{
						// A null reader tells the handler that the connection failed.
						m_onReceive(null);
					}
				}
			}
		}

		/// <summary>
		/// Send callback. Called by worker thread when data has been sent to server
		/// </summary>
		/// <param name="i_asyn"></param>
		private void onDataSent(IAsyncResult i_asyn)
		{
			try
			{
				Socket socket = (Socket)i_asyn.AsyncState;
				int i = socket.EndSend(i_asyn);
				if (i <= 0)
				{
					close();
					return;
				}
				lock (m_outQueue)
				{
					byte[] bytes = null;
					if (m_outQueue.Count > 0)
					{
						bytes = (byte[])m_outQueue.Dequeue();
						// Sends the next queued buffer from within the lock so no other send can
						// start in between.
						socket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, m_sendCallback, socket);
					}
					else
					{
						m_sendScheduled = false;
					}
				}
			}
			catch (Exception e)
			{
				if (!m_closed)
				{
					m_lastError = new CommunicationException(e.Message);
					Console.WriteLine(e);
					if (m_onReceive != null)
					{
						m_onReceive(null);
					}
					close();
				}
				// Pending messages are dropped after a send failure.
				m_outQueue.Clear();
			}
		}

		#region Types

		/// <summary>
		/// typedef receive handler delegate
		/// </summary>
		/// <param name="i_xml"></param>
		public delegate void OnReceiveHandler(XmlReader i_xml);

		#endregion
	}
}
