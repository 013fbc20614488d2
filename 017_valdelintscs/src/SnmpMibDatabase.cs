/*
 * Answers MIB queries by OID (child labels, type name, description, name and OID resolution)
 * against the static MibRegistry, and adds uploaded MIB files to it. Every entry point first calls
 * StaticLazyInit, which on first use loads all MIBs under the data path's mibs directory and fills
 * ms_MibTypes, the map from node type code to display name. mibAddNewMib writes a file into
 * mibs\custom and keeps it only if the registry can parse it. All state is static and the
 * constructor is private.
 */
using System;
using System.Text;
using System.Collections;

using valdelin.ct;
using valdelin.mib;

namespace valdelin.tscs
{
	internal class SnmpMibDatabase
	{
		/// <summary>
		/// Numeric node type codes, matched against MibNode.Type and used as ms_MibTypes keys; 17
		/// to 19 have no constant, so nodes with those types resolve to "Unknown" in mibGetType.
		/// </summary>
		private const int	TYPE_OTHER		= 0;
		private const int	TYPE_OBJID		= 1;
		private const int	TYPE_OCTETSTR	= 2;
		private const int	TYPE_INTEGER	= 3;
		private const int	TYPE_NETADDR	= 4;
		private const int	TYPE_IPADDR		= 5;
		private const int	TYPE_COUNTER	= 6;
		private const int	TYPE_GAUGE		= 7;
		private const int	TYPE_TIMETICKS	= 8;
		private const int	TYPE_OPAQUE		= 9;
		private const int	TYPE_NULL		= 10;
		private const int	TYPE_COUNTER64	= 11;
		private const int	TYPE_BITSTRING	= 12;
		private const int	TYPE_NSAPADDRESS= 13;
		private const int	TYPE_UINTEGER	= 14;
		private const int	TYPE_UNSIGNED32	= 15;
		private const int	TYPE_INTEGER32	= 16;
		private const int	TYPE_TRAPTYPE	= 20;
		private const int	TYPE_NOTIFTYPE	= 21;
		private const int	TYPE_OBJGROUP	= 22;
		private const int	TYPE_NOTIFGROUP	= 23;
		private const int	TYPE_MODID		= 24;
		private const int	TYPE_AGENTCAP	= 25;
		private const int	TYPE_MODCOMP	= 26;

		/// <summary>
		/// Maps a boxed int type code to its display name; filled once by StaticLazyInit and read
		/// only by mibGetType.
		/// </summary>
		static Hashtable	ms_MibTypes = new Hashtable();
		static bool			ms_bStaticInit = false;

		private SnmpMibDatabase()
		{
		}

		static private void
		StaticLazyInit()
		{
			if ( !ms_bStaticInit )
			{
				// Set before loading, so initialization runs at most once, even if a later step
				// throws.
				ms_bStaticInit = true;

				// Registry setup runs in this order: init, register the mibs directory under the
				// data path, then load everything found there.
				MibRegistry.Init();
				MibRegistry.AddMibDir( SnmpPluginImpl.GetDataPath()+@"\mibs",
						       true );
				MibRegistry.LoadAll();

				ms_MibTypes.Add( TYPE_OTHER,      "Other" );
				ms_MibTypes.Add( TYPE_OBJID,      "OBJECT IDENTIFIER" );
				ms_MibTypes.Add( TYPE_OCTETSTR,   "OCTET STRING" );
				ms_MibTypes.Add( TYPE_INTEGER,    "INTEGER" );
				ms_MibTypes.Add( TYPE_NETADDR,    "NetworkAddress" );
				ms_MibTypes.Add( TYPE_IPADDR,     "IpAddress" );
				ms_MibTypes.Add( TYPE_COUNTER,    "Counter32" );
				ms_MibTypes.Add( TYPE_GAUGE,      "Gauge32" );
				ms_MibTypes.Add( TYPE_TIMETICKS,  "Timeticks" );
				ms_MibTypes.Add( TYPE_OPAQUE,     "Opaque" );
				ms_MibTypes.Add( TYPE_NULL,       "Null" );
				ms_MibTypes.Add( TYPE_COUNTER64,  "Counter64" );
				ms_MibTypes.Add( TYPE_BITSTRING,  "BITS" );
				ms_MibTypes.Add( TYPE_NSAPADDRESS,"NsapAddress" );
				ms_MibTypes.Add( TYPE_UINTEGER,   "UInteger" );
				ms_MibTypes.Add( TYPE_UNSIGNED32, "Unsigned32" );
				ms_MibTypes.Add( TYPE_INTEGER32,  "Integer32" );
				ms_MibTypes.Add( TYPE_TRAPTYPE,   "Trap" );
				ms_MibTypes.Add( TYPE_NOTIFTYPE,  "Notify" );
				ms_MibTypes.Add( TYPE_OBJGROUP,   "ObjectGroup" );
				ms_MibTypes.Add( TYPE_NOTIFGROUP, "NotificationGroup" );
				ms_MibTypes.Add( TYPE_MODID,      "ModuleID" );
				ms_MibTypes.Add( TYPE_AGENTCAP,   "AgentCap" );
				ms_MibTypes.Add( TYPE_MODCOMP,    "ModComp" );
			}
		}

		internal static string[]
		mibGetChildren( string i_Oid )
		{
			StaticLazyInit();

			MibNode	node = MibRegistry.Find( i_Oid );

			// An unknown OID, or a node whose child array is null, yields an empty array rather
			// than null.
			if ( null == node )
				return new string[0];

			MibNode[]	nodes = node.GetChildren();

			if ( null == nodes )
				return new string[0];

			string[]	ret = new string[ nodes.Length ];

			for ( int i=0; i<nodes.Length; ++i )
				ret[i] = nodes[i].Label;

			return ret;
		}

		internal static SnmpPluginSkeleton.MibVars
		mibGetChildrenx( string i_Oid )
		{
			// Reuses mibGetChildren, so an unknown OID gives an empty MibVars.
			string[]	s = mibGetChildren( i_Oid );

			SnmpPluginSkeleton.MibVars	ret = new SnmpPluginSkeleton.MibVars();

			foreach ( string str in s )
				ret.Add( str );

			return ret;
		}


		internal static string
		mibGetType( string i_Oid )
		{
			StaticLazyInit();

			// Defaults to "Other" when the OID is not found; a node type with no entry, e.g. 18,
			// makes the Hashtable return null and falls back to "Unknown".
			int	typeIndex = TYPE_OTHER;

			MibNode	node = MibRegistry.Find( i_Oid );

			if ( null != node )
				typeIndex = node.Type;

			string ret = (string)ms_MibTypes[ typeIndex ];

			if ( null == ret )
				ret = "Unknown";

			return ret;
		}

		internal static string
		mibGetDescription( string i_Oid )
		{
			StaticLazyInit();

			string	ret = String.Empty;

			MibNode	node = MibRegistry.Find( i_Oid );

			if ( null != node )
				ret = UnixToDos( node.Description ).Trim();

			return ret;
		}


		internal static string
		mibResolveToName( string i_Oid )
		{
			StaticLazyInit();

			return MibRegistry.ResolveToName( i_Oid );
		}

		internal static string
		mibResolveToOID( string i_Oid )
		{
			StaticLazyInit();

			return MibRegistry.ResolveToOID( i_Oid );
		}

		internal static void
		mibAddNewMib( string i_FileName, string i_data )
		{
			StaticLazyInit();

			try
			{
				string	customDir = SnmpPluginImpl.GetDataPath()+@"\mibs\custom";

				//
				//	Create dir if not there
				//
				System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo( customDir );
				if ( !dir.Exists )
					dir.Create();

				//
				//	Write out file data
				//
				string pathAndName = customDir+@"\"+i_FileName;
				// Both paths are normalized by GetFullPath, and the directory gets exactly one
				// trailing separator so a sibling such as custom2 cannot pass the prefix test; a
				// name like ..\x.mib resolves outside custom and is rejected before anything is
				// written.
				string fullDir = System.IO.Path.GetFullPath( customDir ).TrimEnd( System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar )
						 + System.IO.Path.DirectorySeparatorChar;
				string fullPath = System.IO.Path.GetFullPath( pathAndName );
				if ( !fullPath.StartsWith( fullDir, StringComparison.OrdinalIgnoreCase ) )
					throw new Exception( "Invalid MIB File Name: "+i_FileName );

				// FileMode.Create replaces any existing file with the same name.
				System.IO.FileStream	file = new System.IO.FileStream( pathAndName, System.IO.FileMode.Create );
				System.IO.StreamWriter	writer = new System.IO.StreamWriter( file );
				writer.Write( i_data );
				writer.Close();
				file.Close();

				//
				//	now try to load it
				//
				if ( !MibRegistry.LoadMib( pathAndName ) )
				{
					//	Bad syntax? Delete the crap.
					System.IO.File.Delete( pathAndName );

					//	throw new error to client
					throw new Exception( "Unable to Parse MIB File: "+i_FileName );
				}
			}
			catch ( Exception ex )
			{
				// Every failure here, whether directory creation, the name check, the write or the
				// parse, reaches the caller as a ServerException carrying only the message.
				throw new valdelin.ct.ServerException( ex.Message, null );
			}
		}



		private static string
		UnixToDos( string str )
		{
			// Splitting on both characters turns each CRLF into two breaks with an empty piece
			// between them; e.g. "a\r\n  b" becomes "a", "" and "  b", and the result is
			// "a\r\n\r\nb\r\n", since every piece loses leading whitespace and gets CRLF appended.
			string[] lines = str.Split( "\n\r".ToCharArray() );

			StringBuilder	sb = new StringBuilder();

			foreach ( string s in lines )
			{
				sb.Append( s.TrimStart() );
				sb.Append( "\r\n" );
			}

			return sb.ToString();
		}
	};
};
