/*
 * Sends one request to a set of ports and tracks which ports answered, which failed and which are
 * still waiting. A subclass builds the request text in prepareMessageToSend. Execute sends that
 * text to every waiting port and then starts a timer. Each reply comes back through
 * OnPortResponse, which parses the key=value text, lets the subclass check and record it, and
 * moves the port from waiting to success. When the waiting list empties, a port error arrives or
 * the timer fires, the status is set and the completion callback runs. Shared lists and tables are
 * read and written under Lock(this), and Init must run before Execute so the ports and notifier
 * are in place.
 */
using System;
using System.Collections;
using valdelin.ct;
using EventSystem = valdelin.ct.EventSystem;
using valdelin.IPortGroupPackage;

namespace valdelin.tscs
{
	/// <summary>
	/// By design this class does not have the concept of a failed port.
	/// The port are either successful or still pending (waiting) even if there is a timeout.
	/// The timeout handler take care of the port(s) that for which there was no response.
	/// </summary>
	public class PortControllerService : PortControllerServiceSkeleton
	{
		private const int kTimerMillisecs = 60000; // 1 minute for service to respond from the point a port is added to m_waitingPorts
		
		/// <summary>
		/// Keys and values of the key=value messages; kKeyMsgName names the message type, and ping
		/// and versioncheck messages are never treated as results.
		/// </summary>
		internal const string kKeyMsgName      = "msg";
		internal const string kKeyMsgVersionCheck = "versioncheck";
		internal const string kKeyMsgPing         = "ping";
		
		/// <summary>
		/// A result message carries a code; "0" means success, and otherwise desc holds the failure
		/// text that the subclasses raise as a PortServiceError.
		/// </summary>
		internal const string kKeyMsgResult    = "result";
		internal const string kKeyCode         = "code";
		internal const string kKeyCodeSuccess  = "0";
		internal const string kKeyDesc         = "desc";

		/// <summary>
		/// Counter shared by all instances; generateUniqueId pre-increments it, so the first
		/// service gets id 1.
		/// </summary>
		private static uint ms_currentId = 0;

		protected uint m_id;
		protected NotifyCallback m_completionCallback;
		/// <summary>
		/// Changed only by OnPortResponse (kSuccess once every port has answered), OnTimeout
		/// (kIncomplete) and OnPortError (kError).
		/// </summary>
		protected eStatus m_status = eStatus.kIncomplete; // initial value to catch bugs
		protected EventSystem.Notifier m_notifier;
		private string m_name;
		/// <summary>
		/// Ports that answered, in reply order; m_results maps each of them to its result string.
		/// </summary>
		protected ArrayList m_successPorts = new ArrayList();
		protected ArrayList m_errorPorts = new ArrayList();
		protected Hashtable m_results = new Hashtable();
		/// <summary>
		/// Maps a failed port to its PortError, which GetPortError hands back as a ServerException.
		/// </summary>
		protected Hashtable m_errors = new Hashtable();
		protected Hashtable m_processes = new Hashtable();
		/// <summary>
		/// PortContexts still expected to answer; Init fills it, and a response removes its
		/// context; what is left after a timeout is what GetIncompletePorts reports.
		/// </summary>
		protected ArrayList m_waitingPorts = new ArrayList();
		protected ArrayList m_respondedPorts = new ArrayList();
		/// <summary>
		/// Per-port FileInfo[] filled by PortGetFilesService, and per-port MemInfo filled by
		/// PortGetMemoryService.
		/// </summary>
		protected Hashtable m_getFiles = new Hashtable();
		protected Hashtable m_getMemory = new Hashtable();

		/// <summary>
		/// Invoked with the service itself so the receiver can read status and the port lists.
		/// </summary>
		public delegate void NotifyCallback(PortControllerService portService);

		public enum eStatus
		{
			kSuccess,
			kIncomplete,
			kError
		}
		
		/// <summary>
		/// 30 second retry for each port is not long enough on lab2 reservation.
		/// However, this should not depend on one single port's response time.  what we need here is
		/// that  if the response from ALL ports is longer then this value, we should timeout...there
		/// is nothing else we can do...
		/// We may reset out timer if any of the ports respond sooner that than...
		/// </summary>
		protected int m_millisecsTimeout = 120*1000;
		
		// Timer members
		private Timer m_timer = null;
		
		public PortControllerService()
		{
			m_id = generateUniqueId();
		}
		
		/// <summary>
		/// Normally, i_completionCallback and notifier underlying the timeout call should be the same.
		/// </summary>
		internal void Init(NotifyCallback i_completionCallback, PortController.PortContext[] i_portContexts, EventSystem.Notifier i_notifier, 
			int i_millisecsTimeout, string i_name)
		{
			m_completionCallback = i_completionCallback;
			m_notifier = i_notifier;
			m_millisecsTimeout = i_millisecsTimeout;
			m_name = i_name;
			
			// Every context starts out waiting; nothing is sent until Execute.
			m_waitingPorts.AddRange(i_portContexts);
		}
		
		public IPort[] GetSuccessPorts()
		{
			using (new Lock(this))
			{
				return (IPort[])(m_successPorts.ToArray(typeof(IPort)));
			}
		}
		
		public IPort[] GetErrorPorts()
		{
			using (new Lock(this))
			{
				return (IPort[])(m_errorPorts.ToArray(typeof(IPort)));
			}
		}
		
		public IPort[] GetIncompletePorts()
		{
			using (new Lock(this))
			{
		        // Safer to manually copy members
		        IPort[] list = new IPort[m_waitingPorts.Count];
		        int i = 0;
		        // Takes the port out of each waiting context, keeping the order of the waiting
		        // list.
		        foreach (PortController.PortContext portContext in m_waitingPorts)
		        {
		            list[i++] = portContext.port;
				}
		        return list;
			}
		}
		
		public string GetPortResult(IPort i_successfulPort)
		{
			using (new Lock(this))
			{
				// Throws for any port without a recorded result, including ports that failed or
				// are still waiting.
				if (m_results.ContainsKey(i_successfulPort)) {
					return (string)m_results[i_successfulPort];
				}
				throw new ServerException("Requested port is not successful");
			}
		}
		
		public ServerException GetPortError(IPort i_errorPort)
		{
			using (new Lock(this))
			{
				if (m_errors.ContainsKey(i_errorPort)) {
					return (ServerException)m_errors[i_errorPort];
				}
				throw new ServerException("Requested port is not with error");
			}
		}

		public PortController.FileInfo[] GetResultFileInfo(IPort i_getFilesSuccessPort)
		{
			using (new Lock(this))
			{
				if (m_getFiles.ContainsKey(i_getFilesSuccessPort)) {
					return (PortController.FileInfo[])m_getFiles[i_getFilesSuccessPort];
				}
				throw new ServerException("Requested port is not successful after a GetFiles service");
			}
		}

		public PortController.MemInfo GetResultMemInfo(IPort i_getMemorySuccessPort)
		{
			using (new Lock(this))
			{
				if (m_getMemory.ContainsKey(i_getMemorySuccessPort)) {
					return (PortController.MemInfo)m_getMemory[i_getMemorySuccessPort];
				}
				throw new ServerException("Requested port is not successful after a GetMemory service");
			}
		}
		
		public eStatus status
		{
			get
			{
				using (new Lock(this))
				{
					return m_status;
				}
			}
		}

		/// <summary>
		/// The presence check goes to PortServiceError.Verify with the port context before the
		/// value is cast to string.
		/// </summary>
		internal static string getIniValue(Hashtable i_pairs, string i_key, PortController.PortContext i_portContext)
		{
			PortController.PortServiceError.Verify(
				i_pairs.ContainsKey(i_key), i_portContext,
				"PortDispatcher response error: No '{0}' key");
			return (string)i_pairs[i_key];
		}
		
		internal static string getIniPairString(Hashtable i_pairs, string i_key, PortController.PortContext i_portContext)
		{
			PortController.PortServiceError.Verify(
				i_pairs.ContainsKey(i_key), i_portContext, 
				"PortDispatcher response error: No '{0}' key");
			// Produces the pair as text, e.g. key msg with value foo gives "msg=foo"; subclasses
			// use it as the error text for an unexpected message name.
			return String.Format("{0}={1}", i_key, i_pairs[i_key]);
		}
		
		/// <summary>
		/// Entries are key=value separated by "\n". A value that starts with '#' is followed by an
		/// 8-digit decimal length and then exactly that many characters, which may contain
		/// newlines. For example, "a=1\nb=#00000003x\ny" gives a="1" and b="x\ny". A later
		/// duplicate key overwrites an earlier one, and text without '=' (including an empty
		/// string) gives an empty table. Any exception, such as bad length digits or a length past
		/// the end, is wrapped with the port context and rethrown.
		/// </summary>
		internal static Hashtable parseIniMessage(string i_message, PortController.PortContext i_pc)
		{
			Hashtable ret = new Hashtable();
			try {
				int startPos = -1;
				int equalsPos = i_message.IndexOf('=');
				int newlinePos = -1;
				// IndexOf returns -1 once no '=' remains, which is never greater than startPos, so
				// the loop ends.
				while (equalsPos > startPos) {
					string key = i_message.Substring(startPos+1, equalsPos - startPos - 1);
					string value;
					// The '#' form is only tried when there is room after '=' for '#', eight
					// digits and at least one more character.
					if ((equalsPos < i_message.Length - 1 - 8) && ('#' == i_message[equalsPos+1])) {
						string sizeText = i_message.Substring(equalsPos+2, 8);
						int size = Convert.ToInt32(sizeText);
						value = i_message.Substring(equalsPos+2+8, size);
						newlinePos = equalsPos+2+8+size;
					}
					else if (equalsPos == i_message.Length - 1) {
						value = "";
						newlinePos = i_message.Length; // so we break
					}
					else {
						newlinePos = i_message.IndexOf("\n", equalsPos+1);
						// With no newline after the '=', the value runs to the end of the message.
						if (newlinePos < equalsPos + 1)
						{
							newlinePos = i_message.Length;
						}
						value = i_message.Substring(equalsPos+1, newlinePos - equalsPos - 1);
					}
					startPos = newlinePos;
					ret[key] = value;
					// Stops once the position reaches the last character, so a trailing separator
					// adds no empty entry.
					if (startPos >= i_message.Length - 1) {
						break;
					}
					equalsPos = i_message.IndexOf('=', startPos + 1);
				}
			}
			catch (Exception ex)
			{
				throw PortController.PortServiceError.WrapSystemException(ex, i_pc);
			}
			return ret;
		}
		
		// CAREFUL -- NO SPACES IN KEYS OR VALUES
		internal static string EncodeIniMessage(Hashtable i_pairs)
		{
			string src = "";
			IDictionaryEnumerator en = i_pairs.GetEnumerator();
			while (en.MoveNext()) {
				src += (string)en.Key;
				src += "=";
				string val = (string)en.Value;
				if (-1 != val.IndexOf("\n")) {
					src += String.Format("#{0}", val.Length.ToString("D8"));
				}
				src += (string)en.Value;
				src += "\n";
			}
			// Drops the "\n" appended after the last pair.
			src = src.Remove(src.Length - 1, 1);
			return src;
		}

		/// <summary>
		/// Returns false for ping and versioncheck messages so OnPortResponse ignores them and the
		/// port stays waiting; subclasses call this first and then check the result fields.
		/// </summary>
		internal virtual bool ProcessMessage(PortController.PortContext i_portContext, string i_message, out Hashtable o_pairs)
		{
			o_pairs = parseIniMessage(i_message, i_portContext);
			string msgName;
			if ((msgName = getIniValue(o_pairs, kKeyMsgName, i_portContext)) != null) {
				// IsInterned gives the pooled instance, or null when the text is not pooled; in
				// that case neither comparison matches and the message counts as a result.
				msgName = string.IsInterned(msgName);
				if (msgName == kKeyMsgVersionCheck || msgName == kKeyMsgPing) {
					return false;
				}
			}
			return true;
		}
		
		internal virtual string GetResultString(Hashtable i_pairs, PortController.PortContext i_portContext)
		{
			// The base result text is empty; an override can build it from the parsed pairs.
			return "";
		}
		
		internal virtual bool OnPortResponse(PortController.PortContext i_portContext, string i_resultMsg)
		{
			Hashtable table;
			// An exception from a subclass check propagates from here before anything is recorded
			// for the port.
			if (!ProcessMessage(i_portContext, i_resultMsg, out table))
			{
				return false; // Was, e.g., a ping or a version check
			}
			
			using (new Lock(this))
			{
			   // Hashtable.Add throws on a second response from the same port.
			   m_results.Add(i_portContext.port, GetResultString(table, i_portContext));  
			   m_successPorts.Add(i_portContext.port);
			   m_respondedPorts.Add(i_portContext);
			   m_waitingPorts.Remove(i_portContext);
			   // Only the last outstanding reply completes the service; with three ports, the
			   // third answer stops the timer, sets kSuccess and fires the callback.
			   if (m_waitingPorts.Count == 0)
			   {   // result received from all ports
				  killTimer();
				  m_status = eStatus.kSuccess;
				  m_completionCallback(this);
			   }
			}
			return true;
		}
		
		internal virtual void OnTimeout()
		{
			using (new Lock(this))
			{
				// The callback runs after the lock is released; the ports still in m_waitingPorts
				// are the ones reported as incomplete.
				killTimer();
				m_status = eStatus.kIncomplete;
			}
			m_completionCallback(this);
		}
		
		internal virtual void OnPortError(PortController.PortError i_error)
		{
			// A single port error ends the whole service; the port is not removed from
			// m_waitingPorts, so it is also reported by GetIncompletePorts.
			using (new Lock(this))
			{
				m_errorPorts.Add(i_error.portContext.port);
				m_errors.Add(i_error.portContext.port, i_error);
				killTimer();
				m_status = eStatus.kError;
			}
			m_completionCallback(this);
		}
	
		//
		// Implementation Methods
		//
		
		private static uint generateUniqueId()
		{
			return ++ms_currentId;
		}
		
		/// <summary>
		/// The order matters: the message is built, sent to every port, and only then does the
		/// timeout start counting.
		/// </summary>
		internal virtual void Execute()
		{
			string formattedMessage;
			prepareMessageToSend(out formattedMessage);
			sendToPorts(formattedMessage);
			startTimer();
		}
		
		protected virtual void prepareMessageToSend(out string o_formattedMessage)
		{
			o_formattedMessage = "";
		}
		
		protected virtual void sendToPorts(string i_formattedMessage)
		{
			// Iterates over a copy because a response arriving during sending removes its context
			// from m_waitingPorts, which would break enumeration of the live list.
			ArrayList ignoreList = (ArrayList)m_waitingPorts.Clone();
		    foreach (PortController.PortContext portContext in ignoreList)
		    {
				portContext.SendMessage(this, i_formattedMessage);
			}
		}
		
		//
		// Timer Code
		//
		private class Timer : EventSystem.TimerHandler
		{
			internal delegate void TimerCallback();
			
			private TimerCallback m_callback;
			
			public Timer(EventSystem.Notifier i_notifier, int i_milliseconds, TimerCallback callback) : base(i_notifier, i_milliseconds)
			{
				m_callback = callback;
			}
			
			public override void processTimerEvent()
			{
				m_callback();
			}
		}
		
		protected void startTimer()
		{
			using (new Lock(this))
			{
				// The timer fires OnTimeout through the notifier after m_millisecsTimeout.
				m_timer = new Timer(m_notifier, m_millisecsTimeout, OnTimeout);
			}
		}

		/// <summary>
		/// Can be called repeatedly; the null check makes the response, timeout and error paths
		/// safe to call it after the timer is already gone.
		/// </summary>
		protected void killTimer()
		{
			using (new Lock(this))
			{
				if (m_timer != null)
				{
					m_timer.cancel();
					m_timer = null;
				}
			}
		}        
	}
	
	/// <summary>
	/// Implements the low-level service protocol to connect/disconnect
	/// </summary>
	internal class PortConnectService : PortControllerService
	{
		internal PortConnectService(NotifyCallback i_completionCallback, PortController.PortContext[] i_portContexts, EventSystem.Notifier i_notifier, int i_millisecsTimeout)
		{
			Init(i_completionCallback, i_portContexts, i_notifier, i_millisecsTimeout, "PortConnectService");
		}
		
		internal override void Execute()
		{
			// Iterates over a copy of the waiting list. Only ports that are neither connected nor
			// connecting get a Connect call, and every port stays waiting until a response
			// arrives. This replaces sending a message, so prepareMessageToSend is not used.
			ArrayList ignoreList = (ArrayList)m_waitingPorts.Clone();
		    foreach (PortController.PortContext portContext in ignoreList)
		    {
		        if (!portContext.IsConnected() && !portContext.IsConnecting())
		        {
				    portContext.Connect(this, 1911);
		        }
			}
			startTimer();
		}
		
		internal override bool ProcessMessage(PortController.PortContext i_portContext, string i_message, out Hashtable o_pairs)
		{
			// Every response counts as a result; the pairs stay null, which the base
			// GetResultString does not read.
			o_pairs = null;
			return true; // don't drop
		}
		
		internal override void OnTimeout()
		{
			using (new Lock(this))
			{
				// Stops connection attempts for ports that never answered before the base marks
				// the service incomplete.
				foreach (PortController.PortContext portContext in m_waitingPorts)
				{
					portContext.CancelConnecting();
				}
			}
			base.OnTimeout();
		}
	}
	
	internal class PortPutFilesService : PortControllerService
	{
		private PortController.FileInfo[] m_files;
		
		internal PortPutFilesService(NotifyCallback i_completionCallback, PortController.PortContext[] i_portContexts, EventSystem.Notifier i_notifier, int i_millisecsTimeout, PortController.FileInfo[] i_files)
		{
			Init(i_completionCallback, i_portContexts, i_notifier, i_millisecsTimeout, "PortPutFilesService");
			m_files = i_files;
		}
		
		/// <summary>
		/// Builds msg=file and req=put, plus one entry per file under file0, file1 and so on. Each
		/// entry is itself an encoded name/attrib/data message whose newlines make the outer
		/// encoder length-prefix it.
		/// </summary>
		protected override void prepareMessageToSend(out string o_formattedMessage)
		{
			Hashtable pairs = new Hashtable();
			pairs[kKeyMsgName] = "file";
			pairs["req"] = "put";
			
			Hashtable fileTable = new Hashtable();
			int i = 0;
			foreach (PortController.FileInfo f in m_files) {
				fileTable.Clear();
				fileTable["name"] = f.remoteFileName;
				fileTable["attrib"] = f.remoteAccessAttributes;
				fileTable["data"] = f.data;
				pairs[String.Format("file{0}", i++)] = EncodeIniMessage(fileTable);
			}
			o_formattedMessage = EncodeIniMessage(pairs);
		}
		
		/// <summary>
		/// Accepts only msg=result with code "0"; another code throws with desc as its text, and
		/// any other message name throws with the "msg=..." text.
		/// </summary>
		internal override bool ProcessMessage(PortController.PortContext i_portContext, string i_message, out Hashtable o_pairs)
		{
			if (!base.ProcessMessage(i_portContext, i_message, out o_pairs))
			{
				return false;
			}
			if (getIniValue(o_pairs, kKeyMsgName, i_portContext) == kKeyMsgResult) {
				if (getIniValue(o_pairs, kKeyCode, i_portContext) != kKeyCodeSuccess) {
					throw new PortController.PortServiceError(i_portContext, getIniValue(o_pairs, kKeyDesc, i_portContext));
				}
			}
			else {
				throw new PortController.PortServiceError(i_portContext, getIniPairString(o_pairs, kKeyMsgName, i_portContext));
			}
			return true;
		}
	}

	internal class PortGetFilesService : PortControllerService
	{
		private PortController.FileInfo[] m_files;
		
		internal PortGetFilesService(NotifyCallback i_completionCallback, PortController.PortContext[] i_portContexts, EventSystem.Notifier i_notifier, int i_millisecsTimeout, PortController.FileInfo[] i_files)
		{
			Init(i_completionCallback, i_portContexts, i_notifier, i_millisecsTimeout, "PortGetFilesService");
			m_files = i_files;
		}
		
		/// <summary>
		/// Same layout as the put request, but with req=get, and each entry sends the FileInfo data
		/// field as name and the remote file name as remote.
		/// </summary>
		protected override void prepareMessageToSend(out string o_formattedMessage)
		{
			Hashtable pairs = new Hashtable();
			pairs[kKeyMsgName] = "file";
			pairs["req"] = "get";
			
			Hashtable fileTable = new Hashtable();
			int i = 0;
			foreach (PortController.FileInfo f in m_files) {
				fileTable.Clear();
				fileTable["name"] = f.data;
				fileTable["remote"] = f.remoteFileName;
				fileTable["attrib"] = f.remoteAccessAttributes;
				pairs[String.Format("file{0}", i++)] = EncodeIniMessage(fileTable);
			}
			o_formattedMessage = EncodeIniMessage(pairs);
		}
		
		internal override bool ProcessMessage(PortController.PortContext i_portContext, string i_message, out Hashtable o_pairs)
		{
			if (!base.ProcessMessage(i_portContext, i_message, out o_pairs))
			{
				return false;
			}
			if (getIniValue(o_pairs, kKeyMsgName, i_portContext) == kKeyMsgResult) {
				if (getIniValue(o_pairs, kKeyCode, i_portContext) != kKeyCodeSuccess) {
					throw new PortController.PortServiceError(i_portContext, getIniValue(o_pairs, kKeyDesc, i_portContext));
				}
				// The array is sized to the request and stored before it is filled. The reply must
				// hold file0 to fileN-1, each parsed straight into its slot, so a missing entry
				// throws and leaves the array partly filled.
				m_getFiles[i_portContext.port] = new PortController.FileInfo[m_files.Length];
				for (int i = 0; i < m_files.Length; i++)
				{
					string fileInfo = getIniValue(o_pairs, string.Format("file{0}", i), i_portContext);
					GetFileInfoFromIni(fileInfo, i_portContext, out ((PortController.FileInfo[])m_getFiles[i_portContext.port])[i]);
				}
			}
			else {
				throw new PortController.PortServiceError(i_portContext, getIniPairString(o_pairs, kKeyMsgName, i_portContext));
			}
			return true;
		}
		
		/// <summary>
		/// Reads data, remote and attrib from one nested entry; each key must be present.
		/// </summary>
		private void GetFileInfoFromIni(string message, PortController.PortContext i_portContext, out PortController.FileInfo o_fi)
		{
			Hashtable table = parseIniMessage(message, i_portContext);
			o_fi.data = getIniValue(table, "data", i_portContext);
			o_fi.remoteFileName = getIniValue(table, "remote", i_portContext);
			o_fi.remoteAccessAttributes = getIniValue(table, "attrib", i_portContext);
		}
	}
	
	internal class PortGetMemoryService : PortControllerService
	{		
		internal PortGetMemoryService(NotifyCallback i_completionCallback, PortController.PortContext[] i_portContexts, EventSystem.Notifier i_notifier, int i_millisecsTimeout)
		{
			Init(i_completionCallback, i_portContexts, i_notifier, i_millisecsTimeout, "PortGetMemoryService");
		}
		
		/// <summary>
		/// The request has no arguments: just msg=memory and req=get.
		/// </summary>
		protected override void prepareMessageToSend(out string o_formattedMessage)
		{
			Hashtable pairs = new Hashtable();
			pairs[kKeyMsgName] = "memory";
			pairs["req"] = "get";
			o_formattedMessage = EncodeIniMessage(pairs);
		}
		
		internal override bool ProcessMessage(PortController.PortContext i_portContext, string i_message, out Hashtable o_pairs)
		{
			if (!base.ProcessMessage(i_portContext, i_message, out o_pairs))
			{
				return false;
			}
			// No code check here; a result must carry TotalMemory and FreeMemory as unsigned
			// decimal text, e.g. TotalMemory=1048576, and Convert.ToUInt32 throws on anything
			// else.
			if (getIniValue(o_pairs, kKeyMsgName, i_portContext) == kKeyMsgResult) {
				PortController.MemInfo mi;
				mi = new PortController.MemInfo();
				mi.total = Convert.ToUInt32(getIniValue(o_pairs, "TotalMemory", i_portContext));
				mi.free = Convert.ToUInt32(getIniValue(o_pairs, "FreeMemory", i_portContext));
				m_getMemory[i_portContext.port] = mi;
			}
			else {
				throw new PortController.PortServiceError(i_portContext, getIniPairString(o_pairs, kKeyMsgName, i_portContext));
			}
			return true;
		}
	}

}
