/*
 * Locking contract: single Lock and Unlock, and FullUnlock returning an int that FullLock takes.
 */
namespace valdelin.ct
{
	public interface ILockable
	{
		void Lock();
		void Unlock();
		int FullUnlock();
		void FullLock(int i_cnt);
	}
}
