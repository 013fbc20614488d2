using System;
using System.Collections;
using System.IO;

namespace valdelin.ct
{
    /// <summary>
    /// The error message catalog: message texts by error id, read from messages.txt in the data
    /// folder, one "id = text" per line ('#' starts a comment line). Texts hold %1%, %2% ... where
    /// ServerException puts its arguments.
    /// </summary>
    public class MessageDB
    {
        public const string kCatalogFile = "messages.txt";

        private static Hashtable ms_messages = null;

        private MessageDB()
        {
        }

        /// <summary>
        /// (Re)reads the catalog; throws if the file cannot be read.
        /// </summary>
        public static void LoadMessageCache()
        {
            Hashtable messages = new Hashtable();
            foreach ( string line in File.ReadAllLines( Path.Combine( Services.dataPath, kCatalogFile ) ) )
            {
                int separator = line.IndexOf( '=' );
                if ( line.TrimStart().StartsWith( "#" ) || separator < 0 )
                    continue;
                messages[line.Substring( 0, separator ).Trim()] = line.Substring( separator + 1 ).Trim();
            }

            lock ( typeof( MessageDB ) )
            {
                ms_messages = messages;
            }
        }

        /// <summary>
        /// The catalog text for the id, or the id itself when the catalog has none. The catalog is
        /// read on first use if LoadMessageCache has not run; an unreadable catalog is left empty.
        /// </summary>
        public static string GetErrorMessage( string i_id )
        {
            if ( i_id == null )
                throw new ArgumentNullException( "i_id" );

            lock ( typeof( MessageDB ) )
            {
                if ( ms_messages == null )
                {
                    ms_messages = new Hashtable();
                    try
                    {
                        LoadMessageCache();
                    }
                    catch ( Exception e )
                    {
                        Console.Error.WriteLine( "Error message catalog not loaded: {0}", e.Message );
                    }
                }

                string text = (string)ms_messages[i_id];
                return ( text == null ) ? i_id : text;
            }
        }
    }
}
