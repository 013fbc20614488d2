using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// The work behind SnmpPlugin: its started state and the look-ups in the plugin's configured
	/// SNMP stat sources. SnmpPlugin holds its lock around every call.
	/// </summary>
	internal class SnmpPluginImpl
	{
		private SnmpPlugin	m_Plugin = null;
		private bool		m_bStarted = false;

		public	SnmpPluginImpl( SnmpPlugin i_Plugin )
		{
			m_Plugin = i_Plugin;
		}

		/// <summary>
		/// The server's data folder; the MIB files and the templates lie below it.
		/// </summary>
		public static string
		GetDataPath()
		{
			return Services.dataPath;
		}

		public bool
		IsStarted()
		{
			return m_bStarted;
		}

		public bool
		IsSourceInUse( string i_Name )
		{
			return FindSource( i_Name ) != null;
		}

		public bool
		IsStatInUse( string i_Source, string i_Stat )
		{
			SnmpStatSource	source = FindSource( i_Source );

			if ( source == null )
				return false;
			for ( int i = 0; i < source.snmpVariables.Count; i++ )
			{
				if ( source.snmpVariables[i].name == i_Stat )
					return true;
			}
			return false;
		}

		public void
		Init()
		{
			m_bStarted = false;
		}

		public void
		PopulateStatCatalog()
		{
		}

		public void
		Configure()
		{
		}

		public void
		Start()
		{
			m_bStarted = true;
		}

		public void
		Stop()
		{
			m_bStarted = false;
		}

		public void
		Deconfigure()
		{
			m_bStarted = false;
		}

		private SnmpStatSource
		FindSource( string i_Name )
		{
			for ( int i = 0; i < m_Plugin.snmpStatSources.Count; i++ )
			{
				if ( m_Plugin.snmpStatSources[i].name == i_Name )
					return m_Plugin.snmpStatSources[i];
			}
			return null;
		}
	};

};
