using System;

namespace valdelin.ds
{
	/// <summary>
	/// Times datastore work for the trace log, in seconds. ElapsedTime runs from Start; Duration
	/// is the time from Start to Stop.
	/// </summary>
	internal class DSTimer
	{
		private DateTime m_start = DateTime.Now;
		private DateTime m_stop = DateTime.Now;

		public void Start()
		{
			m_start = DateTime.Now;
		}

		public void Stop()
		{
			m_stop = DateTime.Now;
		}

		public double ElapsedTime
		{
			get { return (DateTime.Now - m_start).TotalSeconds; }
		}

		public double Duration
		{
			get { return (m_stop - m_start).TotalSeconds; }
		}
	}
}
