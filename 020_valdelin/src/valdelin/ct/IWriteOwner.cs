/*
 * Identifies a lock owner by string id and reports whether it is disposed.
 */
namespace valdelin.ct
{
	public interface IWriteOwner
	{
		string LockOwnerId {get;}
		bool Disposed {get;}
	}
}
