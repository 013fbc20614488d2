namespace valdelin.clcs
{
	/// <summary>
	/// Timeouts for ClientObjectBase._GetWriteLock; kNormal is the 0 the other properties pass.
	/// </summary>
	public sealed class eConcurrencyStrategy
	{
		public const int kNormal = 0;

		private eConcurrencyStrategy()
		{
		}
	}
}
