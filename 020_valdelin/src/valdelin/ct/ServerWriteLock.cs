using System;

namespace valdelin.ct
{
	/// <summary>
	/// A C#-standard compliant IDisposable object that can acquire and release write locks, mostly
	/// as an accessory to C#'s 'using' statement.
	/// </summary>
	public class ServerWriteLock : IDisposable
	{
		bool m_disposed = false;
		ct.WriteLockable m_object = null;
		/// <summary>
		/// Throws ServerException on kFailed; otherwise the lock is held until Dispose, so use it
		/// in a 'using' block.
		/// </summary>
		public ServerWriteLock(ServerObjectBase i_object, int i_timeout)
		{
			IWriteOwner owner;
			WriteLockable.eLockResult r = i_object.Lock(XPServer.Instance, out owner, i_timeout);
			if (r == WriteLockable.eLockResult.kFailed) {
				throw new ServerException("Valdelin.TestServer.FailedToGetWriteLock", i_object.typeName, i_object.objectId, owner.LockOwnerId);
			}
			m_object = i_object;
		}
		#region IDisposable Members

		public void Dispose()
		{
			// Dispose is idempotent, so the lock is released at most once.
			if (!m_disposed) {
				m_disposed = true;
				if (m_object != null) {
					m_object.ReleaseLock(XPServer.Instance);
				}
			}
		}
		#endregion
	}
}
