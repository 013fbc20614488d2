namespace valdelin.ct
{
	/// <summary>
	/// An event a Notifier holds until it is due, such as a timer; EventSystem.EventDeleter names
	/// the ones to drop.
	/// </summary>
	public abstract class NotifierEvent : LockableBase
	{
		/// <summary>
		/// Runs the event; returns 1 when it ran and 0 when it had been cancelled.
		/// </summary>
		internal abstract int invoke();
	}
}
