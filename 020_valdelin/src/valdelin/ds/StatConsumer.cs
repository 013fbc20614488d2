/*
 * Records and replays time-stamped stat sets for one stat consumer of a test result. With
 * DataStore.UseDB set at construction, the constructor loads the consumer's IID list and its
 * column-change history from the database. LogStats turns incoming stat-set changes into shifted
 * column positions and IID mappings, reloads that history, and can queue each set as a CSV row.
 * GetStats reads rows back, and readStats regroups them by timestamp, pads each set to the IID
 * count and reattaches recorded changes. Without the database, sets are only kept in memory and
 * returned as given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Reflection;
using valdelin.ct;
using valdelin.tscs;

namespace valdelin.ds
{
	public class StatConsumer : IDisposable
	{
		#region Data members & declarations
		#region table constants
		/// <summary>
		/// Column ordinals in the reader that TestResultStatSetTable.GetStats returns: readStats
		/// reads the timestamp from column 0 and the stat value from column 1.
		/// </summary>
		const int kTimeStampColumn = 0;
		const int kStatValueColumn = 1;
		#endregion

		private int m_id;
		private int m_TestResultId;
		private int m_appId;

		/// <summary>
		/// IIDs in the row order GetIIDList returned them. readStats uses only its Count, padding
		/// every rebuilt stat set up to that many values.
		/// </summary>
		private ArrayList				m_IIDList;
		/// <summary>
		/// Maps a change timestamp (a boxed long) to the DeliveryChangeInfoList of every change
		/// recorded at that timestamp. readStats looks it up with the reader's long timestamp to
		/// rebuild StatSet.changes.
		/// </summary>
		private Hashtable				m_changeList;
		/// <summary>
		/// In-memory store used only when the database is off: LogStats appends to it and GetStats
		/// copies from it.
		/// </summary>
		private ArrayList				m_statSetList;
		private TestResultStatSetTable	m_tblStatSet					= null;
		private string					m_name;
		private int						m_statCount;
		private string					m_csvHeaderFieldsXml;

        private CsvGenerator             m_CsvGenerator                  = null;
		private CsvRequestOptions		m_csvRequestOptions				= null;
		/// <summary>
		/// Empty means no CSV request is open. processStatSet sets it from NewCsvRequest, and
		/// CloseCsvRequest resets it.
		/// </summary>
		private string					m_csvRequestId					= string.Empty;
		private DSTimer					m_timer 						= null;		
        /// <summary>
        /// Snapshot of DataStore.UseDB taken in the constructor, so later changes to the static
        /// setting do not affect this instance.
        /// </summary>
        private bool                    m_useDB                         = false;
		private bool					m_disposed						= false;
		/// <summary>
		/// Empty means processStatSet creates a new folder under the temp directory the first time
		/// it opens a CSV request.
		/// </summary>
		private string					m_csvOutputPath					= string.Empty;

		#endregion

		#region Constructors
		public StatConsumer(int i_id, string i_name, int i_testResultId, int i_appId)
		{
			m_id = i_id;
			m_name = i_name;
			m_appId = i_appId;
			m_TestResultId = i_testResultId;
			m_IIDList = new ArrayList();
			m_changeList = new Hashtable();
			m_statSetList = new ArrayList();
			m_timer = new DSTimer();
            m_useDB = DataStore.UseDB;
			m_csvOutputPath = string.Empty;
			m_csvRequestOptions = new CsvRequestOptions();
					
            if (m_useDB)
            {
				Services.Log.Write("StatConsumer() called", Log.eLevel.kTrace);
                // The stat-set table must exist before loadIIDs, which reads the IID list through
                // it. mapIIDs, updateIIDPositions and GetStats use it later.
                m_tblStatSet = new TestResultStatSetTable();
				loadHeaderFieldsXml();
				// loadIIDs throws for an id of zero or below. A consumer built without a test
				// result therefore skips it and starts with empty IID and change lists.
				if (m_TestResultId > 0)
				{
					loadIIDs();
				}
			}
		}
		#endregion

		#region Properties
		public string CsvOutputPath
		{
			get { return m_csvOutputPath; }
			set { m_csvOutputPath = value;}
		}
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		public int StatCount
		{
			get { return m_statCount; }
			set { m_statCount = value; }
		}
		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public string CsvHeaderFieldsXml
		{
			get { return m_csvHeaderFieldsXml; }
			set { m_csvHeaderFieldsXml = value; }
		}

		public CsvRequestOptions CsvRequestOptions
		{
			get { return m_csvRequestOptions; }
			set { m_csvRequestOptions = value; }
		}

		#endregion
		#region Main interface

		/// <summary>
		/// Reads this consumer's CSV header fields XML for the current test result. Any failure is
		/// rethrown as a ServerException keyed DatabaseException, and the table is disposed either
		/// way.
		/// </summary>
		void loadHeaderFieldsXml()
		{
			if (m_useDB) 
			{
				StatConsumerTable tbl = null;
				try 
				{
					tbl = new StatConsumerTable();
					m_csvHeaderFieldsXml = tbl.GetHeaderFieldsXml(m_TestResultId, m_id);
				}
				catch(Exception excp) 
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}",
						excp.Message, excp.Source, excp.TargetSite, excp.StackTrace);
					throw new ServerException(excp.StackTrace, 
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
				} 
				finally 
				{
					if (tbl != null) 
					{
						tbl.Dispose();
					}
				} 
			}
		}

		internal void CloseCsvRequest()
		{
			// Only an open request is closed. Clearing the id lets the next stat set with changes
			// open a fresh request.
			if (!(m_csvRequestId == string.Empty))
			{
                CsvGenerator.Instance().CloseCsvRequest(m_csvRequestId);
                m_csvRequestId = string.Empty;
			}
		}

		/// <summary>
		/// Rebuilds m_IIDList and m_changeList from the database. Both are cleared first, so this
		/// can run again after processChangeList stores new columns. Every row adds its IID, and a
		/// row with a non-null ChangeMsgTimeStamp also adds a DeliveryChangeInfo under that
		/// timestamp. For example, rows with timestamps 5000, 5000 and null give three IIDs and one
		/// key, 5000, holding two changes. Failures, including the id check below, surface as a
		/// DatabaseException ServerException.
		/// </summary>
		void loadIIDs()
		{
            if (m_useDB)
            {
                
                DataTable tblIIdList = null;
                StatConsumerTable tbl = null;
                DeliveryChangeInfo nextChange = null;
                long lastChangeTimestamp = 0;
                DeliveryChangeInfoList changeInfoList = null;

                try
                {
					Services.Log.Write("Loading IIDs", Log.eLevel.kTrace);
					tbl = new StatConsumerTable();
					if(m_TestResultId <= 0)
					{
						Services.Log.Write("StatConsumer (" + m_id + ") not associated with a TestResult in the DataStore", 100);
						throw new ServerException("Valdelin.DataStore.InvalidStatConsumer", new object[] {m_id});
					}

					tblIIdList = m_tblStatSet.GetIIDList(m_TestResultId, Convert.ToInt32(m_id));
					// Logged before the clear, so this shows the size from the previous load.
					Services.Log.Write("m_IIDList.Count = " + m_IIDList.Count, Log.eLevel.kTrace);
                    m_IIDList.Clear();
                    m_changeList.Clear();

					for (int index=0; index<tblIIdList.Rows.Count; index++)
					{
						Services.Log.Write("tblIIdList.Rows[index]['IID'] = " + tblIIdList.Rows[index]["IID"], Log.eLevel.kTrace);
						m_IIDList.Insert(index, Convert.ToInt32(tblIIdList.Rows[index]["IID"]));
						Services.Log.Write("IID[" + index + "] = " + m_IIDList[index], Log.eLevel.kTrace);

						if (tblIIdList.Rows[index]["ChangeMsgTimeStamp"] != DBNull.Value)
						{
							nextChange = new DeliveryChangeInfo();
							nextChange.timeStamp = Convert.ToInt64(tblIIdList.Rows[index]["ChangeMsgTimeStamp"]);
							nextChange.position = Convert.ToInt32(tblIIdList.Rows[index]["SeqNum"]);
							nextChange.statSpecCaption = (tblIIdList.Rows[index]["StatViewCaption"]).ToString();
							nextChange.statSpecIndex =  Convert.ToInt32(tblIIdList.Rows[index]["statSpecIndex_View"]);
							nextChange.filterGroupToolTip =  (tblIIdList.Rows[index]["StatViewToolTip"]).ToString();
							nextChange.statFilterGroupCaption =  (tblIIdList.Rows[index]["FilterGroupCaption"]).ToString();
							nextChange.statName = (tblIIdList.Rows[index]["StatName"]).ToString();
							nextChange.statSourceType= (tblIIdList.Rows[index]["StatSourceType"]).ToString();
							nextChange.resultIndex= Convert.ToInt32(tblIIdList.Rows[index]["ResultIndex"]);
					
							lastChangeTimestamp = Convert.ToInt64(tblIIdList.Rows[index]["ChangeMsgTimeStamp"]);
							// Changes sharing a timestamp go into one list, so a single stat set
							// can carry several column changes.
							if (m_changeList.Contains(lastChangeTimestamp))
							{
								changeInfoList = (DeliveryChangeInfoList) m_changeList[lastChangeTimestamp];
								changeInfoList.Add(nextChange);
							}
							else
							{
								changeInfoList = new DeliveryChangeInfoList();
								changeInfoList.Add(nextChange);
								m_changeList.Add(lastChangeTimestamp, changeInfoList); 
							}
						}
					}
				}
                catch (Exception excp)
                {
                    Console.WriteLine("{0}\n{1}.{2}\n{3}",
                        excp.Message, excp.Source, excp.TargetSite, excp.StackTrace);
                    throw new ServerException(excp.StackTrace,
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
                }
				finally 
				{
					if (tbl != null) 
					{
						tbl.Dispose();
					}
					// The DataTable is disposed here because it never leaves this method.
					if (tblIIdList != null)
					{
						tblIIdList.Dispose();
					}
				} 
            } //m_useDB
        }

		/// <summary>
		///  Fills an DeliveryChangeInfoList with new data corresponding the to changes that occurred
		///  during this delivery interval. After calling mapIIDs (after WRITING or READING), the 
		///  IIDs in i_iidMap and the IIDs in i_changeInfoList will properly correlate.
		/// </summary>
		/// <param name="i_iidMap">Hash table with resultIndex as the key and the IID as the value. </param>
		/// <param name="i_changeInfoList">Ref parameter. Contains list of deliveryChangeInfo objects that will have 
		/// IIDs filled into providing a mapping that correlates the IIDs with the proper positions in the result view window.</param>
		void mapIIDs(ref Hashtable i_iidMap, ref DeliveryChangeInfoList i_changeInfoList)
		{
			DeliveryChangeInfo change = null;
			// All positions are shifted first. Only then is each non-null change saved together
			// with the resultIndex-to-IID map, with one SaveIIDMap call per change.
			updateIIDPositions(ref i_changeInfoList); 
			int length = i_changeInfoList.Count();
			for(int index=0; index < length; index++)
			{
				change = i_changeInfoList[index];
				if(change != null)
				{
					m_tblStatSet.SaveIIDMap(m_id, ref change, ref i_iidMap);
				}
			}
		}

		/// <summary>
		/// Description:  Updates changes in the attributes for individual stat specs into
		///               the ReportStore. Changes can either be position changes, caption changes
		///               or statName changes.
		/// </summary>
		/// <param name="i_changeInfoList"></param>
		void processChangeList(int i_appId, int i_TestResultId, DeliveryChangeInfoList i_changeInfoList)
		{
			Services.Log.Write("ds.StatConsumer.processChangeList()", Log.eLevel.kTrace);
			// Overwrites the consumer's test result and application ids with the arguments before
			// any database work. Later CSV requests and GetStats use these values.
			m_TestResultId = i_TestResultId;
			m_appId = i_appId;
            Hashtable iidMap = null;

            if (m_useDB)
            {
				TestResultStatSetTable tblStatSet = null;
				DataTable tbl = null;
				try
				{
					tblStatSet = new TestResultStatSetTable ();
					tbl = tblStatSet.GetIIDMap(m_TestResultId);
					Services.Log.Write(Log.eLevel.kDebug, "tbl.Rows.Count = {0}", tbl.Rows.Count);

					iidMap = new Hashtable();
					foreach (DataRow row in tbl.Rows)
					{
						int resultIndex = Convert.ToInt32(row["ResultIndex"]);
						long iid = Convert.ToInt64(row["IID"]);
						// Keys are the resultIndex as a string and values are long IIDs. A
						// repeated ResultIndex makes Hashtable.Add throw, and the catch below
						// turns that into a DatabaseException ServerException.
						iidMap.Add(resultIndex.ToString(), iid);
					}
					mapIIDs(ref iidMap, ref i_changeInfoList);
					// Reloading after the mapping refreshes m_IIDList and m_changeList. readStats
					// then pads to the new column count and sees the changes just stored.
					loadIIDs();
				}
				catch(Exception excp)
				{
					Services.Log.Write(excp.Source + " " + excp.Message + " " + excp.StackTrace, Log.eLevel.kError);
					throw new ServerException(excp.StackTrace,
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
				}
            } //m_useDB
        }
		
		/// <summary>
		/// Description:  Increments the seqNum value in the associated StatSetTable(s) tables so that
		///               a new column can be added at each position given in "i_changeInfoList".
		/// </summary>
		/// <param name="i_changeInfoList"></param>
		void updateIIDPositions(ref DeliveryChangeInfoList i_changeInfoList)
		{
			ArrayList lastPositions = new ArrayList();
			foreach(DeliveryChangeInfo change in i_changeInfoList)
			{
				lastPositions.Add(Convert.ToInt32(change.position));
			}
			// Positions are applied in ascending order, with one IncrementIIDPositions call each.
			// For new positions 4 and 2 the calls run with 2, then 4, and a repeated position is
			// incremented twice.
			lastPositions.Sort();
			foreach (int position in lastPositions)
			{
				m_tblStatSet.IncrementIIDPositions(m_id, Convert.ToInt32(position), true);
			}
		}

		/// <summary>
		/// Precondition checks for LogStats: a non-null list, a positive consumer id and an IID
		/// list. Each failure is logged and thrown as its own ServerException, which LogStats then
		/// rewraps.
		/// </summary>
		void validateStructures(ref StatConsumerSkeleton.StatSetList i_statSetList)
		{
			if (i_statSetList == null)
			{
				Services.Log.Write("i_statSetList is null", Log.eLevel.kError);
				throw new ServerException("Valdelin.DataStore.InvalidStatSetList", new object[] {"null"});
			}
			if (m_id <= 0)
			{
				Services.Log.Write("Invalid StatConsumer (id = " + m_id + ")", Log.eLevel.kError);
				throw new ServerException("Valdelin.DataStore.InvalidStatConsumer", new object[] {m_id});				
			}
			if (m_IIDList == null)
			{
				Services.Log.Write("IIDList must be filled before calling LogStat()", Log.eLevel.kError);
				throw new ServerException("Valdelin.DataStore.InvalidIIDList", new object[] {"null"});				
			}

			Services.Log.Write("i_statSetList.Count = " + i_statSetList.Count, Log.eLevel.kTrace);
			Services.Log.Write("m_IIDList.Count = " + m_IIDList.Count, Log.eLevel.kTrace);
		}

		/// <summary>
		/// Handles one stat set. Its changes, if any, are stored through processChangeList under
		/// the set's timestamp. With CSV output on, the set becomes one CSV row, and here its stat
		/// values are used only for that row.
		/// </summary>
		void processStatSet(StatConsumerSkeleton.StatSet i_statSet)
		{
			DeliveryChangeInfoList nextChangeSet = null;
			string csvRow = string.Empty;
			long timestamp = i_statSet.timestamp;
			
			if (i_statSet.changes != null && i_statSet.changes.Count > 0)
			{
				nextChangeSet = new DeliveryChangeInfoList(); 
				foreach (StatConsumerSkeleton.StatChange change in i_statSet.changes)
				{
					DeliveryChangeInfo nextChangeInfo = new DeliveryChangeInfo();
					nextChangeInfo.timeStamp = timestamp;
					// newIndex becomes the position that updateIIDPositions shifts in the stat-set
					// table.
					nextChangeInfo.position = change.newIndex;
					nextChangeInfo.statSpecCaption = change.statSpecCaption;
					nextChangeInfo.statSpecIndex =  change.statSpecIndex;
					nextChangeInfo.resultIndex =  change.resultIndex;
					nextChangeInfo.filterGroupToolTip =  change.filterGroupToolTip;
					nextChangeInfo.statSourceType = change.statSourceType;
					nextChangeInfo.statName = change.statName;
					nextChangeInfo.statFilterGroupCaption = change.filterGroupCaption;
					nextChangeInfo.csvStatLabel = change.csvStatLabel;
					nextChangeInfo.csvFunctionLabel = change.csvFunctionLabel;

					nextChangeSet.Add(nextChangeInfo);
				}
				processChangeList(m_appId, m_TestResultId, nextChangeSet);
				
				// A CSV request is opened only inside a stat set that carries changes. Sets
				// handled before that have no request, and their rows are not queued.
				if (m_csvRequestOptions.outputCsv)
				{
					if (null == m_CsvGenerator)
					{
						// The shared CsvGenerator instance is fetched once and kept for later sets
						// and for ExportCsv.
						m_CsvGenerator = CsvGenerator.Instance();
					}

					// Opened once per consumer, until CloseCsvRequest clears the id.
					if (0 == m_csvRequestId.Length)
					{
						if (m_csvOutputPath == string.Empty)
						{
							// With no output path given, a folder named by a new GUID is created
							// under the temp directory. It is kept in m_csvOutputPath, so later
							// requests from this consumer write into the same folder.
							string tempPath = System.IO.Path.GetTempPath();
							Guid guidCsvStorage = Guid.NewGuid();
							string strGuid = guidCsvStorage.ToString();
							
							m_csvOutputPath = System.IO.Path.Combine(tempPath, strGuid);
							System.IO.Directory.CreateDirectory(m_csvOutputPath);
							
							Services.Log.Write(Log.eLevel.kDebug, "CsvOutputPath override, {0}", m_csvOutputPath);
						}
						
						// The file is named after the consumer: a consumer named Throughput writes
						// Throughput.csv in the output folder.
						string filePath = System.IO.Path.Combine(m_csvOutputPath, m_name + ".csv");

						m_csvRequestId = m_CsvGenerator.NewCsvRequest(
							m_TestResultId,
							m_id,
							m_csvRequestOptions,
							filePath);
					}
				}
			}
			
			if (m_csvRequestOptions.outputCsv)
			{
				// The row starts with the timestamp divided by 1000 using integer division, so
				// 12345 gives 12.
				csvRow = (timestamp/1000).ToString();
			}

			if (i_statSet.stats != null && i_statSet.stats.Count > 0)
			{
				foreach (StatConsumerSkeleton.StatValue statValue in i_statSet.stats)
				{
					long value = statValue.intValue;
					if (m_csvRequestOptions.outputCsv)
					{
						csvRow += ",";
						// long.MaxValue marks a missing value and leaves an empty field. Timestamp
						// 12345 with values 7, missing and 3 gives the row 12,7,,3.
						if (value != long.MaxValue)
						{
							csvRow += value.ToString();
						}
					}
				}
			}

			Services.Log.Write(Log.eLevel.kDebug, "m_csvRequestOptions.OutputCsv = {0}", m_csvRequestOptions.outputCsv.ToString());
			// Rows are queued only when a request id exists, and only the change branch above
			// creates one.
			if (m_csvRequestOptions.outputCsv && m_CsvGenerator != null && m_csvRequestId.Length > 0)
			{
				Services.Log.Write(Log.eLevel.kDebug, "csvRow {0}", csvRow);
				m_CsvGenerator.WriteToCsvQueue(m_csvRequestId, csvRow);
			}
		}

		/// <summary>
		/// In database mode this validates the list and processes each set in order, timing the
		/// whole call. Any failure, including the ServerExceptions from validateStructures, is
		/// rethrown as a DatabaseException ServerException carrying the stack trace. Otherwise the
		/// sets are only appended to the in-memory list, with no validation.
		/// </summary>
		public void LogStats(StatConsumerSkeleton.StatSetList i_statSetList)
		{
			if (m_useDB)
			{
				try 
				{
				
					m_timer.Start();
					validateStructures(ref i_statSetList);
					
					foreach (StatConsumerSkeleton.StatSet nextStatValue in i_statSetList)
					{
						processStatSet(nextStatValue);
					}
				}
				catch(Exception excp) 
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}",
						excp.Message, excp.Source, excp.TargetSite, excp.StackTrace);
					throw new ServerException(excp.StackTrace, 
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
				} 
				finally 
				{
					m_timer.Stop();
					Services.Log.Write("ds.StatConsumer.LogStats() took " + m_timer.Duration + " seconds", Log.eLevel.kTrace);
				}
			}
			else
			{
				foreach (StatConsumerSkeleton.StatSet nextStatValue in i_statSetList)
				{
					m_statSetList.Add(nextStatValue);
				}
			}
		}

		/// <summary>
		/// Chooses one of four table queries. With a configured override test result, it reads that
		/// result whole or within the configured demo range. Otherwise it reads this consumer's own
		/// rows, whole when both given timestamps are zero and within them otherwise. readStats
		/// turns the reader into stat sets, and the finally block closes the reader either way.
		/// Without the database it returns a new list holding the same StatSet objects that
		/// LogStats stored.
		/// </summary>
		public StatConsumerSkeleton.StatSetList GetStats(string i_statConsumer, 
			long i_beginTimestamp, 
			long i_endTimestamp)
		{			
			DSTimer timer = new DSTimer();
			StatConsumerSkeleton.StatSetList statSetList = null;
			IDataReader dr = null;
			
			if (m_useDB)
			{
				try 
				{
					int statSetCount = 0;
					Services.Log.Write("ds.StatConsumer.GetStats() called", Log.eLevel.kTrace);
					timer.Start();

					// arg setup for overriding the dbUpdate with historical data
					int overRideTestResultId = 0;
					long demo_beginTimeStamp = 0;
					long demo_endTimeStamp = 0;
					string executingDir = executingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location); 
					// The settings file is read from the directory of the executing assembly on
					// every call.
					string strConfigFile = System.IO.Path.Combine(executingDir, "IxValdelinTestServer.exe.config");

					ConfigSettings settings = new ConfigSettings();
					// LocalPath gives the plain file path.
					Uri uri = new System.Uri(strConfigFile);
					strConfigFile = uri.LocalPath;
					settings.dataSource= strConfigFile;
					
					overRideTestResultId = Convert.ToInt32(settings.GetValue("//DbSettings//add[@key='Demo_overRideTestResultId']"));
					demo_beginTimeStamp = Convert.ToInt64(settings.GetValue("//DbSettings//add[@key='Demo_beginTimeStamp']"));
					demo_endTimeStamp = Convert.ToInt64(settings.GetValue("//DbSettings//add[@key='Demo_endTimeStamp']"));

					// A non-zero override id replaces this consumer's own test result and id, and
					// the given timestamps are not used.
					if (overRideTestResultId != 0)
					{
						Services.Log.Write("overRideTestResultId = " + overRideTestResultId, Log.eLevel.kTrace);
						
						// a demo end timestamp is configured
						if(demo_endTimeStamp != 0)
						{
							dr = m_tblStatSet.GetStats(
								overRideTestResultId,
								demo_beginTimeStamp,
								demo_endTimeStamp,
								out statSetCount);
						}
						else
						{
							dr = m_tblStatSet.GetStats(
								overRideTestResultId,
								out statSetCount);
						}
					}
					else if (i_beginTimestamp == 0 && i_endTimestamp == 0)
					{
						dr = m_tblStatSet.GetStats(m_TestResultId,
						Convert.ToInt32(m_id),
						out statSetCount);
					}
					else
					{
						dr = m_tblStatSet.GetStats(m_TestResultId,
						Convert.ToInt32(m_id), 
						i_beginTimestamp, 
						i_endTimestamp, 
						out statSetCount);
					}
					statSetList = readStats(dr, statSetCount);
					
				}
				catch(Exception excp) 
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}",
						excp.Message, excp.Source, excp.TargetSite, excp.StackTrace);
					throw new ServerException(excp.StackTrace, 
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
				} 
				finally 
				{
					if (timer != null)
					{
						timer.Stop();
					}
					if (dr != null)
					{
						dr.Close();
						dr.Dispose();
					}
					Services.Log.Write("ds.StatConsumer.GetStats() took " + timer.Duration + " seconds", Log.eLevel.kTrace);
				}
			}
			else
			{
				statSetList = new StatConsumerSkeleton.StatSetList();
				foreach (StatConsumerSkeleton.StatSet nextStatValue in m_statSetList)
				{
					statSetList.Add(nextStatValue);
				}
			}
		
			return statSetList;
		}

		/// <summary>
		/// Rows must arrive grouped by timestamp: each change of timestamp starts a new StatSet, so
		/// one timestamp spread over non-adjacent rows yields several sets. Values fill a set in
		/// row order, and a DBNull value becomes long.MaxValue. A finished set is padded with
		/// long.MaxValue up to m_IIDList.Count, and a set with more rows than IIDs is not trimmed.
		/// With three IIDs and rows (100,5), (100,6), (200,7), set 100 holds 5, 6, MaxValue and set
		/// 200 holds 7, MaxValue, MaxValue. An empty reader gives an empty list.
		/// </summary>
		StatConsumerSkeleton.StatSetList readStats(IDataReader i_statsReader, int i_statSetCount)
		{
			Services.Log.Write("ds.StatConsumer.readStats()", Log.eLevel.kTrace);
			DSTimer timer = new DSTimer();
			timer.Start();
			long lastTimestamp = -1;
			// Counts the values added to the current set, and padding starts from that count.
			long lastIndex = 0;
			StatConsumerSkeleton.StatSetList statSetList = new StatConsumerSkeleton.StatSetList();
			StatConsumerSkeleton.StatSet nextStatSet = null;	
			
			while (i_statsReader.Read())
			{
				if (i_statsReader.GetInt64(kTimeStampColumn) != lastTimestamp)
				{
					// A new set of IIDs
					if (lastIndex < m_IIDList.Count) // There are missing stat values
					{
						for (long i=lastIndex; i<m_IIDList.Count; i++)
						{
							// No set exists yet when the first row arrives, so nothing is padded
							// then.
							if (nextStatSet != null)
							{
								StatConsumerSkeleton.StatValue missingValue = new StatConsumerSkeleton.StatValue();
								missingValue.type = 0;
								missingValue.intValue = long.MaxValue;
								nextStatSet.stats.Add(missingValue);
							}
						}
					}
					lastIndex = 0;
					lastTimestamp = i_statsReader.GetInt64(kTimeStampColumn);
					nextStatSet = new StatConsumerSkeleton.StatSet();
					nextStatSet.timestamp = i_statsReader.GetInt64(kTimeStampColumn);
					nextStatSet.stats = new StatConsumerSkeleton.StatValueList();
					nextStatSet.changes = new StatConsumerSkeleton.StatChangeList();
					statSetList.Add(nextStatSet);
					
					//Add in the statChange sets if necessary
					if (m_changeList != null && m_changeList.Contains(i_statsReader.GetInt64(kTimeStampColumn)))
					{
						DeliveryChangeInfoList changeInfoList = 
							(DeliveryChangeInfoList) m_changeList[i_statsReader.GetInt64(kTimeStampColumn)];

						if (changeInfoList != null)
						{
							for (int i=0; i < changeInfoList.Count(); i++)
							{								
								DeliveryChangeInfo changeInfo = changeInfoList[i];
								if (changeInfo != null)
								{
									StatConsumerSkeleton.StatChange change = new StatConsumerSkeleton.StatChange();
									change.filterGroupCaption = changeInfo.statFilterGroupCaption;
									change.newIndex = changeInfo.position;
									change.statName = changeInfo.statName;
									change.statSourceType = changeInfo.statSourceType;
									change.statSpecCaption = changeInfo.statSpecCaption;
									change.filterGroupToolTip = changeInfo.filterGroupToolTip;
									change.csvStatLabel = changeInfo.csvStatLabel;
									change.csvFunctionLabel = changeInfo.csvFunctionLabel;
									change.statSpecIndex = Convert.ToInt64(changeInfo.statSpecIndex);
									nextStatSet.changes.Add(change);
								}
							}
						}
					}
				}

				StatConsumerSkeleton.StatValue statValue = new StatConsumerSkeleton.StatValue();
				statValue.type = 0;
				if (i_statsReader.IsDBNull(kStatValueColumn))
				{
					statValue.intValue = long.MaxValue;
				}
				else
				{
					statValue.intValue = i_statsReader.GetInt64(kStatValueColumn);
				}
				nextStatSet.stats.Add(statValue);
				lastIndex++;
			}
			// The last set has no following timestamp to trigger padding, so it is padded here.
			if (nextStatSet != null)
			{
				for (long i=lastIndex; i<m_IIDList.Count; i++)
				{
					StatConsumerSkeleton.StatValue missingValue = new StatConsumerSkeleton.StatValue();
					missingValue.type = 0;
					missingValue.intValue = long.MaxValue;
					nextStatSet.stats.Add(missingValue);
				}
			}
			timer.Stop();
			Services.Log.Write("ds.StatConsumer.readStats() took " + timer.Duration + " seconds", Log.eLevel.kTrace);

			return statSetList;
		}

		/// <summary>
		/// Writes the CSV for this consumer's test result and name to the given file through the
		/// shared CsvGenerator, fetching the generator first if no stat set has done so.
		/// </summary>
		public void ExportCsv(string i_FileName)
		{
			if (null == m_CsvGenerator) {m_CsvGenerator = CsvGenerator.Instance();}

			m_CsvGenerator.WriteCsv(m_TestResultId, m_name, i_FileName, false);
		}

		public void GenerateSampleData(long i_numberOfSamples)
		{
			if (DataStore.UseDB)
            {
                
            }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the CSV request options are disposed. m_disposed is set on every call, so later
		/// calls dispose nothing further.
		/// </summary>
		void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!m_disposed)
			{
				// If disposing equals true, dispose all managed
				// and unmanaged resources.
				if(disposing)
				{
					// Dispose managed resources.
					if(m_csvRequestOptions != null){m_csvRequestOptions.Dispose();}
				}
			}
			m_disposed = true;
		}
		#endregion
	}
}
