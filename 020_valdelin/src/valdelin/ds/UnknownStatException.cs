/*
 * Thrown by StatTable lookups that find no Stats_MD row; InstallStat catches it before inserting.
 */
using System;

namespace valdelin.ds
{
	public class UnknownStatException : ApplicationException
	{
		public UnknownStatException()
		{
		}
		public UnknownStatException(string message)
			: base(message)
		{
		}
		public UnknownStatException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
