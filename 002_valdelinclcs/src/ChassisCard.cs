using System;
using valdelin.clcs;

namespace valdelin.clcs
{
    //====================================================================
    /// <summary>
    /// Card information used to be shown in the GUI when the chassis cannot be connected.
    /// </summary>
    //====================================================================
    public class ChassisCard : XProtocolObject
    {
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property cardId
        /// </summary>
        /// <remarks><para>
        /// Identifier of the card.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public const string k_cardId = "cardId";
        //--------------------------------------------------------------------
        /// <summary>
        /// Name of property cardType
        /// </summary>
        /// <remarks><para>
        /// type of the card
        /// </para></remarks>
        //--------------------------------------------------------------------
        public const string k_cardType = "cardType";
        /// <summary>
        /// Constructor for an existing remote instance of this class
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <remarks><para>
        /// Use this for creating a new object locally having an id allocated
        /// by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public static ChassisCard _Create( ITransactionContext i_context )
        {
            // The cast requires the context to return a ChassisCard; any other type throws here.
            return (ChassisCard) i_context.CreateNewObject( typeof(ChassisCard) );
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor for an existing remote instance of this class.
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <param name="i_objectId">id of the object tocreate</param>
        /// <remarks><para>
        /// Use this for creating a new or get an existing object instance
        /// locally with the id allocated by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public static ChassisCard _Create( ITransactionContext i_context, long i_objectId)
        {
            // Passing an id already known to the context may return that same local instance
            // rather than a new one.
            return (ChassisCard) i_context.CreateOrGetObject( typeof(ChassisCard), i_objectId );
        }

        internal PropertyInt m_cardId = null;
        internal PropertyString m_cardType = null;
        //--------------------------------------------------------------------
        /// <summary>
        /// Constructor for an existing remote instance of this class
        /// </summary>
        /// <param name="i_context">the Context of this object</param>
        /// <param name="i_objectId">id of the object tocreate</param>
        /// <remarks><para>
        /// Use this for creating a new object locally having an id allocated
        /// by the remote backend.
        /// </para></remarks>
        //--------------------------------------------------------------------
        protected ChassisCard( ITransactionContext i_context, long i_objectId )
            : base( i_context, i_objectId )
        {
            // init must run after the base constructor so each property is tied to a fully built
            // object.
            init();
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Initializer for all the member variables
        /// </summary>
        /// <remarks><para>
        /// To be used in constructor only
        /// </para></remarks>
        //--------------------------------------------------------------------
        private void init()
        {
            // cardId starts at 0, and the schema gives no default, so 0 is only the local starting
            // value until the server value is fetched.
            m_cardId = new PropertyInt( 0, k_cardId, this, false );
            // cardType has no explicit default, so it keeps PropertyString's own default until set
            // or fetched.
            m_cardType = new PropertyString( k_cardType, this, false );
        }
        #region Client Interface

        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property cardId
        /// </summary>
        /// <remarks><para>
        /// Identifier of the card.
        /// </para></remarks>
        //--------------------------------------------------------------------
        public  long cardId
        {
            get 
            {
                // _Prefetch comes first so the value read is the server's, not just the local
                // initial 0.
                _Prefetch();
                return m_cardId.Value; 
            }
            set 
            {
                _Prefetch();
                m_cardId.Value = value; 
            }
            
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Access to Property cardType
        /// </summary>
        /// <remarks><para>
        /// type of the card
        /// </para></remarks>
        //--------------------------------------------------------------------
        public  string cardType
        {
            get 
            {
                _Prefetch();
                return m_cardType.Value; 
            }
            set 
            {
                _Prefetch();
                m_cardType.Value = value; 
            }
            
        }
        #region Metadata definition
        /// <summary>
        /// The schema gives an empty baseType because ChassisCard derives directly from
        /// XProtocolObject, and neither property sets permission, range or default.
        /// </summary>
        public new const string _Metaschema = 
            @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ChassisCard"" baseType="""">
  <description>Card information used to be shown in the GUI when the chassis cannot be connected.</description>
  <PropertyInt>
    <name>cardId</name>
    <description>Identifier of the card.</description>
  </PropertyInt>
  <PropertyString>
    <name>cardType</name>
    <description>type of the card</description>
  </PropertyString>
</Node>
";

        //--------------------------------------------------------------------
        /// <summary>
        /// Schema of this class
        /// </summary>
        //--------------------------------------------------------------------
        public override string _Schema
        {
            get
            {
                // The overriding getter makes the runtime type report its own schema even when
                // reached through a base reference.
                return _Metaschema;
            }
        }

        #endregion
#endregion
#region Server Interface
        #endregion
        /// <summary>
        /// Flag controlling whether this class may be instantiate automatically
        /// in the server for any instantiation sent from the client.
        /// </summary>
        internal static bool ms_serverInstantiate = false;

        /// <summary>
        /// Version of the class, to be used for propagating backend
        /// changes to present client objects.
        /// <para> The version number is coded as
        /// major*1000+minor where a change of major denotes a changed meaning, while
        /// minor denotes an upwards compatible change </para>
        /// </summary>
        internal static int ms_serverClassVersion = 1;
    }
}
