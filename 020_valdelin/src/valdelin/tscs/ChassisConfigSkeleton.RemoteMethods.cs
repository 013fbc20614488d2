/*
 * Exposes a ChassisConfigSkeleton to remote callers through three pieces: a bool property that
 * notifies observers when its value changes, a lookup that turns a method fingerprint into an
 * XRemoteMethod from the static ms_Methods table, and one static handler per remote operation.
 * Each handler receives the target ServerObjectBase and an XmlRequestContext. Every handler runs
 * the same fixed sequence inside a using block over a Lock built from the target object: read the
 * positional arguments with GetArg, call ReleaseArgs, call the matching _impl method on the
 * object, then BeginResponse, one AddRetval per out value in declaration order, and
 * EndAndSendResponse.
 */
namespace valdelin.tscs {
	#region Generated implementation support code

	using System;

	using valdelin.ct;


	public abstract partial class ChassisConfigSkeleton : valdelin.ct.XProtocolObject {

		/// <summary>
		/// This data member wraps the field "useConfigLayerV2" exposed via the
		/// XP idl interface. It merely reflects the current state of the underlying
		/// field. Any observer registered will be notified upon a change.
		/// </summary>
		[valdelin.ct.SerializableProperty]
		public bool useConfigLayerV2 {
			get {
				return m_useConfigLayerV2.v;
			}
			set {
				// The old value is boxed once and reused for both the equality check and the two
				// ValueChangeEvent payloads, so both events report the same old/new pair.
				object oldVal = m_useConfigLayerV2.v;
				// Object.Equals compares the boxed bools by value. For example, writing true over
				// true returns here, and neither event is raised. Only an actual change notifies
				// anyone.
				if ( Object.Equals( oldVal, value ) ) return;
				// Changing subscribers run synchronously, before the field is written, so a
				// handler that reads the property still sees the old value. They are skipped when
				// there are no subscribers or when the current ExecContext has DisableEvents set.
				if ( m_eventUseConfigLayerV2Changing != null &&
				     !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
					m_eventUseConfigLayerV2Changing( this,
							new valdelin.ct.ValueChangeEvent( m_useConfigLayerV2.Name, oldVal, value ) );
				}
				// The write sits between the two notifications. Moving it would change what
				// Changing and Changed subscribers observe through the getter.
				m_useConfigLayerV2.v = value;
				// Unlike the Changing event, this path does not check DisableEvents. The handler,
				// the sender and a fresh ValueChangeEvent are passed to ProcessEvent, so when and
				// how Changed subscribers run is decided by the execution context.
				if ( m_eventUseConfigLayerV2Changed != null ) {
					valdelin.ct.ExecContext.CurrentContext.ProcessEvent(
							m_eventUseConfigLayerV2Changed, this,
							new valdelin.ct.ValueChangeEvent(
									m_useConfigLayerV2.Name, oldVal, value ) );
				}
			}
		}





		
		/// <summary>
		/// Resolves a fingerprint by indexing the shared static ms_Methods table and casting the
		/// entry to XRemoteMethod, with no instance needed.
		/// </summary>
		public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(
				string i_fingerprint ) {
			return ( (valdelin.ct.XRemoteMethod) ms_Methods[ i_fingerprint ] );
		}

		/// <summary>
		/// Performs exactly the same lookup as GetRemoteMethodStatic against the same static table,
		/// so every instance resolves a given fingerprint to the same entry. Any change to one
		/// lookup should be mirrored in the other.
		/// </summary>
		public override valdelin.ct.XRemoteMethod GetRemoteMethod( string i_fingerprint ) {
			return ( (valdelin.ct.XRemoteMethod) ms_Methods[ i_fingerprint ] );
		}

		/// <summary>
		/// Reads one string argument, passes it to EstablishConnection_impl, and sends back the
		/// bool the implementation assigns as the single return value.
		/// </summary>
		private static void Xml_EstablishConnection_1(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_str;
			bool o_bl;
			// The Lock is disposed when the block exits, normally or by exception, so argument
			// reading, the _impl call and the response all happen within its lifetime. If _impl
			// throws, BeginResponse is never reached and this handler sends no response.
			using ( var x = new Lock( i_object ) ) {
				// GetArg is given both the expected type and the zero-based position. The position
				// must match the order in which the caller sent the arguments, and the cast fails
				// if the stored object is of another type.
				m_str = (string) i_context.GetArg( typeof( string ), 0 );

				// All GetArg calls precede ReleaseArgs in every handler. Any new argument read has
				// to be placed above this call.
				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).EstablishConnection_impl( m_str, out o_bl );

				// The response is framed as begin, then one AddRetval per out value, then
				// end-and-send. The language guarantees that o_bl was assigned by the _impl before
				// it is added here.
				i_context.BeginResponse();
				i_context.AddRetval( o_bl );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list at position 0 and a bool flag at position 1, and returns nothing but
		/// an empty acknowledgement.
		/// </summary>
		private static void Xml_TakeOwnership_2(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			bool m_takePrivilege;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				// The (bool) cast unboxes, so GetArg must return a boxed bool. A null or a
				// differently typed object throws here, before TakeOwnership_impl runs.
				m_takePrivilege = (bool) i_context.GetArg( typeof( bool ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).TakeOwnership_impl( m_portList, m_takePrivilege );

				// With no out values, the response is begun and ended with nothing added. The
				// caller still receives a reply, but only after _impl has returned.
				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Same argument layout as the TakeOwnership handler, but the bool at position 1 is passed
		/// on as the forced flag.
		/// </summary>
		private static void Xml_ClearOwnership_3(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			bool m_forced;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_forced = (bool) i_context.GetArg( typeof( bool ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ClearOwnership_impl( m_portList, m_forced );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes the same inputs as the TakeOwnership handler and also returns the port list that
		/// TakeOwnership_V2_impl assigns to its out parameter.
		/// </summary>
		private static void Xml_TakeOwnership_V2_4(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			bool m_takePrivilege;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_takePrivilege = (bool) i_context.GetArg( typeof( bool ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).TakeOwnership_V2_impl( m_portList, m_takePrivilege, out o_failedPorts );

				i_context.BeginResponse();
				// That out list is the only return value, so the caller reads exactly one value
				// from this response.
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Same shape as the TakeOwnership_V2 handler: a port list and a forced flag go in, and a
		/// failed-port list comes back as the single return value.
		/// </summary>
		private static void Xml_ClearOwnership_V2_5(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			bool m_forced;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_forced = (bool) i_context.GetArg( typeof( bool ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ClearOwnership_V2_impl( m_portList, m_forced, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a StringVector at position 0 and returns the PortVector produced by
		/// GetPortInformation_impl as the only return value.
		/// </summary>
		private static void Xml_GetPortInformation_6(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_pvbPortList;
			ChassisConfigSkeleton.PortVector o_pvPort;
			using ( var x = new Lock( i_object ) ) {
				m_pvbPortList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).GetPortInformation_impl( m_pvbPortList, out o_pvPort );

				i_context.BeginResponse();
				i_context.AddRetval( o_pvPort );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list, and sends an empty response once ResetPortCpu_impl returns.
		/// </summary>
		private static void Xml_ResetPortCpu_7(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ResetPortCpu_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Same input as the ResetPortCpu handler, plus a failed-port list returned as the single
		/// value.
		/// </summary>
		private static void Xml_ResetPortCpu_V2_8(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ResetPortCpu_V2_impl( m_portList, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_SetFactoryDefaults_9(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetFactoryDefaults_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list and returns the failed-port list that SetFactoryDefaults_V2_impl
		/// assigns.
		/// </summary>
		private static void Xml_SetFactoryDefaults_V2_10(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetFactoryDefaults_V2_impl( m_portList, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}	

		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_SetModeDefaults_11(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetModeDefaults_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list and returns the failed-port list from SetModeDefaults_V2_impl as the
		/// single value.
		/// </summary>
		private static void Xml_SetModeDefaults_V2_12(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetModeDefaults_V2_impl( m_portList, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list at position 0 and a string at position 1, and returns nothing.
		/// </summary>
		private static void Xml_ConfigurePhysical_13(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			string m_physical;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_physical = (string) i_context.GetArg( typeof( string ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ConfigurePhysical_impl( m_portList, m_physical );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}

		/// <summary>
		/// Both arguments are strings, so the casts cannot catch a swapped order. Position 0 must
		/// be the first address and position 1 the increment, or the values would be exchanged
		/// without any error.
		/// </summary>
		private static void Xml_SetBaseAddress_14(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_firstAddress;
			string m_addressIncrement;
			using ( var x = new Lock( i_object ) ) {
				m_firstAddress = (string) i_context.GetArg( typeof( string ), 0 );
				m_addressIncrement = (string) i_context.GetArg( typeof( string ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetBaseAddress_impl( m_firstAddress, m_addressIncrement );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
	
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_WriteChangesToPort_15(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).WriteChangesToPort_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
	
		/// <summary>
		/// Takes a single string at position 0 and returns nothing.
		/// </summary>
		private static void Xml_ClearPcpuGrpTimeStamp_16(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_groupId;
			using ( var x = new Lock( i_object ) ) {
				m_groupId = (string) i_context.GetArg( typeof( string ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ClearPcpuGrpTimeStamp_impl( m_groupId );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_StartCapture_17(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StartCapture_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_StopCapture_18(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StopCapture_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// The local is named m_port, but it holds a StringVector read at position 0, exactly like
		/// the port lists in the other handlers.
		/// </summary>
		private static void Xml_StartTransmit_19(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_port;
			using ( var x = new Lock( i_object ) ) {
				m_port = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StartTransmit_impl( m_port );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Same single-StringVector layout as the StartTransmit handler, with an empty response.
		/// </summary>
		private static void Xml_StopTransmit_20(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_port;
			using ( var x = new Lock( i_object ) ) {
				m_port = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StopTransmit_impl( m_port );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_StartLatency_21(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StartLatency_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_StopLatency_22(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).StopLatency_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// The single StringVector read at position 0 is passed to ClearTimeStamp_impl as a list of
		/// groups, not ports.
		/// </summary>
		private static void Xml_ClearTimeStamp_23(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_ppvbGroupList;
			using ( var x = new Lock( i_object ) ) {
				m_ppvbGroupList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ClearTimeStamp_impl( m_ppvbGroupList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_SwitchToCapture_24(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SwitchToCapture_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list and returns the failed-port list from SwitchToPacketGroup_impl as the
		/// only value.
		/// </summary>
		private static void Xml_SwitchToPacketGroup_25(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SwitchToPacketGroup_impl( m_portList, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Same layout as the SwitchToPacketGroup handler: a port list goes in and a failed-port
		/// list comes back.
		/// </summary>
		private static void Xml_SwitchToWidePacketGroup_26(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			ChassisConfigSkeleton.StringVector o_failedPorts;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SwitchToWidePacketGroup_impl( m_portList, out o_failedPorts );

				i_context.BeginResponse();
				i_context.AddRetval( o_failedPorts );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and, unlike the packet-group switches, returns no failed-port
		/// list.
		/// </summary>
		private static void Xml_SwitchToPacketStreams_27(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SwitchToPacketStreams_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only a port list and acknowledges with an empty response.
		/// </summary>
		private static void Xml_SwitchToAdvancedScheduler_28(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SwitchToAdvancedScheduler_impl( m_portList );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list and a bool link state at position 1. The bool is unboxed, so GetArg
		/// must return a boxed bool.
		/// </summary>
		private static void Xml_SimulateLinkState_29(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			bool m_linkState;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_linkState = (bool) i_context.GetArg( typeof( bool ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SimulateLinkState_impl( m_portList, m_linkState );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Reads three arguments in order: string, int and string. The int at position 1 is
		/// unboxed, so it must arrive as a boxed int.
		/// </summary>
		private static void Xml_SetCaptureFile_30(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_fileName;
			int m_format;
			string m_timeStampFormat;
			using ( var x = new Lock( i_object ) ) {
				m_fileName = (string) i_context.GetArg( typeof( string ), 0 );
				m_format = (int) i_context.GetArg( typeof( int ), 1 );
				m_timeStampFormat = (string) i_context.GetArg( typeof( string ), 2 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetCaptureFile_impl( m_fileName, m_format, m_timeStampFormat );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// The third argument is cast to eFileFormat. That unboxing accepts a boxed eFileFormat or
		/// a boxed value of its underlying type, and anything else throws before
		/// SetCaptureFile_V2_impl runs.
		/// </summary>
		private static void Xml_SetCaptureFile_V2_31(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_captureFile;
			int m_fileType;
			ChassisConfigSkeleton.eFileFormat m_fileFormat;
			valdelin.ct.FileTransferContext o_downloadCtx;
			using ( var x = new Lock( i_object ) ) {
				m_captureFile = (string) i_context.GetArg( typeof( string ), 0 );
				m_fileType = (int) i_context.GetArg( typeof( int ), 1 );
				m_fileFormat = (ChassisConfigSkeleton.eFileFormat) i_context.GetArg( typeof( ChassisConfigSkeleton.eFileFormat ), 2 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).SetCaptureFile_V2_impl( m_captureFile, m_fileType, m_fileFormat, out o_downloadCtx );

				i_context.BeginResponse();
				// The FileTransferContext assigned by the _impl is the single return value.
				i_context.AddRetval( o_downloadCtx );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// In this handler a FileTransferContext is an input, read at position 1 after the port
		/// list, and nothing is returned.
		/// </summary>
		private static void Xml_ImportPrtFile_V2_32(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			valdelin.ct.FileTransferContext fileTransferContext;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				fileTransferContext = (valdelin.ct.FileTransferContext) i_context.GetArg( typeof( valdelin.ct.FileTransferContext ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ImportPrtFile_V2_impl( m_portList, fileTransferContext );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a single port name string and returns the int that GetPortMemory_impl assigns.
		/// </summary>
		private static void Xml_GetPortMemory_33(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_port;
			int o_lValue;
			using ( var x = new Lock( i_object ) ) {
				m_port = (string) i_context.GetArg( typeof( string ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).GetPortMemory_impl( m_port, out o_lValue );

				i_context.BeginResponse();
				i_context.AddRetval( o_lValue );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a StringVector at position 0 and returns a LongVector from GetMemory_impl as the
		/// only value.
		/// </summary>
		private static void Xml_GetMemory_34(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_ppvbModuleList;
			ChassisConfigSkeleton.LongVector o_totalMemory;
			using ( var x = new Lock( i_object ) ) {
				m_ppvbModuleList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).GetMemory_impl( m_ppvbModuleList, out o_totalMemory );

				i_context.BeginResponse();
				i_context.AddRetval( o_totalMemory );
				i_context.EndAndSendResponse();
			}
		}	

		/// <summary>
		/// Takes a path string and returns an int handle. The three file handlers exchange only int
		/// handles and byte buffers and keep no state of their own between calls, so any pairing of
		/// calls is handled by the _impl methods.
		/// </summary>
		private static void Xml_FileBeginDownLoad_35(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_pzcFilePath;
			int o_plHandle;
			using ( var x = new Lock( i_object ) ) {
				m_pzcFilePath = (string) i_context.GetArg( typeof( string ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).FileBeginDownLoad_impl( m_pzcFilePath, out o_plHandle );

				i_context.BeginResponse();
				i_context.AddRetval( o_plHandle );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Reads an int at position 0 and a byte array at position 1. The byte[] cast is a
		/// reference cast, so a null buffer passes through to FileUploadSegment_impl unchanged.
		/// </summary>
		private static void Xml_FileUploadSegment_36(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			int m_lHandle;
			byte[] m_pszBuffer;
			using ( var x = new Lock( i_object ) ) {
				m_lHandle = (int) i_context.GetArg( typeof( int ), 0 );
				m_pszBuffer = (byte[]) i_context.GetArg( typeof( byte[] ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).FileUploadSegment_impl( m_lHandle, m_pszBuffer );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes only the int handle and sends an empty acknowledgement.
		/// </summary>
		private static void Xml_FileEndDownLoad_37(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			int m_lHandle;
			using ( var x = new Lock( i_object ) ) {
				m_lHandle = (int) i_context.GetArg( typeof( int ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).FileEndDownLoad_impl( m_lHandle );

				i_context.BeginResponse();
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a port list and an int flags value at position 1, and returns the bool that
		/// ImportPrtFile_impl assigns.
		/// </summary>
		private static void Xml_ImportPrtFile_38(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			ChassisConfigSkeleton.StringVector m_portList;
			int m_execFlags;
			bool o_bSuccess;
			using ( var x = new Lock( i_object ) ) {
				m_portList = (ChassisConfigSkeleton.StringVector) i_context.GetArg( typeof( ChassisConfigSkeleton.StringVector ), 0 );
				m_execFlags = (int) i_context.GetArg( typeof( int ), 1 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).ImportPrtFile_impl( m_portList, m_execFlags, out o_bSuccess );

				i_context.BeginResponse();
				i_context.AddRetval( o_bSuccess );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// Takes a string id at position 0 and returns the XPChassis produced by
		/// GetChassisTopology_impl.
		/// </summary>
		private static void Xml_GetChassisTopology_39(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_chassisId;
			ChassisConfigSkeleton.XPChassis o_chassis;
			using ( var x = new Lock( i_object ) ) {
				m_chassisId = (string) i_context.GetArg( typeof( string ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).GetChassisTopology_impl( m_chassisId, out o_chassis );

				i_context.BeginResponse();
				i_context.AddRetval( o_chassis );
				i_context.EndAndSendResponse();
			}
		}
		
		/// <summary>
		/// This is the only handler with two out values. Both are assigned by
		/// GetDetailedChassisTopology_impl and are sent back in the response.
		/// </summary>
		private static void Xml_GetDetailedChassisTopology_40(
						valdelin.ct.ServerObjectBase i_object,
						valdelin.ct.XmlRequestContext i_context ) {
			string m_chassisId;
			ChassisConfigSkeleton.XPChassis2 o_pChassis;
			ChassisConfigSkeleton.PortAddressWithPropertiesVector o_pAddresses;
			using ( var x = new Lock( i_object ) ) {
				m_chassisId = (string) i_context.GetArg( typeof( string ), 0 );

				i_context.ReleaseArgs();
				((ChassisConfigSkeleton) i_object).GetDetailedChassisTopology_impl( m_chassisId, out o_pChassis, out o_pAddresses );

				i_context.BeginResponse();
				// The return values are added in a fixed order, chassis first and then addresses,
				// and the caller must read them in that same order. Swapping these two calls
				// changes the response layout.
				i_context.AddRetval( o_pChassis );
				i_context.AddRetval( o_pAddresses );
				i_context.EndAndSendResponse();
			}
		}

		#endregion Generated implementation support code
	}
}
