namespace ixlevik.netmanager
{
  #region Using Directives...
  using System.Net.Sockets;
  using Middsol.CORBA;
  using Middsol.CORBA.portable;
  using valdelin;
  #endregion

  //    <summary>
  //    <ejs-description>
  //       Client stub implementation class for interface <tt>ConfigChassis
  //       </tt>.
  //       <p>
  //        Description:
  //        ConfigChassis is the refined interface that models a local chassis.
  //       </p>
  //    </ejs-description>
  //    </summary>
  //    <see cref="ConfigChassis"/>
  //    <see cref="_ConfigChassisOperations"/>
  //    <see cref="ConfigChassisHelper"/>
  //    <seealso cref="AllClasses"/>
  public class _ConfigChassisStub : ObjectImpl, ConfigChassis
  {
    #region ConfigChassis Members

    //    <summary>
    //      <ejs-description>
    //         Implementation of method <tt>_ids</tt> in class
    //         <b> Middsol.CORBA.portable.ObjectImpl</b>.
    //      </ejs-description>
    //    </summary>
    //    <returns>
    //      a one element array with the id of this interface or proxy
    //    </returns>
    override public System.String[] _ids()
    {
      // Returns the shared ids field itself, not a copy. Callers must treat the array as
      // read-only, because changing it would change the repository id this proxy reports on every
      // later type check.
      return ids;
    }

    // Type-specific CORBA::Object operations
    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateDodObject</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      DodObject
    //    </ejs-description>
    //    </returns>
    public DodObject CreateDodObject(System.String a_client)
    {
      // Every operation in this class has the same loop shape. The loop repeats only after a
      // RemarshalException and has no retry limit. It ends only by returning a result, by break,
      // or by throwing.
      while (true)
      {
        // ret1 is declared inside the loop, so each attempt starts with null. The finally block
        // therefore never releases a reply stream left over from an earlier attempt.
        InputStream ret1 = null;
        try
        {
          // The operation name must match the IDL operation exactly, including case, because the
          // server dispatches on this string. The true flag asks for a reply, so the call blocks
          // until the server answers.
          OutputStream _output = this._request("CreateDodObject", true);
          // Arguments are marshalled by position, in IDL declaration order, with no field names.
          // Adding, removing or reordering a write breaks the request unless the IDL and the
          // server change the same way. In CDR a string is sent as a four-octet length that counts
          // the trailing NUL, then the characters and the NUL, so "ab" takes 7 octets.
          _output.write_string(a_client);
          // _invoke sends the request and returns the reply stream. If it throws a
          // RemarshalException or an ApplicationException, ret1 stays null.
          ret1 = this._invoke(_output);
          // The reply is read in the order the server wrote it: the return value first, then any
          // out parameters in declaration order.
          DodObject _result = DodObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          // The request is built again from the original arguments on the next pass. The old
          // _output is dropped, not resent.
          continue;
        }
        catch (ApplicationException ex)
        {
          // No user exception is unmarshalled here. Whatever application exception id the server
          // raises reaches the caller as a MARSHAL system exception whose message is that id.
          System.String id = ex.getId();
          throw new MARSHAL(id);
        }
        finally
        {
          // This runs on every exit, including continue and throw, and hands the reply stream back
          // to the ORB. When _invoke did not return, ret1 is still null and null is what gets
          // passed.
          this._releaseReply(ret1);
        }
      }
    }
    // CreateDodObject

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateTMObject</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      TMObject
    //    </ejs-description>
    //    </returns>
    public TMObject CreateTMObject(System.String a_client)
    {
      // Same shape as CreateDodObject. The only argument is a_client, and the reply holds a single
      // TMObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("CreateTMObject", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The reference is read straight from the reply with no further checks.
          TMObject _result = TMObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // This operation maps every application exception to MARSHAL, whatever its id, so a
          // remote Error also reaches the caller as MARSHAL.
          System.String id = ex.getId();
          throw new MARSHAL(id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // CreateTMObject

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateHCObject</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      HCObject
    //    </ejs-description>
    //    </returns>
    public HCObject CreateHCObject(System.String a_client)
    {
      // Same shape as CreateDodObject. The only argument is a_client, and the reply holds a single
      // HCObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("CreateHCObject", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          HCObject _result = HCObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Every application exception, whatever its id, is rethrown as MARSHAL carrying that id.
          System.String id = ex.getId();
          throw new MARSHAL(id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // CreateHCObject

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnPorts</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      A list containing a maximum of 256 ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_packages">
    //    <ejs-description>
    //      A list of installed packages on the specified ports
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnPorts(stPortAddress[] a_ports, System.String a_client, out portPackage[] a_packages)
    {
      // Wire order is a_ports, then a_client. The port count is not checked before marshalling, so
      // any limit on it is enforced, if at all, on the far side.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnPorts", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_packages is assigned only after a successful reply. When an exception leaves the
          // method, this call does not assign it.
          a_packages = seqPortPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          // C# == on strings compares values ordinally. Only this exact repository id, case and
          // version suffix included, is unmarshalled as the typed Error; every other id becomes
          // MARSHAL.
          if (_id == "IDL:valdelin/Error:1.0")
          {
            // The Error body is read from the exception's own stream, because ret1 is still null
            // on this path.
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnPorts

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnChassis</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgList">
    //    <ejs-description>
    //      A list of installed packages on the specified ports
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnChassis(System.String a_client, out chassisPackageInfo[] a_pkgList)
    {
      // Only a_client is sent. The reply holds nothing but the package list, which is read into
      // a_pkgList.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnChassis", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_pkgList is left unassigned by this call if the invocation or the read throws.
          a_pkgList = seqChassisPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnChassis

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnChassis_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgNameList">
    //    <ejs-description>
    //      List of installed packages with shortname on the specified ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgList">
    //    <ejs-description>
    //      A list of installed packages on the specified ports
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnChassis_V2(System.String a_client, System.String[] a_pkgNameList, out chassisPackageInfo[] a_pkgList)
    {
      // Wire order is a_client first, then a_pkgNameList. Swapping the two writes would put the
      // list where the server reads a string.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnChassis_V2", true);
          _output.write_string(a_client);
          // The name list is written with stringListHelper, so an empty array goes out as a
          // zero-length sequence.
          stringListHelper.write(_output, a_pkgNameList);
          ret1 = this._invoke(_output);
          a_pkgList = seqChassisPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnChassis_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>Destroy</tt>.
    //      </ejs-description>
    //    </summary>
    public void Destroy()
    {
      // No arguments are written and no reply body is read, but the call still waits for the
      // server's reply before it returns.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("Destroy", true);
          ret1 = this._invoke(_output);
          // Success is known only because no exception was thrown.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Destroy maps every application exception to MARSHAL, a remote Error included.
          System.String _id = ex.getId();
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // Destroy

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetIxOSVersion</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      The IxOS version for specified port/port group
    //    </ejs-description>
    //    </returns>
    public System.String GetIxOSVersion(System.String a_client)
    {
      // Sends a_client and reads back one string as the return value.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetIxOSVersion", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The version comes back as one CDR string and is passed on unparsed.
          System.String _result = ret1.read_string();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetIxOSVersion

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>getHardwareManagerApiVersion</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      Hardware Manager API version
    //    </ejs-description>
    //    </returns>
    public int getHardwareManagerApiVersion(System.String a_client)
    {
      // The operation name starts with a lowercase g, and that case must be kept to match the
      // server.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("getHardwareManagerApiVersion", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // read_long reads an IDL long, a 32-bit value, so the result lies between -2147483648
          // and 2147483647.
          int _result = ret1.read_long();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Any application exception is rethrown as MARSHAL; a remote Error is not unmarshalled
          // by this operation.
          System.String id = ex.getId();
          throw new MARSHAL(id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // getHardwareManagerApiVersion

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>getHardwareManagerVersion</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      Hardware Manager version
    //    </ejs-description>
    //    </returns>
    public System.String getHardwareManagerVersion(System.String a_client)
    {
      // Sends a_client and reads back one string. The lowercase g in the operation name must be
      // kept.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("getHardwareManagerVersion", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          System.String _result = ret1.read_string();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // As in getHardwareManagerApiVersion, every application exception becomes MARSHAL
          // carrying its id.
          System.String id = ex.getId();
          throw new MARSHAL(id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // getHardwareManagerVersion

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>TakeOwnership</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to take ownership of
    //    </ejs-description>
    //    </param>
    //    <param name="a_forced">
    //    <ejs-description>
    //      TRUE if force taking ownership
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void TakeOwnership(stPortAddress[] a_ports, bool a_forced, System.String a_client)
    {
      // Wire order is a_ports, then a_forced as a one-octet boolean, then a_client. The boolean
      // comes before the string here, unlike the Switch operations further down.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("TakeOwnership", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_boolean(a_forced);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Nothing is read back, so a caller cannot tell from this call which ports were taken.
          // Only the absence of an exception signals success.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // TakeOwnership

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearOwnership</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to clear ownership of
    //    </ejs-description>
    //    </param>
    //    <param name="a_forced">
    //    <ejs-description>
    //      TRUE if force freeing ownership
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearOwnership(stPortAddress[] a_ports, bool a_forced, System.String a_client)
    {
      // Wire order is a_ports, a_forced, a_client, the same as TakeOwnership.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearOwnership", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_boolean(a_forced);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read, so only the absence of an exception signals success.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearOwnership

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>TakeOwnership_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to take ownership of
    //    </ejs-description>
    //    </param>
    //    <param name="a_forced">
    //    <ejs-description>
    //      TRUE if force taking ownership
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports_out">
    //    <ejs-description>
    //      List of ports on which client succeeded to take ownership of
    //    </ejs-description>
    //    </param>
    public void TakeOwnership_V2(stPortAddress[] a_ports, bool a_forced, System.String a_client, out stPortAddress[] a_ports_out)
    {
      // Sends the same three arguments in the same order as TakeOwnership; only the reply differs.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("TakeOwnership_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_boolean(a_forced);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports_out holds whatever port list the reply carries. The stub does not compare it
          // with a_ports.
          a_ports_out = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // TakeOwnership_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearOwnership_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to clear ownership of
    //    </ejs-description>
    //    </param>
    //    <param name="a_forced">
    //    <ejs-description>
    //      TRUE if force freeing ownership
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports_out">
    //    <ejs-description>
    //      List of ports on which client succeeded to clear ownership of
    //    </ejs-description>
    //    </param>
    public void ClearOwnership_V2(stPortAddress[] a_ports, bool a_forced, System.String a_client, out stPortAddress[] a_ports_out)
    {
      // Sends the same argument order as ClearOwnership, then reads a port list back.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearOwnership_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_boolean(a_forced);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports_out is assigned only on a successful reply and is not compared with a_ports.
          a_ports_out = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearOwnership_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortOwnership</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_owner">
    //    <ejs-description>
    //      List of port owners
    //    </ejs-description>
    //    </param>
    public void GetPortOwnership(stPortAddress[] a_ports, System.String a_client, out System.String[] a_owner)
    {
      // Wire order is a_ports, then a_client. The reply holds one string list.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortOwnership", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The stub does not check that a_owner has one entry for each requested port.
          a_owner = stringListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortOwnership

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortInformation</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portAddrVector">
    //    <ejs-description>
    //      Port address to retrieve information about
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portInfo">
    //    <ejs-description>
    //      Port information of the specified port
    //    </ejs-description>
    //    </param>
    public void GetPortInformation(stPortAddress a_portAddrVector, System.String a_client, out stPort a_portInfo)
    {
      // Takes a single stPortAddress, not an array, so it is written with stPortAddressHelper
      // instead of the sequence helper. Passing a one-element array is not an option here.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortInformation", true);
          stPortAddressHelper.write(_output, a_portAddrVector);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The reply holds one stPort structure, read with the matching helper.
          a_portInfo = stPortHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortInformation

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortsInformation</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portAddrVector">
    //    <ejs-description>
    //      List of port addresses to retrieve information about
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portInfoVector">
    //    <ejs-description>
    //      List of port information corresponding to specified ports
    //    </ejs-description>
    //    </param>
    public void GetPortsInformation(stPortAddress[] a_portAddrVector, System.String a_client, out stPort[] a_portInfoVector)
    {
      // Wire order is the port array, then a_client. The reply is one sequence of stPort.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortsInformation", true);
          seqPortAddressVectorHelper.write(_output, a_portAddrVector);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The stub does not check that the returned vector has one entry for each requested
          // address.
          a_portInfoVector = seqPortVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortsInformation

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortsInformation_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portAddrVector">
    //    <ejs-description>
    //      List of port addresses to retrieve information about
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portInfoVector">
    //    <ejs-description>
    //      List of port information corresponding to specified ports
    //    </ejs-description>
    //    </param>
    public void GetPortsInformation_V2(stPortAddress[] a_portAddrVector, System.String a_client, out stPort_V2[] a_portInfoVector)
    {
      // Same request as GetPortsInformation. The reply must be read with seqPortV2VectorHelper,
      // because reading it with the stPort helper would misparse the stPort_V2 layout.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortsInformation_V2", true);
          seqPortAddressVectorHelper.write(_output, a_portAddrVector);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // If the server's stPort_V2 layout and this helper disagree, the read fails or
          // mis-assigns fields; nothing here detects that.
          a_portInfoVector = seqPortV2VectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortsInformation_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortsDetailedInformation</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portAddrVector">
    //    <ejs-description>
    //      List of port addresses to retrieve detailed information about
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      List of port detailed information corresponding to specified ports
    //    </ejs-description>
    //    </param>
    public void GetPortsDetailedInformation(stPortAddress[] a_portAddrVector, System.String a_client, out PortInformation[] a_portVector)
    {
      // Wire order is the port array, then a_client. The reply is a sequence of PortInformation.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortsDetailedInformation", true);
          seqPortAddressVectorHelper.write(_output, a_portAddrVector);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_portVector is assigned only when the whole sequence has been read without error.
          a_portVector = seqPortInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortsDetailedInformation

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>RestartAutoNegotiate</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to restart the auto-negotiation process
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void RestartAutoNegotiate(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("RestartAutoNegotiate", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns once the server has replied; the stub does not wait for the negotiation itself
          // to finish.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // RestartAutoNegotiate

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ResetPortCpu</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to reset the port CPU
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject ResetPortCpu(stPortAddress[] a_ports, System.String a_client)
    {
      // Wire order is the port array, then a_client. The reply holds a SyncObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ResetPortCpu", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The caller receives the reference and uses it to synchronise later; this call does not
          // wait on it.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ResetPortCpu

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ResetPortCpu_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to reset the port CPU for
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject ResetPortCpu_V2(stPortAddress[] a_ports, System.String a_client)
    {
      // Same request and reply layout as ResetPortCpu, under its own operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ResetPortCpu_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference taken from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ResetPortCpu_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ResetPortCpu_Parallel_Sync</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to reset the port CPU for
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject ResetPortCpu_Parallel_Sync(stPortAddress[] a_ports, System.String a_client)
    {
      // Same argument and reply layout as ResetPortCpu.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ResetPortCpu_Parallel_Sync", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference from the reply without waiting on it.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ResetPortCpu_Parallel_Sync

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ResetPortCpu_Parallel_Async</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to reset the port CPU for
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject ResetPortCpu_Parallel_Async(stPortAddress[] a_ports, System.String a_client)
    {
      // Sent twoway like the other reset operations, so the caller blocks until the SyncObject
      // reply arrives.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ResetPortCpu_Parallel_Async", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference; any waiting on the hardware is left to the caller.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ResetPortCpu_Parallel_Async

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetFactoryDefaults</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to set to factory defaults
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject SetFactoryDefaults(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client, then reads a SyncObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetFactoryDefaults", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the reference as read from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetFactoryDefaults

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetFactoryDefaults_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to set to factory defaults
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject SetFactoryDefaults_V2(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as SetFactoryDefaults, under the _V2 operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetFactoryDefaults_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference read from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetFactoryDefaults_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ConfigurePhysical</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to configure
    //    </ejs-description>
    //    </param>
    //    <param name="a_xml">
    //    <ejs-description>
    //      XML string describing the configuration
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ConfigurePhysical(stPortAddress[] a_ports, System.String a_xml, System.String a_client)
    {
      // Wire order is a_ports, a_xml, a_client. Both strings go as CDR strings, and a CDR string
      // cannot carry an embedded NUL character.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ConfigurePhysical", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_xml);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read, so a partial failure can only surface as an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ConfigurePhysical

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ConfigurePhysical_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to configure
    //    </ejs-description>
    //    </param>
    //    <param name="a_xml">
    //    <ejs-description>
    //      XML string describing the configuration
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports_out">
    //    <ejs-description>
    //      List of ports on which ConfigurePhysical succeeded
    //    </ejs-description>
    //    </param>
    public void ConfigurePhysical_V2(stPortAddress[] a_ports, System.String a_xml, System.String a_client, out stPortAddress[] a_ports_out)
    {
      // Same three arguments in the same order as ConfigurePhysical, followed by a returned port
      // list.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ConfigurePhysical_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_xml);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports_out is whatever the reply lists. It is assigned only when the read succeeds.
          a_ports_out = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ConfigurePhysical_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ConfigurePhysicalConsolidated</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_layer1List">
    //    <ejs-description>
    //      List of layer1 configurations
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports_out">
    //    <ejs-description>
    //      List of ports on which ConfigurePhysical succeeded
    //    </ejs-description>
    //    </param>
    public void ConfigurePhysicalConsolidated(Layer1Info[] a_layer1List, System.String a_client, out stPortAddress[] a_ports_out)
    {
      // Sends a Layer1Info vector instead of a port array plus XML, then a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ConfigurePhysicalConsolidated", true);
          Layer1InfoVectorHelper.write(_output, a_layer1List);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The reply is read as a port address vector, the same type ConfigurePhysical_V2
          // returns.
          a_ports_out = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ConfigurePhysicalConsolidated

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetBaseAddress</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      The IP of the 'remote' chassis to configure
    //    </ejs-description>
    //    </param>
    //    <param name="a_baseIpAddress">
    //    <ejs-description>
    //      The new base IP address for the IxServer on the chassis designated by a_chassisIp
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void SetBaseAddress(System.String a_chassisIp, System.String a_baseIpAddress, System.String a_client)
    {
      // Wire order is a_chassisIp, a_baseIpAddress, a_client. All three are strings, so a swapped
      // pair still compiles and marshals without error but sends the wrong values.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetBaseAddress", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_baseIpAddress);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Nothing is read back. A bad address format can only be reported through an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetBaseAddress

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>WriteChangesToPort</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to write the changes to
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void WriteChangesToPort(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("WriteChangesToPort", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // WriteChangesToPort

    //    <summary>
    //      <ejs-description>
    //        IDL:
    //        Description:
    //         Clear media speed broadcast timestamps for all ports
    //        Pre-condition:
    //        -  None
    //        Post-condition:
    //        -  Media speed broadcast timestamps for all ports are now 0
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearPcpuGrpTimeStamp(System.String a_client)
    {
      // Sends only a_client; there is no port list, since the operation applies chassis-wide.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearPcpuGrpTimeStamp", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearPcpuGrpTimeStamp

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>EnableArp</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_port">
    //    <ejs-description>
    //      Port address
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void EnableArp(stPortAddress a_port, System.String a_client)
    {
      // Takes a single stPortAddress, written with stPortAddressHelper.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("EnableArp", true);
          stPortAddressHelper.write(_output, a_port);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Nothing is read back, so success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // EnableArp

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetChassisTopology</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_chassis">
    //    <ejs-description>
    //      Chassis topology
    //    </ejs-description>
    //    </param>
    public void GetChassisTopology(System.String a_chassisIp, System.String a_client, out stChassis a_chassis)
    {
      // Wire order is a_chassisIp, then a_client. Both are strings, so a swap is not caught at
      // compile time.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetChassisTopology", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_chassis is assigned only after a successful reply.
          a_chassis = stChassisHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetChassisTopology

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetDetailedChassisTopology</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_chassis">
    //    <ejs-description>
    //      Detailed chassis topology
    //    </ejs-description>
    //    </param>
    //    <param name="a_cableLength">
    //    <ejs-description>
    //      Length of cable between ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      List of the neighbouring ports and their chassis for the chassis
    //      specified
    //    </ejs-description>
    //    </param>
    public void GetDetailedChassisTopology(System.String a_chassisIp, System.String a_client, out stChassis a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector)
    {
      // Same request arguments as GetChassisTopology. The reply carries three out values in a
      // fixed order.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetDetailedChassisTopology", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The three reads must stay in this order: chassis structure, a 32-bit cable length,
          // then the port vector. Moving any read shifts every later one and corrupts them.
          a_chassis = stChassisHelper.read(ret1);
          // a_cableLength is an IDL long, so it ranges from -2147483648 to 2147483647.
          a_cableLength = ret1.read_long();
          a_portVector = PortAddressWithPropertiesVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetDetailedChassisTopology

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetDetailedChassisTopology_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_chassis">
    //    <ejs-description>
    //      Detailed chassis topology
    //    </ejs-description>
    //    </param>
    //    <param name="a_cableLength">
    //    <ejs-description>
    //      Length of cable between ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      List of the neighbouring ports and their chassis for the chassis
    //      specified
    //    </ejs-description>
    //    </param>
    public void GetDetailedChassisTopology_V2(System.String a_chassisIp, System.String a_client, out stChassis_V2 a_chassis, out int a_cableLength, out PortAddressWithProperties[] a_portVector)
    {
      // Same request as GetDetailedChassisTopology. The reply differs only in its first value
      // being stChassis_V2.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetDetailedChassisTopology_V2", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // stChassis_V2 must be read with its own helper; the non-V2 helper would leave the
          // stream misaligned for the cable length and port vector that follow.
          a_chassis = stChassis_V2Helper.read(ret1);
          a_cableLength = ret1.read_long();
          a_portVector = PortAddressWithPropertiesVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetDetailedChassisTopology_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortsActiveCapability</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to retrieve information of
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      A list of the ports and their active capabilities
    //    </ejs-description>
    //    </param>
    public void GetPortsActiveCapability(stPortAddress[] a_ports, System.String a_client, out PortActiveCapability[] a_portVector)
    {
      // Wire order is the port array, then a_client. The reply is a PortActiveCapability vector.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortsActiveCapability", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_portVector is assigned only when the vector is read in full.
          a_portVector = PortActiveCapabilityVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortsActiveCapability

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>EstablishChain</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chList">
    //    <ejs-description>
    //      chain with the chassis ips pushed in order. The first element represents
    //                            the head of the chain, and the last element represents the tail.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      Client identifier.
    //    </ejs-description>
    //    </param>
    public void EstablishChain(chassisChain[] a_chList, System.String a_client)
    {
      // The chain array is marshalled in index order, so element 0 goes on the wire first. That is
      // what keeps the head-to-tail order the parameter describes.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("EstablishChain", true);
          chassisListHelper.write(_output, a_chList);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // EstablishChain

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>EstablishChainWithoutChainRefresh</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chList">
    //    <ejs-description>
    //      chain with the chassis ips pushed in order. The first element represents
    //                            the head of the chain, and the last element represents the tail.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      Client identifier.
    //    </ejs-description>
    //    </param>
    public void EstablishChainWithoutChainRefresh(chassisChain[] a_chList, System.String a_client)
    {
      // Same argument layout as EstablishChain, with element 0 sent first; only the operation name
      // differs.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("EstablishChainWithoutChainRefresh", true);
          chassisListHelper.write(_output, a_chList);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // EstablishChainWithoutChainRefresh

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartCapture</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to start the capture
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartCapture(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartCapture", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The call returns once the server has replied. The capture itself carries on after
          // that.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartCapture

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StopCapture</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to stop the capture
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StopCapture(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartCapture.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StopCapture", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StopCapture

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartTransmit</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to start the transmission
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartTransmit(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartTransmit", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartTransmit

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StopTransmit</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to stop the transmission
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StopTransmit(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartTransmit.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StopTransmit", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StopTransmit

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>PauseTransmit</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to pause the transmission
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void PauseTransmit(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartTransmit.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("PauseTransmit", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // PauseTransmit

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartStaggeredTransmit</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports from which streams are transmitted using staggered
    //      transmission
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartStaggeredTransmit(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartTransmit, under its own operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartStaggeredTransmit", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartStaggeredTransmit

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartLatency</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to measure latency on
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartLatency(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartLatency", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartLatency

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StopLatency</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to stop measuring latency on
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StopLatency(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartLatency.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StopLatency", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StopLatency

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearLatency</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to Clear latency on
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearLatency(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartLatency.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearLatency", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearLatency

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearTimeStamp</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to clear the timestamp
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearTimeStamp(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearTimeStamp", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearTimeStamp

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToCapture</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch on Capture
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void SwitchToCapture(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read, so per-port failures are not
      // reported here, unlike SwitchToPacketGroup.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToCapture", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToCapture

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToPacketGroup</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch to packet group
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports on which
    //                                    switch to packet group failed
    //    </ejs-description>
    //    </param>
    public void SwitchToPacketGroup(stPortAddress[] a_ports, System.String a_client, out stPortAddress[] a_failedPorts)
    {
      // Wire order is the port array, then a_client. The reply lists the ports that failed.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToPacketGroup", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // An empty a_failedPorts together with no exception means no port was reported as
          // failed.
          a_failedPorts = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToPacketGroup

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToWidePacketGroup</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch to wide packet group
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports on which
    //                                    switch to wide packet group failed
    //    </ejs-description>
    //    </param>
    public void SwitchToWidePacketGroup(stPortAddress[] a_ports, System.String a_client, out stPortAddress[] a_failedPorts)
    {
      // Same layout as SwitchToPacketGroup, under its own operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToWidePacketGroup", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The returned list holds the failed ports, not the successful ones.
          a_failedPorts = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToWidePacketGroup

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToCaptureV2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch on Capture
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_clearStreams">
    //    <ejs-description>
    //      clear all streams flag
    //    </ejs-description>
    //    </param>
    public void SwitchToCaptureV2(stPortAddress[] a_ports, System.String a_client, bool a_clearStreams)
    {
      // Wire order is a_ports, a_client, then a_clearStreams. The boolean comes after the client
      // string, the reverse of TakeOwnership.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToCaptureV2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          _output.write_boolean(a_clearStreams);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToCaptureV2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToPacketGroupV2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch to packet group
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_clearStreams">
    //    <ejs-description>
    //      clear all streams flag
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports on which
    //                                    switch to packet group failed
    //    </ejs-description>
    //    </param>
    public void SwitchToPacketGroupV2(stPortAddress[] a_ports, System.String a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts)
    {
      // Wire order is a_ports, a_client, a_clearStreams. The reply is the failed-port list.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToPacketGroupV2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          _output.write_boolean(a_clearStreams);
          ret1 = this._invoke(_output);
          // a_failedPorts is assigned only on a successful reply.
          a_failedPorts = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToPacketGroupV2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToWidePacketGroupV2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch to wide packet group
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_clearStreams">
    //    <ejs-description>
    //      clear all streams flag
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports on which
    //                                    switch to wide packet group failed
    //    </ejs-description>
    //    </param>
    public void SwitchToWidePacketGroupV2(stPortAddress[] a_ports, System.String a_client, bool a_clearStreams, out stPortAddress[] a_failedPorts)
    {
      // Same argument order as SwitchToPacketGroupV2, under its own operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToWidePacketGroupV2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          _output.write_boolean(a_clearStreams);
          ret1 = this._invoke(_output);
          // The returned list holds failed ports only.
          a_failedPorts = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToWidePacketGroupV2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToPacketStreams</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch on Packet Streams
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void SwitchToPacketStreams(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToPacketStreams", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToPacketStreams

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchToAdvancedScheduler</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to switch on Advanced Scheduler
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void SwitchToAdvancedScheduler(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as SwitchToPacketStreams.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchToAdvancedScheduler", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchToAdvancedScheduler

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SimulateLinkState</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to simulate the link state on
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_linkStateUp">
    //    <ejs-description>
    //      linkState of the port. if this is 1, then linkState is Up. if False, then down
    //    </ejs-description>
    //    </param>
    public void SimulateLinkState(stPortAddress[] a_ports, System.String a_client, bool a_linkStateUp)
    {
      // Wire order is a_ports, a_client, a_linkStateUp. The flag goes as a one-octet CDR boolean,
      // 1 for true and 0 for false.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SimulateLinkState", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          _output.write_boolean(a_linkStateUp);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SimulateLinkState

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortMemory</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_port">
    //    <ejs-description>
    //      Port to determine memory usage for.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_mbytes">
    //    <ejs-description>
    //      Amount of memory used in megabytes.
    //    </ejs-description>
    //    </param>
    public void GetPortMemory(stPortAddress a_port, System.String a_client, out int a_mbytes)
    {
      // Takes a single stPortAddress. The reply holds one 32-bit integer.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortMemory", true);
          stPortAddressHelper.write(_output, a_port);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // read_long yields a 32-bit value, so the figure lies between -2147483648 and
          // 2147483647.
          a_mbytes = ret1.read_long();
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortMemory

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetMemory</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to determine memory usage for.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_mbytesList">
    //    <ejs-description>
    //      Amount of memory used in megabytes. If a value is -1, it means error
    //      occurred when updating this information from the hardware module.
    //    </ejs-description>
    //    </param>
    public void GetMemory(stPortAddress[] a_ports, System.String a_client, out int[] a_mbytesList)
    {
      // Wire order is the port array, then a_client. The reply is a list of 32-bit integers.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetMemory", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The stub does not check that the list length matches the number of ports sent.
          a_mbytesList = longListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetMemory

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetCaptureFile</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_port">
    //    <ejs-description>
    //      Port to capture.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_numPackets">
    //    <ejs-description>
    //      Number of packets
    //    </ejs-description>
    //    </param>
    //    <param name="a_file">
    //    <ejs-description>
    //      path of file to which start capture
    //    </ejs-description>
    //    </param>
    //    <param name="a_idSession">
    //    <ejs-description>
    //      capture session identifier
    //    </ejs-description>
    //    </param>
    public void SetCaptureFile(stPortAddress a_port, System.String a_client, int a_numPackets, System.String a_file, out System.String a_idSession)
    {
      // Wire order is a_port, a_client, a_numPackets as a 32-bit long, then a_file. The two
      // strings sit on either side of the long, so the order has to be kept exactly.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetCaptureFile", true);
          stPortAddressHelper.write(_output, a_port);
          _output.write_string(a_client);
          _output.write_long(a_numPackets);
          _output.write_string(a_file);
          ret1 = this._invoke(_output);
          // The session id that comes back is the key that hasMoreOctets, nextOctets and
          // EndCaptureFile send. It is assigned only on a successful reply.
          a_idSession = ret1.read_string();
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetCaptureFile

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>hasMoreOctets</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_idSession">
    //    <ejs-description>
    //      capture session identifier
    //    </ejs-description>
    //    </param>
    //    <param name="a_itHas">
    //    <ejs-description>
    //      true if the current capture has more segments to download ( false if not
    //                                                                          )
    //    </ejs-description>
    //    </param>
    public void hasMoreOctets(System.String a_idSession, out bool a_itHas)
    {
      // Sends only the session id; no a_client goes with this request.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("hasMoreOctets", true);
          _output.write_string(a_idSession);
          ret1 = this._invoke(_output);
          // The flag is read as a one-octet CDR boolean.
          a_itHas = ret1.read_boolean();
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // hasMoreOctets

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>nextOctets</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_idSession">
    //    <ejs-description>
    //      capture session identifier
    //    </ejs-description>
    //    </param>
    //    <param name="a_segment">
    //    <ejs-description>
    //      part of capture file
    //    </ejs-description>
    //    </param>
    public void nextOctets(System.String a_idSession, out System.Byte[] a_segment)
    {
      // Sends the session id and reads one segment back as a byte array.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("nextOctets", true);
          _output.write_string(a_idSession);
          ret1 = this._invoke(_output);
          // The segment length is whatever the reply carries; the stub places no size limit on it.
          a_segment = FileSegmentHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // nextOctets

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>EndCaptureFile</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_idSession">
    //    <ejs-description>
    //      capture session identifier
    //    </ejs-description>
    //    </param>
    public void EndCaptureFile(System.String a_idSession)
    {
      // Sends only the session id. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("EndCaptureFile", true);
          _output.write_string(a_idSession);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // EndCaptureFile

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileBeginDownLoad</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_name">
    //    <ejs-description>
    //      Name of file in filer to pass to the hardware.
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A numeric identifying the file transfer session.
    //    </ejs-description>
    //    </returns>
    public int fileBeginDownLoad(System.String a_name)
    {
      // Sends only a_name; this operation carries no a_client string.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileBeginDownLoad", true);
          _output.write_string(a_name);
          ret1 = this._invoke(_output);
          // The session id is a 32-bit IDL long. It is the value fileUploadSegment,
          // fileEndDownLoad and the import operations must send back.
          int _result = ret1.read_long();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileBeginDownLoad

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileUploadSegment</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <param name="a_segment">
    //    <ejs-description>
    //      File segment to send to the hardware.
    //    </ejs-description>
    //    </param>
    public void fileUploadSegment(int a_sessionID, System.Byte[] a_segment)
    {
      // Wire order is a_sessionID as a 32-bit long, then the segment bytes.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileUploadSegment", true);
          _output.write_long(a_sessionID);
          FileSegmentHelper.write(_output, a_segment);
          ret1 = this._invoke(_output);
          // No reply body is read, so the call gives no acknowledgement of how many bytes were
          // stored.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileUploadSegment

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileEndDownLoad</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    public void fileEndDownLoad(int a_sessionID)
    {
      // Sends only the session id. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileEndDownLoad", true);
          _output.write_long(a_sessionID);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileEndDownLoad

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>importPrtFile</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      Ports to configure with file.  NOTE: You must specify
    //                            only ONE port.
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      True if the port has been configured fully by the file
    //    </ejs-description>
    //    </returns>
    public bool importPrtFile(stPortAddress[] a_ports, int a_sessionID)
    {
      // Wire order is a_ports, then a_sessionID. The stub does not enforce a port count, so any
      // single-port rule is applied only on the far side.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("importPrtFile", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_long(a_sessionID);
          ret1 = this._invoke(_output);
          // The return value is one CDR boolean.
          bool _result = ret1.read_boolean();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // importPrtFile

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>importPrtFile_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      Ports to configure with file.  NOTE: You must specify
    //                            only ONE port.
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports and operation that failed on port
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      True if the port has been configured by the file without errors
    //    </ejs-description>
    //    </returns>
    public bool importPrtFile_V2(stPortAddress[] a_ports, int a_sessionID, System.String a_client, out FailedPortWithOperation[] a_failedPorts)
    {
      // Wire order is a_ports, a_sessionID, a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("importPrtFile_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_long(a_sessionID);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The boolean return value is read before a_failedPorts, because a reply carries the
          // return value ahead of the out parameters. Swapping these two reads would misparse
          // both.
          bool _result = ret1.read_boolean();
          a_failedPorts = FailedPortVectorHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // importPrtFile_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>importCardFile</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      Ports to configure with file.
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      True if the card has been configured by the file without errors
    //    </ejs-description>
    //    </returns>
    public bool importCardFile(CardAddress[] a_ports, int a_sessionID, System.String a_client)
    {
      // Sends a CardAddress array, written with seqCardAddressVectorHelper, then a_sessionID and
      // a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("importCardFile", true);
          seqCardAddressVectorHelper.write(_output, a_ports);
          _output.write_long(a_sessionID);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The return value is one CDR boolean.
          bool _result = ret1.read_boolean();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // importCardFile

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>importCardFile_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      Ports to configure with file.
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedCards">
    //    <ejs-description>
    //      Failed cards and operation that failed on port
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      True if the card has been configured by the file without errors
    //    </ejs-description>
    //    </returns>
    public bool importCardFile_V2(CardAddress[] a_ports, int a_sessionID, System.String a_client, out FailedCardWithOperation[] a_failedCards)
    {
      // Same request as importCardFile. The reply adds a failed-card list after the result.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("importCardFile_V2", true);
          seqCardAddressVectorHelper.write(_output, a_ports);
          _output.write_long(a_sessionID);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The boolean must be read before a_failedCards, because the return value precedes the
          // out parameters in the reply.
          bool _result = ret1.read_boolean();
          a_failedCards = FailedCardVectorHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // importCardFile_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>deleteChassis</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      Chassis ip to delete from the connection broker
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void deleteChassis(System.String a_chassisIp, System.String a_client)
    {
      // Wire order is a_chassisIp, then a_client. Both are strings, so a swap is not caught at
      // compile time.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("deleteChassis", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // deleteChassis

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>deleteAllChassis</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void deleteAllChassis(System.String a_client)
    {
      // Sends only a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("deleteAllChassis", true);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // deleteAllChassis

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>PswPing</tt>.
    //      </ejs-description>
    //    </summary>
    public void PswPing()
    {
      // No arguments are written and no reply body is read, but the call still blocks until the
      // server replies.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("PswPing", true);
          ret1 = this._invoke(_output);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Every application exception, a remote Error included, is rethrown as MARSHAL.
          System.String _id = ex.getId();
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // PswPing

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>PswTestCallback</tt>.
    //      </ejs-description>
    //    </summary>
    public void PswTestCallback(ixlevik.netmanager.PSWClient a_client, System.String a_ip)
    {
      // a_client here is a PSWClient object reference, not the text client identifier used
      // elsewhere. It is written first, followed by a_ip.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("PswTestCallback", true);
          PSWClientHelper.write(_output, a_client);
          _output.write_string(a_ip);
          ret1 = this._invoke(_output);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Every application exception is rethrown as MARSHAL carrying its id.
          System.String _id = ex.getId();
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // PswTestCallback

    //    <summary>
    //      <ejs-description>
    //        IDL:
    //        Description:
    //        Register a PSW client and receive periodic updates according to the events
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A client is described by its callback object, a stateMask and an array of ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_needInitialValues">
    //    <ejs-description>
    //      If true, the client will receive initial values for each state. Otherwise,
    //                                the client waits for the next notification.
    //    </ejs-description>
    //    </param>
    //    <remarks>
    //      Pre-condition:
    //      -  A client has not been registered with this method
    //      Post-condition:
    //      -  If a_needInitialValues is true, client receives PswNotify() callback
    //      -  Client set on watch
    //    </remarks>
    public void RegisterPswClient(PSWClient a_client, bool a_needInitialValues)
    {
      // Wire order is the PSWClient reference, then a_needInitialValues as a one-octet boolean.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("RegisterPswClient", true);
          PSWClientHelper.write(_output, a_client);
          _output.write_boolean(a_needInitialValues);
          ret1 = this._invoke(_output);
          // No reply body is read. Any initial values arrive later through the callback object,
          // not through this reply.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // RegisterPswClient

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>AddPswClientWatchInfo</tt>.
    //      </ejs-description>
    //    </summary>
    public void AddPswClientWatchInfo(PSWClient a_client, int a_stateMask, stPortAddress[] a_ports)
    {
      // Wire order is the PSWClient reference, a_stateMask as a 32-bit long, then the port array.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("AddPswClientWatchInfo", true);
          PSWClientHelper.write(_output, a_client);
          _output.write_long(a_stateMask);
          seqPortAddressVectorHelper.write(_output, a_ports);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // AddPswClientWatchInfo

    //    <summary>
    //      <ejs-description>
    //        IDL:
    //        Description:
    //        Unregister a PSW client which was registered with a call to RegisterPswClient()
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      A client is described by its callback object, a stateMask and an array of ports
    //    </ejs-description>
    //    </param>
    //    <remarks>
    //      Pre-condition:
    //      -  A client has been registered with this method
    //      Post-condition:
    //      -  Client stops receiving PswNotify() callbacks
    //    </remarks>
    public void UnregisterPswClient(PSWClient a_client)
    {
      // Sends only the PSWClient reference. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("UnregisterPswClient", true);
          PSWClientHelper.write(_output, a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // UnregisterPswClient

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>RegisterPswClient_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_client">
    //    <ejs-description>
    //      Callback object to push states towards the client
    //    </ejs-description>
    //    </param>
    //    <param name="a_clientId">
    //    <ejs-description>
    //      Any text string identifying the client
    //    </ejs-description>
    //    </param>
    //    <param name="a_stateMask">
    //    <ejs-description>
    //      Logical Or of states the client is interested in
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports">
    //    <ejs-description>
    //      A list containing a maximum of 256 ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_needInitialValues">
    //    <ejs-description>
    //      If true, the client will receive initial values for each state. Otherwise,
    //                                the client waits for the next notification.
    //    </ejs-description>
    //    </param>
    //    <remarks>
    //      Pre-condition:
    //      -  A client has not been registered with this method
    //      Post-condition:
    //      -  If a_needInitialValues is true, client receives PswNotifyWithPort() callback
    //      -  Client set on watch
    //    </remarks>
    public void RegisterPswClient_V2(PSWClient a_client, System.String a_clientId, int a_stateMask, stPortAddress[] a_ports, bool a_needInitialValues)
    {
      // Wire order is a_client reference, a_clientId, a_stateMask as a 32-bit long, a_ports, then
      // a_needInitialValues. Five fields of mixed types must keep this exact order.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("RegisterPswClient_V2", true);
          PSWClientHelper.write(_output, a_client);
          _output.write_string(a_clientId);
          _output.write_long(a_stateMask);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_boolean(a_needInitialValues);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // RegisterPswClient_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>UnregisterPswClient_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_clientId">
    //    <ejs-description>
    //      A text string identifying the client
    //    </ejs-description>
    //    </param>
    //    <remarks>
    //      Pre-condition:
    //      -  A client has been registered with this method
    //      Post-condition:
    //      -  Client stops receiving PswNotifyWithPort() callbacks
    //    </remarks>
    public void UnregisterPswClient_V2(System.String a_clientId)
    {
      // Sends only the a_clientId string; no callback reference goes with this request.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("UnregisterPswClient_V2", true);
          _output.write_string(a_clientId);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // UnregisterPswClient_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetModeDefaults</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      A list of ports to set mode defaults for.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject SetModeDefaults(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client, then reads a SyncObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetModeDefaults", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the reference without waiting on it.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetModeDefaults

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetModeDefaults_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      A list of ports to set mode defaults for.
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject SetModeDefaults_V2(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as SetModeDefaults, under the _V2 operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetModeDefaults_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference read from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetModeDefaults_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearStatistics</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to clear statistics for
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearStatistics(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearStatistics", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearStatistics

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearStatistics_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to clear statistics for
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports_out">
    //    <ejs-description>
    //      List of ports on which ClearStatistics succeeded
    //    </ejs-description>
    //    </param>
    public void ClearStatistics_V2(stPortAddress[] a_ports, System.String a_client, out stPortAddress[] a_ports_out)
    {
      // Same request as ClearStatistics. The reply adds a port list.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearStatistics_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports_out is assigned only on a successful reply and is not compared with a_ports.
          a_ports_out = seqPortAddressVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearStatistics_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartTrafficGeneration</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports for which traffic send will be started
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartTrafficGeneration(stPortAddress[] a_ports, System.String a_client)
    {
      // Sends the port array and a_client. No reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartTrafficGeneration", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartTrafficGeneration

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>StartTrafficGeneration_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports for which traffic send will be started
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void StartTrafficGeneration_V2(stPortAddress[] a_ports, System.String a_client)
    {
      // Same layout as StartTrafficGeneration, under the _V2 operation name.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("StartTrafficGeneration_V2", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // StartTrafficGeneration_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>InvokeTranslatorModuleFunction</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A XMLStream where the output is the translation result of the translation
    //      module function invocation
    //    </ejs-description>
    //    </returns>
    public System.String InvokeTranslatorModuleFunction(System.String a_chassisIP, System.String a_client, System.String a_xmlStream)
    {
      // Wire order is a_chassisIP, a_client, a_xmlStream. All three are strings, so a swap
      // compiles and marshals silently.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("InvokeTranslatorModuleFunction", true);
          _output.write_string(a_chassisIP);
          _output.write_string(a_client);
          _output.write_string(a_xmlStream);
          ret1 = this._invoke(_output);
          // The result is returned as one string, without parsing.
          System.String _result = ret1.read_string();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // InvokeTranslatorModuleFunction

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>DeletePackages</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to delete the specified packages from
    //    </ejs-description>
    //    </param>
    //    <param name="a_packages">
    //    <ejs-description>
    //      A string containing the packages to delete from the ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //                    with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject DeletePackages(stPortAddress[] a_ports, System.String[] a_packages, System.String a_client)
    {
      // Wire order is a_ports, a_packages as a string list, then a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("DeletePackages", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          stringListHelper.write(_output, a_packages);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // DeletePackages

    public void GetStreams(stPortAddress[] a_ports, System.String a_client, out PortStreamsInfo[] a_streams)
    {
      // Wire order is the port array, then a_client. The reply is a PortStreamsInfo vector.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetStreams", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_streams is assigned only once the full vector has been read.
          a_streams = seqPortStreamsInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetStreams

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ConsolidatedPortOperations</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portList">
    //    <ejs-description>
    //      List of ports, with port properties and layer1 configurations
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_failedPorts">
    //    <ejs-description>
    //      Failed ports and operation that failed on port
    //    </ejs-description>
    //    </param>
    public void ConsolidatedPortOperations(PortOpWithLayer1[] a_portList, System.String a_client, out FailedPortWithOperation[] a_failedPorts)
    {
      // Sends the PortOpWithLayer1 vector, then a_client. The reply lists failed ports and
      // operations.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ConsolidatedPortOperations", true);
          PortOpsWithLayer1VectorHelper.write(_output, a_portList);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // An empty a_failedPorts together with no exception means nothing was reported as
          // failed.
          a_failedPorts = FailedPortVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ConsolidatedPortOperations

    public void GetCardInformation(CardAddress[] a_cardList, System.String a_client, out CardInfo[] a_cardInfoList)
    {
      // Wire order is the card array, then a_client. The reply is a CardInfo vector.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetCardInformation", true);
          seqCardAddressVectorHelper.write(_output, a_cardList);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The stub does not check that the returned vector lines up with a_cardList.
          a_cardInfoList = seqCardInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetCardInformation

    public void GetCardDetails(CardAddress[] a_cardList, System.String a_client, out CardDetail[] a_cardInfoList)
    {
      // Same request as GetCardInformation. The reply is read as CardDetail instead.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetCardDetails", true);
          seqCardAddressVectorHelper.write(_output, a_cardList);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The output parameter is named a_cardInfoList but holds CardDetail values.
          a_cardInfoList = seqCardDetailVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetCardDetails

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetIxServerStatCatalog</tt>.
    //      </ejs-description>
    //    </summary>
    public System.String GetIxServerStatCatalog(out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList)
    {
      // No arguments are written. The reply carries a string return value and two out lists.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetIxServerStatCatalog", true);
          ret1 = this._invoke(_output);
          // The read order is fixed: the return string first, then the load module list, then the
          // catalog item list.
          System.String _result = ret1.read_string();
          a_loadModuleList = seqLoadModuleListHelper.read(ret1);
          a_catalogItemList = seqCatalogItemListHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetIxServerStatCatalog

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetPortsLoopBackMode</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      List of port addresses and their corresponding loopback modes
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void SetPortsLoopBackMode(PortAddressLoopback[] a_portVector, System.String a_client)
    {
      // Sends the loopback vector, then a_client. The same PortLoopBackVectorHelper type is read
      // back by GetPortsLoopBackMode.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetPortsLoopBackMode", true);
          PortLoopBackVectorHelper.write(_output, a_portVector);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetPortsLoopBackMode

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetPortsLoopBackMode</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of port addresses to retrieve their loopback modes
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_portVector">
    //    <ejs-description>
    //      List of port addresses and their corresponding loopback modes
    //    </ejs-description>
    //    </param>
    public void GetPortsLoopBackMode(stPortAddress[] a_ports, System.String a_client, out PortAddressLoopback[] a_portVector)
    {
      // Wire order is the port array, then a_client. The reply is the same loopback vector type
      // SetPortsLoopBackMode sends.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetPortsLoopBackMode", true);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_portVector is assigned only on a successful read.
          a_portVector = PortLoopBackVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetPortsLoopBackMode

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetStreamFilters</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_pf">
    //    <ejs-description>
    //      List of ports and their filters
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports and their stream matchers
    //    </ejs-description>
    //    </param>
    public void SetStreamFilters(AFMPortAndFilterInfo[] a_pf, System.String a_client, out AFMPortAndMatcherInfo[] a_ports)
    {
      // Sends filter info and reads matcher info back, the mirror of GetStreamFilters.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetStreamFilters", true);
          AFMPortAndFilterInfoVectorHelper.write(_output, a_pf);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports here is the returned matcher list, not an input.
          a_ports = AFMPortAndMatcherInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetStreamFilters

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetStreamFilters</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports and their matchers
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_pf">
    //    <ejs-description>
    //      List of ports and their filters
    //    </ejs-description>
    //    </param>
    public void GetStreamFilters(AFMPortAndMatcherInfo[] a_ports, System.String a_client, out AFMPortAndFilterInfo[] a_pf)
    {
      // Sends matcher info and reads filter info back, the reverse of SetStreamFilters.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetStreamFilters", true);
          AFMPortAndMatcherInfoVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_pf is assigned only on a successful read.
          a_pf = AFMPortAndFilterInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetStreamFilters

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetStreamFiltersToDefault</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_pf">
    //    <ejs-description>
    //      List of ports and the extractors the filters should use to extract info
    //                            to set default values
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports and their stream matchers
    //    </ejs-description>
    //    </param>
    public void SetStreamFiltersToDefault(AFMPortAndExtractorInfo[] a_pf, System.String a_client, out AFMPortAndMatcherInfo[] a_ports)
    {
      // Sends extractor info, then a_client. The reply is read as matcher info, like
      // SetStreamFilters.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetStreamFiltersToDefault", true);
          AFMPortAndExtractorInfoVectorHelper.write(_output, a_pf);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_ports is an output here, despite the name it shares with input parameters elsewhere.
          a_ports = AFMPortAndMatcherInfoVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetStreamFiltersToDefault

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearTrafficStatistics</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_txports">
    //    <ejs-description>
    //      List of tx ports for which traffic stats will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_rxports">
    //    <ejs-description>
    //      List of rx ports for which traffic stats will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearTrafficStatistics(stPortAddress[] a_txports, stPortAddress[] a_rxports, System.String a_client)
    {
      // Wire order is a_txports, a_rxports, a_client. Both arrays have the same type, so a swap
      // compiles and marshals without error but clears the wrong side.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearTrafficStatistics", true);
          seqPortAddressVectorHelper.write(_output, a_txports);
          seqPortAddressVectorHelper.write(_output, a_rxports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearTrafficStatistics

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearTrafficStatsWithStaggeredTransmit</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_txports">
    //    <ejs-description>
    //      List of tx ports for which traffic stats and transmit state will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_rxports">
    //    <ejs-description>
    //      List of rx ports for which traffic stats and transmit state will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearTrafficStatsWithStaggeredTransmit(stPortAddress[] a_txports, stPortAddress[] a_rxports, System.String a_client)
    {
      // Same argument order as ClearTrafficStatistics, with tx before rx.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearTrafficStatsWithStaggeredTransmit", true);
          seqPortAddressVectorHelper.write(_output, a_txports);
          seqPortAddressVectorHelper.write(_output, a_rxports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearTrafficStatsWithStaggeredTransmit

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearTrafficStatistics_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_txports">
    //    <ejs-description>
    //      List of tx ports for which traffic stats will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_rxports">
    //    <ejs-description>
    //      List of rx ports for which traffic stats will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearTrafficStatistics_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, System.String a_client)
    {
      // Same argument order as ClearTrafficStatistics, with tx before rx.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearTrafficStatistics_V2", true);
          seqPortAddressVectorHelper.write(_output, a_txports);
          seqPortAddressVectorHelper.write(_output, a_rxports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearTrafficStatistics_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>ClearTrafficStatsWithStaggeredTransmit_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_txports">
    //    <ejs-description>
    //      List of tx ports for which traffic stats and transmit state will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_rxports">
    //    <ejs-description>
    //      List of rx ports for which traffic stats and transmit state will be cleared
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    public void ClearTrafficStatsWithStaggeredTransmit_V2(stPortAddress[] a_txports, stPortAddress[] a_rxports, System.String a_client)
    {
      // Same argument order as ClearTrafficStatsWithStaggeredTransmit.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("ClearTrafficStatsWithStaggeredTransmit_V2", true);
          seqPortAddressVectorHelper.write(_output, a_txports);
          seqPortAddressVectorHelper.write(_output, a_rxports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // ClearTrafficStatsWithStaggeredTransmit_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetDirectPortOperations</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_pv">
    //    <ejs-description>
    //      A list of port addresses and the commands to run on them. Operations will
    //      be performed in the order they are submitted in. There is no guarantee that an
    //      operation will succeed, so if there are pre-requisites the statuses should
    //      be checked in between successive invocations.
    //    </ejs-description>
    //    </param>
    public void SetDirectPortOperations(PortOperation[] a_pv, System.String a_client)
    {
      // The operation array is marshalled in index order, so element 0 goes first. The server
      // relies on that order for execution.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetDirectPortOperations", true);
          PortOperationVectorHelper.write(_output, a_pv);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // No reply body is read, so per-operation status is not returned by this call.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetDirectPortOperations

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SetChassisOperations</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_cov">
    //    <ejs-description>
    //      A list of chassis operations that will be performed on a remote chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_errors">
    //    <ejs-description>
    //      Responses for all of the submiited chassis operations
    //    </ejs-description>
    //    </param>
    public void SetChassisOperations(ChassisOperations[] a_cov, System.String a_client, out ChassisOperationResults[] a_errors)
    {
      // Wire order is the chassis operation vector, then a_client. The reply is a results vector.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SetChassisOperations", true);
          ChassisOperationsVectorHelper.write(_output, a_cov);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_errors holds the reply's results vector. It is assigned only on a successful read.
          a_errors = ChassisOperationResultsVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SetChassisOperations

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetChassisOperations</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_cov">
    //    <ejs-description>
    //      A list of chassis operations
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_results">
    //    <ejs-description>
    //      Responses for all of the operations
    //    </ejs-description>
    //    </param>
    public void GetChassisOperations(ChassisOperations[] a_cov, System.String a_client, out ChassisOperationResults[] a_results)
    {
      // Same request and reply types as SetChassisOperations.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetChassisOperations", true);
          ChassisOperationsVectorHelper.write(_output, a_cov);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_results is assigned only on a successful read.
          a_results = ChassisOperationResultsVectorHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetChassisOperations

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchMode</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ipFrom">
    //    <ejs-description>
    //      The chassis from which the remote command originated
    //    </ejs-description>
    //    </param>
    //    <param name="a_thinMode">
    //    <ejs-description>
    //      True if switching to thin mode.  False if switching to fat mode.
    //    </ejs-description>
    //    </param>
    //    <param name="a_force">
    //    <ejs-description>
    //      True if chassis should switch forcibly (destructive) by removing any
    //                            information regarding the other chassis/mode
    //    </ejs-description>
    //    </param>
    public void SwitchMode(System.String a_ipFrom, bool a_thinMode, bool a_force)
    {
      // Wire order is a_ipFrom, a_thinMode, a_force. The two booleans sit next to each other, so
      // swapping them is not caught at compile time.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchMode", true);
          _output.write_string(a_ipFrom);
          _output.write_boolean(a_thinMode);
          _output.write_boolean(a_force);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchMode

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>IxServerProcessExists</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_ixserverProcID">
    //    <ejs-description>
    //      ixserver process ID.
    //    </ejs-description>
    //    </param>
    //    <param name="a_ixserverRestarted">
    //    <ejs-description>
    //      ixserver process has been restarted.
    //    </ejs-description>
    //    </param>
    //    <param name="a_needTestIfReady">
    //    <ejs-description>
    //      ixServer needs to be tested whether it's ready.
    //    </ejs-description>
    //    </param>
    //    <param name="a_savedProcessId">
    //    <ejs-description>
    //      Last ixserver porcess ID that is saved and to be used to call UpdateIxServerProcessReady() during reset.
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      True if the ixserver process is running; otherwise false.
    //    </ejs-description>
    //    </returns>
    public bool IxServerProcessExists(out int a_ixserverProcID, out bool a_ixserverRestarted, out bool a_needTestIfReady, out int a_savedProcessId)
    {
      // No arguments are written. The reply carries a boolean return value followed by four out
      // values.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("IxServerProcessExists", true);
          ret1 = this._invoke(_output);
          // The read order is fixed as boolean, long, boolean, boolean, long. Because a CDR long
          // is aligned to four octets, padding may follow the booleans, so the types as well as
          // the order must match the server exactly.
          bool _result = ret1.read_boolean();
          // a_ixserverProcID is a 32-bit IDL long.
          a_ixserverProcID = ret1.read_long();
          a_ixserverRestarted = ret1.read_boolean();
          a_needTestIfReady = ret1.read_boolean();
          // a_savedProcessId is also a 32-bit IDL long, read last.
          a_savedProcessId = ret1.read_long();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // IxServerProcessExists

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>UpdateIxServerProcessReady</tt>.
    //      </ejs-description>
    //    </summary>
    public void UpdateIxServerProcessReady()
    {
      // No arguments are written and no reply body is read.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("UpdateIxServerProcessReady", true);
          ret1 = this._invoke(_output);
          // Success is known only from the absence of an exception.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // UpdateIxServerProcessReady

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>SwitchModeRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      IP address of destination chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_thinMode">
    //    <ejs-description>
    //      True if switching to thin mode.  False if switching to fat mode.
    //    </ejs-description>
    //    </param>
    //    <param name="a_force">
    //    <ejs-description>
    //      True if the thinclient should immediately relinquish ownership of
    //                            the chassis as opposed to waiting.
    //    </ejs-description>
    //    </param>
    public void SwitchModeRemote(System.String a_chassisIp, bool a_thinMode, bool a_force)
    {
      // Wire order is a_chassisIp, a_thinMode, a_force. The two adjacent booleans must not be
      // swapped.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchModeRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_boolean(a_thinMode);
          _output.write_boolean(a_force);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchModeRemote

    //    <summary>
    //      <ejs-description>
    //       IDL operation <tt>SwitchModeRemote_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_connectionId">
    //    <ejs-description>
    //      A text string identifying the connection
    //    </ejs-description>
    //    </param>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      IP address of destination chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_thinMode">
    //    <ejs-description>
    //      True if switching to thin mode.  False if switching to fat mode.
    //    </ejs-description>
    //    </param>
    //    <param name="a_force">
    //    <ejs-description>
    //      True if the thinclient should immediately relinquish ownership of
    //                            the chassis as opposed to waiting.
    //    </ejs-description>
    //    </param>
    public void SwitchModeRemote_V2(System.String a_connectionId, System.String a_chassisIp, bool a_thinMode, bool a_force)
    {
      // Same as SwitchModeRemote with a_connectionId sent first. The two leading strings must keep
      // their order.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("SwitchModeRemote_V2", true);
          _output.write_string(a_connectionId);
          _output.write_string(a_chassisIp);
          _output.write_boolean(a_thinMode);
          _output.write_boolean(a_force);
          // No reply body is read.
          ret1 = this._invoke(_output);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // SwitchModeRemote_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetIxOSVersionRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      The IxOS version of the remote chassis
    //    </ejs-description>
    //    </returns>
    public System.String GetIxOSVersionRemote(System.String a_chassisIP, System.String a_client)
    {
      // Wire order is a_chassisIP, then a_client. The reply is one string.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetIxOSVersionRemote", true);
          _output.write_string(a_chassisIP);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // The version string is returned unparsed.
          System.String _result = ret1.read_string();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetIxOSVersionRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateDodObjectRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      DodObject of remote chassis
    //    </ejs-description>
    //    </returns>
    public DodObject CreateDodObjectRemote(System.String a_chassisIP, System.String a_client)
    {
      // Wire order is a_chassisIP, then a_client. Unlike CreateDodObject, this operation does
      // unmarshal a remote Error.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("CreateDodObjectRemote", true);
          _output.write_string(a_chassisIP);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the DodObject reference from the reply.
          DodObject _result = DodObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // CreateDodObjectRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnPortsRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports">
    //    <ejs-description>
    //      A list containing a maximum of 256 ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_packages">
    //    <ejs-description>
    //      A list of installed packages on the specified ports in the
    //      specified chassis
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnPortsRemote(System.String a_chassisIP, stPortAddress[] a_ports, System.String a_client, out portPackage[] a_packages)
    {
      // Wire order is a_chassisIP, a_ports, a_client. The chassis string comes ahead of the port
      // array.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnPortsRemote", true);
          _output.write_string(a_chassisIP);
          seqPortAddressVectorHelper.write(_output, a_ports);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_packages is assigned only on a successful read.
          a_packages = seqPortPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnPortsRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnChassisRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgList">
    //    <ejs-description>
    //      A list of installed packages on all ports in the
    //      specified chassis
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnChassisRemote(System.String a_chassisIP, System.String a_client, out chassisPackageInfo[] a_pkgList)
    {
      // Wire order is a_chassisIP, then a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnChassisRemote", true);
          _output.write_string(a_chassisIP);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // a_pkgList is assigned only on a successful read.
          a_pkgList = seqChassisPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnChassisRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetInstalledPackagesOnChassisRemote_V2</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgNameList">
    //    <ejs-description>
    //      List of installed packages with shortname on the specified ports in the
    //      specified chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_pkgList">
    //    <ejs-description>
    //      A list of installed packages on all ports in the
    //      specified chassis
    //    </ejs-description>
    //    </param>
    public void GetInstalledPackagesOnChassisRemote_V2(System.String a_chassisIP, System.String a_client, System.String[] a_pkgNameList, out chassisPackageInfo[] a_pkgList)
    {
      // Wire order is a_chassisIP, a_client, then a_pkgNameList. The name list comes last here,
      // unlike the local _V2, which sends it right after a_client with no chassis string.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetInstalledPackagesOnChassisRemote_V2", true);
          _output.write_string(a_chassisIP);
          _output.write_string(a_client);
          stringListHelper.write(_output, a_pkgNameList);
          ret1 = this._invoke(_output);
          // a_pkgList is assigned only on a successful read.
          a_pkgList = seqChassisPackageListHelper.read(ret1);
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetInstalledPackagesOnChassisRemote_V2

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>DeletePackagesRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIP">
    //    <ejs-description>
    //      Chassis IP
    //    </ejs-description>
    //    </param>
    //    <param name="a_ports">
    //    <ejs-description>
    //      List of ports to delete the specified packages from
    //    </ejs-description>
    //    </param>
    //    <param name="a_packages">
    //    <ejs-description>
    //      A string containing the packages to delete from the ports
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A SyncObject that can be used to synchronize the state of the object
    //      with the hardware.
    //    </ejs-description>
    //    </returns>
    public SyncObject DeletePackagesRemote(System.String a_chassisIP, stPortAddress[] a_ports, System.String[] a_packages, System.String a_client)
    {
      // Wire order is a_chassisIP, a_ports, a_packages, a_client.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("DeletePackagesRemote", true);
          _output.write_string(a_chassisIP);
          seqPortAddressVectorHelper.write(_output, a_ports);
          stringListHelper.write(_output, a_packages);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          // Returns the SyncObject reference from the reply.
          SyncObject _result = SyncObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // DeletePackagesRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>GetIxServerStatCatalogRemote</tt>.
    //      </ejs-description>
    //    </summary>
    public System.String GetIxServerStatCatalogRemote(System.String a_chassisIp, out stLoadModule[] a_loadModuleList, out stCatalogItem[] a_catalogItemList)
    {
      // Sends only a_chassisIp. The reply layout matches GetIxServerStatCatalog.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetIxServerStatCatalogRemote", true);
          _output.write_string(a_chassisIp);
          ret1 = this._invoke(_output);
          // The read order is fixed: the return string, then the load module list, then the
          // catalog item list.
          System.String _result = ret1.read_string();
          a_loadModuleList = seqLoadModuleListHelper.read(ret1);
          a_catalogItemList = seqCatalogItemListHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetIxServerStatCatalogRemote

    public System.String GetIxServerCardStatCatalogRemote(System.String a_chassisIp, int a_cardId, out stLoadModule a_catalogModule, out stCatalogItem a_catalogItemList)
    {
      // Wire order is a_chassisIp, then a_cardId as a 32-bit long.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("GetIxServerCardStatCatalogRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_long(a_cardId);
          ret1 = this._invoke(_output);
          System.String _result = ret1.read_string();
          // Both out values are single structures, not sequences, and are read with the per-item
          // helpers. The sequence helpers used by GetIxServerStatCatalogRemote would misread them.
          a_catalogModule = stLoadModuleHelper.read(ret1);
          a_catalogItemList = stCatalogItemHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // GetIxServerCardStatCatalogRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateTMObjectRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      IP address of destination chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      TMObject created in the remote chassis
    //    </ejs-description>
    //    </returns>
    public TMObject CreateTMObjectRemote(System.String a_chassisIp, System.String a_client)
    {
      // Wire order is a_chassisIp, then a_client. The reply holds a TMObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("CreateTMObjectRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          TMObject _result = TMObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Unlike most remote operations here, every application exception becomes MARSHAL, a
          // remote Error included.
          System.String _id = ex.getId();
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // CreateTMObjectRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>CreateHCObjectRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      IP address of destination chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_client">
    //    <ejs-description>
    //      A text string identifying the client API
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      HCObject created on remote chassis
    //    </ejs-description>
    //    </returns>
    public HCObject CreateHCObjectRemote(System.String a_chassisIp, System.String a_client)
    {
      // Wire order is a_chassisIp, then a_client. The reply holds an HCObject reference.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("CreateHCObjectRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_client);
          ret1 = this._invoke(_output);
          HCObject _result = HCObjectHelper.read(ret1);
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          // Every application exception, a remote Error included, is rethrown as MARSHAL.
          System.String _id = ex.getId();
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // CreateHCObjectRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileBeginDownLoadRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      The chassisIP
    //    </ejs-description>
    //    </param>
    //    <param name="a_name">
    //    <ejs-description>
    //      Name of file in filer to pass to the hardware.
    //    </ejs-description>
    //    </param>
    //    <returns>
    //    <ejs-description>
    //      A numeric identifying the remote chassis file transfer session.
    //    </ejs-description>
    //    </returns>
    public int fileBeginDownLoadRemote(System.String a_chassisIp, System.String a_name)
    {
      // Wire order is a_chassisIp, then a_name. The reply is a 32-bit session id.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileBeginDownLoadRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_string(a_name);
          ret1 = this._invoke(_output);
          // The session id belongs to the chassis named in a_chassisIp, so later remote file calls
          // must send the same chassis string with it.
          int _result = ret1.read_long();
          return _result;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileBeginDownLoadRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileUploadSegmentRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      The ip of the chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    //    <param name="a_segment">
    //    <ejs-description>
    //      File segment to send to the hardware.
    //    </ejs-description>
    //    </param>
    public void fileUploadSegmentRemote(System.String a_chassisIp, int a_sessionID, System.Byte[] a_segment)
    {
      // Wire order is a_chassisIp, a_sessionID as a 32-bit long, then the segment bytes.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileUploadSegmentRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_long(a_sessionID);
          FileSegmentHelper.write(_output, a_segment);
          ret1 = this._invoke(_output);
          // No reply body is read, so the call gives no acknowledgement of how many bytes were
          // stored.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileUploadSegmentRemote

    //    <summary>
    //      <ejs-description>
    //        IDL operation <tt>fileEndDownLoadRemote</tt>.
    //      </ejs-description>
    //    </summary>
    //    <param name="a_chassisIp">
    //    <ejs-description>
    //      The ip of the chassis
    //    </ejs-description>
    //    </param>
    //    <param name="a_sessionID">
    //    <ejs-description>
    //      Identifier of session returned in fileBeginDownload.
    //    </ejs-description>
    //    </param>
    public void fileEndDownLoadRemote(System.String a_chassisIp, int a_sessionID)
    {
      // Wire order is a_chassisIp, then a_sessionID.
      while (true)
      {
        InputStream ret1 = null;
        try
        {
          OutputStream _output = this._request("fileEndDownLoadRemote", true);
          _output.write_string(a_chassisIp);
          _output.write_long(a_sessionID);
          ret1 = this._invoke(_output);
          // No reply body is read.
          break;
        }
        catch (RemarshalException ers)
        {
          continue;
        }
        catch (ApplicationException ex)
        {
          System.String _id = ex.getId();
          if (_id == "IDL:valdelin/Error:1.0")
          {
            throw ErrorHelper.read(ex.getInputStream());
          }
          throw new MARSHAL(_id);
        }
        finally
        {
          this._releaseReply(ret1);
        }
      }
    }
    // fileEndDownLoadRemote
    #endregion ConfigChassis Members

    //    <summary>
    //      <ejs-description>
    //         Type IDs this proxy supports.
    //      </ejs-description>
    //    </summary>
    private System.String[] ids = {"IDL:ixlevik/netmanager/ConfigChassis:1.0"};
  } // class _ConfigChassisStub
}
