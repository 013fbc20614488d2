/*
 * Fronts the ViewTemplateTable for stored stat view templates, keyed by application name and
 * template name. Whether the database is used is decided once, at construction. When it is not
 * used, no table is created and the reads return an empty array, an empty string or false. The
 * changing methods then return without doing anything.
 */
using System;
using valdelin.IStatViewTemplatePackage;

namespace valdelin.ds
{
	/// <summary>
	/// The stored stat view templates of an application, kept in the ViewTemplates table. Without
	/// the database there are no templates and changes do nothing.
	/// </summary>
	public class ViewTemplate
	{
		#region Data members & declarations
		private ViewTemplateTable m_tblViewTemplate = null;
		private bool m_useDB = false;
		#endregion
		#region Constructors
		public ViewTemplate()
		{
			// Because the flag is read once, a later change of DataStore.UseDB does not affect an
			// existing instance. m_tblViewTemplate stays null whenever m_useDB is false.
			m_useDB = DataStore.UseDB;
			if (m_useDB)
			{
				m_tblViewTemplate = new ViewTemplateTable();
			}
		}
		#endregion
		#region Main interface
		public TemplateInfo[] GetList(string i_appName)
		{
			if (m_useDB)
			{
				return m_tblViewTemplate.GetList(i_appName);
			}
			// Without the database this returns an empty array rather than null, so callers can
			// loop over it unchecked.
			return new TemplateInfo[0];
		}

		public string GetTemplateXml(string i_appName, string i_name)
		{
			if (m_useDB)
			{
				return m_tblViewTemplate.GetTemplateXml(i_appName, i_name);
			}
			return String.Empty;
		}

		public bool Exists(string i_appName, string i_name)
		{
			if (m_useDB)
			{
				return m_tblViewTemplate.Exists(i_appName, i_name);
			}
			return false;
		}

		public void Create(string i_appName, TemplateInfo i_templateInfo, string i_xml)
		{
			if (m_useDB)
			{
				m_tblViewTemplate.SaveAsTemplate(i_appName, i_templateInfo, i_xml);
			}
		}

		public void SaveAs(string i_appName, string i_name, string i_newName)
		{
			if (m_useDB)
			{
				m_tblViewTemplate.SaveAs(i_appName, i_name, i_newName);
			}
		}

		public void Enable(string i_appName, string i_name, bool i_enable)
		{
			if (m_useDB)
			{
				m_tblViewTemplate.Enable(i_appName, i_name, i_enable);
			}
		}

		public void Rename(string i_appName, string i_name, string i_newName)
		{
			if (m_useDB)
			{
				m_tblViewTemplate.Rename(i_appName, i_name, i_newName);
			}
		}

		public void Delete(string i_appName, string i_name)
		{
			if (m_useDB)
			{
				m_tblViewTemplate.Delete(i_appName, i_name);
			}
		}

		/// <summary>
		/// Deletes every template of the application.
		/// </summary>
		public void Empty(string i_appName)
		{
			// Works through GetList and Delete, making one table call per template. Without the
			// database the list is empty, so nothing is deleted.
			foreach (TemplateInfo templateInfo in GetList(i_appName))
			{
				Delete(i_appName, templateInfo.name);
			}
		}
		#endregion
	}
}
