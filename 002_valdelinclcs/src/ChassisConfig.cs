/*
 * Client-side proxy for a remote chassis and port service. Each public method packs its arguments
 * into an IXProtocolRequest named after a server method and queues that request on the object's
 * transaction context. The nested types are the structs, lists and enums those requests carry.
 * Each remote call comes as four overloads: a builder that takes an ArgumentsCallback; a blocking
 * form that waits on a fresh GenericCallback and copies the out values back; a start form that
 * hands the GenericCallback to the caller; and a finish form that waits on that handle and reads
 * the same values. Out values are read by position, in the order their kOut arguments were added.
 * The _Metaschema XML describes the same properties, types, methods and enum numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace valdelin.clcs
{
	/// <summary>
	/// Proxy for one remote object. Its own state is the identity it inherits from XProtocolObject
	/// plus two schema properties. None of its methods check argument values; they only build
	/// requests and queue them on the context. The constructor is protected, so instances come from
	/// the static _Create factories.
	/// </summary>
	public  class ChassisConfig : XProtocolObject
	{
		/// <summary>
		/// Property names handed to the property objects in init. Each must equal a &lt;name&gt;
		/// element in _Metaschema; chassisChain and useConfigLayerV2 both appear there. Renaming a
		/// constant without renaming the schema entry separates the C# field from its description.
		/// </summary>
		public const string k_chassisChain = "chassisChain";
		public const string k_useConfigLayerV2 = "useConfigLayerV2";

		/// <summary>
		/// Builds a brand-new instance through the context, because outside code cannot call the
		/// protected constructor. The context receives typeof(ChassisConfig), so the cast back
		/// succeeds as long as the context returns an instance of the type it was given.
		/// </summary>
		public new static ChassisConfig _Create( ITransactionContext i_context )
		{
			return (ChassisConfig)i_context.CreateNewObject(typeof(ChassisConfig));
		}

		/// <summary>
		/// Form for an object that already has an id. The id and the type go to the context's
		/// CreateOrGetObject, and the result is cast to ChassisConfig. If the context returned any
		/// other type, the cast would throw InvalidCastException.
		/// </summary>
		public new static ChassisConfig _Create(ITransactionContext i_context, long i_objectId)
		{
			return (ChassisConfig)i_context.CreateOrGetObject(typeof(ChassisConfig), i_objectId);
		}

		/// <summary>
		/// Backing objects for the two schema properties. They are assigned only in init, which the
		/// constructor calls, so the accessors below always find them set once construction has
		/// finished.
		/// </summary>
		internal Chassis_List m_chassisChain = null;
		internal PropertyBool m_useConfigLayerV2 = null;

		/// <summary>
		/// Reached only through the context factories. The base constructor runs first with the
		/// context and id, and init then creates the property objects with this object as their
		/// container.
		/// </summary>
		protected ChassisConfig(ITransactionContext i_context, long i_objectId)
			: base(i_context, i_objectId)
		{
			init();
		}

		/// <summary>
		/// Creates the two property holders. Each gets its name constant and this object as owner.
		/// The bool starts at false, so useConfigLayerV2 reads false until something assigns it.
		/// </summary>
		private void init()
		{
            m_chassisChain = new Chassis_List(k_chassisChain, this);
            m_useConfigLayerV2 = new PropertyBool(k_useConfigLayerV2, this, false);
		}

		
		/// <summary>
		/// Read-only accessor with no setter. The list created in init is the only one, so callers
		/// change the chain with Add, Insert or Remove on that list. _Prefetch runs before the
		/// field is returned, as in the other property.
		/// </summary>
		public Chassis_List chassisChain
		{
			get
			{
				_Prefetch();
				return m_chassisChain;
			}
		}


		/// <summary>
		/// Wraps the PropertyBool value. Both get and set call _Prefetch before touching
		/// m_useConfigLayerV2, so a write goes through the same preparation step as a read. Any new
		/// property added to this class should keep that pattern.
		/// </summary>
		public bool useConfigLayerV2
		{
			get
			{
				_Prefetch();
				return m_useConfigLayerV2.Value;
			}
			set
			{
				_Prefetch();
				m_useConfigLayerV2.Value = value;
			}
		}


		
		/// <summary>
		/// Asynchronous builder that the other EstablishConnection overloads call. It creates a
		/// request bound to this object and attaches the caller's callback. It then writes the
		/// server method name and the arguments between BeginRequest and EndRequest. The argument
		/// order must match the schema's Argument order: chassisHostName in, then retval out. Here
		/// o_retval only fills the out slot and is never read back; the real result reaches the
		/// caller through the callback.
		/// </summary>
		public void EstablishConnection(string i_chassisHostName,bool o_retval, ArgumentsCallback i_callBack)
		{
			// CreateProtocolRequest receives this, which binds the request to this object's
			// identity on the context rather than to the class as a whole.
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    // BeginRequest comes before AddMethod and the Add*Arg calls, and EndRequest comes
		    // after the last argument. Every builder in this class keeps that framing.
		    request.BeginRequest();
		    request.AddMethod("EstablishConnection");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddBoolArg(o_retval,eArgumentDirection.kOut);
			request.EndRequest();
		    // Queues the request rather than sending it at once. The second flag is true exactly
		    // when a callback was supplied, so a null i_callBack queues the request with that flag
		    // false. The third flag is false in every builder in this class.
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. It makes a private GenericCallback, passes that object's Callback
		/// delegate into the builder, waits on it, and then copies the result into o_retval.
		/// Because o_retval is ref, the caller must assign it first. That incoming value is only
		/// the placeholder sent for the out slot and is overwritten on return.
		/// </summary>
		public void EstablishConnection(string i_chassisHostName, ref bool o_retval)
		{
			GenericCallback callback = new GenericCallback();
			EstablishConnection(i_chassisHostName,o_retval, callback.Callback);
			callback.WaitOne();
            // Slot 0 holds the first out argument. The cast unboxes to bool, so a slot holding
            // another type throws InvalidCastException and a null slot throws
            // NullReferenceException. In both cases o_retval keeps its incoming value.
            o_retval = (bool)callback[0];
		}

		/// <summary>
		/// Start form. It creates the GenericCallback, returns it through o_sync and queues the
		/// request without waiting. The caller can do other work and later pass the same handle to
		/// the finish overload.
		/// </summary>
		public void EstablishConnection(out GenericCallback o_sync, string i_chassisHostName, bool o_retval)
		{
			o_sync = new GenericCallback();
			EstablishConnection(i_chassisHostName,o_retval, o_sync.Callback);
		}

		/// <summary>
		/// Finish form for the start overload above. It waits on the handle and reads slot 0 as
		/// bool. It must receive the handle that EstablishConnection's start form created; a handle
		/// from another method carries a different result layout.
		/// </summary>
		public void EstablishConnection(GenericCallback i_sync, ref bool o_retval)
		{
			i_sync.WaitOne();
            o_retval = (bool)i_sync[0];
		}

		
		/// <summary>
		/// Builder for TakeOwnership. The port list goes through the generic AddArg with an
		/// explicit typeof(StringVector), while the flag uses the typed AddBoolArg. Both are
		/// in-arguments, so the request has no out slot and per-port success is not reported back.
		/// TakeOwnership_V2 adds a failed-ports list for that.
		/// </summary>
		public void TakeOwnership(StringVector i_ports,bool i_forced, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("TakeOwnership");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddBoolArg(i_forced,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form with nothing to copy back. It returns as soon as WaitOne returns, so the
		/// caller learns only that the request completed.
		/// </summary>
		public void TakeOwnership(StringVector i_ports, bool i_forced)
		{
			GenericCallback callback = new GenericCallback();
			TakeOwnership(i_ports,i_forced, callback.Callback);
			callback.WaitOne();
		}

		/// <summary>
		/// Start form. Pair it with TakeOwnership(GenericCallback), which only waits because this
		/// call has no out values.
		/// </summary>
		public void TakeOwnership(out GenericCallback o_sync, StringVector i_ports, bool i_forced)
		{
			o_sync = new GenericCallback();
			TakeOwnership(i_ports,i_forced, o_sync.Callback);
		}

		public void TakeOwnership(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Same wire layout as TakeOwnership (ports, then forced) with a different method string.
		/// The string passed to AddMethod is the only thing that decides whether ownership is taken
		/// or cleared.
		/// </summary>
		public void ClearOwnership(StringVector i_ports,bool i_forced, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearOwnership");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddBoolArg(i_forced,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Like the TakeOwnership blocking form, this gives back no per-port result. A caller that
		/// needs to know which ports stayed owned should use ClearOwnership_V2.
		/// </summary>
		public void ClearOwnership(StringVector i_ports, bool i_forced)
		{
			GenericCallback callback = new GenericCallback();
			ClearOwnership(i_ports,i_forced, callback.Callback);
			callback.WaitOne();
		}

		public void ClearOwnership(out GenericCallback o_sync, StringVector i_ports, bool i_forced)
		{
			o_sync = new GenericCallback();
			ClearOwnership(i_ports,i_forced, o_sync.Callback);
		}

		public void ClearOwnership(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Adds an out argument after the two in-arguments. Out values are numbered only among
		/// themselves, so portsFailed is the third argument added but is read back as slot 0. For
		/// example, if ports A, B and C are sent and the server reports B, slot 0 holds a one-item
		/// StringVector containing B.
		/// </summary>
		public void TakeOwnership_V2(StringVector i_ports,bool i_forced,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("TakeOwnership_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddBoolArg(i_forced,eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// The caller's list is sent as the out placeholder, and on return o_portsFailed is
		/// reassigned from slot 0. Callers should read the reassigned variable rather than any
		/// reference to the list they passed in.
		/// </summary>
		public void TakeOwnership_V2(StringVector i_ports, bool i_forced, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			TakeOwnership_V2(i_ports,i_forced,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void TakeOwnership_V2(out GenericCallback o_sync, StringVector i_ports, bool i_forced, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			TakeOwnership_V2(i_ports,i_forced,o_portsFailed, o_sync.Callback);
		}

		/// <summary>
		/// Finish form for the V2 start overload. It reads the failed-ports list from slot 0 with
		/// the same StringVector cast as the blocking form.
		/// </summary>
		public void TakeOwnership_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Clearing counterpart of TakeOwnership_V2 with the identical layout: ports and forced in,
		/// failed ports out as slot 0. Only the method string differs.
		/// </summary>
		public void ClearOwnership_V2(StringVector i_ports,bool i_forced,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearOwnership_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddBoolArg(i_forced,eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// After WaitOne returns, an empty list in slot 0 means the server listed no failed ports.
		/// Any listed names can be passed straight back into another call, since they are the same
		/// StringVector type the method takes.
		/// </summary>
		public void ClearOwnership_V2(StringVector i_ports, bool i_forced, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			ClearOwnership_V2(i_ports,i_forced,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void ClearOwnership_V2(out GenericCallback o_sync, StringVector i_ports, bool i_forced, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			ClearOwnership_V2(i_ports,i_forced,o_portsFailed, o_sync.Callback);
		}

		public void ClearOwnership_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Requests a PortVector for the given ports. The PortVector passed in only fills the out
		/// slot. The blocking and finish forms return the PortVector found in slot 0, whose Port
		/// entries carry address, owner, link state, speed, duplex and allowed layer 1 types.
		/// </summary>
		public void GetPortInformation(StringVector i_ports,PortVector o_portInfo, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetPortInformation");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portInfo,typeof(PortVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The cast to PortVector assumes slot 0 was materialized as that nested
		/// type; any other object there throws InvalidCastException, and o_portInfo is left
		/// unchanged.
		/// </summary>
		public void GetPortInformation(StringVector i_ports, ref PortVector o_portInfo)
		{
			GenericCallback callback = new GenericCallback();
			GetPortInformation(i_ports,o_portInfo, callback.Callback);
			callback.WaitOne();
            o_portInfo = (PortVector)callback[0];
		}

		public void GetPortInformation(out GenericCallback o_sync, StringVector i_ports, PortVector o_portInfo)
		{
			o_sync = new GenericCallback();
			GetPortInformation(i_ports,o_portInfo, o_sync.Callback);
		}

		public void GetPortInformation(GenericCallback i_sync, ref PortVector o_portInfo)
		{
			i_sync.WaitOne();
            o_portInfo = (PortVector)i_sync[0];
		}

		
		/// <summary>
		/// Request with the port list as its only argument, so the blocking overload reports
		/// nothing but completion. ResetPortCpu_V2 sends the same list and also returns failed
		/// ports, and RebootPortCpuAndBlockUntilReady has the same shape as the V2 form.
		/// </summary>
		public void ResetPortCpu(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ResetPortCpu");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Waits for the reset request to complete but copies nothing back. Nothing in this class
		/// records which ports were reset.
		/// </summary>
		public void ResetPortCpu(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			ResetPortCpu(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void ResetPortCpu(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			ResetPortCpu(i_ports, o_sync.Callback);
		}

		public void ResetPortCpu(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// V2 adds a failed-ports out argument after the port list, and slot 0 carries it back. Per
		/// the schema's description of portsFailed, an empty list there means no port failed to
		/// reboot.
		/// </summary>
		public void ResetPortCpu_V2(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ResetPortCpu_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking V2 form. o_portsFailed is replaced by the slot 0 list, and a missing or
		/// mistyped result makes the cast throw before the assignment.
		/// </summary>
		public void ResetPortCpu_V2(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			ResetPortCpu_V2(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void ResetPortCpu_V2(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			ResetPortCpu_V2(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void ResetPortCpu_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Sends the port list under the method name SetFactoryDefaults, which the schema describes
		/// as restoring factory settings on those ports. Nothing is returned. Apart from the method
		/// string, the request is identical in shape to ResetPortCpu and SetModeDefaults.
		/// </summary>
		public void SetFactoryDefaults(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetFactoryDefaults");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetFactoryDefaults(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			SetFactoryDefaults(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void SetFactoryDefaults(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			SetFactoryDefaults(i_ports, o_sync.Callback);
		}

		public void SetFactoryDefaults(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Factory-default reset that also reports per-port failures. The failed ports come back in
		/// slot 0 as a StringVector, read by the blocking and finish overloads.
		/// </summary>
		public void SetFactoryDefaults_V2(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetFactoryDefaults_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetFactoryDefaults_V2(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			SetFactoryDefaults_V2(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void SetFactoryDefaults_V2(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			SetFactoryDefaults_V2(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void SetFactoryDefaults_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Mode-default counterpart of SetFactoryDefaults. It takes the same single port-list
		/// argument and returns no result.
		/// </summary>
		public void SetModeDefaults(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetModeDefaults");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetModeDefaults(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			SetModeDefaults(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void SetModeDefaults(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			SetModeDefaults(i_ports, o_sync.Callback);
		}

		public void SetModeDefaults(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Mode-default reset that also returns failed ports. The layout matches
		/// SetFactoryDefaults_V2: ports in, failed ports out as slot 0.
		/// </summary>
		public void SetModeDefaults_V2(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetModeDefaults_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetModeDefaults_V2(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			SetModeDefaults_V2(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void SetModeDefaults_V2(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			SetModeDefaults_V2(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void SetModeDefaults_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Sends the port list followed by an XML string of layer 1 settings. AddStringArg passes
		/// the string exactly as given, and nothing in this class parses or validates it, so
		/// malformed XML is not caught here. ConfigurePhysical_V2 sends the same two arguments and
		/// also returns the failed ports.
		/// </summary>
		public void ConfigurePhysical(StringVector i_ports,string i_xml, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ConfigurePhysical");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddStringArg(i_xml,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ConfigurePhysical(StringVector i_ports, string i_xml)
		{
			GenericCallback callback = new GenericCallback();
			ConfigurePhysical(i_ports,i_xml, callback.Callback);
			callback.WaitOne();
		}

		public void ConfigurePhysical(out GenericCallback o_sync, StringVector i_ports, string i_xml)
		{
			o_sync = new GenericCallback();
			ConfigurePhysical(i_ports,i_xml, o_sync.Callback);
		}

		public void ConfigurePhysical(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Both arguments are strings, so the compiler cannot catch them if they are swapped. The
		/// host name must come first and the base IP address second, matching the schema's argument
		/// order.
		/// </summary>
		public void SetBaseAddress(string i_chassisHostName,string i_baseIpAddress, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetBaseAddress");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddStringArg(i_baseIpAddress,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetBaseAddress(string i_chassisHostName, string i_baseIpAddress)
		{
			GenericCallback callback = new GenericCallback();
			SetBaseAddress(i_chassisHostName,i_baseIpAddress, callback.Callback);
			callback.WaitOne();
		}

		public void SetBaseAddress(out GenericCallback o_sync, string i_chassisHostName, string i_baseIpAddress)
		{
			o_sync = new GenericCallback();
			SetBaseAddress(i_chassisHostName,i_baseIpAddress, o_sync.Callback);
		}

		public void SetBaseAddress(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Request with only a port list; the schema describes it as pushing changes made to port
		/// settings out to the ports. Nothing comes back, so the blocking overload reports
		/// completion only.
		/// </summary>
		public void WriteChangesToPort(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("WriteChangesToPort");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void WriteChangesToPort(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			WriteChangesToPort(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void WriteChangesToPort(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			WriteChangesToPort(i_ports, o_sync.Callback);
		}

		public void WriteChangesToPort(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Unlike the port-list methods around it, this targets a whole chassis and sends only its
		/// host name. ClearTimeStamp is the per-port form.
		/// </summary>
		public void ClearPcpuGrpTimeStamp(string i_chassisHostName, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearPcpuGrpTimeStamp");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ClearPcpuGrpTimeStamp(string i_chassisHostName)
		{
			GenericCallback callback = new GenericCallback();
			ClearPcpuGrpTimeStamp(i_chassisHostName, callback.Callback);
			callback.WaitOne();
		}

		public void ClearPcpuGrpTimeStamp(out GenericCallback o_sync, string i_chassisHostName)
		{
			o_sync = new GenericCallback();
			ClearPcpuGrpTimeStamp(i_chassisHostName, o_sync.Callback);
		}

		public void ClearPcpuGrpTimeStamp(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Start and stop are separate remote methods with the same port-list argument. This class
		/// keeps no record of which ports are capturing, so the caller must issue StopCapture for
		/// the same ports.
		/// </summary>
		public void StartCapture(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StartCapture");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StartCapture(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StartCapture(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StartCapture(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StartCapture(i_ports, o_sync.Callback);
		}

		public void StartCapture(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Mirror of StartCapture. It is queued exactly like the start request, and only the method
		/// string tells the server to stop.
		/// </summary>
		public void StopCapture(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StopCapture");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StopCapture(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StopCapture(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StopCapture(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StopCapture(i_ports, o_sync.Callback);
		}

		public void StopCapture(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Queues the transmit start for the listed ports. No client-side state changes, so calling
		/// it twice sends two separate requests.
		/// </summary>
		public void StartTransmit(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StartTransmit");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StartTransmit(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StartTransmit(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StartTransmit(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StartTransmit(i_ports, o_sync.Callback);
		}

		public void StartTransmit(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// One of the four operations that StartTrafficGeneration's schema entry lists as bundled
		/// into that single call, together with StopLatency, ClearStatistics and ClearTimeStamp.
		/// </summary>
		public void StopTransmit(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StopTransmit");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StopTransmit(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StopTransmit(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StopTransmit(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StopTransmit(i_ports, o_sync.Callback);
		}

		public void StopTransmit(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Starts latency measurement on the listed ports. The argument layout is the same as
		/// StartCapture and StartTransmit.
		/// </summary>
		public void StartLatency(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StartLatency");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StartLatency(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StartLatency(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StartLatency(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StartLatency(i_ports, o_sync.Callback);
		}

		public void StartLatency(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Stop counterpart of StartLatency. It is also one of the operations
		/// StartTrafficGeneration bundles.
		/// </summary>
		public void StopLatency(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StopLatency");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StopLatency(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StopLatency(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StopLatency(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StopLatency(i_ports, o_sync.Callback);
		}

		public void StopLatency(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Per-port form of timestamp clearing. ClearPcpuGrpTimeStamp instead takes a chassis host
		/// name, so choose by whether the target is a set of ports or a whole chassis.
		/// </summary>
		public void ClearTimeStamp(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearTimeStamp");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ClearTimeStamp(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			ClearTimeStamp(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void ClearTimeStamp(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			ClearTimeStamp(i_ports, o_sync.Callback);
		}

		public void ClearTimeStamp(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Each SwitchTo* method selects a mode for the listed ports. Only SwitchToPacketGroup and
		/// SwitchToWidePacketGroup return failed ports; this method, SwitchToPacketStreams and
		/// SwitchToAdvancedScheduler return nothing.
		/// </summary>
		public void SwitchToCapture(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SwitchToCapture");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SwitchToCapture(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			SwitchToCapture(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void SwitchToCapture(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			SwitchToCapture(i_ports, o_sync.Callback);
		}

		public void SwitchToCapture(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Failed ports come back in slot 0, so a caller can retry or report only those ports
		/// instead of the whole list.
		/// </summary>
		public void SwitchToPacketGroup(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SwitchToPacketGroup");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The list the caller supplies is sent as the placeholder and then replaced
		/// by the slot 0 result.
		/// </summary>
		public void SwitchToPacketGroup(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			SwitchToPacketGroup(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void SwitchToPacketGroup(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			SwitchToPacketGroup(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void SwitchToPacketGroup(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Same layout as SwitchToPacketGroup; only the method string differs. A port that fails
		/// here is reported the same way, in slot 0.
		/// </summary>
		public void SwitchToWidePacketGroup(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SwitchToWidePacketGroup");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SwitchToWidePacketGroup(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			SwitchToWidePacketGroup(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void SwitchToWidePacketGroup(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			SwitchToWidePacketGroup(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void SwitchToWidePacketGroup(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Mode switch with no result. A port that does not switch is not reported back through
		/// this call.
		/// </summary>
		public void SwitchToPacketStreams(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SwitchToPacketStreams");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SwitchToPacketStreams(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			SwitchToPacketStreams(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void SwitchToPacketStreams(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			SwitchToPacketStreams(i_ports, o_sync.Callback);
		}

		public void SwitchToPacketStreams(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Port-list-only mode switch, queued like the others. It has no V2 form that returns
		/// failed ports.
		/// </summary>
		public void SwitchToAdvancedScheduler(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SwitchToAdvancedScheduler");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SwitchToAdvancedScheduler(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			SwitchToAdvancedScheduler(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void SwitchToAdvancedScheduler(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			SwitchToAdvancedScheduler(i_ports, o_sync.Callback);
		}

		public void SwitchToAdvancedScheduler(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// The bool is sent after the port list. Per the schema, true brings the link up and false
		/// simulates a disconnected cable. Every listed port gets the same state, so mixed states
		/// need separate calls.
		/// </summary>
		public void SimulateLinkState(StringVector i_ports,bool i_linkStateUp, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SimulateLinkState");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddBoolArg(i_linkStateUp,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SimulateLinkState(StringVector i_ports, bool i_linkStateUp)
		{
			GenericCallback callback = new GenericCallback();
			SimulateLinkState(i_ports,i_linkStateUp, callback.Callback);
			callback.WaitOne();
		}

		public void SimulateLinkState(out GenericCallback o_sync, StringVector i_ports, bool i_linkStateUp)
		{
			o_sync = new GenericCallback();
			SimulateLinkState(i_ports,i_linkStateUp, o_sync.Callback);
		}

		public void SimulateLinkState(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Takes one port as a string rather than a StringVector, then a packet count and an export
		/// file name. The count goes through AddInt32Arg, so it is limited to int range. A zero or
		/// negative count is sent unchanged, because nothing here checks it.
		/// </summary>
		public void SetCaptureFile(string i_port,int i_numPackets,string i_exportFileName, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetCaptureFile");
			request.AddStringArg(i_port,eArgumentDirection.kIn);
			request.AddInt32Arg(i_numPackets,eArgumentDirection.kIn);
			request.AddStringArg(i_exportFileName,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. Only completion is reported, so whether the file was written must be
		/// checked by other means.
		/// </summary>
		public void SetCaptureFile(string i_port, int i_numPackets, string i_exportFileName)
		{
			GenericCallback callback = new GenericCallback();
			SetCaptureFile(i_port,i_numPackets,i_exportFileName, callback.Callback);
			callback.WaitOne();
		}

		public void SetCaptureFile(out GenericCallback o_sync, string i_port, int i_numPackets, string i_exportFileName)
		{
			o_sync = new GenericCallback();
			SetCaptureFile(i_port,i_numPackets,i_exportFileName, o_sync.Callback);
		}

		public void SetCaptureFile(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Adds a file format and replaces the file name with a RemoteFile out argument. The enum
		/// goes through AddArg with typeof(eFileFormat), and the file goes through
		/// AddRemoteFileArg. Neither the blocking nor the finish form reads a result slot, so the
		/// capture data reaches the caller only through the RemoteFile object passed in.
		/// </summary>
		public void SetCaptureFile_V2(string i_port,int i_numPackets,eFileFormat i_fileFormat,RemoteFile o_outFile, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetCaptureFile_V2");
			request.AddStringArg(i_port,eArgumentDirection.kIn);
			request.AddInt32Arg(i_numPackets,eArgumentDirection.kIn);
			request.AddArg(i_fileFormat,typeof(eFileFormat),eArgumentDirection.kIn);
			request.AddRemoteFileArg(o_outFile,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// The caller supplies the RemoteFile instance before the call. The method never reassigns
		/// it and only waits, so it returns the same reference it was given.
		/// </summary>
		public void SetCaptureFile_V2(string i_port, int i_numPackets, eFileFormat i_fileFormat, RemoteFile o_outFile)
		{
			GenericCallback callback = new GenericCallback();
			SetCaptureFile_V2(i_port,i_numPackets,i_fileFormat,o_outFile, callback.Callback);
			callback.WaitOne();
		}

		public void SetCaptureFile_V2(out GenericCallback o_sync, string i_port, int i_numPackets, eFileFormat i_fileFormat, RemoteFile o_outFile)
		{
			o_sync = new GenericCallback();
			SetCaptureFile_V2(i_port,i_numPackets,i_fileFormat,o_outFile, o_sync.Callback);
		}

		public void SetCaptureFile_V2(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Sends a port configuration file as a RemoteFile in-argument, one upload for the whole
		/// port list. ImportPrtFile instead refers to a file already uploaded through a
		/// FileBeginDownLoad session.
		/// </summary>
		public void ImportPrtFile_V2(StringVector i_ports,RemoteFile i_inFile, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ImportPrtFile_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddRemoteFileArg(i_inFile,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form with no result. The import outcome per port is not reported through this
		/// call.
		/// </summary>
		public void ImportPrtFile_V2(StringVector i_ports, RemoteFile i_inFile)
		{
			GenericCallback callback = new GenericCallback();
			ImportPrtFile_V2(i_ports,i_inFile, callback.Callback);
			callback.WaitOne();
		}

		public void ImportPrtFile_V2(out GenericCallback o_sync, StringVector i_ports, RemoteFile i_inFile)
		{
			o_sync = new GenericCallback();
			ImportPrtFile_V2(i_ports,i_inFile, o_sync.Callback);
		}

		public void ImportPrtFile_V2(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Memory query for a single port. The int out is sent as a placeholder and read back from
		/// slot 0 as a boxed int. The schema gives the unit as megabytes.
		/// </summary>
		public void GetPortMemory(string i_port,int o_mbytes, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetPortMemory");
			request.AddStringArg(i_port,eArgumentDirection.kIn);
			request.AddInt32Arg(o_mbytes,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Because the parameter is ref int, the caller must initialise it. The unboxing cast
		/// succeeds only if slot 0 holds exactly an int.
		/// </summary>
		public void GetPortMemory(string i_port, ref int o_mbytes)
		{
			GenericCallback callback = new GenericCallback();
			GetPortMemory(i_port,o_mbytes, callback.Callback);
			callback.WaitOne();
            o_mbytes = (int)callback[0];
		}

		public void GetPortMemory(out GenericCallback o_sync, string i_port, int o_mbytes)
		{
			o_sync = new GenericCallback();
			GetPortMemory(i_port,o_mbytes, o_sync.Callback);
		}

		public void GetPortMemory(GenericCallback i_sync, ref int o_mbytes)
		{
			i_sync.WaitOne();
            o_mbytes = (int)i_sync[0];
		}

		
		/// <summary>
		/// List form of GetPortMemory: one request covers many ports, and the sizes come back in
		/// slot 0 as a LongVector whose elements are int.
		/// </summary>
		public void GetMemory(StringVector i_ports,LongVector o_mbytesVector, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetMemory");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_mbytesVector,typeof(LongVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The reassigned LongVector comes from slot 0, and its elements are read
		/// through LongVector's int indexer or ToArray.
		/// </summary>
		public void GetMemory(StringVector i_ports, ref LongVector o_mbytesVector)
		{
			GenericCallback callback = new GenericCallback();
			GetMemory(i_ports,o_mbytesVector, callback.Callback);
			callback.WaitOne();
            o_mbytesVector = (LongVector)callback[0];
		}

		public void GetMemory(out GenericCallback o_sync, StringVector i_ports, LongVector o_mbytesVector)
		{
			o_sync = new GenericCallback();
			GetMemory(i_ports,o_mbytesVector, o_sync.Callback);
		}

		public void GetMemory(GenericCallback i_sync, ref LongVector o_mbytesVector)
		{
			i_sync.WaitOne();
            o_mbytesVector = (LongVector)i_sync[0];
		}

		
		/// <summary>
		/// First step of a three-call upload. It sends the file name and gets an int session id
		/// back in slot 0. FileUploadSegment then sends the bytes under that id, possibly over
		/// several calls, and FileEndDownLoad closes the session. ImportPrtFile also takes the id.
		/// The schema's help for these methods says they are used together.
		/// </summary>
		public void FileBeginDownLoad(string i_filename,int o_sessionId, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("FileBeginDownLoad");
			request.AddStringArg(i_filename,eArgumentDirection.kIn);
			request.AddInt32Arg(o_sessionId,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// The session id is needed by every later call in the sequence, so the caller must keep
		/// it. The unboxing cast throws if slot 0 holds something other than an int.
		/// </summary>
		public void FileBeginDownLoad(string i_filename, ref int o_sessionId)
		{
			GenericCallback callback = new GenericCallback();
			FileBeginDownLoad(i_filename,o_sessionId, callback.Callback);
			callback.WaitOne();
            o_sessionId = (int)callback[0];
		}

		public void FileBeginDownLoad(out GenericCallback o_sync, string i_filename, int o_sessionId)
		{
			o_sync = new GenericCallback();
			FileBeginDownLoad(i_filename,o_sessionId, o_sync.Callback);
		}

		public void FileBeginDownLoad(GenericCallback i_sync, ref int o_sessionId)
		{
			i_sync.WaitOne();
            o_sessionId = (int)i_sync[0];
		}

		
		/// <summary>
		/// Sends one chunk of bytes through AddOctetsArg under the session id. A large file takes
		/// several calls; with the blocking overload each call waits before returning, so chunks
		/// are queued strictly one after another. For example, a 3 MB file split into 1 MB pieces
		/// takes three calls, made in byte order.
		/// </summary>
		public void FileUploadSegment(int i_sessionID,byte[] i_segment, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("FileUploadSegment");
			request.AddInt32Arg(i_sessionID,eArgumentDirection.kIn);
			request.AddOctetsArg(i_segment,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. Waiting here before sending the next chunk keeps the chunks in order; the
		/// async forms let several chunks be queued at once.
		/// </summary>
		public void FileUploadSegment(int i_sessionID, byte[] i_segment)
		{
			GenericCallback callback = new GenericCallback();
			FileUploadSegment(i_sessionID,i_segment, callback.Callback);
			callback.WaitOne();
		}

		public void FileUploadSegment(out GenericCallback o_sync, int i_sessionID, byte[] i_segment)
		{
			o_sync = new GenericCallback();
			FileUploadSegment(i_sessionID,i_segment, o_sync.Callback);
		}

		public void FileUploadSegment(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Closes the session that FileBeginDownLoad opened. It carries only the id, so that id
		/// must be the one FileBeginDownLoad returned.
		/// </summary>
		public void FileEndDownLoad(int i_sessionID, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("FileEndDownLoad");
			request.AddInt32Arg(i_sessionID,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void FileEndDownLoad(int i_sessionID)
		{
			GenericCallback callback = new GenericCallback();
			FileEndDownLoad(i_sessionID, callback.Callback);
			callback.WaitOne();
		}

		public void FileEndDownLoad(out GenericCallback o_sync, int i_sessionID)
		{
			o_sync = new GenericCallback();
			FileEndDownLoad(i_sessionID, o_sync.Callback);
		}

		public void FileEndDownLoad(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Applies a file uploaded through the session calls to the listed ports. The arguments are
		/// ports, session id, then a bool out read back from slot 0, which the schema says is true
		/// on success.
		/// </summary>
		public void ImportPrtFile(StringVector i_ports,int i_sessionID,bool o_retval, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ImportPrtFile");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddInt32Arg(i_sessionID,eArgumentDirection.kIn);
			request.AddBoolArg(o_retval,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The session id passed here must come from FileBeginDownLoad, and the
		/// upload is expected to be closed with FileEndDownLoad before the import.
		/// </summary>
		public void ImportPrtFile(StringVector i_ports, int i_sessionID, ref bool o_retval)
		{
			GenericCallback callback = new GenericCallback();
			ImportPrtFile(i_ports,i_sessionID,o_retval, callback.Callback);
			callback.WaitOne();
            o_retval = (bool)callback[0];
		}

		public void ImportPrtFile(out GenericCallback o_sync, StringVector i_ports, int i_sessionID, bool o_retval)
		{
			o_sync = new GenericCallback();
			ImportPrtFile(i_ports,i_sessionID,o_retval, o_sync.Callback);
		}

		public void ImportPrtFile(GenericCallback i_sync, ref bool o_retval)
		{
			i_sync.WaitOne();
            o_retval = (bool)i_sync[0];
		}

		
		/// <summary>
		/// Returns one XPChassis for the named chassis, with its cards nested as a CardVector and
		/// each card's ports as a PortVector.
		/// </summary>
		public void GetChassisTopology(string i_chassisHostName,XPChassis o_chassis, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetChassisTopology");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddArg(o_chassis,typeof(XPChassis),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The whole tree comes back as the single XPChassis object in slot 0,
		/// replacing the placeholder the caller passed.
		/// </summary>
		public void GetChassisTopology(string i_chassisHostName, ref XPChassis o_chassis)
		{
			GenericCallback callback = new GenericCallback();
			GetChassisTopology(i_chassisHostName,o_chassis, callback.Callback);
			callback.WaitOne();
            o_chassis = (XPChassis)callback[0];
		}

		public void GetChassisTopology(out GenericCallback o_sync, string i_chassisHostName, XPChassis o_chassis)
		{
			o_sync = new GenericCallback();
			GetChassisTopology(i_chassisHostName,o_chassis, o_sync.Callback);
		}

		public void GetChassisTopology(GenericCallback i_sync, ref XPChassis o_chassis)
		{
			i_sync.WaitOne();
            o_chassis = (XPChassis)i_sync[0];
		}

		
		/// <summary>
		/// Has two out arguments, added chassis first and port capabilities second, so slot 0 is
		/// read as XPChassis2 and slot 1 as PortAddressWithPropertiesVector. Swapping the two
		/// AddArg lines without swapping the reads would make both casts fail.
		/// </summary>
		public void GetDetailedChassisTopology(string i_chassisHostName,XPChassis2 o_chassis,PortAddressWithPropertiesVector o_portVec, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetDetailedChassisTopology");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddArg(o_chassis,typeof(XPChassis2),eArgumentDirection.kOut);
			request.AddArg(o_portVec,typeof(PortAddressWithPropertiesVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Both ref parameters are replaced after WaitOne. If the first cast throws, neither is
		/// updated, because the assignments run one after the other.
		/// </summary>
		public void GetDetailedChassisTopology(string i_chassisHostName, ref XPChassis2 o_chassis, ref PortAddressWithPropertiesVector o_portVec)
		{
			GenericCallback callback = new GenericCallback();
			GetDetailedChassisTopology(i_chassisHostName,o_chassis,o_portVec, callback.Callback);
			callback.WaitOne();
            o_chassis = (XPChassis2)callback[0];
            o_portVec = (PortAddressWithPropertiesVector)callback[1];
		}

		public void GetDetailedChassisTopology(out GenericCallback o_sync, string i_chassisHostName, XPChassis2 o_chassis, PortAddressWithPropertiesVector o_portVec)
		{
			o_sync = new GenericCallback();
			GetDetailedChassisTopology(i_chassisHostName,o_chassis,o_portVec, o_sync.Callback);
		}

		public void GetDetailedChassisTopology(GenericCallback i_sync, ref XPChassis2 o_chassis, ref PortAddressWithPropertiesVector o_portVec)
		{
			i_sync.WaitOne();
            o_chassis = (XPChassis2)i_sync[0];
            o_portVec = (PortAddressWithPropertiesVector)i_sync[1];
		}

		
		/// <summary>
		/// The only request in the class with no arguments at all, yet BeginRequest, AddMethod and
		/// EndRequest still frame it. No chain configuration is sent as an argument here.
		/// </summary>
		public void CreateChassisChain(ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("CreateChassisChain");
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void CreateChassisChain()
		{
			GenericCallback callback = new GenericCallback();
			CreateChassisChain(callback.Callback);
			callback.WaitOne();
		}

		public void CreateChassisChain(out GenericCallback o_sync)
		{
			o_sync = new GenericCallback();
			CreateChassisChain(o_sync.Callback);
		}

		public void CreateChassisChain(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Returns a string, where EstablishConnection returns a bool. The schema says the string
		/// is the name or address of the connected chassis, which may be an existing alias rather
		/// than the name passed in.
		/// </summary>
		public void EstablishChassisConnection(string i_chassisHostName,string o_retval, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("EstablishChassisConnection");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddStringArg(o_retval,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The returned string from slot 0 replaces o_retval, so callers that
		/// compare names should use this value and not the one they passed.
		/// </summary>
		public void EstablishChassisConnection(string i_chassisHostName, ref string o_retval)
		{
			GenericCallback callback = new GenericCallback();
			EstablishChassisConnection(i_chassisHostName,o_retval, callback.Callback);
			callback.WaitOne();
            o_retval = (string)callback[0];
		}

		public void EstablishChassisConnection(out GenericCallback o_sync, string i_chassisHostName, string o_retval)
		{
			o_sync = new GenericCallback();
			EstablishChassisConnection(i_chassisHostName,o_retval, o_sync.Callback);
		}

		public void EstablishChassisConnection(GenericCallback i_sync, ref string o_retval)
		{
			i_sync.WaitOne();
            o_retval = (string)i_sync[0];
		}

		
		/// <summary>
		/// Clears statistics on the listed ports and returns nothing. ClearStatistics_V2 also
		/// returns the ports that could not be cleared.
		/// </summary>
		public void ClearStatistics(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearStatistics");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ClearStatistics(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			ClearStatistics(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void ClearStatistics(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			ClearStatistics(i_ports, o_sync.Callback);
		}

		public void ClearStatistics(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Same port list plus a failed-ports out argument, read back as slot 0.
		/// </summary>
		public void ClearStatistics_V2(StringVector i_ports,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ClearStatistics_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ClearStatistics_V2(StringVector i_ports, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			ClearStatistics_V2(i_ports,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void ClearStatistics_V2(out GenericCallback o_sync, StringVector i_ports, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			ClearStatistics_V2(i_ports,o_portsFailed, o_sync.Callback);
		}

		public void ClearStatistics_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Takes one unique port id string and returns a SeqNicVector of ChNic structs. Each
		/// ChNic's nicAddress is the ChNicAddress type the *ForNics methods expect in their
		/// SeqNicAddressVector.
		/// </summary>
		public void GetNicVector(string i_uniquePortId,SeqNicVector o_nics, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetNicVector");
			request.AddStringArg(i_uniquePortId,eArgumentDirection.kIn);
			request.AddArg(o_nics,typeof(SeqNicVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetNicVector(string i_uniquePortId, ref SeqNicVector o_nics)
		{
			GenericCallback callback = new GenericCallback();
			GetNicVector(i_uniquePortId,o_nics, callback.Callback);
			callback.WaitOne();
            o_nics = (SeqNicVector)callback[0];
		}

		public void GetNicVector(out GenericCallback o_sync, string i_uniquePortId, SeqNicVector o_nics)
		{
			o_sync = new GenericCallback();
			GetNicVector(i_uniquePortId,o_nics, o_sync.Callback);
		}

		public void GetNicVector(GenericCallback i_sync, ref SeqNicVector o_nics)
		{
			i_sync.WaitOne();
            o_nics = (SeqNicVector)i_sync[0];
		}

		
		/// <summary>
		/// NIC-addressed counterpart of SetFactoryDefaults. The targets are a SeqNicAddressVector
		/// of ChNicAddress entries, each naming chassis IP, card, port and NIC id, instead of port
		/// strings.
		/// </summary>
		public void SetFactoryDefaultsForNics(SeqNicAddressVector i_nics, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetFactoryDefaultsForNics");
			request.AddArg(i_nics,typeof(SeqNicAddressVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetFactoryDefaultsForNics(SeqNicAddressVector i_nics)
		{
			GenericCallback callback = new GenericCallback();
			SetFactoryDefaultsForNics(i_nics, callback.Callback);
			callback.WaitOne();
		}

		public void SetFactoryDefaultsForNics(out GenericCallback o_sync, SeqNicAddressVector i_nics)
		{
			o_sync = new GenericCallback();
			SetFactoryDefaultsForNics(i_nics, o_sync.Callback);
		}

		public void SetFactoryDefaultsForNics(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// NIC-addressed counterpart of ConfigurePhysical: the NIC list first, then the XML string,
		/// and no result.
		/// </summary>
		public void ConfigurePhysicalForNics(SeqNicAddressVector i_nics,string i_xml, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ConfigurePhysicalForNics");
			request.AddArg(i_nics,typeof(SeqNicAddressVector),eArgumentDirection.kIn);
			request.AddStringArg(i_xml,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ConfigurePhysicalForNics(SeqNicAddressVector i_nics, string i_xml)
		{
			GenericCallback callback = new GenericCallback();
			ConfigurePhysicalForNics(i_nics,i_xml, callback.Callback);
			callback.WaitOne();
		}

		public void ConfigurePhysicalForNics(out GenericCallback o_sync, SeqNicAddressVector i_nics, string i_xml)
		{
			o_sync = new GenericCallback();
			ConfigurePhysicalForNics(i_nics,i_xml, o_sync.Callback);
		}

		public void ConfigurePhysicalForNics(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Sends one port-list request. Per its schema entry, the server runs StopTransmit,
		/// StopLatency, ClearStatistics and ClearTimeStamp for these ports, so one queued request
		/// replaces four.
		/// </summary>
		public void StartTrafficGeneration(StringVector i_ports, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("StartTrafficGeneration");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void StartTrafficGeneration(StringVector i_ports)
		{
			GenericCallback callback = new GenericCallback();
			StartTrafficGeneration(i_ports, callback.Callback);
			callback.WaitOne();
		}

		public void StartTrafficGeneration(out GenericCallback o_sync, StringVector i_ports)
		{
			o_sync = new GenericCallback();
			StartTrafficGeneration(i_ports, o_sync.Callback);
		}

		public void StartTrafficGeneration(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Sends XML text in and gets XML text back as a string in slot 0; the out string it sends
		/// is only a placeholder. The WithCompression variant carries both directions as RemoteFile
		/// objects instead of strings.
		/// </summary>
		public void InvokeTranslatorModuleFunc(string i_chassisHostName,string i_xml_in,string o_xmlStream, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("InvokeTranslatorModuleFunc");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddStringArg(i_xml_in,eArgumentDirection.kIn);
			request.AddStringArg(o_xmlStream,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void InvokeTranslatorModuleFunc(string i_chassisHostName, string i_xml_in, ref string o_xmlStream)
		{
			GenericCallback callback = new GenericCallback();
			InvokeTranslatorModuleFunc(i_chassisHostName,i_xml_in,o_xmlStream, callback.Callback);
			callback.WaitOne();
            o_xmlStream = (string)callback[0];
		}

		public void InvokeTranslatorModuleFunc(out GenericCallback o_sync, string i_chassisHostName, string i_xml_in, string o_xmlStream)
		{
			o_sync = new GenericCallback();
			InvokeTranslatorModuleFunc(i_chassisHostName,i_xml_in,o_xmlStream, o_sync.Callback);
		}

		public void InvokeTranslatorModuleFunc(GenericCallback i_sync, ref string o_xmlStream)
		{
			i_sync.WaitOne();
            o_xmlStream = (string)i_sync[0];
		}

		
		/// <summary>
		/// Sends the ports, then the package as a RemoteFile, then its name. One package goes to
		/// every listed port in a single request.
		/// </summary>
		public void DownloadPackagesToPorts(StringVector i_ports,RemoteFile i_File,string i_fileName, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("DownloadPackagesToPorts");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddRemoteFileArg(i_File,eArgumentDirection.kIn);
			request.AddStringArg(i_fileName,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void DownloadPackagesToPorts(StringVector i_ports, RemoteFile i_File, string i_fileName)
		{
			GenericCallback callback = new GenericCallback();
			DownloadPackagesToPorts(i_ports,i_File,i_fileName, callback.Callback);
			callback.WaitOne();
		}

		public void DownloadPackagesToPorts(out GenericCallback o_sync, StringVector i_ports, RemoteFile i_File, string i_fileName)
		{
			o_sync = new GenericCallback();
			DownloadPackagesToPorts(i_ports,i_File,i_fileName, o_sync.Callback);
		}

		public void DownloadPackagesToPorts(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Both arguments are StringVector, so the compiler cannot catch them if they are swapped.
		/// The ports must be added before the package names to match the schema.
		/// </summary>
		public void DeletePackagesFromPorts(StringVector i_ports,StringVector i_packages, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("DeletePackagesFromPorts");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(i_packages,typeof(StringVector),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void DeletePackagesFromPorts(StringVector i_ports, StringVector i_packages)
		{
			GenericCallback callback = new GenericCallback();
			DeletePackagesFromPorts(i_ports,i_packages, callback.Callback);
			callback.WaitOne();
		}

		public void DeletePackagesFromPorts(out GenericCallback o_sync, StringVector i_ports, StringVector i_packages)
		{
			o_sync = new GenericCallback();
			DeletePackagesFromPorts(i_ports,i_packages, o_sync.Callback);
		}

		public void DeletePackagesFromPorts(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Unlike InvokeTranslatorModuleFunc, the response is not read from a result slot. The
		/// blocking overload only waits, so the output reaches the caller through the RemoteFile
		/// passed as o_xmlStream.
		/// </summary>
		public void InvokeTranslatorModuleFuncWithCompression(string i_chassisHostName,RemoteFile i_xml_in,RemoteFile o_xmlStream, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("InvokeTranslatorModuleFuncWithCompression");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddRemoteFileArg(i_xml_in,eArgumentDirection.kIn);
			request.AddRemoteFileArg(o_xmlStream,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void InvokeTranslatorModuleFuncWithCompression(string i_chassisHostName, RemoteFile i_xml_in, RemoteFile o_xmlStream)
		{
			GenericCallback callback = new GenericCallback();
			InvokeTranslatorModuleFuncWithCompression(i_chassisHostName,i_xml_in,o_xmlStream, callback.Callback);
			callback.WaitOne();
		}

		public void InvokeTranslatorModuleFuncWithCompression(out GenericCallback o_sync, string i_chassisHostName, RemoteFile i_xml_in, RemoteFile o_xmlStream)
		{
			o_sync = new GenericCallback();
			InvokeTranslatorModuleFuncWithCompression(i_chassisHostName,i_xml_in,o_xmlStream, o_sync.Callback);
		}

		public void InvokeTranslatorModuleFuncWithCompression(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Per the schema, the server replies only when all the ports are ready. The blocking
		/// overload can therefore hold the calling thread for the whole reboot, and the start and
		/// finish pair lets that wait happen later.
		/// </summary>
		public void RebootPortCpuAndBlockUntilReady(StringVector i_portsIn,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("RebootPortCpuAndBlockUntilReady");
			request.AddArg(i_portsIn,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. The ports that could not be rebooted come back in slot 0 and replace the
		/// caller's list.
		/// </summary>
		public void RebootPortCpuAndBlockUntilReady(StringVector i_portsIn, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			RebootPortCpuAndBlockUntilReady(i_portsIn,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void RebootPortCpuAndBlockUntilReady(out GenericCallback o_sync, StringVector i_portsIn, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			RebootPortCpuAndBlockUntilReady(i_portsIn,o_portsFailed, o_sync.Callback);
		}

		public void RebootPortCpuAndBlockUntilReady(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Sends the same ports and XML as ConfigurePhysical, plus a failed-ports out argument,
		/// which is slot 0.
		/// </summary>
		public void ConfigurePhysical_V2(StringVector i_ports,string i_xml,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("ConfigurePhysical_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddStringArg(i_xml,eArgumentDirection.kIn);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void ConfigurePhysical_V2(StringVector i_ports, string i_xml, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			ConfigurePhysical_V2(i_ports,i_xml,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void ConfigurePhysical_V2(out GenericCallback o_sync, StringVector i_ports, string i_xml, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			ConfigurePhysical_V2(i_ports,i_xml,o_portsFailed, o_sync.Callback);
		}

		public void ConfigurePhysical_V2(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Bool result in slot 0. The schema says true means the chassis and its server both
		/// answered.
		/// </summary>
		public void PingChassis(string i_chassisHostName,bool o_retval, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("PingChassis");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddBoolArg(o_retval,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void PingChassis(string i_chassisHostName, ref bool o_retval)
		{
			GenericCallback callback = new GenericCallback();
			PingChassis(i_chassisHostName,o_retval, callback.Callback);
			callback.WaitOne();
            o_retval = (bool)callback[0];
		}

		public void PingChassis(out GenericCallback o_sync, string i_chassisHostName, bool o_retval)
		{
			o_sync = new GenericCallback();
			PingChassis(i_chassisHostName,o_retval, o_sync.Callback);
		}

		public void PingChassis(GenericCallback i_sync, ref bool o_retval)
		{
			i_sync.WaitOne();
            o_retval = (bool)i_sync[0];
		}

		
		/// <summary>
		/// Two out arguments: port data in slot 0 and failed ports in slot 1, in the order their
		/// AddArg calls appear.
		/// </summary>
		public void GetPortInformation_V2(StringVector i_ports,PortVector o_portInfo,StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetPortInformation_V2");
			request.AddArg(i_ports,typeof(StringVector),eArgumentDirection.kIn);
			request.AddArg(o_portInfo,typeof(PortVector),eArgumentDirection.kOut);
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		/// <summary>
		/// Blocking form. Both ref values are replaced after the wait. The PortVector cast runs
		/// first, so if it fails, o_portsFailed is not touched.
		/// </summary>
		public void GetPortInformation_V2(StringVector i_ports, ref PortVector o_portInfo, ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			GetPortInformation_V2(i_ports,o_portInfo,o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portInfo = (PortVector)callback[0];
            o_portsFailed = (StringVector)callback[1];
		}

		public void GetPortInformation_V2(out GenericCallback o_sync, StringVector i_ports, PortVector o_portInfo, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			GetPortInformation_V2(i_ports,o_portInfo,o_portsFailed, o_sync.Callback);
		}

		public void GetPortInformation_V2(GenericCallback i_sync, ref PortVector o_portInfo, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portInfo = (PortVector)i_sync[0];
            o_portsFailed = (StringVector)i_sync[1];
		}

		
		/// <summary>
		/// Has no in-arguments; the request carries only the out placeholder. The schema ties the
		/// result to layer 1 configuration done through the V2 path that useConfigLayerV2 selects.
		/// </summary>
		public void GetFailedPortsForLayer1(StringVector o_portsFailed, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetFailedPortsForLayer1");
			request.AddArg(o_portsFailed,typeof(StringVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetFailedPortsForLayer1(ref StringVector o_portsFailed)
		{
			GenericCallback callback = new GenericCallback();
			GetFailedPortsForLayer1(o_portsFailed, callback.Callback);
			callback.WaitOne();
            o_portsFailed = (StringVector)callback[0];
		}

		public void GetFailedPortsForLayer1(out GenericCallback o_sync, StringVector o_portsFailed)
		{
			o_sync = new GenericCallback();
			GetFailedPortsForLayer1(o_portsFailed, o_sync.Callback);
		}

		public void GetFailedPortsForLayer1(GenericCallback i_sync, ref StringVector o_portsFailed)
		{
			i_sync.WaitOne();
            o_portsFailed = (StringVector)i_sync[0];
		}

		
		/// <summary>
		/// Request with only a host name and no result. It has the same shape as
		/// ClearPcpuGrpTimeStamp apart from the method string.
		/// </summary>
		public void RemoveChassisConnectionCache(string i_chassisHostName, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("RemoveChassisConnectionCache");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void RemoveChassisConnectionCache(string i_chassisHostName)
		{
			GenericCallback callback = new GenericCallback();
			RemoveChassisConnectionCache(i_chassisHostName, callback.Callback);
			callback.WaitOne();
		}

		public void RemoveChassisConnectionCache(out GenericCallback o_sync, string i_chassisHostName)
		{
			o_sync = new GenericCallback();
			RemoveChassisConnectionCache(i_chassisHostName, o_sync.Callback);
		}

		public void RemoveChassisConnectionCache(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Takes a machine IP string and returns a version string in slot 0.
		/// </summary>
		public void GetVersion(string i_machineIp,string o_version, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetVersion");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddStringArg(o_version,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetVersion(string i_machineIp, ref string o_version)
		{
			GenericCallback callback = new GenericCallback();
			GetVersion(i_machineIp,o_version, callback.Callback);
			callback.WaitOne();
            o_version = (string)callback[0];
		}

		public void GetVersion(out GenericCallback o_sync, string i_machineIp, string o_version)
		{
			o_sync = new GenericCallback();
			GetVersion(i_machineIp,o_version, o_sync.Callback);
		}

		public void GetVersion(GenericCallback i_sync, ref string o_version)
		{
			i_sync.WaitOne();
            o_version = (string)i_sync[0];
		}

		
		/// <summary>
		/// Returns a CPDNicAddressVector. Each CPDNicAddress pairs a machine IP with a NIC id, and
		/// that is the type SetDhcp and SetStaticIp take and CPDConfigurePhysical's list holds.
		/// </summary>
		public void GetManagementNicVector(string i_machineIp,CPDNicAddressVector o_nicVector, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetManagementNicVector");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddArg(o_nicVector,typeof(CPDNicAddressVector),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetManagementNicVector(string i_machineIp, ref CPDNicAddressVector o_nicVector)
		{
			GenericCallback callback = new GenericCallback();
			GetManagementNicVector(i_machineIp,o_nicVector, callback.Callback);
			callback.WaitOne();
            o_nicVector = (CPDNicAddressVector)callback[0];
		}

		public void GetManagementNicVector(out GenericCallback o_sync, string i_machineIp, CPDNicAddressVector o_nicVector)
		{
			o_sync = new GenericCallback();
			GetManagementNicVector(i_machineIp,o_nicVector, o_sync.Callback);
		}

		public void GetManagementNicVector(GenericCallback i_sync, ref CPDNicAddressVector o_nicVector)
		{
			i_sync.WaitOne();
            o_nicVector = (CPDNicAddressVector)i_sync[0];
		}

		
		/// <summary>
		/// Two strings in the order machine IP, then host name. Their types are the same, so
		/// argument order is the only guard.
		/// </summary>
		public void SetHostname(string i_machineIp,string i_hostname, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetHostname");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddStringArg(i_hostname,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetHostname(string i_machineIp, string i_hostname)
		{
			GenericCallback callback = new GenericCallback();
			SetHostname(i_machineIp,i_hostname, callback.Callback);
			callback.WaitOne();
		}

		public void SetHostname(out GenericCallback o_sync, string i_machineIp, string i_hostname)
		{
			o_sync = new GenericCallback();
			SetHostname(i_machineIp,i_hostname, o_sync.Callback);
		}

		public void SetHostname(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// The DNS server is sent as an int32 through AddInt32Arg, not as a string. How the address
		/// is encoded in that int is not defined in this class.
		/// </summary>
		public void SetDnsServer(string i_machineIp,int i_dnsServer, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetDnsServer");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddInt32Arg(i_dnsServer,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetDnsServer(string i_machineIp, int i_dnsServer)
		{
			GenericCallback callback = new GenericCallback();
			SetDnsServer(i_machineIp,i_dnsServer, callback.Callback);
			callback.WaitOne();
		}

		public void SetDnsServer(out GenericCallback o_sync, string i_machineIp, int i_dnsServer)
		{
			o_sync = new GenericCallback();
			SetDnsServer(i_machineIp,i_dnsServer, o_sync.Callback);
		}

		public void SetDnsServer(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Same layout as GetVersion, with a different method string: machine IP in, version string
		/// out as slot 0.
		/// </summary>
		public void GetHardwareManagerBuildVersion(string i_machineIp,string o_version, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetHardwareManagerBuildVersion");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddStringArg(o_version,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetHardwareManagerBuildVersion(string i_machineIp, ref string o_version)
		{
			GenericCallback callback = new GenericCallback();
			GetHardwareManagerBuildVersion(i_machineIp,o_version, callback.Callback);
			callback.WaitOne();
            o_version = (string)callback[0];
		}

		public void GetHardwareManagerBuildVersion(out GenericCallback o_sync, string i_machineIp, string o_version)
		{
			o_sync = new GenericCallback();
			GetHardwareManagerBuildVersion(i_machineIp,o_version, o_sync.Callback);
		}

		public void GetHardwareManagerBuildVersion(GenericCallback i_sync, ref string o_version)
		{
			i_sync.WaitOne();
            o_version = (string)i_sync[0];
		}

		
		/// <summary>
		/// Sends a single CPDNicAddress struct through AddArg with its declared type. It takes no
		/// vector, so each request covers one NIC.
		/// </summary>
		public void SetDhcp(CPDNicAddress i_nicAddress, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetDhcp");
			request.AddArg(i_nicAddress,typeof(CPDNicAddress),eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetDhcp(CPDNicAddress i_nicAddress)
		{
			GenericCallback callback = new GenericCallback();
			SetDhcp(i_nicAddress, callback.Callback);
			callback.WaitOne();
		}

		public void SetDhcp(out GenericCallback o_sync, CPDNicAddress i_nicAddress)
		{
			o_sync = new GenericCallback();
			SetDhcp(i_nicAddress, o_sync.Callback);
		}

		public void SetDhcp(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// The NIC struct is followed by three int32 values in the fixed order ip, netmask,
		/// gateway. All three have the same type, so a swapped pair compiles and is sent as given.
		/// </summary>
		public void SetStaticIp(CPDNicAddress i_nicAddress,int i_ip,int i_netmask,int i_gateway, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetStaticIp");
			request.AddArg(i_nicAddress,typeof(CPDNicAddress),eArgumentDirection.kIn);
			request.AddInt32Arg(i_ip,eArgumentDirection.kIn);
			request.AddInt32Arg(i_netmask,eArgumentDirection.kIn);
			request.AddInt32Arg(i_gateway,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetStaticIp(CPDNicAddress i_nicAddress, int i_ip, int i_netmask, int i_gateway)
		{
			GenericCallback callback = new GenericCallback();
			SetStaticIp(i_nicAddress,i_ip,i_netmask,i_gateway, callback.Callback);
			callback.WaitOne();
		}

		public void SetStaticIp(out GenericCallback o_sync, CPDNicAddress i_nicAddress, int i_ip, int i_netmask, int i_gateway)
		{
			o_sync = new GenericCallback();
			SetStaticIp(i_nicAddress,i_ip,i_netmask,i_gateway, o_sync.Callback);
		}

		public void SetStaticIp(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// The dump comes back as one string in slot 0, so the whole dump arrives in a single
		/// result.
		/// </summary>
		public void GetKernelCrashDump(string i_machineIp,string o_crashDump, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetKernelCrashDump");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddStringArg(o_crashDump,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetKernelCrashDump(string i_machineIp, ref string o_crashDump)
		{
			GenericCallback callback = new GenericCallback();
			GetKernelCrashDump(i_machineIp,o_crashDump, callback.Callback);
			callback.WaitOne();
            o_crashDump = (string)callback[0];
		}

		public void GetKernelCrashDump(out GenericCallback o_sync, string i_machineIp, string o_crashDump)
		{
			o_sync = new GenericCallback();
			GetKernelCrashDump(i_machineIp,o_crashDump, o_sync.Callback);
		}

		public void GetKernelCrashDump(GenericCallback i_sync, ref string o_crashDump)
		{
			i_sync.WaitOne();
            o_crashDump = (string)i_sync[0];
		}

		
		/// <summary>
		/// Sends configuration text for a list of CPDNicAddress entries. ConfigurePhysicalForNics
		/// differs in addressing its NICs by ChNicAddress.
		/// </summary>
		public void CPDConfigurePhysical(CPDNicAddressVector i_nicAddressVector,string i_configuration, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("CPDConfigurePhysical");
			request.AddArg(i_nicAddressVector,typeof(CPDNicAddressVector),eArgumentDirection.kIn);
			request.AddStringArg(i_configuration,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void CPDConfigurePhysical(CPDNicAddressVector i_nicAddressVector, string i_configuration)
		{
			GenericCallback callback = new GenericCallback();
			CPDConfigurePhysical(i_nicAddressVector,i_configuration, callback.Callback);
			callback.WaitOne();
		}

		public void CPDConfigurePhysical(out GenericCallback o_sync, CPDNicAddressVector i_nicAddressVector, string i_configuration)
		{
			o_sync = new GenericCallback();
			CPDConfigurePhysical(i_nicAddressVector,i_configuration, o_sync.Callback);
		}

		public void CPDConfigurePhysical(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Bool result in slot 0. The parameter is spelled o_retVal here, but the layout is the
		/// same as PingChassis.
		/// </summary>
		public void DoesChassisSupportMultiNic(string i_chassisHostName,bool o_retVal, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("DoesChassisSupportMultiNic");
			request.AddStringArg(i_chassisHostName,eArgumentDirection.kIn);
			request.AddBoolArg(o_retVal,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void DoesChassisSupportMultiNic(string i_chassisHostName, ref bool o_retVal)
		{
			GenericCallback callback = new GenericCallback();
			DoesChassisSupportMultiNic(i_chassisHostName,o_retVal, callback.Callback);
			callback.WaitOne();
            o_retVal = (bool)callback[0];
		}

		public void DoesChassisSupportMultiNic(out GenericCallback o_sync, string i_chassisHostName, bool o_retVal)
		{
			o_sync = new GenericCallback();
			DoesChassisSupportMultiNic(i_chassisHostName,o_retVal, o_sync.Callback);
		}

		public void DoesChassisSupportMultiNic(GenericCallback i_sync, ref bool o_retVal)
		{
			i_sync.WaitOne();
            o_retVal = (bool)i_sync[0];
		}

		
		/// <summary>
		/// Machine IP in, version string out as slot 0. It has the same layout as GetVersion and
		/// GetHardwareManagerBuildVersion.
		/// </summary>
		public void GetIxOSVersion(string i_machineIp,string o_version, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetIxOSVersion");
			request.AddStringArg(i_machineIp,eArgumentDirection.kIn);
			request.AddStringArg(o_version,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetIxOSVersion(string i_machineIp, ref string o_version)
		{
			GenericCallback callback = new GenericCallback();
			GetIxOSVersion(i_machineIp,o_version, callback.Callback);
			callback.WaitOne();
            o_version = (string)callback[0];
		}

		public void GetIxOSVersion(out GenericCallback o_sync, string i_machineIp, string o_version)
		{
			o_sync = new GenericCallback();
			GetIxOSVersion(i_machineIp,o_version, o_sync.Callback);
		}

		public void GetIxOSVersion(GenericCallback i_sync, ref string o_version)
		{
			i_sync.WaitOne();
            o_version = (string)i_sync[0];
		}

		
		/// <summary>
		/// Targets the chain's master chassis by IP and sends the delay as an int32, which the
		/// schema gives in seconds. GetDelayStartTransmitTime reads the same value back.
		/// </summary>
		public void SetDelayStartTransmitTime(string i_masterChassisIp,int i_delay, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("SetDelayStartTransmitTime");
			request.AddStringArg(i_masterChassisIp,eArgumentDirection.kIn);
			request.AddInt32Arg(i_delay,eArgumentDirection.kIn);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void SetDelayStartTransmitTime(string i_masterChassisIp, int i_delay)
		{
			GenericCallback callback = new GenericCallback();
			SetDelayStartTransmitTime(i_masterChassisIp,i_delay, callback.Callback);
			callback.WaitOne();
		}

		public void SetDelayStartTransmitTime(out GenericCallback o_sync, string i_masterChassisIp, int i_delay)
		{
			o_sync = new GenericCallback();
			SetDelayStartTransmitTime(i_masterChassisIp,i_delay, o_sync.Callback);
		}

		public void SetDelayStartTransmitTime(GenericCallback i_sync)
		{
			i_sync.WaitOne();
		}

		
		/// <summary>
		/// Reads back the delay that SetDelayStartTransmitTime stores. The int out is unboxed from
		/// slot 0.
		/// </summary>
		public void GetDelayStartTransmitTime(string i_masterChassisIp,int o_delay, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetDelayStartTransmitTime");
			request.AddStringArg(i_masterChassisIp,eArgumentDirection.kIn);
			request.AddInt32Arg(o_delay,eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetDelayStartTransmitTime(string i_masterChassisIp, ref int o_delay)
		{
			GenericCallback callback = new GenericCallback();
			GetDelayStartTransmitTime(i_masterChassisIp,o_delay, callback.Callback);
			callback.WaitOne();
            o_delay = (int)callback[0];
		}

		public void GetDelayStartTransmitTime(out GenericCallback o_sync, string i_masterChassisIp, int o_delay)
		{
			o_sync = new GenericCallback();
			GetDelayStartTransmitTime(i_masterChassisIp,o_delay, o_sync.Callback);
		}

		public void GetDelayStartTransmitTime(GenericCallback i_sync, ref int o_delay)
		{
			i_sync.WaitOne();
            o_delay = (int)i_sync[0];
		}

		
		/// <summary>
		/// The enum out goes through AddArg with typeof(eTimeSource), and slot 0 is cast to
		/// eTimeSource, whose values 0 to 3 match the schema's choices.
		/// </summary>
		public void GetChassisTimeSource(string i_chassisIp,eTimeSource o_source, ArgumentsCallback i_callBack)
		{
			IXProtocolRequest request = _Context.CreateProtocolRequest(this);
		    request.Callback = i_callBack;

		    request.BeginRequest();
		    request.AddMethod("GetChassisTimeSource");
			request.AddStringArg(i_chassisIp,eArgumentDirection.kIn);
			request.AddArg(o_source,typeof(eTimeSource),eArgumentDirection.kOut);
			request.EndRequest();
		    _Context.QueueRequest(request, (null != i_callBack), false);
		}

		public void GetChassisTimeSource(string i_chassisIp, ref eTimeSource o_source)
		{
			GenericCallback callback = new GenericCallback();
			GetChassisTimeSource(i_chassisIp,o_source, callback.Callback);
			callback.WaitOne();
            o_source = (eTimeSource)callback[0];
		}

		public void GetChassisTimeSource(out GenericCallback o_sync, string i_chassisIp, eTimeSource o_source)
		{
			o_sync = new GenericCallback();
			GetChassisTimeSource(i_chassisIp,o_source, o_sync.Callback);
		}

		public void GetChassisTimeSource(GenericCallback i_sync, ref eTimeSource o_source)
		{
			i_sync.WaitOne();
            o_source = (eTimeSource)i_sync[0];
		}


		/// <summary>
		/// Returns the _Metaschema constant, so the schema this class reports is fixed at compile
		/// time.
		/// </summary>
		public override string _Schema
		{
			get
			{
				return _Metaschema;
			}
		}

		/// <summary>
		/// Class-level static settings: an instantiation flag set to false and a server class
		/// version of 1.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;

		
		/// <summary>
		/// XML description of this class: the two properties, each nested struct, list and enum,
		/// and one Method2 entry per remote call giving each argument's name, type and direction.
		/// It is a verbatim string, so quotes inside are doubled. The Argument order in each
		/// Method2 matches the order the builders add arguments, and the Choice values match the C#
		/// enum numbers.
		/// </summary>
		public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""ChassisConfig"" baseType="""">
  <description>Object to provide certain services related to Chassis and port CPUs.</description>
  <help>ChassisConfig object provides services to obtain Chassis and port configuration information,
	perform certain functions on the ports like takeOwnership, reboot port cpu etc.,, and
	configure port's layer1 parameters.
	</help>
  <PropertyNodeList nodeType=""Chassis"">
    <name>chassisChain</name>
    <description>The chassis chain object containing information about chassis chain.</description>
  </PropertyNodeList>
  <PropertyBoolean>
    <name>useConfigLayerV2</name>
    <description>Boolean to indicate whether to use ConfigLayerV2 for TestConfigure</description>
  </PropertyBoolean>
  <Struct name=""PortAddress"" version=""1"">
    <help>Structure to hold information about the complete address of a port in a chassis.</help>
    <Member name=""chassisHostName"" type=""string"" default="""" version=""1"">
      <help>DNS name of the chassis.</help>
    </Member>
    <Member name=""cardId"" type=""int32"" default=""0"" version=""1"">
      <help>Identifier of the card the port belongs to.</help>
    </Member>
    <Member name=""portId"" type=""int32"" default=""0"" version=""1"">
      <help>Identifier of the port.</help>
    </Member>
  </Struct>
  <List name=""PortAddressVector"" type=""ChassisConfig.PortAddress"">
    <help>List of Port address structure.</help>
  </List>
  <Enum name=""eLinkState"">
    <Choices>
      <Choice symbol=""kLinkUp"" value=""0"">
        <help>Represent the port Link up state.</help>
      </Choice>
      <Choice symbol=""kLinkLoopBack"" value=""1"">
        <help>Represent port Loop back state.</help>
      </Choice>
      <Choice symbol=""kLinkPPPUp"" value=""2"">
        <help>Represent the port Link pppUp state.</help>
      </Choice>
      <Choice symbol=""kLinkDown"" value=""3"">
        <help>Represent the port Link down state.</help>
      </Choice>
    </Choices>
    <help>Value of the port link state</help>
  </Enum>
  <Enum name=""eLayer1Type"">
    <Choices>
      <Choice symbol=""kLayer1GenericType"" value=""0"">
        <help>Generic type neither ethernet nor ATM.</help>
      </Choice>
      <Choice symbol=""kBasicEthernetGenericType"" value=""1"">
        <help>Basic Ethernet card type that only has autoNegotiate.</help>
      </Choice>
      <Choice symbol=""kEthernetFiberType"" value=""2"">
        <help>Card is of type SFPS4.</help>
      </Choice>
      <Choice symbol=""kEthernetFiberOnlyType"" value=""3"">
        <help>Card has only Fiber type.</help>
      </Choice>
      <Choice symbol=""kEthernetGenericType"" value=""4"">
        <help>Generic ethernet card like TXS4, TXS8 and ALM.</help>
      </Choice>
      <Choice symbol=""kEthernetELMType"" value=""5"">
        <help>Card of ELM type which has master/slave.</help>
      </Choice>
      <Choice symbol=""kEthernetDualPhyType"" value=""6"">
        <help>Card of type STXS4 with Copper/Fiber options.</help>
      </Choice>
      <Choice symbol=""kGigabitEthernetGenericType"" value=""7"">
        <help>Basic Gigabit Ethernet type.</help>
      </Choice>
      <Choice symbol=""kGigabitXAUIType"" value=""8"">
        <help>Card of XAUI type.</help>
      </Choice>
      <Choice symbol=""kGigabitXenPakType"" value=""9"">
        <help>Card of XenPAk type.</help>
      </Choice>
      <Choice symbol=""kFiberGenericType"" value=""10"">
        <help>Card to represnt generic Sonet type.</help>
      </Choice>
      <Choice symbol=""kATMGenericType"" value=""11"">
        <help>ATM type card.</help>
      </Choice>
      <Choice symbol=""kPOSGenericType"" value=""12"">
        <help>POS type card or ATM card in POS Mode.</help>
      </Choice>
      <Choice symbol=""kTenGigabitWANType"" value=""13"">
        <help>Card in 10 Gigabit LAN ethernet mode. </help>
      </Choice>
      <Choice symbol=""kTenGigabitLANType"" value=""14"">
        <help>Card in 10 gigabit WAN ethernet mode.</help>
      </Choice>
    </Choices>
    <help>The Layer1 type of the card.</help>
  </Enum>
  <Enum name=""eFileFormat"">
    <Choices>
      <Choice symbol=""kTxtFormat"" value=""0"">
        <help>a text file suitable for import into a database.</help>
      </Choice>
      <Choice symbol=""kCapFormat"" value=""1"">
        <help>a binary format for use with IxExplorer's File Import function.</help>
      </Choice>
      <Choice symbol=""kEncFormat"" value=""2"">
        <help>a binary format for use with NAI's Sniffer program (Snifer 4.x).</help>
      </Choice>
      <Choice symbol=""kEncOldFormat"" value=""3"">
        <help>a binary format for use with NAI's Sniffer program (Snifer 1.x).</help>
      </Choice>
    </Choices>
    <help>The type of the file</help>
  </Enum>
  <List name=""Layer1TypeList"" type=""ChassisConfig.eLayer1Type"">
    <help>List of enumerators of type eLayer1Type.</help>
  </List>
  <Struct name=""Port"" version=""1"">
    <help>Structure to hold information about a port.</help>
    <Member name=""portAddr"" type=""ChassisConfig.PortAddress"" version=""1"">
      <help>Embedded structure containing port Address information.</help>
    </Member>
    <Member name=""typeName"" type=""string"" version=""1"">
      <help>Typename of the port</help>
    </Member>
    <Member name=""owner"" type=""string"" version=""1"">
      <help>Name of the port owner.</help>
    </Member>
    <Member name=""linkSt"" type=""ChassisConfig.eLinkState"" version=""1"">
      <help>The link state of the port.</help>
    </Member>
    <Member name=""speed"" type=""int32"" version=""1"">
      <help>The link speed of the port.</help>
    </Member>
    <Member name=""duplex"" type=""int32"" version=""1"">
      <help>The duplex of the port(either half or full).</help>
    </Member>
    <Member name=""uniquePortNo"" type=""string"" version=""1"">
      <help>The unique identifier used to identify the port.
			     It is unique to the chassis/card/port combination.
			</help>
    </Member>
    <Member name=""layer1Class"" type=""string"" version=""1"">
      <help>String representing the layer1 class of the port. This can be Ethernet, ATM or POS.</help>
    </Member>
    <Member name=""allowedLayer1Type"" type=""ChassisConfig.Layer1TypeList"" version=""1"">
      <help>List of layer1types that can be applicable for this port in the current mode.</help>
    </Member>
  </Struct>
  <List name=""PortVector"" type=""ChassisConfig.Port"">
    <help>List of Port structures.</help>
  </List>
  <Struct name=""Card"" version=""1"">
    <help>Structure to hold information about a card in a chassis.</help>
    <Member name=""cardId"" type=""int32"" version=""1"">
      <help>Identifier of the card.</help>
    </Member>
    <Member name=""typeName"" type=""string"" version=""1"">
      <help>Name of card type.</help>
    </Member>
    <Member name=""cardVersion"" type=""int32"" version=""1"">
      <help>Version of the card.</help>
    </Member>
    <Member name=""fpgaVersion"" type=""int32"" version=""1"">
      <help>FPGA version of the card.</help>
    </Member>
    <Member name=""portVector"" type=""ChassisConfig.PortVector"" version=""1"">
      <help>List of port structures containing information about all
        	      the ports in the card.
        	</help>
    </Member>
  </Struct>
  <List name=""CardVector"" type=""ChassisConfig.Card"">
    <help>List of card structures.</help>
  </List>
  <List name=""StringVector"" type=""string"">
    <help>List of strings.</help>
  </List>
  <Struct name=""XPChassis"" version=""1"">
    <help>Structure to hold the complete information about a Chassis.</help>
    <Member name=""chassisId"" type=""int32"" version=""1"">
      <help>Identifier for the Chassis.</help>
    </Member>
    <Member name=""chassisName"" type=""string"" version=""1"">
      <help>Name of the Chassis.</help>
    </Member>
    <Member name=""managementIp"" type=""string"" version=""1"">
      <help>Management IP or the base address of the chassis.</help>
    </Member>
    <Member name=""typeName"" type=""string"" version=""1"">
      <help>Type of the chassis.</help>
    </Member>
    <Member name=""sequenceNumber"" type=""int32"" version=""1"">
      <help>A number indicating sequence of the chassis.</help>
    </Member>
    <Member name=""cardVector"" type=""ChassisConfig.CardVector"" version=""1"">
      <help>List of card strutures containing information
        	      about all the cards in the chassis.
        	</help>
    </Member>
    <Member name=""master"" type=""bool"" version=""1"">
      <help>boolean indicating whether the chassis is a master.(in a chain).</help>
    </Member>
  </Struct>
  <Enum name=""eTimeSource"">
    <Choices>
      <Choice symbol=""kInternal"" value=""0"">
        <help>Internal timing for chassis.</help>
      </Choice>
      <Choice symbol=""kGpsServer"" value=""1"">
        <help>GPS unit.</help>
      </Choice>
      <Choice symbol=""kCdma"" value=""2"">
        <help>CDMA unit.</help>
      </Choice>
      <Choice symbol=""kGpsAfd1Server"" value=""3"">
        <help>GPS receiver.</help>
      </Choice>
    </Choices>
    <help>Indicates the source for the time server for a chassis.</help>
  </Enum>
  <Struct name=""XPChassis2"" version=""1"">
    <help>Structure to hold the complete information about a Chassis.</help>
    <Member name=""chassisId"" type=""int32"" version=""1"">
      <help>Identifier for the Chassis.</help>
    </Member>
    <Member name=""chassisName"" type=""string"" version=""1"">
      <help>Name of the Chassis.</help>
    </Member>
    <Member name=""managementIp"" type=""string"" version=""1"">
      <help>Management IP or the base address of the chassis.</help>
    </Member>
    <Member name=""typeName"" type=""string"" version=""1"">
      <help>Type of the chassis.</help>
    </Member>
    <Member name=""sequenceNumber"" type=""int32"" version=""1"">
      <help>A number indicating sequence of the chassis.</help>
    </Member>
    <Member name=""cardVector"" type=""ChassisConfig.CardVector"" version=""1"">
      <help>List of card strutures containing information
        	      about all the cards in the chassis.
        	</help>
    </Member>
    <Member name=""master"" type=""bool"" version=""1"">
      <help>boolean indicating whether the chassis is a master.(in a chain).</help>
    </Member>
    <Member name=""cableLength"" type=""int32"" version=""1"">
      <help>Cable Length from previous chassis to the current chassis in a chain.</help>
    </Member>
    <Member name=""timeSource"" type=""ChassisConfig.eTimeSource"" version=""1"">
      <help>The time source for the chassis.</help>
    </Member>
  </Struct>
  <Struct name=""Layer1"" version=""1"">
    <help>Structure to hold information to set Layer1 information for the chassis.</help>
    <Member name=""chassisHostName"" type=""string"" version=""1"">
      <help>Host name of the chassis.</help>
    </Member>
    <Member name=""xml"" type=""string"" version=""1"">
      <help>XML string containing information about the layer1 settings.</help>
    </Member>
  </Struct>
  <Struct name=""PackagePort"" version=""1"">
    <help>Structure to hold information on Dod packages to download and the ports to download to..</help>
    <Member name=""portAddr"" type=""ChassisConfig.PortAddress"" version=""1"">
      <help>Port address structure conatining information regarding the port.</help>
    </Member>
    <Member name=""packages"" type=""ChassisConfig.StringVector"" version=""1"">
      <help>List of packages to download.</help>
    </Member>
  </Struct>
  <List name=""Layer1ConfigVector"" type=""ChassisConfig.Layer1"">
    <help>List of Layer1 structures.</help>
  </List>
  <List name=""PackagePortVector"" type=""ChassisConfig.PackagePort"">
    <help>List of packagePort structures.</help>
  </List>
  <List name=""LongVector"" type=""int32"">
    <help>List of longs.</help>
  </List>
  <List name=""BoolVector"" type=""bool"">
    <help>List of booleans.</help>
  </List>
  <Struct name=""ChNicAddress"" version=""1"">
    <help>Struct to represent Nic Address</help>
    <Member name=""chassisIp"" type=""string"" version=""1"">
      <help>Chassis ip</help>
    </Member>
    <Member name=""cardId"" type=""int32"" version=""1"">
      <help>Card id</help>
    </Member>
    <Member name=""portId"" type=""int32"" version=""1"">
      <help>Port id</help>
    </Member>
    <Member name=""nicId"" type=""int32"" version=""1"">
      <help>Nic id</help>
    </Member>
  </Struct>
  <Struct name=""ChNic"" version=""1"">
    <help>Struct representing a NIC</help>
    <Member name=""nicAddress"" type=""ChassisConfig.ChNicAddress"" version=""1"">
      <help>The id of the NIC</help>
    </Member>
    <Member name=""typeName"" type=""string"" version=""1"">
      <help>Name of the type</help>
    </Member>
    <Member name=""linkState"" type=""int32"" version=""1"">
      <help>Whether the link is up or down</help>
    </Member>
    <Member name=""speed"" type=""int32"" version=""1"">
      <help>Speed</help>
    </Member>
    <Member name=""duplex"" type=""int32"" version=""1"">
      <help>Whether half or full duplex</help>
    </Member>
    <Member name=""physicalType"" type=""ChassisConfig.eLayer1Type"" version=""1"">
      <help>Physical type</help>
    </Member>
  </Struct>
  <List name=""SeqNicVector"" type=""ChassisConfig.ChNic"">
    <help>List of NIC structures.</help>
  </List>
  <List name=""SeqNicAddressVector"" type=""ChassisConfig.ChNicAddress"">
    <help>List of Nic Addresses structures.</help>
  </List>
  <Enum name=""ePortAttribute"">
    <Choices>
      <Choice symbol=""kControlData"" value=""0"">
        <help>Attribute to represent control or data capability.</help>
      </Choice>
      <Choice symbol=""kPacketGroup"" value=""1"">
        <help>Packet group attribute representing regular and wide packet group.</help>
      </Choice>
      <Choice symbol=""kDataCaptureCapability"" value=""2"">
        <help>Data capture capability.</help>
      </Choice>
      <Choice symbol=""kMediaType"" value=""3"">
        <help>Media type of the card(copper of fiber).</help>
      </Choice>
      <Choice symbol=""kCardMode"" value=""4"">
        <help>Attribute to represent Mode of the card.</help>
      </Choice>
      <Choice symbol=""kSpeed"" value=""5"">
        <help>Speed attribute.</help>
      </Choice>
    </Choices>
    <help>Port attributes.</help>
  </Enum>
  <Enum name=""ePortCapabilityValues"">
    <Choices>
      <Choice symbol=""kControl"" value=""0"">
        <help>Denotes Control capability.</help>
      </Choice>
      <Choice symbol=""kData"" value=""1"">
        <help>Denotes data capability.</help>
      </Choice>
      <Choice symbol=""kRegularPacketGroup"" value=""2"">
        <help>Denotes regular packet group receive mode capability.</help>
      </Choice>
      <Choice symbol=""kWidePacketGroup"" value=""3"">
        <help>Denotes wide packet group receive mode capability.</help>
      </Choice>
      <Choice symbol=""kDataCaptureCapable"" value=""4"">
        <help>Denotes data capture capability.</help>
      </Choice>
      <Choice symbol=""kCopper"" value=""5"">
        <help>Denotes card supports copper.</help>
      </Choice>
      <Choice symbol=""kFiber"" value=""6"">
        <help>Denotes card supports fiber.</help>
      </Choice>
      <Choice symbol=""kGenericEthernetMode"" value=""7"">
        <help>Denotes the card supports generic ethernet.</help>
      </Choice>
      <Choice symbol=""kTenGigLANMode"" value=""8"">
        <help>Denotes the card supports 10 Gigabit LAN.</help>
      </Choice>
      <Choice symbol=""kTenGigWANMode"" value=""9"">
        <help>Denotes the card supports 10 gigabit WAN.</help>
      </Choice>
      <Choice symbol=""kATMMode"" value=""10"">
        <help>Denotes the card supports ATM.</help>
      </Choice>
      <Choice symbol=""kPOSMode"" value=""11"">
        <help>Denotes the card supports POS.</help>
      </Choice>
      <Choice symbol=""kOC48POSMode"" value=""12"">
        <help>Denotes the card supports OC 48 POS.</help>
      </Choice>
      <Choice symbol=""kOC192POSMode"" value=""13"">
        <help>Denotes that the card supports OC 192 POS.</help>
      </Choice>
      <Choice symbol=""kHalf10"" value=""14"">
        <help>Denotes the card supports 10 Half duplex speed.</help>
      </Choice>
      <Choice symbol=""kFull10"" value=""15"">
        <help>Denotes that the card supports 10 Full duplex speed.</help>
      </Choice>
      <Choice symbol=""kHalf100"" value=""16"">
        <help>Denotes that the card supports 100 Half duplex speed.</help>
      </Choice>
      <Choice symbol=""kFull100"" value=""17"">
        <help>Denotes the card supports 100 full duplex speed.</help>
      </Choice>
      <Choice symbol=""kFull1000"" value=""18"">
        <help>Denotes the card supports Gigabit speed.</help>
      </Choice>
    </Choices>
    <help>
    </help>
  </Enum>
  <Struct name=""CapabilityMatrix"" version=""1"">
    <help>Structure containing an enumerator denoting a particular kind of capability and a boolean that is true if the
              port has that capability. For example if the enum if kFiber and boolean is true it means the port supports fiber mode.</help>
    <Member name=""portAttrib"" type=""ChassisConfig.ePortCapabilityValues"" version=""1"">
      <help>The enumerator representing the capability</help>
    </Member>
    <Member name=""featureCapability"" type=""bool"" version=""1"">
      <help>Boolean value representing whether the capability value is supported or not.</help>
    </Member>
  </Struct>
  <List name=""CapabilityMatrixVector"" type=""ChassisConfig.CapabilityMatrix"">
    <help>List of capabilityMatrix structures.</help>
  </List>
  <Struct name=""PortAddressWithProperties"" version=""1"">
    <help>Structure representing the capability values of one port.</help>
    <Member name=""cardID"" type=""int32"" version=""1"">
      <help>Identifier of the card.</help>
    </Member>
    <Member name=""portID"" type=""int32"" version=""1"">
      <help>Identifier of the port.</help>
    </Member>
    <Member name=""capabilityVector"" type=""ChassisConfig.CapabilityMatrixVector"" version=""1"">
      <help>Capability list containing the information about the capability of the port.
	        The list has one capabilityMatrix for each ePortCapabilityValues enumerator.</help>
    </Member>
  </Struct>
  <List name=""PortAddressWithPropertiesVector"" type=""ChassisConfig.PortAddressWithProperties"">
    <help>List of PortAddressWithProperties structure.</help>
  </List>
  <List name=""PortCapabilityEnumVector"" type=""ChassisConfig.ePortCapabilityValues"">
    <help>List of Port attribute enumerators.</help>
  </List>
  <Method2 name=""EstablishConnection"">
    <help>Make a connection to the hardware manager.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>List of ports of which to take ownership.</help>
    </Argument>
    <Argument name=""retval"" type=""bool"" direction=""out"">
      <help>List of ports of which to take ownership.</help>
    </Argument>
  </Method2>
  <Method2 name=""TakeOwnership"">
    <help>-deprecated- Take the ownership( optionally can force the taking of ownership)of a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports of which to take ownership.</help>
    </Argument>
    <Argument name=""forced"" type=""bool"" direction=""in"">
      <help>Whether ownership should be taken forced.</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearOwnership"">
    <help>-deprecated- Clear the ownership( optionally can force the clearing of ownership)of a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports of which to clear ownership.</help>
    </Argument>
    <Argument name=""forced"" type=""bool"" direction=""in"">
      <help>Whether ownership should be force cleared.</help>
    </Argument>
  </Method2>
  <Method2 name=""TakeOwnership_V2"">
    <help>Take the ownership( optionally can force the taking of ownership) of a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports of which to take ownership.</help>
    </Argument>
    <Argument name=""forced"" type=""bool"" direction=""in"">
      <help>Whether ownership should be taken forced.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that could not be taken.</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearOwnership_V2"">
    <help>Take the ownership( optionally can force the taking of ownership)of a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports of which to take ownership.</help>
    </Argument>
    <Argument name=""forced"" type=""bool"" direction=""in"">
      <help>Whether ownership should be taken forced.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that could not be cleared.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetPortInformation"">
    <help>Get the current port information such as speed, link state etc., for a set of ports. </help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to get information.</help>
    </Argument>
    <Argument name=""portInfo"" type=""ChassisConfig.PortVector"" direction=""out"">
      <help>Reference to the port info structure.</help>
    </Argument>
  </Method2>
  <!--
    <Method2 name=""SetUserData"">
        <help>Set the user data information in the chassis.</help>
        <Argument name=""chassisHostName"" type=""string"" direction=""in"" >
			<help>Name of the chassis.</help>
        </Argument>
        <Argument name=""username"" type=""string"" direction=""in"" >
			<help>Name of the user.</help>
        </Argument>
        <Argument name=""comment"" type=""string"" direction=""in"" >
			<help>Comment to add.</help>
        </Argument>
        <Argument name=""timeout"" type=""int32"" direction=""in"" >
			<help>Timeout period in seconds.</help>
        </Argument>
    </Method2>
    -->
  <Method2 name=""ResetPortCpu"">
    <help>Reboot the port CPU</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to reboot.</help>
    </Argument>
  </Method2>
  <Method2 name=""ResetPortCpu_V2"">
    <help>Reboot the port CPU</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to reboot.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that failed to reboot.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetFactoryDefaults"">
    <help>Set the settings on the ports back to what was in factory defaults.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of Ports to set the factory defaults.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetFactoryDefaults_V2"">
    <help>Set the settings on the ports back to what was in factory defaults.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of Ports to set the factory defaults.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that failed to set to factory defaults.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetModeDefaults"">
    <help>Set the settings on the ports back to what was in mode defaults.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of Ports to set the factory defaults.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetModeDefaults_V2"">
    <help>Set the settings on the ports back to what was in mode defaults.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of Ports to set the mode defaults.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that failed to set to mode defaults.</help>
    </Argument>
  </Method2>
  <Method2 name=""ConfigurePhysical"">
    <help>Configure layer1 information on the ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Ports to write the changes to.</help>
    </Argument>
    <Argument name=""xml"" type=""string"" direction=""in"">
      <help>The string containing the xml data.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetBaseAddress"">
    <help>Method to set the base management ip address used for the ports.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>DNS name of the chassis.</help>
    </Argument>
    <Argument name=""baseIpAddress"" type=""string"" direction=""in"">
      <help>Base IP address to set to.</help>
    </Argument>
  </Method2>
  <Method2 name=""WriteChangesToPort"">
    <help>Method to enforce changes on the IxServer after making changes to a port via the chPort structure.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Ports to write the changes to.</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearPcpuGrpTimeStamp"">
    <help>Method to synchronize the time stamp on ports even within a chassis.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Dns name or IP address of the Chassis.</help>
    </Argument>
  </Method2>
  <Method2 name=""StartCapture"">
    <help>Method to start capture on ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to start capture</help>
    </Argument>
  </Method2>
  <Method2 name=""StopCapture"">
    <help>Method to stop capture on ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to stop capture</help>
    </Argument>
  </Method2>
  <Method2 name=""StartTransmit"">
    <help>Method to start transmsit.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to start transmit.</help>
    </Argument>
  </Method2>
  <Method2 name=""StopTransmit"">
    <help>Method to stop transmsit.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to stop transmit.</help>
    </Argument>
  </Method2>
  <Method2 name=""StartLatency"">
    <help>Method to start latency on ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to start latency</help>
    </Argument>
  </Method2>
  <Method2 name=""StopLatency"">
    <help>Method to stop latency on ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to stop latency</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearTimeStamp"">
    <help>Method to clear all time stamps in order to synchronize the time stamps throughout the chassis chain.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to clear the timestamps.</help>
    </Argument>
  </Method2>
  <Method2 name=""SwitchToCapture"">
    <help>Method to switch the ports to capture mode.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to capture mode.</help>
    </Argument>
  </Method2>
  <Method2 name=""SwitchToPacketGroup"">
    <help>Method to switch the ports to packet groups mode.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to packet groups mode.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that failed to switch to packets .</help>
    </Argument>
  </Method2>
  <Method2 name=""SwitchToWidePacketGroup"">
    <help>Method to switch the ports to wide packet groups mode.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to wide packet groups mode.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that failed to switch to wide packets.</help>
    </Argument>
  </Method2>
  <Method2 name=""SwitchToPacketStreams"">
    <help>Method to switch the ports to packet streams mode.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to packet streams mode.</help>
    </Argument>
  </Method2>
  <Method2 name=""SwitchToAdvancedScheduler"">
    <help>Method to switch to advanced streams scheduler mode.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to advanced streams scheduler mode.</help>
    </Argument>
  </Method2>
  <Method2 name=""SimulateLinkState"">
    <help>Method to simulate the link (up and down).</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to simulate the link.</help>
    </Argument>
    <Argument name=""linkStateUp"" type=""bool"" direction=""in"">
      <help>TRUE if you want to have the link up and FALSE if simulate cable disconnect</help>
    </Argument>
  </Method2>
  <Method2 name=""SetCaptureFile"">
    <help>Method to write the capture buffer to a file.</help>
    <Argument name=""port"" type=""string"" direction=""in"">
      <help>the port.</help>
    </Argument>
    <Argument name=""numPackets"" type=""int32"" direction=""in"">
      <help>Number of packets to retrieve.</help>
    </Argument>
    <Argument name=""exportFileName"" type=""string"" direction=""in"">
      <help>File name of the exported file capture buffer.</help>
    </Argument>
  </Method2>
  <Method2 name=""SetCaptureFile_V2"">
    <help>Method to write the capture buffer to a file.</help>
    <Argument name=""port"" type=""string"" direction=""in"">
      <help>the port.</help>
    </Argument>
    <Argument name=""numPackets"" type=""int32"" direction=""in"">
      <help>Number of packets to retrieve.</help>
    </Argument>
    <Argument name=""fileFormat"" type=""ChassisConfig.eFileFormat"" direction=""in"">
      <help>Format of the file.</help>
    </Argument>
    <Argument name=""outFile"" direction=""out"" type=""file"">
      <help>file on the client with capture buffer</help>
    </Argument>
  </Method2>
  <Method2 name=""ImportPrtFile_V2"">
    <help>Method to import a port configuration to a list of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to import the file.</help>
    </Argument>
    <Argument name=""inFile"" direction=""in"" type=""file"">
      <help>file port configuration</help>
    </Argument>
  </Method2>
  <Method2 name=""GetPortMemory"">
    <help>Method for getting the memory of a port.</help>
    <Argument name=""port"" type=""string"" direction=""in"">
      <help>the port.</help>
    </Argument>
    <Argument name=""mbytes"" type=""int32"" direction=""out"">
      <help>number of Mbytes of the CPU port.</help>
    </Argument>
  </Method2>
  <!--void GetMemory(in string port, out LongVector mbytesVector) raises (valdelin::Error);-->
  <Method2 name=""GetMemory"">
    <help>Method for getting the memory of a list of port.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to switch to advanced streams scheduler mode.</help>
    </Argument>
    <Argument name=""mbytesVector"" type=""ChassisConfig.LongVector"" direction=""out"">
      <help>list of number of Mbytes of the CPU ports.</help>
    </Argument>
  </Method2>
  <Method2 name=""FileBeginDownLoad"">
    <help>Method to signify beginning upload a File to the test server.This method must be used in conjunction with
    FileUploadSegment and FileEndDonwload.</help>
    <Argument name=""filename"" type=""string"">
      <help>Name of the file.</help>
    </Argument>
    <Argument name=""sessionId"" direction=""out"" type=""int32"">
      <help>Session ID for upload the fileto tgest server.</help>
    </Argument>
  </Method2>
  <Method2 name=""FileUploadSegment"">
    <help>Method to upload a segment to testServer. This method must be called using the sessionID obtained by a call to
    FileBeginDownload methof.</help>
    <Argument name=""sessionID"" type=""int32"">
      <help>The session ID for the upload.</help>
    </Argument>
    <Argument name=""segment"" type=""octets"">
      <help>The bytes containing the file segment.</help>
    </Argument>
  </Method2>
  <Method2 name=""FileEndDownLoad"">
    <help>Method to indicate that the file upload is complete.</help>
    <Argument name=""sessionID"" type=""int32"">
      <help>The session ID for the upload.</help>
    </Argument>
  </Method2>
  <Method2 name=""ImportPrtFile"">
    <help>Method to import a prt file.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to import the file</help>
    </Argument>
    <Argument name=""sessionID"" type=""int32"">
      <help>Session ID for importing the file.</help>
    </Argument>
    <Argument name=""retval"" type=""bool"" direction=""out"">
      <help>Return value of the method. If true, indicates success.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetChassisTopology"">
    <help>Get the complete information about the topology of the chassis, including card and port information.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Dns name or IP address of the Chassis.</help>
    </Argument>
    <Argument name=""chassis"" type=""ChassisConfig.XPChassis"" direction=""out"">
      <help>Reference to the structure containing the chassis topology information.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetDetailedChassisTopology"">
    <help>Get the complete information about the topology of the chassis, including card and port information. This method also
              returns the capabilities of each of the ports in the chassis.
        </help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Dns name or IP address of the Chassis.</help>
    </Argument>
    <Argument name=""chassis"" type=""ChassisConfig.XPChassis2"" direction=""out"">
      <help>Reference to the structure containing the chassis topology information.</help>
    </Argument>
    <Argument name=""portVec"" type=""ChassisConfig.PortAddressWithPropertiesVector"" direction=""out"">
      <help>Reference to the structure containing the Port capabilities information.</help>
    </Argument>
  </Method2>
  <Method2 name=""CreateChassisChain"">
    <help>Creates the chassis chain the chassis using the configured chassis chain information.</help>
  </Method2>
  <Method2 name=""EstablishChassisConnection"">
    <help>EstablishConnection to the chassis</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>DNS name of the chassis.</help>
    </Argument>
    <Argument name=""retval"" type=""string"" direction=""out"">
      <help>DNS name of ip address of the connected chassis. If already connected with a different
			alias, returns that alias.</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearStatistics"">
    <help>Method to start transmsit.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to clear statistics.</help>
    </Argument>
  </Method2>
  <Method2 name=""ClearStatistics_V2"">
    <help>Method to clear statistics. The method returns also the ports on which stats could not be cleared.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to clear statistics.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that could not be cleared of statistics.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetNicVector"">
    <help>Returns the list of Nics for a particular port</help>
    <Argument name=""uniquePortId"" type=""string"" direction=""in"">
      <help>Port id for which the Nics are required</help>
    </Argument>
    <Argument name=""nics"" type=""ChassisConfig.SeqNicVector"" direction=""out"">
      <help>Vector representing Nics</help>
    </Argument>
  </Method2>
  <Method2 name=""SetFactoryDefaultsForNics"">
    <help>Set the factory defaults</help>
    <Argument name=""nics"" type=""ChassisConfig.SeqNicAddressVector"" direction=""in"">
      <help>Nics for which the settings are to be made</help>
    </Argument>
  </Method2>
  <Method2 name=""ConfigurePhysicalForNics"">
    <help>Configure physical properties for Nics  </help>
    <Argument name=""nics"" type=""ChassisConfig.SeqNicAddressVector"" direction=""in"">
      <help>Vector of nics</help>
    </Argument>
    <Argument name=""xml"" type=""string"" direction=""in"">
      <help>xml file that contains the configuration information.</help>
    </Argument>
  </Method2>
  <Method2 name=""StartTrafficGeneration"">
    <help>Method to invoke a set of methods on a list of ports. This is a wrapper method that calls
              StopTransmit, StopLatency, ClearStatistics, ClearTimeStamp.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of  ports to call the wrapper API on.</help>
    </Argument>
  </Method2>
  <Method2 name=""InvokeTranslatorModuleFunc"">
    <help>Method to invoke a translator module function in a chassis.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Hostname of the chassis to talk to.</help>
    </Argument>
    <Argument name=""xml_in"" type=""string"" direction=""in"">
      <help>xml file to be sent to the translator Module</help>
    </Argument>
    <Argument name=""xmlStream"" type=""string"" direction=""out"">
      <help>xml file response from the translator Module</help>
    </Argument>
  </Method2>
  <Method2 name=""DownloadPackagesToPorts"">
    <help>Method to download one package to a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports to download to.</help>
    </Argument>
    <Argument name=""File"" type=""file"" direction=""in"">
      <help>Package to download.</help>
    </Argument>
    <Argument name=""fileName"" type=""string"" direction=""in"">
      <help>Package name to download.</help>
    </Argument>
  </Method2>
  <Method2 name=""DeletePackagesFromPorts"">
    <help>Method to delete packages from a set of ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>List of ports to delete packages from.</help>
    </Argument>
    <Argument name=""packages"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Package to delete.</help>
    </Argument>
  </Method2>
  <Method2 name=""InvokeTranslatorModuleFuncWithCompression"">
    <help>Method to call Translator module with compressed input and output streams.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Hostname of the chassis.</help>
    </Argument>
    <Argument name=""xml_in"" type=""file"" direction=""in"">
      <help>Compressed xml file stream  to be sent to the translator Module</help>
    </Argument>
    <Argument name=""xmlStream"" type=""file"" direction=""out"">
      <help>Compressed xml file stream received from the translator Module. </help>
    </Argument>
  </Method2>
  <Method2 name=""RebootPortCpuAndBlockUntilReady"">
    <help>Method to reboot the ports and then check if the ports are all ready.Method returns when all ports are ready.</help>
    <Argument name=""portsIn"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to reboot and check for status.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that could not be rebooted.</help>
    </Argument>
  </Method2>
  <Method2 name=""ConfigurePhysical_V2"">
    <help>Configure layer1 information on the ports and return failed ports.</help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Ports to write the changes to.</help>
    </Argument>
    <Argument name=""xml"" type=""string"" direction=""in"">
      <help>The string containing the xml data.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports that could not be set with Layer1 partamters.</help>
    </Argument>
  </Method2>
  <Method2 name=""PingChassis"">
    <help>Try connecting to chassis and see if it is up and Ixserver is also up</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>The string containing the chassisHostname.</help>
    </Argument>
    <Argument name=""retval"" type=""bool"" direction=""out"">
      <help>Return value of the method. If true, indicates success.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetPortInformation_V2"">
    <help>Get the current port information such as speed, link state etc., for a set of ports.
				Return the failed ports.
        </help>
    <Argument name=""ports"" type=""ChassisConfig.StringVector"" direction=""in"">
      <help>Set of ports to get port information.</help>
    </Argument>
    <Argument name=""portInfo"" type=""ChassisConfig.PortVector"" direction=""out"">
      <help>Reference to the port info structure.</help>
    </Argument>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports for which port information could not be obtained.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetFailedPortsForLayer1"">
    <help>Method to obtain failed ports from ConfigLayer_V2 through TestConfigure method.
        </help>
    <Argument name=""portsFailed"" type=""ChassisConfig.StringVector"" direction=""out"">
      <help>List of ports for Layer1 failed.</help>
    </Argument>
  </Method2>
  <Method2 name=""RemoveChassisConnectionCache"">
    <help>Remove Chassis Connection Cache from testserver.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>DNS name of the chassis.</help>
    </Argument>
  </Method2>
  <Struct name=""CPDNicAddress"" version=""1"">
    <help>Struct representing a NIC</help>
    <Member name=""machineIp"" type=""string"" version=""1"">
      <help>Machine ip</help>
    </Member>
    <Member name=""nicId"" type=""int32"" version=""1"">
      <help>NIC id</help>
    </Member>
  </Struct>
  <List name=""CPDNicAddressVector"" type=""ChassisConfig.CPDNicAddress"">
    <help>List of NIC structures.</help>
  </List>
  <Method2 name=""GetVersion"">
    <help>Returns the PCDAP version</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip.</help>
    </Argument>
    <Argument name=""version"" type=""string"" direction=""out"">
      <help>PCDAP version for the given machine ip</help>
    </Argument>
  </Method2>
  <Method2 name=""GetManagementNicVector"">
    <help>Returns a vector of nic addresses</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip</help>
    </Argument>
    <Argument name=""nicVector"" type=""ChassisConfig.CPDNicAddressVector"" direction=""out"">
      <help>Vector of nic addresses</help>
    </Argument>
  </Method2>
  <Method2 name=""SetHostname"">
    <help>Sets the host name for the given pcdap machine</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip</help>
    </Argument>
    <Argument name=""hostname"" type=""string"" direction=""in"">
      <help>Hostname to be set</help>
    </Argument>
  </Method2>
  <Method2 name=""SetDnsServer"">
    <help>Sets the dns server for the given pcdap machine</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip</help>
    </Argument>
    <Argument name=""dnsServer"" type=""int32"" direction=""in"">
      <help>Hostname to be set</help>
    </Argument>
  </Method2>
  <Method2 name=""GetHardwareManagerBuildVersion"">
    <help>Gets the version</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip</help>
    </Argument>
    <Argument name=""version"" type=""string"" direction=""out"">
      <help>Version</help>
    </Argument>
  </Method2>
  <Method2 name=""SetDhcp"">
    <help>Sets the nic to use DHCP</help>
    <Argument name=""nicAddress"" type=""ChassisConfig.CPDNicAddress"" direction=""in"">
      <help>Nic address</help>
    </Argument>
  </Method2>
  <Method2 name=""SetStaticIp"">
    <help>Sets the nic to use static ip</help>
    <Argument name=""nicAddress"" type=""ChassisConfig.CPDNicAddress"" direction=""in"">
      <help>Nic address</help>
    </Argument>
    <Argument name=""ip"" type=""int32"" direction=""in"">
      <help>Ip</help>
    </Argument>
    <Argument name=""netmask"" type=""int32"" direction=""in"">
      <help>Netmask</help>
    </Argument>
    <Argument name=""gateway"" type=""int32"" direction=""in"">
      <help>Gateway</help>
    </Argument>
  </Method2>
  <Method2 name=""GetKernelCrashDump"">
    <help>Returns the last kernel crash dump</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Machine ip</help>
    </Argument>
    <Argument name=""crashDump"" type=""string"" direction=""out"">
      <help>Kernel crash dump</help>
    </Argument>
  </Method2>
  <Method2 name=""CPDConfigurePhysical"">
    <help>Configures the physical properties</help>
    <Argument name=""nicAddressVector"" type=""ChassisConfig.CPDNicAddressVector"" direction=""in"">
      <help>Nic addresses</help>
    </Argument>
    <Argument name=""configuration"" type=""string"" direction=""in"">
      <help>Configuration to be set</help>
    </Argument>
  </Method2>
  <Method2 name=""DoesChassisSupportMultiNic"">
    <help>Returns true if the chassis is a PCDAP.</help>
    <Argument name=""chassisHostName"" type=""string"" direction=""in"">
      <help>Dns name or IP address of the Chassis.</help>
    </Argument>
    <Argument name=""retVal"" type=""bool"" direction=""out"">
      <help>Return value.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetIxOSVersion"">
    <help>Returns the IxosVersion at the specified chassis address</help>
    <Argument name=""machineIp"" type=""string"" direction=""in"">
      <help>Chassis Address.</help>
    </Argument>
    <Argument name=""version"" type=""string"" direction=""out"">
      <help>IXOS version</help>
    </Argument>
  </Method2>
  <Method2 name=""SetDelayStartTransmitTime"">
    <help>Set the number of seconds to delay test application after a start. Applicable for chassis chain.</help>
    <Argument name=""masterChassisIp"" type=""string"" direction=""in"">
      <help>The master of the chassis chain.</help>
    </Argument>
    <Argument name=""delay"" type=""int32"" direction=""in"">
      <help>The delay value to be set.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetDelayStartTransmitTime"">
    <help>Get the number of seconds to delay test application after a start. Applicable for chassis chain.</help>
    <Argument name=""masterChassisIp"" type=""string"" direction=""in"">
      <help>The master of the chassis chain.</help>
    </Argument>
    <Argument name=""delay"" type=""int32"" direction=""out"">
      <help>The return value.</help>
    </Argument>
  </Method2>
  <Method2 name=""GetChassisTimeSource"">
    <help>Get the source for the time server of the chassis.</help>
    <Argument name=""chassisIp"" type=""string"" direction=""in"">
      <help>The chassis IP.</help>
    </Argument>
    <Argument name=""source"" type=""ChassisConfig.eTimeSource"" direction=""out"">
      <help>The return value.</help>
    </Argument>
  </Method2>
</Node>
";
		
		/// <summary>
		/// Typed wrapper over PropertySubNodeList for the chassisChain property. Each member
		/// forwards to the base and casts to or from Chassis, so callers handle Chassis rather than
		/// object.
		/// </summary>
		public class Chassis_List : PropertySubNodeList {
			/// <summary>
			/// Passes typeof(Chassis) so the base knows the element type; the two false flags go to
			/// the base unchanged.
			/// </summary>
			public Chassis_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(Chassis), false, false)
			{
			}
			
			/// <summary>
			/// The new indexer hides the base one. The getter's cast throws InvalidCastException if
			/// the base holds anything that is not a Chassis, and index range checks are left to
			/// the base.
			/// </summary>
			public new Chassis this[int i_index]
			{
				get
				{
					return (Chassis)base[i_index];
				}
				set
				{
					base[i_index] = value;
				}
			}
			
			/// <summary>
			/// ToArray(typeof(Chassis)) builds an array typed for Chassis, which is why the cast to
			/// Chassis[] succeeds.
			/// </summary>
			public new Chassis[] ToArray()
			{
				return (Chassis[])ToArray(typeof(Chassis));
			}
			
			public void Insert(int i_index, Chassis i_value)
			{
				base.Insert(i_index, i_value);
			}
			
			public int Add(Chassis i_value)
			{
				return base.Add(i_value);
			}
			
			public bool Contains(Chassis i_value)
			{
				return base.Contains(i_value);
			}
			
			public int IndexOf(Chassis i_value)
			{
				return base.IndexOf(i_value);
			}
			
			public void Remove(Chassis i_value)
			{
				base.Remove(i_value);
			}
			
			/// <summary>
			/// Method form of the indexer getter. It goes through this[i_index], so it casts the
			/// same way.
			/// </summary>
			public Chassis Get(int i_index)
			{
				return this[i_index];
			}
		}
		
		/// <summary>
		/// Holds one port's location: chassis host name, card id and port id. The defaults are an
		/// empty host name and zeros, matching the default attributes in the schema. kVersion and
		/// ms_serverClassVersion are both 1, as is the struct's version attribute.
		/// </summary>
		public class PortAddress : UdtStruct
		{
			public const int kVersion = 1;
			
			public string chassisHostName
			{
				get { return m_chassisHostName; }
				// Setters store any value, null included, without checks; the same holds for every
				// struct below.
				set { m_chassisHostName = value; }
			}
			
			public int cardId
			{
				get { return m_cardId; }
				set { m_cardId = value; }
			}
			
			public int portId
			{
				get { return m_portId; }
				set { m_portId = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private string m_chassisHostName = String.Empty;
			private int m_cardId = 0;
			private int m_portId = 0;
			
			
			public PortAddress()
			{
			}
		}
		
		/// <summary>
		/// Typed list of PortAddress built on UdtList's InnerList. Each member wraps one InnerList
		/// call with the element type fixed, and ElementType reports PortAddress. The same pattern
		/// repeats for every *Vector and *List class below, with only the element type changed.
		/// </summary>
		public class PortAddressVector : UdtList
		{
			public new PortAddress this[int i_index]
			{
				// The getter casts what InnerList holds. An element stored as another type, for
				// example through an untyped base member, throws InvalidCastException here.
				get { return (PortAddress)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			/// <summary>
			/// Returns whatever InnerList.Add returns.
			/// </summary>
			public int Add(PortAddress i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, PortAddress i_value) { InnerList.Insert(i_index, i_value); }

			public PortAddress Get(int i_index) { return (PortAddress)(InnerList[i_index]); }

			/// <summary>
			/// InnerList.ToArray(typeof(PortAddress)) creates a PortAddress[], so the cast
			/// succeeds. An element of any other type in the list makes the conversion fail.
			/// </summary>
			public new PortAddress[] ToArray() { return (PortAddress[])(InnerList.ToArray(typeof(PortAddress))); }

			public void CopyTo(PortAddress[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(PortAddress[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			/// <summary>
			/// Copies i_count elements, starting at list index i_from, into i_array from position
			/// i_start. For example, i_from 2, i_start 0 and i_count 3 copy elements 2, 3 and 4
			/// into array slots 0 to 2.
			/// </summary>
			public void CopyTo(int i_from, PortAddress[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(PortAddress[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, PortAddress[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			/// <summary>
			/// Reports PortAddress as the element type. It must name the same type the casts above
			/// use.
			/// </summary>
			public override Type ElementType
			{
				get
				{
					return typeof(PortAddress);
				}
			}
		}
		
		/// <summary>
		/// List of eLayer1Type values. Elements are stored boxed, so Get and the indexer unbox them
		/// back to the enum.
		/// </summary>
		public class Layer1TypeList : UdtList
		{
			public new eLayer1Type this[int i_index]
			{
				get { return (eLayer1Type)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(eLayer1Type i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, eLayer1Type i_value) { InnerList.Insert(i_index, i_value); }

			public eLayer1Type Get(int i_index) { return (eLayer1Type)(InnerList[i_index]); }

			public new eLayer1Type[] ToArray() { return (eLayer1Type[])(InnerList.ToArray(typeof(eLayer1Type))); }

			public void CopyTo(eLayer1Type[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(eLayer1Type[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, eLayer1Type[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(eLayer1Type[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, eLayer1Type[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(eLayer1Type);
				}
			}
		}
		
		/// <summary>
		/// One port's reported state. The nested objects portAddr and allowedLayer1Type are created
		/// per instance, so two Ports share them only if a setter assigns the same object to both.
		/// </summary>
		public class Port : UdtStruct
		{
			public const int kVersion = 1;
			
			public PortAddress portAddr
			{
				get { return m_portAddr; }
				set { m_portAddr = value; }
			}
			
			public string typeName
			{
				get { return m_typeName; }
				set { m_typeName = value; }
			}
			
			public string owner
			{
				get { return m_owner; }
				set { m_owner = value; }
			}
			
			/// <summary>
			/// Defaults to kLinkUp because that is the enum's zero value, so a Port that was never
			/// filled reads as link up.
			/// </summary>
			public eLinkState linkSt
			{
				get { return m_linkSt; }
				set { m_linkSt = value; }
			}
			
			/// <summary>
			/// Plain int32; this class defines no unit or encoding for speed.
			/// </summary>
			public int speed
			{
				get { return m_speed; }
				set { m_speed = value; }
			}
			
			/// <summary>
			/// Also a plain int32. The schema describes it as half or full duplex but assigns no
			/// numbers to either.
			/// </summary>
			public int duplex
			{
				get { return m_duplex; }
				set { m_duplex = value; }
			}
			
			/// <summary>
			/// Per the schema, unique to the chassis, card and port combination.
			/// </summary>
			public string uniquePortNo
			{
				get { return m_uniquePortNo; }
				set { m_uniquePortNo = value; }
			}
			
			public string layer1Class
			{
				get { return m_layer1Class; }
				set { m_layer1Class = value; }
			}
			
			/// <summary>
			/// Starts as a new, empty Layer1TypeList for each Port.
			/// </summary>
			public Layer1TypeList allowedLayer1Type
			{
				get { return m_allowedLayer1Type; }
				set { m_allowedLayer1Type = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private PortAddress m_portAddr = new PortAddress();
			private string m_typeName = String.Empty;
			private string m_owner = String.Empty;
			private eLinkState m_linkSt = eLinkState.kLinkUp;
			private int m_speed = 0;
			private int m_duplex = 0;
			private string m_uniquePortNo = String.Empty;
			private string m_layer1Class = String.Empty;
			private Layer1TypeList m_allowedLayer1Type = new Layer1TypeList();
			
			
			public Port()
			{
			}
		}
		
		/// <summary>
		/// Typed list of Port; GetPortInformation and GetPortInformation_V2 return this type.
		/// </summary>
		public class PortVector : UdtList
		{
			public new Port this[int i_index]
			{
				get { return (Port)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(Port i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, Port i_value) { InnerList.Insert(i_index, i_value); }

			public Port Get(int i_index) { return (Port)(InnerList[i_index]); }

			public new Port[] ToArray() { return (Port[])(InnerList.ToArray(typeof(Port))); }

			public void CopyTo(Port[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(Port[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, Port[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(Port[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, Port[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(Port);
				}
			}
		}
		
		/// <summary>
		/// One card: id, type name, card and FPGA versions, and its ports as a PortVector that
		/// starts empty.
		/// </summary>
		public class Card : UdtStruct
		{
			public const int kVersion = 1;
			
			public int cardId
			{
				get { return m_cardId; }
				set { m_cardId = value; }
			}
			
			public string typeName
			{
				get { return m_typeName; }
				set { m_typeName = value; }
			}
			
			public int cardVersion
			{
				get { return m_cardVersion; }
				set { m_cardVersion = value; }
			}
			
			public int fpgaVersion
			{
				get { return m_fpgaVersion; }
				set { m_fpgaVersion = value; }
			}
			
			public PortVector portVector
			{
				get { return m_portVector; }
				set { m_portVector = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private int m_cardId = 0;
			private string m_typeName = String.Empty;
			private int m_cardVersion = 0;
			private int m_fpgaVersion = 0;
			private PortVector m_portVector = new PortVector();
			
			
			public Card()
			{
			}
		}
		
		/// <summary>
		/// Typed list of Card, nested in XPChassis and XPChassis2.
		/// </summary>
		public class CardVector : UdtList
		{
			public new Card this[int i_index]
			{
				get { return (Card)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(Card i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, Card i_value) { InnerList.Insert(i_index, i_value); }

			public Card Get(int i_index) { return (Card)(InnerList[i_index]); }

			public new Card[] ToArray() { return (Card[])(InnerList.ToArray(typeof(Card))); }

			public void CopyTo(Card[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(Card[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, Card[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(Card[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, Card[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(Card);
				}
			}
		}
		
		/// <summary>
		/// The list type for almost every port argument in ChassisConfig's methods. The format of
		/// the port strings is not defined in this class.
		/// </summary>
		public class StringVector : UdtList
		{
			public new string this[int i_index]
			{
				get { return (string)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(string i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, string i_value) { InnerList.Insert(i_index, i_value); }

			public string Get(int i_index) { return (string)(InnerList[i_index]); }

			/// <summary>
			/// Converts to a plain string[] through InnerList.ToArray(typeof(string)).
			/// </summary>
			public new string[] ToArray() { return (string[])(InnerList.ToArray(typeof(string))); }

			public void CopyTo(string[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(string[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, string[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(string[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, string[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(string);
				}
			}
		}
		
		/// <summary>
		/// Topology of one chassis as GetChassisTopology returns it: identity fields, a CardVector
		/// whose cards nest their PortVectors, and master, which per the schema marks the master of
		/// a chain.
		/// </summary>
		public class XPChassis : UdtStruct
		{
			public const int kVersion = 1;
			
			public int chassisId
			{
				get { return m_chassisId; }
				set { m_chassisId = value; }
			}
			
			public string chassisName
			{
				get { return m_chassisName; }
				set { m_chassisName = value; }
			}
			
			public string managementIp
			{
				get { return m_managementIp; }
				set { m_managementIp = value; }
			}
			
			public string typeName
			{
				get { return m_typeName; }
				set { m_typeName = value; }
			}
			
			/// <summary>
			/// Per the schema, the chassis's position in a sequence; it defaults to 0.
			/// </summary>
			public int sequenceNumber
			{
				get { return m_sequenceNumber; }
				set { m_sequenceNumber = value; }
			}
			
			public CardVector cardVector
			{
				get { return m_cardVector; }
				set { m_cardVector = value; }
			}
			
			public bool master
			{
				get { return m_master; }
				set { m_master = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private int m_chassisId = 0;
			private string m_chassisName = String.Empty;
			private string m_managementIp = String.Empty;
			private string m_typeName = String.Empty;
			private int m_sequenceNumber = 0;
			private CardVector m_cardVector = new CardVector();
			private bool m_master = false;
			
			
			public XPChassis()
			{
			}
		}
		
		/// <summary>
		/// Repeats XPChassis's seven members and adds cableLength and timeSource. It does not
		/// derive from XPChassis, so it cannot be passed where XPChassis is expected.
		/// GetDetailedChassisTopology returns this type.
		/// </summary>
		public class XPChassis2 : UdtStruct
		{
			public const int kVersion = 1;
			
			public int chassisId
			{
				get { return m_chassisId; }
				set { m_chassisId = value; }
			}
			
			public string chassisName
			{
				get { return m_chassisName; }
				set { m_chassisName = value; }
			}
			
			public string managementIp
			{
				get { return m_managementIp; }
				set { m_managementIp = value; }
			}
			
			public string typeName
			{
				get { return m_typeName; }
				set { m_typeName = value; }
			}
			
			public int sequenceNumber
			{
				get { return m_sequenceNumber; }
				set { m_sequenceNumber = value; }
			}
			
			public CardVector cardVector
			{
				get { return m_cardVector; }
				set { m_cardVector = value; }
			}
			
			public bool master
			{
				get { return m_master; }
				set { m_master = value; }
			}
			
			/// <summary>
			/// Per the schema, the cable length from the previous chassis in a chain, as an int32.
			/// </summary>
			public int cableLength
			{
				get { return m_cableLength; }
				set { m_cableLength = value; }
			}
			
			/// <summary>
			/// Defaults to kInternal, the enum's zero value.
			/// </summary>
			public eTimeSource timeSource
			{
				get { return m_timeSource; }
				set { m_timeSource = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private int m_chassisId = 0;
			private string m_chassisName = String.Empty;
			private string m_managementIp = String.Empty;
			private string m_typeName = String.Empty;
			private int m_sequenceNumber = 0;
			private CardVector m_cardVector = new CardVector();
			private bool m_master = false;
			private int m_cableLength = 0;
			private eTimeSource m_timeSource = eTimeSource.kInternal;
			
			
			public XPChassis2()
			{
			}
		}
		
		/// <summary>
		/// Pairs a chassis host name with a layer 1 XML string. It is the element type of
		/// Layer1ConfigVector.
		/// </summary>
		public class Layer1 : UdtStruct
		{
			public const int kVersion = 1;
			
			public string chassisHostName
			{
				get { return m_chassisHostName; }
				set { m_chassisHostName = value; }
			}
			
			public string xml
			{
				get { return m_xml; }
				set { m_xml = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private string m_chassisHostName = String.Empty;
			private string m_xml = String.Empty;
			
			
			public Layer1()
			{
			}
		}
		
		/// <summary>
		/// One port address with the package names for it. Both members start as new, empty
		/// objects.
		/// </summary>
		public class PackagePort : UdtStruct
		{
			public const int kVersion = 1;
			
			public PortAddress portAddr
			{
				get { return m_portAddr; }
				set { m_portAddr = value; }
			}
			
			public StringVector packages
			{
				get { return m_packages; }
				set { m_packages = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private PortAddress m_portAddr = new PortAddress();
			private StringVector m_packages = new StringVector();
			
			
			public PackagePort()
			{
			}
		}
		
		/// <summary>
		/// Typed list of Layer1 entries.
		/// </summary>
		public class Layer1ConfigVector : UdtList
		{
			public new Layer1 this[int i_index]
			{
				get { return (Layer1)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(Layer1 i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, Layer1 i_value) { InnerList.Insert(i_index, i_value); }

			public Layer1 Get(int i_index) { return (Layer1)(InnerList[i_index]); }

			public new Layer1[] ToArray() { return (Layer1[])(InnerList.ToArray(typeof(Layer1))); }

			public void CopyTo(Layer1[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(Layer1[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, Layer1[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(Layer1[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, Layer1[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(Layer1);
				}
			}
		}
		
		/// <summary>
		/// Typed list of PackagePort entries.
		/// </summary>
		public class PackagePortVector : UdtList
		{
			public new PackagePort this[int i_index]
			{
				get { return (PackagePort)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(PackagePort i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, PackagePort i_value) { InnerList.Insert(i_index, i_value); }

			public PackagePort Get(int i_index) { return (PackagePort)(InnerList[i_index]); }

			public new PackagePort[] ToArray() { return (PackagePort[])(InnerList.ToArray(typeof(PackagePort))); }

			public void CopyTo(PackagePort[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(PackagePort[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, PackagePort[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(PackagePort[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, PackagePort[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(PackagePort);
				}
			}
		}
		
		/// <summary>
		/// Elements are int, matching type int32 in the schema's LongVector entry; GetMemory
		/// returns sizes in this type. The indexer's unboxing cast requires each stored object to
		/// be exactly an int.
		/// </summary>
		public class LongVector : UdtList
		{
			public new int this[int i_index]
			{
				get { return (int)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(int i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, int i_value) { InnerList.Insert(i_index, i_value); }

			public int Get(int i_index) { return (int)(InnerList[i_index]); }

			public new int[] ToArray() { return (int[])(InnerList.ToArray(typeof(int))); }

			public void CopyTo(int[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(int[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, int[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(int[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, int[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(int);
				}
			}
		}
		
		/// <summary>
		/// Typed list of bool. Elements are boxed on Add and unboxed on read.
		/// </summary>
		public class BoolVector : UdtList
		{
			public new bool this[int i_index]
			{
				get { return (bool)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(bool i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, bool i_value) { InnerList.Insert(i_index, i_value); }

			public bool Get(int i_index) { return (bool)(InnerList[i_index]); }

			public new bool[] ToArray() { return (bool[])(InnerList.ToArray(typeof(bool))); }

			public void CopyTo(bool[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(bool[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, bool[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(bool[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, bool[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(bool);
				}
			}
		}
		
		/// <summary>
		/// The numbers are kept equal to the schema's Choice values 0 to 3, so any change must be
		/// made in both places.
		/// </summary>
		public enum eLinkState
		{
			kLinkUp = 0,
			kLinkLoopBack = 1,
			kLinkPPPUp = 2,
			kLinkDown = 3,
		}
		
		/// <summary>
		/// Fifteen values, 0 to 14, equal to the schema. Port.allowedLayer1Type and
		/// ChNic.physicalType use this enum.
		/// </summary>
		public enum eLayer1Type
		{
			kLayer1GenericType = 0,
			kBasicEthernetGenericType = 1,
			kEthernetFiberType = 2,
			kEthernetFiberOnlyType = 3,
			kEthernetGenericType = 4,
			kEthernetELMType = 5,
			kEthernetDualPhyType = 6,
			kGigabitEthernetGenericType = 7,
			kGigabitXAUIType = 8,
			kGigabitXenPakType = 9,
			kFiberGenericType = 10,
			kATMGenericType = 11,
			kPOSGenericType = 12,
			kTenGigabitWANType = 13,
			kTenGigabitLANType = 14,
		}
		
		/// <summary>
		/// Four formats for SetCaptureFile_V2. Per the schema, kTxtFormat is text for database
		/// import and the other three are binary formats.
		/// </summary>
		public enum eFileFormat
		{
			kTxtFormat = 0,
			kCapFormat = 1,
			kEncFormat = 2,
			kEncOldFormat = 3,
		}
		
		/// <summary>
		/// Full NIC address: chassis IP, card, port and NIC id. It defaults to an empty IP and
		/// zeros.
		/// </summary>
		public class ChNicAddress : UdtStruct
		{
			public const int kVersion = 1;
			
			public string chassisIp
			{
				get { return m_chassisIp; }
				set { m_chassisIp = value; }
			}
			
			public int cardId
			{
				get { return m_cardId; }
				set { m_cardId = value; }
			}
			
			public int portId
			{
				get { return m_portId; }
				set { m_portId = value; }
			}
			
			public int nicId
			{
				get { return m_nicId; }
				set { m_nicId = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private string m_chassisIp = String.Empty;
			private int m_cardId = 0;
			private int m_portId = 0;
			private int m_nicId = 0;
			
			
			public ChNicAddress()
			{
			}
		}
		
		/// <summary>
		/// One NIC's state. linkState is a plain int rather than an eLinkState, and physicalType
		/// defaults to kLayer1GenericType.
		/// </summary>
		public class ChNic : UdtStruct
		{
			public const int kVersion = 1;
			
			public ChNicAddress nicAddress
			{
				get { return m_nicAddress; }
				set { m_nicAddress = value; }
			}
			
			public string typeName
			{
				get { return m_typeName; }
				set { m_typeName = value; }
			}
			
			public int linkState
			{
				get { return m_linkState; }
				set { m_linkState = value; }
			}
			
			public int speed
			{
				get { return m_speed; }
				set { m_speed = value; }
			}
			
			public int duplex
			{
				get { return m_duplex; }
				set { m_duplex = value; }
			}
			
			public eLayer1Type physicalType
			{
				get { return m_physicalType; }
				set { m_physicalType = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private ChNicAddress m_nicAddress = new ChNicAddress();
			private string m_typeName = String.Empty;
			private int m_linkState = 0;
			private int m_speed = 0;
			private int m_duplex = 0;
			private eLayer1Type m_physicalType = eLayer1Type.kLayer1GenericType;
			
			
			public ChNic()
			{
			}
		}
		
		/// <summary>
		/// Typed list of ChNic; GetNicVector returns this type.
		/// </summary>
		public class SeqNicVector : UdtList
		{
			public new ChNic this[int i_index]
			{
				get { return (ChNic)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(ChNic i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, ChNic i_value) { InnerList.Insert(i_index, i_value); }

			public ChNic Get(int i_index) { return (ChNic)(InnerList[i_index]); }

			public new ChNic[] ToArray() { return (ChNic[])(InnerList.ToArray(typeof(ChNic))); }

			public void CopyTo(ChNic[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(ChNic[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, ChNic[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(ChNic[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, ChNic[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(ChNic);
				}
			}
		}
		
		/// <summary>
		/// Typed list of ChNicAddress, the target list for the *ForNics methods.
		/// </summary>
		public class SeqNicAddressVector : UdtList
		{
			public new ChNicAddress this[int i_index]
			{
				get { return (ChNicAddress)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(ChNicAddress i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, ChNicAddress i_value) { InnerList.Insert(i_index, i_value); }

			public ChNicAddress Get(int i_index) { return (ChNicAddress)(InnerList[i_index]); }

			public new ChNicAddress[] ToArray() { return (ChNicAddress[])(InnerList.ToArray(typeof(ChNicAddress))); }

			public void CopyTo(ChNicAddress[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(ChNicAddress[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, ChNicAddress[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(ChNicAddress[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, ChNicAddress[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(ChNicAddress);
				}
			}
		}
		
		/// <summary>
		/// Six attribute categories, 0 to 5, equal to the schema's ePortAttribute choices.
		/// </summary>
		public enum ePortAttribute
		{
			kControlData = 0,
			kPacketGroup = 1,
			kDataCaptureCapability = 2,
			kMediaType = 3,
			kCardMode = 4,
			kSpeed = 5,
		}
		
		/// <summary>
		/// One capability flag: an ePortCapabilityValues and whether the port has it. The schema's
		/// example is kFiber with true, meaning the port supports fiber. The defaults are kControl
		/// and false.
		/// </summary>
		public class CapabilityMatrix : UdtStruct
		{
			public const int kVersion = 1;
			
			public ePortCapabilityValues portAttrib
			{
				get { return m_portAttrib; }
				set { m_portAttrib = value; }
			}
			
			public bool featureCapability
			{
				get { return m_featureCapability; }
				set { m_featureCapability = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private ePortCapabilityValues m_portAttrib = ePortCapabilityValues.kControl;
			private bool m_featureCapability = false;
			
			
			public CapabilityMatrix()
			{
			}
		}
		
		/// <summary>
		/// Per the schema, this holds one CapabilityMatrix for each of the nineteen
		/// ePortCapabilityValues.
		/// </summary>
		public class CapabilityMatrixVector : UdtList
		{
			public new CapabilityMatrix this[int i_index]
			{
				get { return (CapabilityMatrix)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(CapabilityMatrix i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, CapabilityMatrix i_value) { InnerList.Insert(i_index, i_value); }

			public CapabilityMatrix Get(int i_index) { return (CapabilityMatrix)(InnerList[i_index]); }

			public new CapabilityMatrix[] ToArray() { return (CapabilityMatrix[])(InnerList.ToArray(typeof(CapabilityMatrix))); }

			public void CopyTo(CapabilityMatrix[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(CapabilityMatrix[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, CapabilityMatrix[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(CapabilityMatrix[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, CapabilityMatrix[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(CapabilityMatrix);
				}
			}
		}
		
		/// <summary>
		/// Card and port ids, spelled cardID and portID here, with the capability list. It holds no
		/// chassis name; GetDetailedChassisTopology returns it alongside one XPChassis2.
		/// </summary>
		public class PortAddressWithProperties : UdtStruct
		{
			public const int kVersion = 1;
			
			public int cardID
			{
				get { return m_cardID; }
				set { m_cardID = value; }
			}
			
			public int portID
			{
				get { return m_portID; }
				set { m_portID = value; }
			}
			
			public CapabilityMatrixVector capabilityVector
			{
				get { return m_capabilityVector; }
				set { m_capabilityVector = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private int m_cardID = 0;
			private int m_portID = 0;
			private CapabilityMatrixVector m_capabilityVector = new CapabilityMatrixVector();
			
			
			public PortAddressWithProperties()
			{
			}
		}
		
		/// <summary>
		/// Typed list returned as the second out value, slot 1, of GetDetailedChassisTopology.
		/// </summary>
		public class PortAddressWithPropertiesVector : UdtList
		{
			public new PortAddressWithProperties this[int i_index]
			{
				get { return (PortAddressWithProperties)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(PortAddressWithProperties i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, PortAddressWithProperties i_value) { InnerList.Insert(i_index, i_value); }

			public PortAddressWithProperties Get(int i_index) { return (PortAddressWithProperties)(InnerList[i_index]); }

			public new PortAddressWithProperties[] ToArray() { return (PortAddressWithProperties[])(InnerList.ToArray(typeof(PortAddressWithProperties))); }

			public void CopyTo(PortAddressWithProperties[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(PortAddressWithProperties[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, PortAddressWithProperties[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(PortAddressWithProperties[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, PortAddressWithProperties[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(PortAddressWithProperties);
				}
			}
		}
		
		/// <summary>
		/// Nineteen values, 0 to 18, equal to the schema's choices. CapabilityMatrix and
		/// PortCapabilityEnumVector use this enum.
		/// </summary>
		public enum ePortCapabilityValues
		{
			kControl = 0,
			kData = 1,
			kRegularPacketGroup = 2,
			kWidePacketGroup = 3,
			kDataCaptureCapable = 4,
			kCopper = 5,
			kFiber = 6,
			kGenericEthernetMode = 7,
			kTenGigLANMode = 8,
			kTenGigWANMode = 9,
			kATMMode = 10,
			kPOSMode = 11,
			kOC48POSMode = 12,
			kOC192POSMode = 13,
			kHalf10 = 14,
			kFull10 = 15,
			kHalf100 = 16,
			kFull100 = 17,
			kFull1000 = 18,
		}
		
		/// <summary>
		/// Typed list of capability enum values, stored boxed like the other enum lists.
		/// </summary>
		public class PortCapabilityEnumVector : UdtList
		{
			public new ePortCapabilityValues this[int i_index]
			{
				get { return (ePortCapabilityValues)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(ePortCapabilityValues i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, ePortCapabilityValues i_value) { InnerList.Insert(i_index, i_value); }

			public ePortCapabilityValues Get(int i_index) { return (ePortCapabilityValues)(InnerList[i_index]); }

			public new ePortCapabilityValues[] ToArray() { return (ePortCapabilityValues[])(InnerList.ToArray(typeof(ePortCapabilityValues))); }

			public void CopyTo(ePortCapabilityValues[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(ePortCapabilityValues[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, ePortCapabilityValues[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(ePortCapabilityValues[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, ePortCapabilityValues[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(ePortCapabilityValues);
				}
			}
		}
		
		/// <summary>
		/// NIC address given as a machine IP string plus a NIC id. SetDhcp, SetStaticIp and
		/// CPDConfigurePhysical take this type.
		/// </summary>
		public class CPDNicAddress : UdtStruct
		{
			public const int kVersion = 1;
			
			public string machineIp
			{
				get { return m_machineIp; }
				set { m_machineIp = value; }
			}
			
			public int nicId
			{
				get { return m_nicId; }
				set { m_nicId = value; }
			}
			
			internal static int ms_serverClassVersion = 1;
			private string m_machineIp = String.Empty;
			private int m_nicId = 0;
			
			
			public CPDNicAddress()
			{
			}
		}
		
		/// <summary>
		/// Typed list of CPDNicAddress; GetManagementNicVector returns it and CPDConfigurePhysical
		/// takes it.
		/// </summary>
		public class CPDNicAddressVector : UdtList
		{
			public new CPDNicAddress this[int i_index]
			{
				get { return (CPDNicAddress)(InnerList[i_index]); }
				set { InnerList[i_index] = value; }
			}

			public int Add(CPDNicAddress i_value) { return InnerList.Add(i_value); }

			public void Insert(int i_index, CPDNicAddress i_value) { InnerList.Insert(i_index, i_value); }

			public CPDNicAddress Get(int i_index) { return (CPDNicAddress)(InnerList[i_index]); }

			public new CPDNicAddress[] ToArray() { return (CPDNicAddress[])(InnerList.ToArray(typeof(CPDNicAddress))); }

			public void CopyTo(CPDNicAddress[] i_array) { InnerList.CopyTo(i_array); }

			public void CopyTo(CPDNicAddress[] i_array, int i_start) { InnerList.CopyTo(i_array, i_start); }

			public void CopyTo(int i_from, CPDNicAddress[] i_array, int i_start, int i_count) { InnerList.CopyTo(i_from, i_array, i_start, i_count); }

			public void AddRange(CPDNicAddress[] i_array) { InnerList.AddRange(i_array); }

			public void InsertRange(int i_index, CPDNicAddress[] i_array) { InnerList.InsertRange(i_index, i_array); }
			
			public override Type ElementType
			{
				get
				{
					return typeof(CPDNicAddress);
				}
			}
		}
		
		/// <summary>
		/// Four time sources, 0 to 3, equal to the schema. XPChassis2.timeSource and
		/// GetChassisTimeSource use this enum.
		/// </summary>
		public enum eTimeSource
		{
			kInternal = 0,
			kGpsServer = 1,
			kCdma = 2,
			kGpsAfd1Server = 3,
		}
	}
}
