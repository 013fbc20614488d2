using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;

using valdelin.ct;

namespace valdelin.ds
{
	/// <summary>
	/// This Singleton Class is Responsible for Updating the Test Result
	/// Stats Table
	/// </summary>
	public sealed class DbController : IDisposable
	{
		#region DLL Imports
		/// <summary>
		/// Win32 profile calls that read and write the install INI file at iniFilePath.
		/// </summary>
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, 
																						string key, 
																						string val, 
																						string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, 
																						string key,
																						string def, 
																						StringBuilder retVal, 
																						int size,
																						string filePath);
		#endregion

		#region Constructors / Destructors , Initializations
		/// <summary>
		/// Default Constructor
		/// </summary>
		private DbController ()
		{
			try
			{
				// InitVars must run first, because it sets the provider, the connection string and
				// the shared connection that InitIdGenerator casts and opens. The ID block is
				// reserved last because it reads the DataSet that InitIdGenerator fills.
				Services.Log.Write("started ds.DbController", Log.eLevel.kTrace);
				// Read Config File. Init Vars
				InitVars();

				// Init StatSourceIDGenerator
				InitIdGenerator();

				// Reserve Block of StatSourceID
				// Get Block of Next StatSourceIDs
				reserveNextIdBlock(ID_BLOCK_SIZE,
					out m_startId,
					out m_endId);

				Services.Log.Write("Created DbController Instance", Log.eLevel.kTrace);
			}
			catch(System.Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source,
					ex.TargetSite, ex.StackTrace);

				// Any failure leaves as ServerException with the original message and stack trace.
				// ms_instance stays null, so the next Instance() call tries again.
				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
		}

		~DbController()	// destructor
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Take yourself off the Finalization queue
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// disposing is true only when called from Dispose(). The finalizer passes false, so only
		/// the log line runs and no managed object is touched. Clearing ms_instance lets the next
		/// Instance() call build a new controller.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!this.m_disposed)
			{
				if(disposing)
				{
					Services.Log.Write("Disposing Controller ...", Log.eLevel.kTrace);

					// End the writer thread before its transaction and command are touched here.
					if(m_statsWriterThread != null)
					{
						m_stopWriter = true;
						m_blockQueueProcessing.Set();
						m_statsWriterThread.Join();
					}

					// An open stats batch is rolled back here, so rows inserted since the last
					// commit are not kept.
					if(m_statWriterTransaction != null)
					{
						Services.Log.Write("m_transactionOn = "+m_transactionOn,
							Log.eLevel.kTrace);
						if(m_transactionOn)
						{
							Services.Log.Write("Rolling back pending transaction",
								Log.eLevel.kTrace);
							m_statWriterTransaction.Rollback();
							m_statWriterTransaction.Dispose();
							m_transactionOn = false;
						}
						else
							m_statWriterTransaction.Dispose();
					}

					if((m_dataAdapter != null) && (m_dataSet != null))
					{
						Services.Log.Write("m_dataAdapter.Update() ...", Log.eLevel.kTrace);
						// Pushes pending IdGen changes through the adapter, which uses the shared
						// connection, so this must run before that connection is disposed below.
						m_dataAdapter.Update(m_dataSet);
						m_dataSet.Dispose();
					}

					if(m_sharedConnection != null)
					{
						m_sharedConnection.Dispose();
					}

					if(m_listConnections != null)
					{
						Services.Log.Write("Disposing Connections ...", Log.eLevel.kTrace);
						foreach(IDbConnection conn in m_listConnections)
						{
							if(conn != null)
							{
								conn.Dispose();
								Services.Log.Write("Connection Disposed", Log.eLevel.kTrace);
							}
						}
						m_listConnections.Clear();
					}

					// Unset the static member to null
					ms_instance = null;
				}

				// Cleanup non-managed objects
				Services.Log.Write("Disposed Controller Instance", Log.eLevel.kTrace);
			}

			// Set on the finalizer path too, so a later Dispose() does nothing.
			m_disposed = true;
		}
		#endregion Constructors / Destructors , Initializations

		#region Properties
		public string DataProvider
		{
			get {return m_dataProvider;}
		}

		/// <summary>
		/// Get the Connection String
		/// </summary>
		internal string ConnectionString
		{
			get {return m_connectionString;}
		}

		public string ReporterConnectionString
		{
			// Decrypts only a key spelled Pwd, and does so on every read; other keys pass through
			// unchanged.
			get 
			{
				Hashtable ht = SplitConnectionString(m_reporterConnectionString);
				if(ht.ContainsKey("Pwd"))
				{
					string encPwd = ht["Pwd"].ToString();
					if(encPwd.Length > 0)
					{
						string pwd = EncDec.Decrypt(encPwd,"ENCRYPTION_KEY_PLACEHOLDER");
						ht["Pwd"] = pwd;
					}
				}
				return JoinConnectionInfo(ht);
			}
		}

		/// <summary>
		/// Set the Connection String to be used with databases.
		/// This method will Check for an INI file.
		/// If INI file exists, it will pick up the database
		/// information from that.
		/// Otherwise, it will take the defaults specified
		/// in the Config File.
		/// </summary>
		/// <param name="i_string"></param>
		private void setConnectionString(string i_string)
		{
			// SqlClient and OleDb use the keys Data Source, Initial Catalog and Password, while
			// ODBC uses Server, Database and Pwd. Lookups are case-sensitive, so a key spelled
			// differently is neither overridden nor decrypted. Without the INI file the string
			// must hold the server and catalog keys, as ToString on a missing entry throws. An
			// unknown provider is joined back unchanged.
			Services.Log.Write("setConnectionString()", Log.eLevel.kTrace);
			string encPwd = string.Empty, 
				   pwd = string.Empty;

			Hashtable ht = null;

			ht = SplitConnectionString(i_string);

			switch(DataProvider)
			{
				case "xDb_SqlClient":
				{
					if(m_useINI == true)
					{
						//override Database Server Name & Database Name with ones from INI
						//E.g. for building setup
						ht["Data Source"] = m_iniServerName;
						// The catalog joins two INI values: dbName Results with dbVersion 3 gives
						// Results_3. A missing value reads as empty, giving Results_.
						ht["Initial Catalog"] = m_iniDbName + "_" + m_iniDbVersion;
					}

					ArchiveSourceServerName = ht["Data Source"].ToString();
					ArchiveSourceCatalogName = ht["Initial Catalog"].ToString();

					//check whether we got an encrypted password or
					//we didnt get a password
					//no need to decrypt then

					if(ht.ContainsKey("Password"))
					{
						encPwd = ht["Password"].ToString();
						if(encPwd.Length > 0)
						{
							pwd = EncDec.Decrypt(encPwd,"ENCRYPTION_KEY_PLACEHOLDER");
							ht["Password"] = pwd;
						}
					}
					break;
				}
				case "xDb_OleDb":
				{
					if(m_useINI == true)
					{
						//override Database Server Name & Database Name with ones from INI
						//E.g. for building setup
						ht["Data Source"] = m_iniServerName;
						ht["Initial Catalog"] = m_iniDbName + "_" + m_iniDbVersion;
					}
					ArchiveSourceServerName = ht["Data Source"].ToString();
					ArchiveSourceCatalogName = ht["Initial Catalog"].ToString();

					//check whether we got an encrypted password or
					//we didnt get a password
					//no need to decrypt then
					if(ht.ContainsKey("Password"))
					{
						encPwd = ht["Password"].ToString();
						if(encPwd.Length > 0)
						{
							pwd = EncDec.Decrypt(encPwd,"ENCRYPTION_KEY_PLACEHOLDER");
							ht["Password"] = pwd;
						}
					}
					break;
				}
				case "xDb_Odbc":
				{
					if(m_useINI == true)
					{
						//override Database Server Name & Database Name with ones from INI
						//E.g. for building setup
						ht["Server"] = m_iniServerName;
						ht["Database"] = m_iniDbName + "_" + m_iniDbVersion;
					}

					ArchiveSourceServerName = ht["Server"].ToString();
					ArchiveSourceCatalogName = ht["Database"].ToString();

					//check whether we got an encrypted password or
					//we didnt get a password
					//no need to decrypt then
					if(ht.ContainsKey("Pwd"))
					{
						encPwd = ht["Pwd"].ToString();
						if(encPwd.Length > 0)
						{
							pwd = EncDec.Decrypt(encPwd,"ENCRYPTION_KEY_PLACEHOLDER");
							ht["Pwd"] = pwd;
						}
					}
					break;
				}
			}
			// m_connectionString holds the decrypted password; InitVars logs it through
			// MaskPassword.
			m_connectionString = JoinConnectionInfo(ht);
		}

		#endregion Properties

		#region Initializations

		private void InitStatsWriterCommand()
		{
			switch(DataProvider)
			{
				case "xDb_SqlClient":
					m_cmdStatsWriter = new SqlCommand();
					m_cmdStatsWriter.CommandText = 
						@"INSERT INTO TestResultStats(IID,ts,StatValue) 
							Values(@m_paramIID,@m_paramTS,@m_paramStatValue)";

					m_paramIID = new SqlParameter
						("@m_paramIID",SqlDbType.BigInt,8,"IID");

					m_paramTS = new SqlParameter
						("@m_paramTS",SqlDbType.BigInt,8,"ts");

					m_paramStatValue = new SqlParameter
						("@m_paramStatValue",SqlDbType.BigInt,8,"StatValue");

					m_cmdStatsWriter.Parameters.Add(m_paramIID);
					m_cmdStatsWriter.Parameters.Add(m_paramTS);
					m_cmdStatsWriter.Parameters.Add(m_paramStatValue);
				break;

				// With positional ? placeholders, the parameters must be added in the order IID,
				// ts, StatValue to match the column list.
				case "xDb_Odbc":
					m_cmdStatsWriter = new OdbcCommand();
					m_cmdStatsWriter.CommandText = 
						@"INSERT INTO TestResultStats(IID,ts,StatValue) 
							Values(?,?,?)";

					m_paramIID = new OdbcParameter
						("@m_paramIID",OdbcType.BigInt,8,"IID");

					m_paramTS = new OdbcParameter
						("@m_paramTS",OdbcType.BigInt,8,"ts");

					m_paramStatValue = new OdbcParameter
						("@m_paramStatValue",OdbcType.BigInt,8,"StatValue");

					m_cmdStatsWriter.Parameters.Add(m_paramIID);
					m_cmdStatsWriter.Parameters.Add(m_paramTS);
					m_cmdStatsWriter.Parameters.Add(m_paramStatValue);
					break;
				case "xDb_OleDb":
					m_cmdStatsWriter = new OleDbCommand();
					m_cmdStatsWriter.CommandText = 
						@"INSERT INTO TestResultStats(IID,ts,StatValue) 
							Values(?,?,?)";

					m_paramIID = new OleDbParameter
						("@m_paramIID",OleDbType.BigInt,8,"IID");

					m_paramTS = new OleDbParameter
						("@m_paramTS",OleDbType.BigInt,8,"ts");

					m_paramStatValue = new OleDbParameter
						("@m_paramStatValue",OleDbType.BigInt,8,"StatValue");

					m_cmdStatsWriter.Parameters.Add(m_paramIID);
					m_cmdStatsWriter.Parameters.Add(m_paramTS);
					m_cmdStatsWriter.Parameters.Add(m_paramStatValue);
					break;
			}

			// Associate a database connection to the command.
			m_cmdStatsWriter.Connection = 
				GetConnection(true);

			m_cmdStatsWriter.CommandTimeout = 
				DEFAULT_CMD_TIMEOUT;

			if(m_cmdStatsWriter.Connection.State == ConnectionState.Closed)
			{
				m_cmdStatsWriter.Connection.Open();
			}
			// Prepare needs an open connection, hence the Open above. The command keeps this
			// connection for the writer thread's lifetime.
			m_cmdStatsWriter.Prepare();
		}

		/// <summary>
		/// This Method Performs the Following : 
		///   Create the Stats Queue and the Stats Writer Thread.
		///   Read Database Settings from the INI File, if present.
		///   Read Configuration Settings from Config File.
		///   Create the Shared Connection and the Stats Writer Command
		/// </summary>
		private void InitVars()
		{
			// The writer thread is created first but started last, after the command and its
			// parameters exist, since ProcessStatsQueue uses them on its first pass. The INI file
			// is read before the config so that setConnectionString can apply its overrides.
			Services.Log.Write("InitVars()", Log.eLevel.kTrace);
			try
			{
				# region Initializing Thread and Synchronizing Objects

				m_blockQueueProcessing 
					= new ManualResetEvent(false);
				m_blockFlushQueue 
					= new ManualResetEvent(false);
				// Queue.Synchronized locks each call on the wrapper; both fields refer to the same
				// items.
				m_statsQueue 
					= new Queue(INITIAL_QUEUE_CAPACITY);
				m_syncStatsQueue 
					= Queue.Synchronized (m_statsQueue);
			
				m_statsWriterThread 
					= new Thread(new ThreadStart (ProcessStatsQueue));
				// A background thread does not keep the process alive at exit.
				m_statsWriterThread.IsBackground = true;
				m_statsWriterThread.Name = "StatsWriterThread";

				#endregion Initializing Thread and Synchronizing Objects

				m_listConnections
					= new ArrayList ();

				#region Init (read from) INI file

				//create file path
				iniFilePath = System.IO.Path.Combine(
					Path.GetDirectoryName(
					Assembly.GetExecutingAssembly().Location),
					INI_FILE_NAME);

				Uri iniUri = new Uri(iniFilePath);
				// LocalPath gives the plain path that File.Exists accepts.
				iniFilePath = iniUri.LocalPath;
				Services.Log.Write(Log.eLevel.kDebug, 
					"INI File : {0}",
					iniFilePath);

				//check if file is there
				if(File.Exists(iniFilePath))
				{
					m_useINI = true;

					//now read values from it
					m_iniServerName = IniReadValue(INI_SECTION, "ServerName");
					m_iniDbName = IniReadValue(INI_SECTION, "dbName");
					m_iniDbVersion = IniReadValue(INI_SECTION, "dbVersion");

					Services.Log.Write(Log.eLevel.kDebug, 
						"iniServerName={0} ; iniDbName={1} ; iniDbVersion={2}",
						m_iniServerName, m_iniDbName, m_iniDbVersion);
				}

				#endregion Init (read from) INI file

				string configFile
					= System.IO.Path.Combine
						(Path.GetDirectoryName(
							Assembly.GetExecutingAssembly().Location),
							CFG_FILE_NAME);

				ConfigSettings localConfig = new ConfigSettings();
				Uri configUri = new Uri(configFile);
				configFile = configUri.LocalPath;
				localConfig.dataSource = configFile;

				Services.Log.Write
					(configFile, Log.eLevel.kTrace);

				// The provider value also names the config key that holds the connection string.
				// It must be set before setConnectionString, which switches on it.
				m_dataProvider
					= localConfig.GetValue("//DbSettings//add[@key='xDb_DataProvider']");

				Services.Log.Write
					("m_dataProvider="+m_dataProvider, Log.eLevel.kTrace);

				setConnectionString
					(localConfig.GetValue("//DbSettings//add[@key='" + m_dataProvider + "']"));

				m_reporterConnectionString 
					= localConfig.GetValue("//DbSettings//add[@key='xDb_Reporter']");
			
				Services.Log.Write
					("m_connectionString="+MaskPassword(m_connectionString), Log.eLevel.kTrace);

				// Created unopened; InitIdGenerator opens it.
				m_sharedConnection 
					= GetNewConnection();

				// Initialize Db command used for TSS Updates
				InitStatsWriterCommand();

				// Start Threads
				m_statsWriterThread.Start();
			}
			catch (Exception ex)
			{
				Console.WriteLine("\n{0}\n{1}.{2}", ex.Message, ex.Source,
					ex.TargetSite);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
		}
		#endregion Initializations

		#region Connection Methods

		/// <summary>
		/// Convenience Method for Accessing GetNewConnection() Method
		/// </summary>
		/// <returns>IDbConnection</returns>
		private IDbConnection GetNewConnection()
		{
			return GetNewConnection(ConnectionString);
		}

		/// <summary>
		/// This Internal Method Returns a New Database Connection
		/// using the Connection string passed in the parameter
		/// </summary>
		/// <param name="i_connectionString">Connection String to be used</param>
		/// <returns>IDbConnection</returns>
		private IDbConnection GetNewConnection(string i_connectionString)
		{
			// Returns null when the provider matches none of the three names.
			IDbConnection conn 
				= null;

			try
			{
				switch(m_dataProvider)
				{
					case "xDb_SqlClient":
						conn = new SqlConnection(i_connectionString);
						break;

					case "xDb_Odbc":
						conn = new OdbcConnection(i_connectionString);
						break;

					case "xDb_OleDb":
						conn = new OleDbConnection(i_connectionString);
						break;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
			return conn;
		}

		/// <summary>
		/// Returns the Connection String with its Password Replaced,
		/// for Logging
		/// </summary>
		private string MaskPassword(string i_connectionString)
		{
			// Matches password and pwd in any case and with surrounding spaces. The keys are
			// copied first because assigning into a Hashtable while enumerating its Keys throws
			// InvalidOperationException.
			Hashtable ht = SplitConnectionString(i_connectionString);
			foreach (string key in new ArrayList(ht.Keys))
			{
				string name = key.Trim().ToLower();
				if(name == "password" || name == "pwd")
				{
					ht[key] = "******";
				}
			}
			return JoinConnectionInfo(ht);
		}
		#endregion Connection Methods

		#region ID Generator Methods

		/// <summary>
		/// Method to Initialize and Populate Data Adapter 
		/// Used for Generating new StatSource IDs
		/// </summary>
		private void InitIdGenerator()
		{
			try
			{
				IDbDataParameter pNextId = null;
				IDbDataParameter pEntityName = null;

				switch(m_dataProvider)
				{
					case "xDb_SqlClient":
						m_dataAdapter = new SqlDataAdapter
							("SELECT EntityName, NextId FROM IdGen",(SqlConnection) m_sharedConnection);

						m_dataAdapter.UpdateCommand	= new SqlCommand
							("UPDATE IdGen Set NextId = @p1 WHERE EntityName = @p2",
							(SqlConnection)m_sharedConnection);

						pNextId = new SqlParameter("@p1", SqlDbType.Int, 4, "NextId");
						pEntityName = new SqlParameter("@p2", SqlDbType.VarChar, 50, "EntityName");										
						break;

					case "xDb_OleDb":
						m_dataAdapter = new OleDbDataAdapter
							("SELECT EntityName, NextId FROM IdGen",(OleDbConnection) m_sharedConnection);

						// OLE DB and ODBC bind ? placeholders by position, so NextId must be added
						// before EntityName; the @p names play no part in binding.
						m_dataAdapter.UpdateCommand	= new OleDbCommand
							("UPDATE IdGen Set NextId = ? WHERE EntityName = ?",
							(OleDbConnection)m_sharedConnection);

						pNextId = new OleDbParameter("@p1", OleDbType.Integer, 4, "NextId");
						pEntityName = new OleDbParameter("@p2", OleDbType.VarChar, 50, "EntityName");
						break;

					case "xDb_Odbc":
						m_dataAdapter = new OdbcDataAdapter
							("SELECT EntityName, NextId FROM IdGen",(OdbcConnection) m_sharedConnection);

						m_dataAdapter.UpdateCommand	= new OdbcCommand
							("UPDATE IdGen Set NextId = ? WHERE EntityName = ?",
							(OdbcConnection)m_sharedConnection);

						pNextId = new OdbcParameter("@p1", OdbcType.Int, 4, "NextId");
						pEntityName = new OdbcParameter("@p2", OdbcType.VarChar, 50, "EntityName");
						break;
				}
				
				// SET takes the edited NextId, while WHERE takes EntityName as fetched. The UPDATE
				// therefore finds the row even if its name was changed in the DataSet.
				pNextId.SourceVersion	= DataRowVersion.Current;

				pEntityName.SourceVersion	= DataRowVersion.Original;

				m_dataAdapter.UpdateCommand.Parameters.Add(pNextId);

				m_dataAdapter.UpdateCommand.Parameters.Add(pEntityName);

				m_dataAdapter.MissingMappingAction	= MissingMappingAction.Passthrough;

				m_dataAdapter.MissingSchemaAction	= MissingSchemaAction.AddWithKey;																					

				// Fill leaves an already open connection open, so opening it here keeps the shared
				// connection open for later updates. Given a closed connection, Fill would close
				// it again.
				if(m_sharedConnection.State == ConnectionState.Closed)
				{
					m_sharedConnection.Open();
				}

				m_dataSet = new DataSet();
		
				m_dataAdapter.Fill (m_dataSet);
			}  
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
		}

		#endregion ID Generator Methods

		#region Server Common Methods

		/// <summary>
		/// Static Method to Get Instance of this Singleton Class
		/// </summary>
		/// <returns>Singleton Server Instance</returns>
		public static DbController Instance ()
		{
			// Builds the controller on the first call, or after Dispose has cleared it.
			if(ms_instance == null)
				ms_instance = new DbController();

			return ms_instance;
		}

		#endregion Server Common Methods

		#region Archive Methods

		internal DataTable GetTestResultArchiveInfo(int i_testResultId)
		{
			DataTable dt = new DataTable();
			DbDataAdapter adap = null;
			IDbConnection conn = null;
			try
			{
				string strSql =
					@"SELECT tr.IsArchived, tr.ArchiveId, tr.ArchivedOn, a.ServerName, a.CatalogName
                                    FROM TestResult tr LEFT OUTER JOIN Archives a 
                                    ON tr.ArchiveId = a.ArchiveId WHERE tr.TestResultId = "
					+ i_testResultId;

				// Uses a new, unopened connection on each call; Fill opens and closes it, and
				// using disposes it.
				using (conn = GetConnection(true))
				{
					Services.Log.Write(strSql, Log.eLevel.kTrace);

					switch(DataProvider)
					{
						case "xDb_SqlClient":
							adap = new SqlDataAdapter(strSql, (SqlConnection)conn);
							break;

						case "xDb_OleDb":
							adap = new OleDbDataAdapter(strSql, (OleDbConnection)conn);
							break;

						case "xDb_Odbc":
							adap = new OdbcDataAdapter(strSql, (OdbcConnection) conn);
							break;
					}

					adap.MissingMappingAction	= MissingMappingAction.Passthrough;

					adap.MissingSchemaAction	= MissingSchemaAction.AddWithKey;	

					adap.Fill(dt);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source,
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns a Connection to the Appropriate Database 
		/// based on the information of Archives and TestResults.
		/// </summary>
		/// <param name="i_testResultId"></param>
		/// <returns></returns>
		internal IDbConnection GetConnection(int i_testResultId)
		{
			// Returns an unopened connection; the caller must open and dispose it.
			string strConnection 
				= GetArchiveConnectionString(i_testResultId);

			Services.Log.Write(Log.eLevel.kDebug, "strConnection = {0}", MaskPassword(strConnection));

			return GetNewConnection(strConnection);
		}

		private string m_archiveSourceServerName;
		public string ArchiveSourceServerName
		{
			get {return m_archiveSourceServerName;}
			set {m_archiveSourceServerName = value;}
		}

		private string m_archiveSourceCatalogName;
		public string ArchiveSourceCatalogName
		{
			get {return m_archiveSourceCatalogName;}
			set {m_archiveSourceCatalogName = value;}
		}


		/// <summary>
		/// Starts from the main connection string and swaps only server and catalog, keeping the
		/// login. The swap happens only when IsArchived is non-zero and both names are non-empty.
		/// An unknown ID, or NULL names from the left join (which read as empty), fall back to the
		/// main database. A NULL IsArchived makes Convert.ToInt32 throw.
		/// </summary>
		internal string GetArchiveConnectionString(int i_testResultId)
		{
			Services.Log.Write("GetArchiveConnectionString", Log.eLevel.kTrace);
			
			//Default is Source Data Source and Catalog
			string encPwd = string.Empty, pwd = string.Empty;
			string archiveServer = string.Empty, archiveCatalog = string.Empty;
			string connectionString = ConnectionString;
			Hashtable ht;
			DataTable dt = null;

			ht = SplitConnectionString(connectionString);
			
			try
			{
				try 
				{
					dt = GetTestResultArchiveInfo(i_testResultId);
					if((dt.Rows.Count > 0) 
						&& (Convert.ToInt32(dt.Rows[0]["IsArchived"]) != 0))
					{
						archiveServer = dt.Rows[0]["ServerName"].ToString();
						archiveCatalog = dt.Rows[0]["CatalogName"].ToString();

						if((archiveServer != string.Empty) && (archiveCatalog != string.Empty))
						{
							switch(DataProvider)
							{
								case "xDb_SqlClient":

									ht["Data Source"] = archiveServer;
									ht["Initial Catalog"] = archiveCatalog;
									break;

								case "xDb_OleDb":
									ht["Data Source"] = archiveServer;
									ht["Initial Catalog"] = archiveCatalog;
									break;

								case "xDb_Odbc":
									ht["Server"] = archiveServer;
									ht["Database"] = archiveCatalog;
									break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source,
						ex.TargetSite, ex.StackTrace);

					throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
						ex.Message);
				}
			}
			finally
			{
				if(dt != null)
				{
					dt.Dispose();
				}
			}
			connectionString = JoinConnectionInfo(ht);

			return connectionString;
		}

		#endregion Archive Methods

		#region Connection String Parser Methods

		/// <summary>
		/// Splits on ';' and then on the first '=', so a value may contain '=' but not ';'. Empty
		/// segments, such as after a trailing ';', are skipped. A segment without '=' makes
		/// Substring throw, a repeated key makes Add throw, and keys keep surrounding spaces.
		/// Example: "Server=a;Database=b;" gives two entries.
		/// </summary>
		internal Hashtable SplitConnectionString(string i_connectionString)
		{
			int indx;
			string sKey, sVal;
			Hashtable htConn = new Hashtable();
			string[] sConnInfo = null;
			sConnInfo = i_connectionString.Split(new char[]{';'});

			foreach (string s in sConnInfo)
			{
				if(s.Length > 0)
				{
					indx = s.IndexOf("=");
					sKey = s.Substring(0,indx);
					sVal = s.Substring(indx+1);
					htConn.Add(sKey, sVal);
				}
			}
			return htConn;
		}

		/// <summary>
		/// Hashtable order is not defined, so pairs may come back in a different order than they
		/// were split. Each pair ends with ';', and a null value throws.
		/// </summary>
		internal string JoinConnectionInfo(Hashtable i_tbl)
		{
			StringBuilder sConn = new StringBuilder(255);
			foreach (string s in i_tbl.Keys)
			{
				sConn.Append(s);
				sConn.Append("=");
				sConn.Append(i_tbl[s].ToString());
				sConn.Append(";");
			}
			return sConn.ToString();
		}
		#endregion Connection String Parser Methods

		#region ID Generator

		/// <summary>
		///	This method returns readily available Database connection objects
		/// </summary>
		/// <returns></returns>
		internal IDbConnection GetConnection(bool newConnection)
		{
			// true returns a new unopened connection that the caller owns. false returns the
			// shared connection, reopened only when Closed; a Broken shared connection is returned
			// as it is.
			try
			{
				if(newConnection == true)
				{
					Services.Log.Write("New Connection Requested", Log.eLevel.kTrace);
					return GetNewConnection();
				}

				Services.Log.Write("Shared Connection Requested", Log.eLevel.kTrace);
				if(m_sharedConnection == null)
				{
					Services.Log.Write("Shared Connection is null", Log.eLevel.kTrace);
					m_sharedConnection = GetNewConnection();
					m_sharedConnection.Open();
				}
				else
				{
					Services.Log.Write(Log.eLevel.kDebug, 
						"Shared Connection State = {0}", m_sharedConnection.State);

					switch(m_sharedConnection.State)
					{
						case ConnectionState.Closed:
							m_sharedConnection.Open();
							break;
						case ConnectionState.Broken:
						case ConnectionState.Connecting:
						case ConnectionState.Executing:
						case ConnectionState.Fetching:
						case ConnectionState.Open:
						default:
							break;
					}
				}
				return m_sharedConnection;
			} 
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
		}
		/// <summary>
		/// This method returns next Base StatSourceID for a Block of StatSourceIDs
		/// </summary>
		/// <param name="howMany">Block Size</param>
		/// <param name="startId">Starting Id of this Block</param>
		/// <param name="endId">Ending Id of this Block</param>
		internal void GetNextIdBlock(int howMany,
			out int startId, 
			out int endId)
		{
			// Reserves a separate block from IdGen, apart from the block GetUniqueId draws on.
			// For example, NextId 42 with howMany 10 gives 42..51.
			reserveNextIdBlock(howMany, out startId, out endId);
		}

		/// <summary>
		/// This method Initializes the Id generator data adapter 
		/// and reserves the base StatSourceID from Generator Table
		/// </summary>
		/// <param name="howMany">Block Size</param>
		/// <param name="startId">Starting Id of this Block</param>
		/// <param name="endId">Ending Id of this Block</param>
		private void reserveNextIdBlock(int howMany,
			out int startId, 
			out int endId)
		{
			try
			{
				string entityName = "Object";
	
				// Throws IndexOutOfRangeException, rethrown as ServerException, if IdGen has no
				// row named Object. Column 1 is NextId, following the SELECT order in
				// InitIdGenerator. Example: NextId 5000 with howMany 1000 stores 6000 and reserves
				// 5000..5999.
				DataRow myRow	= m_dataSet.Tables[0].Select("EntityName='" + entityName + "'")[0];
				int nextId	= Convert.ToInt32(myRow[1]);
				int data2 = nextId + howMany;
	
				myRow.BeginEdit();

				myRow[1] = data2;
	
				myRow.EndEdit();
				startId = nextId;
				endId = data2-1;
				if(m_dataSet != null)
				{
					// Writes the advanced NextId to IdGen at once. Later reservations read the
					// DataSet row, which is filled only once, in InitIdGenerator.
					m_dataAdapter.Update(m_dataSet);
				}
				Services.Log.Write
					(Log.eLevel.kDebug, "reserveNextIdBlock() - reserved {0} Ids", howMany);
			} 
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}
		}

		/// <summary>
		/// This method returns next readily available StatSourceID 
		/// from the Block of StatSource Ids. If all, of StatSourceIDs
		/// have been consumed, it reserves the next block.
		/// </summary>
		/// <returns>Next StatSourceID</returns>
		internal int GetUniqueId()
		{
			// m_startId 0 means no block is held yet. m_startId is always one past the last ID
			// handed out, and once it passes m_endId a new block is reserved and its first ID
			// returned. With block 5000..5999, the call returning 5999 leaves m_startId at 6000,
			// and the next call reserves 6000..6999.
			if(m_startId == 0)
			{
				reserveNextIdBlock(ID_BLOCK_SIZE,
									out m_startId,
									out m_endId);
			}
			int curId;

			if(m_startId <= m_endId)
			{
				curId = m_startId;
				m_startId++;
			}
			else
			{
				reserveNextIdBlock(ID_BLOCK_SIZE,
										out m_startId,
										out m_endId);
				curId = m_startId;
				m_startId++;
			}
			return curId;
		}

		#endregion ID Generator

		#region DB Strategy Classes

		/// <summary>
		/// Returns null when the provider matches none of the three names.
		/// </summary>
		internal IDbCommand GetDbCommand()
		{
			IDbCommand cmd = null;

			try
			{
				switch(DataProvider)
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
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
					ex.TargetSite, ex.StackTrace);

				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
					ex.Message);
			}

			return cmd;
		}

		#endregion DB Strategy Classes

		#region ExecuteSQL

		/// <summary>
		/// Each call uses its own connection and a ReadCommitted transaction, both disposed in
		/// finally. If execution or commit fails, the transaction is disposed uncommitted and the
		/// change is not kept. Returns the count from ExecuteNonQuery.
		/// </summary>
		internal int ExecuteSQL(string i_strSQL)
		{
			IDbCommand cmd = null;
			IDbConnection conn = null;
			int i = 0;

			cmd = GetDbCommand();

			try
			{
				try
				{
					cmd.CommandText = i_strSQL;
					conn = GetConnection(true);
					cmd.Connection = conn;
					cmd.CommandTimeout = DEFAULT_CMD_TIMEOUT;
					if(cmd.Connection.State == ConnectionState.Closed)
					{
						cmd.Connection.Open();
					}
					cmd.Transaction = cmd.Connection.BeginTransaction(
						System.Data.IsolationLevel.ReadCommitted);

					i = cmd.ExecuteNonQuery();

					cmd.Transaction.Commit();

				}
				catch (Exception ex)
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
						ex.TargetSite, ex.StackTrace);

					throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException",
						ex.Message);
				}
			}
			finally
			{
				if(cmd != null && cmd.Transaction != null)
				{
					cmd.Transaction.Dispose();
				}
				if(conn != null)
				{
					conn.Dispose();
				}
			}
			return i;
		}


		#endregion ExecuteSQL

		#region Queue and Stats

		/// <summary>
		/// This method is responsible for Unblocking the StatsWriter Thread
		/// In addition to synchronously inserting all the enqueued StatRows.
		/// </summary>
		internal void FlushStatsQueue()
		{
			if(m_syncStatsQueue != null && m_syncStatsQueue.Count > 0)
			{
				Reset_blockFlushQueue();
			}
			UnblockQueueThread();
			// Waits at most 1000 ms and ignores the result, so this returns after the timeout
			// whether or not the writer signalled. The true argument exits the synchronization
			// context for the wait.
			m_blockFlushQueue.WaitOne(kFlushBlockTimeout,true);
		}
		
		private void UnblockQueueThread()
		{
			if(m_syncStatsQueue != null)
			{
				int count = m_syncStatsQueue.Count;

				// Wakes the writer only when 1 to INSERT_BATCH_SIZE - 1 rows are queued. With an
				// empty queue, or 1000 rows or more, the event is left as it is.
				if(count > 0 && count < INSERT_BATCH_SIZE)
				{
					if(m_blockQueueProcessing != null)
					{
						m_blockQueueProcessing.Set();
					}
				}
			}
		}

		/// <summary>
		/// Runs on the writer thread until Dispose stops it. Each pass dequeues one row. The first row after a
		/// commit opens a ReadCommitted transaction, and the batch commits when it holds
		/// INSERT_BATCH_SIZE rows or when a pass finds the queue empty. For example, 2500 queued
		/// rows commit as 1000, then 1000, then 500 on the empty pass.
		/// </summary>
		private void ProcessStatsQueue()
		{
			Services.Log.Write("ProcessStatsQueue() Entered", Log.eLevel.kTrace);

			m_counterInserts = 0;

			TestResultStatSetTable.DbStatInstance instance = null;

			while(!m_stopWriter)
			{
				try
				{
				instance = null;

				if(m_syncStatsQueue.Count > 0)
				{
					instance = (TestResultStatSetTable.DbStatInstance)
						(m_syncStatsQueue.Dequeue());
				}
				else
				{
					// The wake event is cleared on every empty pass, so the WaitOne below blocks
					// until UnblockQueueThread sets it again.
					m_blockQueueProcessing.Reset();
				}
				if(instance != null)
				{
					if(m_transactionOn == false)
					{
						// The transaction belongs to the writer command's own connection, not the
						// shared one used by the ID generator, so stat batches and IdGen updates
						// commit independently.
						m_statWriterTransaction =
							m_cmdStatsWriter.Connection
							.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

						m_cmdStatsWriter.Transaction = m_statWriterTransaction;

						m_transactionOn = true;
					}
					m_paramIID.Value = instance.iid;
					m_paramTS.Value = instance.ts;

					// Int64.MaxValue marks a discarded value and is stored as NULL, not as a
					// number.
					if(instance.val == kStatSourceNullValue)
					{
						m_paramStatValue.Value = DBNull.Value;
					}
					else
					{
						m_paramStatValue.Value = instance.val;
					}
					// executing command !!!
					m_cmdStatsWriter.ExecuteNonQuery();

					m_counterInserts++;
				}
				else 
				{
					// The flush event is set on an empty pass, once any open batch is committed,
					// so FlushStatsQueue returns after the queued rows are written.
					if(m_transactionOn == true)
					{
						m_statWriterTransaction.Commit();
						m_statWriterTransaction.Dispose();
						m_transactionOn = false;
						m_counterInserts = 0;
						Set_blockFlushQueue();
					}
					else
					{
						Set_blockFlushQueue();
					}

					if(!m_stopWriter)
					{
						m_blockQueueProcessing.WaitOne();
					}
				}
				// Caps a batch at INSERT_BATCH_SIZE inserts even while rows are still queued; the
				// next row starts a new transaction.
				if(m_counterInserts >= INSERT_BATCH_SIZE)
				{
					if(m_transactionOn == true)
					{
						m_statWriterTransaction.Commit();
						m_statWriterTransaction.Dispose();
						m_transactionOn = false;
						m_counterInserts = 0;
						Reset_blockFlushQueue();
					}
				}
				}
				catch(Exception ex)
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, 
						ex.TargetSite, ex.StackTrace);

					if(m_transactionOn == true)
					{
						try
						{
							m_statWriterTransaction.Rollback();
						}
						catch(Exception rbEx)
						{
							Console.WriteLine("{0}\n{1}.{2}\n{3}", rbEx.Message, rbEx.Source, 
								rbEx.TargetSite, rbEx.StackTrace);
						}
						m_statWriterTransaction.Dispose();
						m_transactionOn = false;
					}
					m_counterInserts = 0;
				}
			}
		}

		private void Reset_blockFlushQueue()
		{
			m_blockFlushQueue.Reset();
		}

		private void Set_blockFlushQueue()
		{
			m_blockFlushQueue.Set();
		}
		#endregion Queue and Stats

		#region Logger Methods

		/// <summary>
		/// Adds one extra slot for the header row when headers is true. A field containing the
		/// delimiter is wrapped in double quotes, but column names never are. An empty delimiter is
		/// found in every string, so every field gets quoted.
		/// </summary>
		public static string[] DataTableToArray(DataTable dt,
			string delimiter, bool headers)
		{
			int count = headers ? dt.Rows.Count + 1 : dt.Rows.Count;
			string[] data = new string[count];

			if(headers)
			{
				string topRow = String.Empty;
				for (int i=0; i<dt.Columns.Count; i++)
				{
					DataColumn dc = dt.Columns[i];

					if (i == 0)
					{
						topRow = dc.ColumnName;
					}
					else 
					{
						topRow += delimiter + dc.ColumnName;
					}
				}

				data[0] = topRow;
			}

			for (int i=0; i<dt.Rows.Count; i++)
			{
				DataRow row = dt.Rows[i];
				string dataRow = String.Empty;
				
				for (int j=0; j<dt.Columns.Count; j++)
				{
					string str = (row[j].ToString().IndexOf(delimiter) > -1) ?
						"\"" + row[j].ToString() + "\"" : row[j].ToString();

					if (j == 0)
					{
						dataRow = str;
					}
					else 
					{
						dataRow += delimiter + str;
					}
				}

				int headersOffset = headers ? 1 : 0;
				data[i + headersOffset] = dataRow;
			}

			return data;
		}
		#endregion Logger Methods

		#region INI file Methods

		private void IniWriteValue(string Section, string Key, string Value)
		{
			//Write our value to the INI file
			WritePrivateProfileString(Section, Key, Value, iniFilePath);
		}

		/// <summary>
		/// Reads at most 254 characters into the 255-character buffer. A missing file, section or
		/// key yields the empty default.
		/// </summary>
		private string IniReadValue(string Section, string Key)
		{
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, "", temp, 255, iniFilePath);
			return temp.ToString();
		}

		#endregion INI file Methods

		#region Member Variables

		// Instance Types
		private static DbController ms_instance = null;

		// Database Objects 
		private IDbConnection m_sharedConnection = null;
		private string m_reporterConnectionString = string.Empty;
		private string m_connectionString = string.Empty;
		private string m_dataProvider = string.Empty;
		private IDbDataAdapter m_dataAdapter = null;
		private DataSet m_dataSet = null;

		private const int   kFlushBlockTimeout		  = 1000;

		// Misc
		private ArrayList m_listConnections		= null;

		internal const string CFG_FILE_NAME		  = "IxValdelinTestServer.exe.config";
		internal bool		MSG_TO_CONSOLE		  = true;
		private const int	ID_BLOCK_SIZE		  = 1000;
		
		private int m_startId;	// Value of the active Block 
		private int m_endId;	// Ending Id of the active Block

		public const int DEFAULT_CMD_TIMEOUT	= 20;

		/// <summary>
		/// This Value is Used For Filtering All the Values
		/// That the User Chooses to DISCARD in the CA Configuration
		/// </summary>
		public const Int64 kStatSourceNullValue = Int64.MaxValue;
		/// <summary>
		/// Set by the Stats Writer Thread while a Transaction is Open
		/// </summary>
		private bool m_transactionOn			= false;
		/// <summary>
		/// Set by Dispose to End the Stats Writer Thread
		/// </summary>
		private volatile bool m_stopWriter		= false;
		/// <summary>
		/// The Value of the Queue Capacity Set in the C'tor
		/// </summary>
		private const int INITIAL_QUEUE_CAPACITY = 5000;
		/// <summary>
		/// The Number of Stat Row Inserts to Batch in a Transaction is Used by 
		/// the Stats Writer Thread to Commit No More the this Many Inserts 
		/// in its Current Transaction.
		/// </summary>
		internal const long INSERT_BATCH_SIZE = 1000;

		/// <summary>
		/// Used for Tracking the Number of Stat Row Inserts between Successive 
		/// Commits.
		/// </summary>
		private long m_counterInserts			= 0;
		/// <summary>
		/// Used by the StatsWriter Thread to Batch Procesing of Incoming 
		/// Stat Rows.
		/// </summary>
		private IDbTransaction m_statWriterTransaction = null;

		private IDbCommand m_cmdStatsWriter		= null;
		private IDataParameter m_paramIID		= null;
		private IDataParameter m_paramTS		= null;
		private IDataParameter m_paramStatValue = null;
		/// <summary>
		/// All Enqueued Stat Rows are Resident in this Queue until they
		/// are Written out from the Dequeing of SyncStatsQueue in the StatsWriter Thread.
		/// </summary>
		private System.Collections.Queue m_statsQueue = null;
		/// <summary>
		/// Newly Arriving Stat Rows are Queued Up in this Queue. They are then 
		/// Dequeued and Written in Batched Transactions by the StatsWriter Thread.
		/// </summary>
		internal System.Collections.Queue m_syncStatsQueue = null;

		/// <summary>
		/// Thread to Continuously Dequeue Job from the StatsQueue and 
		/// to Update the Ts/StatSet with these Stat Rows.
		/// </summary>
		internal Thread m_statsWriterThread = null;

		/// <summary>
		/// This Event Blocks the StatsWritterThread when there are No More 
		/// Job in the SyncStatsQueue.
		/// </summary>
		internal ManualResetEvent m_blockQueueProcessing = null;
		/// <summary>
		/// This Event is used Only when the FlushStatsQueue Method is Called in 
		/// Isoluation.
		/// </summary>
		internal ManualResetEvent m_blockFlushQueue = null;

		// INI file name
		private string iniFilePath = INI_FILE_NAME;
		private bool m_useINI = false;
		private string m_iniServerName = string.Empty;
		private string m_iniDbName = string.Empty;
		private string m_iniDbVersion = string.Empty;
		internal const string INI_FILE_NAME	= "datastore.install.ini";
		internal const string INI_SECTION	= "datastore";

		private bool m_disposed = false;
		#endregion Member Variables
	}
}
