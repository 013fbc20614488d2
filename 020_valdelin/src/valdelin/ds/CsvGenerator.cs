using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Data;
using System.Timers;
using System.Threading;

using valdelin.tscs;
using valdelin.ct;

namespace valdelin.ds
{
	/// <summary>
	/// Class offers API to output formatted CSV files specified by request options.
	/// </summary>
	public class CsvGenerator : System.IDisposable
	{
		private static CsvGenerator		ms_instance				= null;

		/// <summary>
		/// Delimter used to separate values
		/// </summary>
		public const string				kCsvDelimiter			= ",";

		/// <summary>
		/// Column layout of the CSV data reader: timestamp in column 0, stat value in column 1.
		/// </summary>
		private const int				kTimeStampColumn		= 0;
		private const int				kStatValueColumn		= 1;

		/// <summary>
		/// Blocks queue processing if irregular scanning data type assembly prevents equally timed writing of data to the CSV file.
		/// 
		/// Specify maximum number of data items to enqueue.	0 to Infinite.
		/// When set to 0, the queue's virtual size is infinite.
		/// AKA no blocking wait will ever occur.
		/// </summary>
		internal const int				MAX_QUEUE_SIZE			= 0;

		#region Disposable Implementation
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing == true)
				{
					DisposeCsvRequests();
					// The data source exists only when the database is in use, so it is disposed
					// only in that case.
					if ((m_csvDataSource != null) && (m_useDB == true))
					{
						Services.Log.Write("Disposing m_csvDataSource ...", Log.eLevel.kTrace);
						m_csvDataSource.Dispose();
					}
				}
			}
			// Set on both paths, so a later Dispose or finalizer call does nothing.
			m_disposed = true;
		}

		private void DisposeCsvRequests()
		{
			if ((m_CsvRequests != null) && (m_CsvRequests.Count > 0))
			{
				foreach(CsvRequest cr in m_CsvRequests.Values)
				{
					if (cr.fileHandle != null)
					{
						// Closing each writer flushes what remains before the table is emptied.
						cr.fileHandle.Close();
					}
				}
				m_CsvRequests.Clear();
			}
		}
		#endregion	// Disposable Implementation

		/// <summary>
		/// Closes the file associated with the given request.
		/// </summary>
		internal void CloseCsvRequest(string i_requestId)
		{
			if (m_CsvRequests != null)
			{
				// The id must come from NewCsvRequest, since an unknown id gives a null request
				// here. Only the file is closed, and the entry stays in m_CsvRequests.
				CsvRequest request = (CsvRequest)m_CsvRequests[i_requestId];
				lock (request)
				{
					if (request.fileHandle != null)
					{
						request.fileHandle.Close();
						request.fileHandle = null;
					}
				}
			}
		}

		#region Private Member Variables

		/*
		 * CSV Request Options
		 */
		private bool				m_OutputCsvHeader			= false;

		private bool				m_OutputColumnHeader		= true;

		private bool				m_OutputLabelHeader			= false;

		private bool				m_OutputFunctionHeader		= false;

		private long				m_WriteFrequency			= 30;


		private bool				m_disposed					= false;
		private bool				m_useDB						= false;
		// Thread for writing CSV rows from queue to file.
		private Queue				m_CsvQueue					= null;
		internal Queue				m_SyncCsvQueue				= null;
		internal Thread				m_CsvWriterThread			= null;
		internal ManualResetEvent	m_blockQueueProcessing		= null;

		#endregion // Member Variables

		#region Member Objects
		private	CsvDataExtractor	m_csvDataSource				= null;
		// Hashtable of open requests processed by this instance of CsvGenerator
		private Hashtable			m_CsvRequests				= null;
		private System.Timers.Timer	m_timer						= null;
		#endregion // Member References

		#region Construction
		private CsvGenerator()
		{
			// Track request options, file handles, etc...
			m_useDB						= DataStore.UseDB;
			m_CsvRequests				= new Hashtable();
			m_blockQueueProcessing		= new ManualResetEvent(false);

			// Initial capacity 0 only sets the starting size. The queue grows as needed and
			// enqueue never blocks.
			m_CsvQueue					= new Queue(MAX_QUEUE_SIZE);
			// Only the synchronized wrapper is shared between producers and the writer thread.
			m_SyncCsvQueue				= Queue.Synchronized(m_CsvQueue);
			m_CsvWriterThread			= new Thread(new ThreadStart(ProcessCsvQueue));
			// As a background thread it does not keep the process alive at shutdown.
			m_CsvWriterThread.IsBackground	= true;
			m_CsvWriterThread.Name			= "CsvWriterThread";

			if (m_useDB)
			{
				m_csvDataSource				= new CsvDataExtractor();
			}
			m_CsvWriterThread.Start();

			// Configure and activate minimum refresh frequency
			// That is, when there is very little data to be written
			// to the database, this will force it to be written to
			// the CSV file for real time viewing of each stat value.
			m_timer						= new System.Timers.Timer();
			m_timer.Elapsed				+= new ElapsedEventHandler(HandleTimerEvent);
			// The interval is taken from m_WriteFrequency once, here. The default of 30 gives
			// 30000 ms.
			m_timer.Interval			= m_WriteFrequency * 1000;
			m_timer.Start();
		}

		~CsvGenerator()
		{
			Dispose(false);
		}

		#region Singleton code

		/// <summary>
		/// The first call builds the instance, which starts the writer thread and the timer.
		/// </summary>
		internal static CsvGenerator Instance()
		{
			{
				if (ms_instance == null)
				{
					ms_instance = new CsvGenerator();
				}
				return ms_instance;
			}
		}
		#endregion


		#endregion;	// Construction

		#region Properties

		public bool OutputCsvHeader
		{
			get	{ return m_OutputCsvHeader; }
			set	{ m_OutputCsvHeader = value; }
		}

		public bool OutputColumnHeader
		{
			get	{ return m_OutputColumnHeader; }
			set	{ m_OutputColumnHeader = value; }
		}

		public bool OutputLabelHeader
		{
			get { return m_OutputLabelHeader; }
			set { m_OutputLabelHeader = value; }
		}

		public bool OutputFunctionHeader
		{
			get	{ return m_OutputFunctionHeader; }
			set	{ m_OutputFunctionHeader = value; }
		}

		public long WriteFrequency
		{
			get	{ return m_WriteFrequency; }
			set	{ m_WriteFrequency = value; }
		}

		#endregion // Properties

		/// <summary>
		/// Returns a unique request id identifying the async request.
		/// </summary>
		/// <returns>Unique request Id</returns>
		public string NewCsvRequest(int i_testResultId, int i_StatConsumerId, CsvRequestOptions i_RequestOptions, string i_FileName)
		{
			Services.Log.Write("NewCsvRequest()",Log.eLevel.kTrace);
			string			requestId;
			CsvRequest		request;

			// Generated Request ID
			requestId = Guid.NewGuid().ToString();

			// Track file processing request
			request = new CsvRequest();
			request.testResultId      = i_testResultId;
			request.statConsumerId    = i_StatConsumerId;

			// Set Request Options
			request.outputColumnHeader    = i_RequestOptions.outputColumnHeader;
			request.outputFileHeader      = i_RequestOptions.outputFileHeader;
			request.outputFunctionHeader  = i_RequestOptions.outputFunctionHeader;
			request.outputLabelHeader     = i_RequestOptions.outputLabelHeader;

			// Set up file IO
			if (File.Exists(i_FileName))
			{
				File.Delete(i_FileName);
			}
			// Any existing file was deleted first, so each request starts with an empty file.
			request.fileHandle = File.CreateText(i_FileName);
			request.fileHandle.AutoFlush = true;
			m_CsvRequests.Add(requestId, request);

			// Headers end with a newline here because queued rows are written with WriteLine and
			// must start on a fresh line.
			WriteHeaders(i_StatConsumerId, request, true);


			Services.Log.Write(Log.eLevel.kDebug, "requestId = {0}, i_FileName = {1}", requestId, i_FileName);
			
			return requestId;
		}

		/// <summary>
		/// Writes nothing unless the database is in use. Each header row after the first is
		/// preceded by a newline, and i_appendNewLine decides whether the last row is terminated.
		/// </summary>
		private void WriteHeaders(int i_StatConsumerId, CsvRequest request, bool i_appendNewLine)
		{
			if (m_useDB)
			{
				Services.Log.Write("WriteHeaders() Entered ...", Log.eLevel.kTrace);
				// Fetched even when no column, function or label header is requested.
				ArrayList statHeaders = m_csvDataSource.GetColumnHeaders(request.testResultId, i_StatConsumerId);
			
				// Output File Header --> string is of size 0 if stat consumer output file header is disabled
				if (request.outputFileHeader == true)
				{
					Services.Log.Write(Log.eLevel.kDebug, "request.testResultId = {0}", request.testResultId);
					string CsvHeaderFieldXml = m_csvDataSource.GetFileHeaderXml(request.testResultId, i_StatConsumerId);

					if (CsvHeaderFieldXml.Length > 0)
					{
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(CsvHeaderFieldXml);

						// Reads the version attribute of the first node. An unknown version writes
						// a marker line into the file instead of failing.
						string version = doc.FirstChild.Attributes.GetNamedItem("version").Value;
						switch(version)
						{
							case "1":	// pre Version 2.9.4 - Version 2.9.4 is now 'CSV Version 6'
										// xml contains root tag with no identifiable xml definition data
							{
								foreach(XmlNode childNode in doc.FirstChild.ChildNodes)
								{
									// Each child element becomes one "name,text" line, and the
									// block is closed by a blank line.
									request.fileHandle.Write(childNode.Name + kCsvDelimiter);
									request.fileHandle.Write(childNode.InnerText + request.fileHandle.NewLine);
								}
								request.fileHandle.Write(request.fileHandle.NewLine);
							}
							break;
						
							default:
								request.fileHandle.WriteLine("Invalid CsvHeaderFieldXml@version");
								Services.Log.Write("Invalid CsvHeaderFieldXml@version", Log.eLevel.kTrace);
								break;
						}
					}
				}
			
				if (request.outputColumnHeader == true)
				{
					request.fileHandle.Write("Elapsed Time");
					foreach(CsvDataExtractor.ColumnHeader columnHeader in statHeaders)
					{
						request.fileHandle.Write(kCsvDelimiter + columnHeader.StatName);
					}
				}

				if (request.outputFunctionHeader == true)
				{
					request.fileHandle.Write(request.fileHandle.NewLine);
					foreach(CsvDataExtractor.ColumnHeader columnHeader in statHeaders)
					{
						// The leading delimiter leaves the first cell empty, keeping function
						// labels aligned under the stat columns.
						request.fileHandle.Write(kCsvDelimiter + columnHeader.FunctionLabel);
					}
				}

				if (request.outputLabelHeader == true)
				{
					request.fileHandle.Write(request.fileHandle.NewLine);
					// Fills the elapsed-time column of the label row so the labels line up with
					// the stat columns.
					request.fileHandle.Write("ET");
					foreach(CsvDataExtractor.ColumnHeader columnHeader in statHeaders)
					{
						request.fileHandle.Write(kCsvDelimiter + columnHeader.StatLabel);
					}
				}
				if (i_appendNewLine == true)
				{
					request.fileHandle.WriteLine();
				}
			}
		}

		public bool ValidateRequestId(string i_RequestId)
		{
			return m_CsvRequests.ContainsKey(i_RequestId);
		}

		public void WriteToCsvQueue(string i_CsvRequestId, string i_DataRow)
		{
			CsvRow csvData = new CsvRow(i_CsvRequestId, i_DataRow);

			m_SyncCsvQueue.Enqueue(csvData);

			// MAX_QUEUE_SIZE is 0, so this test always holds and every enqueue wakes the writer
			// thread.
			if (m_SyncCsvQueue.Count >= MAX_QUEUE_SIZE)
			{
				m_blockQueueProcessing.Set();
			}
		}

		private void HandleTimerEvent(object source, ElapsedEventArgs e)
		{
			// Set the blockQueueProcessing manual event to signaled state
			// (ie. unblock)
			if (m_blockQueueProcessing != null)
			{
				// Processing proceeds until a value of false (unsignaled) is returned
				// at which point, CPU operations of the thread halt until set to signaled state
				// gain.					
				m_blockQueueProcessing.Set();			
			}
		}

		/// <summary>
		/// Handles enqueued data items written to csv files by their
		/// respective requestId parameter
		/// </summary>
		private void ProcessCsvQueue()
		{
			Services.Log.Write("ProcessCsvQueue() Entered", Log.eLevel.kTrace);

			CsvRow		packetData	= null;
			CsvRequest	request		= null;

			// The writer thread drains one row per pass. When the queue is empty it resets the
			// event and sleeps until WriteToCsvQueue, the timer or FlushCsvQueue sets it again.
			while(true)
			{
				packetData	= null;
				if (m_SyncCsvQueue.Count > 0)
				{
					packetData = (CsvRow)m_SyncCsvQueue.Dequeue();
				}
				else
				{
					m_blockQueueProcessing.Reset();
				}

				if (packetData != null)
				{
					// Write Packet Data to file...
					request = (CsvRequest)m_CsvRequests[packetData.requestId];
					// Rows go to the writer registered by NewCsvRequest. AutoFlush was set there,
					// so each line reaches the file as soon as it is written.
					lock (request)
					{
						if (request.fileHandle != null)
						{
							request.fileHandle.WriteLine(packetData.rowText);
						}
					}
				}
				else
				{
					m_blockQueueProcessing.WaitOne();
				}
			}
		}

		internal void FlushCsvQueue()
		{
			Services.Log.Write("FlushCsvQueue() Called", Log.eLevel.kTrace);

			// Signal process blocking manual event...
			UnblockQueueThread();
		}

		private void UnblockQueueThread()
		{
			if (m_SyncCsvQueue != null)
			{
				// Resume CSV queue processing...
				Services.Log.Write("Auto Resume CsvQueue Processing ...", Log.eLevel.kTrace);

				if (m_blockQueueProcessing != null)
				{
					// Processing proceeds until a value of false (unsignaled) is returned
					// at which point, CPU operations of the thread halt until set to signaled state
					// gain.					
					m_blockQueueProcessing.Set();
				}
			}
		}

		/// <summary>
		/// Without the database nothing is written and 0 is returned. In append mode the file is
		/// opened or created without headers. Otherwise it is recreated and headers are written
		/// from the current Output* properties.
		/// </summary>
		public Int64 WriteCsv(Int32 i_TestResultId, string i_StatConsumerName, string i_DestinationFile, bool i_Append)
		{
			Int64				rowCount	= 0;
			IDataReader			csvData		= null;
			StreamWriter		csvFile		= null;

			try
			{
				if (m_useDB)
				{
					// Pending stats are flushed first so the query below includes them.
					m_csvDataSource.FlushStatsQueue();
				
					if (i_Append)
					{
						if (false == File.Exists(i_DestinationFile))
						{
							csvFile	= File.CreateText(i_DestinationFile);
						}
						else
						{
							csvFile = File.AppendText(i_DestinationFile);
						}
					}
					else
					{
						if (File.Exists(i_DestinationFile))
						{
							File.Delete(i_DestinationFile);
						}
						csvFile	= File.CreateText(i_DestinationFile);
					}
					Services.Log.Write("Initialized csv file writer", Log.eLevel.kTrace);

					CsvRequest request = new CsvRequest();
					Services.Log.Write("Initialized CsvRequest()", Log.eLevel.kTrace);
					if (i_Append == false)
					{
						Services.Log.Write("m_csvDataSource.GetStatConsumerId()", Log.eLevel.kTrace);
						Int32 statConsumerId = m_csvDataSource.GetStatConsumerId(i_TestResultId, i_StatConsumerName);
						Services.Log.Write(Log.eLevel.kDebug, "statConsumerId = {0}", statConsumerId);

						request.fileHandle		      = csvFile;
						request.testResultId      = i_TestResultId;
						request.statConsumerId    = statConsumerId;
						request.outputFileHeader      = OutputCsvHeader;
						request.outputColumnHeader    = OutputColumnHeader;
						request.outputLabelHeader     = OutputLabelHeader;
						request.outputFunctionHeader  = OutputFunctionHeader;
						Services.Log.Write("set request options done", Log.eLevel.kTrace);


						// Passed false because ProcessDataReader writes a newline before every
						// data line.
						WriteHeaders(statConsumerId, request, false);
					}
					Services.Log.Write("Calling m_csvDataSource.GetCsvData()", Log.eLevel.kTrace);
					csvData = m_csvDataSource.GetCsvData(i_TestResultId, i_StatConsumerName);
					// Holds the value ProcessDataReader returns, which is the last timestamp or
					// -1.
					rowCount = ProcessDataReader(csvData, csvFile);
				}
			}
			catch (Exception dbEx)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}",
					dbEx.Message,
					dbEx.Source,
					dbEx.TargetSite,
					dbEx.StackTrace
					);

				// No need for the data-specific exception.  Any exception in this thread
				// will terminate quitely, so the prime benefit is being able to log it.
				throw new ServerException(dbEx.StackTrace, "Valdelin.DataStore.DatabaseException", dbEx.Message);
			}
			finally
			{
				if (csvData != null)
				{
					// The reader and the file are closed whether the export succeeds or throws.
					csvData.Close();
					csvData.Dispose();
				}
				if (csvFile != null)
				{
					csvFile.Flush();
					csvFile.Close();
				}
			}
			return rowCount;
		}

		/// <summary>
		/// Turns reader rows into CSV lines, one line per run of consecutive rows sharing a
		/// timestamp. Rows must arrive ordered by timestamp, because a timestamp that reappears
		/// later starts a new line. Returns the last timestamp read, or -1 when the reader yields
		/// no rows.
		/// </summary>
		private Int64 ProcessDataReader(IDataReader i_reader, StreamWriter i_writer)
		{
			Int64 oldTimeStamp = -1;
			Int64 newTimeStamp = -1;
			int items = 0;
			Queue statValuesQueue = new Queue(100);

			while(i_reader.Read())
			{
				// Column 0 holds the timestamp and column 1 the stat value.
				newTimeStamp = i_reader.GetInt64(0);

				if (newTimeStamp != oldTimeStamp)
				{
					if (oldTimeStamp == -1)		// First iteration
					{
						if (false == i_reader.IsDBNull(1))
						{
							statValuesQueue.Enqueue(i_reader.GetInt64(1));
						}
						else
						{
							// A null value is queued as an empty string, so its column stays in
							// place as an empty field.
							statValuesQueue.Enqueue(string.Empty);
						}
						oldTimeStamp = newTimeStamp;
					}
					else
					{
						// Last Row for stat values associated with oldTimeStamp
						// have been read, complete writing stat values associated with
						// oldTimeStamp to the text writer stream using the CSV format.
						if (statValuesQueue.Count > 0)
						{
							// Each line is preceded by a newline rather than followed by one. That
							// is why WriteCsv writes its headers without a trailing newline, and
							// why the file ends without one.
							i_writer.Write(i_writer.NewLine);
							// Integer division, so for example 12345 becomes "12" and the
							// remainder is dropped.
							i_writer.Write((oldTimeStamp/1000).ToString());	// ms

							// Now dump queued statValue items to the text writer stream
							items = statValuesQueue.Count;
							for(int i=0; i<items; i++)
							{
								i_writer.Write(kCsvDelimiter);
								i_writer.Write(statValuesQueue.Dequeue());
							}
						}

						// Begin reading next batch ...
						oldTimeStamp = newTimeStamp;
						if (false == i_reader.IsDBNull(1))
						{
							statValuesQueue.Enqueue(i_reader.GetInt64(1));
						}
						else
						{
							statValuesQueue.Enqueue(string.Empty);
						}
					}
				}
				else
				{
					if (false == i_reader.IsDBNull(1))
					{
						statValuesQueue.Enqueue(i_reader.GetInt64(1));
					}
					else
					{
						statValuesQueue.Enqueue(string.Empty);
					}
				}
			}

			Services.Log.Write(Log.eLevel.kDebug, "2 - statValuesQueue.Count = {0}", statValuesQueue.Count);

			// The last timestamp group has no following row to trigger its write, so it is flushed
			// here after the loop.
			if (statValuesQueue.Count > 0)
			{
				i_writer.Write(i_writer.NewLine);
				i_writer.Write((oldTimeStamp/1000).ToString());	// ms

				// Now dump queued statValue items to the text writer stream
				items = statValuesQueue.Count;
				for(int i=0; i<items; i++)
				{
					i_writer.Write(kCsvDelimiter);
					i_writer.Write(statValuesQueue.Dequeue());
				}
			}
			return oldTimeStamp;
		}

		#region Helper Classes
		private class CsvRow
		{
			public string requestId;
			public string rowText;

			public CsvRow(string i_requestId, string i_rowText)
			{
				requestId   = i_requestId;
				rowText     = i_rowText;
			}
		}

		private class CsvRequest
		{
			public int					testResultId;
			public int					statConsumerId;

			public bool					outputFileHeader;
			public bool					outputColumnHeader;
			public bool					outputLabelHeader;
			public bool					outputFunctionHeader;

			public StreamWriter			fileHandle;

			#region Construction
			public CsvRequest()
			{
			}
			public CsvRequest(StreamWriter		i_fileHandle,
				Int32				i_testResultId,
				Int32				i_statConsumerId,
				bool				i_outputFileHeader,
				bool				i_outputColumnHeader,
				bool				i_outputLabelHeader,
				bool				i_outputFunctionHeader)
			{
				fileHandle			= i_fileHandle;
				testResultId		= i_testResultId;
				statConsumerId		= i_statConsumerId;
				outputFileHeader	= i_outputFileHeader;
				outputColumnHeader	= i_outputColumnHeader;
				outputLabelHeader	= i_outputLabelHeader;
				outputFunctionHeader = i_outputFunctionHeader;
			}
			#endregion // Construction
		}
		#endregion // Helper Classes
	}
}
