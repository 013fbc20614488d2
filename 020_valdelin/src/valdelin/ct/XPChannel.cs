/*
 * Serves one accepted client socket. XPWorkingSocket cuts incoming bytes at each zero byte into
 * message streams, onDataReceived queues them under m_dataLock, and a dedicated thread in run
 * parses each as XML and hands it to ServerObjectBroker, sending errors back through the request.
 * Per-channel tables map event keys to reply contexts and object ids to server objects, with one
 * ISession object held apart as the session. A static list of live channels lets EmitEvent
 * broadcast; Dispose runs once, also on socket close, and can exit the process under AutoExit.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace valdelin.ct
{
	/// <summary>
	/// Represent one connection (a channel) to a client
	/// </summary>
	public class XPChannel: System.IDisposable, IWriteOwner
	{
		/// <summary>
		/// Guards the queue, disposed flag, both tables and the session; socket callbacks, the
		/// processing thread and outside callers all take it.
		/// </summary>
		private object					m_dataLock			= new Object();
		/// <summary>
		/// Synchronized list of live channels; added in the constructor, removed in Dispose.
		/// </summary>
		private static ArrayList		m_channels			= ArrayList.Synchronized(new ArrayList());
		/// <summary>
		/// Message streams awaiting the processing thread, handled in arrival order.
		/// </summary>
		private Queue					m_queue				= new Queue();
		private XPWorkingSocket			m_wrkSocket			= null;
		private bool					m_disposed			= false;
		private Thread					m_processingThread	= null;
		/// <summary>
		/// Set on each enqueue and on Dispose; one Set can cover many queued items because run
		/// drains the whole queue per wake.
		/// </summary>
		private AutoResetEvent			m_dataReady			= new AutoResetEvent(false);
		private Hashtable				m_registeredEvents	= new Hashtable();
		private SessionContext			m_context			= new SessionContext();
		private Hashtable				m_registeredObjects	= new Hashtable();
		/// <summary>
		/// Kept apart from m_registeredObjects and checked first by GetObject.
		/// </summary>
		private ServerObjectBase		m_session			= null;
		/// <summary>
		/// Bytes processed by all channels since the last collection; guarded by a lock on
		/// typeof(XPChannel).
		/// </summary>
		private static long				ms_receivedDataSize	= 0;

		/// <summary>
		/// A message over 2,000,000 bytes forces collections after parsing and after processing,
		/// and is flagged to XmlRequestContext.
		/// </summary>
		public const long				MANUAL_GC_THRESHOLD	= 2000000;
		public const long				COLLECTED_GC_THRESHOLD	= 10*1000000;


		/// <summary>
		/// Handlers are attached and the processing thread started before the socket begins
		/// receiving, so the first message already has a consumer.
		/// </summary>
		public XPChannel(Socket i_socket)
		{
			m_wrkSocket = new XPWorkingSocket(i_socket);

			m_wrkSocket.DataReceived += new XPWorkingSocket.DataReceivedHandler(onDataReceived);
			m_wrkSocket.CommunicationError += new XPWorkingSocket.CommunicationErrorHandler(onCommunicationError);
			m_wrkSocket.SocketClosed += new XPWorkingSocket.SocketClosedHandler(onSocketClosed);

			m_channels.Add(this);

			this.m_processingThread = new Thread(new ThreadStart(run));
			this.m_processingThread.Name = "Communication channel thread";
			this.m_processingThread.Start();

			// Receive callbacks may now arrive on other threads at any moment.
			m_wrkSocket.Start();
		}

		public string LockOwnerId
		{
			get {return "XPChannel";}
		}

		public bool Disposed
		{
			get {return m_disposed;}
		}

		public SessionContext SessionContext
		{
			get {return m_context;}
			set {m_context = value;}
		}

		/// <summary>
		/// Iterates a snapshot array, so channels disposing mid-loop do not disturb enumeration;
		/// channels without the event registered send nothing.
		/// </summary>
		static public void EmitEvent(XProtocolEvent i_event, Object[] i_args)
		{
			foreach(XPChannel ch in GetChannels())
			{
				ch.EmitOneEvent(i_event, i_args);
			}
		}

		static public XPChannel[] GetChannels()
		{
			return (XPChannel[]) m_channels.ToArray(typeof(XPChannel));
		}
		
		/// <summary>
		/// Sends one preliminary event response carrying each argument as a return value; quietly
		/// does nothing when disposed or the event is unregistered.
		/// </summary>
		public void EmitOneEvent(XProtocolEvent i_event, Object[] i_args)
		{
			lock(this.m_dataLock)
			{
				if (m_disposed)
					return;

				XmlRequestContext	eventContext = m_registeredEvents[i_event] as XmlRequestContext;

				if (eventContext != null)
				{
					eventContext.BeginEventPreliminaryResponse();

					foreach(Object arg in i_args)
					{
						eventContext.AddRetval(arg);
					}
					eventContext.EndAndSendResponse();
				}
			}
		}

		/// <summary>
		/// Registering the same event again replaces its context.
		/// </summary>
		public void RegisterEvent(XProtocolEvent i_event, XmlRequestContext i_eventContext)
		{
			lock(this.m_dataLock)
			{
				if (m_disposed)
					throw new ObjectDisposedException(base.GetType().FullName);

				m_registeredEvents[i_event] = i_eventContext;
			}
		}

		public void UnregisterEvent(XProtocolEvent i_event)
		{
			lock(this.m_dataLock)
			{
				if (m_disposed)
					throw new ObjectDisposedException(base.GetType().FullName);

				m_registeredEvents.Remove(i_event);
			}
		}

		/// <summary>
		/// An ISession object becomes the session; replacing a different earlier session triggers a
		/// collection. The object is also stored by id, so a session sits in both places.
		/// </summary>
		public void RegisterObject(ServerObjectBase i_object)
		{
			lock(this.m_dataLock)
			{
				if (this.m_disposed)
					throw new ObjectDisposedException(base.GetType().FullName);

				if (i_object is ISession)
				{
					bool					sessionChanged = (m_session != null && m_session != i_object);
					m_session = i_object;
					if (sessionChanged)
						GC.Collect();
				}

				m_registeredObjects[i_object.objectId] = i_object;
			}
		}

		/// <summary>
		/// Returns quietly after Dispose, which has already cleared and dropped the tables.
		/// </summary>
		public void UnregisterObject(ServerObjectBase i_object)
		{
			lock(this.m_dataLock)
			{
				if (this.m_disposed)
					return;

				if (i_object == m_session)
				{
					m_session = null;
				}

				m_registeredObjects.Remove(i_object.objectId);
			}
		}

		/// <summary>
		/// Re-keys an object whose id changed; no effect if the old id was never registered, and
		/// the new id overwrites any entry already there.
		/// </summary>
		public void ChangeObjectId(long i_oldId, ServerObjectBase i_object)
		{
			lock(this.m_dataLock)
			{
				if (this.m_disposed)
					return;

				if (!m_registeredObjects.Contains(i_oldId))
					return;

				m_registeredObjects.Remove(i_oldId);
				m_registeredObjects[i_object.objectId] = i_object;
			}
		}
		
		public ISession Session
		{
			get
			{
				lock(this.m_dataLock)
				{
					return m_session as ISession;
				}
			}
		}

		/// <summary>
		/// Yields null when the id matches neither the session nor a table entry.
		/// </summary>
		public ServerObjectBase GetObject(long i_objId)
		{
			lock(this.m_dataLock)
			{
				if (m_session != null && m_session.objectId == i_objId)
				{
					return m_session;
				}
				else
				{
					return m_registeredObjects[i_objId] as ServerObjectBase;
				}
			}
		}

		/// <summary>
		/// Dropped after Dispose; XPWorkingSocket.Send rejects buffers not ending in a zero byte,
		/// and closes the socket and rethrows on send failure.
		/// </summary>
		public void Send(byte[] i_data)
		{
			lock(this.m_dataLock)
			{
				if (!m_disposed)
				{
					this.m_wrkSocket.Send(i_data);
				}
			}
		}

		/// <summary>
		/// Sets the flag first so racing callbacks and run see it, then wakes run via m_dataReady
		/// so the thread exits.
		/// </summary>
		public void Dispose()
		{
			lock(this.m_dataLock)
			{
				if (!m_disposed)
				{
					this.m_disposed = true;

					this.m_wrkSocket.Dispose();

					this.m_wrkSocket.DataReceived -= new XPWorkingSocket.DataReceivedHandler(onDataReceived);
					this.m_wrkSocket.CommunicationError -= new XPWorkingSocket.CommunicationErrorHandler(onCommunicationError);
					this.m_wrkSocket.SocketClosed -= new XPWorkingSocket.SocketClosedHandler(onSocketClosed);

					this.m_dataReady.Set();
					m_channels.Remove(this);

					this.m_queue.Clear();
					this.m_wrkSocket = null;
					this.m_processingThread = null;
					this.m_registeredEvents.Clear();
					this.m_registeredEvents = null;
					this.m_registeredObjects.Clear();
					this.m_registeredObjects = null;
					m_session = null;

					GC.Collect();
					// With AutoExit set, closing the last channel ends the process with code 0.
					if (XPServer.Instance.AutoExit && m_channels.Count == 0)
						Environment.Exit(0);
				}
			}
		}

		/// <summary>
		/// The lock is held only to dequeue, so socket callbacks can keep enqueueing while a
		/// message is processed.
		/// </summary>
		private void run()
		{
			while (true)
			{
				m_dataReady.WaitOne();

				if (m_disposed)
					break;

				while (true)
				{
					Stream data = null;

					lock(m_dataLock)
					{
						if (m_disposed)
							return;
						if (this.m_queue.Count == 0)
							break;

						data = m_queue.Dequeue() as Stream;
					}

					process(ref data);
				}
			}
		}

		/// <summary>
		/// Takes the stream by ref so the caller's reference is nulled and the raw data can be
		/// collected before the request runs.
		/// </summary>
		private void process(ref Stream i_data)
		{
			try
			{
				long		length = i_data.Length;
				XmlTextReader	reader = new XmlTextReader(i_data);
				// A null resolver keeps the parser from fetching external DTDs or entities.
				reader.XmlResolver = null;

                XmlDocument		doc = new XmlDocument();
                doc.Load(reader);

				XmlRequestContext	request = new XmlRequestContext(this, doc, length > MANUAL_GC_THRESHOLD);
				
				// Reader, stream and document are released before the optional collection so the
				// raw text can be reclaimed.
				reader.Close();
				i_data.Close();
				
				reader = null;
				i_data = null;
				doc = null;
				if (length > MANUAL_GC_THRESHOLD)
					GC.Collect();

				
				try
				{
					using (new ExecContext(this))
					{
					ServerObjectBroker.Process(request);
					}

				}
				catch(ServerException ex)
				{
					request.SendError(ex);
				}
				catch(TargetInvocationException ex)
				{
					request.SendError(ServerException.WrapSystemException(ex.InnerException));
				}
				catch (Exception ex)
				{
					request.SendError(ServerException.WrapSystemException(ex));
				}
				
				// Example: 1,500,000-byte messages stay under the per-message limit, but the
				// seventh brings the total to 10,500,000, so the counter resets and a collection
				// runs.
				lock(typeof(XPChannel))
				{
					ms_receivedDataSize += length;
					if (length > MANUAL_GC_THRESHOLD || ms_receivedDataSize > COLLECTED_GC_THRESHOLD)
					{
						ms_receivedDataSize = 0;
						GC.Collect();
					}
				}
			}
			catch (Exception ex)
			{
				// Reached for parse failures, where no request exists to carry an error reply.
				valdelin.ct.Services.Log.Write(Log.eLevel.kBasic, "Request processing error {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Nulling i_data after queueing passes ownership of the stream to the channel.
		/// </summary>
		private void onDataReceived(XPWorkingSocket i_socket, ref Stream i_data)
		{
			lock(this.m_dataLock)
			{
				if (!m_disposed)
				{
					this.m_queue.Enqueue(i_data);
					this.m_dataReady.Set();
					i_data = null;
				}
			}
		}

		/// <summary>
		/// Only logged; XPWorkingSocket closes itself after raising this, which reaches
		/// onSocketClosed.
		/// </summary>
		private void onCommunicationError(XPWorkingSocket i_socket, Exception i_error)
		{
			valdelin.ct.Services.Log.Write(Log.eLevel.kBasic, "Async socket error {0}", i_error.Message);
		}

		/// <summary>
		/// Dispose here disposes the working socket again, which its disposed flag makes harmless.
		/// </summary>
		private void onSocketClosed(XPWorkingSocket i_socket)
		{
			Dispose();
		}

	}
}
