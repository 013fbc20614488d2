using System;
using System.Collections;
using valdelin.tscs;
using  valdelin.ct;
using valdelin.scs;
using System.Runtime.CompilerServices;

namespace valdelin.tscs
{
/// <summary>
/// Physical test-port plugin for a port group. It remembers an MD5 stamp of the last applied
/// physical configuration so that a later configure pass can be skipped when nothing has changed.
/// </summary>
public class HardwarePlugin : HardwarePluginSkeleton
    {
        /// <summary>
        /// The stamp is null when no configuration is known to be applied. A null stamp never
        /// matches a computed stamp, so the next smart pass always executes.
        /// </summary>
        private byte[] _LastPhysicalStamp = null;
        private const int kFreeIdBase = 1;
        protected System.UInt64 m_currentFreeId;

        public override string pluginType
        {
            get
            {
                return "HardwarePlugin";
            }
        }

        /// <summary>
        /// Only one protocol type, "Static", is reported for this plugin.
        /// </summary>
        protected override string[] im_ProtocolTypes(System.Collections.Hashtable i_context)
        {
            string[] protocols = new string[1];
            protocols[0] = "Static";
            return protocols;
        }

        /// <summary>
        /// Adds the distribution info of a child stack element to the results.
        /// </summary>
        static void getChildRequirements(StackElementPlugin i_childElement, Hashtable i_context, System.Collections.ArrayList i_results)
        {
            System.Collections.ArrayList portList = i_childElement.im_GetDistributionInfoList(i_context);

            foreach (IpDistributionInfo t in portList)
                i_results.Add(t);
        }

        /// <summary>
        /// Collects the distribution info of all children, last child first.
        /// </summary>
        protected System.Collections.ArrayList assembleChildRequirements(Hashtable i_context)
        {
            // This is always non-null here, so the children are always walked.
            HardwarePlugin c = this;
            System.Collections.ArrayList tempPortList = new System.Collections.ArrayList();
            if (c != null)
            {
                // The children are walked from last to first, so results from the last child come
                // first in the list.
                int last = childrenList.Count - 1;
                for (int i = last; i >= 0; i--)
                {
                    StackElementPlugin child;
                    child = childrenList[i];
                    HardwarePlugin.getChildRequirements(child, i_context, tempPortList);
                }
            }
            return tempPortList;
        }

        /// <summary>
        /// This method determines the child's interface ID in an interface stacking scenario.
        /// </summary>
        public override string im_ProvideIdForStacking(Hashtable i_context)
        {
            // The stacking id is the prefix from the base class followed by the literal "default".
            // Every instance with the same prefix therefore gets the same id.
            return im_ProvideIdPrefixForStacking(i_context) + "default";
        }

        protected void im_ResetInterfaceIds()
        {
            // The value 1 matches kFreeIdBase.
            this.m_currentFreeId = 1;
        }

        /// <summary>
        /// The saved state is the stamp array itself. ActionBehaviorStateRestore takes the same
        /// object back and casts it to byte[].
        /// </summary>
        public override object ActionBehaviorStateSave()
        {
            return _LastPhysicalStamp;
        }

        public override void ActionBehaviorStateRestore(object i_state)
        {
            _LastPhysicalStamp = (byte[] )i_state;
        }


        /// <summary>
        /// Clearing the stamp forces the next smart configure pass to execute after the test is
        /// deconfigured.
        /// </summary>
        public override void TestDeconfigure(Hashtable i_context)
        {
            _LastPhysicalStamp = null;
        }

        
        /// <summary>
        /// Hook for derived classes to adjust the serialized xml; returns it unchanged by default.
        /// </summary>
        public virtual string processXml(string xml)
        {
            return  xml;

        }// End of processXml().

        public virtual string  GetCardClassification()
        {
            // This fires on purpose: derived classes are expected to override
            // GetCardClassification.
            Assert.Verify(false);
            return "";
        }

        protected override void GetCardClassification_impl(out string  o_classification)
        {
            o_classification =  GetCardClassification();
        }

        protected virtual string getCardLayer1Type()
        {
            if (card != null)
                return card.GetLayer1Type();
            else
                return System.String.Empty;
        }
        /// <summary>
        /// The layer 1 type comes from the card when a card exists and reports a non-empty type.
        /// Otherwise this asserts and falls back to the generic layer 1 type name.
        /// </summary>
        public virtual string GetLayer1Type()
        {
            string type = getCardLayer1Type();
            if (type != System.String.Empty)
                return type;

            Assert.Verify(false);
            return ChassisConfig.GetLayer1TypeName(IChassisConfigPackage.Layer1Type.Layer1GenericType);
        }
        /// <summary>
        /// This method assigns ip addresss 
        /// to each nicnumber as per distribution 
        /// Variables of distribution table are
        /// modified by reference
        /// </summary>
        public System.Collections.ArrayList IpToNicMapper(System.Collections.ArrayList ipDistTable, System.Collections.Hashtable i_context)
        {
            // Replacement entries are collected here and applied only after the loop, because the
            // list being enumerated must not be changed during the foreach.
            System.Collections.ArrayList newIpAssignmentTable = new System.Collections.ArrayList();
            System.Collections.ArrayList removeItems = new System.Collections.ArrayList();
            PortGroup portGroup = (PortGroup)i_context["PortGroup"];

            foreach (IpDistributionInfo AssignEntry in ipDistTable)
            {
                PortDescription pt = AssignEntry.portDesc;
                //Numbernic may or may not be known at this point
                // but we need to do the mapping between MAC/IP entity to NICs	

                System.Collections.ArrayList Nics = portGroup.GetNics(pt, AssignEntry.stackElementId);
                // Entries whose port group reports no NICs stay in the table unchanged. Only
                // entries with at least one NIC are replaced by per-NIC entries.
                if (Nics != null && Nics.Count != 0)
                {
                    //we need another range info with  first element of a range only the rest are no n/a
                    System.Collections.ArrayList tempRangeList = new System.Collections.ArrayList();
                    // The range is rebuilt as a single RangeInfo at offset 0 that spans the
                    // entry's whole count, so the mapper spreads the full range across the NICs.
                    RangeInfo tempRange = new RangeInfo();
                    tempRangeList.Add(tempRange);
                    tempRange.count = AssignEntry.count;
                    tempRange.address = AssignEntry.startingIp;
                    tempRange.incrementBy = AssignEntry.incrementBy;
                    tempRange.iptype = AssignEntry.ipType;
                    tempRange.rangeListOffset = 0;
                    if (AssignEntry.vlanRange != null)
                    {
                        // The VLAN range and the reserved interface range are copied, so the
                        // mapper can change its own copies without touching the original entry.
                        tempRange.vlanRange = AssignEntry.vlanRange.CreateCopy();
                    }
                    else
                    {
                        tempRange.vlanRange = null;
                    }

                    ReservedRange IfReserved = AssignEntry.interfaceRange.CreateCopy();
                    tempRange.reservedInterface = IfReserved;
                    IpToPortMapper mapToNics = new IpToPortMapper();
                    mapToNics.createDistributionInfoTable(Nics, tempRangeList, false, "");
                    // we have to map individually because of stack element difference
                    foreach (IpDistributionInfo nicAssign in mapToNics.GetDistributionInfoList())
                    {
                        // Each result is first keyed by its NicDescription. That is turned back
                        // into a plain port description, with the NIC id kept in nicId.
                        NicDescription nicdescription = (NicDescription)nicAssign.portDesc;
                        nicAssign.nicId = nicdescription.nicId;
                        nicAssign.portDesc = nicdescription.GetPortDescription();
                        newIpAssignmentTable.Add(nicAssign);
                    }
                    removeItems.Add(AssignEntry);
                }
            }
            foreach (IpDistributionInfo removeItem in removeItems)
            {
                // Replaced entries are removed first and the per-NIC entries are added at the end,
                // so the table's original order is not preserved for them.
                ipDistTable.Remove(removeItem);
            }
            foreach (IpDistributionInfo remNicAssign in newIpAssignmentTable)
            {
                ipDistTable.Add(remNicAssign);
            }
            // The caller's list is changed in place, and the same instance is also returned.
            return ipDistTable;
        }

        /// <summary>
        /// Confgure the test for this interface.
        /// </summary>
        public override void TestConfigurePhysical(Hashtable i_context)
        {
            byte[] computedStamp = null;

            // The context must hold "PortGroup", "ChassisConfig", "XmlPortMap" and
            // "Layer1FailedPorts".
            PortGroup portGroup = (PortGroup) i_context["PortGroup"];

            ChassisConfig chassisConfig =
                (ChassisConfig)i_context["ChassisConfig"];


            //An XmlPortMap is a hash matching names of XML pieces, such as protocol/port
            // bundles, to a list of Ids of ports that are configured with the protocol.
            // Array of Ids for ports that are configured with the protocol
            Hashtable xmlPortMap = (Hashtable)i_context["XmlPortMap"];

            ArrayList layer1FailedPorts = (ArrayList)i_context["Layer1FailedPorts"];

            //get a map of ports chassis and their shelf and slot that are in the port group
            Hashtable portsOnly = portGroup.GetPortDescriptionsByChassis();

            string xml = GetInternalXML(XProtocolObjectSkeleton.eSerializationDepth.kDeep, true);
            xml = processXml(xml);
            bool skipExecution = false;

            // The port ids are added to the hash input, so the same xml sent to a different set of
            // ports still produces a different stamp. For ports A and B the suffix is "A,B,".
            string uniquePortIds = "";			
			foreach (PortDescription port in portGroup.GetPortDescriptions())
				uniquePortIds+=port.uniquePortId+",";

            // Default behavior is "execute"            
            {

                // The stamp is computed whatever behaviour is configured, because both the skip
                // path and the execute path store it.
                computedStamp = XmlUtil.ComputeMD5Hash(xml + uniquePortIds);

                GenericTestModel testModel = portGroup.AssociatedTestModel();

                // In smart mode the pass is skipped only when the xml and the port set are
                // unchanged since the last stored stamp. If none of the three behaviours matches,
                // the pass executes.
                if (testModel.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigurePhysical
                                                ,GenericTestModelSkeleton.eActionBehavior.kActionBehaviorSmart))
                {
                    if (Stringx.ByteArraysEqual(computedStamp, this._LastPhysicalStamp))
                    {
                        skipExecution = true;
                    }
                    else
                    {
                        skipExecution = false;
                    }

                }
                else if (testModel.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigurePhysical
                                                ,GenericTestModelSkeleton.eActionBehavior.kActionBehaviorAlways))
                {

                    skipExecution = false;


                }
                else if (testModel.ActionHasBehavior(GenericTestModelSkeleton.eAction.kActionConfigurePhysical
                    , GenericTestModelSkeleton.eActionBehavior.kActionBehaviorNever))
                {
                    skipExecution = true;
                }



                Session session = testModel.Session;

                session.UT_ActionBehaviorMessage("SC:kActionConfigurePhysical:Configure:portGroup<{0}>:{1}", portGroup.name, (skipExecution ? "SKIP" : "EXECUTE"));

                if (skipExecution)
                {
                    // Skipping still records the stamp. Under "never" this marks the current
                    // configuration as applied even though nothing was sent to the hardware.
                    this._LastPhysicalStamp = computedStamp;

                    return;
                }

                // The stamp is cleared before the hardware is configured. If configuration throws
                // partway through, the next smart pass will not be skipped.
                this._LastPhysicalStamp = null;
            }

              // loop through every chassis in list
            foreach (System.Collections.DictionaryEntry cpair in portsOnly)
            {
                string chassisName = (string)cpair.Key;
                System.Collections.ArrayList portsOnChassis = (System.Collections.ArrayList)cpair.Value;
                // One port id array is built per chassis, so each chassis is configured with only
                // its own ports.
                string[] useports = new string[portsOnChassis.Count];
                int i = 0;
                //  generate an array of ports for each chassis
                foreach (valdelin.ct.PortDescription chassisport in portsOnChassis)
                {
                    useports[i++] = chassisport.uniquePortId;
                }

                // When this service option is set, nothing is configured or queued, yet the stamp
                // is still stored at the end of the method.
                if (Services.temp_disablePhysicalConfig)
                {
                    System.Console.WriteLine("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!\n" +
                        "(Via ct.Services Option)\n" +
                        "HardwarePlugin: CONFIGURE_PHYSICAL DISABLED\n" +
                        "!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!\n");
                }
                else if (chassisConfig.useConfigLayerV2)
                {
                    // Hashtable.Add throws on a duplicate key. The same xml is used as the key for
                    // every chassis, so the ports of a later chassis are appended to the existing
                    // entry.
                    if (xmlPortMap.ContainsKey(xml))
                    {
                        string[] prior = (string[])xmlPortMap[xml];
                        string[] merged = new string[prior.Length + useports.Length];
                        prior.CopyTo(merged, 0);
                        useports.CopyTo(merged, prior.Length);
                        xmlPortMap[xml] = merged;
                    }
                    else
                    {
                        xmlPortMap.Add(xml, useports);
                    }
                }
                else
                {
                    chassisConfig.ConfigurePhysical(useports, xml);
                }
            }// end of loop through every chassis in list	
        	
            {            
                // The stamp is stored only after every chassis has been handled.
                this._LastPhysicalStamp = computedStamp;
            }


            }// End of TestConfigurePhysical().

    }//end of HardwarePlugin class.
}// End of namespace valdelin.tscs
