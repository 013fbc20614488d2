namespace valdelin.clcs
{
    /// <summary>
    /// Class that implements 'valdelin.ct.HardwarePlugin' node type.
    /// </summary>
    public class HardwarePlugin : StackElementPlugin
    {
        /// <summary>
        /// Property name constants
        /// </summary>
        public const string k_card = "card";
        /// <summary>
        /// The node metadata (in xml format)
        /// </summary>
        public new const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""HardwarePlugin"" baseType=""StackElementPlugin"">
  <PropertyNode nodeType=""CardPlugin"" polymorphic=""1"">
    <name>card</name>
    <default>null</default>
    <description>Polymorphic card plugin used in the hardware plugin.</description>
  </PropertyNode>
  <Method2 name=""GetCardClassification"">
    <Argument name=""classification"" direction=""out"" type=""string"">
      <help>The classification for the card.</help>
    </Argument>
    <help>Method to get the card type or classification. </help>
  </Method2>
</Node>
";
        /// <summary>
        /// Instantiate a new "HardwarePlugin" in the specified transaction
        /// context. Creates a new node server side in the target context, or grab
        /// an existing proxy object.
        /// </summary>
        public static new HardwarePlugin _Create(ITransactionContext i_context)
        {
            // This hides the base _Create, so calling through the HardwarePlugin type always
            // creates a HardwarePlugin node on the server.
            return (HardwarePlugin)i_context.CreateNewObject(typeof(HardwarePlugin));
        }
        /// <summary>
        /// Given an i_objectId returned by a previous call to HardwarePlugin._Create, returns a
        /// client object into the specified transaction context.
        /// </summary>
        public static new HardwarePlugin _Create(ITransactionContext i_context, long i_objectId)
        {
            // The cast fails if the id refers to a plain StackElementPlugin rather than a
            // HardwarePlugin.
            return (HardwarePlugin)i_context.CreateOrGetObject(typeof(HardwarePlugin), i_objectId);
        }
        //
        // Property and helper members
        //
        internal PropertySubNode m_card = null;
        /// <summary>
        /// Constructor. Capture parameters and initialize members.
        /// </summary>
        protected HardwarePlugin(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // This runs after the base constructor and its own init, so the inherited child list
            // and string properties already exist when the card property is added.
            init();
        }
        /// <summary>
        /// Initialize members. Constructs all the property objects for
        /// this intance
        /// </summary>
        private void init() {
            // The card sub-node is declared polymorphic in the schema, so the value may be any
            // CardPlugin subclass. Its default is null, so a plugin may have no card.
            m_card = new PropertySubNode(k_card, this, typeof(CardPlugin), true, false);
        }
        public CardPlugin card
        {
            set {
                _Prefetch();
                m_card.Value = value;
            }
            get {
                _Prefetch();
                // This can return null when no card is attached, matching the null default in the
                // metaschema.
                return (CardPlugin)m_card.Value;
            }
        }
        /// <summary>
        /// Method to get the card type or classification. 
        /// param "classification" The classification for the card.
        /// </summary>
        public void GetCardClassification(string o_classification, ArgumentsCallback i_callBack)
        {
            // This uses the same request order as the base class methods. Its only argument is the
            // out classification string.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("GetCardClassification");
            req.AddStringArg(o_classification, eArgumentDirection.kOut);
            req.EndRequest();
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// Method to get the card type or classification. 
        /// param "classification" The classification for the card.
        /// </summary>
        public void GetCardClassification(ref string o_classification)
        {
            GenericCallback callback = new GenericCallback();
            GetCardClassification(o_classification, callback.Callback);
            callback.WaitOne();
            // The classification is read from index 0 of the callback, which holds the single out
            // argument.
            o_classification = (string)callback[0];
        }
        public void GetCardClassification(out GenericCallback o_sync, string o_classification)
        {
            o_sync = new GenericCallback();
            GetCardClassification(o_classification, o_sync.Callback);
        }
        public void GetCardClassification(GenericCallback i_sync, ref string o_classification)
        {
            i_sync.WaitOne();
            o_classification = (string)i_sync[0];
        }
        /// <summary>
        /// These hide the base class statics with their own values for this node type.
        /// </summary>
        internal new static bool ms_serverInstantiate = false;
        internal new static int ms_serverClassVersion = 1;
        /// <summary>
        /// Return the node meta-schema (xml) for this NODE server-side
        /// </summary>
        public override string _Schema
        {
            get
            {
                // This returns the HardwarePlugin schema, which names StackElementPlugin as its
                // base type, not the base class's own schema.
                return _Metaschema;
            }
        }
    }
}
