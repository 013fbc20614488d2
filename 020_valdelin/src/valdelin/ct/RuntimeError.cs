using System;

namespace valdelin.ct
{
	/// <summary>
	/// Raised when the event system cannot go on, such as a notifier with nothing left to wait for.
	/// </summary>
	public class RuntimeError : ApplicationException
	{
		public RuntimeError(string i_message) : base(i_message)
		{
		}
	}
}
