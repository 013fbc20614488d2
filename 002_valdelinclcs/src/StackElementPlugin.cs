namespace valdelin.clcs
{
    using System;

    /// <summary>
    /// Class that implements 'valdelin.ct.StackElementPlugin' node type.
    /// The very base class for all the other plugins.
    /// </summary>
    public class StackElementPlugin : DataDrivenFormBase
    {
        /// <summary>
        /// Property name constants
        /// </summary>
        public const string k_childrenList = "childrenList";
        public const string k_internalStackElementId = "internalStackElementId";
        public const string k_comment = "comment";
        /// <summary>
        /// The node metadata (in xml format)
        /// </summary>
        public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""StackElementPlugin"" serverInstantiate=""1"" baseType=""DataDrivenFormBase"" namespace=""valdelin.ct"">
  <help>
    The base class that defines the common characteristics of all valdelin
    network stack element plugins.
    </help>
  <PropertyNodeList nodeType=""StackElementPlugin"" polymorphic=""1"" type=""sync"">
    <name>childrenList</name>
    <help>
      The list of StackElementPlugins that are 'stacked' on top
      of this StackElementPlugin.
      </help>
  </PropertyNodeList>
  <PropertyString>
    <name>internalStackElementId</name>
    <default>
    </default>
    <help>This property is for internal use only. It maintains a Guid
      associated with the stack element for use in port cpu layer creation and
      destruction</help>
  </PropertyString>
  <PropertyString permission=""rro"">
    <help>A textual 'legend' that can be used to label the plugin.
      </help>
    <name>comment</name>
    <displayName>Legend</displayName>
    <default>
    </default>
  </PropertyString>
  <Struct name=""CardPluginInfo"" version=""1"">
    <help>
        Information relating to the ixlevik card associated with this plugin
        (if any).
        </help>
    <Member name=""name"" type=""string"" default="""" version=""1"">
      <help>The specific name of the card</help>
    </Member>
    <Member name=""type"" type=""string"" default="""" version=""1"">
      <help>The general type of the card</help>
    </Member>
  </Struct>
  <Struct name=""SupportedCardInfo"" version=""1"">
    <help>Information about cards that can be used with this plugin.</help>
    <Member name=""type"" type=""string"" default="""" version=""1"">
      <help>The general type of the card.</help>
    </Member>
    <Member name=""maxInterfaces"" type=""int32"" default=""99999"" version=""1"">
      <help>The maximum number of interfaces that can be created on this card.</help>
    </Member>
  </Struct>
  <List name=""CardPluginInfoList"" type=""StackElementPlugin.CardPluginInfo"" />
  <List name=""BaseStyleList"" type=""string"" />
  <List name=""SupportedCardList"" type=""StackElementPlugin.SupportedCardInfo"" />
  <Struct name=""PluginInfo"" version=""1"">
    <help>
        Contains high level information relating to plugin such as name,
        version, card compatibility, etc.
        </help>
    <Member name=""sourceLocation"" type=""string"" default="""" version=""1"">
      <help>The location (on disk) of this plugin.</help>
    </Member>
    <Member name=""version"" type=""string"" default="""" version=""1"">
      <help>The version of this plugin.
            </help>
    </Member>
    <Member name=""type"" type=""string"" default="""" version=""1"">
      <help>The type of this plugin
            </help>
    </Member>
    <Member name=""name"" type=""string"" default="""" version=""1"">
      <help>
            Legend/Caption style text describing the plugin
            </help>
    </Member>
    <Member name=""pluginClass"" type=""string"" default="""" version=""1"">
      <help>The general class of the plugin</help>
    </Member>
    <Member name=""compatibleCards"" type=""StackElementPlugin.CardPluginInfoList"" default="""" version=""1"">
      <help>List of cards that are compatible with this plugin (if any).
            </help>
    </Member>
    <Member name=""canStackOnBaseStyles"" type=""StackElementPlugin.BaseStyleList"" version=""1"">
      <help>
            'canStackOnBaseStyles' is a list of base-stacking-styles
            this plugin is able stack on top of.

            When this plugin tries to stack on top of another plugin,
            it cross checks it own 'canStackOnBaseStyles' against other
            plugin's 'canStackOnBaseStyles'.

            If the cross check finds an intersection between the
            other plugin's 'canStackOnBaseStyles' and this plugin's
            'canUseBaseStyles', then this plugin is allowed to stack on
            top of other plugin

            Note: ""Root"" is a special value for 'canUseBaseStyles' which means
            that this plugin can be used as the root of a stacking tree
            (it needs no base below it)

            </help>
    </Member>
    <Member name=""canProvideBaseStyles"" type=""StackElementPlugin.BaseStyleList"" version=""1"">
      <help>
            'canProvideBaseStyles' is a list of
            base-stacking-styles this plugin can support.

            When another plugin tries to stack onto this plugin, it
            cross checks the other plugin's 'canUseBaseStyles' list
            against it's own 'canProvideBaseStyles' list

            If the cross check finds an intersection between the
            other plugin's 'canUseBaseStyles' and this plugin's
            'canProvideBaseStyles', then the other plugin is allowed to
            stack on top of this plugin

            Note: This plugin's 'Type' value is provided as a built-in
            base-stacking-style In addition to the styles defined in
            'canProvideBaseStyle' member
            </help>
    </Member>
    <Member name=""supportedCards"" type=""StackElementPlugin.SupportedCardList"" version=""1"">
      <help>
            Cards allowed by this plugin. An empty list means the
            plugin supports all cards. strings in the list are the form
            as seen in explorer, e.g. '10/100/1000 ALM T8'
            </help>
    </Member>
  </Struct>
  <List name=""PluginInfoList"" type=""StackElementPlugin.PluginInfo"" />
  <Method2 name=""Echo"">
    <help>This diagnostic method is for internal use only</help>
    <Argument name=""value"" type=""string"" direction=""in"">
      <help>This diagnostic method param is for internal use only</help>
    </Argument>
    <Argument name=""rval"" type=""string"" direction=""out"">
      <help>This diagnostic method param is for internal use only</help>
    </Argument>
  </Method2>
  <Method2 name=""DirectoryInfo"">
    <help>Retrieve general ""directory"" style information for this plugin
        </help>
    <Argument name=""rval"" type=""StackElementPlugin.PluginInfo"" direction=""out"">
      <help> The requested plugin information.  See
            'StackElementPlugin.PluginInfo' structure definition for more
            info.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""InsertPluginParent"">
    <help>Insert a new plugin into the stack as the parent of this
        plugin</help>
    <Argument name=""pluginType"" type=""string"" direction=""in"">
      <help>The type of new plugin to create
        (as the parent of this plugin)</help>
    </Argument>
    <Argument name=""newPlugin"" type=""StackElementPlugin"" direction=""out"">
      <help>Output param containing the newly created parent plugin</help>
    </Argument>
  </Method2>
  <Method2 name=""InsertBeforeCandidates"">
    <help>Return a list of PluginInfo's that describe
        which plugin's are insertable before this plugin.
        </help>
    <Argument name=""candidates"" type=""StackElementPlugin.PluginInfoList"" direction=""out"">
      <help>
            The list of PluginInfo's that describe plugins that are insertable
            before this plugin.
            </help>
    </Argument>
  </Method2>
  <Method2 name=""RemovePluginChild"">
    <help>Remove the n-th child plugin of 'this' plugin.
        Descendants of the removed plugin are re-attached at the
        location of the plugin being removed.
        </help>
    <Argument name=""index"" type=""int32"" direction=""in"">
      <help>The index of the plugin to remove from the stack</help>
    </Argument>
  </Method2>
</Node>
";
        /// <summary>
        /// Instantiate a new "StackElementPlugin" in the specified transaction
        /// context. Creates a new node server side in the target context, or grab
        /// an existing proxy object.
        /// </summary>
        public static StackElementPlugin _Create(ITransactionContext i_context)
        {
            // Always asks the context to create a new server-side node of this exact type, and the
            // result is cast back to this class. For an id that is already known, use the overload
            // that takes an object id.
            return (StackElementPlugin)i_context.CreateNewObject(typeof(StackElementPlugin));
        }
        /// <summary>
        /// Given an i_objectId returned by a previous call to StackElementPlugin._Create, returns a
        /// client object into the specified transaction context.
        /// </summary>
        public static StackElementPlugin _Create(ITransactionContext i_context, long i_objectId)
        {
            // Returns the proxy the context already holds for this id, or creates one. The id must
            // come from an earlier _Create, and the cast assumes the object is a
            // StackElementPlugin or one of its subclasses.
            return (StackElementPlugin)i_context.CreateOrGetObject(typeof(StackElementPlugin), i_objectId);
        }
        //
        // Property and helper members
        //
        internal StackElementPlugin_List m_childrenList = null;
        /// <summary>
        /// These property objects are null until init runs from the constructor. Code running
        /// inside the base constructor would therefore see them unset.
        /// </summary>
        internal PropertyString m_internalStackElementId = null;
        internal PropertyString m_comment = null;
        /// <summary>
        /// Constructor. Capture parameters and initialize members.
        /// </summary>
        protected StackElementPlugin(ITransactionContext i_context, long i_objectId)
            : base(i_context, i_objectId)
        {
            // Called after the base constructor, so the container passed to each property is
            // already set up. A subclass constructor runs its own private init after this one, so
            // the base properties already exist by then.
            init();
        }
        /// <summary>
        /// Initialize members. Constructs all the property objects for
        /// this intance
        /// </summary>
        private void init() {
            // The name passed here must match the property name in the metaschema. The constants
            // above keep the two in step, and a mismatch would bind the property to nothing on the
            // server.
            m_childrenList = new StackElementPlugin_List(k_childrenList, this);
            m_internalStackElementId = new PropertyString(k_internalStackElementId, this, false);
            m_comment = new PropertyString(k_comment, this, false);
        }
        public StackElementPlugin_List childrenList
        {
            get
            {
                // Every accessor calls _Prefetch before touching the member, so the cached
                // property reflects the server state. Skipping it could return values that were
                // never loaded.
                _Prefetch();
                return m_childrenList;
            }
        }
        public string internalStackElementId
        {
            set {
                _Prefetch();
                // The setter also prefetches first, so the write applies to a loaded property
                // rather than to an empty one.
                m_internalStackElementId.Value = value;
            }
            get {
                _Prefetch();
                return m_internalStackElementId.Value;
            }
        }
        public string comment
        {
            set {
                _Prefetch();
                m_comment.Value = value;
            }
            get {
                _Prefetch();
                return m_comment.Value;
            }
        }
        /// <summary>
        /// This diagnostic method is for internal use only.
        /// param "value" This diagnostic method param is for internal use only
        /// param "rval" This diagnostic method param is for internal use only
        /// </summary>
        public void Echo(string i_value, string o_rval, ArgumentsCallback i_callBack)
        {
            // This is the asynchronous form, and every other Echo overload funnels into it. The
            // request is built in a fixed order: begin, method name, then arguments in declaration
            // order, then end. That order has to match the argument list of Echo in the
            // metaschema, or the server would read the values wrongly.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("Echo");
            req.AddStringArg(i_value, eArgumentDirection.kIn);
            // The out argument is sent as a placeholder with direction kOut. The value the server
            // returns reaches the caller through the callback, not through this parameter.
            req.AddStringArg(o_rval, eArgumentDirection.kOut);
            req.EndRequest();
            // The second flag is true only when a callback is given. With a null callback the
            // request is queued without asking for a reply, so there is nothing to wait on or read
            // back.
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// This diagnostic method is for internal use only.
        /// param "value" This diagnostic method param is for internal use only
        /// param "rval" This diagnostic method param is for internal use only
        /// </summary>
        public void Echo(string i_value, ref string o_rval)
        {
            // This is the blocking form. It passes its own callback, so the request always asks
            // for a reply, then waits and takes result 0 as the single out value.
            GenericCallback callback = new GenericCallback();
            Echo(i_value, o_rval, callback.Callback);
            callback.WaitOne();
            // The cast assumes that index 0 of the callback holds the string out argument. Any
            // change to the out arguments in the schema changes what this index refers to.
            o_rval = (string)callback[0];
        }
        /// <summary>
        /// This starts the call and hands back the waiter at once. The caller later passes that
        /// waiter to the overload taking a GenericCallback, which blocks and then reads the result.
        /// </summary>
        public void Echo(out GenericCallback o_sync, string i_value, string o_rval)
        {
            o_sync = new GenericCallback();
            Echo(i_value, o_rval, o_sync.Callback);
        }
        /// <summary>
        /// This must receive the waiter made by the out-GenericCallback overload. It blocks until
        /// the reply arrives, so calling it on a waiter that was never queued would wait on a
        /// request that was never sent.
        /// </summary>
        public void Echo(GenericCallback i_sync, ref string o_rval)
        {
            i_sync.WaitOne();
            o_rval = (string)i_sync[0];
        }
        /// <summary>
        /// Retrieve general "directory" style information for this plugin
        /// \param "rval" The requested plugin information.  See
        ///         'StackElementPlugin.PluginInfo' structure definition for more
        ///         info.
        ///         
        /// </summary>
        public void DirectoryInfo(StackElementPlugin.PluginInfo o_rval, ArgumentsCallback i_callBack)
        {
            // This follows the same fixed request order as Echo. The PluginInfo type passed with
            // the argument tells the protocol layer how to read the struct that comes back.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("DirectoryInfo");
            req.AddArg(o_rval, typeof(StackElementPlugin.PluginInfo), eArgumentDirection.kOut);
            req.EndRequest();
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// Retrieve general "directory" style information for this plugin
        /// \param "rval" The requested plugin information.  See
        ///         'StackElementPlugin.PluginInfo' structure definition for more
        ///         info.
        ///         
        /// </summary>
        public void DirectoryInfo(ref StackElementPlugin.PluginInfo o_rval)
        {
            GenericCallback callback = new GenericCallback();
            DirectoryInfo(o_rval, callback.Callback);
            callback.WaitOne();
            // The struct is taken from index 0 of the callback. The object passed in is only the
            // out placeholder, and the reference is replaced by the result.
            o_rval = (StackElementPlugin.PluginInfo)callback[0];
        }
        public void DirectoryInfo(out GenericCallback o_sync, StackElementPlugin.PluginInfo o_rval)
        {
            o_sync = new GenericCallback();
            DirectoryInfo(o_rval, o_sync.Callback);
        }
        public void DirectoryInfo(GenericCallback i_sync, ref StackElementPlugin.PluginInfo o_rval)
        {
            i_sync.WaitOne();
            o_rval = (StackElementPlugin.PluginInfo)i_sync[0];
        }
        /// <summary>
        /// Insert a new plugin into the stack as the parent of this
        /// plugin
        /// param "pluginType" The type of new plugin to create
        ///         (as the parent of this plugin)
        /// 
        /// \param "newPlugin" Output param containing the newly created parent plugin
        /// </summary>
        public void InsertPluginParent(string i_pluginType, StackElementPlugin o_newPlugin, ArgumentsCallback i_callBack)
        {
            // The new parent is created on the server from the type string. The out argument
            // carries back a proxy for that new node.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("InsertPluginParent");
            req.AddStringArg(i_pluginType, eArgumentDirection.kIn);
            // The declared type StackElementPlugin lets the reply be read as a node reference. The
            // actual object returned may be a subclass, because the child list is declared
            // polymorphic.
            req.AddArg(o_newPlugin, typeof(StackElementPlugin), eArgumentDirection.kOut);
            req.EndRequest();
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// Insert a new plugin into the stack as the parent of this
        /// plugin
        /// param "pluginType" The type of new plugin to create
        ///         (as the parent of this plugin)
        /// 
        /// \param "newPlugin" Output param containing the newly created parent plugin
        /// </summary>
        public void InsertPluginParent(string i_pluginType, ref StackElementPlugin o_newPlugin)
        {
            GenericCallback callback = new GenericCallback();
            InsertPluginParent(i_pluginType, o_newPlugin, callback.Callback);
            callback.WaitOne();
            // After this call the caller's reference points at the newly created parent plugin.
            // Whatever object was passed in is discarded.
            o_newPlugin = (StackElementPlugin)callback[0];
        }
        public void InsertPluginParent(out GenericCallback o_sync, string i_pluginType, StackElementPlugin o_newPlugin)
        {
            o_sync = new GenericCallback();
            InsertPluginParent(i_pluginType, o_newPlugin, o_sync.Callback);
        }
        public void InsertPluginParent(GenericCallback i_sync, ref StackElementPlugin o_newPlugin)
        {
            i_sync.WaitOne();
            o_newPlugin = (StackElementPlugin)i_sync[0];
        }
        /// <summary>
        /// Return a list of PluginInfo's that describe
        /// which plugin's are insertable before this plugin.
        /// \param "candidates" The list of PluginInfo's that describe plugins that are insertable
        ///         before this plugin.
        ///         
        /// </summary>
        public void InsertBeforeCandidates(StackElementPlugin.PluginInfoList o_candidates, ArgumentsCallback i_callBack)
        {
            // This asks the server which plugin types could be inserted before this one. The list
            // comes back as one PluginInfoList out value.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("InsertBeforeCandidates");
            req.AddArg(o_candidates, typeof(StackElementPlugin.PluginInfoList), eArgumentDirection.kOut);
            req.EndRequest();
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// Return a list of PluginInfo's that describe
        /// which plugin's are insertable before this plugin.
        /// \param "candidates" The list of PluginInfo's that describe plugins that are insertable
        ///         before this plugin.
        ///         
        /// </summary>
        public void InsertBeforeCandidates(ref StackElementPlugin.PluginInfoList o_candidates)
        {
            GenericCallback callback = new GenericCallback();
            InsertBeforeCandidates(o_candidates, callback.Callback);
            callback.WaitOne();
            // The result replaces the list passed in. The caller's original list object is not
            // filled in place.
            o_candidates = (StackElementPlugin.PluginInfoList)callback[0];
        }
        public void InsertBeforeCandidates(out GenericCallback o_sync, StackElementPlugin.PluginInfoList o_candidates)
        {
            o_sync = new GenericCallback();
            InsertBeforeCandidates(o_candidates, o_sync.Callback);
        }
        public void InsertBeforeCandidates(GenericCallback i_sync, ref StackElementPlugin.PluginInfoList o_candidates)
        {
            i_sync.WaitOne();
            o_candidates = (StackElementPlugin.PluginInfoList)i_sync[0];
        }
        /// <summary>
        /// Remove the n-th child plugin of 'this' plugin.
        /// Descendants of the removed plugin are re-attached at the
        /// location of the plugin being removed.
        /// param "index" The index of the plugin to remove from the stack
        /// </summary>
        public void RemovePluginChild(int i_index, ArgumentsCallback i_callBack)
        {
            // The index names a position in this plugin's children on the server. Its bounds are
            // not checked here, so an out-of-range value only fails on the server side.
            IXProtocolRequest req = _Context.CreateProtocolRequest(this);
            req.Callback = i_callBack;
            req.BeginRequest();
            req.AddMethod("RemovePluginChild");
            req.AddInt32Arg(i_index, eArgumentDirection.kIn);
            req.EndRequest();
            // With a null callback this call is queued without waiting for a reply, so any
            // server-side failure is not reported back to the caller.
            _Context.QueueRequest(req, (i_callBack != null) ? true : false, false);
        }

        /// <summary>
        /// Remove the n-th child plugin of 'this' plugin.
        /// Descendants of the removed plugin are re-attached at the
        /// location of the plugin being removed.
        /// param "index" The index of the plugin to remove from the stack
        /// </summary>
        public void RemovePluginChild(int i_index)
        {
            GenericCallback callback = new GenericCallback();
            RemovePluginChild(i_index, callback.Callback);
            // There are no out arguments, so this waits only for completion and reads nothing from
            // the callback.
            callback.WaitOne();
        }
        public void RemovePluginChild(out GenericCallback o_sync, int i_index)
        {
            o_sync = new GenericCallback();
            RemovePluginChild(i_index, o_sync.Callback);
        }
        public void RemovePluginChild(GenericCallback i_sync)
        {
            // This only waits for completion. It has no result to read, unlike the other overloads
            // that take a waiter.
            i_sync.WaitOne();
        }
        /// <summary>
        /// The property node list "childrenList"
        /// </summary>
        public class StackElementPlugin_List : PropertySubNodeList
        {
            public StackElementPlugin_List(string i_name, ClientObjectBase i_container)
                : base(i_name, i_container, typeof(StackElementPlugin), true, true)
            {
            }
            public StackElementPlugin this[int i_index]
            {
                get
                {
                    // The cast assumes that every stored node is a StackElementPlugin or a
                    // subclass of it, which the element type given in the base constructor
                    // implies.
                    return (StackElementPlugin)base[i_index];
                }
                set
                {
                    base[i_index] = value;
                }
            }
            public StackElementPlugin[] ToArray()
            {
                return (StackElementPlugin[])ToArray(typeof(StackElementPlugin));
            }
            public void Insert(int i_index, StackElementPlugin i_value)
            {
                base.Insert(i_index, i_value);
            }
            public int Add(StackElementPlugin i_value)
            {
                return base.Add(i_value);
            }
            public bool Contains(StackElementPlugin i_value)
            {
                return base.Contains(i_value);
            }
            public int IndexOf(StackElementPlugin i_value)
            {
                return base.IndexOf(i_value);
            }
            public void Remove(StackElementPlugin i_value)
            {
                base.Remove(i_value);
            }
            public StackElementPlugin Get(int i_index)
            {
                return this[i_index];
            }
        }
        /// <summary>
        /// Information relating to the ixlevik card associated with this plugin
        /// (if any).
        /// 
        /// \param "name" The specific name of the card
        /// 
        /// \param "type" The general type of the card
        /// </summary>
        public class CardPluginInfo : UdtStruct
        {
            public const int kVersion = 1;
            public string name
            {
                get { return m_name;  }
                set { m_name = value; }
            }
            public string type
            {
                get { return m_type;  }
                set { m_type = value; }
            }
            private string m_name = String.Empty;
            private string m_type = String.Empty;
            /// <summary>
            /// The server class version is kept equal to kVersion and to the version attribute of
            /// the struct in the metaschema.
            /// </summary>
            internal static new int ms_serverClassVersion = 1;
            public CardPluginInfo()
            {
            }
        }
        /// <summary>
        /// Information about cards that can be used with this plugin.
        /// 
        /// \param "type" The general type of the card.
        /// 
        /// \param "maxInterfaces" The maximum number of interfaces that can be created on this card.
        /// </summary>
        public class SupportedCardInfo : UdtStruct
        {
            public const int kVersion = 1;
            public string type
            {
                get { return m_type;  }
                set { m_type = value; }
            }
            public int maxInterfaces
            {
                get { return m_maxInterfaces;  }
                set { m_maxInterfaces = value; }
            }
            private string m_type = String.Empty;
            /// <summary>
            /// This mirrors the schema default of 99999, so a freshly constructed struct matches
            /// what the server assumes when the value is absent.
            /// </summary>
            private int m_maxInterfaces = 99999;
            internal static new int ms_serverClassVersion = 1;
            public SupportedCardInfo()
            {
            }
        }
        /// <summary>
        /// The list "CardPluginInfoList"
        /// </summary>
        public class CardPluginInfoList : UdtList
        {
            public CardPluginInfoList()
            {
            }
            /// <summary>
            /// This hides the untyped indexer of UdtList. Reads cast each element, so any
            /// non-CardPluginInfo item stored through the base list would throw here.
            /// </summary>
            public new CardPluginInfo this[int i_index]
            {
                get
                {
                    return (CardPluginInfo)InnerList[i_index];
                }
                set
                {
                    InnerList[i_index] = value;
                }
            }
            public int Add(CardPluginInfo i_value)
            {
                return InnerList.Add(i_value);
            }
            public void Insert(int i_index, CardPluginInfo i_value)
            {
                InnerList.Insert(i_index, i_value);
            }
            public CardPluginInfo Get(int i_index)
            {
                return (CardPluginInfo)InnerList[i_index];
            }
            public CardPluginInfo[] ToArray()
            {
                return (CardPluginInfo[])InnerList.ToArray(typeof(CardPluginInfo));
            }
            public void CopyTo(CardPluginInfo[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            public void CopyTo(CardPluginInfo[] i_array, int i_start)
            {
                InnerList.CopyTo(i_array, i_start);
            }
            public void CopyTo(int i_from, CardPluginInfo[] i_array, int i_start, int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            public void AddRange(CardPluginInfo[] i_array)
            {
                InnerList.AddRange(i_array);
            }
            public void InsertRange(int i_index, CardPluginInfo[] i_array)
            {
                InnerList.InsertRange(i_index, i_array);
            }
            /// <summary>
            /// ElementType tells UdtList which type each element is read as, so it must match the
            /// list type named in the metaschema.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(CardPluginInfo); }
            }
        }
        /// <summary>
        /// The list "BaseStyleList"
        /// </summary>
        public class BaseStyleList : UdtList
        {
            public BaseStyleList()
            {
            }
            /// <summary>
            /// Items are cast to string on read. Since they are style names, a null entry reads
            /// back as null.
            /// </summary>
            public new string this[int i_index]
            {
                get
                {
                    return (string)InnerList[i_index];
                }
                set
                {
                    InnerList[i_index] = value;
                }
            }
            public int Add(string i_value)
            {
                return InnerList.Add(i_value);
            }
            public void Insert(int i_index, string i_value)
            {
                InnerList.Insert(i_index, i_value);
            }
            public string Get(int i_index)
            {
                return (string)InnerList[i_index];
            }
            public string[] ToArray()
            {
                return (string[])InnerList.ToArray(typeof(string));
            }
            public void CopyTo(string[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            public void CopyTo(string[] i_array, int i_start)
            {
                InnerList.CopyTo(i_array, i_start);
            }
            public void CopyTo(int i_from, string[] i_array, int i_start, int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            public void AddRange(string[] i_array)
            {
                InnerList.AddRange(i_array);
            }
            public void InsertRange(int i_index, string[] i_array)
            {
                InnerList.InsertRange(i_index, i_array);
            }
            public override Type ElementType
            {
                get { return typeof(string); }
            }
        }
        /// <summary>
        /// The list "SupportedCardList"
        /// </summary>
        public class SupportedCardList : UdtList
        {
            public SupportedCardList()
            {
            }
            public new SupportedCardInfo this[int i_index]
            {
                get
                {
                    return (SupportedCardInfo)InnerList[i_index];
                }
                set
                {
                    InnerList[i_index] = value;
                }
            }
            public int Add(SupportedCardInfo i_value)
            {
                return InnerList.Add(i_value);
            }
            public void Insert(int i_index, SupportedCardInfo i_value)
            {
                InnerList.Insert(i_index, i_value);
            }
            public SupportedCardInfo Get(int i_index)
            {
                return (SupportedCardInfo)InnerList[i_index];
            }
            public SupportedCardInfo[] ToArray()
            {
                return (SupportedCardInfo[])InnerList.ToArray(typeof(SupportedCardInfo));
            }
            public void CopyTo(SupportedCardInfo[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            public void CopyTo(SupportedCardInfo[] i_array, int i_start)
            {
                InnerList.CopyTo(i_array, i_start);
            }
            public void CopyTo(int i_from, SupportedCardInfo[] i_array, int i_start, int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            public void AddRange(SupportedCardInfo[] i_array)
            {
                InnerList.AddRange(i_array);
            }
            public void InsertRange(int i_index, SupportedCardInfo[] i_array)
            {
                InnerList.InsertRange(i_index, i_array);
            }
            public override Type ElementType
            {
                get { return typeof(SupportedCardInfo); }
            }
        }
        /// <summary>
        /// Contains high level information relating to plugin such as name,
        /// version, card compatibility, etc.
        /// 
        /// \param "sourceLocation" The location (on disk) of this plugin.
        /// 
        /// \param "version" The version of this plugin.
        ///         
        /// 
        /// \param "type" The type of this plugin
        ///         
        /// \param "name"  
        ///         Legend/Caption style text describing the plugin
        ///         
        /// \param "pluginClass" The general class of the plugin
        /// 
        /// \param "compatibleCards" List of cards that are compatible with this plugin (if any).
        ///         
        /// 
        /// \param "canStackOnBaseStyles" 
        ///         'canStackOnBaseStyles' is a list of base-stacking-styles
        ///         this plugin is able stack on top of.
        /// 
        ///         When this plugin tries to stack on top of another plugin,
        ///         it cross checks it own 'canStackOnBaseStyles' against other
        ///         plugin's 'canStackOnBaseStyles'.
        /// 
        ///         If the cross check finds an intersection between the
        ///         other plugin's 'canStackOnBaseStyles' and this plugin's
        ///         'canUseBaseStyles', then this plugin is allowed to stack on
        ///         top of other plugin
        /// 
        ///         Note: "Root" is a special value for 'canUseBaseStyles' which means
        ///         that this plugin can be used as the root of a stacking tree
        ///         (it needs no base below it)
        ///         
        /// 
        /// \param "canProvideBaseStyles" 
        ///         'canProvideBaseStyles' is a list of
        ///         base-stacking-styles this plugin can support.
        /// 
        ///         When another plugin tries to stack onto this plugin, it
        ///         cross checks the other plugin's 'canUseBaseStyles' list
        ///         against it's own 'canProvideBaseStyles' list
        /// 
        ///         If the cross check finds an intersection between the
        ///         other plugin's 'canUseBaseStyles' and this plugin's
        ///         'canProvideBaseStyles', then the other plugin is allowed to
        ///         stack on top of this plugin
        /// 
        ///         Note: This plugin's 'Type' value is provided as a built-in
        ///         base-stacking-style In addition to the styles defined in
        ///         'canProvideBaseStyle' member
        ///         
        /// 
        /// \param "supportedCards" 
        ///         Cards allowed by this plugin. An empty list means the
        ///         plugin supports all cards. strings in the list are the form
        ///         as seen in explorer, e.g. '10/100/1000 ALM T8'
        ///         
        /// </summary>
        public class PluginInfo : UdtStruct
        {
            public const int kVersion = 1;
            public string sourceLocation
            {
                get { return m_sourceLocation;  }
                set { m_sourceLocation = value; }
            }
            public string version
            {
                get { return m_version;  }
                set { m_version = value; }
            }
            public string type
            {
                get { return m_type;  }
                set { m_type = value; }
            }
            public string name
            {
                get { return m_name;  }
                set { m_name = value; }
            }
            public string pluginClass
            {
                get { return m_pluginClass;  }
                set { m_pluginClass = value; }
            }
            public CardPluginInfoList compatibleCards
            {
                get { return m_compatibleCards;  }
                set { m_compatibleCards = value; }
            }
            public BaseStyleList canStackOnBaseStyles
            {
                get { return m_canStackOnBaseStyles;  }
                set { m_canStackOnBaseStyles = value; }
            }
            public BaseStyleList canProvideBaseStyles
            {
                get { return m_canProvideBaseStyles;  }
                set { m_canProvideBaseStyles = value; }
            }
            public SupportedCardList supportedCards
            {
                get { return m_supportedCards;  }
                set { m_supportedCards = value; }
            }
            /// <summary>
            /// Strings start empty and lists start as new empty instances, so a fresh PluginInfo
            /// never holds null members.
            /// </summary>
            private string m_sourceLocation = String.Empty;
            private string m_version = String.Empty;
            private string m_type = String.Empty;
            private string m_name = String.Empty;
            private string m_pluginClass = String.Empty;
            private CardPluginInfoList m_compatibleCards = new CardPluginInfoList();
            private BaseStyleList m_canStackOnBaseStyles = new BaseStyleList();
            private BaseStyleList m_canProvideBaseStyles = new BaseStyleList();
            /// <summary>
            /// An empty supportedCards list means that every card is supported, not that none are.
            /// The default therefore allows all cards.
            /// </summary>
            private SupportedCardList m_supportedCards = new SupportedCardList();
            internal static new int ms_serverClassVersion = 1;
            public PluginInfo()
            {
            }
        }
        /// <summary>
        /// The list "PluginInfoList"
        /// </summary>
        public class PluginInfoList : UdtList
        {
            public PluginInfoList()
            {
            }
            public new PluginInfo this[int i_index]
            {
                get
                {
                    return (PluginInfo)InnerList[i_index];
                }
                set
                {
                    InnerList[i_index] = value;
                }
            }
            public int Add(PluginInfo i_value)
            {
                return InnerList.Add(i_value);
            }
            public void Insert(int i_index, PluginInfo i_value)
            {
                InnerList.Insert(i_index, i_value);
            }
            public PluginInfo Get(int i_index)
            {
                return (PluginInfo)InnerList[i_index];
            }
            public PluginInfo[] ToArray()
            {
                return (PluginInfo[])InnerList.ToArray(typeof(PluginInfo));
            }
            public void CopyTo(PluginInfo[] i_array)
            {
                InnerList.CopyTo(i_array);
            }
            public void CopyTo(PluginInfo[] i_array, int i_start)
            {
                InnerList.CopyTo(i_array, i_start);
            }
            public void CopyTo(int i_from, PluginInfo[] i_array, int i_start, int i_count)
            {
                InnerList.CopyTo(i_from, i_array, i_start, i_count);
            }
            public void AddRange(PluginInfo[] i_array)
            {
                InnerList.AddRange(i_array);
            }
            public void InsertRange(int i_index, PluginInfo[] i_array)
            {
                InnerList.InsertRange(i_index, i_array);
            }
            public override Type ElementType
            {
                get { return typeof(PluginInfo); }
            }
        }
        /// <summary>
        /// These are set to true and 1 here. The metaschema states serverInstantiate as 1, and the
        /// class version is kept in step with the schema.
        /// </summary>
        internal static bool ms_serverInstantiate = true;
        internal static int ms_serverClassVersion = 1;
        /// <summary>
        /// Return the node meta-schema (xml) for this NODE server-side
        /// </summary>
        public override string _Schema
        {
            // Subclasses hide _Metaschema with their own constant and override this property, so
            // each class reports its own schema.
            get
            {
                return _Metaschema;
            }
        }
    }
}
