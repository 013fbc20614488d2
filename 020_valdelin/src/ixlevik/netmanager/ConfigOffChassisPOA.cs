/*
 * Serves the ConfigOffChassis CORBA interface, which has one operation: it looks up a
 * ConfigChassis by chassis IP. _invoke compares the operation name with an ordinal match, reads
 * the IP string, calls the overridable GetRemoteConfigChassis, and writes the result with
 * ConfigChassisHelper. Nothing is caught, so any exception from the method leaves _invoke with no
 * reply.
 */
using System;

namespace ixlevik.netmanager
{
  public abstract class ConfigOffChassisPOA : Middsol.PortableServer.Servant,
                                              ConfigOffChassisOperations,
                                              Middsol.CORBA.portable.InvokeHandler
  {
    public override string[] _all_interfaces(Middsol.PortableServer.POA poa,
                                             byte[] objectId)
    {
      return ids;
    }

    public ConfigOffChassis _this()
    {
      return ConfigOffChassisHelper.narrow(base._this_object());
    }

    public ConfigOffChassis _this(Middsol.CORBA.ORB orb)
    {
      return ConfigOffChassisHelper.narrow(base._this_object(orb));
    }

    private string[] ids = new string[]
        {
          "IDL:ixlevik/netmanager/ConfigOffChassis:1.0"
        };

    /// <summary>
    /// The default returns null. A subclass overrides it to return the chassis object.
    /// </summary>
    public virtual ConfigChassis GetRemoteConfigChassis(string a_chassisIp)
    {
      return null;
    }

    public Middsol.CORBA.portable.OutputStream _invoke(string method,
                                                       Middsol.CORBA.portable.InputStream ins,
                                                       Middsol.CORBA.portable.ResponseHandler resh)
    {
      Middsol.CORBA.portable.OutputStream output = null;
      // The loop runs at most once. A matching name breaks out after the reply is written, and any
      // other name reaches the throw.
      while (true)
        {
          // An ordinal, case-sensitive match. string.Equals returns false for a null method, so
          // null also ends in BAD_OPERATION.
          if (string.Equals(method, "GetRemoteConfigChassis", StringComparison.Ordinal)) // GetRemoteConfigChassis(String)
            {
              string _a_chassisIp = ins.read_string();
              ConfigChassis __result = GetRemoteConfigChassis(_a_chassisIp);
              output = resh.createReply();
              ConfigChassisHelper.write(output, __result);
              break;
            }
          throw new Middsol.CORBA.BAD_OPERATION();
        }
      return output;
    }
  }
}
