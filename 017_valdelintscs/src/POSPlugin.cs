/*
 * Implements the POS stack-element plugin on top of its generated skeleton. Validation requires a
 * PPP payload type to come with a PPPPayLoad whose ip or ipv6 flag matches the IP version of the
 * first child IpV4V6Plugin. TestConfigure and TestDeconfigure turn each port of the port group
 * into interface-manager directives: load, start and an interface batch when configuring, and stop
 * and unload when deconfiguring. Each method collects its directives in one list and applies them
 * in a single call. im_ReserveRange hands out consecutive IDs from m_currentFreeId, and
 * deconfiguring ends by calling im_ResetResourceAllocation.
 */
namespace valdelin.tscs
{
using System;
using System.Collections;
using valdelin.ct;
using valdelin;
using System.Security.Cryptography;

/// @class POSPlugin
/// @ingroup POSService
///
/// <b>Device Plugin for the POS module</b>
///
/// @section intro Introduction
///
/// It inherits the skeleton plugin
/// StackElementPlugin for control of the test flow.
///

public class POSPlugin : POSPluginSkeleton 
{
    /// <summary>
    /// Type tag passed as the first argument of every IM directive this class builds.
    /// </summary>
    public override string pluginType 
    {  get { return  "POSPlugin"; } }
				
    public override string processXml(string xml) 
    {
        // Every occurrence is replaced, not only the element name, so attribute values or text
        // containing the substring change too: <POSPlugin name="POSPlugin1"/> becomes <POSGeneric
        // name="POSGeneric1"/>.
        xml = xml.Replace("POSPlugin","POSGeneric");
        return xml;
    } 


    // class ChassisCard implementation
    public override string GetCardClassification()
    {
        return "POS";
    }

    public override string GetLayer1Type()
    {
	return ChassisConfig.GetLayer1TypeName(IChassisConfigPackage.Layer1Type.POSGenericType);
    }

    ///////////////////////////////////////////////////////////////////////////
    // The verifier checks the Payload type and the selected pppload and       
    // validates the PPP params.
    ///////////////////////////////////////////////////////////////////////////
    protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode,
                                     System.Collections.Hashtable i_context,
                                     ValidationException i_vInfo)
    {
   		// The base rules run first, so the entries below are added after any that the skeleton
   		// records.
   		base.Verifier(i_mode, i_context,i_vInfo);
   		// Only kPPP and kOther get extra checks here; any other payload type passes with just the
   		// base validation.
   		if(payLoadType == "kPPP")
   		{
   			if(payLoad == null)
   			{
   			  AddPropertyInvalidEntry(i_vInfo, "PayLoad",
					    "null",
						"PayLoad type and Payload do not match");
   			}
   			else
   			{
   				// Exact runtime types are compared, so a subclass of PPPPayLoad is also reported
   				// as a mismatch.
   				if(payLoad.GetType()!=typeof(PPPPayLoad))
   				{
		   			AddPropertyInvalidEntry(i_vInfo, "PayLoad",
						    payLoad.GetType(),
							"PayLoad type and Payload do not match");
   				}
			else
			{
				PPPPayLoad p = (PPPPayLoad)payLoad;
				// Only the first child is examined, and only when it is an IpV4V6Plugin; with no
				// children, or with another plugin type first, the PPP flags are not checked.
				if(childrenList.Count != 0)
				{
				StackElementPlugin s = childrenList[0];
				if (s is IpV4V6Plugin)
				{
					IpV4V6Plugin ipplugin = (IpV4V6Plugin)s;
					// IPv4 requires the ip flag and IPv6 the ipv6 flag; getIPType is compared as
					// an exact string, so any other value triggers neither check.
					if (
						(ipplugin.getIPType() == "IPv4") && (!p.ip)
					)
					{
		   			AddPropertyInvalidEntry(i_vInfo, "ip in PPPPayLoad", "false",
						"POS with IPv4 configuration must have ip enabled in PPP PayLoad");
					}

					if (
						(ipplugin.getIPType() == "IPv6") && (!p.ipv6)
					)
					{
		   			AddPropertyInvalidEntry(i_vInfo, "ipv6 in PPPPayLoad", "false",
						"POS with IPv6 configuration must have ipv6 enabled in PPP PayLoad");
					}
				}

			   }

			  }
			}
		}
		else if(payLoadType == "kOther")
		{
			// Not supported yet .. give User a warning message   
			string pname = "";
			string unsupported_val = "";
			// The entry carries an empty property name and value; only the message names the type,
			// e.g. "The PayloadType kOther is not supported".
			string ermsg = String.Format("The PayloadType {0} is not supported", payLoadType);
			AddPropertyInvalidEntry(i_vInfo, pname,
                                        unsupported_val,
					ermsg);
		}  
	} 



    // class Port implementation
    public void im_ResetResourceAllocation()
    {
	// Called at the end of TestDeconfigure, after the stop and unload directives have been
	// applied.
	im_ResetInterfaceIds();
    }

    public override ReservedRange im_ReserveRange(
							System.Collections.Hashtable i_context,
                                                        ulong i_runSerialNumber, 
					ulong i_numberOfReservations, RangeRequest i_rangeRequest)
	{
	// The context must hold RunSerialNumber as a boxed ulong; a missing key or another boxed type
	// makes the unboxing cast throw before the comparison runs.
	Assert.Verify((ulong)(i_context["RunSerialNumber"]) == i_runSerialNumber,
				  "ReserveResources: Run Serial Number Mismatch");
	// The range starts at the current free ID and spans i_numberOfReservations IDs. Advancing
	// m_currentFreeId afterwards keeps successive reservations apart: with free ID 10 and 4
	// reservations, this range covers 10 to 13 and leaves 14 free.
	ReservedMacRange rr = new ReservedMacRange((int) m_currentFreeId, null, null,
											   (int) i_numberOfReservations, 0);
	m_currentFreeId += i_numberOfReservations;
	return rr;
	}


    // class PortGroup implementation
    public override void TestConfigure(System.Collections.Hashtable i_context)
    {
	// The base configuration runs before any directive is built.
	base.TestConfigure(i_context);
	// These are the ranges reserved by child plugins; each entry names the port it belongs to, and
	// the batch below keeps only those of the current port.
	System.Collections.ArrayList ipReserved = assembleChildRequirements(i_context);
	System.Collections.ArrayList imDirectiveList = new System.Collections.ArrayList();

	PortGroup pg = (PortGroup)i_context["PortGroup"];

	foreach(PortDescription port in pg.GetPortDescriptions())
	{
	    IMExecutive.IMDirective cmd = null;

	    string pi = im_ProvideIdForStacking(i_context);
	    string[] protos = im_ProtocolTypes(i_context);
	    // Exactly one protocol type is expected; more or fewer fails the assertion.
	    Assert.Verify(protos.Length == 1);
	    string proto = protos[0];

	    // For each port the list receives load, start and then the interface batch, in that order.
	    cmd = new IMExecutive.IMDirective(pluginType, port, "ixim-load-protocol");
	    cmd.addTagLn("protocol-id", pi);
	    cmd.addTagLn("protocol", proto);
	    imDirectiveList.Add(cmd.wrapRequestTag());

	    cmd = new IMExecutive.IMDirective(pluginType, port, "ixim-start-protocol");
	    cmd.addTagLn("protocol-id", pi);
	    imDirectiveList.Add(cmd.wrapRequestTag());

	    cmd = new IMExecutive.IMDirective(pluginType, port, "ixim-pass");
	    cmd.addTagLn("protocol-id", pi);
	    cmd.addLn("<batch>");
	    foreach(IpDistributionInfo rr in ipReserved)
	    {
			// A range belongs to this port when both the chassis and the management IP match;
			// ranges of other ports are skipped, and a port with no matching range still gets an
			// empty batch.
			if(( rr.portDesc.chassis == port.chassis) && ( rr.portDesc.managementIp == port.managementIp ))
			{
				Assert.Verify(rr.interfaceRange is IInterfaceRangeHolder, "The reserved interface range does not hold an interface range");
				IInterfaceRangeHolder irh = rr.interfaceRange as valdelin.ct.IInterfaceRangeHolder;
				// Interface IDs run consecutively from the range's first ID, one per count: first
				// ID 5 with count 3 yields IDs 5, 6 and 7.
				Int32 interfaceId = irh.GetFirstInterfaceID();
				int incrementcount = 0;
				string actualInterfaceId = String.Format("{0}", interfaceId);
				for (int index = 0; index < irh.GetInterfaceRangeCount(); index++ )
				{
				    cmd.addLn ("<static-add-interface>");
		            cmd.addTagLn("interface-id", actualInterfaceId);
		            cmd.addTagLn("channel", "0");
		            cmd.addTagLn("enabled", "yes");
		            if (rr.ipType == "IPv6")
					{
						// For IPv6 the EUI is the base eui plus incrementBy times the interface's
						// index, computed as a BigInteger; if incrementBy converts to 1, the third
						// interface gets eui + 2.
						BigInteger mac = valdelin.ct.Address.Eui.AddressToNumber(eui);
						BigInteger by = valdelin.ct.Address.Eui.AddressToNumber(incrementBy);
						mac += by * (BigInteger)incrementcount;
						cmd.addTagLn ("eui", valdelin.ct.Address.Eui.NumberToAddress (mac));
					}

		            cmd.addLn("</static-add-interface>");


					interfaceId ++;
					incrementcount++;
					actualInterfaceId = String.Format("{0}", interfaceId);
				}
			}
		}
		cmd.addLn("</batch>");
		imDirectiveList.Add(cmd.wrapRequestTag());
	}

	// The directives of all ports are applied in one call, once every port has been processed.
	valdelin.ct.IMExecutive.ApplyIMDirectives(i_context, imDirectiveList);
    }

    public override void TestDeconfigure(System.Collections.Hashtable i_context)
    {
	System.Collections.ArrayList imDirectiveList = new System.Collections.ArrayList();

	PortGroup pg = (PortGroup)i_context["PortGroup"];

	foreach(PortDescription port in pg.GetPortDescriptions())
	{
	    IMExecutive.IMDirective cmd = null;

	    string pi = im_ProvideIdForStacking(i_context);

	    // For each port the stop directive is queued before the unload directive.
	    cmd = new IMExecutive.IMDirective(pluginType, port, "ixim-stop-protocol");
	    cmd.addTagLn("protocol-id", pi);
	    imDirectiveList.Add(cmd.wrapRequestTag());

	    cmd = null;

	    cmd = new IMExecutive.IMDirective(pluginType, port, "ixim-unload-protocol");
	    cmd.addTagLn("protocol-id", pi);
	    imDirectiveList.Add(cmd.wrapRequestTag());

	    cmd = null;

	}

    // The directives are applied before the resource allocation is reset.
    valdelin.ct.IMExecutive.ApplyIMDirectives(i_context, imDirectiveList);
	im_ResetResourceAllocation();
    }

    public override ArrayList GetDodPackageList(System.Collections.Hashtable i_context)
    {
        System.Collections.ArrayList packageList = base.GetDodPackageList(i_context);
        // The ranges package is appended to the list returned by the base class, and that same
        // list is returned.
        base.AddRangesPackageToList(packageList);
        return packageList;
    }


}
}
