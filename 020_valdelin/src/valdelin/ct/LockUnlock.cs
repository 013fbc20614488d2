/*
 * IDisposable guards over an ILockable for using blocks: Lock locks in its constructor and unlocks
 * on Dispose, while Unlock fully unlocks and saves the count that Dispose hands back to FullLock.
 */
using System;

namespace valdelin.ct
{
	public class Unlock : IDisposable
	{
		int m_lockCounter = 0;
		ILockable m_lock = null;

		public Unlock(ILockable i_lock)
		{
			m_lock = i_lock;
			m_lockCounter = m_lock.FullUnlock();
		}

		#region IDisposable Members

		public void Dispose()
		{
			m_lock.FullLock(m_lockCounter);
		}

		#endregion
	}

	public class Lock : IDisposable
	{
		ILockable m_lock = null;

		public Lock(ILockable i_lock)
		{
			m_lock = i_lock;
			m_lock.Lock();
		}

		#region IDisposable Members

		public void Dispose()
		{
            m_lock.Unlock();
        }

		#endregion
	}
}
