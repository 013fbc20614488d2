using System;
using System.Collections;
using System.Net.Sockets;
using System.Text;
using valdelin.ct.EventSystem;

namespace valdelin.ct
{
	/// <summary>
	/// Drives one request/reply exchange at a time over a socket opened through
	/// SocksProxy.ConnectToSocks5Proxy, advancing state from the notifier's ready masks in
	/// processIoEvent.
	/// </summary>
	public class IxpcioHandler : IoHandler
	{
		// Class-level constants
		public static ASCIIEncoding ms_encoder = new ASCIIEncoding();
		internal class Transaction
		{
			internal string responseTag;
			internal byte[] request;
			internal long requestLength;
			internal long requestBytesSent;
			internal string reply;
			internal string recvBuf;
			/// <summary>
			/// A transaction moves DISABLED to SENDING to RECEIVING, then ends in COMPLETED or
			/// ERROR; doTransaction returns on either terminal state.
			/// </summary>
			public enum State { DISABLED = 300, SENDING = 500, RECEIVING = 550, 
									COMPLETED = 600, ERROR = 700 }

			public State state;

			/// <summary>
			/// requestLength is the encoded byte count, which must equal request.Length for the
			/// SENDING step to reach RECEIVING.
			/// </summary>
			public Transaction (string i_responseTag, byte[] i_request, 
								long i_requestLength)
			{
				responseTag = i_responseTag;
				request = i_request;
				requestLength = i_requestLength;
				requestBytesSent = 0;
				reply = "";
				recvBuf = "";
				state = State.DISABLED;
				// hack to get around C# compiler restrictions and 
				// certain code-checking utilities that say the above variables are "updatable-but-not-used"
				requestBytesSent = requestBytesSent;
				reply = reply;
				recvBuf = recvBuf;
			}
		}
		// Class-level data
		private static Trace Tr = new Trace("XIO", 200);
        
		/// <summary>
		/// ERROR is entered on an IO_EXCEPTION mask and is never left; READY_FOR_REQUESTS is
		/// entered only from INITIALIZED.
		/// </summary>
		public enum ClientState { ERROR = 100, INITIALIZED = 200, READY_FOR_REQUESTS = 500 };
		// Object-level data
		internal DateTime _m_LastEventTime;
		internal DateTime _m_CreateTime;
		internal int _m_LastReadyMask;
		public IxpcioHandler.ClientState 	clientState;
		private IxpcioHandler.Transaction 	m_currentTransaction;
		//-- Object methods start here

		// Used as a static function to serve a single Trace Acton parameter 
		// to pay for some utilities that are very stupid
		internal static void traceF	(string	i_fmt, params object [] i_args) 
		{
			Tr.Msg (i_fmt,i_args);
		}
		/// <summary>
		/// Throws if a transaction is still pending, so each AddTransaction must be followed by
		/// doTransaction, which clears the slot on COMPLETED or ERROR.
		/// </summary>
		public void AddTransaction(string i_responseTag, string i_request)
		{
			// We only support 1 transaction at a time.
			if (m_currentTransaction != null) {
				throw new RuntimeError("AddTransaction: Only 1 transaction allowed at a time");
			}
			// Convert the string to a form that's conducive to speed and efficiency
			int m_currentPosition = 0;
			int m_encodingCount;
			int m_encodingBytesLeft;
			byte[] bufToSend;
			m_encodingCount    = i_request.Length;
			// ASCII gives one byte per char, so a 40-char request yields a 40-byte buffer;
			// non-ASCII chars are encoded as a substitute byte, not dropped.
			m_encodingBytesLeft = ms_encoder.GetByteCount(i_request.ToCharArray(), m_currentPosition, m_encodingCount);
			bufToSend = new byte[m_encodingBytesLeft];
			int dummy = ms_encoder.GetBytes(i_request, m_currentPosition, m_encodingCount, bufToSend, 0);
			Assert.Verify(dummy == m_encodingBytesLeft, "encoding mismatch error");

			m_currentTransaction = new Transaction(i_responseTag, bufToSend, m_encodingBytesLeft);
		}
		// This routine will exist if the Transaction runs passed the 'ERROR' state
		// for any reason
		internal Transaction doTransaction(bool i_wait)
                {
                    // Assumes AddTransaction ran first; with no pending transaction retval is null
                    // and the state check throws.
                    Transaction retval = m_currentTransaction;
                    int currentStatus;

                    Assert.Verify(retval.state == Transaction.State.DISABLED);
                    retval.state = Transaction.State.SENDING;
                    if (i_wait) {
                    // Each doOneEvent call may run processIoEvent, which is what moves the
                    // transaction on; the loop only watches its state.
                    do {
                        currentStatus = notifier.doOneEvent(0,-1);
                        if (currentStatus < 0) {
                            throw new RuntimeError("Notifier.doOneEvent had problems processing events");
                        } else if (currentStatus == 0) {
                            throw new RuntimeError("Notifier.doOneEvent returned prematurely");
                        } else {
                            if (retval.state == Transaction.State.COMPLETED) {
                                m_currentTransaction = null;
                                return retval;
                            }
                        }
                    } while (retval.state != Transaction.State.ERROR);
                    // On ERROR the reply holds the synthetic error element built by
                    // _buildInternalTransactionError.
                    m_currentTransaction = null;
                    return retval;
                    }
                    else
                    {
                        Assert.Verify(false, "false value for 'wait' not supported yet");
                        return null; // Get rid of compiler warning
                    }
                 
		}
		/// <summary>
		/// The base handler gets an already-connected socket, so a failed proxy connect throws
		/// before any state here is set.
		/// </summary>
		public IxpcioHandler(Notifier i_notifier, int i_mask, string i_proxyAddress, ushort i_proxyPort, string i_destAddress, 
                    ushort i_destPort, string i_userName, string i_password) 
            : base(i_notifier, i_mask, SocksProxy.ConnectToSocks5Proxy(i_proxyAddress, i_proxyPort, i_destAddress, 
                i_destPort, i_userName, i_password))
		{
			_m_CreateTime       = System.DateTime.Now;
			clientState         = IxpcioHandler.ClientState.INITIALIZED;
			
			m_currentTransaction = null;
		}

		/// <summary>
		/// Reads only what Available reports, so it never blocks; an empty result means nothing was
		/// queued, not necessarily that the peer closed.
		/// </summary>
		private string readAllAvailableData(System.Net.Sockets.Socket s)
		{
			string ret = "";
			byte[] m_RecvBuf = new byte[1];
			int amtRead;
			int amtReadToRet;
			while (true) {
				amtRead = 0;
				try {
					// The buffer grows to the largest Available seen and is reused; each read
					// appends ASCII text to the result.
					amtReadToRet = s.Available;
					if (amtReadToRet <= 0) {
						break;
					} else {
						if (amtReadToRet > m_RecvBuf.Length) {
							m_RecvBuf = new byte[amtReadToRet];
						}
						amtRead = s.Receive(m_RecvBuf, 0, m_RecvBuf.Length, SocketFlags.None);
						if (amtRead <= 0) {
							break;
						} else {
							ret += ms_encoder.GetString(m_RecvBuf, 0, amtRead);
						}
					}
				} catch (Exception e) {
					throw new ServerException("Valdelin.IXmlProtocolClient.SocketReadError", e.Message);
				}
				// The error-injection check runs after each read pass, so an injected failure
				// surfaces even when data was read.
				if (Services.HasErrorInjectionTag("Valdelin.IXmlProtocolClient.SocketReadError")) {
					throw new ServerException("Valdelin.IXmlProtocolClient.SocketReadError", "Internal Unit Test Read Error Injection");
				}
			}
			return ret;
		}
        /// <summary>
        /// Puts the transaction in ERROR and fakes a reply such as
        /// "&lt;tag-error&gt;message&lt;/tag-error&gt;", escaping the message so it stays
        /// well-formed XML.
        /// </summary>
        private void _buildInternalTransactionError(Transaction i_transaction, string i_fmt, params object[] i_args) {
                i_transaction.state   = Transaction.State.ERROR;
            // Generate an Error reply that looks fairly good
            string commErrMsg = XmlUtil.XmlEscape(string.Format(i_fmt, i_args));
            i_transaction.reply = string.Format("<{0}-error>{1}</{0}-error>", i_transaction.responseTag, commErrMsg);
                // Leftover received data is discarded so it cannot be mistaken for a later reply.
                i_transaction.recvBuf = "";
            return;
        }
                /////////////////////////////////////////////////////
                //
                // Method:  SendRequest()
                //
                // Sends a single request to the server and blocks until the send
                // has completed.  It does not wait for a reply.  It is up to
                // the caller to decide when to ReadMessages().
                //
                /////////////////////////////////////////////////////

        public void SendRequest(string i_request) {
            int m_currentPosition=0;
	    int m_encodingCount;
	    int m_encodingBytesLeft;
	    byte[] bufToSend;
            m_encodingCount    = i_request.Length;
	    m_encodingBytesLeft = ms_encoder.GetByteCount(i_request.ToCharArray(), m_currentPosition,
                                                              m_encodingCount);
	    bufToSend = new byte[m_encodingBytesLeft];
	    ms_encoder.GetBytes(i_request, m_currentPosition,
                                      m_encodingCount, bufToSend, 0);

            try {
                // Cease asynchronous operation while the send occurs.  Since
                // we may just be sending a single message, we probably don't
                // want to interrupt the process.  This is an important
                // decision we're making and one which could possibly be
                // revisited in the future.  Should this be this low-level?
                
                ioDescriptor.Blocking = true;
                ioDescriptor.Send(bufToSend);
                string str = ms_encoder.GetString(bufToSend, 0, m_encodingBytesLeft);
                traceF("==WRITE==\n{0}'\n===\n",str);
                ioDescriptor.Blocking = false;

            }
            // It's an indication that the connection was closed suddenly... no
            // communication eminent... This can therefore probably cause the
            // calling client to give up.
            catch (Exception e) {
		throw e;
            }
        }
        /////////////////////////////////////////////////////////////////////////////
        // Method: ReceiveMessage()
        //
        // Called when data is thought to be present on the read socket. Reads
        // all currently available data on the socket.  It then parses the
        // read data into any possible messages.  All messages will be one of
        // the four acceptable top-level IXPIM XML messages.
        //
        // WARNING:  one staggering problem with this implementation is that
        // it will always assume that the data on the wire is scrubbed up
        // and appropriately valid.  data is not checked for correctness,
        // though it certainly would be a noble endeavor.  to do so would
        // require some minor modification of this routine and a lot more
        // scanning.
        //
        // While performing its duty, it will register any communication lapses
        // or discrepancies and throw appropriate exceptions.  The return value
        // is an array of strings in the order in which they were received.  It
        // is up to the client to determine what to do with the messages.
        ////////////////////////////////////////////////////////////////////////////

        public ArrayList ReceiveMessage() {
            bool	keepReading =true;
            int		pos         =0;
            string	inXmlData   ="";
            string	readbuf;
            Socket	ixpSocket   =ioDescriptor;
            ArrayList	retval      =new ArrayList();
            int		currentReadyMask = readyMask;

            while (keepReading) {
                // We might wind up reading the magic newline that is supposed
                // to come after every ixpim message...
                readbuf = readAllAvailableData(ixpSocket);
                inXmlData += readbuf;
                if (inXmlData.Length == 0 || inXmlData == "\n") {
                    keepReading = false;
                }
                //
                // We've been handed as many bytes as we could have possibly gotten
                // from the other side.  We're free to scan from pos (which is 0
                // right now) looking for one or more valid messages.  It isn't
                // coincidence that scan() returns a ourOffset() meaning that we have
                // scanned up to, but not including, a particular region of the string
                //

                int i=-999;
                try {
                    // scan returns the end offset of the first complete message; OutOfBounds means
                    // the buffer holds only a partial message.
                    i = _XML_Scanner.scan(inXmlData);
                }
                catch (_XML_Scanner.OutOfBounds) {
                    i = -1;
                }
                //
                // Pull off as many messages as we saxily can and quoi va!
                //
                if (i > pos) {
                    retval.Add(inXmlData.Substring(pos, i-pos));
                    inXmlData = inXmlData.Remove(pos, i-pos);
                    if (inXmlData.StartsWith("\n")) {
                        inXmlData = inXmlData.Remove(0, 1);
                    }
                    // If no complete message was found the loop reads again, and it keeps polling
                    // until the peer sends more data.
                    if (inXmlData.Length == 0 || inXmlData == "\n") {
                        keepReading = false;
                    }
                }
            }
            return retval;
        }
		private void processTransactionState(int                i_readyMask, 
											 IxpcioHandler.Transaction i_transaction)
		{
			String fmt = "processTransactionState:";
			// 8 is the IO_EXCEPTION bit; processIoEvent returns before calling here when it is
			// set.
			Assert.Verify(Notifier.IoConditionsIntersect(i_readyMask, 8) == false,
				"Got an unexpected IO_EXCEPTION");

			int count;
			if (i_transaction.state == IxpcioHandler.Transaction.State.SENDING) {		
				traceF(fmt+"{0}","SENDING");
				try {
					ioDescriptor.Blocking = true;
					// Blocking Send pushes the whole buffer in one call, so requestBytesSent
					// normally reaches requestLength on the first SENDING pass.
					count = ioDescriptor.Send(i_transaction.request);
					i_transaction.requestBytesSent += count;
                                        string str = ms_encoder.GetString(i_transaction.request, 
                                          0, (int)i_transaction.requestLength);
                                        traceF("==WRITE==\n{0}'\n===\n",str);
					ioDescriptor.Blocking = false;

					// We may or may not have written it all in one fell swoop
					// Can't say...
					if (i_transaction.requestBytesSent == i_transaction.requestLength) {
						i_transaction.state =  IxpcioHandler.Transaction.State.RECEIVING;
					}
					ioDescriptor.Blocking = false;
				}
				// It's an indication that the connection was closed suddenly... no
				// communication eminent... This can therefore probably cause the
				// calling client to give up.
				catch (Exception e) {
					throw e;
				}
			}			
			
			//
			// Not 'if' so we can consume any extra events on the stream that
			// may have come along!
			//
			if ((Notifier.IoConditionsIntersect(i_readyMask, 2) == true) &&
				(i_transaction.state == IxpcioHandler.Transaction.State.RECEIVING)) {
				int 	qend;
				string recvString;
				traceF(fmt+"{0}","RECEIVING");
				recvString = readAllAvailableData(ioDescriptor);
				// Readable with no bytes available is treated as the peer closing the connection.
				if (recvString.Length == 0) {
                                    _buildInternalTransactionError(i_transaction, "Interface Manager connection closed prematurely");
					return;
				} else {
					i_transaction.recvBuf += recvString;
                                        traceF("===READ==\n{0}|||\n===\n",recvString);
				}
				qend = -999;
				try {
                                        qend = _XML_Scanner.scan(i_transaction.recvBuf);
				}
				catch (_XML_Scanner.OutOfBounds) {
					qend = -1;
				}
				// Bytes after the first complete message stay in recvBuf; until a full message
				// arrives the state stays RECEIVING.
				if (qend > 0)
				{
					i_transaction.reply = i_transaction.recvBuf.Substring (0,qend);
					i_transaction.recvBuf = i_transaction.recvBuf.Remove(0, qend);
					i_transaction.state = IxpcioHandler.Transaction.State.COMPLETED;
				}
				//
				// This is the expected path of Execution in this
				// transaction.  It represents the fact that we've received the
				// 2nd phase of the transaction
				//
			} 
		}
		//
		// This is called exactly once per call to apt_y_WaitForX...
		// readyMask holds the bits passed to us from Notifier engine
		//
		// Another significant thing to note about this routine is that there
		// are no 'else' clauses, so that several state changes can be
		// handled in the same event.
		//

		public override void processIoEvent()
		{
			_m_LastEventTime = System.DateTime.Now;
			_m_LastReadyMask = readyMask;
			// 8 (IO_EXCEPTION) moves the client to ERROR and stops all further transaction
			// processing.
			if (Notifier.IoConditionsIntersect(readyMask, 8) == true) {
				clientState = IxpcioHandler.ClientState.ERROR;
				if ((m_currentTransaction != null) &&
				    ((m_currentTransaction.state == IxpcioHandler.Transaction.State.SENDING) ||
				     (m_currentTransaction.state == IxpcioHandler.Transaction.State.RECEIVING))) {
					_buildInternalTransactionError(m_currentTransaction, "Interface Manager connection reported an I/O exception");
				}
				return;
			}
			// 4 is the writable bit; the first writable event after connecting marks the
			// connection usable.
			if ((Notifier.IoConditionsIntersect(readyMask, 4) == true) &&
			    (clientState == IxpcioHandler.ClientState.INITIALIZED)) {
				clientState = IxpcioHandler.ClientState.READY_FOR_REQUESTS;
			}
			//
			// Only process the current transaction if we've latched on through
			// a connection.
			//
			if ((clientState == IxpcioHandler.ClientState.READY_FOR_REQUESTS) &&
			    (m_currentTransaction != null)) {	
				processTransactionState(readyMask, m_currentTransaction);		
			}
		}

	}
}
