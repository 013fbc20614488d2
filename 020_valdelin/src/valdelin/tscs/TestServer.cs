using System;
using System.Collections;
using System.Reflection;

namespace valdelin.tscs
{
    /// <summary>
    /// <para>The TestServer class is the interface to the Valdelin TestServer.</para>
    /// 
    /// <para>The TestServer is the main interface to the Valdelin Test Server, and serves
    /// as the starting point of most test sessions.</para>
    /// </summary>
    public class TestServer:TestServerSkeleton
    {
        /// <summary>
        /// Constructor for the TestServer
        /// </summary>
        public TestServer()
        {
            // The most recently constructed instance becomes the one returned by Server, so a
            // later construction replaces an earlier one.
            ms_testServer = this;

            // Need to override the default ChangeEvent to send to a TestServer instead of C_tscs ExecContext
            valdelin.ct.ExecContext.ChangeEvent = InvalidateObjectEvent;
        }

        //========================================================================
        /// <exclude/>
        public void Ping()
        {
        }

        /// <summary>
        /// Opens a session context. This is the first call someone must make after connecting to 
        /// the test server.
        /// </summary>
        /// <param name="i_userName">Name of the user opening session</param>
        /// <param name="i_sessionName">A unique name that identifies the session.</param>
        /// <param name="o_session">The opened Session returned</param>
        protected override void OpenSession_impl(string i_userName, string i_sessionName,
            int i_inactivityTimeout,
             out Session o_session)
        {
            // This overload only supplies the default application name and defers to the full
            // overload, so both paths build the session the same way.
            OpenSession_impl("generic-valdelin-application", 
             i_userName, i_sessionName, i_inactivityTimeout,
             out o_session);
        }

        /// <summary>
        ///     Opens a session context. This is the first call someone must make after connecting to 
        ///     the test server.
        /// </summary>
        /// <param name="i_appName">
        ///     Application the session belongs to. The overload without an application name
        ///     uses "generic-valdelin-application".
        /// </param>
        /// <param name="i_userName">Name of the user opening session</param>
        /// <param name="i_sessionName">A unique name that identifies the session.</param>
        /// <param name="o_session">The opened Session returned</param>
        protected override void OpenSession_impl(string i_appName, string i_userName, string i_sessionName,
             int i_inactivityTimeout,
             out Session o_session)
        {
            // The session context is attached to the current execution context before the Session
            // object is made, so code that runs under this context sees the new session.
            valdelin.ct.SessionContext session = new valdelin.ct.SessionContext(i_appName, i_userName, i_sessionName, i_inactivityTimeout);
            valdelin.ct.ExecContext.CurrentContext.SessionContext = session;
            Session ss = new Session();
            o_session = ss;
        }

        /// <exclude/>
        public void Shutdown()
        {
            // The server program is stopped on a pool thread, outside the request. Without a server
            // program (a TestServer made in-process) nothing stops.
            if (valdelin.tscs.Server.CurrentServer != null)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(valdelin.tscs.Server.CurrentServer.ShutdownSignal));
            }
        }

        /// <exclude/>
        protected override void Shutdown_impl()
        {
            Shutdown();
        }

        /// <exclude/>
        protected override void GetVersion_impl(out String o_version)
        {
            try
            {
                Assembly a = Assembly.GetExecutingAssembly();
                String str = a.FullName;
                String vstr = str.Substring(str.IndexOf("=") + 1);
                // keep only the version number
                o_version = vstr.Substring(0, vstr.IndexOf(","));
            }
            catch
            {
                // Any failure while parsing the name, such as a missing "=" or ",", reports this
                // fixed text instead of throwing.
                o_version = "Valdelin";
            }
        }

        //========================================================================
        /// <exclude/>
        protected override void GetClassMetaSchema_impl(string i_type, out string o_metaschema)
        {
            o_metaschema = valdelin.scs.Schema.GetMetaSchemaNode(i_type).MetaSchema;
        }

        /// <summary>
        /// Resolves an error message.
        /// </summary>
        /// <returns>The generic error message string corresponding to the passed event id</returns>
        public String ResolveErrorMessage(String i_id)
        {
            // The id is passed to the message database unchanged.
            return valdelin.ct.MessageDB.GetErrorMessage(i_id);
        }

        /// <exclude/>
        protected override void Ping_impl()
        {
        }

        /// <exclude/>
        static private TestServer ms_testServer = null;
        /// <exclude/>
        public static TestServer Server
        {
            get
            {
                return ms_testServer;
            }
        }
        /// -----------------------------------------------------------------


        /// <summary>
        /// Holds a list of installed packages. The valdelinPackages.ini file loads
        /// this list.
        /// </summary>
        public static ArrayList ms_valdelinPackages = new ArrayList();

        /// <summary>
        /// This method reads the valdelinPackages.ini file in the data directory.
        /// It reads this file a line at a time and adds each line to the global
        /// package list.
        /// </summary>
        public static void ReadValdelinPackageList()
        {
            try
            {
                // The path is built with a forward slash after the data path.
                string filename = valdelin.ct.Services.dataPath + "/" + "valdelinPackages.ini";
                System.IO.TextReader textReader = new System.IO.StreamReader(filename);
                string line = "";
                line = textReader.ReadLine();
                while (line != null)
                {
                    // Each line is added as it stands, so blank lines and repeated lines are kept
                    // as entries.
                    ms_valdelinPackages.Add(line);
                    line = textReader.ReadLine();
                }
                textReader.Close();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Error in initializing package list" + e.ToString());
                // On any read error the list is emptied, so callers never see part of the file.
                // The reader is not closed on this path.
                ms_valdelinPackages.Clear();
            }
        }
    }
}
