/*
 * Reads and writes rows of the StatConsumers table through the shared DbController, building
 * commands for whichever of the SqlClient, ODBC or OLE DB providers its DataProvider string names.
 * Save works as find-or-insert. It first asks GetId for a row matching the test result id and
 * name, and only inserts when that lookup throws UnknownStatConsumerException; the insert uses an
 * id drawn from the controller. GetName, GetHeaderFieldsXml, getTestResultId and GetId each run
 * one scalar query on a connection held in a using block, and throw UnknownStatConsumerException
 * when no row comes back. GetListForTest fills a DataTable with the id and name of every consumer
 * under one test result.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using valdelin.ct;

namespace valdelin.ds
{
	/// <summary>
	/// Handles inserts/selects for the StatConsumers consumer table
	/// </summary>
	internal class StatConsumerTable
	{

		/// <summary>
		/// Shared controller taken from DbController.Instance() in the constructor; every method
		/// gets its commands, connections, provider name and new ids from it.
		/// </summary>
		private DbController m_ctlr = null;
		private bool		 m_disposed = false;

		#region IDispose
		/// <summary>
		/// Calls Dispose(true) and then stops the finalizer from running; disposal only sets
		/// m_disposed, since the instance owns no connection of its own.
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this); 
		}
		private void Dispose(bool disposing)
		{ 
			if (!m_disposed)
			{ 
			}
			m_disposed = true;
		}
		#endregion //IDispose

	
		public StatConsumerTable()
		{
			m_ctlr = DbController.Instance();
		}
		/// <summary>
		/// Finalizer path, reaching Dispose with disposing false, which likewise only sets the
		/// flag.
		/// </summary>
		~StatConsumerTable()
		{
			Dispose(false);
		}

		public int Save(int i_TestResultId,
						string i_StatConsumerName,
						string i_HeaderFieldsXml)
		{
			return SaveStatConsumer(i_TestResultId,i_StatConsumerName,i_HeaderFieldsXml);
		}

		/// <summary>
		/// This form stores an empty string, not NULL, in HeaderFieldsXml.
		/// </summary>
		public int Save(int i_TestResultId, string i_StatConsumerName)
		{
			return SaveStatConsumer(i_TestResultId,i_StatConsumerName,"");
		}

		private int SaveStatConsumer(int i_TestResultId, string i_StatConsumerName,string i_HeaderFieldsXml)
		{
			Services.Log.Write("ds.StatConsumerTable.SaveStatConsumer()",Log.eLevel.kTrace);
			int statConsumerId = 0;
			// GetId lets UnknownStatConsumerException escape unwrapped, so catching it here means
			// "no such row". Database failures arrive as ServerException and propagate out of
			// Save. A stored id of 0 also counts as absent and leads to an insert.
			try
			{
				statConsumerId = GetId(i_TestResultId,i_StatConsumerName);
			}
			catch(UnknownStatConsumerException)
			{
				statConsumerId = 0;
			}
			if(statConsumerId!=0)
			{
				return statConsumerId;
			}
			IDbCommand cmd = null;
			IDbConnection conn = null;
			IDataParameter p1 = null;
			IDataParameter p2 = null;
			IDataParameter p3 = null;
			IDataParameter p4 = null;

			// Each branch binds the same four values in the same order; ODBC and OLE DB match "?"
			// markers by position, so the parameter names there are only labels. Any other
			// provider string leaves cmd and p1 null, and the first assignment below throws
			// NullReferenceException.
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = @"INSERT INTO StatConsumers(StatConsumerId,Name,TestResultId,HeaderFieldsXml) 
										Values(@p0,@p1,@p2,@p3)";
					p1 = new SqlParameter("@p0",SqlDbType.Int,4,"StatConsumerId");
					p2 = new SqlParameter("@p1",SqlDbType.VarChar,255,"Name");
					p3 = new SqlParameter("@p2",SqlDbType.Int,4,"TestResultId");
					p4 = new SqlParameter("@p3",SqlDbType.Text);

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);

					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = @"INSERT INTO StatConsumers(StatConsumerId,Name,TestResultId,HeaderFieldsXml) 
										Values(?,?,?,?)";
					p1 = new OdbcParameter("@p0",OdbcType.Int,4,"StatConsumerId");
					p2 = new OdbcParameter("@p1",OdbcType.VarChar,255,"Name");
					p3 = new OdbcParameter("@p2",OdbcType.Int,4,"TestResultId");
					p4 = new OdbcParameter("@p3",OdbcType.Text);

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);
				
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = @"INSERT INTO StatConsumers(StatConsumerId,Name,TestResultId,HeaderFieldsXml) 
										Values(?,?,?,?)";
					p1 = new OleDbParameter("@p0",OleDbType.Integer,4,"StatConsumerId");
					p2 = new OleDbParameter("@p1",OleDbType.VarChar,255,"Name");
					p3 = new OleDbParameter("@p2",OleDbType.Integer,4,"TestResultId");
					p4 = new OleDbParameter("@p3",OleDbType.LongVarChar);

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);
				
					break;
			}

			int nextId;
			// Requests a block of one id; both out arguments are the same variable, so nextId
			// holds whichever value the controller writes last.
			m_ctlr.GetNextIdBlock(1,out nextId,out nextId);
			p1.Value = nextId;
			p2.Value = i_StatConsumerName;
			p3.Value = i_TestResultId;
			p4.Value = i_HeaderFieldsXml;
			using(conn = m_ctlr.GetConnection(true))
			{
				cmd.Connection = conn;
				cmd.CommandTimeout = 20;

				if(conn.State == ConnectionState.Closed)
				{
					conn.Open();
				}
		
				cmd.ExecuteNonQuery();
			}
			// Returns the id bound before the insert rather than one read back from the table.
			return (int)p1.Value;

		}
		/// <summary>
		/// Get StatConsumer name for a given StatConsumer Id
		/// </summary>
		internal string GetName(int i_StatConsumerId)
		{
			string sql = "SELECT Name FROM StatConsumers WHERE StatConsumerId = "+
							i_StatConsumerId;
			object o = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			cmd = m_ctlr.GetDbCommand();
			cmd.CommandText = sql;
			cmd.CommandTimeout = 20;
			using(conn = m_ctlr.GetConnection(true))
			{
				cmd.Connection = conn;
				if(conn.State == ConnectionState.Closed)
				{
					conn.Open();
				}
				// ExecuteScalar yields null when no row matches; a NULL Name comes back as DBNull,
				// whose ToString gives an empty string.
				o = cmd.ExecuteScalar();
			}
			if(o == null)
			{
				throw new UnknownStatConsumerException("Unknown StatConsumer Id '"+
					i_StatConsumerId+"'");
			}
			return o.ToString();
		}
		/// <summary>
		/// Filters on the consumer id only; i_testResultId goes just to GetConnection. Database
		/// errors are written to the console and rethrown as ServerException with the original
		/// stack trace. The not-found check sits outside the try, so UnknownStatConsumerException
		/// reaches the caller unwrapped, and a NULL column returns an empty string.
		/// </summary>
		public string GetHeaderFieldsXml(int i_testResultId, int i_StatConsumerId)
		{
			IDbCommand cmd = null;
			object s = null;
			IDbConnection conn = null;
			cmd = m_ctlr.GetDbCommand();
			string sql = "SELECT HeaderFieldsXml FROM StatConsumers WHERE StatConsumerId = "+i_StatConsumerId;
			cmd.CommandText = sql;
			try
			{
				using(conn = m_ctlr.GetConnection(i_testResultId))
				{
					cmd.Connection = conn;
					cmd.CommandTimeout = 20;

					if(cmd.Connection.State == ConnectionState.Closed)
					{
						cmd.Connection.Open();
					}
		
					s = cmd.ExecuteScalar();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message,e.Source,e.TargetSite,e.StackTrace);
				string trace = e.StackTrace;
				throw new ServerException(trace,"Valdelin.DataStore.DatabaseException",e.Message);
			}	
			if(s == null)
			{
				throw new UnknownStatConsumerException("Unknown StatConsumer Id '"+
					i_StatConsumerId+"'");
			}
			return s.ToString();
		}

		/// <summary>
		/// Get the test result id for a given stat consumer
		/// </summary>
		private int getTestResultId(int i_StatConsumerId)
		{
			string sql = "SELECT TestResultId FROM StatConsumers WHERE StatConsumerId = "+
							i_StatConsumerId;
			object o = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			cmd = m_ctlr.GetDbCommand();
			cmd.CommandText = sql;
			cmd.CommandTimeout = 20;
			using(conn = m_ctlr.GetConnection(true))
			{
				cmd.Connection = conn;
				if(conn.State == ConnectionState.Closed)
				{
					conn.Open();
				}
				o = cmd.ExecuteScalar();
			}
			if(o == null)
			{
				throw new UnknownStatConsumerException("Unknown StatConsumer Id '"+
					i_StatConsumerId+"'");
			}
			// Convert.ToInt32 accepts whatever numeric type the provider returns for the column.
			return Convert.ToInt32(o);
		}

		/// <summary>
		/// Get the StatConsumer Id for a given StatConsumer
		/// </summary>
		public int GetId(int i_TestResultId,string i_StatConsumerName)
		{
			IDbCommand cmd = null;
			IDbConnection conn = null;

			cmd = m_ctlr.GetDbCommand();
			// SqlClient binds parameters by name, so the marker must be @p0; the other providers
			// take a positional "?". A null name is sent as an empty string, so it matches rows
			// whose Name is empty.
			string namePlaceholder = m_ctlr.DataProvider == "xDb_SqlClient" ? "@p0" : "?";
			string sql = "SELECT StatConsumerId FROM StatConsumers WHERE TestResultId = "+
							i_TestResultId +" AND Name = "+namePlaceholder;
			cmd.CommandText = sql;
			IDbDataParameter nameParam = cmd.CreateParameter();
			nameParam.ParameterName = "@p0";
			nameParam.Value = i_StatConsumerName ?? "";
			cmd.Parameters.Add(nameParam);
			object o = null;
			try
			{
				using(conn = m_ctlr.GetConnection(i_TestResultId))
				{
					cmd.Connection = conn;
					cmd.CommandTimeout = 20;

					if(cmd.Connection.State == ConnectionState.Closed)
					{
						cmd.Connection.Open();
					}
		
					o = cmd.ExecuteScalar();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message,e.Source,e.TargetSite,e.StackTrace);
				string trace = e.StackTrace;
				throw new ServerException(trace,"Valdelin.DataStore.DatabaseException",e.Message);
			}	
			if(o ==null)
			{
				throw new UnknownStatConsumerException("Unknown StatConsumer '"+i_StatConsumerName+"'");
			}
			return Convert.ToInt32(o);
		}

		/// <summary>
		/// Fill opens a closed connection and closes it again itself; the finally block still
		/// closes and disposes the connection on success or failure. A provider string with no case
		/// leaves da null, and a connection of another type fails the cast; both are rethrown as
		/// ServerException like any database error.
		/// </summary>
		public DataTable GetListForTest(int i_TestResultId)
		{
			DataTable results = new DataTable();
			DbDataAdapter da = null;
			IDbConnection conn = null;
			try
			{
				string sel = @"SELECT StatConsumerId,Name FROM StatConsumers WHERE TestResultId = "+
								i_TestResultId;
				conn = m_ctlr.GetConnection(i_TestResultId);

				switch(m_ctlr.DataProvider)
				{
					case "xDb_SqlClient":
						da = new SqlDataAdapter(sel,(SqlConnection)conn);
						break;
					case "xDb_OleDb":
						da = new OleDbDataAdapter(sel,(OleDbConnection)conn);
						break;
					case "xDb_Odbc":
						da = new OdbcDataAdapter(sel,(OdbcConnection)conn);
						break;
				}
			
				// Passthrough keeps the source column names StatConsumerId and Name, and
				// AddWithKey also loads the key information into the table schema.
				da.MissingMappingAction= MissingMappingAction.Passthrough;
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
		
				da.Fill(results);
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message,e.Source,e.TargetSite,e.StackTrace);
				string trace = e.StackTrace;
				throw new ServerException(trace,"Valdelin.DataStore.DatabaseException",e.Message);
			}
			finally
			{
				if(conn!=null)
				{
					conn.Close();
					conn.Dispose();
				}
			}
			return results;

		}
	}
}
