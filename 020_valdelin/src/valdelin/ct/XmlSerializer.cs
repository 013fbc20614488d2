/*
 * Provides the two per-operation tracking contexts and the table-driven lookup that turns typed
 * values into XML text and back. SerializationContext remembers which objects were already written
 * and how deep the current walk is, against a depth limit chosen at construction;
 * DeserializationContext maps object ids to the instances made for them. XmlUdtSerializer is one
 * shared instance whose constructor fills the type-to-serializer table and the two type-name maps,
 * and its static GetSerializer and GetTypeName are the entry points callers use. Each small
 * serializer class handles one kind of value, writing it as element text and reading it back from
 * an element's InnerText.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections;


namespace valdelin.ct
{
    /*
    //================================
    //  SerializationContext Class
    //
    //  keeps track of what has serialized so that we serialize objects only once and to
    //  handle recursive references.
    //================================
    */
    public class SerializationContext
    {
        /// <summary>
        /// Keyed by the object itself, so membership follows that object's Equals and GetHashCode;
        /// registering the same object twice just overwrites its entry.
        /// </summary>
        private Hashtable               m_serializedObjects = new Hashtable();
        /// <summary>
        /// A serializer raises this before walking into an object's members and lowers it
        /// afterwards, and stops walking deeper once it reaches maxDepth.
        /// </summary>
        private Int32                   m_depth             = 0;

        public  readonly bool           forStorage          = false;
        public  readonly bool           includeObsolete     = false;
        /// <summary>
        /// The default of Int32.MaxValue means no practical depth limit; only the kPrefetch choice
        /// below lowers it.
        /// </summary>
        public  readonly int            maxDepth            = 0x7fffffff;  //as deep as possible!

        public SerializationContext(){}
        public SerializationContext( XProtocolObjectSkeleton.eSerializationDepth i_depth )
        {
            switch( i_depth )
            {
                case ( XProtocolObjectSkeleton.eSerializationDepth.kDeep ):
                    maxDepth = Int32.MaxValue;
                    break;
                case ( XProtocolObjectSkeleton.eSerializationDepth.kPrefetch ):
                    // With a limit of 1 only the top object's properties are written: at depth 0
                    // the walk goes in and depth becomes 1, so each nested server object gets only
                    // its objectid attribute, because 1 < 1 is false.
                    maxDepth = 1;
                    break;
            }
        }
        /// <summary>
        /// The chained constructors run the depth switch first, then set includeObsolete, then
        /// forStorage; any other depth value keeps the default limit.
        /// </summary>
        public SerializationContext( XProtocolObjectSkeleton.eSerializationDepth i_depth, bool i_obsoletes ) : this( i_depth )
        {
            includeObsolete = i_obsoletes;
        }
        public SerializationContext( XProtocolObjectSkeleton.eSerializationDepth i_depth, bool i_obsoletes, bool i_forStorage ) : this( i_depth, i_obsoletes )
        {
            forStorage = i_forStorage;
        }

        public Int32 depth
        {
            get
            {
                return m_depth;
            }
            set
            {
                m_depth = value;
            }
        }

        public void Register( Object i_object )
        {
            m_serializedObjects[i_object] = i_object;
        }
        public bool IsSerialized( Object i_object )
        {
            return m_serializedObjects.Contains( i_object );
        }
    }

    /*
    //================================
    //  DeserializationContext Class
    //
    //  keeps track of what has been deserialized and what references other objects.
    //================================
    */
    public class DeserializationContext
    {
        /// <summary>
        /// Keys are boxed long ids; boxed longs compare by value, so a later lookup with an equal
        /// id finds the entry.
        /// </summary>
        private Hashtable m_deserializedObjects = new Hashtable();

        public DeserializationContext(){}
        /*
        //constructor that allows a deserialization to merge with previously-deserialized
        //objects.  this is used for object-status events
        */
        public DeserializationContext( bool i_merge )
        {}

        public void Register( long i_id, ServerObjectBase i_object )
        {
            // A second Register with the same id replaces the earlier instance.
            m_deserializedObjects[i_id] = i_object;
        }
        public ServerObjectBase GetDeserialized( long i_id )
        {
            // Returns null for an id never registered, since a Hashtable lookup of a missing key
            // gives null.
            return (ServerObjectBase)m_deserializedObjects[i_id];
        }
    }


    /*
    //================================
    //  XmlUdtSerializer Class
    //
    //  Handles marshalling data to/from Xml streams for the IXLEVIK Protocol, which clients
    //  must use to interface to an IXN.  In addition, this is the internal serialization
    //  that the server may use to serialize and deserialize properties.
    //================================
    */
    public class XmlUdtSerializer : XmlSerializer
    {
        /// <summary>
        /// The single shared instance; the static methods below always go through it, so the tables
        /// are filled once.
        /// </summary>
        private static XmlUdtSerializer ms_instance = new XmlUdtSerializer();

        private ITypeSerializer m_udtSerializer = new UdtSerializer();
        private ITypeSerializer m_srvSerializer = new SrvObjSerializer();
        private ITypeSerializer m_enumSerializer = new EnumSerializer();

        private XmlUdtSerializer()
        {
            m_translators.Add( typeof(sbyte),               new SByteSerializer()   );
            m_translators.Add( typeof(short),               new ShortSerializer()   );
            m_translators.Add( typeof(Int32),               new IntSerializer()     );
            m_translators.Add( typeof(Int64),               new LongSerializer()    );
            m_translators.Add( typeof(bool),                new BoolSerializer()    );
            m_translators.Add( typeof(double),              new DoubleSerializer()  );
            m_translators.Add( typeof(string),              new StringSerializer()  );
            m_translators.Add( typeof(byte[]),              new BytesSerializer()   );
            //this is for enums that we find dynamically
            m_translators.Add( typeof(System.Enum),         new EnumSerializer()    );
            m_translators.Add( typeof(IUserDefinedType),    m_udtSerializer         );
            m_translators.Add( typeof(ServerObjectBase),    m_srvSerializer         );
            m_translators.Add( typeof(FileTransferContext), new FileSerializer()    );

            m_ixlevikToSys.Add( "int8",    typeof(sbyte)   );
            m_ixlevikToSys.Add( "int16",   typeof(short)   );
            m_ixlevikToSys.Add( "int32",   typeof(Int32)   );
            m_ixlevikToSys.Add( "int64",   typeof(Int64)   );
            m_ixlevikToSys.Add( "bool",    typeof(bool)    );
            m_ixlevikToSys.Add( "double",  typeof(double)  );
            m_ixlevikToSys.Add( "string",  typeof(string)  );
            m_ixlevikToSys.Add( "octets",  typeof(byte[])  );
            // Both name maps are needed because three different file classes all map to "file",
            // while "file" maps back only to FileTransferContext.
            m_ixlevikToSys.Add( "file",    typeof(FileTransferContext) );

            m_sysToIxlevik.Add( typeof(sbyte),         "int8"  );
            m_sysToIxlevik.Add( typeof(short),         "int16" );
            m_sysToIxlevik.Add( typeof(Int32),         "int32" );
            m_sysToIxlevik.Add( typeof(Int64),         "int64" );
            m_sysToIxlevik.Add( typeof(bool),          "bool"  );
            m_sysToIxlevik.Add( typeof(double),        "double");
            m_sysToIxlevik.Add( typeof(string),        "string");
            m_sysToIxlevik.Add( typeof(byte[]),        "octets");
            m_sysToIxlevik.Add( typeof(FileTransferContext),   "file"  );
            m_sysToIxlevik.Add( typeof(FileUploadContext),     "file"  );
            m_sysToIxlevik.Add( typeof(FileDownloadContext),   "file"  );
            //Map enumerates dynamically 
        }

        /// <summary>
        /// Checks run in order: enums first, then any type implementing IUserDefinedType, then any
        /// subclass of ServerObjectBase, and only then the base lookup; so a type that is both
        /// user-defined and a server object gets the user-defined serializer.
        /// </summary>
        protected new ITypeSerializer GetTypeSerializer( Type i_type )
        {
            if ( i_type.IsEnum )
                    return m_enumSerializer;
            if ( typeof( IUserDefinedType ).IsAssignableFrom( i_type ) )
                    return m_udtSerializer;
            if ( typeof( ServerObjectBase ).IsAssignableFrom( i_type ) )
                    return m_srvSerializer;

            return base.GetTypeSerializer( i_type );
        }

        public static ITypeSerializer GetSerializer( Type i_type )
        {
            // Static calls bind to the hiding GetTypeSerializer declared here, so the enum,
            // user-defined and server-object checks always run before the base table.
            return ms_instance.GetTypeSerializer( i_type );
        }
        public static string GetTypeName( Type i_type )
        {
            return ms_instance.GetIxlevikTypeName( i_type );
        }
    }


    internal class SByteSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            return XmlConvert.ToSByte( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( XmlConvert.ToString( (sbyte)i_value ) );
        }
    }

    internal class ShortSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            return XmlConvert.ToInt16( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( XmlConvert.ToString( (short)i_value ) );
        }
    }

    internal class IntSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            return XmlConvert.ToInt32( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( XmlConvert.ToString( (int)i_value ) );
        }
    }

    internal class LongSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            return XmlConvert.ToInt64( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( XmlConvert.ToString( (Int64)i_value ) );
        }
    }


    internal class BoolSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // Reads the text as a 16-bit number, so "0" gives false and any other number such as
            // "1" or "2" gives true; "true" or "false" as text throws a FormatException.
            return XmlConvert.ToInt16( i_response.InnerText ) != 0;
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            // Booleans are written as "1" or "0", not as the words true and false.
            i_xmlWriter.WriteString( (bool)i_value ? "1" : "0" );
        }
    }


    internal class DoubleSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // XmlConvert uses invariant formatting, so values round-trip regardless of locale,
            // with infinities written as "INF" and "-INF".
            return XmlConvert.ToDouble( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( XmlConvert.ToString( (double)i_value ) );
        }
    }


    internal class StringSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // InnerText joins the text of all descendants, so any markup inside the element is
            // flattened into one string.
            return i_response.InnerText;
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            // The writer escapes markup characters such as less-than and ampersand in the written
            // text.
            i_xmlWriter.WriteString( (string)i_value );
        }
    }


    /*
    //This serializer should only be used if the actual type of the enum is not
    //known at runtime from the codepath.
    //If the type is known, then this generic enum serializer will just have to
    //parse and enumerate the value individually.
    //These enums are mapped by the XmlManagedSerializer, which should be handling these enums:
    */
    internal class EnumSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // Enum.Parse accepts both the numeric text this class writes and a member name; i_type
            // must be the concrete enum type, since this class has no type of its own to fall back
            // on.
            return Enum.Parse(
                i_type,
                i_response.InnerText
            );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            // The "d" format writes the underlying number, so a member whose value is 2 is written
            // as "2" and read back through Enum.Parse as the same value.
            i_xmlWriter.WriteString( ((Enum)i_value).ToString( "d" ) );
        }
    }


    internal class BytesSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // Byte arrays travel as Base64 text, and malformed Base64 throws a FormatException
            // here.
            return Convert.FromBase64String( i_response.InnerText );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            i_xmlWriter.WriteString( Convert.ToBase64String( (byte[])i_value ) );
        }
    }


    internal class UdtSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // An existing instance is filled in place; otherwise i_type must be a concrete type
            // with a public parameterless constructor for Activator to create one.
            IUserDefinedType obj = (IUserDefinedType)i_oldValue;
            if ( obj == null )
                obj = (IUserDefinedType)Activator.CreateInstance( i_type );

            obj.Deserialize( i_context, i_response );
            return obj;
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            IUserDefinedType obj = (IUserDefinedType)i_value;
            obj.Serialize( i_context, i_xmlWriter );
        }
    }

    internal class SrvObjSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            // Server objects can only be written here, as their id; reading one back fails the
            // assertion.
            Assert.Verify( false, "Server Object deserialization is not supported" );
            return null;
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            ServerObjectBase so = (ServerObjectBase)i_value;
            // Only the object's id is written, never its properties, so the receiver gets a
            // reference rather than the object's data.
            i_xmlWriter.WriteString( XmlConvert.ToString( so.objectId ) );
        }
    }


    internal class FileSerializer : ITypeSerializer
    {
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_response,
                Type                            i_type,
                Object                          i_oldValue )
        {
            //id is relative to the staf machine, so, its meaningless once we're inside a PC
            long id = XmlConvert.ToInt64( i_response.InnerText );
            // The id read from the text is looked up through FindContext, which hands back the
            // file context registered under it rather than building a new one.
            return FileTransferContext.FindContext( id );
        }

        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            FileTransferContext ftc = (FileTransferContext)i_value;
            i_xmlWriter.WriteString( XmlConvert.ToString( ftc.id ) );
        }
    }
}
