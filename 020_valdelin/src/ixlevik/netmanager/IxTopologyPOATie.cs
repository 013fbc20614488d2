/*
 * Serves the IxTopologyPOA skeleton by forwarding every topology, package, port-group, ownership
 * and interface call unchanged to an IxTopologyOperations implementation held in _impl. A POA
 * passed to the two-argument constructor overrides the skeleton's default POA. Otherwise the base
 * class supplies it. The implementation can be replaced after construction through _delegate.
 */
using Middsol.PortableServer ;

namespace ixlevik.netmanager
{
    public class IxTopologyPOATie : IxTopologyPOA
    {
		/// <summary>
		/// Target of every forwarded call, set by either constructor or the _delegate setter.
		/// Nothing checks it for null, so a call made while it is null throws
		/// NullReferenceException.
		/// </summary>
		private IxTopologyOperations _impl = null ;
		/// <summary>
		/// Stays null when the one-argument constructor is used, which makes _default_POA fall back
		/// to the base class.
		/// </summary>
		private Middsol.PortableServer.POA _poa_tie = null ;

		public IxTopologyPOATie( IxTopologyOperations impl )
		{
			_impl = impl ;
		}
		public IxTopologyPOATie( IxTopologyOperations impl, Middsol.PortableServer.POA poa )
		{
			_impl = impl ;
			_poa_tie = poa ;
		}
		/// <summary>
		/// Assigning here sends later forwarded calls to the new implementation without creating a
		/// new servant.
		/// </summary>
		public IxTopologyOperations _delegate
		{
			get
			{
				return _impl ;
			}
			set
			{
				_impl = value ;
			}
		}
		/// <summary>
		/// Returns the POA given at construction when there is one; otherwise it defers to the
		/// skeleton's own choice.
		/// </summary>
		public override Middsol.PortableServer.POA _default_POA()
		{
			if( _poa_tie != null )
			{
				return _poa_tie ;
			}
			else
			{
				return base._default_POA() ;
			}
		}
	    	public override void addChassis(string a_chassisIp)
	{
		_impl.addChassis(a_chassisIp);
	}
	public override void delChassis(string a_chassisIp)
	{
		_impl.delChassis(a_chassisIp);
	}
	public override void delAllChassis()
	{
		_impl.delAllChassis();
	}
	/// <summary>
	/// Out parameters are passed straight through, so whatever the implementation assigns is what
	/// the caller receives.
	/// </summary>
	public override void getChassisTopology(string a_chassisIp,out stChassis a_chassis)
	{
		_impl.getChassisTopology(a_chassisIp, out a_chassis );
	}
	public override void setBaseAddress(string a_chassisIp ,string a_baseIpAddress)
	{
		_impl.setBaseAddress( a_chassisIp, a_baseIpAddress);
	}
	public override void resetPortCpu(string a_chassisIp, int a_cardId, int a_portId)
	{
		_impl.resetPortCpu(a_chassisIp, a_cardId, a_portId);
	}
	public override void setPortCpuFactoryDefault(string a_chassisIp, int a_cardId, int a_portId)
	{
		_impl.setPortCpuFactoryDefault( a_chassisIp, a_cardId, a_portId);
	}
	public override void loadPackage(stPackage a_package)
	{
		_impl.loadPackage(a_package);
	}
	public override void clearPcpuGrpTimeStamp()
	{
		_impl.clearPcpuGrpTimeStamp();
	}
	public override void unloadPackage(stPackage a_package)
	{
		_impl.unloadPackage(a_package);
	}
	public override void getInstalledPackages(string a_chassisIp,int a_cardId,int a_portId,
		out stPackage[] a_packageVector)
	{
		_impl.getInstalledPackages( a_chassisIp, a_cardId, a_portId, out a_packageVector );
	}
	public override void portGroupAdd(string a_chassisIp,int a_cardId,int a_portId)
	{
		_impl.portGroupAdd( a_chassisIp, a_cardId, a_portId );
	}
	public override void portGroupDel(string a_chassisIp,int a_cardId,int a_portId)
	{
		_impl.portGroupDel( a_chassisIp, a_cardId, a_portId );
	}
	public override void portGroupDestroy()
	{
		_impl.portGroupDestroy(  );
	}
	public override void writeChangesToPort(string a_chassisIp,int a_cardId,int a_portId)
	{
		_impl.writeChangesToPort( a_chassisIp, a_cardId, a_portId );
	}
	public override void executePcpuCommand(string a_pcpuCommand)
	{
		_impl.executePcpuCommand( a_pcpuCommand );
	}
	public override void enableArp( string a_chassisIp ,int a_cardId ,int a_portId )
	{
		_impl.enableArp( a_chassisIp, a_cardId, a_portId );
	}
	public override void takeOwnership( string a_userId )
	{
		_impl.takeOwnership( a_userId );
	}
	public override void clearOwnership()
	{
		_impl.clearOwnership();
	}
	/// <summary>
	/// All eight arguments, including the VLAN id array, reach the implementation unchanged; this
	/// class validates nothing.
	/// </summary>
	public override void addInterfaces( string a_chassisIp ,int a_cardId ,int a_portId
        , bool a_enableIPv6, bool a_enableVlan, int[] a_vlanIdList, stInterfaces a_interfaces, stInterfaceIncrement a_interfaceIncrement )
	{
		_impl.addInterfaces( a_chassisIp, a_cardId, a_portId, a_enableIPv6, a_enableVlan, a_vlanIdList, a_interfaces, a_interfaceIncrement );
	}
	public override void getInterfaces( string a_chassisIp ,int a_cardId, int a_portId ,out stInterfaces[] a_interfaceVector )
	{
		_impl.getInterfaces( a_chassisIp, a_cardId, a_portId, out a_interfaceVector );
	}
	public override void delInterfaces( string a_chassisIp,int a_cardId,int a_portId)
	{
		_impl.delInterfaces( a_chassisIp, a_cardId, a_portId );
	}
	}
}
