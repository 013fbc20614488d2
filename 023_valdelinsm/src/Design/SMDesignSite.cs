using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace valdelin.sm.Design
{
	/// <summary>
	/// Site of a component on the form designer's surface. Services come from the designer host;
	/// design mode is one switch for all sites, so a form and its script can be loaded with the
	/// controls behaving as at run time before designing starts.
	/// </summary>
	public class SMDesignSite : ISite, IDictionaryService
	{
		private static bool		ms_designMode = false;

		private SMDesignerHost	m_host;
		private IComponent		m_component;
		private string			m_name;
		private Hashtable		m_dictionary = new Hashtable();

		public static void SetDesignMode(bool i_designMode)
		{
			ms_designMode = i_designMode;
		}

		public SMDesignSite(SMDesignerHost i_host, IComponent i_component, string i_name)
		{
			m_host = i_host;
			m_component = i_component;
			m_name = i_name;
		}

		public IComponent Component
		{
			get { return m_component; }
		}

		public IContainer Container
		{
			get { return m_host; }
		}

		public bool DesignMode
		{
			get { return ms_designMode; }
		}

		/// <summary>
		/// Setting the name renames the component in the host, which checks that it is valid and
		/// unique.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set
			{
				if (value == m_name)
					return;
				string oldName = m_name;
				m_host.OnRename(this, oldName, value);
				m_name = value;
				m_host.OnRenamed(this, oldName, value);
			}
		}

		/// <summary>
		/// Used by the host to align the site name with the control name without a rename event.
		/// </summary>
		internal void SetName(string i_name)
		{
			m_name = i_name;
		}

		public object GetService(Type i_serviceType)
		{
			if (i_serviceType == typeof(IDictionaryService))
				return this;
			return m_host.GetService(i_serviceType);
		}

		public object GetKey(object i_value)
		{
			foreach (DictionaryEntry entry in m_dictionary)
			{
				if (Object.Equals(entry.Value, i_value))
					return entry.Key;
			}
			return null;
		}

		public object GetValue(object i_key)
		{
			return m_dictionary[i_key];
		}

		public void SetValue(object i_key, object i_value)
		{
			if (i_value == null)
				m_dictionary.Remove(i_key);
			else
				m_dictionary[i_key] = i_value;
		}
	}
}
