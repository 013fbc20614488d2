/*
 * Stores a named test definition, made of a test XML and an application XML, through TestTable
 * when DataStore.UseDB was set at construction. Without it, the getters and Open return fixed
 * placeholder strings and the other methods do nothing. Create and SaveAs set the inherited Id.
 * Delete, SetXml, SetAppXml, Save, Rename, GetXml and GetAppXml act on that Id, so it must be set
 * first, by those methods or by the caller.
 */
using System;
using System.Data;
using valdelin.ct;

namespace valdelin.ds
{
	public class Test : TestBase, IDisposable
	{
		#region Data members & declarations
		private TestTable m_tblTest = null;
		private bool m_useDB			= false;
		private bool m_disposed			= false;
		#endregion
		#region Constructors
		public Test()
		{
			m_useDB = DataStore.UseDB;
            if (m_useDB)
            {
                m_tblTest = new TestTable();
            }
		}
		#endregion
		#region Main interface

		/// <summary>
		/// The application is looked up by name. AppId is not changed here, so the name-based Open
		/// still uses whatever AppId the caller set. Errors become a DatabaseException
		/// ServerException.
		/// </summary>
		public override void Create(string i_appName, string i_name, string i_userName, string i_Xml, string i_appXml)
		{
			if (m_useDB)
			{
				try
				{
					ApplicationTable appTable		= new ApplicationTable();
					int applicationId				= appTable.GetId(i_appName);
					m_id							= m_tblTest.Create(applicationId,
						i_name,
						i_userName,
						i_Xml,
						i_appXml);
				} 
				catch(Exception excp) 
				{
					Console.WriteLine("{0}\n{1}.{2}\n{3}",
						excp.Message, excp.Source, excp.TargetSite, excp.StackTrace);
					throw new ServerException(excp.StackTrace, 
						new String[] {"Valdelin.DataStore.DatabaseException", excp.Message});
				} 
			}

		}

		/// <summary>
		/// Returns the XML for the given id without changing Id, so later calls still act on the
		/// previous test.
		/// </summary>
		public override string Open(int i_id)
		{
			string myXml = "xml blob";
			if (m_useDB)
			{
				myXml = m_tblTest.GetXML(i_id);
			}
			return myXml;
		}
		
		/// <summary>
		/// Reads the newest test of AppId named exactly i_name; an empty string when there is none.
		/// Id stays unchanged.
		/// </summary>
		public override string Open(string i_name)
		{
			string myXml = "xml blob";
			if (m_useDB)
			{
				// GetList matches names that contain i_name; the last exact match in CreatedOn
				// order is the newest.
				int id = 0;
				// TestId as the second sort key settles equal CreatedOn values: the higher TestId
				// comes later, so it wins.
				foreach (DataRow row in m_tblTest.GetList(AppId, i_name, "", DateTime.MinValue, DateTime.MaxValue).Select("", "CreatedOn, TestId"))
				{
					if (row["Name"].ToString() == i_name)
					{
						id = Convert.ToInt32(row["TestId"]);
					}
				}
                return (id > 0) ? m_tblTest.GetXML(id) : "";
			}
			else
			{
				return myXml;
			}
		
		}

		/// <summary>
		/// Disposes the table the same way Dispose does, but without suppressing finalization.
		/// </summary>
		public override void Close()
		{
			Dispose(true);
		}

		public override void Delete() 
		{
			if (m_useDB)
			{
				m_tblTest.Delete(m_id);
			}
		}
	
		public void SetXml(string i_xml)
		{
			if (m_useDB)
			{
				m_tblTest.SetXML(m_id, i_xml);
			}
		}

		public void SetAppXml(string i_appXml)
		{
			if (m_useDB)
			{
				m_tblTest.SetAppXML(m_id, i_appXml);
			}
		}

		public void Save(string i_xml, string i_appXml)
		{
			if (m_useDB)
			{
				m_tblTest.SetXML(m_id, i_xml);
				m_tblTest.SetAppXML(m_id, i_appXml);
			}
		}

		/// <summary>
		/// Copies the current test's user name and application id onto a new row with the given XML
		/// and name. Id then refers to the copy, and the original row is left as it was.
		/// </summary>
		public void SaveAs(string i_xml, string i_appXml, string i_newName)
		{
			if (m_useDB)
			{
				string applicationName;
				string name;
				string userName;
				string timeStamp;
				int appId;
				m_tblTest.GetById(m_id,
					true, //GetXML,
					out name,
					out userName,
					out timeStamp,
					out applicationName,
					out appId);
				
				m_id = m_tblTest.Create(appId,
					i_newName,
					userName,
					i_xml,
					i_appXml);
			}
		}

		public override void Rename(string i_newName)
		{
			if (m_useDB)
			{
				m_tblTest.SetName(m_id, i_newName);
			}

		}

		public override string GetXml()
		{
			if (m_useDB)
			{
				return m_tblTest.GetXML(m_id);
			}
			else
			{
				return "xml blob";
			}
		}

		public override string GetAppXml()
		{
			if (m_useDB)
			{
				return m_tblTest.GetAppXML(m_id);
			}
			return "App XML blob";

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the table once. m_disposed is set on every call, including calls with disposing
		/// false.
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
					if (m_tblTest != null){m_tblTest.Dispose();}
				}
			}
			
			m_disposed = true;

		}
		#endregion
	}
}
