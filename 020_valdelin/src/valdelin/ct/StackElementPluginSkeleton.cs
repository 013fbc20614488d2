/* This file is auto-generated, any changes made here will be lost */


using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Threading;
using valdelin.scs;
using log4net;

    namespace valdelin.ct {

        /// <summary>
        /// Abstract server-side base for a stackable plugin. It builds its property objects from
        /// the schema in kMetaSchema and registers five remote methods by fingerprint. Each
        /// incoming call runs a static Xml_ handler, which reads the arguments, calls the matching
        /// abstract _impl method and sends the reply. A derived class must implement Echo_impl,
        /// DirectoryInfo_impl, InsertPluginParent_impl, InsertBeforeCandidates_impl and
        /// RemovePluginChild_impl.
        /// </summary>
        public abstract class StackElementPluginSkeleton : DataDrivenFormBase {

            /// <summary>
            /// Schema text that ms_metaSchema parses. The three property &lt;name&gt; values are
            /// the keys the constructor looks up in the property map, so renaming one here without
            /// changing the constructor leaves that property with a null schema. Each Method2 entry
            /// matches a fingerprint registered in the static constructor: Echo's string in and
            /// string out become "Echo/in_string/out_string". The struct defaults are repeated as
            /// field initializers in the inner classes, such as maxInterfaces at 99999, so a change
            /// to a default must be made in both places.
            /// </summary>
            public const string kMetaSchema = @"
            <?xml  version=""1.0"" encoding=""UTF-8""?>
            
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
                  <default></default>
                  <help>This property is for internal use only. It maintains a Guid
                  associated with the stack element for use in port cpu layer creation and
                  destruction</help>
                </PropertyString> 
            
                <PropertyString permission=""rro"">
                  <help>A textual 'legend' that can be used to label the plugin.
                  </help>
                  <name>comment</name>
                  <displayName>Legend</displayName>
                  <default></default>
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
            
                    <Member name=""compatibleCards"" 
                        type=""StackElementPlugin.CardPluginInfoList"" default="""" version=""1"">
                        <help>List of cards that are compatible with this plugin (if any).
                        </help>
                    </Member>
            
                    <Member name=""canStackOnBaseStyles"" 
                        type=""StackElementPlugin.BaseStyleList"" version=""1"">
            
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
            
                    <Member name=""canProvideBaseStyles"" 
                        type=""StackElementPlugin.BaseStyleList"" version=""1"">
            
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
            
                    <Member name=""supportedCards"" 
                        type=""StackElementPlugin.SupportedCardList"" version=""1"">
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
            
                    <Argument name=""rval"" 
                        type=""StackElementPlugin.PluginInfo"" direction=""out"">
            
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
                
                <Method2 name=""InsertBeforeCandidates""  >
                    <help>Return a list of PluginInfo's that describe
                    which plugin's are insertable before this plugin.
                    </help>
            
                    <Argument name=""candidates"" 
                        type=""StackElementPlugin.PluginInfoList"" direction=""out"" >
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
            /// Hides the base class's static schema. It passes
            /// DataDrivenFormBaseSkeleton.ms_metaSchema as the parent node, so this schema is
            /// layered over the inherited one. As a static initializer it runs once per type,
            /// before the static constructor body, and it is ready before any instance constructor
            /// reads its property map.
            /// </summary>
            public new static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, DataDrivenFormBaseSkeleton.ms_metaSchema);

            #region Server Object inner class definitions
            /// <summary>
            /// Typed child list for the childrenList property. It hands typeof(StackElementPlugin),
            /// true and the owning object to PropertyObjectList, and every typed member below only
            /// narrows argument or return types before calling the base.
            /// </summary>
            public class MAIStackElementPluginList : PropertyObjectList {

                public MAIStackElementPluginList(Schema i_schema, ServerObjectBase i_parent) :
                    base(i_schema, typeof(StackElementPlugin), true, i_parent) {}

                /// <summary>
                /// Hides the untyped base indexer. A read casts the stored element, so it throws
                /// InvalidCastException if the slot holds something that isn't a
                /// StackElementPlugin. Code that reaches the list through a PropertyObjectList
                /// reference gets the base indexer instead.
                /// </summary>
                public new StackElementPlugin this[int i_index]
                {
                    get { return (StackElementPlugin)base[i_index]; }
                    set { base[i_index]=value; }
                }

                /// <summary>
                /// Typed overloads of Insert, Add, Contains, IndexOf and Remove that forward
                /// straight to the base. Any bookkeeping such as ownership or change notification
                /// comes from PropertyObjectList, not from these wrappers.
                /// </summary>
                public void Insert(int i_index, StackElementPlugin i_value) {
                    base.Insert(i_index, i_value);
                }

                public int Add(StackElementPlugin i_value) {
                    // Returns whatever index the base Add reports for the new element.
                    return base.Add(i_value);
                }

                public bool Contains(StackElementPlugin i_value) {
                    return base.Contains(i_value);
                }

                public int IndexOf(StackElementPlugin i_value) {
                    return base.IndexOf(i_value);
                }

                public void Remove(StackElementPlugin i_value) {
                    base.Remove(i_value);
                }
            }

            /// <summary>
            /// Class form of the schema's CardPluginInfo struct: a card's name and type. Both start
            /// as empty strings, matching the schema defaults, and the setters store any value
            /// unchanged, null included.
            /// </summary>
            public class CardPluginInfo : Udt1Struct {

                #region Server side Properties accessors

                ///<summary>The specific name of the card</summary>
                public string name
                {
                    get { return m_name; }
                    set { m_name = value; }
                }

                ///<summary>The general type of the card</summary>
                public string type
                {
                    get { return m_type; }
                    set { m_type = value; }
                }

                #endregion

                string m_name = "";
                string m_type = "";

            }

            /// <summary>
            /// Class form of the schema's SupportedCardInfo struct, used as the element type of
            /// SupportedCardList.
            /// </summary>
            public class SupportedCardInfo : Udt1Struct {

                #region Server side Properties accessors

                ///<summary>The general type of the card.</summary>
                public string type
                {
                    get { return m_type; }
                    set { m_type = value; }
                }

                ///<summary>The maximum number of interfaces that can be created on this card.</summary>
                public int maxInterfaces
                {
                    get { return m_maxInterfaces; }
                    set { m_maxInterfaces = value; }
                }

                #endregion

                string m_type = "";
                /// <summary>
                /// Matches the schema default for maxInterfaces, so a SupportedCardInfo built in
                /// code starts with the same limit the schema declares.
                /// </summary>
                int m_maxInterfaces = 99999;

            }

            /// <summary>
            /// Typed list of CardPluginInfo built on Udt1List's inner m_list. ElementType tells the
            /// base which element type the list holds, and the typed members cast on read and
            /// forward every other call to m_list.
            /// </summary>
            public class CardPluginInfoList : Udt1List {

                public override Type ElementType {
                    get { return typeof(CardPluginInfo); }
                }

                public new CardPluginInfo this[int i_index]
                {
                    // Casts on read, so a foreign object placed in m_list by another path only
                    // fails here, with InvalidCastException.
                    get { return (CardPluginInfo)m_list[i_index]; }
                    set { m_list[i_index] = value; }
                }

                public void Insert(int i_index, CardPluginInfo i_value) {
                    m_list.Insert(i_index, i_value);
                }

                public void Remove(CardPluginInfo i_value) {
                    m_list.Remove(i_value);
                }

                public bool Contains(CardPluginInfo i_value) {
                    return m_list.Contains(i_value);
                }

                public int IndexOf(CardPluginInfo i_value) {
                    return m_list.IndexOf(i_value);
                }

                public int Add(CardPluginInfo i_value) {
                    // Returns the position m_list reports for the appended element.
                    return m_list.Add(i_value);
                }

            }

            /// <summary>
            /// List of plain strings naming base-stacking styles. PluginInfo uses it for both
            /// canStackOnBaseStyles and canProvideBaseStyles, and the cross-check between the two
            /// lists is done outside this class.
            /// </summary>
            public class BaseStyleList : Udt1List {

                public override Type ElementType {
                    // The element type is string rather than a struct class, so entries are stored
                    // as they are, with no Udt1Struct wrapper.
                    get { return typeof(string); }
                }

                public new string this[int i_index]
                {
                    get { return (string)m_list[i_index]; }
                    set { m_list[i_index] = value; }
                }

                public void Insert(int i_index, string i_value) {
                    m_list.Insert(i_index, i_value);
                }

                public void Remove(string i_value) {
                    m_list.Remove(i_value);
                }

                /// <summary>
                /// Looks up a style name through m_list, so the matching rule is the one
                /// m_list.Contains uses.
                /// </summary>
                public bool Contains(string i_value) {
                    return m_list.Contains(i_value);
                }

                public int IndexOf(string i_value) {
                    return m_list.IndexOf(i_value);
                }

                public int Add(string i_value) {
                    return m_list.Add(i_value);
                }

            }

            /// <summary>
            /// Typed list of SupportedCardInfo, used for PluginInfo.supportedCards. It follows the
            /// same casting and forwarding pattern as CardPluginInfoList.
            /// </summary>
            public class SupportedCardList : Udt1List {

                public override Type ElementType {
                    get { return typeof(SupportedCardInfo); }
                }

                public new SupportedCardInfo this[int i_index]
                {
                    // A read casts the element to SupportedCardInfo and throws
                    // InvalidCastException on any other type.
                    get { return (SupportedCardInfo)m_list[i_index]; }
                    set { m_list[i_index] = value; }
                }

                public void Insert(int i_index, SupportedCardInfo i_value) {
                    m_list.Insert(i_index, i_value);
                }

                public void Remove(SupportedCardInfo i_value) {
                    m_list.Remove(i_value);
                }

                public bool Contains(SupportedCardInfo i_value) {
                    return m_list.Contains(i_value);
                }

                public int IndexOf(SupportedCardInfo i_value) {
                    return m_list.IndexOf(i_value);
                }

                public int Add(SupportedCardInfo i_value) {
                    return m_list.Add(i_value);
                }

            }

            /// <summary>
            /// Class form of the schema's PluginInfo struct. DirectoryInfo returns one directly,
            /// and InsertBeforeCandidates returns them inside a PluginInfoList. The string members
            /// start empty and the list members start as new empty lists, so a new instance has no
            /// null members until a setter assigns one.
            /// </summary>
            public class PluginInfo : Udt1Struct {

                #region Server side Properties accessors

                ///<summary>The location (on disk) of this plugin.</summary>
                public string sourceLocation
                {
                    get { return m_sourceLocation; }
                    set { m_sourceLocation = value; }
                }

                ///<summary>The version of this plugin.
                /// </summary>
                public string version
                {
                    get { return m_version; }
                    set { m_version = value; }
                }

                ///<summary>The type of this plugin
                /// </summary>
                public string type
                {
                    get { return m_type; }
                    set { m_type = value; }
                }

                ///<summary>
                /// Legend/Caption style text describing the plugin
                /// </summary>
                public string name
                {
                    get { return m_name; }
                    set { m_name = value; }
                }

                ///<summary>The general class of the plugin</summary>
                public string pluginClass
                {
                    get { return m_pluginClass; }
                    set { m_pluginClass = value; }
                }

                ///<summary>List of cards that are compatible with this plugin (if any).
                /// </summary>
                public CardPluginInfoList compatibleCards
                {
                    get { return m_compatibleCards; }
                    set { m_compatibleCards = value; }
                }

                ///<summary>
                /// 'canStackOnBaseStyles' is a list of base-stacking-styles
                /// this plugin is able stack on top of.
                ///
                /// When this plugin tries to stack on top of another plugin,
                /// it cross checks it own 'canStackOnBaseStyles' against other
                /// plugin's 'canStackOnBaseStyles'.
                ///
                /// If the cross check finds an intersection between the
                /// other plugin's 'canStackOnBaseStyles' and this plugin's
                /// 'canUseBaseStyles', then this plugin is allowed to stack on
                /// top of other plugin
                ///
                /// Note: &quot;Root&quot; is a special value for 'canUseBaseStyles' which means
                /// that this plugin can be used as the root of a stacking tree
                /// (it needs no base below it)
                ///
                /// </summary>
                public BaseStyleList canStackOnBaseStyles
                {
                    // The setter replaces the whole list object rather than copying its contents,
                    // so the caller and this instance then share one list.
                    get { return m_canStackOnBaseStyles; }
                    set { m_canStackOnBaseStyles = value; }
                }

                ///<summary>
                /// 'canProvideBaseStyles' is a list of
                /// base-stacking-styles this plugin can support.
                ///
                /// When another plugin tries to stack onto this plugin, it
                /// cross checks the other plugin's 'canUseBaseStyles' list
                /// against it's own 'canProvideBaseStyles' list
                ///
                /// If the cross check finds an intersection between the
                /// other plugin's 'canUseBaseStyles' and this plugin's
                /// 'canProvideBaseStyles', then the other plugin is allowed to
                /// stack on top of this plugin
                ///
                /// Note: This plugin's 'Type' value is provided as a built-in
                /// base-stacking-style In addition to the styles defined in
                /// 'canProvideBaseStyle' member
                /// </summary>
                public BaseStyleList canProvideBaseStyles
                {
                    get { return m_canProvideBaseStyles; }
                    set { m_canProvideBaseStyles = value; }
                }

                ///<summary>
                /// Cards allowed by this plugin. An empty list means the 
                /// plugin supports all cards. strings in the list are the form
                /// as seen in explorer, e.g. &apos;10/100/1000 ALM T8&apos;
                /// </summary>
                public SupportedCardList supportedCards
                {
                    get { return m_supportedCards; }
                    set { m_supportedCards = value; }
                }

                #endregion

                /// <summary>
                /// The string defaults match the default="" values declared for each PluginInfo
                /// member in the schema.
                /// </summary>
                string m_sourceLocation = "";
                string m_version = "";
                string m_type = "";
                string m_name = "";
                string m_pluginClass = "";
                /// <summary>
                /// Each instance gets its own empty lists here, so adding to one PluginInfo's lists
                /// never affects another instance's lists.
                /// </summary>
                CardPluginInfoList m_compatibleCards = new CardPluginInfoList();
                BaseStyleList m_canStackOnBaseStyles = new BaseStyleList();
                BaseStyleList m_canProvideBaseStyles = new BaseStyleList();
                SupportedCardList m_supportedCards = new SupportedCardList();

            }

            /// <summary>
            /// Typed list of PluginInfo, used as the out value of InsertBeforeCandidates. It
            /// follows the same casting and forwarding pattern as the other Udt1List subclasses.
            /// </summary>
            public class PluginInfoList : Udt1List {

                public override Type ElementType {
                    get { return typeof(PluginInfo); }
                }

                public new PluginInfo this[int i_index]
                {
                    // A read casts the element to PluginInfo and throws InvalidCastException on
                    // any other type.
                    get { return (PluginInfo)m_list[i_index]; }
                    set { m_list[i_index] = value; }
                }

                public void Insert(int i_index, PluginInfo i_value) {
                    m_list.Insert(i_index, i_value);
                }

                public void Remove(PluginInfo i_value) {
                    m_list.Remove(i_value);
                }

                public bool Contains(PluginInfo i_value) {
                    return m_list.Contains(i_value);
                }

                public int IndexOf(PluginInfo i_value) {
                    return m_list.IndexOf(i_value);
                }

                public int Add(PluginInfo i_value) {
                    return m_list.Add(i_value);
                }

            }

            #endregion Inner class definitions
            #region Member fields

            /// <summary>
            /// These start as null and are filled in by the instance constructor, so they are only
            /// usable once the constructor has run.
            /// </summary>
            protected MAIStackElementPluginList m_childrenList = null;
            protected PropertyString m_internalStackElementId = null;
            protected PropertyString m_comment = null;

            #endregion Member fields

            #region Constructors

            /// <summary>
            /// The base constructor runs first. Then the property map of this type's schema is
            /// read, and each property object is built from the schema entry found under its name,
            /// with this object as owner. Both string properties start as "" before any setter
            /// runs, so their first set compares against "".
            /// </summary>
            public StackElementPluginSkeleton() : base() {
                SortedList mapping = ms_metaSchema.GetPropertyMap();
                // The cast on the map lookup yields null if "childrenList" isn't a property name
                // in kMetaSchema. The same holds for the two lookups below.
                m_childrenList = new MAIStackElementPluginList((Schema)mapping["childrenList"], this);
                m_internalStackElementId = new PropertyString("", (Schema)mapping["internalStackElementId"], this);
                m_comment = new PropertyString("", (Schema)mapping["comment"], this);
            }

            #endregion Constructors

            #region Destructor

            /// <summary>
            /// m_disposed is inherited and isn't assigned in this override. The base disposes
            /// first, then the three property objects this class created in its constructor.
            /// </summary>
            public override void Dispose() {
                if (! m_disposed) {
                    base.Dispose();
                    m_childrenList.Dispose();
                    m_internalStackElementId.Dispose();
                    m_comment.Dispose();
                }
            }

            #endregion Destructor

            #region Meta Data accessors

            /**
             * schema
             */
            public override SchemaNode schema {
                // Returns the static per-type schema, so every instance of a derived class reports
                // this schema unless that class overrides the property.
                get {
                    return ms_metaSchema;
                }
            }

            #endregion Meta Data accessors

            #region Server side attribute Accessors

            /// <summary>
            /// Get-only. Callers change the children through the returned list's methods, and
            /// cannot swap in a different list object.
            /// </summary>
            [SerializableProperty]
            public MAIStackElementPluginList childrenList {
                get { return m_childrenList; }
            }

            /// <summary>
            /// This property is for internal use only. It maintains a Guid
            /// associated with the stack element for use in port cpu layer creation and
            /// destruction
            /// </summary>
            [SerializableProperty]
            public string internalStackElementId {
                // Reads the string held in the PropertyString wrapper, which the constructor sets
                // to "".
                get { return m_internalStackElementId.v; }
                // Object.Equals copes with null on either side and compares strings by value, so
                // setting the current value returns early and raises neither event. For example,
                // setting "a" to "b" raises Changing with ("a", "b"), stores "b", then hands
                // Changed ("a", "b") to the context.
                set {
                    object oldVal = m_internalStackElementId.v;
                    if (Object.Equals(oldVal, value)) {
                        return;
                    }
                    
                    // assert a veto-able 'Changing' event type
                    if (EventInternalStackElementIdChanging != null 
                        && ! ExecContext.CurrentContext.DisableEvents) {
                        EventInternalStackElementIdChanging(
                            this,
                            new ValueChangeEvent(
                                m_internalStackElementId.Name, 
                                oldVal, 
                                value));
                    }

                    // The store happens only after every Changing handler has returned normally.
                    m_internalStackElementId.v = value;

                    // assert an 'after' event type if there is an 'observer'
                    if (EventInternalStackElementIdChanged != null) {
                        // Changed is routed through ProcessEvent instead of being invoked here,
                        // and this branch has no DisableEvents check. Whether the event is
                        // delivered or deferred in that state is decided by ProcessEvent.
                        ExecContext.CurrentContext.ProcessEvent(
                            EventInternalStackElementIdChanged,
                            this,
                            new ValueChangeEvent(
                                m_internalStackElementId.Name,
                                oldVal,
                                value));
                    }
                }
            }

            [SerializableProperty]
            public string comment {
                // Reads the legend string, which starts as "" after construction.
                get { return m_comment.v; }
                // Follows the same steps as internalStackElementId: equal values return early,
                // Changing runs before the store and can stop it by throwing, and Changed goes
                // through ProcessEvent afterwards.
                set {
                    object oldVal = m_comment.v;
                    if (Object.Equals(oldVal, value)) {
                        return;
                    }
                    
                    // assert a veto-able 'Changing' event type
                    if (EventCommentChanging != null 
                        && ! ExecContext.CurrentContext.DisableEvents) {
                        EventCommentChanging(
                            this,
                            new ValueChangeEvent(
                                m_comment.Name, 
                                oldVal, 
                                value));
                    }

                    // Reached only if no Changing handler threw.
                    m_comment.v = value;

                    // assert an 'after' event type if there is an 'observer'
                    if (EventCommentChanged != null) {
                        ExecContext.CurrentContext.ProcessEvent(
                            EventCommentChanged,
                            this,
                            new ValueChangeEvent(
                                m_comment.Name,
                                oldVal,
                                value));
                    }
                }
            }

            #endregion Server side attribute Accessors

            #region Implement any needed methods in the Skeleton class

            /// <summary>
            /// Looks up a handler by fingerprint in this type's table. A Hashtable returns null for
            /// a missing key, so an unknown fingerprint yields null rather than an exception, while
            /// a null fingerprint throws ArgumentNullException.
            /// </summary>
            public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
                return (XRemoteMethod)ms_Methods[i_fingerprint];
            }

            /// <summary>
            /// The instance override reads the same static table, so a call on a derived instance
            /// finds these methods and the inherited ones unless the derived class overrides this
            /// again.
            /// </summary>
            public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
                return (XRemoteMethod)ms_Methods[i_fingerprint];
            }

            /// <summary>
            /// Hides the base table. The null initializer runs first and the static constructor
            /// then assigns the real table, which readonly allows only inside the static
            /// constructor.
            /// </summary>
            protected static new readonly Hashtable ms_Methods = null;

            /// <summary>
            /// Clones the base table so inherited fingerprints stay callable, and so adding entries
            /// here leaves the base class's table unchanged. Hashtable.Clone is shallow, so the
            /// XRemoteMethod objects themselves are shared with the base. Hashtable.Add throws on a
            /// duplicate key, so if the base table already held any of these five fingerprints,
            /// type initialization fails.
            /// </summary>
            static StackElementPluginSkeleton() {
                ms_Methods = (Hashtable)DataDrivenFormBaseSkeleton.ms_Methods.Clone();
                // A fingerprint is the method name followed by one direction_type part per
                // argument, joined with slashes. Echo has a string in and a string out, hence
                // "Echo/in_string/out_string". A client must send the same text to reach
                // Xml_Echo_1.
                ms_Methods.Add("Echo/in_string/out_string", 
                    new XRemoteMethod(
                        "Echo/in_string/out_string", 
                        XRemoteMethod.eMethodType.kDefault,
                        new XRemoteMethod.XRemoteMethodHandler(Xml_Echo_1)));
                // This call has no input argument, so the fingerprint holds only the out part,
                // with the qualified UDT name "StackElementPlugin.PluginInfo".
                ms_Methods.Add("DirectoryInfo/out_StackElementPlugin.PluginInfo", 
                    new XRemoteMethod(
                        "DirectoryInfo/out_StackElementPlugin.PluginInfo", 
                        XRemoteMethod.eMethodType.kDefault,
                        new XRemoteMethod.XRemoteMethodHandler(Xml_DirectoryInfo_2)));
                ms_Methods.Add("InsertPluginParent/in_string/out_StackElementPlugin", 
                    new XRemoteMethod(
                        "InsertPluginParent/in_string/out_StackElementPlugin", 
                        XRemoteMethod.eMethodType.kDefault,
                        new XRemoteMethod.XRemoteMethodHandler(Xml_InsertPluginParent_3)));
                ms_Methods.Add("InsertBeforeCandidates/out_StackElementPlugin.PluginInfoList", 
                    new XRemoteMethod(
                        "InsertBeforeCandidates/out_StackElementPlugin.PluginInfoList", 
                        XRemoteMethod.eMethodType.kDefault,
                        new XRemoteMethod.XRemoteMethodHandler(Xml_InsertBeforeCandidates_4)));
                // This call has one int32 input and no output, so the fingerprint has no out_ part
                // and its handler sends a reply with no return value.
                ms_Methods.Add("RemovePluginChild/in_int32", 
                    new XRemoteMethod(
                        "RemovePluginChild/in_int32", 
                        XRemoteMethod.eMethodType.kDefault,
                        new XRemoteMethod.XRemoteMethodHandler(Xml_RemovePluginChild_5)));
            }
            #region Event Methods
            /// <summary>
            /// All four events start as null. The setters test for null before raising them, so a
            /// property with no subscriber raises nothing.
            /// </summary>
            public event ValueChangeHandler EventInternalStackElementIdChanging = null;
            public event ValueChangeHandler EventInternalStackElementIdChanged = null;
            public event ValueChangeHandler EventCommentChanging = null;
            public event ValueChangeHandler EventCommentChanged = null;
            #endregion

            #region Xml methods
            
      
        
            /// <summary>
            /// Holds a Lock on the target object for the whole call, and the using block releases
            /// it even if the implementation throws. The handler reads argument 0 as a string,
            /// releases the arguments, calls Echo_impl, then adds the single return value and sends
            /// the reply. If Echo_impl throws, no response is begun here.
            /// </summary>
            private static void Xml_Echo_1(ServerObjectBase i_object, XmlRequestContext i_context) {
                using (new Lock(i_object)) {
                    string value;
                    value = (string)i_context.GetArg(typeof(string), 0);
                    // Every argument is read before ReleaseArgs, and the implementation is only
                    // called after the release.
                    i_context.ReleaseArgs();
                    string rval;

                    ((StackElementPluginSkeleton)i_object).Echo_impl(value, out rval);

                    i_context.BeginResponse();
                    i_context.AddRetval(rval);
                    i_context.EndAndSendResponse();
                    return;
                }
            }
            /// <summary>
            /// A derived class supplies the reply text for the diagnostic Echo call. The value it
            /// assigns is sent back unchanged as the only return value.
            /// </summary>
            abstract protected void Echo_impl(string i_value, out string o_rval);

            
      
        
            /// <summary>
            /// The call takes no arguments, so ReleaseArgs comes straight after taking the lock.
            /// Whatever PluginInfo the implementation assigns, null included, is passed to
            /// AddRetval as the reply.
            /// </summary>
            private static void Xml_DirectoryInfo_2(ServerObjectBase i_object, XmlRequestContext i_context) {
                using (new Lock(i_object)) {
                    i_context.ReleaseArgs();
                    PluginInfo rval;

                    ((StackElementPluginSkeleton)i_object).DirectoryInfo_impl(out rval);

                    i_context.BeginResponse();
                    i_context.AddRetval(rval);
                    i_context.EndAndSendResponse();
                    return;
                }
            }
            /// <summary>
            /// The implementation must fill in a PluginInfo describing this plugin. Its list
            /// members start empty on a new instance, so an implementation only fills the members
            /// it needs.
            /// </summary>
            abstract protected void DirectoryInfo_impl(out PluginInfo o_rval);

            
      
        
            /// <summary>
            /// Argument 0 is the type name of the plugin to create. The new plugin object produced
            /// by the implementation is returned to the caller as the single return value.
            /// </summary>
            private static void Xml_InsertPluginParent_3(ServerObjectBase i_object, XmlRequestContext i_context) {
                using (new Lock(i_object)) {
                    string pluginType;
                    pluginType = (string)i_context.GetArg(typeof(string), 0);
                    i_context.ReleaseArgs();
                    StackElementPlugin newPlugin;

                    ((StackElementPluginSkeleton)i_object).InsertPluginParent_impl(pluginType, out newPlugin);

                    i_context.BeginResponse();
                    i_context.AddRetval(newPlugin);
                    i_context.EndAndSendResponse();
                    return;
                }
            }
            /// <summary>
            /// The implementation creates the parent plugin and reports it through o_newPlugin. Any
            /// checks on the type name or on stacking are made by the implementation, not by the
            /// handler.
            /// </summary>
            abstract protected void InsertPluginParent_impl(string i_pluginType, out StackElementPlugin o_newPlugin);

            
      
        
            /// <summary>
            /// No input arguments are read. The PluginInfoList assigned by the implementation is
            /// sent as the only return value.
            /// </summary>
            private static void Xml_InsertBeforeCandidates_4(ServerObjectBase i_object, XmlRequestContext i_context) {
                using (new Lock(i_object)) {
                    i_context.ReleaseArgs();
                    PluginInfoList candidates;

                    ((StackElementPluginSkeleton)i_object).InsertBeforeCandidates_impl(out candidates);

                    i_context.BeginResponse();
                    i_context.AddRetval(candidates);
                    i_context.EndAndSendResponse();
                    return;
                }
            }
            /// <summary>
            /// The implementation builds the list of plugins that could be inserted above this one.
            /// An empty PluginInfoList is still a valid reply.
            /// </summary>
            abstract protected void InsertBeforeCandidates_impl(out PluginInfoList o_candidates);

            
      
        
            /// <summary>
            /// The (int) cast unboxes the object GetArg returns, so it throws InvalidCastException
            /// unless that object is a boxed Int32. The reply is sent with no return value, which
            /// matches the fingerprint having no out part.
            /// </summary>
            private static void Xml_RemovePluginChild_5(ServerObjectBase i_object, XmlRequestContext i_context) {
                using (new Lock(i_object)) {
                    int index;
                    index = (int)i_context.GetArg(typeof(int), 0);
                    i_context.ReleaseArgs();

                    ((StackElementPluginSkeleton)i_object).RemovePluginChild_impl(index);

                    i_context.BeginResponse();
                    i_context.EndAndSendResponse();
                    return;
                }
            }
            /// <summary>
            /// The implementation removes the child at i_index and re-attaches that child's
            /// descendants as the schema describes. The skeleton only sends back an empty reply.
            /// </summary>
            abstract protected void RemovePluginChild_impl(int i_index);

            /// <summary>
            /// Adds no matching of its own and defers entirely to the base class, so the four
            /// events declared here are matched only by whatever rules the base applies.
            /// </summary>
            public override bool EventMatcher(XmlRequestContext i_context) {
                return base.EventMatcher(i_context);
            }
            /// <summary>
            /// Builds a new ClassInfo on every read, chained to the base class's ClassInfo. It
            /// registers the three structs at version 1 with false and the StackElementPlugin node
            /// at version 1 with true. The list types are not registered. The version numbers match
            /// the version="1" attributes in kMetaSchema.
            /// </summary>
            public static new PackageManager.ClassInfo _classInfo {
                get {
                    ArrayList udtList = new ArrayList();
                    udtList.Add(new PackageManager.UserDefinedTypeVersion("StackElementPlugin.CardPluginInfo", 1, false));
                    udtList.Add(new PackageManager.UserDefinedTypeVersion("StackElementPlugin.SupportedCardInfo", 1, false));
                    udtList.Add(new PackageManager.UserDefinedTypeVersion("StackElementPlugin.PluginInfo", 1, false));
                    udtList.Add(new PackageManager.UserDefinedTypeVersion("StackElementPlugin", 1, true));
                    return new PackageManager.ClassInfo(DataDrivenFormBaseSkeleton._classInfo, typeof(StackElementPlugin), "StackElementPlugin", 1, true, udtList, "");
                }
            }    
            #endregion
            #endregion

        }



    }
