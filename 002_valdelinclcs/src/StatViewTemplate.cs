using System;
using System.Collections.Generic;

namespace valdelin.clcs 
{
  /// <summary>
  /// API to the TestServer DataStore for ViewTemplates
  /// </summary>
  public class StatViewTemplate : ServiceExtension
  {
    /// <summary>
    /// This contains the metaschema definition for StatViewTemplate.  This is used when registering the
    /// class schema with the object graph types, when instantiating a local object graph of this type
    /// rather than a remote server, this data must be available.
    /// </summary>
    public new const string _Metaschema =
                "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" +
                "<Node nodeType=\"StatViewTemplate\" baseType=\"ServiceExtension\">\n" +
                "  <help>API to the TestServer DataStore for ViewTemplates</help>\n" +
                "  <Struct name=\"TemplateInfo\" version=\"1\">\n" +
                "    <help>Structure to describe a template in the TestServer DataStore</help>\n" +
                "    <Member name=\"name\" type=\"string\" default=\"\" version=\"1\">\n" +
                "      <help>The name of a template</help>\n" +
                "    </Member>\n" +
                "    <Member name=\"statSourceTypes\" type=\"string\" default=\"\" version=\"1\">\n" +
                "      <help>The stat source types included in a template</help>\n" +
                "    </Member>\n" +
                "    <Member name=\"userDefined\" type=\"bool\" version=\"1\">\n" +
                "      <help>A template can be user defined or system defined.  System defined is not editable by a user</help>\n" +
                "    </Member>\n" +
                "    <Member name=\"enabled\" type=\"bool\" version=\"1\">\n" +
                "      <help>Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes</help>\n" +
                "    </Member>\n" +
                "  </Struct>\n" +
                "  <List name=\"TemplateInfoList\" type=\"StatViewTemplate.TemplateInfo\" />\n" +
                "  <Method2 name=\"Create\">\n" +
                "    <help>Creates a new stat view without adding it to the DataStore</help>\n" +
                "    <Argument name=\"statView\" direction=\"out\" type=\"StatView\">\n" +
                "      <help>Stat view returned</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"Add\">\n" +
                "    <help>Adds a new stat view to the DataStore</help>\n" +
                "    <Argument name=\"templateInfo\" direction=\"inout\" type=\"StatViewTemplate.TemplateInfo\">\n" +
                "      <help>Properties of the new template</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"xml\" direction=\"in\" type=\"string\">\n" +
                "      <help>Properties of the stat view for the new template</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"Delete\">\n" +
                "    <help>Deletes a template from the DataStore</help>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of the template to delete</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"Exists\">\n" +
                "    <help>Checks if a template already exists in the DataStore</help>\n" +
                "    <Argument name=\"exists\" direction=\"out\" type=\"bool\">\n" +
                "      <help>The return value</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of the template to check for</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"GetList\">\n" +
                "    <help>Get a list of all of the templates in the DataStore for a client application</help>\n" +
                "    <Argument name=\"list\" direction=\"out\" type=\"StatViewTemplate.TemplateInfoList\">\n" +
                "      <help>The list returned</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"GetViewXml\">\n" +
                "    <help>Get the stat view xml of a template in the DataStore</help>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of the template</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"xml\" direction=\"out\" type=\"string\">\n" +
                "      <help>The xml returned</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"Rename\">\n" +
                "    <help>Rename a template in the DataStore</help>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of the template to rename</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"newName\" direction=\"in\" type=\"string\">\n" +
                "      <help>The new name for the template</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"Enable\">\n" +
                "    <help>Enable or disable a template in the DataStore.  Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes</help>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of a template to enable or disable</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"enable\" direction=\"in\" type=\"bool\">\n" +
                "      <help>Enable or disable a template</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "  <Method2 name=\"SaveAs\">\n" +
                "    <help>Save a template in the DataStore with a new name</help>\n" +
                "    <Argument name=\"name\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of a template to save</help>\n" +
                "    </Argument>\n" +
                "    <Argument name=\"newName\" direction=\"in\" type=\"string\">\n" +
                "      <help>The name of the new template</help>\n" +
                "    </Argument>\n" +
                "  </Method2>\n" +
                "</Node>\n";

        /// <summary>
        /// Returns the metaschema definition for this object type
        /// </summary>
        public override string _Schema
        {
            // The returned text must match the server's definition of StatViewTemplate, because
            // the infrastructure uses it to register the type when a local object graph is built
            // instead of a remote one.
            get { return _Metaschema; }
        }

        /// <summary>
        /// Infrastructure flag for this class. It starts false here and is not read by any code in
        /// this class.
        /// </summary>
        internal static bool ms_serverInstantiate = false;
        /// <summary>
        /// The class version reported to the infrastructure. It is kept separate from the version
        /// attributes inside the metaschema text.
        /// </summary>
        internal static int ms_serverClassVersion = 1;

        #region Static factory methods for creating C# local objects
        // These static methods follow the Hungarian pattern of using an underscore to indicate a "private" method
        // that is part of the internal object graph infrastructure.  The arguments pased are used by the infrastructure
        // to determine the runtime class to instantiate when resisnsside typed object references or properties.
        // Do not use or call these methods directly.  Use the "new StatViewTemplate" methods on the ITransaction
        // interface to create new StatViewTemplate objects.
        public static StatViewTemplate _Create( ITransactionContext i_context )
        {
            // The context decides which runtime object it returns. The cast only succeeds if the
            // context creates a StatViewTemplate for this type.
            return (StatViewTemplate)i_context.CreateNewObject( typeof(StatViewTemplate) );
        }
        public static StatViewTemplate _Create(ITransactionContext i_context, long i_objectId)
        {
            // Returns the object already tracked under i_objectId if there is one, so repeated
            // calls with the same id should yield the same proxy.
            return (StatViewTemplate)i_context.CreateOrGetObject( typeof(StatViewTemplate), i_objectId );
        }
        #endregion Static factory methods for creating C# local objects

        #region Constructors and destructors
        /// <summary>
        /// Do not use this constructor directly.  Use "new StatViewTemplate" from 
        /// code running in a transaction.  This constructor is only used from generated
        /// code
        /// </summary>
        protected StatViewTemplate(ITransactionContext i_context, long i_objectId)
            : base( i_context, i_objectId ) 
        { 
            // Called after the base constructor, so the base object is fully set up before any
            // members of this class are initialised.
            init();
        }
        #endregion Constructors and destructors    

        #region Property accessors

       
        #endregion Property accessors

        
        #region Infrastructure requirements
        /// <summary>
        /// Left empty because StatViewTemplate declares no properties. Compare StatWatch.init,
        /// which builds one property object per schema property.
        /// </summary>
        private void init()
        {
        }
        #endregion Infrastructure requirements

        #region UDT definitions, and overloaded type specific list classes

        /// <summary>
        /// Structure to describe a template in the TestServer DataStore
        /// </summary>
        public class TemplateInfo : UdtStruct
        {
            /// <summary>
            /// The parameterless constructor lets the infrastructure create an instance before it
            /// fills the members from a server reply.
            /// </summary>
            public TemplateInfo() { }
            internal static int ms_serverClassVersion = 1;

            /// <summary>
            /// Must stay equal to the version="1" attribute on the TemplateInfo struct in the
            /// metaschema.
            /// </summary>
            public const int kVersion = 1;

            /// <summary>
            /// The name of a template
            /// </summary>
            public string name
            {
              get { return m_name; }
              set { m_name = value; }
            }
            /// <summary>
            /// Starts as an empty string rather than null, matching default="" in the metaschema,
            /// so a new struct always serialises a string.
            /// </summary>
            private string m_name = string.Empty;
            /// <summary>
            /// The stat source types included in a template
            /// </summary>
            public string statSourceTypes
            {
              get { return m_statSourceTypes; }
              set { m_statSourceTypes = value; }
            }
            /// <summary>
            /// Starts as an empty string to match default="" in the metaschema.
            /// </summary>
            private string m_statSourceTypes = string.Empty;
            /// <summary>
            /// A template can be user defined or system defined.  System defined is not editable by a user
            /// </summary>
            public bool userDefined
            {
              get { return m_userDefined; }
              set { m_userDefined = value; }
            }
            /// <summary>
            /// The metaschema gives no default here; false is the C# default and the value sent if
            /// the caller never sets it.
            /// </summary>
            private bool m_userDefined = false;
            /// <summary>
            /// Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes
            /// </summary>
            public bool enabled
            {
              get { return m_enabled; }
              set { m_enabled = value; }
            }
            /// <summary>
            /// A new TemplateInfo is disabled unless the caller sets this to true before Add.
            /// </summary>
            private bool m_enabled = false;
        }
        /// <summary>
        /// Structure to describe a template in the TestServer DataStore
        /// </summary>
        public class TemplateInfoList : UdtList
        {
          public TemplateInfoList() { }
          public TemplateInfo this[int i_index]
          {
            // The cast throws InvalidCastException if something other than a TemplateInfo was
            // stored through the untyped base list.
            get { return (TemplateInfo)InnerList[i_index]; }
            set { InnerList[i_index] = value; }
          }

          #region Overloaded list methods
          public int Add(TemplateInfo i_value)
          {
            // Returns the index at which the item was stored, so the first Add on an empty list
            // returns 0.
            return InnerList.Add(i_value);
          }
          public void Insert(int i_index, TemplateInfo i_value)
          {
            InnerList.Insert(i_index, i_value);
          }
          public TemplateInfo Get(int i_index)
          {
            return (TemplateInfo)InnerList[i_index];
          }
          public TemplateInfo[] ToArray()
          {
            // Creates a new array of the exact element type. An empty list gives a zero-length
            // array, not null.
            return (TemplateInfo[])InnerList.ToArray(typeof(TemplateInfo));
          }
          public void CopyTo(TemplateInfo[] i_array)
          {
            // The target array must be at least Count long, or the underlying list throws.
            InnerList.CopyTo(i_array);
          }
          public void CopyTo(TemplateInfo[] i_array, int i_start)
          {
            InnerList.CopyTo(i_array, i_start);
          }
          public void CopyTo(int i_from, TemplateInfo[] i_array, int i_start, int i_count)
          {
            // Copies i_count items starting at i_from. For example, i_from 2 and i_count 3 copies
            // items 2, 3 and 4 into i_array from i_start.
            InnerList.CopyTo(i_from, i_array, i_start, i_count);
          }
          public void AddRange(TemplateInfo[] i_array)
          {
            InnerList.AddRange(i_array);
          }
          public void InsertRange(int i_index, TemplateInfo[] i_array)
          {
            InnerList.InsertRange(i_index, i_array);
          }
          public override System.Type ElementType
          {
            get
            {
              // Lets the infrastructure build TemplateInfo items when it fills the list from a
              // reply.
              return typeof(TemplateInfo);
            }
          }
          #endregion Overloaded list methods
        }
        #endregion UDT definitions, and overloaded type specific list classes

        #region Event accessors
        #endregion Event accessors

        #region Method definitions  Asynchronous commands
        
        /// <summary>
        /// Creates a new stat view without adding it to the DataStore
        /// </summary>
        /// <param name="o_statView">Stat view returned</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Create(StatView o_statView, ArgumentsCallback i_callBack)
        {
          // Every command follows the same order: create the request, set the callback, begin,
          // name the method, add the arguments in schema order, then end and queue. Arguments
          // added in a different order would not match the server's method signature.
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Create");
          // For an out argument the value passed is only a placeholder. The result comes back
          // through the callback at index 0.
          request.AddArg(o_statView, typeof(StatView), eArgumentDirection.kOut);
          request.EndRequest();
          // A null callback makes the request one-way, so no reply is waited for and no result is
          // delivered.
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Creates a new stat view without adding it to the DataStore
        /// </summary>
        /// <param name="o_statView">Stat view returned</param>
        public void Create(ref StatView o_statView)
        {
          // The blocking version routes the reply through a GenericCallback and waits on the
          // calling thread until it arrives.
          GenericCallback sync = new GenericCallback();
          Create( o_statView, sync.Callback );
          sync.WaitOne();
          // Index 0 holds the first out or inout argument in the reply. This cast fails if the
          // reply carries no StatView.
          o_statView = (StatView)sync[0];
        }
        
        /// <summary>
        /// Creates a new stat view without adding it to the DataStore
        /// </summary>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        /// <param name="o_statView">Stat view returned</param>
        public void Create( out GenericCallback o_sync, StatView o_statView )
        {
          o_sync = new GenericCallback();
          // Returns straight after queuing. The caller collects the result later with the
          // GenericCallback overload.
          Create( o_statView, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Create call to complete and returns the results, if any
        /// </summary>
        /// <param name="o_statView">Stat view returned</param>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Create</param>
        public void Create( GenericCallback i_sync, ref StatView o_statView )
        {
            i_sync.WaitOne();
            // Waits for the reply queued by the matching asynchronous Create, then reads the out
            // value at index 0.
            o_statView = (StatView)i_sync[0];
        }

        
        /// <summary>
        /// Adds a new stat view to the DataStore
        /// </summary>
        /// <param name="io_templateInfo">Properties of the new template</param>
        /// <param name="i_xml">Properties of the stat view for the new template</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Add(TemplateInfo io_templateInfo, string i_xml, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Add");
          // Sent as in-out: the server may change the template info, and the changed copy comes
          // back at index 0 of the reply.
          request.AddArg(io_templateInfo, typeof(TemplateInfo), eArgumentDirection.kInOut);
          // The xml is sent as given. This code does no validation of it.
          request.AddStringArg(i_xml, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Adds a new stat view to the DataStore
        /// </summary>
        /// <param name="io_templateInfo">Properties of the new template</param>
        /// <param name="i_xml">Properties of the stat view for the new template</param>
        public void Add(ref TemplateInfo io_templateInfo, string i_xml)
        {
          GenericCallback sync = new GenericCallback();
          Add( io_templateInfo, i_xml, sync.Callback );
          sync.WaitOne();
          // Replaces the caller's reference with the server's copy, so the caller sees any fields
          // the server changed.
          io_templateInfo = (TemplateInfo)sync[0];
        }
        
        /// <summary>
        /// Adds a new stat view to the DataStore
        /// </summary>
        /// <param name="io_templateInfo">Properties of the new template</param>
        /// <param name="i_xml">Properties of the stat view for the new template</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void Add( out GenericCallback o_sync, TemplateInfo io_templateInfo, string i_xml )
        {
          o_sync = new GenericCallback();
          Add( io_templateInfo, i_xml, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Add call to complete and returns the results, if any
        /// </summary>
        /// <param name="io_templateInfo">Properties of the new template</param>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Add</param>
        public void Add( GenericCallback i_sync, ref TemplateInfo io_templateInfo )
        {
            i_sync.WaitOne();
            // Waits for the reply, then replaces the caller's TemplateInfo with the server's copy.
            io_templateInfo = (TemplateInfo)i_sync[0];
        }

        
        /// <summary>
        /// Deletes a template from the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to delete</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Delete(string i_name, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Delete");
          // The template is selected by name, so the name is the key for Delete, Rename, Enable,
          // SaveAs and GetViewXml.
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Deletes a template from the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to delete</param>
        public void Delete(string i_name)
        {
          GenericCallback sync = new GenericCallback();
          Delete( i_name, sync.Callback );
          // Blocks until the server replies. Delete has no out arguments, so nothing is read back.
          sync.WaitOne();
        }
        
        /// <summary>
        /// Deletes a template from the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to delete</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void Delete( out GenericCallback o_sync, string i_name )
        {
          o_sync = new GenericCallback();
          Delete( i_name, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Delete call to complete and returns the results, if any
        /// </summary>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Delete</param>
        public void Delete( GenericCallback i_sync )
        {
            // Only waits for completion. There is no result to copy.
            i_sync.WaitOne();
        }

        
        /// <summary>
        /// Checks if a template already exists in the DataStore
        /// </summary>
        /// <param name="o_exists">The return value</param>
        /// <param name="i_name">The name of the template to check for</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Exists(bool o_exists, string i_name, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Exists");
          // The bool is only a placeholder for an out argument, but it is added before the name to
          // match the schema's argument order.
          request.AddBoolArg(o_exists, eArgumentDirection.kOut);
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Checks if a template already exists in the DataStore
        /// </summary>
        /// <param name="o_exists">The return value</param>
        /// <param name="i_name">The name of the template to check for</param>
        public void Exists(ref bool o_exists, string i_name)
        {
          GenericCallback sync = new GenericCallback();
          Exists( o_exists, i_name, sync.Callback );
          sync.WaitOne();
          // Reads the server's answer at index 0, which is the only out argument.
          o_exists = (bool)sync[0];
        }
        
        /// <summary>
        /// Checks if a template already exists in the DataStore
        /// </summary>
        /// <param name="o_exists">The return value</param>
        /// <param name="i_name">The name of the template to check for</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void Exists( out GenericCallback o_sync, bool o_exists, string i_name )
        {
          o_sync = new GenericCallback();
          Exists( o_exists, i_name, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Exists call to complete and returns the results, if any
        /// </summary>
        /// <param name="o_exists">The return value</param>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Exists</param>
        public void Exists( GenericCallback i_sync, ref bool o_exists )
        {
            i_sync.WaitOne();
            o_exists = (bool)i_sync[0];
        }

        
        /// <summary>
        /// Get a list of all of the templates in the DataStore for a client application
        /// </summary>
        /// <param name="o_list">The list returned</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void GetList(TemplateInfoList o_list, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("GetList");
          // The list passed in is only a placeholder. The blocking version replaces the caller's
          // reference with the list from the reply.
          request.AddArg(o_list, typeof(TemplateInfoList), eArgumentDirection.kOut);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Get a list of all of the templates in the DataStore for a client application
        /// </summary>
        /// <param name="o_list">The list returned</param>
        public void GetList(ref TemplateInfoList o_list)
        {
          GenericCallback sync = new GenericCallback();
          GetList( o_list, sync.Callback );
          sync.WaitOne();
          // The caller receives the list object from the reply rather than the one it passed in.
          o_list = (TemplateInfoList)sync[0];
        }
        
        /// <summary>
        /// Get a list of all of the templates in the DataStore for a client application
        /// </summary>
        /// <param name="o_list">The list returned</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void GetList( out GenericCallback o_sync, TemplateInfoList o_list )
        {
          o_sync = new GenericCallback();
          GetList( o_list, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous GetList call to complete and returns the results, if any
        /// </summary>
        /// <param name="o_list">The list returned</param>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of GetList</param>
        public void GetList( GenericCallback i_sync, ref TemplateInfoList o_list )
        {
            i_sync.WaitOne();
            o_list = (TemplateInfoList)i_sync[0];
        }

        
        /// <summary>
        /// Get the stat view xml of a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template</param>
        /// <param name="o_xml">The xml returned</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void GetViewXml(string i_name, string o_xml, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("GetViewXml");
          // The name comes before the xml here, unlike Exists, because the schema lists name first
          // for this method.
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          request.AddStringArg(o_xml, eArgumentDirection.kOut);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Get the stat view xml of a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template</param>
        /// <param name="o_xml">The xml returned</param>
        public void GetViewXml(string i_name, ref string o_xml)
        {
          GenericCallback sync = new GenericCallback();
          GetViewXml( i_name, o_xml, sync.Callback );
          sync.WaitOne();
          // The xml is the only out argument, so it is at index 0 even though it is the second
          // argument sent.
          o_xml = (string)sync[0];
        }
        
        /// <summary>
        /// Get the stat view xml of a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template</param>
        /// <param name="o_xml">The xml returned</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void GetViewXml( out GenericCallback o_sync, string i_name, string o_xml )
        {
          o_sync = new GenericCallback();
          GetViewXml( i_name, o_xml, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous GetViewXml call to complete and returns the results, if any
        /// </summary>
        /// <param name="o_xml">The xml returned</param>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of GetViewXml</param>
        public void GetViewXml( GenericCallback i_sync, ref string o_xml )
        {
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }

        
        /// <summary>
        /// Rename a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to rename</param>
        /// <param name="i_newName">The new name for the template</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Rename(string i_name, string i_newName, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Rename");
          // The current name goes first and the new name second, as in the schema. Swapping them
          // would target the wrong template.
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          request.AddStringArg(i_newName, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Rename a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to rename</param>
        /// <param name="i_newName">The new name for the template</param>
        public void Rename(string i_name, string i_newName)
        {
          GenericCallback sync = new GenericCallback();
          Rename( i_name, i_newName, sync.Callback );
          sync.WaitOne();
        }
        
        /// <summary>
        /// Rename a template in the DataStore
        /// </summary>
        /// <param name="i_name">The name of the template to rename</param>
        /// <param name="i_newName">The new name for the template</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void Rename( out GenericCallback o_sync, string i_name, string i_newName )
        {
          o_sync = new GenericCallback();
          Rename( i_name, i_newName, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Rename call to complete and returns the results, if any
        /// </summary>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Rename</param>
        public void Rename( GenericCallback i_sync )
        {
            i_sync.WaitOne();
        }

        
        /// <summary>
        /// Enable or disable a template in the DataStore.  Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes
        /// </summary>
        /// <param name="i_name">The name of a template to enable or disable</param>
        /// <param name="i_enable">Enable or disable a template</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void Enable(string i_name, bool i_enable, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("Enable");
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          // Sends true to enable and false to disable. An enabled template is added to the stat
          // view list when commitCatalog runs for matching source types.
          request.AddBoolArg(i_enable, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Enable or disable a template in the DataStore.  Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes
        /// </summary>
        /// <param name="i_name">The name of a template to enable or disable</param>
        /// <param name="i_enable">Enable or disable a template</param>
        public void Enable(string i_name, bool i_enable)
        {
          GenericCallback sync = new GenericCallback();
          Enable( i_name, i_enable, sync.Callback );
          // Blocks until the server confirms. Nothing is read back.
          sync.WaitOne();
        }
        
        /// <summary>
        /// Enable or disable a template in the DataStore.  Enabled templates will be added to the stat view list when commitCatalog is called for matching statSourceTypes
        /// </summary>
        /// <param name="i_name">The name of a template to enable or disable</param>
        /// <param name="i_enable">Enable or disable a template</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void Enable( out GenericCallback o_sync, string i_name, bool i_enable )
        {
          o_sync = new GenericCallback();
          Enable( i_name, i_enable, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous Enable call to complete and returns the results, if any
        /// </summary>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of Enable</param>
        public void Enable( GenericCallback i_sync )
        {
            i_sync.WaitOne();
        }

        
        /// <summary>
        /// Save a template in the DataStore with a new name
        /// </summary>
        /// <param name="i_name">The name of a template to save</param>
        /// <param name="i_newName">The name of the new template</param>
        /// <param name="i_callBack">A command response callback delegate to invoke upon completion of the command, or null for one way</param>
        public void SaveAs(string i_name, string i_newName, ArgumentsCallback i_callBack)
        {
          IXProtocolRequest request = _Context.CreateProtocolRequest( this );
          request.Callback = i_callBack;
          request.BeginRequest();
          request.AddMethod("SaveAs");
          // The source template is named first and the new copy second. The source is left under
          // its old name.
          request.AddStringArg(i_name, eArgumentDirection.kIn);
          request.AddStringArg(i_newName, eArgumentDirection.kIn);
          request.EndRequest();
          _Context.QueueRequest( request, i_callBack != null, false );
        }
        
        /// <summary>
        /// Save a template in the DataStore with a new name
        /// </summary>
        /// <param name="i_name">The name of a template to save</param>
        /// <param name="i_newName">The name of the new template</param>
        public void SaveAs(string i_name, string i_newName)
        {
          GenericCallback sync = new GenericCallback();
          SaveAs( i_name, i_newName, sync.Callback );
          // Blocks until the server confirms the copy. Nothing is read back.
          sync.WaitOne();
        }
        
        /// <summary>
        /// Save a template in the DataStore with a new name
        /// </summary>
        /// <param name="i_name">The name of a template to save</param>
        /// <param name="i_newName">The name of the new template</param>
        /// <param name="o_sync">A GenericCallback object which can be passed to ProtocolTransaction.WaitOnGenericCommand to wait for a response</param>
        public void SaveAs( out GenericCallback o_sync, string i_name, string i_newName )
        {
          o_sync = new GenericCallback();
          SaveAs( i_name, i_newName, o_sync.Callback );
        }

        /// <summary>
        /// Waits for an asynchronous SaveAs call to complete and returns the results, if any
        /// </summary>
        /// <param name="i_sync">An object returned by a prior call to an asynchronous version of SaveAs</param>
        public void SaveAs( GenericCallback i_sync )
        {
            i_sync.WaitOne();
        }

        #endregion Method definitions  Asynchronous commands
    }
}
