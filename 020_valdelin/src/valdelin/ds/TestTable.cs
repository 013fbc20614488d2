/*
 * Reads and writes rows of the Test table by TestId through SqlClient, ODBC or OLE DB, switching
 * on the provider name held by a DbController. Each public method builds a provider-specific
 * command, binds its values, takes a connection from the controller, opens it if closed and runs
 * the command. Create takes each new TestId from the controller's GetNextIdBlock rather than from
 * the database. GetList returns a DataTable filtered by AppId, optional substring matches and a
 * date range.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;


namespace valdelin.ds
{
	/// <summary>
	/// This handles all of the processing for a specific record 
	/// in the TestTable DB table.
	/// </summary>
	internal class TestTable : IDisposable
	{
		/// <summary>
		/// Explicit disposal path; the finalizer below takes the same route with disposing false.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// tell the garbage collector not to worry about it.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Sets m_disposed once cleanup has run, so a repeated call finds the flag set and skips
		/// the disposing branch.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!this.m_disposed)
				if(disposing){}
			m_disposed = true;
		}
		~TestTable() 
		{
			Dispose(false);
		}
		public TestTable()
		{
			// The controller fetched here supplies the provider name and the connection for every
			// query the class runs.
			m_ctlr = DbController.Instance();
		}

		/// <summary>
		/// Set only by the constructor.
		/// </summary>
		DbController m_ctlr = null;
		private bool m_disposed = false;
	

		// Create an UPDATE command and add parameters to the command.
		public int Save( int i_Id, string i_TestName, string i_UserName, string i_Xml, string i_AppXml )
		{
			// Updates the four data columns of the row whose TestId equals i_Id and returns the
			// affected row count, 0 when no such row exists. The provider name picks the command
			// class and the placeholder style.
			int result;
			IDbCommand cmd = null;
			IDataParameter id = null;
			IDataParameter name = null;
			IDataParameter user = null;
			IDataParameter xml = null;
			IDataParameter appxml = null;
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=@p2,UserName=@p3,TestXml=@p4,AppTestXml=@p5 
                        WHERE TestId=@p1";
					id = new SqlParameter( "@p1", System.Data.SqlDbType.Int, 4,"TestId" );
					name = new SqlParameter( "@p2", System.Data.SqlDbType.VarChar, 255, "Name" );
					user = new SqlParameter( "@p3", System.Data.SqlDbType.VarChar, 255, "UserName" );
					xml = new SqlParameter( "@p4", System.Data.SqlDbType.Text);
					appxml = new SqlParameter( "@p5", System.Data.SqlDbType.Text);
					cmd.Parameters.Add( id );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=?,UserName=?,TestXml=?,AppTestXml=? 
                        WHERE TestId=?";
					// ODBC binds ? markers by position, not by name, so parameters are added in
					// SQL order with the TestId last, even though it is named @p1.
					name = new OdbcParameter( "@p2", OdbcType.VarChar, 255, "Name" );
					user = new OdbcParameter( "@p3", OdbcType.VarChar, 255, "UserName" );
					xml = new OdbcParameter( "@p4", OdbcType.Text );
					appxml = new OdbcParameter( "@p5", OdbcType.Text );
					id = new OdbcParameter( "@p1", OdbcType.Int, 4, "TestId" );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					cmd.Parameters.Add( id );
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=?,UserName=?,TestXml=?,AppTestXml=? 
                        WHERE TestId=?";
					name = new OleDbParameter( "@p2", OleDbType.VarChar, 255, "Name" );
					user = new OleDbParameter( "@p3", OleDbType.VarChar, 255, "UserName" );
					// LongVarChar plays the role that Text has for the other providers; binding is
					// positional here as well, with the id added last.
					xml = new OleDbParameter( "@p4", OleDbType.LongVarChar);
					appxml = new OleDbParameter( "@p5", OleDbType.LongVarChar);
					id = new OleDbParameter( "@p1", OleDbType.Integer, 4, "TestId" );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					cmd.Parameters.Add( id );
					break;
			}
			// make the target record info for this update
			id.Value = i_Id;
			// The rest of the fields are 'sendables'
			name.Value = i_TestName;
			user.Value = i_UserName;
			xml.Value = i_Xml;
			appxml.Value = i_AppXml;
			// check the connection state and open if necessary
			cmd.Connection = m_ctlr.GetConnection(false);
			// The timeout is in seconds. The connection is opened only if it is closed and is left
			// open after the command runs.
			cmd.CommandTimeout = 20;
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			result = cmd.ExecuteNonQuery();
			return result;
		}

		// Create an INSERT command and add parameters to the command.
		public int Create(int i_AppId,string i_TestName, string i_UserName, string i_Xml, string i_AppXml )
		{
			// Inserts a new row and returns its TestId. The id is not generated by the database:
			// it comes from the controller's GetNextIdBlock, asked for a block of one, before the
			// values are bound.
			IDbCommand cmd = null;
			IDataParameter id = null;
			IDataParameter appId = null;
			IDataParameter name = null;
			IDataParameter user = null;
			IDataParameter xml = null;
			IDataParameter appxml = null;
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = 
						@"INSERT INTO Test(TestId,AppId,Name,UserName,TestXml,AppTestXml) 
                        Values(@p0,@p1,@p2,@p3,@p4,@p5)";
					id = new SqlParameter( "@p0", System.Data.SqlDbType.Int, 4, "TestId" );
					appId = new SqlParameter( "@p1", System.Data.SqlDbType.Int, 4, "AppId" );
					name = new SqlParameter( "@p2", System.Data.SqlDbType.VarChar, 255, "Name" );
					user = new SqlParameter( "@p3", System.Data.SqlDbType.VarChar, 255, "UserName" );
					xml = new SqlParameter( "@p4", System.Data.SqlDbType.Text);
					appxml = new SqlParameter( "@p5", System.Data.SqlDbType.Text);
					cmd.Parameters.Add( id );
					cmd.Parameters.Add( appId );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = 
						@"INSERT INTO Test(TestId,AppId,Name,UserName,TestXml,AppTestXml) 
                        Values(?,?,?,?,?,?)";
					id = new OdbcParameter( "@p0", OdbcType.Int, 4, "TestId" );
					appId = new OdbcParameter( "@p1", OdbcType.Int, 4, "AppId" );
					name = new OdbcParameter( "@p2", OdbcType.VarChar, 255, "Name" );
					user = new OdbcParameter( "@p3", OdbcType.VarChar, 255, "UserName" );
					xml = new OdbcParameter( "@p4", OdbcType.Text );
					appxml = new OdbcParameter( "@p5", OdbcType.Text );
					// Here the TestId leads the column list, so the positional providers add
					// parameters in the same order as SqlClient.
					cmd.Parameters.Add( id );
					cmd.Parameters.Add( appId );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = 
						@"INSERT INTO Test(TestId,AppId,Name,UserName,TestXml,AppTestXml) 
                        Values(?,?,?,?,?,?)";
					id = new OleDbParameter( "@p0", OleDbType.Integer, 4, "TestId" );
					appId = new OleDbParameter( "@p1", OleDbType.Integer, 4, "AppId" );
					name = new OleDbParameter( "@p2", OleDbType.VarChar, 255, "Name" );
					user = new OleDbParameter( "@p3", OleDbType.VarChar, 255, "UserName" );
					xml =  new OleDbParameter( "@p4", OleDbType.LongVarChar);
					appxml = new OleDbParameter( "@p5", OleDbType.LongVarChar);
					cmd.Parameters.Add( id );
					cmd.Parameters.Add( appId );
					cmd.Parameters.Add( name );
					cmd.Parameters.Add( user );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( appxml );
					break;
			}
			// The id is reserved before the INSERT runs, so it is known even though
			// ExecuteNonQuery's row count is discarded below.
			int nextId;
			m_ctlr.GetNextIdBlock( 1,out nextId, out nextId );
			id.Value = nextId;
			// set the fields in the record
			appId.Value = i_AppId;
			name.Value = i_TestName;
			user.Value = i_UserName;
			xml.Value = i_Xml;
			appxml.Value = i_AppXml;
			// check the connection state and open if necessary
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			cmd.ExecuteNonQuery();
			// Reads the id back from the parameter; the unbox to int works because an int was
			// stored there before the insert.
			return (int)id.Value;
		}

		// Create a delete command and add parameters.
		public int Delete(int i_Id)
		{
			// Deletes by TestId, with the id written into the SQL text as digits, so no parameters
			// are bound for any provider. Returns the number of rows deleted, 0 when the id is
			// absent.
			int result;
			IDbCommand cmd = null;
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					break;
			}
			cmd.CommandText = "DELETE FROM Test WHERE TestId=" + i_Id;
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;
			// check the connection state and open if necessary
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			result = cmd.ExecuteNonQuery();
			return result;
		}

		// Loads the selected Test from the Db 
		public void GetById(int i_Id, bool i_loadProxy, out string o_TestName, out string o_UserName, out string o_Xml, out string o_AppXml, out int o_AppId)
		{
			// Fills the out values from the row with TestId i_Id. All outs are first set to empty
			// strings and 0, so a missing row leaves those defaults in place.
			IDataReader r = null;
			IDbCommand cmd = null;
			o_TestName = "";
			o_UserName = "";
			o_AppId = 0;
			o_Xml = "";
			o_AppXml = "";
			try
			{
				switch ( m_ctlr.DataProvider )
				{
					case "xDb_SqlClient":
						cmd = new SqlCommand();
						break;
					case "xDb_Odbc":
						cmd = new OdbcCommand();
						break;
					case "xDb_OleDb":
						cmd = new OleDbCommand();
						break;
				}
				// With i_loadProxy true only three columns are selected, so reader indexes 3 and 4
				// are read only when it is false.
				string sql = "Select Name,UserName,AppId";
				// the proxy does not want to load the Xml data (inefficient)
				if(!i_loadProxy)
					sql += ",TestXML,AppTestXML";
				sql += " From Test Where TestId = " + i_Id;
				cmd.CommandText = sql;
				// check the connection state and open if necessary
				cmd.Connection = m_ctlr.GetConnection(true);
				cmd.CommandTimeout = 20;
				if(cmd.Connection.State == ConnectionState.Closed)
					cmd.Connection.Open();
				// CloseConnection makes the reader close in the finally block close the connection
				// too.
				r = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// If several rows match, each overwrites the outs and the last one read wins.
				while(r.Read())
				{
					o_TestName = r.GetString(0);
					o_UserName = r.GetString(1);
					o_AppId = r.GetInt32(2);
					if(!i_loadProxy)
					{
						o_Xml = r.GetString(3);
						o_AppXml = r.GetString(4);
					}
				}
			}
			// if the procedure fails throw a DataStore exception
			catch ( Exception e )
			{
				// Any failure, including a DBNull column that GetString cannot read, is logged to
				// the console and rethrown as a ServerException carrying the stack trace, a
				// category name and the message. Only GetById wraps errors this way; the other
				// methods let provider exceptions through.
				Console.WriteLine("{0}\n{1}.{2}\n{3}", e.Message, e.Source, e.TargetSite, e.StackTrace);
				throw new valdelin.ct.ServerException(e.StackTrace,
					new object[] { "Valdelin.DataStore.DatabaseException", e.Message } );
			}
			finally
			{
				// r stays null if the failure happened before ExecuteReader returned.
				if(r != null)
				{
					r.Close();
					r.Dispose();
				}
			}
		}

		// Create an UPDATE command and add parameters to the command.
		public int SetName( int i_Id, string i_Name )
		{
			// Updates only the Name column of one row and returns the affected row count. Each
			// provider case binds its own values inside the case; for the positional providers the
			// name is added before the id to match the ? order.
			int result;
			IDbCommand cmd = null;
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=@p4 WHERE TestId=@p1";
					SqlParameter wid = new SqlParameter( "@p1", System.Data.SqlDbType.Int, 4,"TestId" );
					SqlParameter wname = new SqlParameter( "@p4", System.Data.SqlDbType.VarChar, 255, "Name" );
					cmd.Parameters.Add( wid );
					cmd.Parameters.Add( wname );
					// make the target record info for this update
					wid.Value = i_Id;
					wname.Value = i_Name;
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=? WHERE TestId=?";
					OdbcParameter oname = new OdbcParameter( "@p4", OdbcType.VarChar, 255, "Name" );
					OdbcParameter oid = new OdbcParameter( "@p1", OdbcType.Int, 4, "TestId" );
					cmd.Parameters.Add( oname );
					cmd.Parameters.Add( oid );
					// make the target record info for this update
					oid.Value = i_Id;
					oname.Value = i_Name;
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = 
						@"UPDATE Test SET Name=? WHERE TestId=?";
					OleDbParameter dname = new OleDbParameter( "@p4", OleDbType.VarChar, 255, "Name" );
					OleDbParameter did = new OleDbParameter( "@p1", OleDbType.Integer, 4, "TestId" );
					cmd.Parameters.Add( dname );
					cmd.Parameters.Add( did );
					// make the target record info for this update
					did.Value = i_Id;
					dname.Value = i_Name;
					break;
			}
			// check the connection state and open if necessary
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			result = cmd.ExecuteNonQuery();
			return result;
		}

		/// <summary>
		/// Selects which of the two XML columns GetSpecifiedXml and SetSpecifiedXml work on: kXml
		/// maps to TestXML and kAppXml to AppTestXML.
		/// </summary>
		public enum XmlCfgType
		{
			kXml,
			kAppXml
		}

		/// <summary>
		/// Reads one XML column of one row as a string; the column name comes from the enum switch
		/// and the id is written into the SQL text.
		/// </summary>
		private string GetSpecifiedXml( int i_TestId, XmlCfgType i_cfgType)
		{
			string s = "";
			IDbCommand cmd = null;

			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					break;
			}

			string field = "";
			switch(i_cfgType)
			{
				case XmlCfgType.kXml:
					field = "TestXML";
					break;
				case XmlCfgType.kAppXml:
					field = "AppTestXML";
					break;
			}
			cmd.CommandText = 
				@"SELECT " +
				field +
				@" FROM Test WHERE TestId=" + i_TestId;
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;
			// check the connection state and open if necessary
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches. Null and a DBNull value both become an empty string through Convert.
			s = Convert.ToString(cmd.ExecuteScalar());
			return s;
		}
		/// <summary>
		/// Writes one XML column of one row and returns the affected row count. The column name is
		/// spliced into the SQL from the fixed enum mapping, while the value is bound as a
		/// parameter, added before the id for the positional providers.
		/// </summary>
		private int SetSpecifiedXml( int i_Id, XmlCfgType i_cfgType, string i_Xml )
		{
			int result;
			IDbCommand cmd = null;
			IDataParameter id = null;
			IDataParameter xml = null;

			string field = "";
			switch(i_cfgType)
			{
				case XmlCfgType.kXml:
					field = "TestXML";
					break;
				case XmlCfgType.kAppXml:
					field = "AppTestXML";
					break;
			}
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = 
						@"UPDATE Test SET " + field + @"=@p4 WHERE TestId=@p1";
					id = new SqlParameter( "@p1", System.Data.SqlDbType.Int, 4,"TestId" );
					xml = new SqlParameter( "@p4", System.Data.SqlDbType.Text);
					cmd.Parameters.Add( id );
					cmd.Parameters.Add( xml );
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = 
						@"UPDATE Test SET " + field + @"=? WHERE TestId=?";
					xml = new OdbcParameter( "@p4", OdbcType.Text );
					id = new OdbcParameter( "@p1", OdbcType.Int, 4, "TestId" );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( id );
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = 
						@"UPDATE Test SET " + field + @"=? WHERE TestId=?";
					xml = new OleDbParameter( "@p4", OleDbType.LongVarChar);
					id = new OleDbParameter( "@p1", OleDbType.Integer, 4, "TestId" );
					cmd.Parameters.Add( xml );
					cmd.Parameters.Add( id );
					break;
			}
			// make the target ID
			id.Value = i_Id;
			xml.Value = i_Xml;
			// check the connection state and open if necessary
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;
			if(cmd.Connection.State == ConnectionState.Closed)
				cmd.Connection.Open();
			result = cmd.ExecuteNonQuery();
	
			return result;
		}
		/// <summary>
		/// These four wrappers only pick the column; the two setters discard the row count, so a
		/// missing id goes unreported to their callers.
		/// </summary>
		public string GetXML(int i_Id)
		{
			return GetSpecifiedXml(i_Id, XmlCfgType.kXml);
		}
		public string GetAppXML(int Id)
		{
			return GetSpecifiedXml( Id, XmlCfgType.kAppXml );
		}
		public void SetXML( int i_Id, string i_xml )
		{
			SetSpecifiedXml(i_Id,XmlCfgType.kXml, i_xml);
		}
		public void SetAppXML( int Id, string i_xml )
		{
			SetSpecifiedXml( Id, XmlCfgType.kAppXml, i_xml );
		}

		// loads and returns an item list filtered by userName, TestName or both
		public DataTable GetList(int i_AppId, string i_TestName, string i_UserName, DateTime i_dateTimeBegin, DateTime i_dateTimeEnd)
		{
			// Returns TestId, Name, UserName and CreatedOn for one AppId, optionally narrowed by
			// substring matches on name and user, between two dates inclusive.
			DataTable result = new DataTable();
			DbDataAdapter adapter = null;
			IDbConnection connection = null;
			// SqlClient takes named placeholders and the other two providers take positional ?;
			// this flag picks the marker text written below.
			bool namedParams = m_ctlr.DataProvider == "xDb_SqlClient";

			// Build the select -> always filter by AppId. 
			string select = 
				@"SELECT TestId,Name,UserName,CreatedOn FROM Test WHERE AppId=" + i_AppId;
			// Filter with the appropriate paramters
			if(i_TestName.Length > 0)
				select += " AND Name LIKE " + (namedParams ? "@name" : "?");
			// An empty string skips its filter. Null is not accepted, since Length is read
			// directly.
			if(i_UserName.Length > 0)
				select += " AND UserName LIKE " + (namedParams ? "@user" : "?");
			// The dates are written into the SQL as quoted literals using DateTime's default
			// string form, not as parameters.
			select = 
				select +
				" AND CreatedOn >= '" + i_dateTimeBegin + "'" +
				" AND CreatedOn <= '" + i_dateTimeEnd + "'";
			connection = m_ctlr.GetConnection(false);

			// Create the data adapter we will need to fill the data table
			switch ( m_ctlr.DataProvider )
			{
				case "xDb_SqlClient":
					// Each cast needs GetConnection to return the connection class of the current
					// provider; a mismatch throws InvalidCastException.
					adapter = new SqlDataAdapter( select, (SqlConnection) connection);
					break;
				case "xDb_OleDb":
					adapter = new OleDbDataAdapter( select, (OleDbConnection) connection );
					break;
				case "xDb_Odbc":
					adapter = new OdbcDataAdapter( select, (OdbcConnection) connection );
					break;
			}
			// Parameters go onto the adapter's own select command, name before user, matching the
			// order of the markers above, which the positional providers rely on.
			IDbCommand selectCmd = ((IDbDataAdapter) adapter).SelectCommand;
			if(i_TestName.Length > 0)
				AddLikeParameter( selectCmd, "@name", i_TestName );
			if(i_UserName.Length > 0)
				AddLikeParameter( selectCmd, "@user", i_UserName );
			// Passthrough keeps the source column names and AddWithKey also brings primary-key
			// information into the new table. Fill opens the connection itself if it is closed and
			// closes it again afterwards.
			adapter.MissingMappingAction = MissingMappingAction.Passthrough;
			adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;			
			// Fill the data table
			adapter.Fill( result );
			return result;
		}

		// adds a "contains" filter value to the select command
		private void AddLikeParameter( IDbCommand i_cmd, string i_name, string i_value )
		{
			// CreateParameter yields the provider's own parameter type. Wrapping the value in %
			// makes LIKE match anywhere: "abc" becomes "%abc%", which matches "xabcy". Any % or _
			// inside the value keeps its wildcard meaning.
			IDbDataParameter p = i_cmd.CreateParameter();
			p.ParameterName = i_name;
			p.Value = "%" + i_value + "%";
			i_cmd.Parameters.Add( p );
		}
	}
}
