using System;
using System.Collections;
using System.Net.Sockets;

namespace valdelin.ct
{
	/// <summary>
	/// Used to transmit and receive protocol objects across the network.
	/// </summary>	
	internal class XPWorkingSocket: IDisposable
	{
		public delegate void CommunicationErrorHandler(XPWorkingSocket i_socket, Exception i_error);
		public delegate void DataReceivedHandler(XPWorkingSocket i_socket, ref System.IO.Stream i_data);
		public delegate void SocketClosedHandler(XPWorkingSocket i_socket);

		public event DataReceivedHandler			DataReceived;
		public event CommunicationErrorHandler		CommunicationError;
		public event SocketClosedHandler			SocketClosed;

		// The size of the receiving buffer in bytes
		private const int kRecvBufferSize = 4098;

		private object	m_dataLock = new object();

		bool	m_disposed = false;
		// tag
		private object m_tag = null;
		// socket used for work
		private Socket	m_socket = null;

		// callbacks
		private AsyncCallback	m_recvCallback = null;
		private AsyncCallback	m_sendCallback = null;

		// buffering
		private byte[]			m_recvBuffer = new byte[kRecvBufferSize];
		// out queue
		private Queue			m_outQueue = new Queue();
		// Already a send operation scheduled?
		private bool			m_sendScheduled = false;
		// receive stream
		private System.IO.MemoryStream	m_stream = new System.IO.MemoryStream();

		public XPWorkingSocket(Socket i_socket)
		{
			this.m_socket = i_socket;
			// NoDelay turns off Nagle batching so that small messages go out at once.
			this.m_socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, 1);
			this.m_recvCallback = new AsyncCallback(onDataReceived);
			this.m_sendCallback = new AsyncCallback(onDataSent);
		}

		public object Tag
		{
			get {return m_tag;}
			set {m_tag = value;}
		}

		public void Dispose()
		{
			lock(this.m_dataLock)
			{
				if (!m_disposed)
				{
					m_disposed = true;
					this.m_socket.Close();
					this.m_outQueue.Clear();
					this.m_tag = null;
					this.m_socket = null;
					this.m_recvCallback = null;
					this.m_sendCallback = null;
					this.m_recvBuffer = null;
					this.m_outQueue = null;
				}
			}
		}

		/// <summary>
		/// This actually makes our Socket active and ready to receive commands
		/// Used asynchronous receive on socket
		/// </summary>
		/// <exception cref="ObjectDisposedException">The socket is disposed</exception>
		public void Start()
		{
			lock(this.m_dataLock)
			{	
				if (m_disposed)
					throw new ObjectDisposedException(base.GetType().FullName);

				// The socket is passed as async state, and the callbacks use that copy because
				// Dispose nulls m_socket.
				m_socket.BeginReceive(m_recvBuffer, 0, m_recvBuffer.Length, SocketFlags.None, m_recvCallback, this.m_socket);
			}
		}

		/// <summary>
		/// Closes the Socket connection and notifies the listeners
		/// </summary>
		public void Close()
		{
			// SocketClosed fires on every call, including repeated ones, so handlers must tolerate
			// more than one call.
			Dispose();
				
			if (SocketClosed != null)
			{
				SocketClosed(this);
			}
		}

		/// <summary>
		/// Used to send asynchronous to the client
		/// </summary>
		/// <param name="i_buffer">The zero-terminated data to be sent</param>
		/// <exception cref="SocketException">The socket was closed by exception</exception>
		public void Send(byte[] i_buffer)
		{
			// Each message must end with a zero byte, the same delimiter the receiver splits on.
			if (i_buffer == null
				|| i_buffer.Length == 0
				|| i_buffer[i_buffer.Length-1] != 0)
			{
				throw new System.ArgumentException();
			}

			try
			{
                lock (this.m_dataLock)
                {
                    if (m_disposed)
                        return;

                    // Only one BeginSend is outstanding; later buffers wait in order until
                    // onDataSent sends them.
                    if (m_sendScheduled)
                        this.m_outQueue.Enqueue(i_buffer);
                    else
                        this.m_socket.BeginSend(i_buffer, 0, i_buffer.Length, SocketFlags.None, m_sendCallback, this.m_socket);

                    this.m_sendScheduled = true;
                }
			}
			catch(Exception)
			{
				// A failure to start a send closes the connection and then rethrows.
				Close();
				throw;
			}
		}

		/// <summary>
		/// Called when data was sent
		/// </summary>
		/// <param name="i_asyn">The state object</param>
		private void onDataSent(IAsyncResult i_asyn)
		{
			try
			{
				Socket			s = i_asyn.AsyncState as Socket;
				int				n = s.EndSend(i_asyn);

				// Sending zero bytes is treated as a closed connection.
				if (n <= 0)
				{
					this.Close();
				}
				else
				{
					lock(this.m_dataLock)
					{
						if (m_disposed)
							return;
						// if there are data waiting to be send we start to send them
						if (m_outQueue.Count != 0)
						{
							// Sends the next queued buffer; m_sendScheduled stays true while this
							// chain continues.
							byte[]		buffer = (byte[])m_outQueue.Dequeue();
							s.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, m_sendCallback, s);
						}
						else
						{
							// With the queue empty, the next Send calls BeginSend directly.
							this.m_sendScheduled = false;
						}
					}
				}
			}
			catch(Exception e)
			{
				// Listeners are told first, then the socket closes and SocketClosed fires.
				if (this.CommunicationError != null)
					this.CommunicationError(this, e);
				this.Close();
			}
		}

		/// <summary>
		/// Called when data was received
		/// </summary>
		/// <param name="i_asyn">The state object</param>
		private void onDataReceived(IAsyncResult i_asyn)
		{
			try
			{
				Socket		s = i_asyn.AsyncState as Socket;
				int			n = s.EndReceive(i_asyn);

				if (n <= 0)
				{
					// Nothing to read, client closed the connection
					// We should close our side of the connection.
					this.Close();
				}
				else
				{
					// The data is split before the next receive is posted, so m_recvBuffer is
					// never overwritten while it is being read.
					accumulateSplitStream(m_recvBuffer, 0, n);

					lock(this.m_dataLock) // Protect our buffers
					{
						if (m_disposed)
							return;

						s.BeginReceive(m_recvBuffer, 0, m_recvBuffer.Length, SocketFlags.None, m_recvCallback, s);
					}
				}
			}
			catch(Exception e)
			{
				if (this.CommunicationError != null)
					this.CommunicationError(this, e);
				this.Close();
			}
		}

		/// <summary>
		/// Splits bytes into zero-terminated messages and keeps any unterminated tail in m_stream
		/// for the next receive; for example, bytes a b 0 c emit "ab" and leave "c" pending.
		/// </summary>
		private void accumulateSplitStream(byte[] i_buffer, int i_offset, int i_count)
		{
			int		total = i_offset + i_count;
			int		pos = i_offset;

			do
			{
				bool	hasSplitter = false;
				// Searches only the unread part, from pos up to total.
				int		splitter = Array.IndexOf(i_buffer, (byte)0, pos, total - pos);

				if (splitter == -1)
				{
					// With no delimiter, the remaining bytes are a partial message and stay in
					// m_stream.
					splitter = total;
				}
				else
				{
					hasSplitter = true;
				}

				// Two delimiters in a row write nothing here and produce an empty message.
				m_stream.Write(i_buffer, pos, splitter - pos);

				pos = splitter;

				if (hasSplitter)
				{
					// Skips the zero byte, which is not part of the message.
					pos++;

					// Rewinds so that the consumer reads from the start.
					m_stream.Position = 0;

					System.IO.Stream		stream = m_stream;
					// The full stream now belongs to the handler, and a fresh stream collects the
					// next message.
					m_stream = new System.IO.MemoryStream();

					// With no handler attached, the complete message is dropped.
					if (this.DataReceived != null)
						this.DataReceived(this, ref stream);
				}
			}while(pos < total);
		}
	}
}
