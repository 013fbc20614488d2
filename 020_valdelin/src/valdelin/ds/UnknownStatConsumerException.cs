/*
 * Exception thrown by StatConsumerTable lookups when no StatConsumers row matches;
 * SaveStatConsumer catches it as "not found".
 */
using System;

namespace valdelin.ds
{
	public class UnknownStatConsumerException : ApplicationException
	{
		public UnknownStatConsumerException()
		{
		}
		public UnknownStatConsumerException(string message)
			: base(message)
		{
		}
		public UnknownStatConsumerException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
