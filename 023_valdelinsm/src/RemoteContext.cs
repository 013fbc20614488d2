/*
 * Holds the plugin's link to a test server: the test server object, one session and the generic
 * test model being edited. Connect fills these by opening a session on the local host, creating a
 * test and announcing the ids through the framework dispatcher. Alternatively, Init followed by
 * SetSession and SetTest rebuilds the same objects from a host, a port and ids. Test, Session,
 * Context and Connected read whatever those paths have stored at the moment of the call.
 */
using System;

using valdelin.clcs;
using guiFramework.shared;
using System.Windows.Forms;

namespace valdelin.sm
{
    /// <summary>
    /// Acts as a local stub for an object on a remote system.
    /// </summary>
    internal class RemoteContext
    {
        private GenericTestModel m_genericTest = null;
        private TestServer m_xmlTestServer = null;
        private Session m_xmlSession = null;
        private StackManagerPlugin m_plugin = null;

        /// <summary>
        /// The schema resolver is registered before any remote object is opened; it passes each
        /// type name to ClientObjectBase._GetMetaschema.
        /// </summary>
        internal RemoteContext(StackManagerPlugin i_plugin)
        {
            m_plugin = i_plugin;
            // Hook up schema resolver so Connection isn't needed every time we open an object.
            scs.Schema.SetMetaSchemaResolver(new scs.MetaSchemaResolver(metaSchemaResolver));
        }

        /// <summary>
        /// Returns null until a session exists. Otherwise it returns the session's editable test
        /// cast to GenericTestModel, which is null while the session has no editable test.
        /// </summary>
        internal GenericTestModel Test
        {
            get
            {
                if (m_xmlSession == null)
                    return null;
                return (GenericTestModel)m_xmlSession.editableTest; // return local test object
            }
        }

        internal valdelin.clcs.Session Session
        {
            get { return m_xmlSession; }
        }

        /// <summary>
        /// Reads the transaction context of the stored test model, so Connect, the three-argument
        /// Init or SetTest must have set that model first.
        /// </summary>
        internal valdelin.clcs.ITransactionContext Context
        {
            get { return m_genericTest._Context; }
        }

        /// <summary>
        /// True only when a session is set and that session has an editable test. SetSession alone
        /// therefore leaves this false.
        /// </summary>
        internal bool Connected
        {
            get
            {
                return m_xmlSession != null && m_xmlSession.editableTest != null;
            }
        }

        /// <summary>
        /// Initializes with existing session and test objects (usual case).
        /// </summary>
        /// <param name="i_testServer">Test server object</param>
        /// <param name="i_xmlSession">Existing session</param>
        /// <param name="i_genericTest">Existing test</param>
        internal void Init(valdelin.clcs.TestServer i_testServer, Session i_xmlSession, GenericTestModel i_genericTest)
        {
            m_xmlSession = i_xmlSession;
            m_xmlTestServer = i_testServer;
            m_genericTest = i_genericTest;
        }

        /// <summary>
        /// Initializes only TestServer.
        /// </summary>
        /// <param name="i_host">Host name of TestServer</param>
        /// <param name="i_port">Port of TestServer</param>
        internal void Init(string i_host, int i_port)
        {
            // The factory returns a transaction context for this host and port, and only its
            // TestServer is kept; the stored session and test are left unchanged.
            valdelin.clcs.ITransactionContext xc = valdelin.clcs.TransactionFactory.Factory.CreateOrGetTransactionContext(i_host, i_port);
            m_xmlTestServer = xc.TestServer;
            
        }

        /// <summary>
        /// Builds the test model from the stored test server's context and the given object id, so
        /// a test server must already be stored by Init or Connect.
        /// </summary>
        internal void SetTest(long i_id)
        {
            m_genericTest = valdelin.clcs.GenericTestModel._Create(m_xmlTestServer._Context, i_id);
        }

        internal void SetSession(long i_id)
        {
            // Also needs a stored test server; the new session replaces any earlier one.
            m_xmlSession = Session._Create(m_xmlTestServer._Context, i_id);

        }

        internal void Connect()
        {
            try
            {
                valdelin.clcs.ITransactionContext xc = valdelin.clcs.TransactionFactory.Factory.CreateOrGetTransactionContext("localhost", 5568);
                m_xmlTestServer = xc.TestServer;
                // Opens a session with fixed arguments and writes it into m_xmlSession through the
                // ref parameter.
                m_xmlTestServer.OpenSession("ZalraRix", "testuser", "PASSWORD_PLACEHOLDER", 300, ref m_xmlSession);
                valdelin.clcs.Test tempTest = null;
                m_xmlSession.CreateTest(ref tempTest);
                // The new test becomes the session's editable test, which Test and Connected read,
                // and it is also kept as the generic test model that Context uses.
                m_xmlSession.editableTest = tempTest;
                m_genericTest = (GenericTestModel)tempTest;

                // Allow other plugins to discover this context
                if (FWFactory.Dispatcher != null)
                {
                    // Three broadcasts go out in order: the host and port, then the session id,
                    // then the test id. Both ids are sent as decimal strings.
                    FWFactory.Dispatcher.Broadcast(m_plugin, ResConstants.kApiMsgSetTestServer, "localhost", 5568);
                    FWFactory.Dispatcher.Broadcast(m_plugin, ResConstants.kApiMsgSetSession, 
                        m_xmlSession._ObjectId.ToString());
                    FWFactory.Dispatcher.Broadcast(m_plugin, ResConstants.kApiMsgSetTest, 
                        m_genericTest._ObjectId.ToString());
                }                    
            }
            catch (Exception exp)
            {
                // Any failure is shown in a message box and not rethrown. Fields assigned before
                // the failure keep their values, so Connected can still be false afterwards.
                MessageBox.Show(exp.ToString());
            }

        }

        private string metaSchemaResolver(string i_type)
        {
            return ClientObjectBase._GetMetaschema(i_type);
        }
    }
}
