/*
 * Maps filter list names to ids within a test result in the FilterLists table and creates a row
 * when a name is new. Save first looks the name up through GetId, which throws
 * UnknownFilterListException for a name not yet stored, and only then inserts a row using an id
 * reserved from the controller. GetType and GetName read a row back by id and throw the same
 * exception when no row matches. Each query opens its own connection from the shared DbController
 * and disposes it before returning.
 */
using System;
using System.Data;

namespace valdelin.ds
{
	internal class FilterListTable : IDisposable
	{
		#region Constructor & Destructor

		private DbController m_ctlr = null;

		private bool m_disposed = false;

		public FilterListTable()
		{
			m_ctlr = DbController.Instance();
		}

		~FilterListTable()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);

			// Take this object off the finalization queue and prevent finalization code
			// for this object from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Holds no resources of its own, so both paths only set the flag.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Check if Dispose has already been called.
			if (!m_disposed)
			{
				// If disposing equals true, dispose all managed and unmanaged resources.
				if (disposing)
				{
					// Release the managed resources.
				}
			
				// Release the unmanaged resources.

			}
        
			m_disposed = true;         
		}

		#endregion Constructor & Destructor

		/// <summary>
		/// Returns the existing id when the name is already stored for this test result; otherwise
		/// inserts a row and returns the newly reserved id. i_ListType is written only on insert,
		/// so saving a known name with a different type keeps the old type.
		/// </summary>
		public int Save(int i_TestResultId, int i_ListType, string i_ListName)
		{		
			int id = 0;
			try
			{
				id = GetId( i_TestResultId, i_ListName);
			}
			catch(UnknownFilterListException)
			{
				// Am just interested in checking if a filterlist exists, so catch this exception
				id = 0;
			}

			// Check if Filter List already exists
			if (id != 0)
				return id;

            IDbCommand dbCommand = null;
            IDbConnection dbConnection = null;
			
            IDataParameter param1 = null;
            IDataParameter param2 = null;
            IDataParameter param3 = null;
            IDataParameter param4 = null;
			
            // Each provider needs its own command and parameter classes. SqlClient binds by the @p
            // names, while Odbc and OleDb bind the ? markers by position, so the parameters must
            // be added in the same order as the column list.
            switch(m_ctlr.DataProvider)
            {
				case "xDb_SqlClient":

					dbCommand = new System.Data.SqlClient.SqlCommand();

					dbCommand.CommandText = @"INSERT INTO FilterLists 
												(FilterListId,TestResultId,Name,ListType) 
												Values(@p0,@p1,@p2,@p3)";

					param1 = new System.Data.SqlClient.SqlParameter("@p0", SqlDbType.Int, 4, "FilterListId");
					param2 = new System.Data.SqlClient.SqlParameter("@p1", SqlDbType.Int, 4, "TestResultId");
					param3 = new System.Data.SqlClient.SqlParameter("@p2", SqlDbType.VarChar, 255, "Name");
                    param4 = new System.Data.SqlClient.SqlParameter("@p3", SqlDbType.Int, 4, "ListType");
					
					dbCommand.Parameters.Add(param1);
					dbCommand.Parameters.Add(param2);
					dbCommand.Parameters.Add(param3);
                    dbCommand.Parameters.Add(param4);
					break;

				case "xDb_Odbc":

					dbCommand = new System.Data.Odbc.OdbcCommand();

					dbCommand.CommandText = @"INSERT INTO FilterLists 
												(FilterListId,TestResultId,Name,ListType) 
												Values(?,?,?,?)";

					param1 = new System.Data.Odbc.OdbcParameter("@p0", System.Data.Odbc.OdbcType.Int, 4, "FilterListId");
					param2 = new System.Data.Odbc.OdbcParameter("@p1", System.Data.Odbc.OdbcType.Int, 4, "TestResultId");
					param3 = new System.Data.Odbc.OdbcParameter("@p2", System.Data.Odbc.OdbcType.VarChar, 255, "Name");
                    param4 = new System.Data.Odbc.OdbcParameter("@p3", System.Data.Odbc.OdbcType.Int, 4, "ListType");
					
					dbCommand.Parameters.Add(param1);
					dbCommand.Parameters.Add(param2);
					dbCommand.Parameters.Add(param3);
                    dbCommand.Parameters.Add(param4);
					break;

				case "xDb_OleDb":

					dbCommand = new System.Data.OleDb.OleDbCommand();

					dbCommand.CommandText = @"INSERT INTO FilterLists 
												(FilterListId,TestResultId,Name,ListType) 
												Values(?,?,?,?)";

					param1 = new System.Data.OleDb.OleDbParameter("@p0", System.Data.OleDb.OleDbType.Integer, 4, "FilterListId");
					param2 = new System.Data.OleDb.OleDbParameter("@p1", System.Data.OleDb.OleDbType.Integer, 4, "TestResultId");
					param3 = new System.Data.OleDb.OleDbParameter("@p2", System.Data.OleDb.OleDbType.VarChar, 255, "Name");
                    param4 = new System.Data.OleDb.OleDbParameter("@p3", System.Data.OleDb.OleDbType.Integer, 4, "ListType");
					
					dbCommand.Parameters.Add(param1);
					dbCommand.Parameters.Add(param2);
					dbCommand.Parameters.Add(param3);
                    dbCommand.Parameters.Add(param4);
					break;
            }

			int filterId;

			// Asks the controller for a block of one id. Both out arguments point at filterId, so
			// it keeps whichever value the call writes last.
			m_ctlr.GetNextIdBlock(1,out filterId,out filterId);

			param1.Value = filterId;
			param2.Value = i_TestResultId;
			param3.Value = i_ListName;
            param4.Value = i_ListType;

			// The using block disposes the connection once the insert has run, whether or not it
			// succeeds.
			using(dbConnection = m_ctlr.GetConnection(true))
			{
				dbCommand.Connection = dbConnection;
	
				dbCommand.CommandTimeout = 20;

				// Open the database connection if it is not already open...	
				if (dbCommand.Connection.State == System.Data.ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}
		
				// Attempt to execute the insert
				dbCommand.ExecuteNonQuery();
			}

			// param1 still holds filterId, so this returns the id that was just inserted.
			return (int)param1.Value;            
		}

		/// <summary>
		/// Looks up a list's id by name within one test result. It throws
		/// UnknownFilterListException when no row matches, and Save relies on that to detect a new
		/// name.
		/// </summary>
		public int GetId( int i_TestResultId, string i_ListName)
		{
			object result = null;
			IDbCommand dbCommand = null;
			IDbConnection dbConnection = null;

			dbCommand = m_ctlr.GetDbCommand();

			// SqlClient needs the named marker, while Odbc and OleDb use ? and bind by position,
			// so the parameter's name does not matter for them.
			string nameMarker = (m_ctlr.DataProvider == "xDb_SqlClient") ? "@Name" : "?";

			string select = @"SELECT FilterListId FROM FilterLists 
				WHERE TestResultId = " + i_TestResultId + " AND Name = " + nameMarker;

			IDbDataParameter nameParam = dbCommand.CreateParameter();
			nameParam.ParameterName = "@Name";
			// A null name is sent as an empty string, so it matches only a list stored with an
			// empty name.
			nameParam.Value = (object)i_ListName ?? string.Empty;
			dbCommand.Parameters.Add(nameParam);

			dbCommand.CommandText = select;
			dbCommand.CommandTimeout = 20;

			using(dbConnection = m_ctlr.GetConnection(true))
			{
				dbCommand.Connection = dbConnection;

				if (dbCommand.Connection.State == System.Data.ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}

				// ExecuteScalar returns null when the query finds no row, which is the not-found
				// case checked below.
				result = dbCommand.ExecuteScalar();
			}

			if (result == null)
				throw new UnknownFilterListException("Unknown FilterList '" + i_ListName + "'");

			// Convert.ToInt32 accepts whatever numeric type the provider returns for the column.
			return Convert.ToInt32(result);
		}

		/// <summary>
		/// Reads the ListType stored for a list id and throws UnknownFilterListException when the
		/// id has no row.
		/// </summary>
		public int GetType( int i_ListId)
		{
			string select = @"SELECT ListType FROM FilterLists WHERE FilterListId = "
				+ i_ListId;

			object result = null;
			IDbCommand dbCommand = null;
			IDbConnection dbConnection = null;

			dbCommand = m_ctlr.GetDbCommand();
			dbCommand.CommandText = select;
			dbCommand.CommandTimeout = 20;

			using(dbConnection = m_ctlr.GetConnection(true))
			{
				dbCommand.Connection = dbConnection;

				if (dbCommand.Connection.State == System.Data.ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}

				result = dbCommand.ExecuteScalar();
			}

			if (result == null)
				throw new UnknownFilterListException("Unknown FilterList Id '" + i_ListId + "'");

			return Convert.ToInt32(result);            
		}

		/// <summary>
		/// Works the same way as GetType but reads the Name column and returns it as text.
		/// </summary>
		public string GetName( int i_ListId) 
		{
			string select = @"SELECT Name FROM FilterLists WHERE FilterListId = "
				+ i_ListId;

			object result = null;
			IDbCommand dbCommand = null;
			IDbConnection dbConnection = null;

			dbCommand = m_ctlr.GetDbCommand();
			dbCommand.CommandText = select;
			dbCommand.CommandTimeout = 20;

			using(dbConnection = m_ctlr.GetConnection(true))
			{
				dbCommand.Connection = dbConnection;

				if (dbCommand.Connection.State == System.Data.ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}

				result = dbCommand.ExecuteScalar();
			}

			if (result == null)
				throw new UnknownFilterListException("Unknown FilterList Id '" + i_ListId + "'");

			return result.ToString();    
		}
	}

	/// <summary>
	/// Signals a filter list name or id that has no row. Save catches it to tell a new name from an
	/// existing one.
	/// </summary>
	public class UnknownFilterListException : System.ApplicationException 
	{
		public UnknownFilterListException(){}
		public UnknownFilterListException(string message) : base(message){}
		public UnknownFilterListException(string message,System.Exception inner) : base(message,inner){}
	}            

}
