/*
 * Format-string tracing, one general call and one for file tracing.
 */
using System;

namespace valdelin.ct
{
	public interface ITraceble
	{
		void trace(String i_fmt, params Object[] i_args);
		void filetrace(String i_fmt, params Object[] i_args);
	}
}
