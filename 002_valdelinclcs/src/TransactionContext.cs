/*
 * Keeps a client-side view of server objects over one socket. Proxies are held weakly in a map by
 * object id, and XML protocol requests are queued, sent and matched to replies by their
 * request-id. Init has to run first: it connects, creates the server proxy under id 1, loads class
 * versions, takes a range of new object ids and subscribes to invalidations. Unless told not to,
 * queuing a request first flushes new and changed proxies into XML. Replies arrive through
 * ProcessResponse, and errors found there are stored in RequestData until SyncAllWait rethrows
 * them on the waiting thread.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;

namespace valdelin.clcs
{

    /// <summary>
    /// Every member that touches the socket, the proxy map or the id counters takes m_contextMutex,
    /// and the type version map has a mutex of its own.
    /// </summary>
    internal class TransactionContext : ITransactionContext
    {
        #region Object types

        /// <summary>
        /// Holds the pending-request tables and the error slot that the caller and the reply path
        /// share; each table is only touched under lock(this). Its event is signaled while no
        /// waited request is outstanding.
        /// </summary>
        private class RequestData
        {
            /// <summary>
            /// Requests a SyncAllWait waits on, keyed by RequestId. Event registrations and cancels
            /// also sit here until their first reply comes.
            /// </summary>
            Hashtable m_requests = new Hashtable();
            /// <summary>
            /// Requests nobody waits on; adding one never resets the event, so they do not hold up
            /// SyncAllWait.
            /// </summary>
            Hashtable m_discreteRequests = new Hashtable();
            /// <summary>
            /// Event subscriptions by RequestId. They stay after the first reply so that later
            /// event messages with that id can still be routed, and only RemoveEventRequest drops
            /// them.
            /// </summary>
            Hashtable m_registeredEvents = new Hashtable();
            /// <summary>
            /// Last error recorded while processing replies. WaitOne clears it when it throws it,
            /// and CreateException clears it when it folds it into a remote error.
            /// </summary>
            ClientException m_transactionError = null;


            /// <summary>
            /// Starts signaled, so a wait with nothing queued returns at once.
            /// </summary>
            ManualResetEvent m_syncEvent = new ManualResetEvent( true );
            ClientSocket m_clientSocket = null;


            public RequestData( ClientSocket i_clientSocket )
            {
                m_clientSocket = i_clientSocket;
            }


            /// <summary>
            /// The registration goes into both tables: m_requests makes a wait last until the first
            /// reply, and m_registeredEvents keeps routing event messages afterwards.
            /// </summary>
            public void SetEventRequest(IXProtocolRequest i_request)
            {
                lock (this)
                {
                    m_syncEvent.Reset();
                    m_requests[i_request.RequestId] = i_request;
                    m_registeredEvents[i_request.RequestId] = i_request;
                }
            }

            /// <summary>
            /// Returns false when no subscription exists under the cancel's id, and the caller then
            /// sends nothing. Otherwise the cancel takes the subscription's id and enters
            /// m_requests under it, so its reply is matched to the registered event. Setting the id
            /// needs the concrete XProtocolRequest type.
            /// </summary>
            public bool SetEventCancelRequest(IXProtocolRequest i_request)
            {
                lock (this)
                {
                    IXProtocolRequest req = (IXProtocolRequest)m_registeredEvents[i_request.RequestId];
                    if (req == null) return false;
                    ((XProtocolRequest)i_request).RequestId = req.RequestId;
                    m_syncEvent.Reset();
                    m_requests[i_request.RequestId] = i_request;
                }
                return true;
            }

            /// <summary>
            /// Called after every reply; only waited requests count, so pending discrete requests
            /// or subscriptions do not stop the signal.
            /// </summary>
            public void SetEventIfEmpty()
            {
                lock (this)
                {
                    if ( m_requests.Count == 0 )
                        m_syncEvent.Set();
                }
            }

            /// <summary>
            /// i_waitMs of -1 waits without limit. The result is true when the event was signaled
            /// and false on timeout.
            /// </summary>
            public bool WaitOne(int i_waitMs)
            {
                bool timeout = m_syncEvent.WaitOne( i_waitMs, false );

                // Errors are checked whether or not the wait timed out. A socket error wins over a
                // transaction error, and each one is cleared before it is thrown so that it is
                // reported once.
                lock( this )
                {
                    if ( m_clientSocket.LastError != null )
                    {
                        Exception e1 = m_clientSocket.LastError;
                        m_clientSocket.clearError();
                        throw e1;
                    }
                    if ( m_transactionError != null )
                    {
                        Exception e2 = m_transactionError;
                        m_transactionError = null;
                        throw e2;
                    }
                }

                return timeout;
            }


            /// <summary>
            /// Only a waited request resets the event, so the next SyncAllWait blocks until its
            /// reply has been processed.
            /// </summary>
            public void SetRequest(IXProtocolRequest i_request, bool i_discrete)
            {
                lock (this)
                {
                    if ( !i_discrete )
                    {
                        m_syncEvent.Reset();
                        m_requests[i_request.RequestId] = i_request;
                    }
                    else
                        m_discreteRequests[i_request.RequestId] = i_request;
                }
            }

            /// <summary>
            /// Returns null when no subscription has this id, which is how ProcessResponse tells
            /// event traffic from data replies.
            /// </summary>
            public IXProtocolRequest GetEventRequest(long i_requestId)
            {
                IXProtocolRequest request;
                lock (this)
                {
                    request = (IXProtocolRequest)m_registeredEvents[i_requestId];
                }
                return request;
            }

            /// <summary>
            /// Returns null for an id that is not waited on.
            /// </summary>
            public IXProtocolRequest GetRequest(long i_requestId)
            {
                IXProtocolRequest request;
                lock (this)
                {
                    request = (IXProtocolRequest)m_requests[i_requestId];
                }
                return request;
            }

            /// <summary>
            /// Returns null for an id that is not discrete.
            /// </summary>
            public IXProtocolRequest GetDiscreteRequest(long i_requestId)
            {
                IXProtocolRequest request;
                lock (this)
                {
                    request = (IXProtocolRequest)m_discreteRequests[i_requestId];
                }
                return request;
            }

            /// <summary>
            /// Leaves any event subscription in place, so a subscription outlives its first reply.
            /// </summary>
            public void RemoveRequest(long i_requestId)
            {
                lock (this)
                {
                    m_requests.Remove(i_requestId);
                    m_discreteRequests.Remove(i_requestId);
                }
            }
            /// <summary>
            /// Drops every trace of the id, including the subscription, so no further event
            /// messages for it are routed.
            /// </summary>
            public void RemoveEventRequest(long i_requestId)
            {
                lock (this)
                {
                    m_requests.Remove(i_requestId);
                    m_discreteRequests.Remove(i_requestId);
                    m_registeredEvents.Remove(i_requestId);
                }
            }



            /// <summary>
            /// With a pending transaction error, the result keeps that error's id, message and
            /// stack trace and adds the server's text and trace as extra trace entries. The pending
            /// error is then cleared. Without one, the server's values are used as they are.
            /// </summary>
            public RemoteException CreateException(string i_errId, string i_errText, string i_errTrace)
            {
                lock (this)
                {
                    RemoteException remoteException;
                    if ( m_transactionError != null )
                    {
                        remoteException = new RemoteException(m_transactionError.ExceptionId,  
                            m_transactionError.Message, m_transactionError.StackTrace);
                        m_transactionError = null;
                        remoteException.AddTrace(i_errText);
                        remoteException.AddTrace(i_errTrace);
                    }
                    else
                        remoteException = new RemoteException(i_errId, i_errText, i_errTrace);

                    return remoteException;
                }

            }
            /// <summary>
            /// An exception that is not a ClientException is wrapped, keeping its message and stack
            /// trace.
            /// </summary>
            public void SetException(Exception i_ex)
            {
                lock (this)
                {
                    if ( i_ex is ClientException )
                        m_transactionError = (ClientException)i_ex;
                    else
                    {
                        m_transactionError = new ClientException(i_ex.Message);
                        m_transactionError.AddTrace( i_ex.StackTrace );
                    }
                    // Clearing the waited requests lets the SetEventIfEmpty that ends
                    // ProcessResponse signal the waiter, which then throws this error. Discrete
                    // requests and subscriptions are kept.
                    m_requests.Clear();
                }
            }

            /// <summary>
            /// Passes the exception to every discrete request and drops them, for a connection
            /// that failed: no reply will come for them.
            /// </summary>
            public void FailDiscreteRequests(ClientException i_ex)
            {
                // The table is swapped under the lock, so a discrete request queued after the swap
                // goes into the new table and is not failed. The callbacks then run outside the
                // lock.
                Hashtable requests;
                lock (this)
                {
                    requests = m_discreteRequests;
                    m_discreteRequests = new Hashtable();
                }
                foreach (IXProtocolRequest request in requests.Values)
                    request.ProcessException(i_ex);
            }
        }




        #endregion


        #region Consts

        /// <summary>
        /// Names of private static fields read and written by reflection on proxy types:
        /// setVersionInfo sets both from the server's class list, and CreateNewObject reads the
        /// instantiate flag.
        /// </summary>
        private const string kServerInstantiate = "ms_serverInstantiate";
        private const string kServerClassVersion = "ms_serverClassVersion";

        #endregion

        #region Static Variables

        /// <summary>
        /// Counts contexts created in this process, so the first context gets id 1, the next 2, and
        /// so on.
        /// </summary>
        private static long ms_contextCount = 0;

        #endregion

        #region Public properties

        public TestServer TestServer
        {
            get
            {
                return m_testServer;
            }
        }

        #endregion
        
        #region Private Variables

        private ClientSocket m_clientSocket = null;
        /// <summary>
        /// Last request id handed out. It is pre-incremented, so the first request gets 1.
        /// </summary>
        private long m_requestCnt = 0;
        
        private object m_typeVersionMutex = new object();
        private object m_contextMutex = new object();
        /// <summary>
        /// Half-open range [m_nextNewObjectId, m_maxNewObjectId) of object ids that the server
        /// reserved for objects created on this client.
        /// </summary>
        private long m_nextNewObjectId = 0;
        private long m_maxNewObjectId = 0;

        /// <summary>
        /// Maps type name to the version reported by the server.
        /// </summary>
        private Hashtable m_typeVersionMap = new Hashtable();
        /// <summary>
        /// Guards against re-entry on the thread that already holds m_contextMutex: a nested
        /// FlushAll, reached for example through a request queued during serialization, returns at
        /// once. It is reset before the lock is released on both the success and the failure path.
        /// </summary>
        private bool m_flushInProgress = false;

        /// <summary>
        /// Object id to WeakReference. A collected proxy leaves an entry whose Target is null, and
        /// each loop skips such entries.
        /// </summary>
        private Hashtable m_dataProxyMap = new Hashtable();
        private TestServer m_testServer = null;
        private Session m_session = null;
        private RequestData m_requestData = null;
        private long m_contextId = 0;

        #endregion

        #region Construction and initialization
        
        /// <summary>
        /// RequestData must exist before the receiver is hooked up, because ProcessResponse uses it
        /// for every incoming message.
        /// </summary>
        internal TransactionContext()
        {
            m_contextId = ++ms_contextCount;
            m_clientSocket = new ClientSocket();
            m_requestData = new RequestData(m_clientSocket);
            m_clientSocket.Receiver = new ClientSocket.OnReceiveHandler(ProcessResponse);
        }

        #endregion











        #region POST COLLAPSE !!!

        /// <summary>
        /// Ids are taken under m_contextMutex, so two requests from one context never share an id.
        /// </summary>
        public IXProtocolRequest CreateProtocolRequest( ClientObjectBase i_object )
        {
            lock( m_contextMutex )
            {
                return new XProtocolRequest( this, i_object, ++m_requestCnt );
            }
        }

        #region Connect


        /// <summary>
        /// The whole setup runs under m_contextMutex, so other callers on the context wait until
        /// versions, the id range and the invalidate subscription are in place.
        /// </summary>
        public void Init(string i_hostname, int i_port)
        {
            lock (m_contextMutex)
            {
                m_clientSocket.init(i_hostname, i_port);
                // The server proxy always uses object id 1.
                m_testServer = (TestServer)CreateOrGetObject(typeof(TestServerPrivate), 1);

                // Obtain class version list
                XProtocolObject.ClassVersionList classVersionList = new XProtocolObject.ClassVersionList();
                // This is fetched before the version map is filled; GetTypeVersion answers 1 for
                // XProtocolObject.ClassVersion without consulting the map.
                m_testServer._GetClassVersionList( ref classVersionList );

                // Obtain id range
                long idRange = 0;
                m_testServer._GetNewObjectIdRange(ref m_nextNewObjectId, ref idRange);
                // For example, a start of 1000 and a range of 500 give ids 1000 to 1499, and
                // GetNewObjectId fails once 1500 is reached.
                m_maxNewObjectId = m_nextNewObjectId + idRange;

                // Populate version map
                lock (m_typeVersionMutex)
                {
                    // Besides the map, this sets the static version and server-instantiate fields
                    // on each known proxy type, which CreateNewObject reads later.
                    for (int i = 0; i < classVersionList.Count; i++)
                        setVersionInfo(classVersionList[i].name, classVersionList[i].version,
                            classVersionList[i].serverInstantiate);
                }

                // Register for invalidates
                m_testServer.RegisterInvalidateObjectEvent(
                    new TestServer.InvalidateObjectEventHandler(onInvalidateObject));
            }
        }

        #endregion

        #region Type mapping

        /// <summary>
        /// A type missing from the map yields 0: unboxing the null lookup throws, and the catch
        /// turns that into 0.
        /// </summary>
        public int GetTypeVersion(string i_type)
        {
            int version = 0;
            lock (m_typeVersionMutex)
            {
                if (i_type == "XProtocolObject.ClassVersion")
                    version = 1;
                else
                {
                    try
                    { version = (int)m_typeVersionMap[i_type]; }
                    catch
                    { version = 0; }
                }
            }
            return version;
        }

        #endregion

        #region Event listeners

        /// <summary>
        /// Notifications that carry an exception are ignored, and so are ids with no live proxy.
        /// </summary>
        private void onInvalidateObject(long i_objectId, ClientException i_exception)
        {
            if (i_exception == null)
            {
                lock (m_contextMutex)
                {
                    WeakReference weak = (WeakReference)m_dataProxyMap[i_objectId];
                    if (weak != null)
                    {
                        ClientObjectBase obj = weak.Target as ClientObjectBase;
                        if (obj != null)
                            obj._Invalidate();
                    }
                }
            }
        }
        #endregion

        #region Object management

        /// <summary>
        /// Obtain a new object id that will not conflict with object ids
        /// defined anywhere else.  Throws an error if we
        /// run out of new ids.
        /// </summary>
        /// <returns>A new id</returns>
        private long GetNewObjectId()
        {
            // Hands out the reserved ids in ascending order. For next 1498 and max 1500, the calls
            // return 1498, then 1499, then throw.
            long id;
            lock (m_contextMutex)
            {
                if (m_nextNewObjectId >= m_maxNewObjectId)
                    throw new ClientException("Valdelin.ClientLibrary.OutOfNewObjectIds");
                id = m_nextNewObjectId++;
            }
            return id;
        }
        #endregion

        #region Socket

        /// <summary>
        /// After Close the socket is null, so the message is dropped with a line on standard error.
        /// </summary>
        public void SendMessage(byte[] i_bytes)
        {
            lock (m_contextMutex)
            {
                if (m_clientSocket != null)
                    m_clientSocket.sendMessage( i_bytes );
                else
                    Console.Error.WriteLine("Socket was closed");
            }
        }

        #endregion

        #region Clean up
        /// <summary>
        /// Once the socket is null, the queue methods answer every request with a "Closed"
        /// exception.
        /// </summary>
        public void Close()
        {
            lock (m_contextMutex)
            {
                m_clientSocket.close();
                m_testServer = null;
                m_session = null;
                m_dataProxyMap.Clear();
                m_clientSocket = null;
            }
        }
        #endregion

        #region Get/set/prefetch/invalidate/new all

        /// <summary>
        /// Turns every live new proxy, then every live changed proxy that is neither new nor stale,
        /// into XML stored back on the proxy. A proxy that is both new and changed is listed once,
        /// in the first pass.
        /// </summary>
        public void FlushAll()
        {
            lock (m_contextMutex)
            {
                if (m_flushInProgress)
                    return;

                m_flushInProgress = true;

                try
                {
                    ArrayList objList;

                    // Generate list of objects to flush
                    objList = new ArrayList();

                    // Go through and add the new objects first
                    foreach (DictionaryEntry entry in m_dataProxyMap)
                    {
                        WeakReference weak = (WeakReference)entry.Value;
                        ClientObjectBase obj = weak.Target as ClientObjectBase;
                        if ((obj != null ) && (obj._New))
                        {
                            objList.Add(obj);                            
                        }
                    }

                    // Then "changed" not new objects
                    foreach (DictionaryEntry entry in m_dataProxyMap)
                    {
                        WeakReference weak = (WeakReference)entry.Value;
                        ClientObjectBase obj = weak.Target as ClientObjectBase;
                        if ((obj != null) && obj._Changed && (!obj._Stale) && (!obj._New) )
                            objList.Add(obj);
                    }


                    if (objList.Count != 0)
                    {
                        // Flush our objects
                        foreach (ClientObjectBase obj in objList)
                        {

                            // Generate the xml

                            string typeName = TypeTranslator.GetTypeName( obj.GetType() );
                            // For a proxy of type T the text is a "valdelin" element wrapping a T
                            // element with type="T", which holds what Serialize writes, indented.
                            StringWriter stringWriter = new StringWriter(); 

                            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
                            xmlWriter.Formatting = Formatting.Indented;
                            xmlWriter.WriteStartElement("valdelin");
                            xmlWriter.WriteStartElement(typeName);
                            xmlWriter.WriteAttributeString("type", typeName);

                            obj.Serialize(xmlWriter, false);

                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteEndElement();
                            xmlWriter.Flush();
                            string xml = stringWriter.ToString(); 
                            obj._SetManagedDataXml(xml, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The flag is reset before the error propagates, so a later flush is not
                    // skipped for good.
                    m_flushInProgress = false;
                    throw ex;
                }
                m_flushInProgress = false;
            }

        }

        /// <summary>
        /// Every live proxy is told to cancel, whatever its state.
        /// </summary>
        public void CancelAll()
        {
            lock (m_contextMutex)
            {
                foreach (DictionaryEntry entry in m_dataProxyMap)
                {
                    WeakReference weak = (WeakReference)entry.Value;
                    ClientObjectBase obj = weak.Target as ClientObjectBase;
                    if (obj != null)
                        obj._Cancel();
                }
            }
        }

        public void PrefetchAll()
        {
            ArrayList objList;

            // The enumeration holds m_contextMutex, so it excludes the other methods that use the
            // proxy map. The prefetches do not: they wait for replies that the socket thread
            // delivers, and that thread takes the same mutex.
            lock (m_contextMutex)
            {
                objList = new ArrayList();
                foreach (DictionaryEntry entry in m_dataProxyMap)
                {
                    WeakReference weak = (WeakReference)entry.Value;
                    ClientObjectBase obj = weak.Target as ClientObjectBase;
                    if ((obj != null) && (obj._Stale))
                        objList.Add(obj);
                }
            }

            // Only proxies that were stale when the list was built are prefetched.
            foreach (ClientObjectBase obj in objList)
                obj._Prefetch();
        }

        /// <summary>
        /// Every live proxy is invalidated, regardless of whether it has changes.
        /// </summary>
        public void InvalidateAll()
        {
            lock (m_contextMutex)
            {
                foreach (DictionaryEntry entry in m_dataProxyMap)
                {
                    WeakReference weak = (WeakReference)entry.Value;
                    ClientObjectBase obj = weak.Target as ClientObjectBase;
                    if (obj != null)
                        obj._Invalidate();
                }
            }
        }


        #endregion


        #region Request

        /// <summary>
        /// Pending proxy changes are flushed first unless i_noFlush is set.
        /// </summary>
        public void QueueRequest( IXProtocolRequest i_request, bool i_discrete,
            bool i_noFlush )
        {
            if ( !i_noFlush )
                FlushAll();

            // On a closed context the request gets a "Closed" exception and is neither recorded
            // nor sent.
            if (m_clientSocket == null)
            {
                i_request.ProcessException( new ClientException("Closed") );
                return;
            }

            // The request is recorded before it is sent, so a reply that arrives quickly on the
            // socket thread can already be matched.
            m_requestData.SetRequest( i_request, i_discrete );
            SendMessage( i_request.GetMessage() );
        }

        /// <summary>
        /// Always flushes first.
        /// </summary>
        public void QueueRequest( IXProtocolRequest i_request, bool i_discrete )
        {
            QueueRequest( i_request, i_discrete, false );
        }

        /// <summary>
        /// Event registrations always flush first and are recorded as both waited and subscribed
        /// before sending.
        /// </summary>
        public void QueueEventRequest(IXProtocolRequest i_request)
        {
            FlushAll();
            if (m_clientSocket == null)
            {
                i_request.ProcessException( new ClientException("Closed") );
                return;
            }
            m_requestData.SetEventRequest(i_request);
            SendMessage(i_request.GetMessage());
        }

        /// <summary>
        /// When no subscription matches, nothing is sent and the request gets no response or
        /// exception at all.
        /// </summary>
        public void QueueEventCancel(IXProtocolRequest i_request)
        {
            FlushAll();
            if (m_clientSocket == null)
            {
                i_request.ProcessException( new ClientException("Closed") );
                return;
            }
            if (m_requestData.SetEventCancelRequest(i_request))
                SendMessage(i_request.GetMessage());
        }


        /// <summary>
        /// Block until all previously queued requests complete
        /// </summary>
        public void SyncAll()
        {
            SyncAllWait(-1);
        }


        /// <summary>
        /// Block until all previously queued requests complete
        /// </summary>
        /// <param name="i_waitMs">Wait time.  -1 blocks until completion.</param>
        /// <returns>true if the wait completed before the timeout.</returns>
        public bool SyncAllWait(int i_waitMs)
        {
            // The socket thread is recognized by a non-null value in the named slot. Waiting there
            // would block the thread that has to deliver the replies.
            System.LocalDataStoreSlot dataSlot;

            if ( (dataSlot = Thread.GetNamedDataSlot("TLSClientSocketDataSlot")) != null
            && (Thread.GetData( dataSlot ) != null) )
                throw new ClientException( "Wait can not be called from communication thread." );            

            FlushAll();
            // Returns false on timeout, and may still throw a socket or transaction error that was
            // stored earlier.
            return m_requestData.WaitOne( i_waitMs );
        }
        #endregion

        #region Socket
        /// <summary>
        /// Routing order: a registered event takes precedence, then a waited request, then a
        /// discrete one, and a message matching none is ignored. Every path, including the catch,
        /// ends in SetEventIfEmpty, so a waiter is released once the waited table empties.
        /// </summary>
        protected void ProcessResponse( XmlReader i_xmlReader )
        {
            try
            {
                // A null reader is how the socket reports a connection failure; the discrete
                // requests get it at once, and it is turned into a transaction error like any other
                // failure.
                if (i_xmlReader == null) 
                {
                    m_requestData.FailDiscreteRequests(new ClientException("socket error"));
                    throw new Exception("socket error");
                }

                // Read the xml
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load( i_xmlReader );

				if ( xmlDocument.DocumentElement == null )
					throw new Exception( "xml format error" );

                XmlElement xmlEl = xmlDocument.DocumentElement;

                // A message without request-id is looked up under 0. A request-id that is not a
                // number throws here and becomes a transaction error.
                long requestId = 0;
                string temp = xmlEl.GetAttribute("request-id");
                if (temp.Length != 0)
                    requestId = long.Parse(temp);

                IXProtocolRequest request;

                request = m_requestData.GetEventRequest( requestId );
                IXProtocolRequest dataReq = m_requestData.GetRequest( requestId );
                bool isDiscrete = false;
                if (dataReq == null)
                {
                    dataReq = m_requestData.GetDiscreteRequest( requestId );
                    isDiscrete = ( dataReq != null );
                }

                // event-preliminary-resp: while the id is still in a request table, this is the
                // first reply to a registration or a cancel, and it only releases the waiter.
                // Otherwise it is an event delivery and goes to the subscription.
                if (request != null)
                {
                    // This is an event!!!

                    if (xmlEl.Name == "event-preliminary-resp")
                    {
                        if ( dataReq != null )
                            // Can either have a succesfull preliminary response that is linked
                            // to the original response, or an unsuccesful one.
                            m_requestData.RemoveRequest( requestId );
                        else
                            request.ProcessResponse(Utilities.GetChildElement(xmlEl));

                    }
                    else if (xmlEl.Name == "event-failure")
                    {
                        string errId = "Unknown";
                        // A failure ends the subscription for good, whatever its id.
                        m_requestData.RemoveEventRequest( requestId );

                        XmlElement xmlStatusEl = Utilities.GetChildElement(xmlEl, "ixlevik-status");
                        if (xmlStatusEl != null)
                        {
                            XmlElement xmlIdEl = Utilities.GetChildElement(xmlStatusEl, "id");
                            if (xmlIdEl != null)
                                errId = xmlIdEl.InnerText;
                        }
                        // An event failure with the "Valdelin.Cancel" id is the expected answer to
                        // a cancel, so the event is dropped without raising an exception.
                        if (errId != "Valdelin.Cancel")
                        {
                            RemoteException ex = new RemoteException(errId);
                            request.ProcessException(ex);
                        }
                    }
                }
                else if ( dataReq != null )
                {
                    // A data request removed here is in the waited or discrete table; the request
                    // is removed before its handler runs.
                    if ( (xmlEl.Name == "object-response")
                    || (xmlEl.Name == "event-response")
                    || (xmlEl.Name == "event-preliminary-resp") )
                    {
                        // Normal data response
                        m_requestData.RemoveRequest( requestId );
                        dataReq.ProcessResponse( Utilities.GetChildElement(xmlEl) );
                    }
                    else if (xmlEl.Name == "object-failure")
                    {
                        // Got an error
                        string errId = "Unknown";
                        string errText = "Unknown";
                        string errTrace = "";

                        m_requestData.RemoveRequest( requestId );

                        XmlElement xmlStatusEl = Utilities.GetChildElement(xmlEl, "ixlevik-status");

                        if (xmlStatusEl != null)
                        {
                            XmlElement xmlIdEl;

                            xmlIdEl = Utilities.GetChildElement(xmlStatusEl, "id");
                            if (xmlIdEl != null)
                                errId = xmlIdEl.InnerText;

                            xmlIdEl = Utilities.GetChildElement(xmlStatusEl, "text");
                            if (xmlIdEl != null)
                                errText = xmlIdEl.InnerText;

                            xmlIdEl = Utilities.GetChildElement(xmlStatusEl, "trace");
                            if (xmlIdEl != null)
                                errTrace = xmlIdEl.InnerText;
                        }

                        // The server text is enriched with what the client knows about the object
                        // named in it.
                        if (errId == "Valdelin.XProtocol.ObjectNotFound")
                            errText = describeNotFoundState(errText);


                        // A pending transaction error, if any, becomes the base of this exception.
                        RemoteException ex = m_requestData.CreateException( errId, errText, errTrace);
                        dataReq.ProcessException(ex);

                        // Unless it was discrete (waited on), throw the exception.
                        if ( !isDiscrete )
                            throw ex;
                    }
                }
            }
            catch (Exception e)
            {
                // Parse errors, socket failures and server failures all end here and are rethrown
                // later from WaitOne.
                m_requestData.SetException( e );
            }

            m_requestData.SetEventIfEmpty();
        }


        /// <summary>
        /// The object id is the text between the first two apostrophes; for example "x '42' y"
        /// splits into "x ", "42", " y" and gives 42. A non-numeric or non-positive id leaves the
        /// text unchanged, and so does an id without a live proxy. For a live proxy the text gains
        /// its type, flags and parent or "No Parent".
        /// </summary>
        string describeNotFoundState(string i_errText)
        {
            string[] objIds = i_errText.Split("'".ToCharArray());

            if (objIds.Length > 1)
            {
                long id = 0;
                try
                {
                    id = long.Parse(objIds[1]);
                }
                catch
                {
                }
                if (id > 0)
                {
                    string desc = "\r\nObject does not exists on the client.";

                    WeakReference weak = (WeakReference)m_dataProxyMap[id];
                    if (weak != null)
                    {
                        ClientObjectBase obj = weak.Target as ClientObjectBase;
                        
                        if (obj != null)
                        {
                            desc = string.Format("\r\nType={0}; New={1}; Invalid={2}; Changed={3}; Deleted={4};",
                                obj._TypeName, obj._New, obj._Stale, obj._Changed, obj._Deleted);

                            if ((obj._Property == null) || (obj._Property.Container == null))
                                desc += "\r\n No Parent";
                            else
                                desc += string.Format("\r\n Parent : {0}, id {1}", obj._Property.Container._TypeName,
                                    obj._Property.Container._ObjectId);


                            i_errText += desc;
                        }
                        
                    }
                }
            }
            return i_errText;
        }
        #endregion

        #region Object creation


        #region Create Object

        /// <summary>
        /// Keeps one proxy per id while it is alive. A collected proxy's entry is replaced by a new
        /// instance.
        /// </summary>
        public ClientObjectBase CreateOrGetObject(Type i_type, long i_objectId)
        {
            lock (m_contextMutex)
            {
                WeakReference weak = (WeakReference)m_dataProxyMap[i_objectId];

                ClientObjectBase obj = null;
                if (weak != null)
                {
                    obj = weak.Target as ClientObjectBase;
                    if (obj != null)
                        return obj;
                }

                // Only a non-public instance constructor taking (ITransactionContext, long) and
                // declared on the type itself qualifies; inherited ones are not found.
                ConstructorInfo constructor = i_type.GetConstructor(
                    BindingFlags.NonPublic | BindingFlags.Instance
                    | BindingFlags.DeclaredOnly,
                    null, new Type[] { typeof(ITransactionContext), typeof(long) }, null
                    );

                if (constructor == null)
                    throw new ClientException("Unable obtain constructor for: " + i_type.Name);

                obj = (ClientObjectBase)constructor.Invoke(new object[] { this, i_objectId });

                m_dataProxyMap[i_objectId] = new WeakReference(obj); // always use this wrapper
                // m_session keeps the most recently created Session proxy.
                if (obj is Session) // Deduct if this is a session
                    m_session = (Session)obj;

                return obj;
            }
        }


        /// <summary>
        /// Returns null both for an unknown id and for a proxy that has been collected.
        /// </summary>
        public ClientObjectBase FindObject(long i_objectId)
        {
            lock (m_contextMutex)
            {
                WeakReference obj = (WeakReference)m_dataProxyMap[i_objectId];
                if (obj != null)
                    return (ClientObjectBase)obj.Target;
                return null;
            }
        }

        /// <summary>
        /// Only the map entry goes; the proxy object itself is not touched.
        /// </summary>
        internal void RemoveObject(long i_objectId)
        {
            lock (m_contextMutex)
            {
                m_dataProxyMap.Remove(i_objectId);
            }
        }

        #endregion


        #region Create New Object
        /// <summary>
        /// The id comes from the server-reserved range, so it cannot clash with server ids. The
        /// type's static instantiate flag was set during Init; when it is true the object is
        /// fetched from the server, and when it is false or missing the object starts in the new
        /// state.
        /// </summary>
        public ClientObjectBase CreateNewObject(Type i_type)
        {
            ClientObjectBase obj = CreateOrGetObject( i_type, GetNewObjectId() );

            // Find if "server-instantiate" is true
            FieldInfo serverInstantiateField = i_type.GetField( 
                kServerInstantiate, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly );
            if ( (serverInstantiateField != null) && ((bool)serverInstantiateField.GetValue(null)) )
                obj._Prefetch();
            else
                obj._SetNewState();

            return obj;
        }

        /// <summary>
        /// The name is resolved through TypeTranslator, and an unknown name raises a
        /// ClientException.
        /// </summary>
        public ClientObjectBase CreateNewObject(string i_type)
        {
            Type type = TypeTranslator.GetType( i_type );

            if (type == null)
                throw new ClientException("Unknown valdelin type :" + i_type);
            
            return CreateNewObject( type );            
        }

        /// <summary>
        /// Used to reset an object back to the server during a revert
        /// </summary>
        /// <param name="i_object">The object to reset</param>
        /// <returns></returns>
        public ClientObjectBase ResetObject(ClientObjectBase i_object)
        {
            // Since we only allow a transaction context to run one revert at a time,
            // there shouldn't be a case where the dataProxyMap doesn't contain a weak
            // reference for this object's ID, however, if this assumed invariant ever
            // stopped holding true, we could get in a deadlock.  This code is for
            // safety's sake.
            lock(m_contextMutex)
            {
                // Removing the entry first forces a fresh proxy with the same id even while the
                // old instance is alive. The old instance stays usable by whoever holds it but is
                // no longer in the map.
                m_dataProxyMap.Remove(i_object._ObjectId);
                return CreateOrGetObject(i_object.GetType(), i_object._ObjectId);
            }
        }
        #endregion

        #endregion

        #region Utilities

        /// <summary>
        /// The version is stored under the name even when no client type matches it; the static
        /// fields are set only on a known type that declares them. Init calls this with
        /// m_typeVersionMutex held.
        /// </summary>
        private void setVersionInfo( string i_name, int i_version, bool i_serverInstantiate )
        {
            Type type = TypeTranslator.GetType( i_name );
            m_typeVersionMap[i_name] = i_version;

            if ( type != null )
            {
                FieldInfo fieldInfo;
                fieldInfo = type.GetField( kServerInstantiate, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly );
                if (fieldInfo != null)
                    fieldInfo.SetValue( null, i_serverInstantiate );

                fieldInfo = type.GetField( kServerClassVersion, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly );
                if (fieldInfo != null)
                    fieldInfo.SetValue( null, i_version );
            }
        }
        #endregion

        #endregion
    }
}
