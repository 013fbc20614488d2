/*
 * Serves remote calls on the CPDConfig CORBA interface and routes each one to an overridable
 * method. The ORB calls _invoke with an operation name, and _methods turns that name into a switch
 * index. Each case reads the arguments from the request stream in wire order, calls the virtual
 * method, then creates a reply and writes any results to it. The default methods do nothing and
 * return null, false or zero, so a subclass overrides the ones it serves. A valdelin.Error from
 * any operation except Destroy is sent back as an exception reply instead of a normal one.
 */
namespace ixlevik.netmanager
{
  /// <summary>
  /// Abstract servant base. It is both the operations interface a subclass fills in and the
  /// InvokeHandler the ORB sends raw requests to.
  /// </summary>
  public abstract class CPDConfigPOA : Middsol.PortableServer.Servant,
                                       CPDConfigOperations, Middsol.CORBA.portable.InvokeHandler
  {
    /// <summary>
    /// Ignores both arguments and always returns the same single repository ID, so the ORB sees
    /// every instance as a CPDConfig.
    /// </summary>
    public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId)
    {
      return ids;
    }

    /// <summary>
    /// Gets this servant's object reference from the base Servant and narrows it to the typed
    /// CPDConfig through the helper.
    /// </summary>
    public CPDConfig _this()
    {
      return CPDConfigHelper.narrow(base._this_object());
    }

    /// <summary>
    /// Same as the parameterless _this, but resolves the reference through the given ORB.
    /// </summary>
    public CPDConfig _this(Middsol.CORBA.ORB orb)
    {
      return CPDConfigHelper.narrow(base._this_object(orb));
    }

    /// <summary>
    /// Repository ID that _all_interfaces reports. The name, version suffix and prefix have to
    /// match what clients expect for this interface.
    /// </summary>
    private string[] ids = new string[] { "IDL:ixlevik/netmanager/CPDConfig:1.0" };

    /// <summary>
    /// Maps each operation name to the case label that handles it in _invoke. It is static and
    /// built once, then only read, so all instances share it. Keys use the default string comparer,
    /// which is ordinal and case-sensitive: "gethostname" is not found. Each index from 0 to 11 has
    /// a matching case.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, int> _methods =
        new System.Collections.Generic.Dictionary<string, int>
        {
          { "GetVersion", 0 },
          { "GetManagementNicVector", 1 },
          { "SetHostname", 2 },
          { "GetHostname", 3 },
          { "SetDnsServer", 4 },
          { "GetDnsServer", 5 },
          { "SetDhcp", 6 },
          { "SetStaticIp", 7 },
          { "GetIpSettings", 8 },
          { "GetKernelCrashDump", 9 },
          { "ConfigurePhysical", 10 },
          { "Destroy", 11 }
        };

    /// <summary>
    /// The default returns null and ignores the caller. A subclass overrides it to supply the real
    /// version string.
    /// </summary>
    public virtual string GetVersion(string a_client)
    {
      return null;
    }

    /// <summary>
    /// Out parameters must be assigned before returning, so the defaults set them to null or zero.
    /// The reply then carries those values.
    /// </summary>
    public virtual void GetManagementNicVector(string a_client, out int[] a_nics)
    {
      a_nics = null;
    }

    /// <summary>
    /// The default for each setter is a no-op that still produces an empty success reply.
    /// </summary>
    public virtual void SetHostname(string a_client, string a_hostname)
    {
      return;
    }

    public virtual void GetHostname(string a_client, out string a_hostname)
    {
      a_hostname = null;
    }

    public virtual void SetDnsServer(string a_client, int a_dnsServer)
    {
      return;
    }

    /// <summary>
    /// The default reports DNS server 0.
    /// </summary>
    public virtual void GetDnsServer(string a_client, out int a_dnsServer)
    {
      a_dnsServer = 0;
    }

    public virtual void SetDhcp(string a_client, int a_nicid)
    {
      return;
    }

    public virtual void SetStaticIp(string a_client, int a_nicid, int a_ip, int a_netmask,
                                    int a_gateway)
    {
      return;
    }

    /// <summary>
    /// All four out values must be set. The default reports DHCP off and zero for the address, mask
    /// and gateway.
    /// </summary>
    public virtual void GetIpSettings(string a_client, int a_nicid, out bool a_dhcp, out int a_ip,
                                      out int a_netmask, out int a_gateway)
    {
      a_dhcp = false;
      a_ip = 0;
      a_netmask = 0;
      a_gateway = 0;
    }

    public virtual void GetKernelCrashDump(string a_client, out string a_crashDump)
    {
      a_crashDump = null;
    }

    /// <summary>
    /// The a_nics and a_xml values arrive already unmarshalled by case 10 of _invoke.
    /// </summary>
    public virtual void ConfigurePhysical(string a_client, int[] a_nics, string a_xml)
    {
      return;
    }

    /// <summary>
    /// Takes no client argument, unlike the other operations. _invoke calls it outside any try
    /// block.
    /// </summary>
    public virtual void Destroy()
    {
      return;
    }

    /// <summary>
    /// The ORB entry point for one request: it reads the arguments from ins, runs the operation,
    /// and returns the reply stream it got from resh.
    /// </summary>
    public Middsol.CORBA.portable.OutputStream _invoke(string method,
                                                       Middsol.CORBA.portable.InputStream ins,
                                                       Middsol.CORBA.portable.ResponseHandler resh)
    {
      Middsol.CORBA.portable.OutputStream output = null;
      int _method_index;
      // The null check comes first because Dictionary.TryGetValue throws ArgumentNullException on
      // a null key. A null name and an unknown name both become BAD_OPERATION.
      if (method == null || !_methods.TryGetValue(method, out _method_index))
        throw new Middsol.CORBA.BAD_OPERATION();

      switch (_method_index)
        {
          case 0:  // GetVersion
            {
              try
                {
                  // Arguments must be read in the same order the client wrote them. Here that is
                  // just the client name.
                  string _a_client = ins.read_string();
                  string __result = GetVersion(_a_client);
                  // The reply is created only after the call returns. If the method throws, the
                  // catch block creates an exception reply and replaces it.
                  output = resh.createReply();
                  output.write_string(__result);
                }
              catch (valdelin.Error ex)
                {
                  // Only valdelin.Error turns into a CORBA exception reply. Any other exception
                  // leaves _invoke without a reply stream.
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 1:  // GetManagementNicVector
            {
              try
                {
                  string _a_client = ins.read_string();
                  int[] __a_nics;
                  GetManagementNicVector(_a_client, out __a_nics);
                  output = resh.createReply();
                  // Writes the int array as a sequence through longListHelper.
                  longListHelper.write(output, __a_nics);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 2:  // SetHostname
            {
              try
                {
                  string _a_client = ins.read_string();
                  string _a_hostname = ins.read_string();
                  SetHostname(_a_client, _a_hostname);
                  // A void operation still needs an empty normal reply so the caller knows it
                  // finished.
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 3:  // GetHostname
            {
              try
                {
                  string _a_client = ins.read_string();
                  string __a_hostname;
                  GetHostname(_a_client, out __a_hostname);
                  output = resh.createReply();
                  output.write_string(__a_hostname);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 4:  // SetDnsServer
            {
              try
                {
                  string _a_client = ins.read_string();
                  // A CORBA long is 32 bits, so read_long fills a C# int.
                  int _a_dnsServer = ins.read_long();
                  SetDnsServer(_a_client, _a_dnsServer);
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 5:  // GetDnsServer
            {
              try
                {
                  string _a_client = ins.read_string();
                  int __a_dnsServer;
                  GetDnsServer(_a_client, out __a_dnsServer);
                  output = resh.createReply();
                  output.write_long(__a_dnsServer);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 6:  // SetDhcp
            {
              try
                {
                  string _a_client = ins.read_string();
                  int _a_nicid = ins.read_long();
                  SetDhcp(_a_client, _a_nicid);
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 7:  // SetStaticIp
            {
              try
                {
                  // Wire order: client, nic id, ip, netmask, gateway. Each numeric value is a
                  // 32-bit long.
                  string _a_client = ins.read_string();
                  int _a_nicid = ins.read_long();
                  int _a_ip = ins.read_long();
                  int _a_netmask = ins.read_long();
                  int _a_gateway = ins.read_long();
                  SetStaticIp(_a_client, _a_nicid, _a_ip, _a_netmask, _a_gateway);
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 8:  // GetIpSettings
            {
              try
                {
                  string _a_client = ins.read_string();
                  int _a_nicid = ins.read_long();
                  bool __a_dhcp;
                  int __a_ip;
                  int __a_netmask;
                  int __a_gateway;
                  GetIpSettings(_a_client, _a_nicid, out __a_dhcp, out __a_ip, out __a_netmask,
                                out __a_gateway);
                  output = resh.createReply();
                  // Results go out in a fixed order: the DHCP flag first, then ip, netmask and
                  // gateway. The client must read them back in that order.
                  output.write_boolean(__a_dhcp);
                  output.write_long(__a_ip);
                  output.write_long(__a_netmask);
                  output.write_long(__a_gateway);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 9:  // GetKernelCrashDump
            {
              try
                {
                  string _a_client = ins.read_string();
                  string __a_crashDump;
                  GetKernelCrashDump(_a_client, out __a_crashDump);
                  output = resh.createReply();
                  output.write_string(__a_crashDump);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 10:  // ConfigurePhysical
            {
              try
                {
                  string _a_client = ins.read_string();
                  // A sequence of longs sits between the two strings, so it is read with
                  // longListHelper before the XML string.
                  int[] _a_nics = longListHelper.read(ins);
                  string _a_xml = ins.read_string();
                  ConfigurePhysical(_a_client, _a_nics, _a_xml);
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          case 11:  // Destroy
            {
              // Not inside a try, so an exception from Destroy, even a valdelin.Error, produces no
              // exception reply and leaves _invoke.
              Destroy();
              output = resh.createReply();
              break;
            }
        }
      // Each index in _methods has a case, and every case that finishes assigns output, so
      // whatever a case returns is a created reply stream.
      return output;
    }
  }
}
