/*
 * Reads and writes rows of the StatSourceTypes_MD table through whichever ADO.NET provider the
 * shared DbController reports (SqlClient, Odbc or OleDb), building a provider-specific command on
 * every call. Install first asks GetId for an existing row and inserts only when that lookup
 * throws or yields 0, taking the new id from the controller. GetName and GetId each read one
 * scalar and throw UnknownStatSourceTypeException when no row matches, while GetList fills a
 * DataTable with every type of one application. The command-based methods open the controller's
 * connection only if it is closed and leave it open afterwards.
 */
using System;
using System.Data;
using System.Data.OleDb;

using valdelin.ds;

namespace valdelin.ds
{
	/////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Exception indicating that one refers to an unknown StatSourceType
	/// </summary>
	public class UnknownStatSourceTypeException : System.ApplicationException
	{
		/// <summary>
		/// GetName and GetId throw this when ExecuteScalar finds no row, and Install catches it as
		/// the normal "not stored yet" case.
		/// </summary>
		public UnknownStatSourceTypeException() {}
		/// <param name="message"></param>
		public UnknownStatSourceTypeException(String message) : base(message) {}
		/// <param name="message"></param>
		/// <param name="inner"></param>
		public UnknownStatSourceTypeException(String message, Exception inner)
			: base(message, inner)  {}
	}

	/////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// This class implements the functionalities for dealing with StatSource
	/// Types objects.
	/// </summary>
	class StatSourceTypeTable
	{
		#region IDisposable-related Memebers
		public void Dispose()
		{
			Dispose(true);
			// Keeps the finalizer from running Dispose(false) again after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
			}
			
			m_disposed = true;
		}
		#endregion //IDisposable-related Memebers
		/// <summary>
		/// Set once in the constructor from the shared controller, which supplies the provider
		/// name, connections and new ids to every method.
		/// </summary>
		private DbController m_ctlr = null;
		private bool m_disposed = false;

		public StatSourceTypeTable()
		{
			m_ctlr = DbController.Instance();
		}

		~StatSourceTypeTable()
		{
			Dispose(false);
		}

		/// <summary>
		/// Installs a new StatSource Type and returns its ID; if an entry with the same AppID/Name
		/// exists already, it will simply return its ID.
		/// </summary>
		public int Install(int i_AppID, string i_StatSourceTypeName)
		{
			try
			{
				// GetId signals a missing row by throwing, so the catch below is the usual
				// not-found path; a stored id of 0 is also treated as absent and falls through to
				// the insert.
				int stID = GetId(i_AppID, i_StatSourceTypeName);
				if (stID != 0)
					return stID;  // already exists
			}
			catch (UnknownStatSourceTypeException)
			{
				// not an error: the type simply does not exist yet
			}

			IDbCommand com = null;
			IDataParameter id = null, app = null, name = null;
			// If DataProvider matches none of the three strings, com and the parameters stay null
			// and the first use of them below throws NullReferenceException.
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient" :
					com = new System.Data.SqlClient.SqlCommand();
					com.CommandText = @"INSERT INTO StatSourceTypes_MD 
										(StatSourceTypeId,AppId,Name) 
										Values(@p0,@p1,@p2)";
					// SqlClient binds @p0..@p2 by name, but the Odbc and OleDb branches use ?
					// placeholders bound by position, so there the Add order id, app, name must
					// follow the column list.
					id = new System.Data.SqlClient.SqlParameter("@p0", System.Data.SqlDbType.Int, 4, "StatSourceTypeId");
					app = new System.Data.SqlClient.SqlParameter("@p1", System.Data.SqlDbType.Int, 4, "AppId");
					name = new System.Data.SqlClient.SqlParameter("@p2", System.Data.SqlDbType.VarChar, 125, "Name");
					com.Parameters.Add(id);				
					com.Parameters.Add(app);				
					com.Parameters.Add(name);				
					break;
				case "xDb_Odbc" :
					com = new System.Data.Odbc.OdbcCommand();
					com.CommandText = @"INSERT INTO StatSourceTypes_MD 
										(StatSourceTypeId,AppId,Name) 
										Values(?,?,?)";
					id = new System.Data.Odbc.OdbcParameter("@p0", System.Data.Odbc.OdbcType.Int, 4, "StatSourceTypeId");
					app = new System.Data.Odbc.OdbcParameter("@p1", System.Data.Odbc.OdbcType.Int, 4, "AppId");
					name = new System.Data.Odbc.OdbcParameter("@p2", System.Data.Odbc.OdbcType.VarChar, 125, "Name");
					com.Parameters.Add(id);				
					com.Parameters.Add(app);				
					com.Parameters.Add(name);				
					break;
				case "xDb_OleDb" :
					com = new System.Data.OleDb.OleDbCommand();
					com.CommandText = @"INSERT INTO StatSourceTypes_MD 
										(StatSourceTypeId,AppId,Name) 
										Values(?,?,?)";
					id = new System.Data.OleDb.OleDbParameter("@p0", System.Data.OleDb.OleDbType.Integer, 4, "StatSourceTypeId");
					app = new System.Data.OleDb.OleDbParameter("@p1", System.Data.OleDb.OleDbType.Integer, 4, "AppId");
					name = new System.Data.OleDb.OleDbParameter("@p2", System.Data.OleDb.OleDbType.VarChar, 125, "Name");
					com.Parameters.Add(id);				
					com.Parameters.Add(app);				
					com.Parameters.Add(name);				
					break;
			}
			int oid;
			// Asks for a block of one id; both out arguments target oid, so it ends up holding the
			// last value the call writes to it.
			m_ctlr.GetNextIdBlock(1, out oid, out oid);
			
			id.Value = oid;
			app.Value = i_AppID;
			name.Value = i_StatSourceTypeName;
			
			// Passing false asks for a connection that is not read-only, since this method writes.
			com.Connection = m_ctlr.GetConnection(/* read-only */false);
			com.CommandTimeout = 20;
			if (com.Connection.State == ConnectionState.Closed)
				com.Connection.Open();
			com.ExecuteNonQuery();
			// Returns the id that was bound rather than anything read back, so if oid is 42 the
			// result is 42.
			return (int)id.Value;

		}

		/// <summary>
		/// Returns the name of a given Stat Source Type.
		/// </summary>
		public string GetName(int i_StatSourceTypeID)
		{
			IDbCommand com = null;
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient" :
					com = new System.Data.SqlClient.SqlCommand();
					break;
				case "xDb_Odbc" :
					com = new System.Data.Odbc.OdbcCommand();
					break;
				case "xDb_OleDb" :
					com = new System.Data.OleDb.OleDbCommand();
					break;
			}
			// The id is an int, so the concatenation adds only digits and an optional minus sign
			// to the SQL.
			string query = "SELECT Name FROM StatSourceTypes_MD WHERE StatSourceTypeId = " + i_StatSourceTypeID;
			com.CommandText = query;
			com.Connection = m_ctlr.GetConnection(/* read-only */false);
			com.CommandTimeout = 20;
			if (com.Connection.State == ConnectionState.Closed)
				com.Connection.Open();
			object o = com.ExecuteScalar();
			// Null means no row matched; a row whose Name is NULL returns DBNull instead, which
			// passes this check and becomes an empty string.
			if (o == null)
			{
				throw new UnknownStatSourceTypeException("Unknown StatSource Type Id '" 
														+ i_StatSourceTypeID + "'");
			}
			return o.ToString();
		}
		/// <summary>
		/// Returns the Id of a given Stat Source Type.
		/// </summary>
		public int GetId(int i_AppID, string i_StatSourceTypeName)
		{
			IDbCommand com = null;
			// SqlClient needs the named @p0 in the SQL text, while Odbc and OleDb keep the
			// positional ?, where the parameter's name plays no part.
			string nameParam = "?";
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient" :
					com = new System.Data.SqlClient.SqlCommand();
					nameParam = "@p0";
					break;
				case "xDb_Odbc" :
					com = new System.Data.Odbc.OdbcCommand();
					break;
				case "xDb_OleDb" :
					com = new System.Data.OleDb.OleDbCommand();
					break;
			}
			string query = @"SELECT StatSourceTypeId FROM StatSourceTypes_MD 
				WHERE
					AppId = " + i_AppID + @" AND Name = " + nameParam;
			com.CommandText = query;
			IDbDataParameter name = com.CreateParameter();
			name.ParameterName = "@p0";
			// A null name is sent as an empty string, so the lookup then matches only rows whose
			// Name is ''.
			name.Value = i_StatSourceTypeName ?? "";
			com.Parameters.Add(name);
			com.Connection = m_ctlr.GetConnection(/* read-only */false);
			com.CommandTimeout = 20;
			if (com.Connection.State == ConnectionState.Closed)
				com.Connection.Open();
			object o = com.ExecuteScalar();
			if (o == null)
			{
				throw new UnknownStatSourceTypeException("Unknown StatSource Type '" 
														+ i_StatSourceTypeName + "'");
			}
			// If several rows match, ExecuteScalar keeps the first column of the first row;
			// Convert accepts whatever numeric type the provider returns.
			return Convert.ToInt32(o);
		}

		/// <summary>
		/// Returns a DataTable containing all available types for a given AppID.
		/// </summary>
		public DataTable GetList(int i_AppID)
		{
			DataTable dt = new DataTable();
			System.Data.Common.DbDataAdapter da = null;
			IDbConnection conn = null;
			string query = @"SELECT StatSourceTypeId,Name 
						FROM StatSourceTypes_MD WHERE AppId=" + i_AppID;

			// Each adapter branch casts this connection to its own provider type, so it must match
			// DataProvider or the cast throws InvalidCastException.
			conn = m_ctlr.GetConnection(/* read-only */false);
			
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient" :
					da = new System.Data.SqlClient.SqlDataAdapter(query, (System.Data.SqlClient.SqlConnection)conn);
					break;
				case "xDb_OleDb" :
					da = new System.Data.OleDb.OleDbDataAdapter(query, (System.Data.OleDb.OleDbConnection)conn);
					break;
				case "xDb_Odbc" :
					da = new System.Data.Odbc.OdbcDataAdapter(query, (System.Data.Odbc.OdbcConnection)conn);
					break;
			}
			
			// Passthrough keeps the source column names, and AddWithKey also loads primary-key
			// information into the table; an application with no types yields an empty table that
			// still has both columns.
			da.MissingMappingAction = MissingMappingAction.Passthrough;
			da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			da.Fill(dt);
			
			return dt;
		}
	}
}
