/*
 * Test model lifecycle hooks (configure, post-configure, deconfigure, reset, start and stop), each
 * given a context hashtable, plus a package list lookup.
 */
using System.Collections;

namespace valdelin.ct
{
	public interface GenericTestModelInterface
	{
		void TestConfigure(Hashtable i_context);
		void TestPostConfigure(Hashtable i_context);
		void TestDeconfigure(Hashtable i_context);
		ArrayList GetDodPackageList(Hashtable i_context);
		void TestReset(Hashtable i_context);
		void TestStartConfig(Hashtable i_context);
		void TestStopConfig(Hashtable i_context);
	}
}
