using System;

namespace valdelin.gt
{
	/// <summary>
	/// The parts of an error that ExceptionDialog shows: message id, message, time and details.
	/// An empty time is shown as the current UTC time.
	/// </summary>
	public class ExceptionWrapper
	{
		public string m_messageId = String.Empty;
		public string m_message = String.Empty;
		public string m_time = String.Empty;
		public string m_stackTrace = String.Empty;

		public ExceptionWrapper()
		{
		}
	}
}
