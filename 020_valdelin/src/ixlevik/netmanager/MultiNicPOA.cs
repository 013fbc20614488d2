/*
 * Serves the MultiNic CORBA interface: listing NICs on a port, resetting NICs to factory defaults,
 * physical configuration, and Destroy. _invoke checks the operation name against each literal in
 * turn. The first match reads its arguments, calls the overridable method, and writes a reply. An
 * unmatched name throws BAD_OPERATION. Every operation except Destroy turns a valdelin.Error into
 * an exception reply.
 */
using System;

namespace ixlevik.netmanager
{
  public abstract class MultiNicPOA : Middsol.PortableServer.Servant,
                                      MultiNicOperations, Middsol.CORBA.portable.InvokeHandler
  {
    public override string[] _all_interfaces(Middsol.PortableServer.POA poa, byte[] objectId)
    {
      return ids;
    }

    public MultiNic _this()
    {
      return MultiNicHelper.narrow(base._this_object());
    }

    public MultiNic _this(Middsol.CORBA.ORB orb)
    {
      return MultiNicHelper.narrow(base._this_object(orb));
    }

    private string[] ids = new string[] { "IDL:ixlevik/netmanager/MultiNic:1.0" };

    /// <summary>
    /// The default gives a null NIC array, which the reply writes with seqNicVectorHelper.
    /// </summary>
    public virtual void GetNicVector(stPortAddress a_port,
                                     out ixlevik.netmanager.MultiNicPackage.stNic[] a_nics)
    {
      a_nics = null;
    }

    /// <summary>
    /// The default returns no SyncObject. SyncObjectHelper writes whatever is returned.
    /// </summary>
    public virtual ixlevik.netmanager.SyncObject SetFactoryDefaults(ixlevik.netmanager.MultiNicPackage.stNicAddress[] a_nics,
                                                                 string a_client)
    {
      return null;
    }

    /// <summary>
    /// The client name comes last here, unlike CPDConfig's ConfigurePhysical, where it comes first.
    /// </summary>
    public virtual void ConfigurePhysical(ixlevik.netmanager.MultiNicPackage.stNicAddress[] a_ports,
                                          string a_xml, string a_client)
    {
      return;
    }

    public virtual void Destroy()
    {
      return;
    }

    public Middsol.CORBA.portable.OutputStream _invoke(string method,
                                                       Middsol.CORBA.portable.InputStream ins,
                                                       Middsol.CORBA.portable.ResponseHandler resh)
    {
      Middsol.CORBA.portable.OutputStream output = null;
      // Runs at most once. Each matching branch ends with break, and falling through every test
      // reaches the throw.
      while (true)
        {
          // Ordinal, case-sensitive comparison. A null method matches nothing and ends in
          // BAD_OPERATION.
          if (string.Equals(method, "GetNicVector", StringComparison.Ordinal))
            {
              try
                {
                  stPortAddress _a_port = stPortAddressHelper.read(ins);
                  ixlevik.netmanager.MultiNicPackage.stNic[] __a_nics;
                  GetNicVector(_a_port, out __a_nics);
                  output = resh.createReply();
                  ixlevik.netmanager.MultiNicPackage.seqNicVectorHelper.write(output, __a_nics);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          if (string.Equals(method, "SetFactoryDefaults", StringComparison.Ordinal))
            {
              try
                {
                  // Arguments come in the order NIC address sequence, then client string. The
                  // client must send them in that order.
                  ixlevik.netmanager.MultiNicPackage.stNicAddress[] _a_nics = ixlevik.netmanager.MultiNicPackage.seqNicAddressVectorHelper.read(ins);
                  string _a_client = ins.read_string();
                  ixlevik.netmanager.SyncObject __result = SetFactoryDefaults(_a_nics, _a_client);
                  output = resh.createReply();
                  ixlevik.netmanager.SyncObjectHelper.write(output, __result);
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          if (string.Equals(method, "ConfigurePhysical", StringComparison.Ordinal)) // ConfigurePhysical(NicAddressVector, String, String)
            {
              try
                {
                  // Wire order is port address sequence, then XML string, then client string.
                  ixlevik.netmanager.MultiNicPackage.stNicAddress[] _a_ports = ixlevik.netmanager.MultiNicPackage.seqNicAddressVectorHelper.read(ins);
                  string _a_xml = ins.read_string();
                  string _a_client = ins.read_string();
                  ConfigurePhysical(_a_ports, _a_xml, _a_client);
                  output = resh.createReply();
                }
              catch (valdelin.Error ex)
                {
                  output = resh.createExceptionReply();
                  valdelin.ErrorHelper.write(output, ex);
                }
              break;
            }
          if (string.Equals(method, "Destroy", StringComparison.Ordinal)) // Destroy()
            {
              // Destroy has no try block, so no exception it throws is turned into a valdelin.Error
              // reply.
              Destroy();
              output = resh.createReply();
              break;
            }
          // Reached only when no name matched, so the ORB reports the request as an unknown
          // operation.
          throw new Middsol.CORBA.BAD_OPERATION();
        }
      return output;
    }
  }
}
