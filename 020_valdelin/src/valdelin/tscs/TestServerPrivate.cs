using System;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// <para>This contains valdelin test primitives that allow manipulating sessions,
	/// test objects, etc.</para>
	/// </summary>
    public class TestServerPrivate : TestServerPrivateSkeleton
    {
        /// <exclude/>
        public TestServerPrivate()
        {
            // Every TestServerPrivate instance uses object id 1.
            this.setObjectId(1);
        }

        /// <exclude/>
        public string AdminEcho(string a_data)
        {
            return a_data;
        }

        /// <exclude/>
        public UInt32 AdminSetServantOrbTraceLevel(UInt32 a_traceLevel)
        {
            return a_traceLevel;
        }

        /// <exclude/>
        public void AdminWriteMsgToOrbLogFile(string a_data)
        {
            return;
        }

        /// <exclude/>
        public void AdminSetOrbLogFile(string a_filename, bool a_appendmode)
        {
            return;
        }

        /// <exclude/>
        public UInt64 UnitTest_EchoULongLong(UInt64 a_value)
        {
            return a_value;
        }

        /// <exclude/>
        public Int64 UnitTest_EchoLongLong(Int64 a_value)
        {
            return a_value;
        }

        /// <exclude/>
        public Int64 GetMemoryFootprint()
        {
            return 0;
        }

        /// <summary>
        /// Developers may use this function to identify actual application version
        /// running on the server.
        /// </summary>
        /// <returns>Current application version.</returns>
        public string GetTestServerVersion()
        {
            return "2.0";
        }

        /// <summary>
        /// Create a UnitTest object and open a session. Meant for easy C# development. 
        /// Cannot be called from regression.
        /// </summary>
        public static void CreateUnitTestAndSession(out GenericTestModel o_test, out Session o_session)
        {
            // The zero passed here is the inactivity timeout. Its meaning is set by
            // SessionContext.
            CreateUnitTest("valdelin-unit-test-app", "unit-test-user", "unit-test-session-name", 0, out o_test, out o_session);
        }

        /// <summary>
        /// Create a UnitTest object. Cannot be called from regression.
        /// </summary>
        /// <returns>UnitTest object</returns>
        public static GenericTestModel CreateUnitTest()
        {
            GenericTestModel o_test;
            Session o_session;
            // The session is created and then dropped, but its context stays attached to the
            // current execution context.
            CreateUnitTest("valdelin-unit-test-app", "unit-test-user", "unit-test-session-name", 0, out o_test, out o_session);
            return o_test;
        }

        /// <summary>
        /// Create a UnitTest object and open a session. Cannot be called from regression.
        /// </summary>
        public static void CreateUnitTest(string i_appName, string i_userName, string i_sessionName,
             int i_inactivityTimeout,
             out GenericTestModel o_test, out Session o_session)
        {
            valdelin.ct.SessionContext session = new valdelin.ct.SessionContext(i_appName, i_userName, i_sessionName, i_inactivityTimeout);
            // The session context is set before any server object is created, so a
            // TestServerPrivate constructed next runs under this session.
            valdelin.ct.ExecContext.CurrentContext.SessionContext = session;

            // A server is created only if none exists yet. Its constructor registers itself as
            // TestServer.Server, so the result of new is not kept.
            if (TestServer.Server == null)
                new TestServerPrivate();

            o_session = new Session();
            o_test = new GenericTestModel();
        }

		/// <exclude/>
		protected override void CreateTestObject_impl(
			out XPBootstrap bootstrap)
		{
			bootstrap = new XPBootstrap();
		}
    }
}
