/*
 * Reads stored stat data for a test result: the rows of one stat consumer, optionally limited to a
 * timestamp range, and the column headers that describe them. Consumer names are resolved to ids
 * through a StatConsumerTable that the instance owns, while connections and commands come from the
 * shared DbController. Each reader returned by GetCsvData is recorded so that Dispose can close
 * it, so callers should dispose the extractor once they have finished reading. Database failures
 * are written to the console and rethrown as ct.ServerException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;

namespace valdelin.ds
{
	/// <summary> Encapsulates data access to stat definition tables
	/// Thread Safety Issues: None - only One user permitted
	/// </summary>
	internal class CsvDataExtractor : System.IDisposable
	{
		private DbController m_ctlr = null;

		private StatConsumerTable m_statConsumerTable =  null;

		/// <summary>
		/// Readers returned by GetCsvData, kept so that Dispose can close any the caller left open.
		/// </summary>
		private ArrayList m_readersList = null;

		private bool m_disposed = false;

		#region Constructor and Destructor

		public CsvDataExtractor()
		{
			m_ctlr = DbController.Instance();

			m_statConsumerTable = new StatConsumerTable();

			m_readersList = new ArrayList();
		}

		~CsvDataExtractor()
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
		/// Readers and the consumer table are released only on the explicit Dispose path, because
		/// from the finalizer those managed objects may already have been finalized. The flag is
		/// set on both paths, so a second call does nothing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Check if Dispose has already been called.
			if (!m_disposed)
			{
				// If disposing equals true, dispose all managed and unmanaged resources.
				if (disposing)
				{
					if (m_readersList != null)
					{
						// Release the managed resources.
						foreach(IDataReader dataReader in m_readersList)
						{
							if (dataReader != null)
							{
								// Closing the reader also closes its connection, because
								// GetCsvData opens each reader with
								// CommandBehavior.CloseConnection.
								dataReader.Close();

								dataReader.Dispose();
							}
						}
					}

					m_statConsumerTable.Dispose();                        
				}
			}
        
			m_disposed = true;         
		}

		#endregion Constructor and Destructor

		#region Save & Get CsvColumn Methods

		public string GetFileHeaderXml(int i_testResultId, int i_StatConsumerId)
		{		
			return m_statConsumerTable.GetHeaderFieldsXml(i_testResultId, i_StatConsumerId);
		}

		/// <summary>
		/// Builds one ColumnHeader per header row, in the SeqNum order the query returns. An empty
		/// result gives an empty list, and null column values become empty strings through
		/// ToString.
		/// </summary>
		public ArrayList GetColumnHeaders(int i_testResultId, int i_StatConsumerId)
		{
			DataTable table = GetCsvHeaderData(i_testResultId, i_StatConsumerId);

			ArrayList headersList = new ArrayList();

			for(int i  = 0; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];

				ColumnHeader ColumnHeader = new ColumnHeader(string.Empty, string.Empty, string.Empty);

				ColumnHeader.StatName = row["StatName"].ToString();

				ColumnHeader.StatLabel = row["CsvStatLabel"].ToString();

				ColumnHeader.FunctionLabel = row["CsvFunctionLabel"].ToString();

				headersList.Add(ColumnHeader);
			}

			return headersList;
		}


		/// <summary> Gets the unique id for a given stat consumer. Throws exception if 
		/// unknown</summary>
		/// <param name="i_StatConsumerName"> Stat Consumer Name e.g. MAC_FRAME_TX</param>
		/// <returns>Unique Id for stat consumer</returns>
		internal int GetStatConsumerId(int i_TestResultId, string i_StatConsumerName)
		{
			return m_statConsumerTable.GetId(i_TestResultId, i_StatConsumerName);
		}

		internal IDataReader GetCsvData(int i_TestResultId, string i_StatConsumerName,
										long i_BeginTimeStamp, long i_EndTimeStamp)
		{
			IDataReader dataReader = null;

			IDbCommand dbCommand = null;

			try
			{
				dbCommand = m_ctlr.GetDbCommand();

				int statConsumerId = m_statConsumerTable.GetId(i_TestResultId, i_StatConsumerName);

				string sqlSelect = 
					@"SELECT TestResultStats.ts As TimeStamp, TestResultStats.StatValue
						FROM vwIID as IID INNER JOIN TestResultStats ON IID.IID = TestResultStats.IID"
					+ " WHERE IID.TestResultId = " + i_TestResultId
					+ " AND  IID.StatConsumerId = '" + statConsumerId + "'";

				// The range filter applies only when both bounds are positive, so passing 0 for
				// either bound, as the two-argument overload does, returns every timestamp.
				// BETWEEN is inclusive: with begin 100 and end 200, rows stamped 100 and 200 are
				// both kept.
				if (i_BeginTimeStamp > 0 && i_EndTimeStamp > 0)
				{
					sqlSelect += " AND ( TestResultStats.ts BETWEEN " + i_BeginTimeStamp + " AND " + i_EndTimeStamp + " )";
				}

				// Rows come back in timestamp order, and IID orders stats that share a timestamp.
				sqlSelect += " ORDER BY TestResultStats.ts, TestResultStats.IID";

				ct.Services.Log.Write(sqlSelect, ct.Log.eLevel.kTrace);

				dbCommand.CommandText = sqlSelect;

				dbCommand.Connection = m_ctlr.GetConnection(i_TestResultId);

				dbCommand.CommandTimeout = 20;

				if (dbCommand.Connection.State == System.Data.ConnectionState.Closed)
				{
					dbCommand.Connection.Open();
				}

				// Read-uncommitted lets the query see rows that other writers have not committed
				// yet, and it does not wait on their locks.
				dbCommand.Transaction = 
					dbCommand.Connection.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

				// CloseConnection ties the connection to the reader, so the connection stays open
				// after this method returns until the reader is closed.
				dataReader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch (System.Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message,e.Source,e.TargetSite,e.StackTrace);

				throw new ct.ServerException(e.StackTrace,
					"Valdelin.DataStore.DatabaseException",e.Message);
			}

			// Keep track of reader in case we need to close
			m_readersList.Add(dataReader);

			return dataReader;            
		}

		internal IDataReader GetCsvData(int i_TestResultId, string i_StatConsumerName)
		{
			return this.GetCsvData(i_TestResultId, i_StatConsumerName, 0, 0);
		}

		public struct ColumnHeader
		{
			public string StatName;
			public string StatLabel;
			public string FunctionLabel;

			public ColumnHeader(string i_StatName, string i_StatLabel, string i_FunctionLabel)
			{
				this.StatName=i_StatName;
				this.StatLabel = i_StatLabel;
				this.FunctionLabel = i_FunctionLabel;
			}
		}

		#endregion Save & Get CsvColumn Methods

		#region Headers Stuff

		/// <summary>
		/// Loads the header metadata for a consumer: its IID rows joined to their stat names and
		/// sorted by SeqNum. The test result id only chooses the connection, and the query itself
		/// filters by consumer id alone.
		/// </summary>
		private DataTable GetCsvHeaderData(int i_testResultId, int i_StatConsumerId)
		{
			DataTable table = new DataTable();
			
			DbDataAdapter dbDataAdapter = null;
			IDbConnection dbConnection = null;

			string sqlCmd = @"select i.iid, i.seqnum , s.name as StatName, i.CsvStatLabel, i.CsvFunctionLabel "
				+ @"from vwIID As i inner join stats_MD s 
                            on i.statid = s.statid where StatConsumerId = "
				+ i_StatConsumerId + " order by SeqNum asc";

			try
			{
				using(dbConnection = m_ctlr.GetConnection(i_testResultId))
				{
					// The adapter type must match the connection type the controller hands out. A
					// provider name outside these three leaves dbDataAdapter null, so the next
					// statement throws and the catch below rewraps the exception.
					switch(m_ctlr.DataProvider)
					{
						case "xDb_SqlClient":
							dbDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCmd,
								(System.Data.SqlClient.SqlConnection)dbConnection);

							break;

						case "xDb_OleDb":
							dbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(sqlCmd,
								(System.Data.OleDb.OleDbConnection)dbConnection);
							break;

						case "xDb_Odbc":
							dbDataAdapter = new System.Data.Odbc.OdbcDataAdapter(sqlCmd,
								(System.Data.Odbc.OdbcConnection)dbConnection);
							break;
					}

					dbDataAdapter.MissingMappingAction = MissingMappingAction.Passthrough;

					// AddWithKey also brings in the primary key, and Passthrough keeps the source
					// column names, which GetColumnHeaders reads by name.
					dbDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

					dbDataAdapter.Fill(table);
				}
			}
			catch(System.Exception e)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",e.Message,e.Source,e.TargetSite,e.StackTrace);

				throw new ct.ServerException(e.StackTrace, 
					"Valdelin.DataStore.DatabaseException",e.Message);			
			}

			return table;
		}

		#endregion

		internal void FlushStatsQueue()
		{
			m_ctlr.FlushStatsQueue();
		}
	}
}
