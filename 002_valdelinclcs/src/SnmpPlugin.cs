using System;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Net.Sockets;

namespace valdelin.clcs
{
	/// <summary>
	/// Stat source which collects data via SNMP
	/// </summary>
	[Serializable]
	public class SnmpPlugin : GenericStatSource
	{
		/// <summary>
		/// This name must equal the &lt;name&gt; of the PropertyNodeList in _Metaschema. It is also
		/// the name given to the list built in init().
		/// </summary>
		public const string k_snmpStatSources = "snmpStatSources";

		/// <summary>
		/// This schema declares every remote method and its arguments in order, along with the list
		/// and struct types. Each Method2 entry must stay in step with the AddMethod name and
		/// argument order of the matching request builder below.
		/// </summary>
		public const string _Metaschema =
			"<?xml version=\"1.0\" encoding=\"utf-16\"?>" +
			"\n<Node nodeType=\"SnmpPlugin\" baseType=\"GenericStatSource\">" +
			"\n  <help>SNMP Stat Source TestServer plug in</help>" +
			"\n  <PropertyNodeList nodeType=\"SnmpStatSource\">" +
			"\n    <name>snmpStatSources</name>" +
			"\n    <displayName>SNMP Stat Sources</displayName>" +
			"\n    <description>Configured for stat data collection SNMP Stat Sources</description>" +
			"\n    <help>Configured for obtaining SNMP stat data collection of SnmpStatSources</help>" +
			"\n  </PropertyNodeList>" +
			"\n  <List name=\"MibVars\" type=\"string\" />" +
			"\n  <Struct name=\"SnmpTemplate\" version=\"1\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Member name=\"m_Name\" type=\"string\" version=\"1\" />" +
			"\n    <Member name=\"m_Description\" type=\"string\" version=\"1\" />" +
			"\n  </Struct>" +
			"\n  <List name=\"SnmpTemplates\" type=\"SnmpPlugin.SnmpTemplate\" />" +
			"\n  <Method2 name=\"MibGetChildren\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"sPath\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"childNodes\" direction=\"out\" type=\"SnmpPlugin.MibVars\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"MibGetType\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"sPath\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"type\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"MibGetDescription\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"sPath\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"description\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"MibResolveToName\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"sPath\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"name\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"MibResolveToOID\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"sPath\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"oid\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"MibAddNewMib\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"FileName\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"body\" direction=\"in\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"Init\">" +
			"\n    <help>Initializes the SNMP CAL plugin</help>" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"PopulateStatCatalog\">" +
			"\n    <help>Initializes the SNMP CAL plugin</help>" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"TmplGetTemplates\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"templates\" direction=\"out\" type=\"SnmpPlugin.SnmpTemplates\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"TmplRename\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"oldName\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"newName\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"description\" direction=\"in\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"TmplLoad\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"name\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"result\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"TmplSave\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"name\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"body\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"result\" direction=\"out\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"TmplRemove\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"name\" direction=\"in\" type=\"string\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"IsStarted\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"result\" direction=\"out\" type=\"bool\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"IsSourceInUse\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"name\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"result\" direction=\"out\" type=\"bool\" />" +
			"\n  </Method2>" +
			"\n  <Method2 name=\"IsStatInUse\">" +
			"\n    <help>" +
			"\n    </help>" +
			"\n    <Argument name=\"source\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"stat\" direction=\"in\" type=\"string\" />" +
			"\n    <Argument name=\"result\" direction=\"out\" type=\"bool\" />" +
			"\n  </Method2>" +
			"\n</Node>" +
			"\n";

		/// <summary>
		/// Instantiate a new or retrieve an existing SnmpPlugin.
		/// </summary>
		/// <param name="i_context">transaction to create object in</param>
		/// <returns>new or existing object</returns>
		public static new SnmpPlugin _Create(ITransactionContext i_context)
		{
			// The cast relies on the context creating an object of exactly the type requested.
			return (SnmpPlugin)i_context.CreateNewObject(typeof(SnmpPlugin));
		}

		/// <summary>
		/// Instantiate a new or retrieve an existing SnmpPlugin.
		/// </summary>
		/// <param name="i_context">transaction to create object in</param>
		/// <param name="i_objectId">global identifier for this object</param>
		/// <returns>new or existing object of id</returns>
		public static new SnmpPlugin _Create(ITransactionContext i_context, long i_objectId)
		{
			// Depending on whether i_objectId already exists in the context, this either makes a
			// new object or returns the existing one.
			return (SnmpPlugin)i_context.CreateOrGetObject(typeof(SnmpPlugin), i_objectId);
		}

		internal SnmpStatSource_List m_snmpStatSources = null;

		/// <summary>
		/// Initializes a new instance of SnmpPlugin.  This constructor is protected since
		/// this class is transactional.  Clients should use the _Create methods
		/// to create or get an existing object.
		/// </summary>
		/// <param name="i_context">transaction that object is created in</param>
		/// <param name="i_objectId">global identifier for this object</param>
		protected SnmpPlugin(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
		{
			// The list must exist before any caller reads snmpStatSources, because the getter
			// returns the field without creating it.
			init();
		}	
		
		private void init()
		{
 			// The list is tied to this object as its container under the same property name the
 			// schema uses.
 			m_snmpStatSources = new SnmpStatSource_List(k_snmpStatSources, this);
		}

		/// <summary>
		/// Configured for stat data collection SNMP Stat Sources
		/// </summary>
		public SnmpStatSource_List snmpStatSources
		{
			get
			{
				// Prefetching runs before the field is returned, so the list reflects the object's
				// current state instead of whatever was last loaded.
				_Prefetch();
				return m_snmpStatSources; 
			}
		}

		/// <param name="i_sPath">(in) </param>
		/// <param name="o_childNodes">(out) </param>
		public void MibGetChildren(string i_sPath, MibVars o_childNodes, ArgumentsCallback i_callBack)
		{
			// Each call builds a fresh request bound to this object. BeginRequest and EndRequest
			// must bracket the AddMethod and argument calls, and only the finished request is
			// queued.
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				// This method name must match a Method2 name in _Metaschema exactly, because the
				// request carries it as a string.
				request.AddMethod("MibGetChildren");
				// Arguments are added in the same order as the Argument elements of MibGetChildren
				// in _Metaschema. Reordering them here without changing the schema would pair
				// values with the wrong arguments.
				request.AddStringArg(i_sPath, eArgumentDirection.kIn);
				// MibVars is not a string or bool, so it goes through the generic AddArg with its
				// type given explicitly. The type must match the List declared as "MibVars" in the
				// metaschema, or the reply cannot be decoded into it.
				request.AddArg(o_childNodes, typeof(SnmpPlugin.MibVars), eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibGetChildren
		/// </summary>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_childNodes">(out) </param>
		public void MibGetChildren(string i_sPath, ref MibVars o_childNodes)
		{
			GenericCallback sync = new GenericCallback();
			// The out argument is passed in only so its type is declared in the request. Its value
			// is not what the caller gets back; the value read from sync[0] after the wait is.
			MibGetChildren(i_sPath, o_childNodes, sync.Callback);
			sync.WaitOne();
			// The reply's first returned argument is read from slot 0 of the callback. The
			// passed-in o_childNodes only tells the request the argument's type and direction. The
			// caller's reference is replaced by the list that comes back.
			o_childNodes = (MibVars)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibGetChildren
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_childNodes">(out) </param>
		public void MibGetChildren(out GenericCallback o_sync, string i_sPath, MibVars o_childNodes)
		{
			// The split-phase pattern works like this: this overload starts the call and hands
			// back the wait handle. The overload that takes a GenericCallback then blocks and
			// reads the result. The two must be used as a pair with the same handle.
			o_sync = new GenericCallback();
			MibGetChildren(i_sPath, o_childNodes, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibGetChildren
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_childNodes">(out) </param>
		public void MibGetChildren(GenericCallback i_sync, ref MibVars o_childNodes)
		{
			// This blocks until the callback from the matching prepare overload fires. Passing a
			// handle that was never used to start a request would wait on a callback that is never
			// invoked.
			i_sync.WaitOne();
			// The cast assumes slot 0 holds a MibVars. It throws InvalidCastException if the
			// handle belongs to a different call's result.
			o_childNodes = (MibVars)i_sync[0];
		}

		/// <param name="i_sPath">(in) </param>
		/// <param name="o_type">(out) </param>
		public void MibGetType(string i_sPath, string o_type, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("MibGetType");
				request.AddStringArg(i_sPath, eArgumentDirection.kIn);
				// An out string is still passed through AddStringArg with kOut, so the current
				// value of o_type is serialized as a placeholder.
				request.AddStringArg(o_type, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibGetType
		/// </summary>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_type">(out) </param>
		public void MibGetType(string i_sPath, ref string o_type)
		{
			GenericCallback sync = new GenericCallback();
			MibGetType(i_sPath, o_type, sync.Callback);
			sync.WaitOne();
			// Slot 0 holds the one out argument, a string. The caller's o_type value was sent only
			// as a placeholder for the reply.
			o_type = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibGetType
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_type">(out) </param>
		public void MibGetType(out GenericCallback o_sync, string i_sPath, string o_type)
		{
			o_sync = new GenericCallback();
			MibGetType(i_sPath, o_type, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibGetType
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_type">(out) </param>
		public void MibGetType(GenericCallback i_sync, ref string o_type)
		{
			i_sync.WaitOne();
			o_type = (string)i_sync[0];
		}

		/// <param name="i_sPath">(in) </param>
		/// <param name="o_description">(out) </param>
		public void MibGetDescription(string i_sPath, string o_description, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("MibGetDescription");
				request.AddStringArg(i_sPath, eArgumentDirection.kIn);
				request.AddStringArg(o_description, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibGetDescription
		/// </summary>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_description">(out) </param>
		public void MibGetDescription(string i_sPath, ref string o_description)
		{
			GenericCallback sync = new GenericCallback();
			MibGetDescription(i_sPath, o_description, sync.Callback);
			sync.WaitOne();
			o_description = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibGetDescription
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_description">(out) </param>
		public void MibGetDescription(out GenericCallback o_sync, string i_sPath, string o_description)
		{
			o_sync = new GenericCallback();
			MibGetDescription(i_sPath, o_description, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibGetDescription
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_description">(out) </param>
		public void MibGetDescription(GenericCallback i_sync, ref string o_description)
		{
			i_sync.WaitOne();
			o_description = (string)i_sync[0];
		}

		/// <param name="i_sPath">(in) </param>
		/// <param name="o_name">(out) </param>
		public void MibResolveToName(string i_sPath, string o_name, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("MibResolveToName");
				request.AddStringArg(i_sPath, eArgumentDirection.kIn);
				request.AddStringArg(o_name, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibResolveToName
		/// </summary>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_name">(out) </param>
		public void MibResolveToName(string i_sPath, ref string o_name)
		{
			GenericCallback sync = new GenericCallback();
			MibResolveToName(i_sPath, o_name, sync.Callback);
			sync.WaitOne();
			o_name = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibResolveToName
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_name">(out) </param>
		public void MibResolveToName(out GenericCallback o_sync, string i_sPath, string o_name)
		{
			o_sync = new GenericCallback();
			MibResolveToName(i_sPath, o_name, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibResolveToName
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_name">(out) </param>
		public void MibResolveToName(GenericCallback i_sync, ref string o_name)
		{
			i_sync.WaitOne();
			o_name = (string)i_sync[0];
		}

		/// <param name="i_sPath">(in) </param>
		/// <param name="o_oid">(out) </param>
		public void MibResolveToOID(string i_sPath, string o_oid, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("MibResolveToOID");
				request.AddStringArg(i_sPath, eArgumentDirection.kIn);
				request.AddStringArg(o_oid, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibResolveToOID
		/// </summary>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_oid">(out) </param>
		public void MibResolveToOID(string i_sPath, ref string o_oid)
		{
			GenericCallback sync = new GenericCallback();
			MibResolveToOID(i_sPath, o_oid, sync.Callback);
			sync.WaitOne();
			o_oid = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibResolveToOID
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_sPath">(in) </param>
		/// <param name="o_oid">(out) </param>
		public void MibResolveToOID(out GenericCallback o_sync, string i_sPath, string o_oid)
		{
			o_sync = new GenericCallback();
			MibResolveToOID(i_sPath, o_oid, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibResolveToOID
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_oid">(out) </param>
		public void MibResolveToOID(GenericCallback i_sync, ref string o_oid)
		{
			i_sync.WaitOne();
			o_oid = (string)i_sync[0];
		}

		/// <param name="i_FileName">(in) </param>
		/// <param name="i_body">(in) </param>
		public void MibAddNewMib(string i_FileName, string i_body, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("MibAddNewMib");
				request.AddStringArg(i_FileName, eArgumentDirection.kIn);
				// Both arguments are inputs, so no result is read back. The synchronous overload
				// only waits for completion.
				request.AddStringArg(i_body, eArgumentDirection.kIn);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of MibAddNewMib
		/// </summary>
		/// <param name="i_FileName">(in) </param>
		/// <param name="i_body">(in) </param>
		public void MibAddNewMib(string i_FileName, string i_body)
		{
			GenericCallback sync = new GenericCallback();
			MibAddNewMib(i_FileName, i_body, sync.Callback);
			// There is nothing to read from the callback, because the request has no out
			// arguments. Waiting here only guarantees the server has finished before the call
			// returns.
			sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of MibAddNewMib
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_FileName">(in) </param>
		/// <param name="i_body">(in) </param>
		public void MibAddNewMib(out GenericCallback o_sync, string i_FileName, string i_body)
		{
			o_sync = new GenericCallback();
			MibAddNewMib(i_FileName, i_body, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of MibAddNewMib
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		public void MibAddNewMib(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Initializes the SNMP CAL plugin
		/// </summary>
		public void Init(ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				// This request carries no arguments, so the schema's Init entry lists none either.
				request.AddMethod("Init");
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of Init
		/// </summary>
		public void Init()
		{
			GenericCallback sync = new GenericCallback();
			Init(sync.Callback);
			sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of Init
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		public void Init(out GenericCallback o_sync)
		{
			o_sync = new GenericCallback();
			Init(o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of Init
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		public void Init(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Initializes the SNMP CAL plugin
		/// </summary>
		public void PopulateStatCatalog(ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				// This request carries no arguments, so completion is the only result the caller
				// gets.
				request.AddMethod("PopulateStatCatalog");
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of PopulateStatCatalog
		/// </summary>
		public void PopulateStatCatalog()
		{
			GenericCallback sync = new GenericCallback();
			PopulateStatCatalog(sync.Callback);
			sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of PopulateStatCatalog
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		public void PopulateStatCatalog(out GenericCallback o_sync)
		{
			o_sync = new GenericCallback();
			PopulateStatCatalog(o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of PopulateStatCatalog
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		public void PopulateStatCatalog(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		/// <param name="o_templates">(out) </param>
		public void TmplGetTemplates(SnmpTemplates o_templates, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("TmplGetTemplates");
				// SnmpTemplates, like MibVars, goes through AddArg with its type. The type must
				// agree with the "SnmpTemplates" List of "SnmpPlugin.SnmpTemplate" in the schema.
				request.AddArg(o_templates, typeof(SnmpPlugin.SnmpTemplates), eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of TmplGetTemplates
		/// </summary>
		/// <param name="o_templates">(out) </param>
		public void TmplGetTemplates(ref SnmpTemplates o_templates)
		{
			GenericCallback sync = new GenericCallback();
			TmplGetTemplates(o_templates, sync.Callback);
			sync.WaitOne();
			// The returned list replaces the caller's reference. It is a value decoded from the
			// reply, not the list that was passed in.
			o_templates = (SnmpPlugin.SnmpTemplates)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of TmplGetTemplates
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="o_templates">(out) </param>
		public void TmplGetTemplates(out GenericCallback o_sync, SnmpTemplates o_templates)
		{
			o_sync = new GenericCallback();
			TmplGetTemplates(o_templates, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of TmplGetTemplates
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_templates">(out) </param>
		public void TmplGetTemplates(GenericCallback i_sync, ref SnmpTemplates o_templates)
		{
			i_sync.WaitOne();
			o_templates = (SnmpPlugin.SnmpTemplates)i_sync[0];
		}

		/// <param name="i_oldName">(in) </param>
		/// <param name="i_newName">(in) </param>
		/// <param name="i_description">(in) </param>
		public void TmplRename(string i_oldName, string i_newName, string i_description, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("TmplRename");
				// The order is oldName, newName, description, matching the TmplRename arguments in
				// the schema. Swapping the first two would rename in the wrong direction.
				request.AddStringArg(i_oldName, eArgumentDirection.kIn);
				request.AddStringArg(i_newName, eArgumentDirection.kIn);
				request.AddStringArg(i_description, eArgumentDirection.kIn);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of TmplRename
		/// </summary>
		/// <param name="i_oldName">(in) </param>
		/// <param name="i_newName">(in) </param>
		/// <param name="i_description">(in) </param>
		public void TmplRename(string i_oldName, string i_newName, string i_description)
		{
			GenericCallback sync = new GenericCallback();
			TmplRename(i_oldName, i_newName, i_description, sync.Callback);
			sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of TmplRename
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_oldName">(in) </param>
		/// <param name="i_newName">(in) </param>
		/// <param name="i_description">(in) </param>
		public void TmplRename(out GenericCallback o_sync, string i_oldName, string i_newName, string i_description)
		{
			o_sync = new GenericCallback();
			TmplRename(i_oldName, i_newName, i_description, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of TmplRename
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		public void TmplRename(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplLoad(string i_name, string o_result, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("TmplLoad");
				request.AddStringArg(i_name, eArgumentDirection.kIn);
				request.AddStringArg(o_result, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of TmplLoad
		/// </summary>
		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplLoad(string i_name, ref string o_result)
		{
			GenericCallback sync = new GenericCallback();
			TmplLoad(i_name, o_result, sync.Callback);
			sync.WaitOne();
			o_result = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of TmplLoad
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplLoad(out GenericCallback o_sync, string i_name, string o_result)
		{
			o_sync = new GenericCallback();
			TmplLoad(i_name, o_result, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of TmplLoad
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void TmplLoad(GenericCallback i_sync, ref string o_result)
		{
			i_sync.WaitOne();
			o_result = (string)i_sync[0];
		}

		/// <param name="i_name">(in) </param>
		/// <param name="i_body">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplSave(string i_name, string i_body, string o_result, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("TmplSave");
				// The order is name, body, then the out result, matching the schema. Only the out
				// string comes back in slot 0.
				request.AddStringArg(i_name, eArgumentDirection.kIn);
				request.AddStringArg(i_body, eArgumentDirection.kIn);
				request.AddStringArg(o_result, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of TmplSave
		/// </summary>
		/// <param name="i_name">(in) </param>
		/// <param name="i_body">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplSave(string i_name, string i_body, ref string o_result)
		{
			GenericCallback sync = new GenericCallback();
			TmplSave(i_name, i_body, o_result, sync.Callback);
			sync.WaitOne();
			o_result = (string)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of TmplSave
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_name">(in) </param>
		/// <param name="i_body">(in) </param>
		/// <param name="o_result">(out) </param>
		public void TmplSave(out GenericCallback o_sync, string i_name, string i_body, string o_result)
		{
			o_sync = new GenericCallback();
			TmplSave(i_name, i_body, o_result, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of TmplSave
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void TmplSave(GenericCallback i_sync, ref string o_result)
		{
			i_sync.WaitOne();
			o_result = (string)i_sync[0];
		}

		/// <param name="i_name">(in) </param>
		public void TmplRemove(string i_name, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("TmplRemove");
				request.AddStringArg(i_name, eArgumentDirection.kIn);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of TmplRemove
		/// </summary>
		/// <param name="i_name">(in) </param>
		public void TmplRemove(string i_name)
		{
			GenericCallback sync = new GenericCallback();
			TmplRemove(i_name, sync.Callback);
			sync.WaitOne();
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of TmplRemove
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_name">(in) </param>
		public void TmplRemove(out GenericCallback o_sync, string i_name)
		{
			o_sync = new GenericCallback();
			TmplRemove(i_name, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of TmplRemove
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		public void TmplRemove(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		/// <param name="o_result">(out) </param>
		public void IsStarted(bool o_result, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("IsStarted");
				// An out bool is passed with its current value only as a placeholder. The real
				// answer is unboxed from slot 0.
				request.AddBoolArg(o_result, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of IsStarted
		/// </summary>
		/// <param name="o_result">(out) </param>
		public void IsStarted(ref bool o_result)
		{
			GenericCallback sync = new GenericCallback();
			IsStarted(o_result, sync.Callback);
			sync.WaitOne();
			// The unboxing cast throws if slot 0 holds null or a non-bool, so a reply missing its
			// result surfaces here as an exception.
			o_result = (bool)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of IsStarted
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void IsStarted(out GenericCallback o_sync, bool o_result)
		{
			o_sync = new GenericCallback();
			IsStarted(o_result, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of IsStarted
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void IsStarted(GenericCallback i_sync, ref bool o_result)
		{
			i_sync.WaitOne();
			o_result = (bool)i_sync[0];
		}

		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsSourceInUse(string i_name, bool o_result, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("IsSourceInUse");
				request.AddStringArg(i_name, eArgumentDirection.kIn);
				request.AddBoolArg(o_result, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of IsSourceInUse
		/// </summary>
		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsSourceInUse(string i_name, ref bool o_result)
		{
			GenericCallback sync = new GenericCallback();
			IsSourceInUse(i_name, o_result, sync.Callback);
			sync.WaitOne();
			o_result = (bool)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of IsSourceInUse
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_name">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsSourceInUse(out GenericCallback o_sync, string i_name, bool o_result)
		{
			o_sync = new GenericCallback();
			IsSourceInUse(i_name, o_result, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of IsSourceInUse
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void IsSourceInUse(GenericCallback i_sync, ref bool o_result)
		{
			i_sync.WaitOne();
			o_result = (bool)i_sync[0];
		}

		/// <param name="i_source">(in) </param>
		/// <param name="i_stat">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsStatInUse(string i_source, string i_stat, bool o_result, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
			request.Callback = i_callBack;

			request.BeginRequest();
				request.AddMethod("IsStatInUse");
				request.AddStringArg(i_source, eArgumentDirection.kIn);
				// Source comes before stat, as in the IsStatInUse schema entry. Both are plain
				// strings, so nothing catches a swap at compile time.
				request.AddStringArg(i_stat, eArgumentDirection.kIn);
				request.AddBoolArg(o_result, eArgumentDirection.kOut);
			request.EndRequest();

			// if there is no callback then perform a blocking call
			_Context.QueueRequest(request, (i_callBack != null), false);
		}

		/// <summary>
		/// 
		/// Synchronous version of IsStatInUse
		/// </summary>
		/// <param name="i_source">(in) </param>
		/// <param name="i_stat">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsStatInUse(string i_source, string i_stat, ref bool o_result)
		{
			GenericCallback sync = new GenericCallback();
			IsStatInUse(i_source, i_stat, o_result, sync.Callback);
			sync.WaitOne();
			// The result is unboxed from slot 0. It throws if the reply carries no bool.
			o_result = (bool)sync[0];
		}

		/// <summary>
		/// 
		/// Prepare for asynchronous version of IsStatInUse
		/// </summary>
		/// <param name="o_sync">wait handle</param>
		/// <param name="i_source">(in) </param>
		/// <param name="i_stat">(in) </param>
		/// <param name="o_result">(out) </param>
		public void IsStatInUse(out GenericCallback o_sync, string i_source, string i_stat, bool o_result)
		{
			o_sync = new GenericCallback();
			IsStatInUse(i_source, i_stat, o_result, o_sync.Callback);
		}

		/// <summary>
		/// 
		/// Wait for a prepared asnynchronous version of IsStatInUse
		/// </summary>
		/// <param name="i_sync">wait handle</param>
		/// <param name="o_result">(out) </param>
		public void IsStatInUse(GenericCallback i_sync, ref bool o_result)
		{
			i_sync.WaitOne();
			o_result = (bool)i_sync[0];
		}

		/// <summary>
		/// Overridden to return current metaschema
		/// </summary>
		public override string _Schema
		{
			// Every instance reports the same constant schema, so a change to _Metaschema affects
			// all SnmpPlugin objects.
			get { return _Metaschema; }
		}
		/// <summary>
		/// These statics are shared by all instances of the class.
		/// </summary>
		internal static bool ms_serverInstantiate = false;

		/// <summary>
		/// This value is set to 1, which equals the SnmpPlugin schema's single version level.
		/// </summary>
		internal static int ms_serverClassVersion = 1;

		/// <summary>
		/// Configured for stat data collection SNMP Stat Sources
		/// </summary>
		public class SnmpStatSource_List : PropertySubNodeList
		{
			/// <summary>
			/// Initializes a new instance of the SnmpStatSource_List class.
			/// </summary>
			/// <param name="i_name">name of the property</param>
			/// <param name="i_container">object containing this property</param>
			public SnmpStatSource_List(string i_name, ClientObjectBase i_container)
				: base(i_name, i_container, typeof(SnmpStatSource), false, false) { }
			
			/// <summary>
			/// Get or set specified element of the list as SnmpStatSource.
			/// </summary>
			public SnmpStatSource this[int i_index]
			{
				// This cast throws if the base list holds something other than a SnmpStatSource.
				get { return (SnmpStatSource)base[i_index]; }
				set { base[i_index] = value; }
			}
			
			/// <summary>
			/// Get a SnmpStatSource[] representation of the list.
			/// </summary>
			public new SnmpStatSource[] ToArray()
			{
				// Unlike ArrayList.ToArray(Type), this calls the base's own ToArray with the
				// element type. The cast holds only if the returned array is a SnmpStatSource[].
				return (SnmpStatSource[])base.ToArray(typeof(SnmpStatSource));
			}

			/// <summary>
			/// Insert a value into the list as SnmpStatSource.
			/// </summary>
			/// <param name="i_index">index to insert at</param>
			/// <param name="i_value">value to insert</param>
			public void Insert(int i_index, SnmpStatSource i_value)
			{
				base.Insert(i_index, i_value);
			}
			
			/// <summary>
			/// Add a value into the list as SnmpStatSource.
			/// </summary>
			/// <param name="i_value">value to add</param>
			/// <returns>index of added value</returns>
			public int Add(SnmpStatSource i_value)
			{
				// This converts the base Add result to an index.
				return base.Add(i_value);
			}
			
			/// <summary>
			/// Returns true if the value is in the list, false otherwise.
			/// </summary>
			/// <param name="i_value">SnmpStatSource to search for</param>
			/// <returns>true if the value is in the list</returns>
			public bool Contains(SnmpStatSource i_value)
			{
				return base.Contains(i_value);
			}

			/// <summary>
			/// Returns index if the value is in the list, -1 otherwise.
			/// </summary>
			/// <param name="i_value">SnmpStatSource to search for</param>
			/// <returns>index of the value or -1 if not found</returns>
			public int IndexOf(SnmpStatSource i_value)
			{
				return base.IndexOf(i_value);
			}
			
			/// <summary>
			/// Removes the supplied value from the list.
			/// </summary>
			/// <param name="i_value">SnmpStatSource to remove</param>
			public void Remove(SnmpStatSource i_value)
			{
				base.Remove(i_value);
			}
			
			/// <summary>
			/// Get the specified item from the list.
			/// </summary>
			/// <param name="i_index">index in list</param>
			/// <returns>specified item from list</returns>
			public SnmpStatSource Get(int i_index)
			{
				// This goes through the typed indexer, so it casts the same way and throws for an
				// index out of range.
				return this[i_index];
			}
		}

		/// <summary>
		/// This is a list of MIB variables.  This list can be filtered by keywords of the
		/// variable name or the name of the file it is contained in
		/// </summary>
		public class MibVars : UdtList
		{
			/// <summary>
			/// Initializes a new instance of the MibVars class.
			/// </summary>
			public MibVars() { }

			/// <summary>
			/// Get or set specified element of the list as string.
			/// </summary>
			public string this[int i_index]
			{
				// Elements are stored untyped in InnerList. Anything other than a string put there
				// through the base would fail this cast.
				get { return (string)base.InnerList[i_index]; }
				set { base.InnerList[i_index] = value; }
			}

			/// <summary>
			/// Add a value into the list as string.
			/// </summary>
			/// <param name="i_value">value to add</param>
			/// <returns>index of added value</returns>
			public int Add(string i_value)
			{
				return base.InnerList.Add(i_value);
			}
			
			/// <summary>
			/// Insert a value into the list as string.
			/// </summary>
			/// <param name="i_index">index to insert at</param>
			/// <param name="i_value">value to insert</param>
			public void Insert(int i_index, string i_value)
			{
				base.InnerList.Insert(i_index, i_value);
			}
			
			/// <summary>
			/// Get the specified item from the list.
			/// </summary>
			/// <param name="i_index">index in list</param>
			/// <returns>specified item from list</returns>
			public string Get(int i_index)
			{
				return (string)base.InnerList[i_index];
			}
			
			/// <summary>
			/// Get a string[] representation of the list.
			/// </summary>
			public string[] ToArray()
			{
				// ArrayList.ToArray(typeof(string)) throws InvalidCastException if any element is
				// not a string. An empty list gives an empty array.
				return (string[])base.InnerList.ToArray(typeof(string));
			}
		
			/// <summary>
			/// Copy this list to an array.
			/// </summary>
			/// <param name="i_array">array to copy into</param>
			public void CopyTo(string[] i_array)
			{
				base.InnerList.CopyTo(i_array);
			}
		
			/// <summary>
			/// Copy this list to an array with starting index
			/// </summary>
			/// <param name="i_array">array to copy into</param>
			/// <param name="i_start">index to copy to</param>
			public void CopyTo(string[] i_array, int i_start)
			{
				base.InnerList.CopyTo(i_array, i_start);
			}
		
			/// <summary>
			/// Copy this list to an array.
			/// </summary>
			/// <param name="i_from">index to copy from</param>
			/// <param name="i_array">array to copy into</param>
			/// <param name="i_start">index to copy to</param>
			/// <param name="i_count">count of elements to copy</param>
			public void CopyTo(int i_from, string[] i_array, int i_start, int i_count)
			{
				// This follows the ArrayList.CopyTo rules: it throws if i_from plus i_count runs
				// past the list, or if i_start plus i_count runs past the array.
				base.InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
		
			/// <summary>
			/// Add (using Array.AddRange) a string[] to this list.
			/// </summary>
			/// <param name="i_array">array to AddRange to this list</param>
			public void AddRange(string[] i_array)
			{
				// ArrayList.AddRange throws ArgumentNullException on a null array. Null elements
				// inside the array are added as they are.
				base.InnerList.AddRange(i_array);
			}
			
			/// <summary>
			/// Add (using Array.InsertRange) a string[] to this list.
			/// </summary>
			/// <param name="i_index">index to insert values at</param>
			/// <param name="i_array">array to insert into this list</param>
			public void InsertRange(int i_index, string[] i_array)
			{
				base.InnerList.InsertRange(i_index, i_array);
			}
			
			public override Type ElementType
			{
				// The element type is reported as string, matching the List "MibVars" of type
				// string in the schema.
				get { return typeof(string); }
			}
		}

		/// <summary>
		/// SNMP template to use for polling an SNMP entity
		/// </summary>
		public class SnmpTemplate : UdtStruct
		{
			/// <summary>
			/// This must match the version="1" on the SnmpTemplate struct in the schema.
			/// </summary>
			public const int kVersion = 1;
			
			/// <summary>
			/// The name that will be used when creating a SnmpStatSource.  The allowed
			/// characters are A-Z, a-z, 0-9, '.', '-', and ':' and the length is limited to 30 characters
			/// </summary>
			public string m_Name
			{
				get { return m_m_Name; }
				set 
				{
					// The setter stores any value with no check, so the character set and
					// 30-character limit in the summary are not enforced here.
					m_m_Name = value;
				}
			}
			/// <summary>
			/// The field starts as empty rather than null, so a template that is never assigned a
			/// name still has a non-null m_Name.
			/// </summary>
			private string m_m_Name = string.Empty;
			
			/// <summary>
			/// This is the user editable description of the SnmpTemplate.  The allowed
			/// characters are A-Z, a-z, 0-9, '.', '-', and ':' and the length is limited to 255 characters
			/// </summary>
			public string m_Description
			{
				get { return m_m_Description; }
				set 
				{
					// The setter stores any value with no check, so the 255-character limit in the
					// summary is not enforced here.
					m_m_Description = value;
				}
			}
			private string m_m_Description = string.Empty;
			internal static int ms_serverClassVersion = 1;
			
			/// <summary>
			/// Initializes a new instance of the SnmpTemplate class.
			/// </summary>
			public SnmpTemplate() { }
		}

		/// <summary>
		/// Any changes made to the content of the SNMP template files will be treated as a new
		/// source.  The old one will be remembered so the stat sources that are actively getting
		/// updated can be modified without changing their source schema.
		/// </summary>
		public class SnmpTemplates : UdtList
		{
			/// <summary>
			/// Initializes a new instance of the SnmpTemplates class.
			/// </summary>
			public SnmpTemplates() { }

			/// <summary>
			/// Get or set specified element of the list as SnmpPlugin.SnmpTemplate.
			/// </summary>
			public SnmpPlugin.SnmpTemplate this[int i_index]
			{
				get { return (SnmpPlugin.SnmpTemplate)base.InnerList[i_index]; }
				set { base.InnerList[i_index] = value; }
			}

			/// <summary>
			/// Add a value into the list as SnmpPlugin.SnmpTemplate.
			/// </summary>
			/// <param name="i_value">value to add</param>
			/// <returns>index of added value</returns>
			public int Add(SnmpPlugin.SnmpTemplate i_value)
			{
				return base.InnerList.Add(i_value);
			}
			
			/// <summary>
			/// Insert a value into the list as SnmpPlugin.SnmpTemplate.
			/// </summary>
			/// <param name="i_index">index to insert at</param>
			/// <param name="i_value">value to insert</param>
			public void Insert(int i_index, SnmpPlugin.SnmpTemplate i_value)
			{
				base.InnerList.Insert(i_index, i_value);
			}
			
			/// <summary>
			/// Get the specified item from the list.
			/// </summary>
			/// <param name="i_index">index in list</param>
			/// <returns>specified item from list</returns>
			public SnmpPlugin.SnmpTemplate Get(int i_index)
			{
				return (SnmpPlugin.SnmpTemplate)base.InnerList[i_index];
			}
			
			/// <summary>
			/// Get a SnmpTemplate[] representation of the list.
			/// </summary>
			public SnmpPlugin.SnmpTemplate[] ToArray()
			{
				// This throws InvalidCastException if InnerList holds any element that is not a
				// SnmpTemplate.
				return (SnmpTemplate[])base.InnerList.ToArray(typeof(SnmpTemplate));
			}
		
			/// <summary>
			/// Copy this list to an array.
			/// </summary>
			/// <param name="i_array">array to copy into</param>
			public void CopyTo(SnmpPlugin.SnmpTemplate[] i_array)
			{
				base.InnerList.CopyTo(i_array);
			}
		
			/// <summary>
			/// Copy this list to an array with starting index
			/// </summary>
			/// <param name="i_array">array to copy into</param>
			/// <param name="i_start">index to copy to</param>
			public void CopyTo(SnmpPlugin.SnmpTemplate[] i_array, int i_start)
			{
				base.InnerList.CopyTo(i_array, i_start);
			}
		
			/// <summary>
			/// Copy this list to an array.
			/// </summary>
			/// <param name="i_from">index to copy from</param>
			/// <param name="i_array">array to copy into</param>
			/// <param name="i_start">index to copy to</param>
			/// <param name="i_count">count of elements to copy</param>
			public void CopyTo(int i_from, SnmpPlugin.SnmpTemplate[] i_array, int i_start, int i_count)
			{
				base.InnerList.CopyTo(i_from, i_array, i_start, i_count);
			}
		
			/// <summary>
			/// Add (using Array.AddRange) a SnmpTemplate[] to this list.
			/// </summary>
			/// <param name="i_array">array to AddRange to this list</param>
			public void AddRange(SnmpPlugin.SnmpTemplate[] i_array)
			{
				base.InnerList.AddRange(i_array);
			}
			
			/// <summary>
			/// Add (using Array.InsertRange) a SnmpTemplate[] to this list.
			/// </summary>
			/// <param name="i_index">index to insert values at</param>
			/// <param name="i_array">array to insert into this list</param>
			public void InsertRange(int i_index, SnmpPlugin.SnmpTemplate[] i_array)
			{
				base.InnerList.InsertRange(i_index, i_array);
			}
			
			public override Type ElementType
			{
				// The element type must match the SnmpPlugin.SnmpTemplate type named in the
				// "SnmpTemplates" List of the schema.
				get { return typeof(SnmpPlugin.SnmpTemplate); }
			}
		}
	}
}
