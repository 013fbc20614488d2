/*
 * Holds the addressing, VLAN, allocation, protocol and plugin settings of one port interface as
 * public fields without behavior.
 */
using System;
using ForwardingDataEngine = System.Int32;
using LogFileName = System.String;
using PortDataEngine = System.Int32;
using ForwardingModulePackage = System.Int32;

namespace valdelin.ct
{
   public class IpInfo
   {
      public PortDescription portDescription;
      /// <summary>
      /// The interface id is a string here, unlike the integer ids of reserved interface ranges.
      /// </summary>
      public string interfaceId;
      public int rangeId;
      public string mac;
      public string prefix;
      public bool isConnectedInterface;
      public VlanInfo vlanInfo;
      public tscs.PortGroupSkeleton.eIpAllocationMechanism allocationMechanism;
      public string peerIp;
      public tscs.PortGroupSkeleton.eProtocol protocol;
      public tscs.PortGroupSkeleton.ePluginType pluginType;
   }
}
