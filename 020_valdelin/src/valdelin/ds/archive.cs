using System;
using System.Collections;
using System.Data;
using valdelin.ct;

namespace valdelin.ds
{
	/// <summary>
	/// Archives test results for the DataStore object. An archived result is marked IsArchived
	/// with its date and points through an Archives entry at the server and catalog holding its
	/// data (the ones given here), which is where DbController.GetArchiveConnectionString sends
	/// its readers. An archived result takes no new stat consumers or reporter settings. The time
	/// of day and the maximum database size for automated archiving are kept here.
	/// </summary>
	public class archive
	{
		/// <summary>
		/// Time of the day for automated archiving, 24 hour clock; -1 when not set.
		/// </summary>
		public struct ArchiveTimeOfDay
		{
			public short hour;
			public short minute;

			public ArchiveTimeOfDay(short i_hour, short i_minute)
			{
				hour = i_hour;
				minute = i_minute;
			}
		}

		#region Data members & declarations
		private DbController		m_ctlr			= null;
		private string				m_serverName	= string.Empty;
		private string				m_catalogName	= string.Empty;
		private ArchiveTimeOfDay	m_timeOfDay		= new ArchiveTimeOfDay(-1, -1);
		private int					m_maxDatabaseSize	= 0;
		#endregion

		#region Constructors
		public archive(string i_serverName, string i_catalogName)
		{
			m_ctlr = DbController.Instance();
			m_serverName = i_serverName;
			m_catalogName = i_catalogName;
		}
		#endregion

		#region Properties
		public ArchiveTimeOfDay TimeOfDayForArchivingData
		{
			get { return m_timeOfDay; }
			set { m_timeOfDay = value; }
		}

		/// <summary>
		/// Maximum database size in MB.
		/// </summary>
		public int MaxDatabaseSize
		{
			get { return m_maxDatabaseSize; }
			set { m_maxDatabaseSize = value; }
		}
		#endregion

		#region Main interface
		public void ArchiveTestResults(ArrayList i_testResultIds)
		{
			try
			{
				int archiveId = GetArchiveId();
				foreach (object testResultId in i_testResultIds)
				{
					IDbCommand cmd = m_ctlr.GetDbCommand();
					cmd.CommandText = "UPDATE TestResult SET IsArchived = 1, ArchiveId = "
						+ Marker("@p0") + ", ArchivedOn = " + Marker("@p1")
						+ " WHERE TestResultId = " + Marker("@p2");
					AddParameter(cmd, "@p0", archiveId);
					AddParameter(cmd, "@p1", DateTime.Now);
					AddParameter(cmd, "@p2", Convert.ToInt32(testResultId));
					Execute(cmd, false);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}\n{1}.{2}\n{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
				throw new ServerException(ex.StackTrace, "Valdelin.DataStore.DatabaseException", ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// The Archives entry of this server and catalog, made on first use.
		/// </summary>
		private int GetArchiveId()
		{
			IDbCommand cmd = m_ctlr.GetDbCommand();
			cmd.CommandText = "SELECT ArchiveId FROM Archives WHERE ServerName = " + Marker("@p0")
				+ " AND CatalogName = " + Marker("@p1");
			AddParameter(cmd, "@p0", m_serverName);
			AddParameter(cmd, "@p1", m_catalogName);
			object id = Execute(cmd, true);
			if (id != null)
			{
				return Convert.ToInt32(id);
			}

			int archiveId;
			m_ctlr.GetNextIdBlock(1, out archiveId, out archiveId);
			cmd = m_ctlr.GetDbCommand();
			cmd.CommandText = "INSERT INTO Archives(ArchiveId,ServerName,CatalogName) Values("
				+ Marker("@p0") + "," + Marker("@p1") + "," + Marker("@p2") + ")";
			AddParameter(cmd, "@p0", archiveId);
			AddParameter(cmd, "@p1", m_serverName);
			AddParameter(cmd, "@p2", m_catalogName);
			Execute(cmd, false);
			return archiveId;
		}

		// SqlClient binds parameters by name, ODBC and OLE DB by the position of "?".
		private string Marker(string i_name)
		{
			return (m_ctlr.DataProvider == "xDb_SqlClient") ? i_name : "?";
		}

		private void AddParameter(IDbCommand i_cmd, string i_name, object i_value)
		{
			IDbDataParameter param = i_cmd.CreateParameter();
			param.ParameterName = i_name;
			param.Value = i_value;
			i_cmd.Parameters.Add(param);
		}

		private object Execute(IDbCommand i_cmd, bool i_scalar)
		{
			using (IDbConnection conn = m_ctlr.GetConnection(true))
			{
				i_cmd.Connection = conn;
				i_cmd.CommandTimeout = DbController.DEFAULT_CMD_TIMEOUT;
				conn.Open();
				return i_scalar ? i_cmd.ExecuteScalar() : i_cmd.ExecuteNonQuery();
			}
		}
	}
}
