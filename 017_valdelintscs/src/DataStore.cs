/*
 * Adapts the DataStoreSkeleton operations onto an archive object and the shared DbController.
 * Every _impl override first calls InitVars, which creates the controller and the archive if they
 * are missing, and then forwards the request. Both a single result id and a list of ids are copied
 * into an ArrayList, because that is the list form the archive takes. Time-of-day values are
 * copied field by field between the interface struct and the archive's own struct.
 */
using System;
using System.Collections;

namespace valdelin.tscs
{
	//-
	// DataStore implements the DataStoreSkeleton interface.
	//-
	public class DataStore : DataStoreSkeleton
	{
		protected override void ArchiveTestResult_impl( int i_testResultId )
		{
			InitVars();
			ArrayList resultIdList = new ArrayList();
			resultIdList.Add( i_testResultId );
			m_archive.ArchiveTestResults( resultIdList ) ;
		} //ArchiveTestResult

		protected override void ArchiveTestResults_impl( TestResultIdList i_idList )
		{
			InitVars();
			ArrayList resultIdList = new ArrayList();
			foreach ( int id in i_idList )
                resultIdList.Add( id );
			m_archive.ArchiveTestResults( resultIdList ) ;
		} //ArchiveTestResults 
		
		protected override void GetArchiveTimeOfDay_impl(out ArchiveTimeOfDay o_timeOfDay)
		{
			o_timeOfDay = new ArchiveTimeOfDay();
			InitVars();
			o_timeOfDay.hour   = m_archive.TimeOfDayForArchivingData.hour;
			o_timeOfDay.minute = m_archive.TimeOfDayForArchivingData.minute;
		} //GetArchiveTimeOfDay

		protected override void SetArchiveTimeOfDay_impl(ArchiveTimeOfDay i_timeOfDay)
		{
			InitVars();
			// The struct starts with zero hour and minute and is then overwritten, so its values
			// come only from i_timeOfDay.
			valdelin.ds.archive.ArchiveTimeOfDay time = new valdelin.ds.archive.ArchiveTimeOfDay(0, 0);
			time.hour = i_timeOfDay.hour;
			time.minute = i_timeOfDay.minute;
			
			m_archive.TimeOfDayForArchivingData = time;
		} //SetArchiveTimeOfDay

		protected override void GetMaxSize_impl(out int o_maxSize)
		{
			InitVars();
			o_maxSize = m_archive.MaxDatabaseSize;
		} //GetMaxSize

		protected override void SetMaxSize_impl(int i_maxSize)
		{
			InitVars();
			m_archive.MaxDatabaseSize = i_maxSize;
		} //SetMaxSize

		/// <summary>
		/// Must run before any use of m_ctlr or m_archive. Both are created once and then kept, so
		/// later changes to the controller's archive server or catalog names do not rebuild an
		/// archive that already exists.
		/// </summary>
		private void InitVars()
		{
			if (m_ctlr == null) {
				m_ctlr = ds.DbController.Instance();
			}

			String archSource = m_ctlr.ArchiveSourceServerName;
			String archTable  = m_ctlr.ArchiveSourceCatalogName;
			if (m_archive == null)
				m_archive = new ds.archive(archSource, archTable);
		}

        protected override void GetReporterDSN_impl(out String o_reporterDsn)
		{
			InitVars();
			o_reporterDsn = m_ctlr.ReporterConnectionString;
		}

        ds.archive m_archive = null ;
		ds.DbController m_ctlr = null;
	} //DataStore
}//namespace
