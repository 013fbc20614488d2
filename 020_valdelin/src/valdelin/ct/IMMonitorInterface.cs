/*
 * Receiver for interface manager text messages and for timer event data.
 */
using System;
using valdelin.ct;
using valdelin.scs;


namespace valdelin.ct
{
	public interface IMMonitorInterface
	{
		void ProcessMessageFromInterfaceManager(string message);
		void ProcessTimerEvent(Object eventData);
	}
}
