/*
 * Records statistic definitions in the Stats_MD table and looks them up, using the shared
 * DbController for ids, connections and the provider name. The Install overloads fill in defaults:
 * DbName equals the stat name, and the type is kInt64 with size 8. All of them end in InstallStat,
 * which returns the existing StatId when GetId finds one for the source type and name. Otherwise
 * it inserts a row with a fresh id and a DbName passed through CleanDbName. GetDataType and
 * GetDbName read single columns by StatId, GetList returns the id and name of each stat under a
 * source type, and lookups that find no row throw UnknownStatException.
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
	/// Handles inserts/selects for the Stats_MD table
	/// </summary>
	internal class StatTable
	{
		#region IDispose
		/// <summary>
		/// Calls Dispose(true) and suppresses the finalizer; disposal only sets m_disposed.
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

		/// <summary>
		/// InstallStat casts these values to int before storing them in the DataType column, and
		/// GetDataType returns that stored number.
		/// </summary>
		public enum StatDataTypeEnum
		{
			kInt64 = 20,
			kString = 200
		}
		private DbController m_ctlr = null;
		private bool		m_disposed = false;

		public StatTable()
		{
			m_ctlr = DbController.Instance();
		}
		~StatTable()
		{
			Dispose(false);
		}

		public int Install(int i_StatSourceTypeId, string i_StatName)
		{
			return InstallStat(i_StatSourceTypeId,i_StatName,
							   i_StatName,StatDataTypeEnum.kInt64,8);
		}
		public int Install(int i_StatSourceTypeId,
							string i_StatName,
							StatDataTypeEnum i_DataType,
							int i_DataSize)
		{
			return InstallStat(i_StatSourceTypeId,i_StatName,
							   i_StatName,i_DataType,i_DataSize);
		}
		/// <summary>
		/// The overloads taking i_DbName let the column name differ from the stat name; only DbName
		/// is cleaned, while Name is stored and looked up as given.
		/// </summary>
		public int Install(int i_StatSourceTypeId, string i_StatName,
							string i_DbName)
		{
		
			return InstallStat(i_StatSourceTypeId,i_StatName,
								i_DbName,StatDataTypeEnum.kInt64,8);
		}
		public int Install(int i_StatSourceTypeId,
							string i_StatName,
							string i_DbName,
							StatDataTypeEnum i_DataType,
							int i_DataSize)
		{
			return InstallStat(i_StatSourceTypeId,i_StatName,
								i_DbName,i_DataType,i_DataSize);
		}
		/// <summary>
		/// Remove any chars in i_Name
		/// that cause issues w/ sql server
		/// as a column name
		/// </summary>
		private string CleanDbName(string i_dbName)
		{
			// A null name throws NullReferenceException here. The steps below drop punctuation,
			// turn brackets into underscores, spell out % and #, and collapse double underscores.
			i_dbName.Trim();
			System.Text.StringBuilder s = new System.Text.StringBuilder(i_dbName);
			s = s.Replace("~","");
			s = s.Replace("!","");
			s = s.Replace("@","");
			s = s.Replace("$","");
			s = s.Replace("^","");
			s = s.Replace("&","");
			s = s.Replace("*","");
			s = s.Replace("+","");
			s = s.Replace("'","");
			s = s.Replace("\"","");
			s = s.Replace("`","");
			s = s.Replace("\\","");
			s = s.Replace("/","");
			s = s.Replace("|","");
			s = s.Replace(",","");

			s = s.Replace("(","_");
			s = s.Replace(")","_");
			s = s.Replace("[","_");
			s = s.Replace("]","_");
			s = s.Replace("{","_");
			s = s.Replace("}","_");
			s = s.Replace("<","_");
			s = s.Replace(">","_");
		
			s = s.Replace("%","_Pct_");
			s = s.Replace("#","Num");
			s = s.Replace(" ","_");

			// This is a single left-to-right pass: "Avg (ms) %" reaches this line as
			// "Avg__ms___Pct_" and leaves as "Avg_ms__Pct_". The triple underscore yields one
			// replaced pair plus a leftover underscore.
			s = s.Replace("__","_");
			// Only the first three characters are searched, so this strips a leading,
			// case-sensitive "Sys" and leaves any later one. A name shorter than three characters
			// is searched whole. This runs before the leading
			// underscore goes, so "_SysX" ends as "SysX".
			s.Replace("Sys","",0,Math.Min(3,s.Length));
			// Removes at most one leading underscore. If every character was stripped and the
			// builder is empty, this call throws ArgumentOutOfRangeException, because start 0 plus
			// count 1 exceeds length 0.
			s.Replace("_","",0,1);
			// Drops one trailing underscore, so "Avg_ms__Pct_" ends as "Avg_ms__Pct".
			s.Replace("_","",s.Length-1,1);
			
			return s.ToString();
		}
		/// <summary>
		/// Add a new statistic 
		/// </summary>
		private int InstallStat(int i_StatSourceTypeId,
								string i_StatName,
								string i_DbName,
								StatDataTypeEnum i_DataType,
								int i_DataSize)
		{
			//see if this stat has already been installed
			int statId = 0;
			try
			{
				// GetId has no try/catch, so only UnknownStatException means "not installed", and
				// database errors propagate raw. A stored StatId of 0 also counts as absent.
				statId = GetId(i_StatSourceTypeId,i_StatName);
			}
			catch(UnknownStatException)
			{
				statId = 0;
			}
			if(statId!=0)
			{
				//stat already installed
				return statId;
			}
		
			IDbCommand cmd = null;
			IDataParameter p1 = null;
			IDataParameter p2 = null;
			IDataParameter p3 = null;
			IDataParameter p4 = null;
			IDataParameter p5 = null;
			IDataParameter p6 = null;
			// Same three provider branches as the lookups. ODBC and OLE DB bind by position, and
			// an unmatched provider leaves p1 null, so the assignment below throws
			// NullReferenceException.
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					cmd.CommandText = @"INSERT INTO Stats_MD 
							(StatId,StatSourceTypeId,Name,DbName,DataType,DataSize) 
										Values(@p0,@p1,@p2,@p3,@p4,@p5)";
				
					p1 = new SqlParameter("@p0",SqlDbType.Int,4,"StatId");
					p2 = new SqlParameter("@p1",SqlDbType.Int,4,"StatSourceTypeId");
					p3 = new SqlParameter("@p2",SqlDbType.VarChar,255,"Name");
					p4 = new SqlParameter("@p3",SqlDbType.VarChar,255,"DbName");
					p5 = new SqlParameter("@p4",SqlDbType.VarChar,50,"DataType");
					p6 = new SqlParameter("@p5",SqlDbType.Int,4,"DataSize");

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);
					cmd.Parameters.Add(p5);
					cmd.Parameters.Add(p6);
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					cmd.CommandText = @"INSERT INTO Stats_MD 
							(StatId,StatSourceTypeId,Name,DbName,DataType,DataSize) 
										Values(?,?,?,?,?,?)";
				
					p1 = new OdbcParameter("@p0",OdbcType.Int,4,"StatId");
					p2 = new OdbcParameter("@p1",OdbcType.Int,4,"StatSourceTypeId");
					p3 = new OdbcParameter("@p2",OdbcType.VarChar,255,"Name");
					p4 = new OdbcParameter("@p3",OdbcType.VarChar,255,"DbName");
					p5 = new OdbcParameter("@p4",OdbcType.VarChar,50,"DataType");
					p6 = new OdbcParameter("@p5",OdbcType.Int,4,"DataSize");

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);
					cmd.Parameters.Add(p5);
					cmd.Parameters.Add(p6);
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					cmd.CommandText = @"INSERT INTO Stats_MD 
							(StatId,StatSourceTypeId,Name,DbName,DataType,DataSize) 
										Values(?,?,?,?,?,?)";
				
					p1 = new OleDbParameter("@p0",OleDbType.Integer,4,"StatId");
					p2 = new OleDbParameter("@p1",OleDbType.Integer,4,"StatSourceTypeId");
					p3 = new OleDbParameter("@p2",OleDbType.VarChar,255,"Name");
					p4 = new OleDbParameter("@p3",OleDbType.VarChar,255,"DbName");
					p5 = new OleDbParameter("@p4",OleDbType.VarChar,50,"DataType");
					p6 = new OleDbParameter("@p5",OleDbType.Integer,4,"DataSize");

					cmd.Parameters.Add(p1);
					cmd.Parameters.Add(p2);
					cmd.Parameters.Add(p3);
					cmd.Parameters.Add(p4);
					cmd.Parameters.Add(p5);
					cmd.Parameters.Add(p6);
					break;
			}

			int nextId;
			// Requests a block of one id; both out arguments are nextId, so it keeps whichever
			// value the controller writes last.
			m_ctlr.GetNextIdBlock(1,out nextId,out nextId);
			p1.Value = nextId;
			p2.Value = i_StatSourceTypeId;
			p3.Value = i_StatName;
			p4.Value = CleanDbName(i_DbName);
			// The DataType parameter is VarChar(50) while the value is the enum's int, so it
			// travels as text. For example, kString goes in as "200", and GetDataType's
			// Convert.ToInt32 reads it back as 200.
			p5.Value = (int)i_DataType;
			p6.Value = i_DataSize;

			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;

			if(cmd.Connection.State == ConnectionState.Closed)
			{
				cmd.Connection.Open();
			}
		
			cmd.ExecuteNonQuery();
			
			// Returns the id bound before the insert, not one read back from Stats_MD.
			return (int)p1.Value;
		}
		public int GetId(int i_StatSourceTypeId,string i_StatName)
		{
			IDbCommand cmd = null;
			string namePlaceholder = "?";
			// Builds the provider's own command type so that the name marker can match it: named
			// @p0 for SqlClient, positional "?" otherwise. An unmatched provider leaves cmd null,
			// and the CommandText assignment throws NullReferenceException.
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					cmd = new SqlCommand();
					namePlaceholder = "@p0";
					break;
				case "xDb_Odbc":
					cmd = new OdbcCommand();
					break;
				case "xDb_OleDb":
					cmd = new OleDbCommand();
					break;
			}
			string sql = @"SELECT StatId FROM Stats_MD 
							WHERE
								StatSourceTypeId = " + i_StatSourceTypeId +
								" AND Name ="+namePlaceholder;
			cmd.CommandText = sql;
			IDbDataParameter nameParam = cmd.CreateParameter();
			nameParam.ParameterName = "@p0";
			// A null stat name is sent as an empty string and matches rows whose Name is empty.
			nameParam.Value = i_StatName ?? "";
			cmd.Parameters.Add(nameParam);
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;

			if(cmd.Connection.State == ConnectionState.Closed)
			{
				cmd.Connection.Open();
			}
		
			// ExecuteScalar returns null when no row matches the source type and name.
			object statId = cmd.ExecuteScalar();
			if(statId ==null)
			{
				throw new UnknownStatException("Unknown Stat '"+i_StatName+"'");
			}
			return Convert.ToInt32(statId);
		}
		public int GetDataType(int i_StatId)
		{
			IDbCommand cmd = null;
			cmd = m_ctlr.GetDbCommand();
			string sql = @"SELECT DataType FROM Stats_MD 
							WHERE StatId = "+i_StatId;
			cmd.CommandText = sql;
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;

			if(cmd.Connection.State == ConnectionState.Closed)
			{
				cmd.Connection.Open();
			}
		
			// No row gives null and UnknownStatException; a NULL DataType arrives as DBNull, which
			// Convert.ToInt32 rejects with InvalidCastException.
			object dataType = cmd.ExecuteScalar();
			if(dataType == null)
			{
				throw new UnknownStatException("Unknown Stat Id'"+i_StatId +"'");
			}
			return Convert.ToInt32(dataType);
		}
		public string GetDbName(int i_StatId)
		{
			IDbCommand cmd = null;
			cmd = m_ctlr.GetDbCommand();
			string sql = @"SELECT DbName FROM Stats_MD 
							WHERE StatId = "+i_StatId;
			cmd.CommandText = sql;
			cmd.Connection = m_ctlr.GetConnection(false);
			cmd.CommandTimeout = 20;

			if(cmd.Connection.State == ConnectionState.Closed)
			{
				cmd.Connection.Open();
			}
		
			// A NULL DbName arrives as DBNull, which Convert.ToString turns into an empty string.
			object dbName = cmd.ExecuteScalar();
			if(dbName == null)
			{
				throw new UnknownStatException("Unknown Stat Id'"+i_StatId+"'");
			}
			return Convert.ToString(dbName);
		}
		/// <summary>
		/// There is no try/catch here, so errors reach the caller as the provider raised them. Fill
		/// opens and closes the connection itself when it starts closed.
		/// </summary>
		public DataTable GetList(int i_StatSourceTypeID)
		{
			DataTable results = new DataTable();
			DbDataAdapter da = null;
			IDbConnection conn = null;
			string sel = @"SELECT StatId,Name 
						FROM Stats_MD WHERE StatSourceTypeID="+i_StatSourceTypeID;
			conn = m_ctlr.GetConnection(false);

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
			
			da.MissingMappingAction= MissingMappingAction.Passthrough;
			da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
		
			da.Fill(results);
			return results;
		}
	}
}
