using System;
using System.Collections;

namespace valdelin.ct
{
    /// <summary>
    /// Registry of the server object classes: maps each class name sent over the protocol to its
    /// type, creates objects by that name and answers the client's class version list.
    /// </summary>
    public class PackageManager
    {
        /// <summary>
        /// Name, version and placement of one user defined type, as reported to clients.
        /// </summary>
        public class UserDefinedTypeVersion
        {
            public readonly string name;
            public readonly int    version;
            public readonly bool   serverInstantiate;

            public UserDefinedTypeVersion( string i_name, int i_version, bool i_serverInstantiate )
            {
                name              = i_name;
                version           = i_version;
                serverInstantiate = i_serverInstantiate;
            }
        }

        /// <summary>
        /// Everything registered for one class: its base class info, the type created for its
        /// name, and the user defined types it declares.
        /// </summary>
        public class ClassInfo
        {
            public readonly ClassInfo parent;
            public readonly Type      type;
            public readonly string    name;
            public readonly int       version;
            public readonly bool      serverInstantiate;
            public readonly ArrayList userDefinedTypes;
            public readonly string    description;

            public ClassInfo( ClassInfo i_parent, Type i_type, string i_name, int i_version,
                              bool i_serverInstantiate, ArrayList i_userDefinedTypes, string i_description )
            {
                parent            = i_parent;
                type              = i_type;
                name              = i_name;
                version           = i_version;
                serverInstantiate = i_serverInstantiate;
                userDefinedTypes  = i_userDefinedTypes;
                description       = i_description;
            }
        }

        private static readonly Hashtable ms_classes = new Hashtable();   // class name -> ClassInfo
        private static readonly Hashtable ms_versions = new Hashtable();  // type name -> UserDefinedTypeVersion

        private PackageManager()
        {
        }

        /// <summary>
        /// Registers the class and, if not yet known, the base classes it chains to. A name
        /// registered again is replaced by the later info.
        /// </summary>
        public static void RegisterClass( ClassInfo i_info )
        {
            lock( ms_classes.SyncRoot )
            {
                for( ClassInfo info = i_info; info != null; info = info.parent )
                {
                    if( info != i_info && ms_classes.Contains( info.name ) )
                        break;

                    ms_classes[info.name] = info;
                    if( info.userDefinedTypes != null )
                    {
                        foreach( UserDefinedTypeVersion udt in info.userDefinedTypes )
                            ms_versions[udt.name] = udt;
                    }
                }
            }
        }

        public static bool IsPluginRegistered( string i_type )
        {
            lock( ms_classes.SyncRoot )
            {
                return ms_classes.Contains( i_type );
            }
        }

        /// <summary>
        /// Returns null for a name that is not registered.
        /// </summary>
        public static Type GetType( string i_name )
        {
            lock( ms_classes.SyncRoot )
            {
                ClassInfo info = (ClassInfo)ms_classes[i_name];
                return ( info == null ) ? null : info.type;
            }
        }

        /// <summary>
        /// Creates a new object of the class registered under the name; the object registers
        /// itself with the broker in its constructor.
        /// </summary>
        public static ServerObjectBase CreateObject( string i_name )
        {
            Type type = GetType( i_name );
            if( type == null )
                throw new ServerException( "Valdelin.PackageManager.UnknownClass", i_name );

            return (ServerObjectBase)Activator.CreateInstance( type );
        }

        public static UserDefinedTypeVersion[] GetClassVersionList()
        {
            lock( ms_classes.SyncRoot )
            {
                UserDefinedTypeVersion[] result = new UserDefinedTypeVersion[ms_versions.Count];
                ms_versions.Values.CopyTo( result, 0 );
                // A class whose base class is instantiated on the server is instantiated there
                // too (the stack element plugins: their server constructor makes the element id).
                for( int i = 0; i < result.Length; i++ )
                {
                    for( ClassInfo info = (ClassInfo)ms_classes[result[i].name];
                         info != null && !result[i].serverInstantiate; info = info.parent )
                    {
                        if( info.serverInstantiate )
                            result[i] = new UserDefinedTypeVersion( result[i].name, result[i].version, true );
                    }
                }
                return result;
            }
        }
    }
}
