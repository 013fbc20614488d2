/*
 * Exposes MIB lookups, template management and plugin lifecycle through SnmpPluginSkeleton. Most
 * operations appear twice: a public method that returns its result and a protected _impl override
 * that hands it back through an out parameter, and both forward the same call inside a
 * valdelin.ct.Lock(this) block. MIB calls go to the static SnmpMibDatabase, template calls to
 * m_SnmpTemplates, and lifecycle and usage queries to m_PluginImpl, built in the constructor with
 * a reference back to this plugin. The public template methods are stubs; template work runs only
 * through the _impl overrides.
 */
using valdelin.tscs;
using valdelin.ct;

namespace valdelin.tscs
{
	public class SnmpPlugin : SnmpPluginSkeleton
	{
		/// <summary>
		/// The template store for this plugin; reached only from the Tmpl*_impl overrides.
		/// </summary>
		private valdelin.tscs.SnmpTemplates	m_SnmpTemplates = new valdelin.tscs.SnmpTemplates();
		private SnmpPluginImpl				m_PluginImpl = null;

		public	SnmpPlugin()
		{
			// The implementation object receives this plugin; the field is set once here and not
			// reassigned in this class.
			m_PluginImpl = new SnmpPluginImpl( this );
		}

		public string[]
		mibGetChildren( string i_Oid )
		{
			string[]	ret;

			// The Lock is disposed when the using block exits, also on exception, so the database
			// call runs entirely inside it.
			using ( new valdelin.ct.Lock(this) )
			{
				ret = SnmpMibDatabase.mibGetChildren( i_Oid );
			}

			return ret;
		}
		protected override void
		MibGetChildren_impl( string i_Oid, out MibVars childNodes )
		{
			// childNodes is assigned inside the block; if the call throws, no value reaches the
			// caller.
			using ( new valdelin.ct.Lock(this) )
			{
				childNodes =  SnmpMibDatabase.mibGetChildrenx( i_Oid );
			}
		}



		public string
		mibGetType( string i_Oid )
		{
			string	ret;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = SnmpMibDatabase.mibGetType( i_Oid );
			}

			return ret;
		}
		protected override void
		MibGetType_impl( string i_Oid, out string type )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				type =  SnmpMibDatabase.mibGetType( i_Oid );
			}
		}



		public string
		mibGetDescription( string i_Oid )
		{
			string	ret;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = SnmpMibDatabase.mibGetDescription( i_Oid );
			}

			return ret;
		}
		protected override void
		MibGetDescription_impl( string			i_Oid, 
					out string	description )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				description =  SnmpMibDatabase.mibGetDescription( i_Oid );
			}
		}



		public string
		mibResolveToName( string i_Oid )
		{
			string	ret;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = SnmpMibDatabase.mibResolveToName( i_Oid );
			}

			return ret;
		}
		protected override void
		MibResolveToName_impl( string i_Oid, out string name )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				name = SnmpMibDatabase.mibResolveToName( i_Oid );
			}
		}



		public string
		mibResolveToOID( string i_Oid )
		{
			string	ret = "";

			using ( new valdelin.ct.Lock(this) )
			{
				ret = SnmpMibDatabase.mibResolveToOID( i_Oid );
			}

			return ret;
		}
		protected override void
		MibResolveToOID_impl( string i_Oid, out string oid )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				oid = SnmpMibDatabase.mibResolveToOID( i_Oid );
			}
		}



		public void
		mibAddNewMib( string i_FileName, string i_data )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				// A failure surfaces as the ServerException raised by
				// SnmpMibDatabase.mibAddNewMib, after the using block has disposed the lock.
				SnmpMibDatabase.mibAddNewMib( i_FileName, i_data );
			}
		}
		protected override void
		MibAddNewMib_impl( string i_FileName, string i_data )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				SnmpMibDatabase.mibAddNewMib( i_FileName, i_data );
			}
		}


		/// <summary>
		/// Returns null regardless of state; templates reach callers through TmplGetTemplates_impl
		/// instead.
		/// </summary>
		public ISnmpPluginPackage.SnmpTemplate[]
		tmplGetTemplates()
		{
			// not used
			return null;
		}
		protected override void
		TmplGetTemplates_impl( out SnmpTemplates templates )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				// The out parameter receives whatever m_SnmpTemplates returns.
				templates = m_SnmpTemplates.tmplGetTemplates();
			}
		}


		/// <summary>
		/// Renames reach m_SnmpTemplates only through TmplRename_impl.
		/// </summary>
		public void
		tmplRename( string
				i_oldName,
				string i_newName,
				string i_description )
		{
			// not used
		}
		protected override void
		TmplRename_impl( string oldName, string newName, string description )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_SnmpTemplates.tmplRename( oldName, newName, description );
			}
		}


		/// <summary>
		/// Returns an empty string without reading any template; TmplLoad_impl does the real load.
		/// </summary>
		public string
		tmplLoad( string i_name )
		{
			// not used
			return "";
		}
		protected override void
		TmplLoad_impl( string name, out string result )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				result = m_SnmpTemplates.tmplLoad( name );
			}
		}

		/// <summary>
		/// Returns null without saving; TmplSave_impl does the real save.
		/// </summary>
		public string
		tmplSave( string i_name, string i_body )
		{
			// not used
			return null;
		}
		protected override void
		TmplSave_impl( string name, string body, out string result )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				result = m_SnmpTemplates.tmplSave( name, body );
			}
		}


		/// <summary>
		/// Removal reaches m_SnmpTemplates only through TmplRemove_impl.
		/// </summary>
		public void
		tmplRemove( string i_name )
		{
			// not used
		}
		protected override void
		TmplRemove_impl( string name )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_SnmpTemplates.tmplRemove( name );
			}
		}



		/// <summary>
		/// Usage and state queries delegate to m_PluginImpl inside the same Lock(this) used by
		/// every other call in this class.
		/// </summary>
		public bool
		IsStarted()
		{
			bool	ret = false;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = m_PluginImpl.IsStarted();
			}

			return ret;
		}
		protected override void
		IsStarted_impl( out bool result )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				result = m_PluginImpl.IsStarted();
			}
		}


		public bool
		IsSourceInUse( string i_Name )
		{
			bool	ret = false;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = m_PluginImpl.IsSourceInUse( i_Name );
			}

			return ret;
		}
		protected override void
		IsSourceInUse_impl( string i_Name, out bool result )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				result = m_PluginImpl.IsSourceInUse( i_Name );
			}
		}


		public bool
		IsStatInUse( string i_Source, string i_Stat )
		{
			bool	ret = false;

			using ( new valdelin.ct.Lock(this) )
			{
				ret = m_PluginImpl.IsStatInUse( i_Source, i_Stat );
			}

			return ret;
		}
		protected override void
		IsStatInUse_impl( string	i_Source,
				  string	i_Stat,
				  out bool	result )
		{
			using ( new valdelin.ct.Lock(this) )
			{
				result = m_PluginImpl.IsStatInUse( i_Source, i_Stat );
			}
		}



		/// <summary>
		/// Init and Init_impl both forward to m_PluginImpl.Init, so either entry point initializes
		/// the same object.
		/// </summary>
		public void
		Init()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Init();
			}
		}
		protected override void
		Init_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Init();
			}
		}



		/// <summary>
		/// Catalog population runs inside the lock; the protected and public versions do the same
		/// work.
		/// </summary>
		protected override void
		PopulateStatCatalog_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.PopulateStatCatalog();
			}
		}

		public void
		PopulateStatCatalog()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.PopulateStatCatalog();
			}
		}



		/// <summary>
		/// Start and Stop override the skeleton's public methods and also supply _impl versions;
		/// both pairs forward to m_PluginImpl.
		/// </summary>
		public override void
		Start()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Start();
			}
		}
		protected override void
		Start_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Start();
			}
		}


		public override void
		Stop()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Stop();
			}
		}
		protected override void
		Stop_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Stop();
			}
		}


		/// <summary>
		/// Configure and Deconfigure follow the same pattern, each entry point forwarding to the
		/// matching m_PluginImpl method inside the lock.
		/// </summary>
		public override void
		Configure()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Configure();
			}
		}
		protected override void
		Configure_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Configure();
			}
		}

		public override void
		Deconfigure()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Deconfigure();
			}
		}
		protected override void
		Deconfigure_impl()
		{
			using ( new valdelin.ct.Lock(this) )
			{
				m_PluginImpl.Deconfigure();
			}
		}
	};

};
