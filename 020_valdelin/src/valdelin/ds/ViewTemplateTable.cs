/*
 * Reads and writes rows of the ViewTemplates table, where each row is found by an application ID
 * plus a template name. Every public method first turns the application name into an ID through
 * GetAppId, which caches IDs in a Hashtable and asks ApplicationTable only on a miss. It then
 * builds a command for the provider named by the shared DbController (SqlClient, Odbc or OleDb)
 * and binds name values through AddTextParam. It takes its connection from the same controller and
 * opens it only if it is closed. GetList maps the rows to TemplateInfo objects, and SaveAsTemplate
 * binds all six columns with typed parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Collections;

using valdelin.ct;
using valdelin.ds;
using valdelin.IStatViewTemplatePackage;


namespace valdelin.ds
{
	internal class ViewTemplateTable
	{
		bool m_disposed = false;

		public void Dispose() 
		{
			Dispose(true);
			// SuppressFinalize keeps the finalizer from running Dispose(false) again once Dispose
			// has been called directly.
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
			}
			m_disposed = true;
		}

		/// <summary>
		/// Maps an application name to its int ID. Only GetAppId writes to it, and it lives per
		/// instance, so a new ViewTemplateTable queries again the first time it sees each name.
		/// </summary>
		Hashtable		m_appsList		= null;
		/// <summary>
		/// Comes from DbController.Instance(), so it is shared. Every method here reads its
		/// DataProvider string and gets its connection from it.
		/// </summary>
		DbController	m_ctlr			= null;


		public ViewTemplateTable()
		{  
			m_appsList = new Hashtable();
            m_ctlr = DbController.Instance();
		}

		~ViewTemplateTable()
		{
			Dispose (false);
		}

		/// <summary>
		/// A lookup that fails is logged to the console and rethrown as a ServerException carrying
		/// the original message and stack trace. The cache entry is added only after GetId returns,
		/// so a failed lookup caches nothing and the next call tries again.
		/// </summary>
		private int GetAppId(string i_appName)
		{
			int	appId = 0;

			// If application ID is in list, get the value
			if (m_appsList.ContainsKey(i_appName)) 
			{
				// The unboxing cast holds because the only writer, below, stores the int returned
				// by GetId.
				appId = (int) m_appsList[i_appName];
			}
			else
			{
				// It's not in list, do an SQL query to obtain the application ID
				try
				{
					ApplicationTable	app = new ApplicationTable();
					appId = app.GetId(i_appName);
					m_appsList.Add(i_appName, appId);
				}
				catch (Exception ex)
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
					throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
				}
			}

			return appId;
		}

		// Adds a text parameter to the command and returns the placeholder to use in the query
		private string AddTextParam(IDbCommand i_command, string i_paramName, string i_value)
		{
			IDbDataParameter param = i_command.CreateParameter();
			param.ParameterName = i_paramName;
			// A null value is bound as an empty string, so a null name matches rows whose Name is
			// '' rather than rows whose Name is NULL.
			param.Value = (i_value != null) ? i_value : String.Empty;
			i_command.Parameters.Add(param);

			// SqlClient binds by name, so the parameter name itself goes into the SQL text. Odbc
			// and OleDb bind by position with "?", so callers must add parameters in the order
			// their placeholders appear in the query.
			return (i_command is SqlCommand) ? i_paramName : "?";
		}

		/// <summary>
		/// Returns true as soon as ExecuteScalar gives back any first column. A matching row whose
		/// Name is NULL returns DBNull rather than null, and that still counts as existing.
		/// </summary>
		public bool Exists(string i_appName, string i_name)
		{
			int appId = GetAppId(i_appName);
			IDbCommand		sqlCommand		= null;

			// The same provider string also decides, inside AddTextParam, which placeholder style
			// this query text gets.
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			// The application ID is an int, so it is concatenated into the text; only the template
			// name travels as a parameter.
			string sqlQuery = @"SELECT Name FROM ViewTemplates 
				WHERE
					AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name);

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			// The controller's connection may already be open, so it is opened only when closed,
			// and it is left open afterwards.
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			object result = sqlCommand.ExecuteScalar();
			if (result == null) 
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the affected row count from ExecuteNonQuery, which is 0 when no template of that
		/// name exists for the application.
		/// </summary>
		public int Delete(string i_appName, string i_name)
		{
			int appId = GetAppId(i_appName);
			IDbCommand		sqlCommand		= null;

			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			string sqlQuery = @"DELETE FROM ViewTemplates WHERE
					AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name);

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			return sqlCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// The connection is handed to the adapter without being opened here, and Fill opens a
		/// closed connection itself and closes it again when it is done.
		/// </summary>
		public TemplateInfo[] GetList(string i_appName)
		{
			int		appId		= GetAppId(i_appName);
			DataTable			viewsDataTable		= new DataTable();
			DbDataAdapter		sqlDataAdapter		= null;
			IDbConnection		sqlConnection		= null;
			string				sqlCommand			= @"SELECT Name,StatSourceTypes,Enabled,UserDefined 
						FROM ViewTemplates WHERE AppId=" + appId;

			sqlConnection = m_ctlr.GetConnection(false);

			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlDataAdapter = new SqlDataAdapter(sqlCommand, (SqlConnection)sqlConnection);
					break;
        
				case "xDb_OleDb":
					sqlDataAdapter = new OleDbDataAdapter(sqlCommand, (OleDbConnection)sqlConnection);
					break;
        
				case "xDb_Odbc":
					sqlDataAdapter = new OdbcDataAdapter(sqlCommand, (OdbcConnection)sqlConnection);
					break;
			}

			// Passthrough keeps the source column names as they are, which the later lookups such
			// as row["Name"] depend on. AddWithKey also loads key information into the table
			// schema.
			sqlDataAdapter.MissingMappingAction = MissingMappingAction.Passthrough;
			sqlDataAdapter.MissingSchemaAction  = MissingSchemaAction.AddWithKey;
			sqlDataAdapter.Fill(viewsDataTable);

			// The array is sized from the row count, so an application with no templates gets an
			// empty array, not null.
			TemplateInfo[] viewsInfoArray = new TemplateInfo[viewsDataTable.Rows.Count];

			for (int i=0; i < viewsDataTable.Rows.Count; i++)
			{
				DataRow	viewInfoRow = viewsDataTable.Rows[i];
				TemplateInfo viewInfo = new TemplateInfo();
        
				viewInfo.name			= viewInfoRow["Name"].ToString();
				viewInfo.statSourceTypes	= viewInfoRow["StatSourceTypes"].ToString();
				// Integer columns convert as nonzero to true, so 1 becomes true and 0 becomes
				// false. A DBNull value throws InvalidCastException here.
				viewInfo.enabled		= Convert.ToBoolean(viewInfoRow["Enabled"]);
				viewInfo.userDefined	= Convert.ToBoolean(viewInfoRow["UserDefined"]);
        
				viewsInfoArray[i] = viewInfo;
			}

			return viewsInfoArray;
		}

		/// <summary>
		/// Returns an empty string when no row matches. A row whose XmlString is NULL yields
		/// DBNull, and its ToString is also empty, so the two cases look the same to callers.
		/// </summary>
		public string GetTemplateXml(string i_appName, string i_name)
		{
			int appId = GetAppId(i_appName);
			IDbCommand		sqlCommand		= null;

			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			string sqlQuery = @"SELECT XmlString FROM ViewTemplates 
				WHERE
					AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name);

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			object result = sqlCommand.ExecuteScalar();
			if (result == null) 
			{
				return String.Empty;
			}

			return result.ToString();
		}

		/// <summary>
		/// Inserts one new row and returns the number of rows inserted. Lookup failures from
		/// GetAppId come out before the try block, so only command building and execution errors
		/// are wrapped below.
		/// </summary>
		public int SaveAsTemplate(string i_appName, TemplateInfo i_templateInfo, string i_xml)
		{
			int appId = GetAppId(i_appName);
			IDbCommand		sqlCommand		= null;
			IDataParameter	appIdParam = null, nameParam = null, statSourceTypeParam = null, enabledParam = null, userDefinedParam = null, xmlParam = null;

			try
			{
				switch (m_ctlr.DataProvider)
				{
					case "xDb_SqlClient":
						sqlCommand = new SqlCommand();
						sqlCommand.CommandText = @"INSERT INTO ViewTemplates(
                                        AppId,Name,StatSourceTypes,Enabled,UserDefined,XmlString) 
                        Values(@p0,@p1,@p2,@p3,@p4,@p5)";

						// SqlClient uses the named placeholders @p0 to @p5. Strings are NVarChar
						// here and VarChar for the other providers, and the XML goes in as Text or
						// LongVarChar with no size limit set.
						appIdParam = new SqlParameter("@p0", SqlDbType.Int, 4, "AppId");
						nameParam = new SqlParameter("@p1", SqlDbType.NVarChar, 255, "Name");
						statSourceTypeParam = new SqlParameter("@p2", SqlDbType.NVarChar, 255, "StatSourceTypes");
						enabledParam = new SqlParameter("@p3", SqlDbType.Int, 4, "Enabled");
						userDefinedParam = new SqlParameter("@p4", SqlDbType.Int, 4, "UserDefined");
						xmlParam = new SqlParameter("@p5", SqlDbType.Text);

						sqlCommand.Parameters.Add(appIdParam);
						sqlCommand.Parameters.Add(nameParam);
						sqlCommand.Parameters.Add(statSourceTypeParam);
						sqlCommand.Parameters.Add(enabledParam);
						sqlCommand.Parameters.Add(userDefinedParam);
						sqlCommand.Parameters.Add(xmlParam);
            
						break;
        
					case "xDb_Odbc":
						sqlCommand = new OdbcCommand();
						sqlCommand.CommandText = @"INSERT INTO ViewTemplates(
                                        AppId,Name,StatSourceTypes,Enabled,UserDefined,XmlString) 
                                        Values(?,?,?,?,?,?)";

						// Odbc and OleDb ignore these names and bind by position, so the Add order
						// below must follow the column list AppId, Name, StatSourceTypes, Enabled,
						// UserDefined, XmlString.
						appIdParam = new OdbcParameter("@p0", OdbcType.Int, 4, "AppId");
						nameParam = new OdbcParameter("@p1", OdbcType.VarChar, 255, "Name");
						statSourceTypeParam = new OdbcParameter("@p2", OdbcType.VarChar, 255, "StatSourceTypes");
						enabledParam = new OdbcParameter("@p3", OdbcType.Int, 4, "Enabled");
						userDefinedParam = new OdbcParameter("@p4", OdbcType.Int, 4, "UserDefined");
						xmlParam = new OdbcParameter("@p5", OdbcType.Text);

						sqlCommand.Parameters.Add(appIdParam);
						sqlCommand.Parameters.Add(nameParam);
						sqlCommand.Parameters.Add(statSourceTypeParam);
						sqlCommand.Parameters.Add(enabledParam);
						sqlCommand.Parameters.Add(userDefinedParam);
						sqlCommand.Parameters.Add(xmlParam);
						break;
        
					case "xDb_OleDb":
						sqlCommand = new OleDbCommand();
						sqlCommand.CommandText = @"INSERT INTO ViewTemplates(
                                        AppId,Name,StatSourceTypes,Enabled,UserDefined,XmlString) 
                                        Values(?,?,?,?,?,?)";

						appIdParam = new OleDbParameter("@p0", OleDbType.Integer, 4, "AppId");
						nameParam = new OleDbParameter("@p1", OleDbType.VarChar, 255, "Name");
						statSourceTypeParam = new OleDbParameter("@p2", OleDbType.VarChar, 255, "StatSourceTypes");
						enabledParam = new OleDbParameter("@p3", OleDbType.Integer, 4, "Enabled");
						userDefinedParam = new OleDbParameter("@p4", OleDbType.Integer, 4, "UserDefined");
						xmlParam = new OleDbParameter("@p5", OleDbType.LongVarChar);

						sqlCommand.Parameters.Add(appIdParam);
						sqlCommand.Parameters.Add(nameParam);
						sqlCommand.Parameters.Add(statSourceTypeParam);
						sqlCommand.Parameters.Add(enabledParam);
						sqlCommand.Parameters.Add(userDefinedParam);
						sqlCommand.Parameters.Add(xmlParam);
						break;
				}
            
				appIdParam.Value = appId;
				nameParam.Value = i_templateInfo.name;
				statSourceTypeParam.Value = i_templateInfo.statSourceTypes;
				// Booleans are stored as integers: true becomes 1 and false becomes 0, matching
				// how GetList reads them back.
				enabledParam.Value = Convert.ToInt32(i_templateInfo.enabled);
				userDefinedParam.Value = Convert.ToInt32(i_templateInfo.userDefined);
				xmlParam.Value = i_xml;

				sqlCommand.Connection = m_ctlr.GetConnection(false);
				sqlCommand.CommandTimeout = 20;
  
				if (sqlCommand.Connection.State == ConnectionState.Closed) 
				{
					sqlCommand.Connection.Open();
				}

				return sqlCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
			}
		}

		/// <summary>
		/// Copies one template under a new name, keeping StatSourceTypes, Enabled and XmlString and
		/// always setting UserDefined to 1. Returns 0 when the source name is not found. The INSERT
		/// names no columns, so the SELECT list must follow the table's column order.
		/// </summary>
		public int SaveAs(string i_appName, string i_name, string i_newName)
		{
			int appId = GetAppId(i_appName);
			IDbCommand sqlCommand = null;
			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			// @newName is added before @name because it appears first in the text, which the
			// positional "?" binding of Odbc and OleDb needs.
			string sqlQuery = @"INSERT INTO ViewTemplates SELECT 
                    AppId, " + AddTextParam(sqlCommand, "@newName", i_newName) + @" As Name, StatSourceTypes, 
                    Enabled, 1 As UserDefined, XmlString
                    FROM ViewTemplates WHERE
					AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name);

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			return sqlCommand.ExecuteNonQuery();
		}

		public int Enable(string i_appName, string i_name, bool i_enable)
		{
			int appId = GetAppId(i_appName);

			IDbCommand		sqlCommand		= null;

			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			// The flag is written into the text as 1 or 0. For example, Enable("app", "t", false)
			// sets Enabled = 0 on the row matching that application and name.
			string sqlQuery = @"UPDATE ViewTemplates SET Enabled = " + Convert.ToInt32(i_enable) +
				" WHERE AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name);

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			return sqlCommand.ExecuteNonQuery();
		}

		public int Rename(string i_appName, string i_name, string i_newName)
		{
			int appId = GetAppId(i_appName);
			IDbCommand		sqlCommand		= null;

			switch (m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					sqlCommand = new SqlCommand();
					break;
        
				case "xDb_Odbc":
					sqlCommand = new OdbcCommand();
					break;
        
				case "xDb_OleDb":
					sqlCommand = new OleDbCommand();
					break;
			}

			// The UserDefined = 1 condition means built-in templates are never renamed; for one of
			// them the call returns 0.
			string sqlQuery = @"UPDATE ViewTemplates SET Name = " + AddTextParam(sqlCommand, "@newName", i_newName) +
				" WHERE AppId = " + appId + " AND Name = " + AddTextParam(sqlCommand, "@name", i_name) + @" AND UserDefined = " +
                "1";

			sqlCommand.CommandText = sqlQuery;
			sqlCommand.Connection = m_ctlr.GetConnection(false);
			sqlCommand.CommandTimeout = 20;
  
			if (sqlCommand.Connection.State == ConnectionState.Closed) 
			{
				sqlCommand.Connection.Open();
			}

			return sqlCommand.ExecuteNonQuery();
		}
	}
}
