using System.Collections;
using System.Diagnostics;  // For EventLog
using System.Net.Sockets;
using valdelin.ct.EventSystem;

namespace valdelin.ct  {
	/// <summary>
	/// Thin synchronous facade over IxpcioHandler for sending XML requests to the interface
	/// manager.
	/// </summary>
	public class IXmlProtocolClient
	{
		public const ushort STD_INTERFACEMANAGER_PORT = 6665;
		public const ushort STD_IXIAPROXY_PORT = 1080;
		public const string STD_IXIAPROXY_USERNAME = null;
		public const string STD_IXIAPROXY_PASSWORD = null;
		
		private IxpcioHandler m_handler;  // handles all of the IO

		// Create the IXmlProtocolClient, connecting to the target through the proxy.
		public IXmlProtocolClient(Notifier i_notifier, string i_proxyAddress, string i_targetAddress)
		{
		    // Mask 14 covers bits 2, 4 and 8, the readable, writable and exception conditions
		    // tested in IxpcioHandler.
		    m_handler = new IxpcioHandler(i_notifier, 14, i_proxyAddress, STD_IXIAPROXY_PORT, i_targetAddress, STD_INTERFACEMANAGER_PORT, STD_IXIAPROXY_USERNAME, STD_IXIAPROXY_PASSWORD);
		}
		public IXmlProtocolClient(Notifier i_notifier, string i_targetAddress)
		{
		    // Without a proxy the target address and port go in the proxy slots, with a null
		    // destination.
		    m_handler = new IxpcioHandler(i_notifier, 14, i_targetAddress, STD_INTERFACEMANAGER_PORT, null, 0, null, null);
		}
		// End the transaction prematurely
		public void Cancel()
		{
			m_handler.cancel();
		}
		// This is an accessor function that has no other purpose.
		// It can be used to poll to see if the FSM represented by
		// the IxpcioHandler is in a particular state
		// INITIALIZED == socket creation and initial handshake successfully
		//                performed; ready to do request/response transactions
		// Throws an exception if the state is ERROR
		private bool waitForState(IxpcioHandler.ClientState i_clientState)
		{
			int cstatus;
			do {
				// ERROR is checked before the target state, so a failed connection throws rather
				// than waiting.
				if (m_handler.clientState == IxpcioHandler.ClientState.ERROR) {
					throw new RuntimeError("IxpcioHandler socket got an io error");
				}
				else if (m_handler.clientState == i_clientState) {
					// Everything is fine!
					return true;
				}
				cstatus = m_handler.notifier.doOneEvent(0, -1);
				if (cstatus < 0) {
					throw new RuntimeError("ct.EventSystem.Notifier had problems processing events");
				}
			} while (cstatus != 0);

			// Reached when doOneEvent returns 0, meaning no event arrived to move the state on.
			throw new RuntimeError("ct.EventSystem.Notifier returned prematurely");
		}

		public System.Net.Sockets.Socket GetSocketDescriptor()
		{
			return m_handler.ioDescriptor;
		}
	    //
	    // Expect the above response_tag.  I don't like
	    // the fact that we have to wind up building an IxpString for the response_tag.  Perhaps we should
	    // origin the idea of passing this information around as char* to begin with...
	    //
	    public string SendExpect(string i_xmlRequest, string i_responseTag)
		{
			// Unlike Call, this does not wait for READY_FOR_REQUESTS first.
			m_handler.AddTransaction(i_responseTag, i_xmlRequest);
			IxpcioHandler.Transaction t = m_handler.doTransaction(true);
			return t.reply;
		}

		// These 2 methods recently added to support async-send and async-receive in
		// the ClientStubHandler class.

		public void SendIMRequest(string i_request)
	        {
		    m_handler.SendRequest(i_request);
		}

		public ArrayList ReceiveIMMessage()
		{
		    return m_handler.ReceiveMessage();
		}
		
		// 
		// methods used in the main IXmlProtocol program
		//

		public string Call(string i_responseTag, ArrayList i_elemList)
		{
			waitForState(IxpcioHandler.ClientState.READY_FOR_REQUESTS);
			// Only i_elemList[0] is used; an empty list throws. It names the root element, and
			// i_responseTag becomes the request-id attribute.
			string request = "<" + i_elemList[0] + " request-id=\"" + i_responseTag + "\">\n";
			request += "<version>001.000</version>\n";
			request += "</" + i_elemList[0] + ">\n";
			
			m_handler.AddTransaction(i_responseTag, request);
			IxpcioHandler.Transaction t = m_handler.doTransaction(true);
			Assert.Verify(t.state == IxpcioHandler.Transaction.State.COMPLETED, "Bad state on (supposedly) completed transaction");
			return t.reply;
		}

	}
}
