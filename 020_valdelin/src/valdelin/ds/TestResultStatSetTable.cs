/*
 * Stores and reads back stat instance ids (IIDs), the per-consumer view map of those IIDs, and the
 * timestamped stat samples recorded against them. Each method builds its ADO.NET objects for the
 * SqlClient, Odbc or OleDb provider named by the shared DbController's DataProvider string. IID
 * rows are written one at a time by SaveIID or as a batch by SaveIIDs, and IncrementIIDPositions
 * shifts SeqNum values to open a slot at a given position. Samples either go straight to
 * TestResultStats through LogStat or are queued on the controller through QueueStat. The GetStats
 * overloads flush that queue and then return a reader over the samples together with the largest
 * sample count found for any one IID.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using valdelin.ct;
using valdelin.ds;
using System.Collections;


namespace valdelin.ds 
{
	/// <summary>
	/// Summary description for TestResultStatSetTable.
	/// </summary>
	internal class TestResultStatSetTable : IDisposable
	{
		//******
		// all -ts- down in this class refers to TimeStamp, not TimeSpan
		//******

		DbController m_ctlr = null;

		/// <summary>
		/// Set by Dispose(bool) on its first call and never cleared; no resource is released when
		/// it changes.
		/// </summary>
		private bool m_disposed = false;

		//--------------------------------------------------------
		//no constructor is defined in .ds files
		//so here is the default
		public TestResultStatSetTable()
		{
			// DbController.Instance() is used rather than a new controller, so every instance of
			// this class works against the same controller and shares its connections, its id
			// allocator and its stats queue.
			m_ctlr = DbController.Instance();
		}


		//Destructor
		~TestResultStatSetTable()
		{
			// The finalizer passes false so that, if Dispose(bool) ever handles managed objects,
			// it leaves them alone during finalization.
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Dispose(true) has already run, so finalization is switched off for this object.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Its only effect is to set m_disposed; the branch for a first call is empty, so the
		/// result is the same whether disposing is true or false.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
			}
			m_disposed = true;

		}

		/// <summary>
		/// Inserts one ViewIIDMap row for a consumer from a change record, taking the row's IID
		/// from i_iidMap keyed by the record's resultIndex; neither ref argument is reassigned.
		/// </summary>
		public void SaveIIDMap(int i_statConsumerId, ref DeliveryChangeInfo i_changeInfo, ref Hashtable i_iidMap)
		{
			IDbCommand icmd = null;
			IDbConnection oConnection = null;
			IDataParameter param = null;
			IDataParameter param2 = null;
			IDataParameter param3 = null;
			IDataParameter param4 = null;
			IDataParameter param5 = null;
			IDataParameter param6 = null;
			IDataParameter param7 = null;
			IDataParameter param8 = null;
			IDataParameter param9 = null;

			// An unrecognised DataProvider falls through to default and leaves icmd and every
			// param null, so the first .Value assignment below throws NullReferenceException.
			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					icmd = new System.Data.SqlClient.SqlCommand();
					// SqlClient binds by name, so @p0 to @p8 are matched against the placeholders
					// in this text and not by the order of Parameters.Add.
					icmd.CommandText = "INSERT INTO ViewIIDMap(StatConsumerId,IID,SeqNum,\r\n\t\t\t\t\t\t\t\tCsvStatLabel,CsvFunctionLabel,StatSpecCaption, \r\n                                FilterGroupToolTip,ChangeMsgTimeStamp,StatSpecIndex) \r\n\t\t\t\t\t\t\tValues(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
					param = new System.Data.SqlClient.SqlParameter("@p0",System.Data.SqlDbType.Int,4,"StatConsumerId");
					param2 = new System.Data.SqlClient.SqlParameter("@p1",System.Data.SqlDbType.BigInt,8,"IID");
					param3 = new System.Data.SqlClient.SqlParameter("@p2",System.Data.SqlDbType.Int,4,"SeqNum");
					param4 = new System.Data.SqlClient.SqlParameter("@p3",System.Data.SqlDbType.VarChar,255,"CsvStatLabel");
					param5 = new System.Data.SqlClient.SqlParameter("@p4",System.Data.SqlDbType.VarChar,255,"CsvFunctionLabel");
					param6 = new System.Data.SqlClient.SqlParameter("@p5",System.Data.SqlDbType.VarChar,255,"StatSpecCaption");
					param7 = new System.Data.SqlClient.SqlParameter("@p6",System.Data.SqlDbType.VarChar,255,"FilterGroupToolTip");
					param8 = new System.Data.SqlClient.SqlParameter("@p7",System.Data.SqlDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.SqlClient.SqlParameter("@p8",System.Data.SqlDbType.Int,4,"StatSpecIndex");

					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param5);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
						
					break;
				case "xDb_Odbc":
					icmd = new System.Data.Odbc.OdbcCommand();
					// Odbc and OleDb bind '?' placeholders by position, so the Parameters.Add
					// order below must follow the column list exactly; the "@p" names are not used
					// for binding.
					icmd.CommandText = "INSERT INTO ViewIIDMap(StatConsumerId,IID,SeqNum,\r\n\t\t\t\t\t\t\t\tCsvStatLabel,CsvFunctionLabel,StatSpecCaption, \r\n                                FilterGroupToolTip,ChangeMsgTimeStamp,StatSpecIndex) \r\n\t\t\t\t\t\t\tValues(?,?,?,?,?,?,?,?,?)";
					param =  new System.Data.Odbc.OdbcParameter("@p0",System.Data.Odbc.OdbcType.Int,4,"StatConsumerId");
					param2 = new System.Data.Odbc.OdbcParameter("@p1",System.Data.Odbc.OdbcType.BigInt,8,"IID");
					param3 = new System.Data.Odbc.OdbcParameter("@p2",System.Data.Odbc.OdbcType.Int,4,"SeqNum");
					param4 = new System.Data.Odbc.OdbcParameter("@p3",System.Data.Odbc.OdbcType.VarChar,255,"CsvStatLabel");
					param5 = new System.Data.Odbc.OdbcParameter("@p4",System.Data.Odbc.OdbcType.VarChar,255,"CsvFunctionLabel");
					param6 = new System.Data.Odbc.OdbcParameter("@p5",System.Data.Odbc.OdbcType.VarChar,255,"StatSpecCaption");
					param7 = new System.Data.Odbc.OdbcParameter("@p6",System.Data.Odbc.OdbcType.VarChar,255,"FilterGroupToolTip");
					param8 = new System.Data.Odbc.OdbcParameter("@p7",System.Data.Odbc.OdbcType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.Odbc.OdbcParameter("@p8",System.Data.Odbc.OdbcType.Int,8,"StatSpecIndex");

					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param5);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
					
					break;
				case "xDb_OleDb":
					icmd = new System.Data.OleDb.OleDbCommand();
					icmd.CommandText = "INSERT INTO ViewIIDMap(StatConsumerId,IID,SeqNum,\r\n\t\t\t\t\t\t\t\tCsvStatLabel,CsvFunctionLabel,StatSpecCaption, \r\n                                FilterGroupToolTip,ChangeMsgTimeStamp,StatSpecIndex) \r\n\t\t\t\t\t\t\t    Values(?,?,?,?,?,?,?,?,?)";
					param = new System.Data.OleDb.OleDbParameter("@p0",System.Data.OleDb.OleDbType.Integer,4,"StatConsumerId");
					param2 = new System.Data.OleDb.OleDbParameter("@p1",System.Data.OleDb.OleDbType.BigInt,8,"IID");
					param3 = new System.Data.OleDb.OleDbParameter("@p2",System.Data.OleDb.OleDbType.Integer,4,"SeqNum");
					param4 = new System.Data.OleDb.OleDbParameter("@p3",System.Data.OleDb.OleDbType.VarChar,255,"CsvStatLabel");
					param5 = new System.Data.OleDb.OleDbParameter("@p4",System.Data.OleDb.OleDbType.VarChar,255,"CsvFunctionLabel");
					param6 = new System.Data.OleDb.OleDbParameter("@p5",System.Data.OleDb.OleDbType.VarChar,255,"StatSpecCaption");
					param7 = new System.Data.OleDb.OleDbParameter("@p6",System.Data.OleDb.OleDbType.VarChar,255,"FilterGroupToolTip");
					param8 = new System.Data.OleDb.OleDbParameter("@p7",System.Data.OleDb.OleDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.OleDb.OleDbParameter("@p8",System.Data.OleDb.OleDbType.Integer,8,"StatSpecIndex");

					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param5);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);

					break;
				default:
					break;
			}

			int id;					//temporary storage for ids
			// Both out arguments target the same local id.
			m_ctlr.GetNextIdBlock(1,out id, out id);		//Allocate 1 new Ids

			param.Value = i_statConsumerId;
			long x = i_changeInfo.resultIndex;
			// Example: resultIndex 42 is looked up under the string key "42"; a key that is absent
			// gives null, and Convert.ToInt64(null) turns that into 0.
			if(i_iidMap != null)
			{
				param2.Value = Convert.ToInt64(i_iidMap[x.ToString()]);
			}
			param3.Value = i_changeInfo.position;
			param4.Value = i_changeInfo.csvStatLabel ;
			param5.Value = i_changeInfo.csvFunctionLabel;
			param6.Value = i_changeInfo.statSpecCaption;
			param7.Value = i_changeInfo.filterGroupToolTip;
			// Per the class note, timeStamp is a TimeStamp value, stored in a BigInt column.
			param8.Value = i_changeInfo.timeStamp;
			param9.Value = i_changeInfo.statSpecIndex;

			using (oConnection)
			{
				// GetConnection is called with false here; SaveIIDs and the five-argument SaveIID
				// pass true.
				oConnection = m_ctlr.GetConnection(false);		//No CommandText or Transaction
				
				icmd.Connection = oConnection;
				icmd.CommandTimeout = 20;

				// The connection may already be open when it comes back from the controller, so
				// Open is called only when it is Closed.
				if(oConnection.State == ConnectionState.Closed)
				{
					oConnection.Open();
				}

				icmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Convenience overload: calls the five-argument SaveIID with a null change record, so
		/// StatSpecIndex, ChangeMsgTimeStamp and ResultIndex are stored as NULL and SeqNum comes
		/// from i_SeqNum.
		/// </summary>
		public Int64 SaveIID(int i_TestResultId,int i_FilterListId, int i_SeqNum, int i_StatId)
		{
			return SaveIID(i_TestResultId, i_FilterListId, i_SeqNum, i_StatId, null);
		}
		
		/// <summary>
		/// Forwards only i_TestResultId, i_FilterListId, i_SeqNum and i_StatId to the five-argument
		/// SaveIID, along with a null change record.
		/// </summary>
		public long SaveIID(int i_TestResultId,int i_FilterListId, int i_StatConsumerId, int i_SeqNum, int i_StatId, string i_CsvStatLabel, string i_CsvFunctionLabel)
		{
			return SaveIID(i_TestResultId, i_FilterListId, i_SeqNum, i_StatId, null);
		}

		/// <summary>
		/// Inserts one IID row for each iidContainer in iidList, reusing a single prepared command
		/// and a single connection for the whole batch.
		/// </summary>
		public void SaveIIDs(ArrayList iidList)
		{
			IDbCommand icmd = null;
			IDbConnection oConnection = null;
			IDataParameter param = null;
			IDataParameter param2 = null;
			IDataParameter param3 = null;
			IDataParameter param4 = null;
			IDataParameter param6 = null;
			IDataParameter param7 = null;
			IDataParameter param8 = null;
			IDataParameter param9 = null;

			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					icmd = new System.Data.SqlClient.SqlCommand();
					// The SqlClient placeholder names skip numbers (@p4, @p5, @p9, @p11, @p12);
					// each must match the name given to its SqlParameter below.
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex) \r\n\t\t\t\t\t\t\tValues(@p0,@p1,@p2,@p4,@p5,@p9,@p11,@p12)";
					param = new System.Data.SqlClient.SqlParameter("@p0",System.Data.SqlDbType.BigInt,8,"IID");
					param2 = new System.Data.SqlClient.SqlParameter("@p1",System.Data.SqlDbType.Int,4,"TestResultId");
					param3 = new System.Data.SqlClient.SqlParameter("@p2",System.Data.SqlDbType.Int,4,"FilterListId");
					param4 = new System.Data.SqlClient.SqlParameter("@p4",System.Data.SqlDbType.Int,4,"SeqNum");
					param6 = new System.Data.SqlClient.SqlParameter("@p5",System.Data.SqlDbType.Int,4,"StatId");
					param7 = new System.Data.SqlClient.SqlParameter("@p9",System.Data.SqlDbType.Int,4,"StatSpecIndex");
					param8 = new System.Data.SqlClient.SqlParameter("@p11",System.Data.SqlDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.SqlClient.SqlParameter("@p12",System.Data.SqlDbType.Int,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
						
					break;
				case "xDb_Odbc":
					icmd = new System.Data.Odbc.OdbcCommand();
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex)\r\n\t\t\t\t\t\t\tValues(?,?,?,?,?,?,?,?)";
					param = new System.Data.Odbc.OdbcParameter("@p0",System.Data.Odbc.OdbcType.BigInt,8,"IID");
					param2 = new System.Data.Odbc.OdbcParameter("@p1",System.Data.Odbc.OdbcType.Int,4,"TestResultId");
					param3 = new System.Data.Odbc.OdbcParameter("@p2",System.Data.Odbc.OdbcType.Int,4,"FilterListId");
					param4 = new System.Data.Odbc.OdbcParameter("@p4",System.Data.Odbc.OdbcType.Int,4,"SeqNum");
					param6 = new System.Data.Odbc.OdbcParameter("@p5",System.Data.Odbc.OdbcType.Int,4,"StatId");
					param7 = new System.Data.Odbc.OdbcParameter("@p9",System.Data.Odbc.OdbcType.Int,4,"StatSpecIndex");
					param8 = new System.Data.Odbc.OdbcParameter("@p11",System.Data.Odbc.OdbcType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.Odbc.OdbcParameter("@p12",System.Data.Odbc.OdbcType.Int,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
					
					break;
				case "xDb_OleDb":
					icmd = new System.Data.OleDb.OleDbCommand();
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex)\r\n\t\t\t\t\t\t\tValues(?,?,?,?,?,?,?,?)";
					param = new System.Data.OleDb.OleDbParameter("@p0",System.Data.OleDb.OleDbType.BigInt,8,"IID");
					param2 = new System.Data.OleDb.OleDbParameter("@p1",System.Data.OleDb.OleDbType.Integer,4,"TestResultId");
					param3 = new System.Data.OleDb.OleDbParameter("@p2",System.Data.OleDb.OleDbType.Integer,4,"FilterListId");
					param4 = new System.Data.OleDb.OleDbParameter("@p4",System.Data.OleDb.OleDbType.Integer,4,"SeqNum");
					param6 = new System.Data.OleDb.OleDbParameter("@p5",System.Data.OleDb.OleDbType.Integer,4,"StatId");
					param7 = new System.Data.OleDb.OleDbParameter("@p9",System.Data.OleDb.OleDbType.Integer,4,"StatSpecIndex");
					param8 = new System.Data.OleDb.OleDbParameter("@p11",System.Data.OleDb.OleDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.OleDb.OleDbParameter("@p12",System.Data.OleDb.OleDbType.Integer,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
					break;
				default:
					break;
			}

			int id;					//temporary storage for ids
			// The connection is opened once before the loop and disposed by the using block when
			// the loop ends or throws, so an empty list opens a connection and inserts nothing.
			using(oConnection = m_ctlr.GetConnection(true))		//No CommandText or Transaction
			{
				icmd.Connection = oConnection;
				icmd.CommandTimeout = 20;

				if(oConnection.State == ConnectionState.Closed)
				{
					oConnection.Open();
				}

				// foreach casts each ArrayList element to iidContainer, so an element of any other
				// type throws InvalidCastException; rows already inserted before it stay inserted.
				foreach(iidContainer iid in iidList)
				{
					// A new id is drawn from the controller for every element, so each row gets
					// its own IID.
					m_ctlr.GetNextIdBlock(1,out id, out id);		//Allocate 1 new Ids
					param.Value = id;
					param2.Value = iid.testResultId;
					param3.Value = iid.filterGroupId;
					param4.Value = iid.position;
					param6.Value = iid.statId;
					// The three optional columns are reset to DBNull on every pass because the
					// parameter objects are reused; without this a row with no changeInfo would
					// inherit the previous row's values.
					param7.Value = DBNull.Value;
					param8.Value = DBNull.Value;
					param9.Value = DBNull.Value;

					// When a change record is present, its position takes the place of
					// iid.position as SeqNum, and the three optional columns are filled from it.
					if(iid.changeInfo != null)
					{
						param4.Value = iid.changeInfo.position;
						param7.Value = iid.changeInfo.statSpecIndex;
						param8.Value = iid.changeInfo.timeStamp;
						param9.Value = iid.changeInfo.resultIndex;
					}

					icmd.ExecuteNonQuery();
				} // for each
			} // using
		}

		/// <summary>
		/// Inserts a single IID row under a newly allocated id and returns that id; changeInfo is
		/// optional and works as it does in SaveIIDs.
		/// </summary>
		public long SaveIID(int i_TestResultId, int i_FilterListId, int i_SeqNum, int i_StatId, DeliveryChangeInfo changeInfo)
		{
			IDbCommand icmd = null;
			IDbConnection oConnection = null;
			IDataParameter param = null;
			IDataParameter param2 = null;
			IDataParameter param3 = null;
			IDataParameter param4 = null;
			IDataParameter param6 = null;
			IDataParameter param7 = null;
			IDataParameter param8 = null;
			IDataParameter param9 = null;

			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					icmd = new System.Data.SqlClient.SqlCommand();
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex) \r\n\t\t\t\t\t\t\tValues(@p0,@p1,@p2,@p4,@p5,@p9,@p11,@p12)";
					param = new System.Data.SqlClient.SqlParameter("@p0",System.Data.SqlDbType.BigInt,8,"IID");
					param2 = new System.Data.SqlClient.SqlParameter("@p1",System.Data.SqlDbType.Int,4,"TestResultId");
					param3 = new System.Data.SqlClient.SqlParameter("@p2",System.Data.SqlDbType.Int,4,"FilterListId");
					param4 = new System.Data.SqlClient.SqlParameter("@p4",System.Data.SqlDbType.Int,4,"SeqNum");
					param6 = new System.Data.SqlClient.SqlParameter("@p5",System.Data.SqlDbType.Int,4,"StatId");
					param7 = new System.Data.SqlClient.SqlParameter("@p9",System.Data.SqlDbType.Int,4,"StatSpecIndex");
					param8 = new System.Data.SqlClient.SqlParameter("@p11",System.Data.SqlDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.SqlClient.SqlParameter("@p12",System.Data.SqlDbType.Int,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
						
					break;
				case "xDb_Odbc":
					icmd = new System.Data.Odbc.OdbcCommand();
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex)\r\n\t\t\t\t\t\t\tValues(?,?,?,?,?,?,?,?)";
					param = new System.Data.Odbc.OdbcParameter("@p0",System.Data.Odbc.OdbcType.BigInt,8,"IID");
					param2 = new System.Data.Odbc.OdbcParameter("@p1",System.Data.Odbc.OdbcType.Int,4,"TestResultId");
					param3 = new System.Data.Odbc.OdbcParameter("@p2",System.Data.Odbc.OdbcType.Int,4,"FilterListId");
					param4 = new System.Data.Odbc.OdbcParameter("@p4",System.Data.Odbc.OdbcType.Int,4,"SeqNum");
					param6 = new System.Data.Odbc.OdbcParameter("@p5",System.Data.Odbc.OdbcType.Int,4,"StatId");
					param7 = new System.Data.Odbc.OdbcParameter("@p9",System.Data.Odbc.OdbcType.Int,4,"StatSpecIndex");
					param8 = new System.Data.Odbc.OdbcParameter("@p11",System.Data.Odbc.OdbcType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.Odbc.OdbcParameter("@p12",System.Data.Odbc.OdbcType.Int,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
					
					break;
				case "xDb_OleDb":
					icmd = new System.Data.OleDb.OleDbCommand();
					icmd.CommandText = "INSERT INTO IID(IID,TestResultId,\r\n\t\t\t\t\t\t\t\tFilterListId,SeqNum,StatId,StatSpecIndex,ChangeMsgTimeStamp,ResultIndex)\r\n\t\t\t\t\t\t\tValues(?,?,?,?,?,?,?,?)";
					param = new System.Data.OleDb.OleDbParameter("@p0",System.Data.OleDb.OleDbType.BigInt,8,"IID");
					param2 = new System.Data.OleDb.OleDbParameter("@p1",System.Data.OleDb.OleDbType.Integer,4,"TestResultId");
					param3 = new System.Data.OleDb.OleDbParameter("@p2",System.Data.OleDb.OleDbType.Integer,4,"FilterListId");
					param4 = new System.Data.OleDb.OleDbParameter("@p4",System.Data.OleDb.OleDbType.Integer,4,"SeqNum");
					param6 = new System.Data.OleDb.OleDbParameter("@p5",System.Data.OleDb.OleDbType.Integer,4,"StatId");
					param7 = new System.Data.OleDb.OleDbParameter("@p9",System.Data.OleDb.OleDbType.Integer,4,"StatSpecIndex");
					param8 = new System.Data.OleDb.OleDbParameter("@p11",System.Data.OleDb.OleDbType.BigInt,8,"ChangeMsgTimeStamp");
					param9 = new System.Data.OleDb.OleDbParameter("@p12",System.Data.OleDb.OleDbType.Integer,4,"ResultIndex");
	
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					icmd.Parameters.Add(param4);
					icmd.Parameters.Add(param6);
					icmd.Parameters.Add(param7);
					icmd.Parameters.Add(param8);
					icmd.Parameters.Add(param9);
					break;
				default:
					break;
			}

			int id;					//temporary storage for ids
			// Only one id is requested, so one SaveIID call uses exactly one value from the
			// controller's id sequence.
			m_ctlr.GetNextIdBlock(1,out id, out id);		//Allocate 1 new Ids
			param.Value = id;
			param2.Value = i_TestResultId;
			param3.Value = i_FilterListId;
			param4.Value = i_SeqNum;
			param6.Value = i_StatId;
			// Without a change record the three optional columns are stored as SQL NULL.
			param7.Value = DBNull.Value;
			param8.Value = DBNull.Value;
			param9.Value = DBNull.Value;

			// Example: i_SeqNum 3 with changeInfo.position 5 stores SeqNum 5.
			if(changeInfo != null)
			{
				param4.Value = changeInfo.position;
				param7.Value = changeInfo.statSpecIndex;
				param8.Value = changeInfo.timeStamp;
				param9.Value = changeInfo.resultIndex;
			}

			using (oConnection = m_ctlr.GetConnection(true))		//No CommandText or Transaction
			{
				icmd.Connection = oConnection;
				icmd.CommandTimeout = 20;

				if(oConnection.State == ConnectionState.Closed)
				{
					oConnection.Open();
				}

				icmd.ExecuteNonQuery();
			}
			// param.Value holds the boxed int id assigned above; the cast unboxes it and it is
			// widened to long for the return.
			return (int) param.Value;
		}
	
		/// <summary>
		/// Returns the IID rows of one test result that belong to one consumer, with stat,
		/// source-type and filter-group names joined in, ordered by SeqNum.
		/// </summary>
		public DataTable GetIIDList(int i_TestResultId, int i_StatConsumerId)
		{
			DataTable dt = new DataTable();

    		DbDataAdapter dataAdapter = null;
			IDbConnection oConnection = null;

			// The two ids are ints concatenated straight into the text. The left joins keep IID
			// rows that have no matching stat or filter list, with null names in their place.
			string iCommandText = @"SELECT i.IID, i.TestResultId, i.FilterListId, i.StatConsumerId, i.SeqNum, i.StatId, 
            i. ChangeMsgTimeStamp, i.StatSpecCaption as StatViewCaption, i.statSpecIndex_View, i.FilterGroupTooltip as StatViewToolTip ,
            i.ResultIndex, s.Name As StatName, t.Name As StatSourceType, f.Name As FilterGroupCaption
            FROM vwIID i left outer join Stats_MD s ON i.StatId = s.StatId
            full outer join StatSourceTypes_MD t ON s.StatSourceTypeId = t.StatSourceTypeId
            left outer join FilterLists f ON i.FilterListId = f.FilterListId
            WHERE i.TestResultId = " + i_TestResultId +
            " AND i.StatConsumerId = " + i_StatConsumerId + " ORDER BY i.SeqNum ASC";

			// This overload of GetConnection takes the test result id; the using block disposes
			// the connection after Fill.
			using(oConnection = m_ctlr.GetConnection(i_TestResultId))
			{
				switch(m_ctlr.DataProvider)
				{
					case "xDb_SqlClient":
						dataAdapter = new SqlDataAdapter(iCommandText,(SqlConnection)oConnection);
						break;
					case "xDb_OleDb":
						dataAdapter = new OleDbDataAdapter(iCommandText,(OleDbConnection)oConnection);
						break;
					case "xDb_Odbc":
						dataAdapter = new OdbcDataAdapter(iCommandText,(OdbcConnection)oConnection);
						break;
					default:
						break;
				}
				// Passthrough together with Add lets Fill build the DataTable's columns from
				// whatever the SELECT returns, so no table mappings or predefined schema are
				// needed.
				dataAdapter.MissingMappingAction = MissingMappingAction.Passthrough;
				dataAdapter.MissingSchemaAction = MissingSchemaAction.Add;
				// DbDataAdapter.Fill opens a closed connection itself and closes it again
				// afterwards. With an unrecognised provider, dataAdapter is still null and this
				// throws.
				dataAdapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Returns ResultIndex and IID pairs for a test result, ordered by SeqNum; the result is
		/// suitable for building the resultIndex-to-IID lookup that SaveIIDMap reads.
		/// </summary>
		public DataTable GetIIDMap(int i_testResultId)
		{
			DataTable dtrMap = new DataTable();

			DbDataAdapter dataAdapter = null;
			IDbConnection oConnection = null;

			string iCommandText = "select ResultIndex, IID from IID where TestResultId = " + i_testResultId + " ORDER BY SeqNum ASC";
			// The full SQL text is written to the log at trace level before it runs.
			valdelin.ct.Services.Log.Write(iCommandText, ct.Log.eLevel.kTrace);

			using(oConnection = m_ctlr.GetConnection(i_testResultId))
			{
				switch(m_ctlr.DataProvider)
				{
					case "xDb_SqlClient":
						dataAdapter = new SqlDataAdapter(iCommandText,(SqlConnection)oConnection);
						break;
					case "xDb_OleDb":
						dataAdapter = new OleDbDataAdapter(iCommandText,(OleDbConnection)oConnection);
						break;
					case "xDb_Odbc":
						dataAdapter = new OdbcDataAdapter(iCommandText,(OdbcConnection)oConnection);
						break;
					default:
						break;
				}
				dataAdapter.MissingMappingAction = MissingMappingAction.Passthrough;
				dataAdapter.MissingSchemaAction = MissingSchemaAction.Add;
				dataAdapter.Fill(dtrMap);
			}
			return dtrMap;
		}


		/// <summary>
		/// One queued sample: an IID, a timestamp and a value, created by QueueStat and placed on
		/// the controller's shared queue.
		/// </summary>
		internal class DbStatInstance
		{
			public	DbStatInstance(long i_iid, long i_ts, long i_val)
			{
				iid = i_iid;
				ts = i_ts;
				val = i_val;
			}
			public long iid;
			public long ts;
			public long val;
		} // class DbStatInstance

		/// <summary>
		/// Defers a sample write by putting it on the controller's queue instead of running an
		/// INSERT now.
		/// </summary>
		public void QueueStat(long i_IID, long i_TimeStamp, long i_StatValue, bool i_UnBlock)
		{
			DbStatInstance stat = new DbStatInstance(i_IID,i_TimeStamp,i_StatValue);
			m_ctlr.m_syncStatsQueue.Enqueue(stat);
		
			// Example: with 999 items already queued, a call with i_UnBlock true raises the count
			// to 1000 and sets the event; calls with i_UnBlock false never set it, however long
			// the queue grows.
			if (i_UnBlock && m_ctlr.m_syncStatsQueue.Count >= 1000)
			{
				m_ctlr.m_blockQueueProcessing.Set();
			}
			return;
		}

		/// <summary>
		/// Writes one sample to TestResultStats at once on a connection from GetConnection(false),
		/// without going through the queue.
		/// </summary>
		internal void 
			LogStat(long i_IID, long i_TimeStamp, long i_StatValue)
		{
			IDbCommand icmd = null;
			IDataParameter param = null;
			IDataParameter param2 = null;
			IDataParameter param3 = null;

			switch(m_ctlr.DataProvider)
			{
				case "xDb_SqlClient":
					icmd = new System.Data.SqlClient.SqlCommand();
					icmd.CommandText = "INSERT INTO TestResultStats(IID,ts,StatValue) \r\n\t\t\t\t\t\t\tValues(@p1,@p2,@p3)";
					param = new System.Data.SqlClient.SqlParameter("@p1",System.Data.SqlDbType.BigInt,8,"IID");
					param2 = new System.Data.SqlClient.SqlParameter("@p2",System.Data.SqlDbType.BigInt,8,"ts");
					param3 = new System.Data.SqlClient.SqlParameter("@p3",System.Data.SqlDbType.BigInt,8,"StatValue");
					
					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					
					break;
				case "xDb_Odbc":
					icmd = new System.Data.Odbc.OdbcCommand();
					icmd.CommandText = "INSERT INTO TestResultStats(IID,ts,StatValue) \r\n\t\t\t\t\t\t\tValues(?,?,?)";
					param = new System.Data.Odbc.OdbcParameter("@p1",System.Data.Odbc.OdbcType.BigInt,8,"IID");
					param2 = new System.Data.Odbc.OdbcParameter("@p2",System.Data.Odbc.OdbcType.BigInt,8,"ts");
					param3 = new System.Data.Odbc.OdbcParameter("@p3",System.Data.Odbc.OdbcType.BigInt,8,"StatValue");

					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					
					break;
				case "xDb_OleDb":
					icmd = new System.Data.OleDb.OleDbCommand();
					icmd.CommandText = "INSERT INTO TestResultStats(IID,ts,StatValue) \r\n\t\t\t\t\t\t\tValues(?,?,?)";
					param = new System.Data.OleDb.OleDbParameter("@p1",System.Data.OleDb.OleDbType.BigInt,8,"IID");
					param2 = new System.Data.OleDb.OleDbParameter("@p2",System.Data.OleDb.OleDbType.BigInt,8,"ts");
					param3 = new System.Data.OleDb.OleDbParameter("@p3",System.Data.OleDb.OleDbType.BigInt,8,"StatValue");

					icmd.Parameters.Add(param);
					icmd.Parameters.Add(param2);
					icmd.Parameters.Add(param3);
					break;
				default:
					break;
			}

			param.Value = i_IID;
			param2.Value = i_TimeStamp;
			param3.Value = i_StatValue;

			// The connection is attached through icmd.Connection and opened there if it is Closed;
			// this method does not dispose it.
			icmd.Connection = m_ctlr.GetConnection(false);		//No CommandText or Transaction
			icmd.CommandTimeout = 20;

			if(icmd.Connection.State == ConnectionState.Closed) 
			{
				icmd.Connection.Open();
			}

			icmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Get all declared stats for a given test result.
		/// </summary>
		/// <Param name="i_testResultId">TestResult whose iid's we're after</Param>
		/// <Param name="o_SetCount">the number of sample sets we're getting back</Param>
		/// <returns>DataReader with stats in them</returns>
		public IDataReader GetStats(int i_testResultId, out int o_SetCount)
		{
			// Filters on test result only; the out value is set to 0 first and then overwritten by
			// LoadStatsReader.
			o_SetCount = 0;
			string iWhereClause = "TestResultId=" + i_testResultId;
			return(LoadStatsReader(i_testResultId, iWhereClause, out o_SetCount));
		}

		/// <summary>
		/// Get all declared stats for a given test result between two bounding timestamps.
		/// </summary>
		/// <Param name="i_testResultId">TestResult whose iid's we're after</Param>
		/// <Param name="o_SetCount">the number of sample sets we're getting back</Param>
		/// <returns>DataReader with stats in them</returns>
		public IDataReader GetStats(int i_testResultId, long i_BeginTimeStamp, long i_EndTimeStamp, out int o_SetCount)
		{
			o_SetCount = 0;
			string iWhereClause = "TestResultId=" + i_testResultId;
			// Both bounds are inclusive: begin 100 and end 200 keep samples with ts 100 and ts
			// 200.
			iWhereClause += " AND ts >= " + i_BeginTimeStamp;
			iWhereClause += " AND ts <= " + i_EndTimeStamp;
			return(LoadStatsReader(i_testResultId, iWhereClause, out o_SetCount));
		}

		/// <summary>
		/// Get all stats for a given test result for a given entity.
		/// </summary>
		/// <Param name="i_testResultId">TestResult whose iid's we're after</Param>
		/// <Param name="i_StatConsumerId">the consumer were interested in</Param>
		/// <Param name="o_SetCount">the number of sample sets we're getting back</Param>
		/// <returns>DataReader with stats in them</returns>
		public IDataReader GetStats(int i_testResultId, int i_StatConsumerId, out int o_SetCount)
		{
			o_SetCount = 0;
			string iWhereClause = "TestResultId=" + i_testResultId;
			// The spelling "StatConsumerID" is the exact text LoadStatsReader looks for to choose
			// the vwIID source; if it is changed here, the consumer filter would run against the
			// IID table.
			iWhereClause += " AND StatConsumerID = " + i_StatConsumerId;
			return(LoadStatsReader(i_testResultId, iWhereClause, out o_SetCount));
		}

		/// <summary>
		/// Get all declared stats for a given test result between two bounding timestamps for a given entity.
		/// </summary>
		/// <Param name="i_testResultId">TestResult whose iid's we're after</Param>
		/// <Param name="i_StatConsumerId">the consumer were interested in</Param>
		/// <Param name="o_SetCount">the number of sample sets we're getting back</Param>
		/// <returns>DataReader with stats in them</returns>
		public IDataReader GetStats(int i_testResultId, int i_StatConsumerId, long i_BeginTimeStamp, long i_EndTimeStamp, out int o_SetCount)
		{
			o_SetCount = 0;
			string iWhereClause = "TestResultId=" + i_testResultId;
			iWhereClause += " AND StatConsumerID = " + i_StatConsumerId;
			iWhereClause += " AND ts >= " + i_BeginTimeStamp;
			iWhereClause += " AND ts <= " + i_EndTimeStamp;
			return(LoadStatsReader(i_testResultId, iWhereClause, out o_SetCount));
		}

		
		/// <summary>
		/// Runs two queries on one connection. The first finds the largest number of samples held
		/// by any single IID, and the second opens a reader over every matching sample.
		/// </summary>
		private IDataReader LoadStatsReader(int i_testResultId, string i_WhereClause, out int o_CountOfSets)
		{
			string sql_cmd = ""; 
			o_CountOfSets = 0;
			IDataReader dbStatsReader = null;
			IDbCommand dbCommand = null;
			IDbConnection dbConn = null;

			valdelin.ct.Services.Log.Write("ds.TestResultStatSetTable.LoadStatsReader()", ct.Log.eLevel.kTrace);
			DSTimer subTimer = new DSTimer();

			// This runs before both queries. QueueStat only puts samples on the controller's
			// queue, so they are not in TestResultStats until something writes them out.
			m_ctlr.FlushStatsQueue();

			dbCommand = m_ctlr.GetDbCommand();
			string iIIDTableName = "IID";
			// IndexOf is case-sensitive, so only the exact text "StatConsumerID" switches the
			// source to vwIID; any other where clause reads from the IID table.
			if(i_WhereClause.IndexOf("StatConsumerID") != -1)
			{
				iIIDTableName = "vwIID";
			}
			// Example: if IID 7 has 3 samples and IID 8 has 5, the inner GROUP BY gives 3 and 5
			// and the outer max gives 5, which becomes o_CountOfSets.
			sql_cmd = "SELECT count(s.ts) AS num_of_samples FROM " + iIIDTableName + " AS i INNER JOIN TestResultStats s ON i.IID = s.IID";
			if(i_WhereClause.Length > 0)
			{
				sql_cmd = sql_cmd + " WHERE " + i_WhereClause;
			}
			sql_cmd = sql_cmd + " GROUP BY s.IID";
			sql_cmd = "select max(tbl.num_of_samples) from ( " + sql_cmd + " ) as tbl";

			valdelin.ct.Services.Log.Write(sql_cmd, ct.Log.eLevel.kTrace);
			subTimer.Start();

			dbConn = m_ctlr.GetConnection(i_testResultId);				//Gets the connection from the most recent transaction
			valdelin.ct.Services.Log.Write(ct.Log.eLevel.kTrace+400, "Created Connection : Elapsed Time = {0}",subTimer.ElapsedTime);
			dbCommand.CommandText = sql_cmd;
			dbCommand.Connection = dbConn;
			dbCommand.CommandTimeout = 300;


			if (dbCommand.Connection.State == ConnectionState.Closed)
			{
				dbCommand.Connection.Open();
			}

			object oResult = dbCommand.ExecuteScalar();
			// With no matching rows, max returns NULL, which arrives as DBNull, and the count
			// stays 0.
			if(oResult != null && oResult != DBNull.Value)
			{
				o_CountOfSets = Convert.ToInt32(oResult);
			}
			else
			{
				o_CountOfSets = 0;
			}

			valdelin.ct.Services.Log.Write(ct.Log.eLevel.kTrace+400, "o_CountOfSets {0}: Elapsed Time {1}",o_CountOfSets, subTimer.ElapsedTime);

			// Samples are ordered by timestamp and then by SeqNum, so the values for one timestamp
			// come out together in IID position order.
			sql_cmd = "Select s.ts, s.StatValue From " + iIIDTableName + " i INNER JOIN TestResultStats s ON i.IID = s.IID";
			if(i_WhereClause.Length > 0)
			{
				sql_cmd = sql_cmd + " WHERE " + i_WhereClause;
			}
			sql_cmd = sql_cmd + " Order By s.ts, i.SeqNum";

			valdelin.ct.Services.Log.Write(sql_cmd, ct.Log.eLevel.kTrace);

			dbCommand.CommandText = sql_cmd;
			dbCommand.Connection = dbConn;
			dbCommand.CommandTimeout = 300;
			if (dbCommand.Connection.State == ConnectionState.Closed)
			{
				dbCommand.Connection.Open();
			}

			//We dirty-read the stats table which can have a partially
			//completed set of related stats in it for the current time.
			dbCommand.Transaction = dbCommand.Connection.BeginTransaction(IsolationLevel.ReadUncommitted);

			// CloseConnection ties the connection to the reader, so the caller has to close the
			// reader to release the connection; this method does not close it.
			dbStatsReader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);
			valdelin.ct.Services.Log.Write(ct.Log.eLevel.kTrace+400, "Executed DataReader : Elapsed Time {0}",subTimer.ElapsedTime);

			return dbStatsReader;
		}

		/// <summary>
		/// Adds 1 to every SeqNum at or after i_fromPosition to open a free slot there; i_entityId
		/// is a StatConsumerId when i_updateMap is true and a TestResultId otherwise.
		/// </summary>
		internal void IncrementIIDPositions(int i_entityId, int i_fromPosition, bool i_updateMap)
		{
			IDbCommand dbCommand = null;
			IDbConnection dbConn = null;
			try
			{
			
				dbCommand = m_ctlr.GetDbCommand();
				dbConn = m_ctlr.GetConnection(false);			//Gets the connection from the most recent transaction

				string iCommandText = String.Empty;
				// Example: SeqNum values 0, 1, 2 with i_fromPosition 1 become 0, 2, 3, which
				// leaves position 1 free for a new row.
				if(i_updateMap)
				{
					iCommandText = "Update ViewIIDMap Set SeqNum = SeqNum + 1 Where SeqNum >= " + i_fromPosition +
						" And StatConsumerId = " + i_entityId;
				}
				else
				{
					iCommandText = "Update IID Set SeqNum = SeqNum + 1 Where SeqNum >= " + i_fromPosition +
						" And TestResultId = " + i_entityId;
				}
				dbCommand.CommandText = iCommandText;
				dbCommand.Connection = dbConn;
				dbCommand.CommandTimeout = 20;
				if (dbCommand.Connection.State == ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}
				// The command is not disposed and the connection stays open after the update.
				dbCommand.ExecuteNonQuery();
			}
			catch(Exception exc)
			{
				// Every failure is written to the console and then rethrown as a ServerException
				// built from the original stack trace, the fixed code string and the message; the
				// original exception object is not passed on.
				Console.WriteLine("{0}\n{1}.{2}\n{3}",exc.Message, exc.Source, exc.TargetSite, exc.StackTrace);
				//translate the exc in to a 'default' exception
				throw new valdelin.ct.ServerException(exc.StackTrace,"Valdelin.DataStore.DatabaseException",exc.Message);
			}
		}
	}
} //namespace valdelin.ds
