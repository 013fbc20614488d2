/*
 * Serves the IxTopology CORBA interface through overridable methods for chassis, ports, packages,
 * port groups, ownership and interfaces. The ORB calls _invoke, which uses _methods to turn the
 * operation name into a switch index. Each case reads arguments in wire order, calls the virtual
 * method, then creates a reply and writes any out values. The defaults do nothing and return null
 * or default values, so a subclass supplies the behaviour. Most cases turn an IxException into an
 * exception reply. getInstalledPackages catches valdelin.Error instead.
 */
namespace ixlevik.netmanager
{
  /// <summary>
  /// Abstract servant base. It is both the operations interface and the InvokeHandler the ORB
  /// calls.
  /// </summary>
  public abstract class IxTopologyPOA : Middsol.PortableServer.Servant,
                                        IxTopologyOperations, Middsol.CORBA.portable.InvokeHandler
  {
    /// <summary>
    /// Always returns the same one-element ID array, whatever POA or object ID is asked about.
    /// </summary>
    public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId)
    {
      return ids;
    }

    /// <summary>
    /// Narrows this servant's object reference to the typed IxTopology through the helper.
    /// </summary>
    public IxTopology _this()
    {
      return IxTopologyHelper.narrow(base._this_object());
    }

    public IxTopology _this(Middsol.CORBA.ORB orb)
    {
      return IxTopologyHelper.narrow(base._this_object(orb));
    }

    /// <summary>
    /// The repository ID reported to the ORB for every instance.
    /// </summary>
    private string[] ids = new string[] { "IDL:ixlevik/netmanager/IxTopology:1.0" };

    /// <summary>
    /// Maps operation names to the case labels in _invoke's switch. Lookup is ordinal and
    /// case-sensitive, so these keys start with a lowercase letter while the other interfaces here
    /// start with uppercase. It is static, shared and only read after it is built. Indexes 0 to 21
    /// each have a case.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, int> _methods =
        new System.Collections.Generic.Dictionary<string, int>
        {
          { "addChassis", 0 },
          { "delChassis", 1 },
          { "delAllChassis", 2 },
          { "getChassisTopology", 3 },
          { "setBaseAddress", 4 },
          { "resetPortCpu", 5 },
          { "setPortCpuFactoryDefault", 6 },
          { "loadPackage", 7 },
          { "clearPcpuGrpTimeStamp", 8 },
          { "unloadPackage", 9 },
          { "getInstalledPackages", 10 },
          { "portGroupAdd", 11 },
          { "portGroupDel", 12 },
          { "portGroupDestroy", 13 },
          { "writeChangesToPort", 14 },
          { "executePcpuCommand", 15 },
          { "enableArp", 16 },
          { "takeOwnership", 17 },
          { "clearOwnership", 18 },
          { "addInterfaces", 19 },
          { "getInterfaces", 20 },
          { "delInterfaces", 21 }
        };

    /// <summary>
    /// The default chassis operations are no-ops, so a request still gets an empty success reply.
    /// </summary>
    public virtual void addChassis(string a_chassisIp)
    {
      return;
    }

    public virtual void delChassis(string a_chassisIp)
    {
      return;
    }

    public virtual void delAllChassis()
    {
      return;
    }

    /// <summary>
    /// default(stChassis) gives null if stChassis is a class or a zeroed value if it is a struct.
    /// Either way, case 3 writes it with stChassisHelper.
    /// </summary>
    public virtual void getChassisTopology(string a_chassisIp, out stChassis a_chassis)
    {
      a_chassis = default(stChassis);
    }

    public virtual void setBaseAddress(string a_chassisIp, string a_baseIpAddress)
    {
      return;
    }

    public virtual void resetPortCpu(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    public virtual void setPortCpuFactoryDefault(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    /// <summary>
    /// Takes the whole package structure, already read by stPackageHelper in case 7.
    /// </summary>
    public virtual void loadPackage(stPackage a_package)
    {
      return;
    }

    public virtual void clearPcpuGrpTimeStamp()
    {
      return;
    }

    public virtual void unloadPackage(stPackage a_package)
    {
      return;
    }

    /// <summary>
    /// The default returns a null package vector, which case 10 passes to seqPackageVectorHelper as
    /// is.
    /// </summary>
    public virtual void getInstalledPackages(string a_chassisIp, int a_cardId, int a_portId,
                                             out stPackage[] a_packageVector)
    {
      a_packageVector = null;
    }

    public virtual void portGroupAdd(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    public virtual void portGroupDel(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    public virtual void portGroupDestroy()
    {
      return;
    }

    public virtual void writeChangesToPort(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    public virtual void executePcpuCommand(string a_pcpuCommand)
    {
      return;
    }

    public virtual void enableArp(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    /// <summary>
    /// Gets the user id string read in case 17. The default records nothing.
    /// </summary>
    public virtual void takeOwnership(string a_userId)
    {
      return;
    }

    public virtual void clearOwnership()
    {
      return;
    }

    /// <summary>
    /// Takes eight arguments, already unmarshalled in case 19 in the order of this parameter list.
    /// </summary>
    public virtual void addInterfaces(string a_chassisIp, int a_cardId, int a_portId,
                                      bool a_enableIPv6, bool a_enableVlan, int[] a_vlanIdList,
                                      stInterfaces a_interfaces,
                                      stInterfaceIncrement a_interfaceIncrement)
    {
      return;
    }

    /// <summary>
    /// The default hands back a null interface vector.
    /// </summary>
    public virtual void getInterfaces(string a_chassisIp, int a_cardId, int a_portId,
                                      out stInterfaces[] a_interfaceVector)
    {
      a_interfaceVector = null;
    }

    public virtual void delInterfaces(string a_chassisIp, int a_cardId, int a_portId)
    {
      return;
    }

    /// <summary>
    /// The ORB entry point for one IxTopology request. It returns the reply stream built from resh.
    /// </summary>
    public Middsol.CORBA.portable.OutputStream _invoke(string method,
                                                       Middsol.CORBA.portable.InputStream ins,
                                                       Middsol.CORBA.portable.ResponseHandler resh)
    {
      Middsol.CORBA.portable.OutputStream output = null;
      int _method_index;
      // Null is checked first because TryGetValue throws on a null key. Null and unknown names
      // both become BAD_OPERATION.
      if (method == null || !_methods.TryGetValue(method, out _method_index))
        throw new Middsol.CORBA.BAD_OPERATION();

      switch (_method_index)
        {
          case 0:  // addChassis
            {
              try
                {
                  // Each chassis operation starts by reading the chassis IP as a string.
                  string _a_chassisIp = ins.read_string();
                  addChassis(_a_chassisIp);
                  // The reply is created only after the call returns normally. If the call throws,
                  // the catch creates an exception reply instead.
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  // Only IxException becomes an exception reply here. Other exceptions leave
                  // _invoke.
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 1:  // delChassis
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  delChassis(_a_chassisIp);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 2:  // delAllChassis
            {
              try
                {
                  // This operation and cases 8, 13 and 18 take no arguments, so nothing is read
                  // from ins.
                  delAllChassis();
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 3:  // getChassisTopology
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  stChassis __a_chassis;
                  getChassisTopology(_a_chassisIp, out __a_chassis);
                  output = resh.createReply();
                  // The out structure is marshalled with its helper after the reply header.
                  stChassisHelper.write(output, __a_chassis);
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 4:  // setBaseAddress
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  string _a_baseIpAddress = ins.read_string();
                  setBaseAddress(_a_chassisIp, _a_baseIpAddress);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 5:  // resetPortCpu
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  // Card and port ids follow the chassis IP as 32-bit CORBA longs. Cases 6, 10,
                  // 11, 12, 14, 16, 20 and 21 use the same string, long, long layout.
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  resetPortCpu(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 6:  // setPortCpuFactoryDefault
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  setPortCpuFactoryDefault(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 7:  // loadPackage
            {
              try
                {
                  // The whole package argument is read by stPackageHelper, with no separate
                  // fields.
                  stPackage _a_package = stPackageHelper.read(ins);
                  loadPackage(_a_package);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 8:  // clearPcpuGrpTimeStamp
            {
              try
                {
                  clearPcpuGrpTimeStamp();
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 9:  // unloadPackage
            {
              try
                {
                  stPackage _a_package = stPackageHelper.read(ins);
                  unloadPackage(_a_package);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 10:  // getInstalledPackages
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  stPackage[] __a_packageVector;
                  // The out vector is written as a sequence after the reply is created.
                  getInstalledPackages(_a_chassisIp, _a_cardId, _a_portId, out __a_packageVector);
                  output = resh.createReply();
                  seqPackageVectorHelper.write(output, __a_packageVector);
                }
              catch (valdelin.Error ex)
                {
                  // This case catches valdelin.Error, not IxException, so an IxException thrown by
                  // getInstalledPackages is not turned into an exception reply.
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 11:  // portGroupAdd
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  portGroupAdd(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 12:  // portGroupDel
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  portGroupDel(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 13:  // portGroupDestroy
            {
              try
                {
                  portGroupDestroy();
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 14:  // writeChangesToPort
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  writeChangesToPort(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 15:  // executePcpuCommand
            {
              try
                {
                  // The command is read as one string and passed on unchanged.
                  string _a_pcpuCommand = ins.read_string();
                  executePcpuCommand(_a_pcpuCommand);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 16:  // enableArp
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  enableArp(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 17:  // takeOwnership
            {
              try
                {
                  // The user id string is the only argument.
                  string _a_userId = ins.read_string();
                  takeOwnership(_a_userId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 18:  // clearOwnership
            {
              try
                {
                  clearOwnership();
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 19:  // addInterfaces
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  // Wire order after chassis, card and port: IPv6 flag, VLAN flag, VLAN id
                  // sequence, interfaces structure, then increment structure. Changing the order
                  // breaks compatibility with callers.
                  bool _a_enableIPv6 = ins.read_boolean();
                  bool _a_enableVlan = ins.read_boolean();
                  int[] _a_vlanIdList = seqVlanIdListHelper.read(ins);
                  stInterfaces _a_interfaces = stInterfacesHelper.read(ins);
                  stInterfaceIncrement _a_interfaceIncrement = stInterfaceIncrementHelper.read(ins);
                  // Arguments go to the method in the same order they were read from the stream.
                  addInterfaces(_a_chassisIp, _a_cardId, _a_portId, _a_enableIPv6, _a_enableVlan,
                                _a_vlanIdList, _a_interfaces, _a_interfaceIncrement);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 20:  // getInterfaces
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  stInterfaces[] __a_interfaceVector;
                  getInterfaces(_a_chassisIp, _a_cardId, _a_portId, out __a_interfaceVector);
                  output = resh.createReply();
                  // Returns the interface vector as a sequence through seqInterfaceVectorHelper.
                  seqInterfaceVectorHelper.write(output, __a_interfaceVector);
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
          case 21:  // delInterfaces
            {
              try
                {
                  string _a_chassisIp = ins.read_string();
                  int _a_cardId = ins.read_long();
                  int _a_portId = ins.read_long();
                  delInterfaces(_a_chassisIp, _a_cardId, _a_portId);
                  output = resh.createReply();
                }
              catch (IxException ex)
                {
                  output = resh.createExceptionReply();
                  IxExceptionHelper.write(output, ex);
                }
              break;
            }
        }
      // Every index in _methods has a case that assigns output, so the stream returned here is the
      // reply that case created.
      return output;
    }
  }
}
