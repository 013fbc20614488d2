/*
 * Stores and reads rows of a TestResult table through whichever ADO.NET provider the shared
 * DbController names, picking SqlClient, ODBC or OLE DB command and parameter classes from its
 * DataProvider string. Each instance takes an id from the controller when it is built, and Create
 * writes the new row under that id, or under a newly allocated one when it is 0. The other methods
 * read, update or delete columns of one row keyed by TestResultId, or fill a DataTable with a
 * filtered list of rows. Every command gets a 20-second timeout and opens its connection only if
 * it is closed. Disposing flushes the controller's stats queue.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace valdelin.ds
{
	/// <summary>
	/// Holds one test-result id plus a reference to the shared controller; all database access goes
	/// through that controller's connections and provider choice.
	/// </summary>
	internal class TestResultTable
		: IDisposable
	{
		/// <summary>
		/// Id reserved from the controller at construction; Create writes the row under this value
		/// unless it is 0.
		/// </summary>
		internal int m_id=0;
		/// <summary>
		/// Shared controller from DbController.Instance(); supplies the provider name, connections,
		/// commands and ids.
		/// </summary>
		private DbController m_ctlr = null;
		/// <summary>
		/// Set after the first Dispose call, so later calls skip the flush.
		/// </summary>
		private bool m_disposed = false;

		// Dispose related stuff.
		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from calling Dispose(false) after an explicit dispose has
			// already run.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the explicit path (disposing true) flushes the stats queue; the finalizer passes
		/// false, so it only marks the object disposed.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.m_disposed)
			{
				if (disposing)
				{
					this.FlushStatsQueue();
				}
			}
			// Set on both paths, so a finalizer run after an explicit Dispose does nothing.
			this.m_disposed = true;
		}

		~TestResultTable()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal for readability and maintainability.
			Dispose(false);
		}


		public TestResultTable()
		{
			// The controller is fetched before the id because GetUniqueId is called on it.
			m_ctlr = DbController.Instance();
			m_id = m_ctlr.GetUniqueId();
		}


		public void FlushStatsQueue()
		{
			// Guards against a missing controller; otherwise this forwards the flush to the
			// controller.
			if(m_ctlr != null)
				m_ctlr.FlushStatsQueue();
		}


		public int GetId()
		{
			return m_id;
		}


		/// <summary>
		/// Inserts one TestResult row and returns the id it was stored under. The XML arguments go
		/// into text columns; name and user are sized 255 and version 50.
		/// </summary>
		public int Create(int i_AppId, string i_AppVersion, string i_TestResultName, string i_UserName, string i_Xml, string i_AppXml)
		{
			// Create new TestXML record.

			IDbCommand o_cmd = null;
			IDataParameter 	o_parmTestResultId = null;
			IDataParameter 	o_parmAppId = null;
			IDataParameter 	o_parmName = null;
			IDataParameter 	o_parmUserName = null;
			IDataParameter 	o_parmAppVersion = null;
			IDataParameter 	o_parmTestXml = null;
			IDataParameter 	o_parmAppTestXml = null;

			// SqlClient binds by the named @p0..@p6 markers. ODBC and OLE DB use positional ?
			// markers, so their parameters bind in Add order. That order matches the column list,
			// and the @p names there do not affect binding.
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					o_cmd = new SqlCommand();
					o_cmd.CommandText = @"INSERT INTO TestResult(TestResultId,AppId,Name,UserName,AppVersion,TestXml,AppTestXml)
						Values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)";
					o_parmTestResultId = new SqlParameter("@p0",SqlDbType.Int, 4, "TestResultId");
					o_parmAppId = new SqlParameter("@p1",SqlDbType.Int,4, "AppId");
					o_parmName = new SqlParameter("@p2",SqlDbType.VarChar,255, "Name");
					o_parmUserName = new SqlParameter("@p3",SqlDbType.VarChar,255, "UserName");
					o_parmAppVersion = new SqlParameter("@p4",SqlDbType.VarChar,50, "AppVersion");
					o_parmTestXml = new SqlParameter("@p5",SqlDbType.Text);
					o_parmAppTestXml = new SqlParameter("@p6",SqlDbType.Text);
					o_cmd.Parameters.Add(o_parmTestResultId);
					o_cmd.Parameters.Add(o_parmAppId);
					o_cmd.Parameters.Add(o_parmName);
					o_cmd.Parameters.Add(o_parmUserName);
					o_cmd.Parameters.Add(o_parmAppVersion);
					o_cmd.Parameters.Add(o_parmTestXml);
					o_cmd.Parameters.Add(o_parmAppTestXml);
					break;

				case "xDb_Odbc":
					o_cmd = new OdbcCommand();
					o_cmd.CommandText = @"INSERT INTO TestResult(TestResultId,AppId,Name,UserName,AppVersion,TestXml,AppTestXml)
						Values(?,?,?,?,?,?,?)";
					o_parmTestResultId = new OdbcParameter("@p0", OdbcType.Int, 4, "TestResultId");
					o_parmAppId = new OdbcParameter("@p1", OdbcType.Int,4, "AppId");
					o_parmName = new OdbcParameter("@p2", OdbcType.VarChar,255, "Name");
					o_parmUserName = new OdbcParameter("@p3", OdbcType.VarChar,255, "UserName");
					o_parmAppVersion = new OdbcParameter("@p4", OdbcType.VarChar,50, "AppVersion");
					o_parmTestXml = new OdbcParameter("@p5",OdbcType.Text);
					o_parmAppTestXml = new OdbcParameter("@p6",OdbcType.Text);
					o_cmd.Parameters.Add(o_parmTestResultId);
					o_cmd.Parameters.Add(o_parmAppId);
					o_cmd.Parameters.Add(o_parmName);
					o_cmd.Parameters.Add(o_parmUserName);
					o_cmd.Parameters.Add(o_parmAppVersion);
					o_cmd.Parameters.Add(o_parmTestXml);
					o_cmd.Parameters.Add(o_parmAppTestXml);
					break;

				case "xDb_OleDb":
					o_cmd = new OleDbCommand();
					o_cmd.CommandText = @"INSERT INTO TestResult(TestResultId,AppId,Name,UserName,AppVersion,TestXml,AppTestXml)
						Values(?,?,?,?,?,?,?)";
					o_parmTestResultId = new OleDbParameter("@p0", OleDbType.Integer, 4, "TestResultId");
					o_parmAppId = new OleDbParameter("@p1", OleDbType.Integer,4, "AppId");
					o_parmName = new OleDbParameter("@p2", OleDbType.VarChar,255, "Name");
					o_parmUserName = new OleDbParameter("@p3", OleDbType.VarChar,255, "UserName");
					o_parmAppVersion = new OleDbParameter("@p4", OleDbType.VarChar,50, "AppVersion");
					o_parmTestXml = new OleDbParameter("@p5",OleDbType.LongVarChar);
					o_parmAppTestXml = new OleDbParameter("@p6",OleDbType.LongVarChar);
					o_cmd.Parameters.Add(o_parmTestResultId);
					o_cmd.Parameters.Add(o_parmAppId);
					o_cmd.Parameters.Add(o_parmName);
					o_cmd.Parameters.Add(o_parmUserName);
					o_cmd.Parameters.Add(o_parmAppVersion);
					o_cmd.Parameters.Add(o_parmTestXml);
					o_cmd.Parameters.Add(o_parmAppTestXml);
					break;
			}

			// With m_id 0 a block of one id is requested from the controller. Both out arguments
			// are the same variable, so Id keeps whichever value the controller writes last. Any
			// other m_id, say 42, is used directly.
			int Id;
			if (m_id == 0)
				m_ctlr.GetNextIdBlock(1, out Id, out Id);
			else
				Id = m_id;

			o_parmTestResultId.Value = Id;
			o_parmAppId.Value = i_AppId;
			o_parmName.Value = i_TestResultName;
			o_parmUserName.Value = i_UserName;
			o_parmAppVersion.Value = i_AppVersion;
			o_parmTestXml.Value = i_Xml;
			o_parmAppTestXml.Value = i_AppXml;

			o_cmd.Connection = m_ctlr.GetConnection(false);
			o_cmd.CommandTimeout = 20;
			
			if(o_cmd.Connection.State == ConnectionState.Closed)
				o_cmd.Connection.Open();

			o_cmd.ExecuteNonQuery();
			// Reads the id back from the parameter and unboxes it; it equals the Id assigned
			// above.
			return (int)o_parmTestResultId.Value;
		}


		/// <summary>
		/// Deletes the row with the given id and returns the affected-row count from
		/// ExecuteNonQuery, for example 1 when the row existed and 0 when it did not.
		/// </summary>
		public int Delete(int i_Id)
		{
			int ret;

			IDbCommand o_cmd = null;
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					o_cmd = new SqlCommand();
					break;

				case "xDb_Odbc":
					o_cmd = new OdbcCommand();
					break;

				case "xDb_OleDb":
					o_cmd = new OleDbCommand();
					break;
			}

			o_cmd.CommandText =  "DELETE FROM TestResult WHERE TestResultId=" + i_Id;
		
			// Get a pooled connection
			o_cmd.Connection = m_ctlr.GetConnection(false);
			o_cmd.CommandTimeout = 20;
			if(o_cmd.Connection.State == ConnectionState.Closed)
				o_cmd.Connection.Open();

			ret = o_cmd.ExecuteNonQuery();

			return ret;
		}


		/// <summary>
		/// Reads one row's name, user and AppId, and the two XML columns unless i_loadProxy is
		/// true. The outputs start as empty strings and 0, so a missing row returns those defaults
		/// without an error.
		/// </summary>
		public void GetById(int i_Id, bool i_loadProxy, out string o_TestName, out string o_UserName, out string o_Xml, out string o_AppXml, out int o_AppId)
		{
			IDataReader dataReader = null;
			IDbCommand o_cmd = null;

			// Out parameters must be assigned before any path returns, including the throw from
			// the catch.
			o_TestName = "";o_UserName="";o_AppId=0;
			o_Xml="";o_AppXml = "";
			try
			{
				switch(m_ctlr.DataProvider)
				{
					case "xDb_SqlClient":
						o_cmd = new SqlCommand();
						break;

					case "xDb_Odbc":
						o_cmd = new OdbcCommand();
						break;

					case "xDb_OleDb":
						o_cmd = new OleDbCommand();
						break;
				}

				string str = "Select Name,UserName,AppId";
				// A proxy load leaves out the two XML columns, so indexes 3 and 4 are read only in
				// the matching branch below.
				if(!i_loadProxy)
					str += ",TestXML,AppTestXML";
				str += " From TestResult Where TestResultId = " + i_Id;
				o_cmd.CommandText = str;
			
				// Get a pooled connection
				o_cmd.Connection = m_ctlr.GetConnection(/*readOnly*/true);
				o_cmd.CommandTimeout = 20;
				if(o_cmd.Connection.State == ConnectionState.Closed)
					o_cmd.Connection.Open();

				// Get the testResults
				dataReader = o_cmd.ExecuteReader(CommandBehavior.CloseConnection);

				// If several rows matched, each overwrites the outputs, so the last row read wins.
				while (dataReader.Read())
				{
					o_TestName = dataReader.GetString(0);
					o_UserName = dataReader.GetString(1);
					o_AppId = dataReader.GetInt32(2);

					if(!i_loadProxy)
					{
						o_Xml = dataReader.GetString(3);
						o_AppXml = dataReader.GetString(4);
					}
				}
			}
			catch(Exception e)
			{
				// Every failure is logged to the console and rethrown as a ServerException
				// carrying the original stack trace and message.
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new ct.ServerException(e.StackTrace,"Valdelin.DataStore.DatabaseException", e.Message);
			}
			finally
			{
				if(dataReader != null)
				{
					// The reader was opened with CommandBehavior.CloseConnection, so closing it
					// also closes the pooled connection.
					dataReader.Close();
					dataReader.Dispose();
				}
			}
		}


		/// <summary>
		/// Returns the IsArchived value as an int. A NULL column gives 0, and any database error is
		/// rethrown as a ServerException.
		/// </summary>
		public int GetIsArchivedSetting(int i_TestResultId)
		{
			int isArchived = -1;		// Start Out in Error Mode, we'll get here if Connection is OK, but Test Result doesnt exist
			IDbConnection connection = null;
			IDbCommand command = null;
			try
			{
				ct.Services.Log.Write("ds.TestResult.GetIsArchivedSetting()", ct.Log.eLevel.kTrace);

				connection = m_ctlr.GetConnection(false);
				command = m_ctlr.GetDbCommand();
				command.CommandText = "SELECT IsArchived FROM TestResult WHERE TestResultId="+i_TestResultId.ToString();
				command.Connection = connection;
				command.CommandTimeout = 20;
				if(command.Connection.State == ConnectionState.Closed)
					command.Connection.Open();

				object isArchivedobj = command.ExecuteScalar();

				// When no row matches, ExecuteScalar yields null rather than DBNull, so this
				// branch runs and Convert.ToInt32(null) returns 0.
				if( isArchivedobj != System.DBNull.Value )
					isArchived = Convert.ToInt32(isArchivedobj);
				else
					isArchived = 0;			// No Db stored, default to 0 (Not Archived)
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new ct.ServerException(e.StackTrace,"Valdelin.DataStore.DatabaseException", e.Message);
			}
			return(isArchived);
		}



		/// <summary>
		/// Looks up the AppId for a test result, using the connection overload that takes the id.
		/// The connection is closed and disposed in finally.
		/// </summary>
		public int GetAppId( int i_TestResultId )
		{
			int o_AppId=0;
			IDbConnection connection = null;
			try
			{
				connection = m_ctlr.GetConnection(i_TestResultId);
				IDbCommand o_cmd = m_ctlr.GetDbCommand();
				o_cmd.CommandText = "SELECT AppId FROM TestResult WHERE TestResultId="+i_TestResultId.ToString();
				o_cmd.Connection = connection;
				o_cmd.CommandTimeout = 20;
				if(o_cmd.Connection.State == ConnectionState.Closed)
					o_cmd.Connection.Open();

				// Convert.ToInt32 turns a null result (no matching row) into 0.
				o_AppId = Convert.ToInt32(o_cmd.ExecuteScalar());
			}

			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new ct.ServerException(e.StackTrace,"Valdelin.DataStore.DatabaseException", e.Message);
			}
			finally
			{
				if(connection!=null)
				{
					connection.Close();
					connection.Dispose();
				}
			}
			return o_AppId;	
		}

		/// <summary>
		/// Returns the ReporterXmd column as a string; a NULL column gives an empty string, because
		/// DBNull converts to an empty string.
		/// </summary>
		public string GetReporterXmd(int i_TestResultId)
		{
			string reporterXmd="";
			IDbConnection connection = null;
			try
			{
				connection = m_ctlr.GetConnection(i_TestResultId);
				IDbCommand o_cmd = m_ctlr.GetDbCommand();
				o_cmd.CommandText = "SELECT ReporterXmd FROM TestResult WHERE TestResultId="+i_TestResultId.ToString();
				o_cmd.Connection = connection;
				o_cmd.CommandTimeout = 20;
				if(o_cmd.Connection.State == ConnectionState.Closed)
					o_cmd.Connection.Open();

				// If no row matches, ExecuteScalar returns null and calling ToString on it throws,
				// which the catch turns into a ServerException.
				reporterXmd = o_cmd.ExecuteScalar().ToString();
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new ct.ServerException(e.StackTrace,"Valdelin.DataStore.DatabaseException", e.Message);
			}
			finally
			{
				if(connection!=null)
				{
					connection.Close();
					connection.Dispose();
				}
			}
			return reporterXmd;	
		}


		/// <summary>
		/// Overwrites ReporterXmd for one row and returns the affected-row count.
		/// </summary>
		public int SetReporterXmd(int i_Id, string i_Xml)
		{
			int ret;
			IDbCommand o_cmd = null;
			IDataParameter o_parm = null;
			IDataParameter o_parmTestResultId = null;
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					o_cmd = new SqlCommand();
					o_cmd.CommandText = "UPDATE TestResult SET ReporterXmd=@p4 WHERE TestResultId=@p1";
					o_parmTestResultId = new SqlParameter("@p1",SqlDbType.Int, 4, "TestResultId");
					o_parm = new SqlParameter("@p4",SqlDbType.Text);
					// Named SqlClient markers let the id parameter be added first.
					o_cmd.Parameters.Add(o_parmTestResultId);
					o_cmd.Parameters.Add(o_parm);
					break;

				case "xDb_Odbc":
					o_cmd = new OdbcCommand();
					o_cmd.CommandText = "UPDATE TestResult SET ReporterXmd=? WHERE TestResultId=?";
					o_parm = new OdbcParameter("@p4",OdbcType.Text);
					o_parmTestResultId = new OdbcParameter("@p1", OdbcType.Int, 4, "TestResultId");
					// Positional providers add the XML value first because its ? comes before the
					// id's ? in the SQL text.
					o_cmd.Parameters.Add(o_parm);
					o_cmd.Parameters.Add(o_parmTestResultId);
					break;

				case "xDb_OleDb":
					o_cmd = new OleDbCommand();
					o_cmd.CommandText = "UPDATE TestResult SET ReporterXmd=? WHERE TestResultId=?";
					o_parm = new OleDbParameter("@p4",OleDbType.LongVarChar);
					o_parmTestResultId = new OleDbParameter("@p1", OleDbType.Integer, 4, "TestResultId");
					o_cmd.Parameters.Add(o_parm);
					o_cmd.Parameters.Add(o_parmTestResultId);
					break;
			}

			o_parmTestResultId.Value = i_Id;
			o_parm.Value = i_Xml;
		
			// Get a pooled connection
			o_cmd.Connection = m_ctlr.GetConnection(false);
			o_cmd.CommandTimeout = 20;
			if(o_cmd.Connection.State == ConnectionState.Closed)
				o_cmd.Connection.Open();

			ret = o_cmd.ExecuteNonQuery();

			return	ret;
		}


		/// <summary>
		/// Selects which XML column GetSpecifiedXml and SetSpecifiedXml target: kXml maps to
		/// TestXML, kAppXml to AppTestXML.
		/// </summary>
		public enum XmlCfgType
		{
			kXml,
			kAppXml
		}

		public string GetXML(int i_Id)
		{
			return GetSpecifiedXml(i_Id, XmlCfgType.kXml);
		}


		public string GetAppXML(int i_Id)
		{
			return GetSpecifiedXml(i_Id, XmlCfgType.kAppXml);
		}


		/// <summary>
		/// Reads one XML column for a row, with the column chosen from the enum. As in
		/// GetReporterXmd, NULL becomes an empty string and a missing row ends in a
		/// ServerException.
		/// </summary>
		private string GetSpecifiedXml(int i_TestResultId, XmlCfgType i_cfgType)
		{
			string xml = "";
			IDbCommand o_cmd = null;
			IDbConnection o_cnn = null;

			o_cmd = m_ctlr.GetDbCommand();
			try
			{
				string xmlColName="";
				switch(i_cfgType)
				{
					case XmlCfgType.kXml:
						xmlColName ="TestXML";
						break;
					case XmlCfgType.kAppXml:
						xmlColName="AppTestXML";
						break;
				}
				// Only the column name from the fixed mapping above is placed in the SQL text; the
				// id is an int.
				o_cmd.CommandText = "SELECT " + xmlColName + " FROM TestResult WHERE TestResultId=" + i_TestResultId;

				// Get a pooled connection
				o_cnn = m_ctlr.GetConnection(i_TestResultId);
				o_cmd.Connection = o_cnn;
				o_cmd.CommandTimeout = 20;
				if(o_cmd.Connection.State == ConnectionState.Closed)
				o_cmd.Connection.Open();

				// Get the testResults
				xml = o_cmd.ExecuteScalar().ToString();
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new ct.ServerException(e.StackTrace,"Valdelin.DataStore.DatabaseException", e.Message);
			}
			finally
			{
				if(o_cnn!=null)
				{
					o_cnn.Close();
					o_cnn.Dispose();
				}
			}
			return xml;
		}


		/// <summary>
		/// Writes one XML column for a row and returns the affected-row count. Parameter order
		/// follows the same rule as SetReporterXmd: named for SqlClient, and in ? order for ODBC
		/// and OLE DB.
		/// </summary>
		private int SetSpecifiedXml(int i_Id, XmlCfgType i_cfgType, string i_Xml)
		{
			int ret;
			IDbCommand o_cmd = null;
			IDataParameter o_parm = null;
			IDataParameter o_parmTestResultId = null;
			string colName="";
			switch(i_cfgType)
			{
				case XmlCfgType.kXml:
					colName ="TestXML";
					break;
				case XmlCfgType.kAppXml:
					colName="AppTestXML";
					break;
			}
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					o_cmd = new SqlCommand();
					o_cmd.CommandText = "UPDATE TestResult SET " + colName + "=@p4 WHERE TestResultId=@p1";
					o_parmTestResultId = new SqlParameter("@p1",SqlDbType.Int, 4, "TestResultId");
					o_parm = new SqlParameter("@p4",SqlDbType.Text);
					o_cmd.Parameters.Add(o_parmTestResultId);
					o_cmd.Parameters.Add(o_parm);
					break;

				case "xDb_Odbc":
					o_cmd = new OdbcCommand();
					o_cmd.CommandText = "UPDATE TestResult SET " + colName + "=? WHERE TestResultId=?";
					o_parm = new OdbcParameter("@p4",OdbcType.Text);
					o_parmTestResultId = new OdbcParameter("@p1", OdbcType.Int, 4, "TestResultId");
					o_cmd.Parameters.Add(o_parm);
					o_cmd.Parameters.Add(o_parmTestResultId);
					break;

				case "xDb_OleDb":
					o_cmd = new OleDbCommand();
					o_cmd.CommandText = "UPDATE TestResult SET " + colName + "=? WHERE TestResultId=?";
					o_parm = new OleDbParameter("@p4",OleDbType.LongVarChar);
					o_parmTestResultId = new OleDbParameter("@p1", OleDbType.Integer, 4, "TestResultId");
					o_cmd.Parameters.Add(o_parm);
					o_cmd.Parameters.Add(o_parmTestResultId);
					break;
			}

			o_parmTestResultId.Value = i_Id;
			o_parm.Value = i_Xml;
		
			// Get a pooled connection
			o_cmd.Connection = m_ctlr.GetConnection(false);
			o_cmd.CommandTimeout = 20;
			if(o_cmd.Connection.State == ConnectionState.Closed)
				o_cmd.Connection.Open();

			ret = o_cmd.ExecuteNonQuery();

			return	ret;
		}


		/// <summary>
		/// Discards the affected-row count, so callers cannot tell whether a row was updated.
		/// </summary>
		public void SetXML(int i_Id, string i_xml)
		{
			SetSpecifiedXml(i_Id, XmlCfgType.kXml, i_xml );
		}

		public void SetAppXML(int Id, string i_xml)
		{
			SetSpecifiedXml(Id, XmlCfgType.kAppXml, i_xml );
		}


		/// <summary>
		/// Returns TestResultId, Name, UserName and CreatedOn for one AppId within a CreatedOn
		/// range. Name and user filters are optional substring matches. Both strings must be
		/// non-null, because their Length is read; an empty string skips that filter.
		/// </summary>
		public DataTable GetList( int i_AppId, string i_TestName, string i_UserName, DateTime i_dateTimeBegin, DateTime i_dateTimeEnd)
		{
			DataTable o_dt = new DataTable();
			DbDataAdapter o_da = null;
			IDbConnection o_cnn = null;
			// Only SqlClient uses named markers; the other providers get ? and rely on the order
			// in which parameters are added.
			bool namedParams = (m_ctlr.DataProvider == "xDb_SqlClient");
			
	 		string m_strSql = "SELECT TestResultId,Name,UserName,CreatedOn FROM TestResult WHERE AppId="+i_AppId;
			if(i_TestName.Length>0)
				m_strSql += " AND Name LIKE " + (namedParams ? "@pName" : "?");
	 		if(i_UserName.Length>0)
				m_strSql += " AND UserName LIKE " + (namedParams ? "@pUserName" : "?");
			// The dates are put into the SQL as DateTime.ToString text inside quotes, so their
			// format follows the current culture.
			m_strSql += " AND CreatedOn >= '" + i_dateTimeBegin + "'";
			m_strSql += " AND CreatedOn <= '" + i_dateTimeEnd + "'";

			// Get a pooled connection
			o_cnn = m_ctlr.GetConnection(false);

			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					o_da = new SqlDataAdapter(m_strSql, (SqlConnection)o_cnn);
					break;

				case "xDb_OleDb":
					o_da = new OleDbDataAdapter(m_strSql, (OleDbConnection)o_cnn);
					break;

				case "xDb_Odbc":
					o_da = new OdbcDataAdapter(m_strSql, (OdbcConnection)o_cnn);
					break;
			}

			// Parameters are added in the same order as their markers appear, name before user,
			// which keeps positional binding correct. For example, i_TestName "abc" becomes the
			// value "%abc%".
			IDbCommand o_selectCmd = ((IDbDataAdapter)o_da).SelectCommand;
			if(i_TestName.Length>0)
				AddParameter(o_selectCmd, "@pName", "%" + i_TestName + "%");
			if(i_UserName.Length>0)
				AddParameter(o_selectCmd, "@pUserName", "%" + i_UserName + "%");

			// Passthrough keeps the source column names, and AddWithKey also loads primary-key
			// information into the DataTable schema.
			o_da.MissingMappingAction = MissingMappingAction.Passthrough;
			o_da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

			// Get the testResults
			o_da.Fill(o_dt);

			return o_dt;
		}

		/// <summary>
		/// CreateParameter makes a provider-specific parameter, so one helper serves all three
		/// providers; the name only matters for SqlClient's named markers.
		/// </summary>
		private static void AddParameter(IDbCommand i_cmd, string i_name, object i_value)
		{
			IDataParameter o_parm = i_cmd.CreateParameter();
			o_parm.ParameterName = i_name;
			o_parm.Value = i_value;
			i_cmd.Parameters.Add(o_parm);
		}
	}
}
