/*
 * Runs TCP sessions with the ports of a port group through one Notifier. Each PortContext owns a
 * non-blocking socket registered with that notifier. It frames outgoing requests, splits incoming
 * bytes back into messages and hands them to the queue of services waiting on that port. Public
 * calls build a connect, put-files, get-files or get-memory service over a snapshot of the
 * registered contexts and execute it. The services receive results through OnPortResponse and
 * OnPortError. threadProc pumps notifier events until Dispose sets m_done, and routes errors
 * thrown by a context back to that context's waiting services.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using valdelin.ct;
using valdelin.ct.EventSystem;
using valdelin.IPortGroupPackage;

namespace valdelin.tscs
{
public class PortController : PortControllerSkeleton
{
    public const int kTcpPort = 1911;
    
    PortGroup m_portGroup;
    Notifier m_notifier = null;
    System.Threading.Thread m_thread = null;
    bool m_done = false;
    /// <summary>
    /// Passed as the second argument to every doOneEvent call in threadProc.
    /// </summary>
    int ms_timerMs = 500;
    /// <summary>
    /// Maps each IPort to its single PortContext. Contexts insert and remove themselves through Add
    /// and Remove.
    /// </summary>
    System.Collections.Hashtable m_ports = new System.Collections.Hashtable();
    /// <summary>
    /// The default timeout given to each service when it is created: 120000 ms is two minutes.
    /// </summary>
    int m_millisecsTimeout = 120000;
    LockableBase m_lock = new LockableBase();

    public PortController()
    {
        // The notifier is looked up for this thread object, and every context and service created
        // here shares it.
        m_thread = new System.Threading.Thread(new System.Threading.ThreadStart(EmptyProc));
        m_notifier = Notifier.getNotifierForThread(m_thread);
    }
                            
    public void SetServiceTimeout(int i_millisecsTimeout)
    {
        using (new Lock(m_lock))
        {
            // Only services created after this call see the new value, because each service
            // receives the timeout as an int when it is built.
            m_millisecsTimeout = i_millisecsTimeout;
        }
    }

    public void Connect(PortControllerService.NotifyCallback i_completionCallback)
    {
        using (new Lock(m_lock))
        {
            // m_portGroup must have been set through the portGroup property first. Each
            // PortContext constructor calls Add, which throws a verification error if the port
            // already has a context, so a second Connect without Disconnect fails on the first
            // port.
            IPort[] ports = m_portGroup.GetPorts();
            PortContext[] contexts = new PortContext[ports.Length];
            int i = 0;
            foreach (IPort port in ports)
            {
                PortContext context = new PortContext(port, m_notifier, this);
                contexts[i++] = context;
            }

            PortControllerService service = new PortConnectService(i_completionCallback, contexts, 
                                                                   m_notifier, m_millisecsTimeout);
            service.Execute();
        }
    }

    public void Disconnect()
    {
        using (new Lock(m_lock))
        {
            // A snapshot is iterated because each context's Dispose calls Remove, which changes
            // m_ports.
            PortContext[] contexts = getPortContexts();

            foreach (PortContext context in contexts)
            {
                context.Dispose();
            }
        }
    }

    public void PutFiles(PortControllerService.NotifyCallback i_completionCallback, FileInfo[] i_files)
    {
        // The overloads without ports act on every registered context. Those that take i_ports
        // silently leave out ports that have no context.
        PortControllerService service = new PortPutFilesService(i_completionCallback, getPortContexts(), m_notifier, 
                                                                m_millisecsTimeout, i_files);
        service.Execute();
    }

    public void PutFiles(PortControllerService.NotifyCallback i_completionCallback,
                         FileInfo[] i_files, IPort[] i_ports)
    {
        PortControllerService service = new PortPutFilesService(i_completionCallback, getPortContexts(i_ports), m_notifier, 
                                                                m_millisecsTimeout, i_files);
        service.Execute();
    }

    public void GetFiles(PortControllerService.NotifyCallback i_completionCallback, FileInfo[] i_files)
    {
        PortControllerService service = new PortGetFilesService(i_completionCallback, getPortContexts(), m_notifier, 
                                                                m_millisecsTimeout, i_files);
        service.Execute();
    }

    public void GetFiles(PortControllerService.NotifyCallback i_completionCallback, FileInfo[] i_files, IPort[] i_ports)
    {
        PortControllerService service = new PortGetFilesService(i_completionCallback, getPortContexts(i_ports), m_notifier,
                                                                m_millisecsTimeout, i_files);
        service.Execute();
    }

    public void GetMemory(PortControllerService.NotifyCallback i_completionCallback)
    {
        PortControllerService service = new PortGetMemoryService(i_completionCallback, getPortContexts(), m_notifier, 
                                                                m_millisecsTimeout);
        service.Execute();
    }

    public void GetMemory(PortControllerService.NotifyCallback i_completionCallback, IPort[] i_ports)
    {
        PortControllerService service = new PortGetMemoryService(i_completionCallback, getPortContexts(i_ports), m_notifier, 
                                                                m_millisecsTimeout);
        service.Execute();
    }

    ~PortController()
    {
        // Finalization runs the same shutdown as an explicit Dispose.
        Dispose();
    }
    
    internal PortGroup portGroup
    {
        set { m_portGroup = value; }
    }

    PortContext[] getPortContexts()
    {
        Array contexts;
        
        using (new Lock(m_lock))
        {
            // Using PortContext as the element type makes the later cast to PortContext[] valid.
            // The order follows the hashtable and is unspecified.
            contexts = Array.CreateInstance(typeof(PortContext), m_ports.Count);
            m_ports.Values.CopyTo(contexts, 0);
        }

        return (PortContext[])contexts;
    }

    PortContext[] getPortContexts(IPort[] i_ports)
    {
        System.Collections.ArrayList contexts = new System.Collections.ArrayList();

        using (new Lock(m_lock))
        {
            foreach (IPort port in i_ports)
            {
                // Ports without a registered context are skipped, so the result can be shorter
                // than i_ports, or empty.
                if (m_ports.ContainsKey(port))
                {
                    contexts.Add(m_ports[port]);
                }
            }
        }
        {
            Array result = Array.CreateInstance(typeof(PortContext), contexts.Count);
            contexts.CopyTo(result, 0);
            return (PortContext[])result;
        }

    }

    internal void Add(PortContext i_portContext)
    {
        using (new Lock(m_lock))
        {
            // A port may have only one context. A second one raises Valdelin.VerificationError
            // carrying the new context.
            PortError.Verify(!m_ports.ContainsKey(i_portContext.port), i_portContext, 
                             "The port already exists");
            m_ports.Add(i_portContext.port, i_portContext);
        }
    }

    internal void Remove(PortContext i_portContext)
    {
        using (new Lock(m_lock))
        {
            // Removing a port that is not present has no effect.
            m_ports.Remove(i_portContext.port);
        }
    }

    static void EmptyProc()
    {
    }
    
    void threadProc()
    {
        while (true)
        {
            // m_done is checked under m_lock before each pass, so once Dispose sets it the loop
            // stops after at most one more doOneEvent call.
            using (new Lock(m_lock))
            {
                if (m_done) break;
            }

            try
            {
                m_notifier.doOneEvent(0, ms_timerMs);
            }
            catch (PortServiceError e)
            {
                // PortServiceError derives from PortError, so it must be caught first. A service
                // error fails only the head session of its context, while any other PortError
                // fails every queued session.
                e.portContext.OnServiceError(e);
            }
            catch (PortError e)
            {
                e.portContext.OnError(e);
            }
        }
    }
    
    public override void Dispose()
    {
        using (new Lock(m_lock))
        {
            m_done = true;
        }

        // The table is cloned because each context's Dispose removes its entry from m_ports.
        System.Collections.Hashtable contexts = (System.Collections.Hashtable)m_ports.Clone();

        System.Collections.IDictionaryEnumerator enumerator = contexts.GetEnumerator();
        while (enumerator.MoveNext())
        {
            PortContext context = (PortContext)enumerator.Value;
            context.Dispose();
        }

        base.Dispose();
    }
    
    internal void OnProcessMessageReceived(PortContext i_portContext, string i_processName,
                                           string i_message)
    {
        using (new Lock(m_lock))
        {
        }        
    }

    /// <summary>
    /// A ServerException that remembers the PortContext it concerns, so the event loop can route it
    /// to that context's services.
    /// </summary>
    internal class PortError : ServerException
    {
        PortContext m_portContext;

        internal PortError(PortContext i_portContext, string i_id, params object[] i_args)
            : base(i_id, i_args)
        {
            m_portContext = i_portContext;
        }

        internal PortError(PortContext i_portContext, System.Diagnostics.StackTrace i_stackTrace, 
                           string i_id, params object[] i_args)
            : base(i_stackTrace, i_id, i_args)
        {
            m_portContext = i_portContext;
        }

        internal PortContext portContext
        {
            get { return m_portContext; }
        }
                     
        /// <summary>
        /// Each Verify overload throws a "Valdelin.VerificationError" carrying the given text when
        /// the assertion is false, and does nothing when it is true.
        /// </summary>
        internal static void Verify(bool i_assertion, PortContext i_portContext)
        {
            Verify(i_assertion, i_portContext, "");
        }

        /// <summary>
        /// The format string is expanded only when the assertion fails. The call below binds to the
        /// string overload rather than back to this one, because C# prefers the non-expanded form
        /// over params.
        /// </summary>
        internal static void Verify(bool i_assertion, PortContext i_portContext, string i_fmt, params object[] args)
        {
            if (!i_assertion)
            {
                Verify(i_assertion, i_portContext, string.Format(i_fmt, args));
            }
        }

        internal static void Verify(bool i_assertion, PortContext i_portContext, string i_additionalText)
        {
            if (!i_assertion)
            {
                // Skipping one frame drops Verify's own frame from the recorded trace.
                throw new PortError(i_portContext, new System.Diagnostics.StackTrace(1, true),
                                    "Valdelin.VerificationError", i_additionalText);
            }
        }

        internal static PortError WrapSystemException(System.Exception i_exception, PortContext i_portContext)
        {
            // A PortError passes through with its original context, even when i_portContext is a
            // different one.
            if (i_exception is PortError)
            {
                return (PortError)i_exception;
            }

            return new PortError(i_portContext, new System.Diagnostics.StackTrace(1, true),
                                 "Valdelin.CaughtSystemException", i_exception.ToString());
        }
    }

    /// <summary>
    /// The static helpers are hidden with new so that PortServiceError.Verify and
    /// WrapSystemException produce a PortServiceError. The event loop routes that type to
    /// OnServiceError instead of OnError.
    /// </summary>
    internal class PortServiceError : PortError
    {
        internal PortServiceError(PortContext i_portContext, string i_id, params object[] i_args)
            : base(i_portContext, i_id, i_args)
        {
        }

        internal PortServiceError(PortContext i_portContext, System.Diagnostics.StackTrace i_stackTrace, 
                                  string i_id, params object[] i_args)
            : base(i_portContext, i_stackTrace, i_id, i_args)
        {
        }

        new internal static void Verify(bool i_assertion, PortContext i_portContext)
        {
            Verify(i_assertion, i_portContext, "");
        }

        new internal static void Verify(bool i_assertion, PortContext i_portContext, 
                                        string i_fmt, params object[] args)
        {
            if (!i_assertion)
            {
                Verify(i_assertion, i_portContext, string.Format(i_fmt, args));
            }
        }
        
        new internal static void Verify(bool i_assertion, PortContext i_portContext, string i_additionalText)
        {
            if (!i_assertion)
            {
                throw new PortServiceError(i_portContext, new System.Diagnostics.StackTrace(1, true),
                                           "Valdelin.VerificationError", i_additionalText);
            }
        }

        new internal static PortServiceError WrapSystemException(System.Exception i_exception, PortContext i_portContext)
        {
            // Only a PortServiceError passes through. A plain PortError is wrapped again as a new
            // PortServiceError whose message argument is the PortError's text.
            if (i_exception is PortServiceError)
            {
                return (PortServiceError)i_exception;
            }

            return new PortServiceError(i_portContext, new System.Diagnostics.StackTrace(1, true),
                                        "Valdelin.CaughtSystemException", i_exception.ToString());
        }
    }

    /// <summary>
    /// One TCP connection to one port. Outgoing messages wait in m_outgoing as encoded byte arrays,
    /// with a write offset into the first. Incoming text builds up in m_incoming until parse can
    /// cut whole frames from it. m_sessions is a first-in, first-out queue of services, and
    /// responses and errors go to its head.
    /// </summary>
    internal class PortContext : IoHandler
    {
        private const int kWouldBlock = 10035;
        /// <summary>
        /// Frame header length: kHead (2) plus the channel length field (2) plus the body length
        /// field (10) gives 14.
        /// </summary>
        private const int kHeaderLen = 14;
        private const string kHead = "$>";
        int kHeadLen = kHead.Length;
        const int kChannelLenLen = 2;
        const int kBufferLenLen = 10;
        /// <summary>
        /// The channel name for dispatcher messages. Frames on any other channel go to the
        /// manager's OnProcessMessageReceived.
        /// </summary>
        const string kChannelPortDispatcher = "~~";

        IPort m_port;
        string m_portIp;
        Notifier m_notifier;
        Socket m_socket;
        IPEndPoint m_endpoint;
        UTF8Encoding m_encoder = new UTF8Encoding();
        bool m_bConnecting = false;
        PortController m_manager;
        System.Collections.Queue m_sessions = new System.Collections.Queue();
        string m_incoming = "";
        System.Collections.ArrayList m_outgoing = new System.Collections.ArrayList();
        /// <summary>
        /// Number of bytes of m_outgoing[0] already sent.
        /// </summary>
        int m_outgoingOffset = 0;

        internal PortContext(IPort i_port, Notifier i_notifier, PortController i_manager)
            : base(i_notifier, (int)mode_t.ONOUTPUT + (int)mode_t.ONERROR,
                    new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            // The base constructor has already made the socket non-blocking and registered it with
            // the notifier for output and error events. Add below registers the context with the
            // manager and throws if the port already has one.
            m_notifier = i_notifier;
            m_socket = handle;
            m_port = i_port;
            m_portIp = i_port.managementIp;
            m_manager = i_manager;
            m_manager.Add(this);
        }

        internal IPort port { get { return m_port; } }

        internal void Dispose()
        {
            using (new Lock(this))
            {
                // Afterwards m_socket is null: SendMessage reports an error to its service,
                // processIoEvent throws, and IsConnected returns false.
                if (m_socket != null)
                {
                    m_socket.Close();
                }
                m_socket = null;

                // cancel removes the handler from the notifier, so no further events reach this
                // context.
                cancel();
                m_manager.Remove(this);
            }
        }

        internal void Connect(PortControllerService i_service, int i_tcpPort)
        {
            using (new Lock(this))
            {
                // The service is queued before connecting so that it receives the completion
                // signal, an empty response delivered when the socket turns writable.
                m_sessions.Enqueue(i_service);
                
                // Try to parse the IP address
                IPAddress ipAddress = null;
                try
                {
                    ipAddress = IPAddress.Parse(m_portIp);
                }
                catch (FormatException)
                {
                    // An IP address that cannot be parsed raises a PortServiceError straight to
                    // the caller of Connect, not through the event loop.
                    throw new PortServiceError(this, "Invalid IP address: {0}", m_portIp);
                }

                m_endpoint = new IPEndPoint(ipAddress, i_tcpPort);
                connectInternal();
            }
        }

        void connectInternal()
        {
            // A non-blocking connect finishes with an output event or fails with an error event,
            // so only those two are watched.
            mask = (int)mode_t.ONOUTPUT + (int)mode_t.ONERROR;
            m_bConnecting = true;

            try
            {
                m_socket.Connect(m_endpoint);
            }
            catch (SocketException e)
            {
                // The would-block code is the normal result of a non-blocking connect still in
                // progress. Any other socket error is wrapped as a PortServiceError.
                if (e.ErrorCode != kWouldBlock)
                {
                    throw PortServiceError.WrapSystemException(e, this);
                }
            }
        }

        internal void CancelConnecting()
        {
            using (new Lock(this))
            {
                // Does nothing once the connection has completed or if it was never started.
                if (m_bConnecting)
                {
                    cancel();
                    m_socket.Close();
                    m_bConnecting = false;
                }
            }
        }

        void tryReconnect()
        {
            // Called when an error event arrives while connecting: the same socket and endpoint
            // are tried again.
            connectInternal();
        }

        internal bool IsConnected()
        {
            bool ret;

            using (new Lock(this))
            {
                ret = (m_socket != null) && m_socket.Connected;
            }

            return ret;
        }

        internal bool IsConnecting()
        {
            bool ret;

            using (new Lock(this))
            {
                ret = m_bConnecting;
            }

            return ret;
        }

        internal void SendMessage(PortControllerService i_service, string i_string)
        {
            using (new Lock(this))
            {
                if (m_socket == null)
                {
                    // The socket was closed
                    i_service.OnPortError(new PortError(this, "Socket is disconnected"));
                    return;
                }

                // One session entry is queued per message. It stays at the head until its
                // service's OnPortResponse returns true.
                m_sessions.Enqueue(i_service);
                // Frame layout: kHead, the channel length right-aligned in 2 characters, the body
                // length right-aligned in 10, the channel, then the body. For body "abc" this
                // gives "$>", " 2", nine spaces and "3", "~~", "abc", 19 characters in all, which
                // parse reads back as channel length 2 and body length 3. The lengths count string
                // characters, not encoded bytes.
                string head = string.Format(
                    "{0}{1,2}{2,10}{3}", kHead, kChannelPortDispatcher.Length,
                    i_string.Length, kChannelPortDispatcher);

                string wrapped = string.Format(
                    "{0}{1}", head, i_string);

                m_outgoing.Add(m_encoder.GetBytes(wrapped));

                // Output interest is added and the offset restarted only when the queue was empty.
                // Otherwise a write is already under way and the new buffer waits behind it.
                if (m_outgoing.Count == 1)
                {
                    // This is the first time through, set the offset to zero and attempt the
                    // write
                    mask = (int)mode_t.ONINPUT + (int)mode_t.ONOUTPUT + (int)mode_t.ONERROR;
                    m_outgoingOffset = 0;
                }

                attemptWrite();
            }
        }

        void attemptWrite()
        {
            // this is not re-entrant, but must be called with the lock held
            if (m_outgoing.Count > 0)
            {
                // Only the head buffer is tried, with one Send per call. Later buffers go out on
                // following output events.
                byte[] buffer = (byte[])m_outgoing[0];

                try
                {
                    int bytesSent = m_socket.Send(buffer, m_outgoingOffset, buffer.Length - m_outgoingOffset,
                                                  SocketFlags.None);

                    // A partial send only advances the offset. For a 19-byte buffer with 12 bytes
                    // sent, the next Send starts at offset 12 with 7 bytes.
                    m_outgoingOffset += bytesSent;
                    if (m_outgoingOffset >= buffer.Length)
                    {
                        // The whole buffer is sent, the try what is ahead of it
                        m_outgoing.RemoveAt(0);
                        m_outgoingOffset = 0;
                    }
                }
                catch (SocketException e)
                {
                    // When in non-blocking mode, the recv() Windows Sockets function call is
                    // designed to fail, with the WSAGetLastError function returning the
                    // value WSAEWOULDBLOCK, to advise the caller to try again later - This
                    // is not really an error condition
                    if (e.ErrorCode != kWouldBlock)
                    {
                        throw PortError.WrapSystemException(e, this);
                    }
                }
            }    

            // With nothing left to send, output interest is dropped so that a writable socket does
            // not keep raising events.
            if (m_outgoing.Count == 0)
            {
                // Done outputing
                mask = (int)mode_t.ONINPUT + (int)mode_t.ONERROR;
                m_outgoingOffset = 0;
            }
        }

        public override void processIoEvent()
        {
            using (new Lock(this))
            {
                if (m_socket == null)
                {
                    throw new PortError(this, "Socket is disconnected");
                }
                
                // The input, output and error bits are handled in that order within one call.
                if ((readyMask & (int)mode_t.ONINPUT) != 0)
                {
                    int available = m_socket.Available;

                    // A readable socket with no bytes available is taken as the peer closing. The
                    // context is disposed and a PortError is thrown, the type threadProc hands to
                    // OnError so that every waiting session fails.
                    if (available > 0)
                    {
                        byte[] buffer = new byte[available];
                        int bytesRead = m_socket.Receive(buffer, available, SocketFlags.None);

                        if (bytesRead != available)
                        {
                            PortError.Verify(false, this, "Could not read the available bytes from socket");
                        }

                        // Bytes are decoded on each read and appended. parse then removes every
                        // complete frame.
                        m_incoming += m_encoder.GetString(buffer);
                        parse();
                    }
                    else
                    {
                        Dispose();
                        throw new PortError(this, "Other party disconnected");
                    }
                }

                // Just attempt the write.  If this fails, there is no special action to be taken
                // Just attempt it later or wait for a a thrown socket disconnect error
                if ((readyMask & (int)mode_t.ONOUTPUT) != 0)
                {
                    // The first output event while connecting marks the connection as made. Output
                    // interest is dropped and an empty response goes to the service at the head of
                    // the queue.
                    if (m_bConnecting)
                    {
                        // The connect event is signaled by an output event from the socket
                        m_bConnecting = false;
                        mask = (int)mode_t.ONINPUT + (int)mode_t.ONERROR;

                        // This will notify the private service
                        onMessageReceived("");
                    }
                    else
                    {
                        attemptWrite();
                    }
                }

                if ((readyMask & (int)mode_t.ONERROR) != 0)
                {
                    // An error while connecting retries through tryReconnect. After the connection
                    // is made, an error disposes the context and fails all sessions.
                    if (m_bConnecting)
                    {
                        // This is part of an asynchromous connect, just try again
                        tryReconnect();
                    }
                    else
                    {
                        Dispose();
                        throw new PortError(this, "Socket was disconnected");
                    }
                }
            }
        }

        void parse()
        {
            // Each pass needs at least 14 characters for a header; with fewer, parsing stops and
            // waits for more input.
            while (true)
            {
                // Just give up if the header aint there
                if (m_incoming.Length < kHeaderLen) break;

                // The port header should always start is "$>"
                PortServiceError.Verify(m_incoming.StartsWith(kHead), this, 
                                        "The message does not start with '{0}'", kHead);

                int channelLen = 0, bufferLen = 0;
                try
                {
                    // Convert.ToInt32 accepts the leading spaces of the right-aligned fields.
                    // Non-numeric text, or a value beyond Int32, becomes a PortServiceError.
                    channelLen = Convert.ToInt32(m_incoming.Substring(kHeadLen, 2));
                    bufferLen = Convert.ToInt32(m_incoming.Substring(kHeadLen+kChannelLenLen, kBufferLenLen));
                }
                catch (System.FormatException e)
                {
                    throw PortServiceError.WrapSystemException(e, this);
                }
                catch (System.OverflowException e)
                {
                    throw PortServiceError.WrapSystemException(e, this);
                }

                PortServiceError.Verify(channelLen >= 0 && bufferLen >= 0, this,
                                        "Invalid message lengths: channel {0}, buffer {1}", channelLen, bufferLen);

                // Check to see if the message is not yet complete
                if (((long)kHeaderLen + channelLen + bufferLen) > m_incoming.Length) break;
            
                // Execution reaches here only when kHeaderLen + channelLen + bufferLen, summed as
                // long so that a large body length cannot wrap, fits in m_incoming. An incomplete
                // frame stays buffered. For the 19-character example, the channel is characters
                // 14-15, the body is 16-18, and m_incoming keeps whatever follows index 19.
                string channel = m_incoming.Substring(kHeaderLen, channelLen);
                processMessage(channel, m_incoming.Substring(kHeaderLen+channelLen, bufferLen));
            
                // Prepare to check for additional messages
                m_incoming = m_incoming.Substring(kHeaderLen+channelLen+bufferLen);
            }
        }

        void processMessage(string i_channel, string i_message)
        {
            switch (i_channel)
            {
                case kChannelPortDispatcher:
                    onMessageReceived(i_message);
                    break;
                default:
                    m_manager.OnProcessMessageReceived(this, i_channel, i_message);
                    break;
            }
        }

        void onMessageReceived(string i_message)
        {
            // Messages that arrive when no service is waiting are dropped.
            if (m_sessions.Count == 0) return;

            // It is illegal to receive a message if there is no active service
            PortControllerService service = (PortControllerService)m_sessions.Peek();
            
            // A service stays at the head until OnPortResponse returns true, so one service can
            // take several responses in turn.
            if (service.OnPortResponse(this, i_message))
            {
                // Remove the service and move on to the next
                m_sessions.Dequeue();
            }
        }

        internal void OnError(PortError i_error)
        {
            // When called from threadProc's catch clause, rethrowing here carries the error out of
            // threadProc.
            if (m_sessions.Count == 0)
            {
                // There weren't any services, so re-throw the error for the dispatcher
                throw i_error;
            }

            // A connection-level error fails every queued service and empties the queue.
            while (m_sessions.Count > 0 )
            {
                PortControllerService service = (PortControllerService)m_sessions.Dequeue();
                service.OnPortError(i_error);
            }
        }

        internal void OnServiceError(PortError i_error)
        {
            if (m_sessions.Count == 0)
            {
                // There weren't any services, so re-throw the error for the dispatcher
                throw i_error;
            }

            // A service error fails only the head service. Later services stay queued on the same
            // connection.
            PortControllerService service = (PortControllerService)m_sessions.Dequeue();
            service.OnPortError(i_error);
        }
    };

    public struct MemInfo
    {
        public uint total;
        public uint free;
    };

    /// <summary>
    /// Inside PortController this nested FileInfo hides System.IO.FileInfo, so the FileInfo[]
    /// parameters of PutFiles and GetFiles take this struct.
    /// </summary>
    public struct FileInfo
    {
        public string data;
        public string remoteFileName;
        public string remoteAccessAttributes;
    };
};
}
