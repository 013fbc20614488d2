/*
 * Reads and writes application rows in Applications_MD and reads one row from TestResult, all
 * through the shared DbController taken at construction. Install first asks GetId for the name and
 * inserts a new row only when that lookup throws UnknownApplicationException or returns 0. The new
 * row's id comes from the controller's id block. The command and parameter classes for the insert
 * are chosen from the controller's DataProvider string. GetName and GetId each run a single-value
 * query and turn a null scalar into UnknownApplicationException. Each query method takes its
 * connection from the controller and opens it only if it is closed.
 */
using System;
using System.Text;
using System.Data;

namespace valdelin.ds
{
    class ApplicationTable
    {
        /// <summary>
        /// Singleton controller that supplies commands, connections, the provider name, reporter
        /// connection string and id blocks to every method here.
        /// </summary>
        DbController m_ctlr    = null;
        bool         m_disposed = false;

        public ApplicationTable()
        {
            m_ctlr = DbController.Instance();
            valdelin.ct.Services.Log.Write("persistence.Application() called", valdelin.ct.Log.eLevel.kTrace);
        }

        #region IDisposable Members
        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
            }
            m_disposed = true;
        }

        /// <summary>
        /// The finalizer runs Dispose(false), while Dispose() calls GC.SuppressFinalize so the
        /// finalizer is skipped after an explicit Dispose.
        /// </summary>
        ~ApplicationTable()
        {
            Dispose(false);
        }

        #endregion
           
        /// <summary>
        /// Returns the existing AppId for the name if one is found, otherwise inserts a row and
        /// returns the newly reserved id.
        /// </summary>
        public int Install(string i_AppName)
        {
            int install_id = 0;

            IDbConnection conn = null;
            // Only UnknownApplicationException is treated as "not found"; any other database error
            // from GetId propagates out of Install.
            try
            {
                install_id = GetId(i_AppName);
            }
            catch (UnknownApplicationException)
            {
                // Application does not exist
                install_id = 0;
            }

            // For example, if "Foo" already has AppId 7, Install("Foo") returns 7 and nothing is
            // inserted.
            if (install_id != 0)
                return install_id;


            IDbCommand    cmd       = null;
            IDataParameter param_id = null;
            IDataParameter param_name = null;

            // SqlClient binds the named markers @p0/@p1, while Odbc and OleDb use positional ?
            // markers, so there the parameters bind by the order they are added: id first, then
            // name.
            switch (m_ctlr.DataProvider)
            {
                case "xDb_SqlClient":
                    cmd   = new System.Data.SqlClient.SqlCommand();
                    cmd.CommandText = "INSERT INTO Applications_MD(AppId,Name) Values(@p0,@p1)";
                    param_id = new System.Data.SqlClient.SqlParameter("@p0", System.Data.SqlDbType.Int, 4, "AppId");
                    param_name = new System.Data.SqlClient.SqlParameter("@p1", System.Data.SqlDbType.VarChar, 50, "Name");
                    cmd.Parameters.Add(param_id);
                    cmd.Parameters.Add(param_name);
                    break;

                case "xDb_Odbc":
                    cmd   = new System.Data.Odbc.OdbcCommand();
                    cmd.CommandText = "INSERT INTO Applications_MD(AppId,Name) Values(?,?)";
                    param_id = new System.Data.Odbc.OdbcParameter("@p0", System.Data.Odbc.OdbcType.Int, 4, "AppId");
                    param_name = new System.Data.Odbc.OdbcParameter("@p1", System.Data.Odbc.OdbcType.VarChar, 50, "Name");
                    cmd.Parameters.Add(param_id);
                    cmd.Parameters.Add(param_name);
                    break;

                case "xDb_OleDb":
                    cmd = new System.Data.OleDb.OleDbCommand();
                    cmd.CommandText = "INSERT INTO Applications_MD(AppId,Name) Values(?,?)";
                    param_id = new System.Data.OleDb.OleDbParameter("@p0", System.Data.OleDb.OleDbType.Integer, 4, "AppId");
                    param_name = new System.Data.OleDb.OleDbParameter("@p1", System.Data.OleDb.OleDbType.VarChar, 50, "Name");
                    cmd.Parameters.Add(param_id);
                    cmd.Parameters.Add(param_name);
                    break;
            }

            int id = 0;
            // Reserves a block of one id; both out arguments write into the same local, so id
            // holds whichever value the call assigns last.
            m_ctlr.GetNextIdBlock(1, out id, out id);

            param_id.Value = id;
            param_name.Value = i_AppName;

            conn = m_ctlr.GetConnection(true);

            // The using block disposes the connection as soon as the insert has run.
            using (conn)
            {
                cmd.Connection = conn;
                cmd.CommandTimeout = 20;
                if (cmd.Connection.State == System.Data.ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();
            }

            // Reads the id back from the parameter value, so the result is the reserved id that
            // was inserted.
            return (int)param_id.Value;
        }

        /// <summary>
        /// Copies Name, UserName and CreatedOn of the matching TestResult row into a new TestInfo.
        /// If no row matches, the TestInfo is returned as constructed, with none of these fields
        /// set here. If several rows match, the last one read wins.
        /// </summary>
        public valdelin.ISessionPackage.TestInfo GetTestResultInfo(int i_testResultId)
        {
            IDataReader      reader   = null;
            IDbCommand    cmd      = null;
            IDbConnection conn     = null;

            ISessionPackage.TestInfo test_info = new ISessionPackage.TestInfo();

            try
            {
                cmd = m_ctlr.GetDbCommand();
                string stmt = "Select Name,UserName,CreatedOn";
                // The id is an int, so concatenating it only adds digits to the SQL text.
                stmt += " From TestResult Where TestResultId = " + i_testResultId;
                cmd.CommandText = stmt;
                conn = m_ctlr.GetConnection(true);
                cmd.Connection = conn;
                cmd.CommandTimeout = 20;
                if (cmd.Connection.State == System.Data.ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }

                using (reader)
                {
                    // CloseConnection makes closing the reader also close the connection.
                    reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        test_info.id = i_testResultId;
                        test_info.testName = reader.GetString(0);                   
                        test_info.userName = reader.GetString(1);
                        // Stored as DateTime ticks, the count of 100-nanosecond intervals since
                        // 0001-01-01.
                        test_info.dateTime = reader.GetDateTime(2).Ticks;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is written to the console and rethrown as ServerException carrying
                // the stack trace, a fixed type string and the original message.
                Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message , ex.Source, ex.TargetSite, ex.StackTrace);
                throw new valdelin.ct.ServerException(
                    ex.StackTrace, "Valdelin.DataStore.DatabaseException",
                    ex.Message);
            }
            finally 
            {
               // Closing the reader here also closes the connection, because of CloseConnection.
               if (reader != null)
               {
                   reader.Close();
                   reader.Dispose();
               }
            }

            return test_info;
        }

        public string GetReporterDsn()
        {
            return m_ctlr.ReporterConnectionString;
        }

        /// <summary>
        /// ExecuteScalar returns null when no row matches, which becomes
        /// UnknownApplicationException. A database NULL Name comes back as DBNull, and its ToString
        /// gives an empty string.
        /// </summary>
        public string GetName(int i_AppID)
        {
            string stmt  = "SELECT Name FROM Applications_MD WHERE AppId = " + i_AppID;
            object value = null;

            IDbCommand    cmd  = null;
            IDbConnection conn = null;

            cmd = m_ctlr.GetDbCommand();
            cmd.CommandText = stmt;
            cmd.CommandTimeout = 20;
            conn = m_ctlr.GetConnection(true);

            using (conn)
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }

                cmd.Connection = conn;
                value = cmd.ExecuteScalar();
            }

            if (value == null)
            {
                throw new UnknownApplicationException("Unknown Application Id '" + i_AppID + "'");
            }

            return value.ToString();
        }

        public int GetId(string i_AppName)
        {
            // Only SqlClient accepts the named marker; for other providers the single parameter
            // binds by position, and its name is not used.
            string placeholder = (m_ctlr.DataProvider == "xDb_SqlClient") ? "@p0" : "?";
            string stmt = "SELECT AppId FROM Applications_MD WHERE Name = " + placeholder;

            object value = null;

            IDbCommand    cmd  = null;
            IDbConnection conn = null;

            cmd = m_ctlr.GetDbCommand();
            cmd.CommandText = stmt;
            cmd.CommandTimeout = 20;
            IDbDataParameter param_name = cmd.CreateParameter();
            param_name.ParameterName = "@p0";
            // A null name is sent as an empty string, so GetId(null) looks for a row whose Name is
            // empty.
            param_name.Value = i_AppName ?? string.Empty;
            cmd.Parameters.Add(param_name);
            conn = m_ctlr.GetConnection(true);

            using (conn)
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }

                cmd.Connection = conn;
                value = cmd.ExecuteScalar();
            }

            if (value == null)
            {
                throw new UnknownApplicationException("Unknown Application '" + i_AppName + "'");
            }

            // Convert.ToInt32 accepts whichever numeric type the provider returns for AppId; a
            // DBNull value would throw InvalidCastException.
            return Convert.ToInt32(value);
        }
    }

    /// <summary>
    /// Thrown by GetId and GetName when no row matches; Install catches it to decide that a new row
    /// must be inserted.
    /// </summary>
    public class UnknownApplicationException : ApplicationException
    {
        public UnknownApplicationException()
        {
        }

        public UnknownApplicationException(string message)
            : base(message)
        {
        }

        public UnknownApplicationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
