/*
 * Runs two polling loops over shared static state. One loop sends queued interface-manager
 * directives and routes XML responses back to the object that queued them. The other fires timers
 * once their due time has passed. Each directive gets a numeric request id, and the response whose
 * root element carries that request-id attribute goes to the directive's IMMonitorInterface. Each
 * port description gets one IXmlProtocolClient, whose socket is then polled with Socket.Select,
 * while timers sit in a map keyed by due time and guarded by ms_staticLock. Both loops share the
 * single ms_done flag, so Stop ends whichever loops are running and starting either loop clears
 * it.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using System.Xml;

using valdelin.ct.EventSystem;

namespace valdelin.ct
{

	public class IMMonitor
	{
		/// <summary>
		/// Read only between passes, so a loop stops after finishing the pass it is in.
		/// </summary>
		private static bool ms_done;

		public static void Stop()
		{
			ms_done = true;
		}

		public static void StartCommunicationWithInterfaceManager()
		{
			ms_done = false;
	  
			Console.WriteLine("Monitor thread started " + Thread.CurrentThread.Name);

			// Each pass first sends any queued directives and then waits up to about a second for
			// responses, so a newly queued directive is sent on the next pass.
			while(!ms_done)
			{
				ProcessDirectives();
				CheckForIMMessages();
			}
		}



		public static void StartEventProcessing()
		{
			ms_done = false;
	  
			Console.WriteLine("Monitor thread started " + Thread.CurrentThread.Name);

			while(!ms_done)
			{
				WaitForEvents();
			}
		}

		/// <summary>
		/// Yields decimal ids from the counter: "1", "2", and so on; it is called while the
		/// IMExecutive lock is held in ProcessDirectives.
		/// </summary>
		private static string getNextId()
		{
			return string.Format("{0}",ms_requestIdCounter++);
		}

		private static void 
		ProcessDirectives()
		{
			PortDescription portDesc;
			IXmlProtocolClient xmlClient;

			// The directive list belongs to IMExecutive, so it is walked and cleared under
			// IMExecutive's lock, not under this class's ms_staticLock.
			using (new Lock(IMExecutive.ms_staticLock))
			{
				foreach(IMExecutive.IMDirective directive in 
					IMExecutive.ms_InterfaceManagerMonitorRequestList)
				{
					try
					{
					portDesc = directive._portDescription;
		    
					if(portDesc!=null)
					{
						// One client per port description is created lazily; later directives for
						// the same port reuse it and its socket.
						xmlClient = (IXmlProtocolClient)ms_portDescToClientMap[portDesc];

						if(xmlClient == null)
						{
							Notifier notifier = 
								new Notifier(Thread.CurrentThread);

							xmlClient = new IXmlProtocolClient(notifier,
								directive.m_proxyAddress,directive.m_targetAddress);

							Socket sd = xmlClient.GetSocketDescriptor();

							// Registering the socket in both collections is what lets
							// CheckForIMMessages select on it and map readable data back to this
							// client.
							ms_readSocketList.Add(sd);
							ms_socketToClientMap[sd] = xmlClient;
							ms_portDescToClientMap[portDesc] = xmlClient;
						}

						// The id is written into the request before sending and then mapped to the
						// directive's monitor, so the response carrying the same request-id can be
						// routed back to that monitor.
						string requestId = getNextId();
						directive.wrapRequestTagForId(requestId);

						xmlClient.SendIMRequest(directive.m_xmlRequest);

						// Monitor response to this request

						ms_requestIdToMonitorInterfaceMap[requestId] = 
							directive.m_IMMonitorInterface;
					}
					else
					{
						throw new ServerException(
							"Valdelin.IMMonitor.Error",
							"No port description for IMDirective");
					}
					}
					catch(Exception e)
					{
						Console.WriteLine("Directive not sent: " + e.Message);
					}
				}

				// Cleared once every directive has been handled; a directive that fails above is
				// logged and dropped.
				IMExecutive.ms_InterfaceManagerMonitorRequestList.Clear();

			}
		}

		/// <summary>
		/// Never reset, not even by OnDeconfigure, so request ids are not reused while the process
		/// runs.
		/// </summary>
		private static int ms_requestIdCounter = 1;

		private static Hashtable ms_portDescToClientMap = new Hashtable();
		/// <summary>
		/// Entries are added for every sent request and are only removed when OnDeconfigure clears
		/// the map.
		/// </summary>
		private static Hashtable ms_requestIdToMonitorInterfaceMap = new Hashtable();

		// Interface with Socket API
		
		private static ArrayList ms_readSocketList = new ArrayList();
		/// <summary>
		/// Maps each selected Socket back to the IXmlProtocolClient that owns it.
		/// </summary>
		private static Hashtable ms_socketToClientMap = new Hashtable();

		/// <summary>
		/// Keys are unique DateTime due times, which SetTimer ensures by moving a colliding time
		/// forward.
		/// </summary>
		private static Hashtable ms_eventTimeToInterfaceMonitorMap = new Hashtable();

		/// <summary>
		/// Guards only the timer map; the client, socket and request maps are used without it.
		/// </summary>
		private static readonly LockableBase ms_staticLock = new LockableBase();

		private static void 
		WaitForEvents()
		{
			/* Get the next event time	*/

			int nextWaitSecs = GetNextEventTime();

			// A positive value sleeps that many seconds; zero, or the -1 returned for an empty
			// timer map, falls back to a one-second pause.
			if(nextWaitSecs>0)
			{
				Thread.Sleep(1000*nextWaitSecs);
			}
			else
			{
				// Let CPU rest
				Thread.Sleep(1000);
			}

			TriggerEventCallBacks();
		}



		/// <summary>
		/// Turns a delay in whole seconds into an absolute local time; 30 at 12:00:00 gives
		/// 12:00:30, and a negative delay gives a time already past, which fires on the next pass.
		/// </summary>
		private static DateTime getEventTime(int i_secs)
		{
			DateTime dateTimeNow = DateTime.Now;

			TimeSpan timeSpan = new TimeSpan(0,0,0,i_secs,0);

			DateTime eventTime = dateTimeNow.Add(timeSpan);

			return eventTime;
		}

		public static void SetTimer(IMMonitorInterface i_requestingObject,
			object eventData,int i_secs)
		{
			DateTime eventTime = getEventTime(i_secs);
			
			EventRecord eventRecord = new ObjectEventInfo(i_requestingObject,
				eventData);

			using (new Lock(ms_staticLock))
			{
				// Time is the key, so a timer set for an occupied tick is moved to the next free
				// tick.
				while(ms_eventTimeToInterfaceMonitorMap.ContainsKey(eventTime))
				{
					// A tick is 100 nanoseconds, so two timers requested for the same instant stay
					// distinct and differ by that much.
					eventTime = eventTime.AddTicks(1);
				}
				ms_eventTimeToInterfaceMonitorMap[eventTime] = eventRecord;
			}
		}

		/// <summary>
		/// Same keying as the other overload, but the Timer itself is stored and is later run
		/// through Timer.Fire.
		/// </summary>
		public static void SetTimer(Timer i_timer, int i_secs)
		{
			DateTime eventTime = getEventTime(i_secs);
			EventRecord eventRecord = i_timer;

			using (new Lock(ms_staticLock))
			{
				while(ms_eventTimeToInterfaceMonitorMap.ContainsKey(eventTime))
				{
					eventTime = eventTime.AddTicks(1);
				}
				ms_eventTimeToInterfaceMonitorMap[eventTime] = eventRecord;
			}
		}

		private static void
		TriggerEventCallBacks()
		{
			// Now is sampled once, so every entry due at or before this instant fires in this pass
			// and anything due later waits for a later pass.
			DateTime currentTime = DateTime.Now;
			ArrayList timeList = new ArrayList();
			ArrayList entryList = new ArrayList();

			Hashtable eventTimeToInterfaceMonitorMap = new Hashtable();

			using (new Lock(ms_staticLock))
			{
				IDictionaryEnumerator en = ms_eventTimeToInterfaceMonitorMap.GetEnumerator();

				/*
				 * Entries are removed from the hash table below, so we iterate
				 * over a temporary copy: no updates are made against this copy
				 * while iterating over it, thus it is safe.
				 */

				while(en.MoveNext())
				{
					eventTimeToInterfaceMonitorMap.Add(en.Key,en.Value);
				}

				en = eventTimeToInterfaceMonitorMap.GetEnumerator();

				while (en.MoveNext())
				{
					DateTime eventTime = (DateTime)en.Key;
					EventRecord eventRecord = (EventRecord)en.Value;

					if(currentTime.CompareTo(eventTime)>=0)
					{
						entryList.Add(eventRecord);
						timeList.Add(eventTime);
					}
				}

				// Remove old entries

				foreach(DateTime when in timeList)
				{
					ms_eventTimeToInterfaceMonitorMap.Remove(when);
				}
			}

			// Make the callbacks

			foreach(EventRecord evtRecord in entryList)
			{
				// Callbacks run after the lock is released, in Hashtable enumeration order rather
				// than due-time order; an EventRecord of any other kind is removed without a
				// callback.
				if(evtRecord is ObjectEventInfo)
				{
					ObjectEventInfo eventInfo = (ObjectEventInfo)evtRecord;

					eventInfo.m_requestingObject.ProcessTimerEvent(eventInfo.m_eventData);
				}
				else if(evtRecord is Timer)
				{
					Timer timer = (Timer)evtRecord;
					timer.Fire();
				}

			}
		}

		/// <summary>
		/// Finds the earliest due time by a linear scan of the keys, and returns -1 when the map is
		/// empty.
		/// </summary>
		private static int
		GetNextEventTime()
		{
			bool isAEntryFound = false;
			DateTime dt = DateTime.Now;

			using (new Lock(ms_staticLock))
			{
				foreach (DateTime when in ms_eventTimeToInterfaceMonitorMap.Keys)
				{
					if( ! isAEntryFound )
					{
						isAEntryFound = true;
						dt = when;
					}
					else
					{
						if(dt.CompareTo(when)>=0)
						{
							dt = when;
						}
					}
				}
			}

			if(isAEntryFound)
			{
				TimeSpan ts = DateTime.Now.Subtract(dt);

				// Return an approximation but we don't need a microsecond precision

				return ts.Seconds;
			}
			else
			{
				return -1;
			}
		}

	    private static void
	    CheckForIMMessages()
	    {
			/* Select from IM sockets */

			ArrayList readSocketList = (ArrayList)ms_readSocketList.Clone();

					// Socket.Select removes sockets with no pending data from the list it is
					// given, hence the clone; the timeout is in microseconds, so this waits up to
					// one second.
					if(readSocketList.Count != 0)
					{
						// Blocking read until results or timeout
						Socket.Select(readSocketList,null,null,1000000);
					}
					else
				    {
						// With no clients yet, this pause keeps the directive loop from spinning.
						Thread.Sleep(1000);
				    }
		    
			if(readSocketList == null)
			{
				return;
			}

			/* Foreach read socket look for a response from the IM. */
		    
			foreach(Socket socket in readSocketList)
			{
				IXmlProtocolClient xmlClient = 
					(IXmlProtocolClient)ms_socketToClientMap[socket];
				
				// One receive can yield several messages, and each one is routed on its own.
				ArrayList responseList = xmlClient.ReceiveIMMessage();

				// Match the message with an entry in our message cache

				foreach(string response in responseList)
				{
					if(response != string.Empty)
					{
						// Any failure for one message is swallowed by the empty catch and only
						// that message is dropped. This covers a missing root, a missing
						// request-id attribute, an id with no registered monitor, or an exception
						// from the monitor itself.
						try
						{
							/* Find out which transaction is being serviced here */
							XmlDocument doc = XmlUtil.StringToDoc(response);
				  
							XmlNode requestNode = doc.DocumentElement;
				  
							if(requestNode == null)
							{
								throw new ServerException(
									"Valdelin.IMMonitor.Error",
									response);
							}

							XmlAttributeCollection attributes = requestNode.Attributes;
							XmlAttribute requestIdAttr = 
								attributes["request-id"];

							string requestId = requestIdAttr.Value;

							if(requestId == null)
							{
								throw new ServerException(
									"Valdelin.IMMonitor.Error",
									"Missing request id in: " + response);
							}

							IMMonitorInterface monitor = 
								(IMMonitorInterface)ms_requestIdToMonitorInterfaceMap[requestId];

							monitor.ProcessMessageFromInterfaceManager(response);


						}
						catch(Exception)
						{
						}
					}
				}
			}
	    }

		/// <summary>
		/// Clears the maps and the socket list without taking any lock, and leaves
		/// ms_requestIdCounter unchanged.
		/// </summary>
		public static void OnDeconfigure()
		{
			ms_portDescToClientMap.Clear();
			ms_requestIdToMonitorInterfaceMap.Clear();
			ms_readSocketList.Clear();
			ms_socketToClientMap.Clear();
			ms_eventTimeToInterfaceMonitorMap.Clear();
		}

	}


}
