/*
 * Implements the server-side handlers behind a remote object's protocol calls: write locking, XML
 * get and set of managed and internal data, list membership, id lookups, typed property and list
 * access by name, and file transfer blocks. Most handlers fetch the current ExecContext and then
 * delegate to inherited accessors such as GetInt, GetObjectList or SetInternalXML. Handlers that
 * change managed data set ChannelWriteLock and DelayEvents on the context before the change, clear
 * the lock flag after it, and end with Flush. Results go back to the caller through out
 * parameters, not return values.
 */
using System;

namespace valdelin.ct
{
   /// <summary>
   /// Derived Property base class class.
   /// Maintains a Valdelin "object id" that provides access to server management services.
   /// </summary>
   public class XProtocolObject : XProtocolObjectSkeleton
   {
      /// <summary>
      /// Number of object ids asked of ServerObjectBase on each call to _GetNewObjectIdRange_impl,
      /// and also the count reported back with the start of that range.
      /// </summary>
      const long ms_newNumberCount = 100000;

      #region Server side functionality

      /// <summary>
      /// Instructs the property to acquire a write lock for the channel of the current context.
      /// </summary>
      /// <param name="i_timeout">The time to wait for the lock</param>
      protected override void _WriteLock_impl(int i_timeout)
      {

         // The lock is requested for the channel of the current context; Lock fills owner with the
         // holder of the lock so it can be reported on failure.
         ExecContext execContext = ExecContext.CurrentContext;

         IWriteOwner owner;
         WriteLockable.eLockResult result = Lock(execContext.Channel, out owner, i_timeout);
         // Only kFailed is an error; any other result returns normally. The exception carries the
         // type name, this object's id and the holder's LockOwnerId.
         if (result == WriteLockable.eLockResult.kFailed)
         {
            throw new ServerException("Valdelin.TestServer.FailedToGetWriteLock", this.typeName, this.objectId, owner.LockOwnerId);
         }
      }

      /// <summary>
      /// Copies name, version and serverInstantiate for every user-defined type PackageManager
      /// reports into a new ClassVersionList, in the same order; an empty array gives an empty
      /// list.
      /// </summary>
      internal static void _GetClassVersionList_impl(out ClassVersionList versionList)
      {
         PackageManager.UserDefinedTypeVersion[] udts = PackageManager.GetClassVersionList();
         versionList = new ClassVersionList();

         foreach (PackageManager.UserDefinedTypeVersion udt in udts)
         {
            ClassVersion cv = new ClassVersion();
            cv.name = udt.name;
            cv.version = udt.version;
            cv.serverInstantiate = udt.serverInstantiate;
            versionList.Add(cv);
         }
      }

      protected override void _GetManagedDataXml_impl(bool isDeep, out string xml)
      {
         // The current context takes this object's session context before GetManagedXML runs.
         ExecContext.CurrentContext.SessionContext = this.sessionContext;

         xml = GetManagedXML(isDeep);
      }

      protected override void _Disposed_impl()
      {
         ExecContext execContext = ExecContext.CurrentContext;

         // The object is unregistered from the channel first, and only then is its lock on that
         // channel released.
         execContext.Channel.UnregisterObject(this);

         ReleaseLock(execContext.Channel);
      }

      protected override void _SetManagedDataXml_impl(string xml)
      {
         ExecContext execContext = ExecContext.CurrentContext;

         try
         {
            // Both flags are set before SetManagedXML applies the XML; the lock flag is cleared
            // again only when it returns without throwing.
            execContext.ChannelWriteLock = true;
            execContext.DelayEvents = true;

            SetManagedXML(xml);

            execContext.ChannelWriteLock = false;
         }

         catch (Exception)
         {
            // On failure a single ChangeEvent carrying this object's id is emitted on the channel,
            // and the original exception is rethrown unchanged.
            execContext.Channel.EmitOneEvent(ExecContext.ChangeEvent, new object[] {objectId});
            throw;
         }
         finally
         {
            // Release the write lock
            ReleaseLock(execContext.Channel);
            // Lock release and Flush sit in finally, so they run on success and on failure alike.
            execContext.Flush();
         }
      }

      protected override void _AppendListMember_impl(string listName, string typeName, long clientObjectId, string xml)
      {
         ExecContext execContext = ExecContext.CurrentContext;

         // Same bracketing as _SetManagedDataXml_impl: lock flag and delayed events on, change,
         // lock flag off, Flush.
         execContext.ChannelWriteLock = true;
         execContext.DelayEvents = true;

         PropertyObjectList list = GetObjectList(listName);

         // Reuses the object the broker already holds under the client's id; only when none is
         // found is a new instance of typeName created.
         ServerObjectBase serverObject = ServerObjectBroker.GetObject(clientObjectId);
         if (serverObject == null)
         {
            serverObject = PackageManager.CreateObject(typeName);
         }

         // The XML is applied with the client's id in both cases, and the object is appended to
         // the end of the named list.
         serverObject.SetManagedXML(xml, clientObjectId);

         list.Add(serverObject);

         execContext.ChannelWriteLock = false;
         execContext.Flush();
      }

      protected override void _DeleteListMember_impl(string listName, long id)
      {
         ExecContext execContext = ExecContext.CurrentContext;

         execContext.ChannelWriteLock = true;
         execContext.DelayEvents = true;
         PropertyObjectList list = GetObjectList(listName);

         // Removal is by object id, not by position in the list.
         list.RemoveById(id);

         execContext.ChannelWriteLock = false;
         execContext.Flush();
      }

      protected override void _PrefetchListMembers_impl(string listName, ObjectIdList idList, out XmlList xmlList)
      {
         PropertyObjectList list = GetObjectList(listName);

         xmlList = new XmlList();

         foreach (long id in idList)
         {
            // Each requested id is looked up by position and its member's deep managed XML added,
            // so xmlList follows the order of idList; an empty idList gives an empty xmlList.
            int index = list.IndexOf(id);

            ServerObjectBase obj = list[index];

            xmlList.Add(obj.GetManagedXML(true));
         }
      }
      
      /// <summary>
      /// Responds to a request for a range of ids
      /// </summary>
      /// <param name="start">start of the range</param>
      /// <param name="count">count of items in range</param>
      internal static void _GetNewObjectIdRange_impl(out long start, out long count)
      {
         // The start comes from ServerObjectBase and the count is always ms_newNumberCount; with a
         // start of 500000 the range is 500000 through 599999.
         start = ServerObjectBase.GetNewObjectIdRange(ms_newNumberCount);
         count = ms_newNumberCount;
      }


      #region One-off Getters/Setters
      protected override void _GetCorbaIor_impl(out string o_ior)
      {
         // Always yields an empty string.
         o_ior = "";
      }

      protected override void _GetXml_impl(eSerializationDepth i_depth, bool i_forPersistentStorage, out string o_xml)
      {
         // Depth and the persistent-storage flag are passed straight through to GetInternalXML.
         o_xml = GetInternalXML(i_depth, i_forPersistentStorage);
      }

      protected override void _ImportXml_impl(string i_xml, bool i_merge)
      {
         ExecContext execContext = ExecContext.CurrentContext;
         execContext.DisableEvents = true;

         SetInternalXML(MemberNameFixer.FixMemberNames(i_xml), i_merge);
      }

      protected override void _SetXml_impl(string i_xml, bool i_merge)
      {
         ExecContext execContext = ExecContext.CurrentContext;
         execContext.DisableEvents = true;

         SetInternalXML(i_xml, i_merge);
      }

      protected override void _GetObjectListXml_impl(string i_listName, eSerializationDepth i_depth, bool i_forPersistentStorage, out string o_xml)
      {
         // Works on a single named object list instead of the whole object; the same depth and
         // persistence options apply.
         PropertyObjectList list = GetObjectList(i_listName);
         o_xml = list.GetXML(i_depth, i_forPersistentStorage);
      }

      protected override void _SetObjectListXml_impl(string i_listName, string i_xml, bool i_merge)
      {
         PropertyObjectList list = GetObjectList(i_listName);
         // i_merge is handed to the list's SetXML unchanged.
         list.SetXML(i_xml, i_merge);
      }

      /// <summary>
      /// Get XML as used in populating a default instance of the UDT (which coincides with
      /// that used to instantiate the server object)
      /// </summary>
      /// <param name="i_typeName">Type to instantiate</param>
      /// <param name="o_xml">Instantiation xml</param>
      internal static void _GetInstantiationXml_impl(string i_typeName, out string o_xml)
      {
         // The lock flag is set before a temporary object of the named type is created; its deep
         // managed XML is captured and the object disposed before returning.
         ExecContext execContext = ExecContext.CurrentContext;
         execContext.ChannelWriteLock = true;

         // Instantiate a temp instance
         ServerObjectBase serverObject = PackageManager.CreateObject(i_typeName);

         o_xml = serverObject.GetManagedXML(true);
         serverObject.Dispose();
      }
      #endregion


      #region ID services
      protected override void _GetThisId_impl(out long o_id)
      {
         o_id = objectId;
      }
      protected override void _GetPropertyObjectId_impl(string i_name, out long o_id)
      {
         // -1 is the result when no child object is stored under i_name.
         o_id = -1;
         ServerObjectBase child = GetObject(i_name);

         if (child != null)
         {
            o_id = child.objectId;
         }
      }
      protected override void _GetPropertyObjectIdAndType_impl(string i_name, out long o_id, out string o_type)
      {
         // When no child exists under the name, the type stays empty and the id stays -1.
         o_type = "";
         o_id = -1;
         ServerObjectBase child = GetObject(i_name);

         if (child != null)
         {
            o_id = child.objectId;
            o_type = child.typeName;
         }
      }
      #endregion


      #region OInstance Services
      protected override void _Validate_impl(eValidateMode i_mode)
      {
         // Validation is delegated to Verify with the requested mode.
         Verify(i_mode);
      }
      #endregion


      #region Property Node API
      protected override void _PropertyNodeInstantiate_impl(string i_name, string i_type, out long o_id)
      {
         // A new object of type i_type is created, stored under i_name, and its id returned.
         ServerObjectBase child = PackageManager.CreateObject(i_type);
         SetObject(i_name, child);
         o_id = child.objectId;
      }
      protected override void _PropertyNodeBind_impl(string i_name, long i_id, out string o_type)
      {
         // Unlike instantiate, this binds an object that already exists, found by id through the
         // broker, and reports its type.
         ServerObjectBase child = ServerObjectBroker.GetObject(i_id);
         SetObject(i_name, child);
         o_type = child.typeName;
      }
      protected override void _PropertyNodeCharacterizationData_impl(string i_name, out string o_type, out long o_id)
      {
         // Same lookup as _GetPropertyObjectIdAndType_impl with the outputs in the other order; -1
         // and an empty type mean no child.
         o_type = "";
         o_id = -1;

         ServerObjectBase child = GetObject(i_name);

         if (child != null)
         {
            o_id = child.objectId;
            o_type = child.typeName;
         }
      }
      #endregion


      #region int services
      protected override void _PropertyIntSet_impl(string i_name, long i_value)
      {
         // Integer properties travel as long on both set and get.
         SetInt(i_name, i_value);
      }

      protected override void _PropertyIntGet_impl(string i_name, out long o_value)
      {
         o_value = GetInt(i_name);
      }
      #endregion


      #region double services
      protected override void _PropertyDoubleSet_impl(string i_name, double i_value)
      {
         SetDouble(i_name, i_value);
      }
      protected override void _PropertyDoubleGet_impl(string i_name, out double o_value)
      {
         o_value = GetDouble(i_name);
      }
      #endregion


      #region string services
      protected override void _PropertyStringSet_impl(string i_name, string i_value)
      {
         SetString(i_name, i_value);
      }
      protected override void _PropertyStringGet_impl(string i_name, out string o_value)
      {
         o_value = GetString(i_name);
      }
      #endregion


      #region boolean services
      protected override void _PropertyBooleanSet_impl(string i_name, bool i_value)
      {
         SetBoolean(i_name, i_value);
      }
      protected override void _PropertyBooleanGet_impl(string i_name, out bool o_value)
      {
         o_value = GetBoolean(i_name);
      }
      #endregion


      #region Lists
      #region node list services
      /// <summary>
      /// The node, int, double and string list handlers below all share one shape: fetch the named
      /// list, then apply a single list operation.
      /// </summary>
      protected override void _PropertyNodeListEmpty_impl(string i_name)
      {
         PropertyObjectList list = GetObjectList(i_name);
         list.Clear();
      }
      protected override void _PropertyNodeListSize_impl(string i_name, out int o_size)
      {
         PropertyObjectList list = GetObjectList(i_name);
         o_size = list.Count;     
      }
      protected override void _PropertyNodeListDelete_impl(string i_name, int i_index)
      {
         PropertyObjectList list = GetObjectList(i_name);
         list.RemoveAt(i_index);
      } 
      /// <summary>
      /// Pop head removes index 0 and pop tail removes index Count - 1; for a list of three members
      /// pop tail removes index 2.
      /// </summary>
      protected override void _PropertyNodeListPopHead_impl(string i_name)
      {
         PropertyObjectList list = GetObjectList(i_name);
         list.RemoveAt(0);
      } 
      protected override void _PropertyNodeListPopTail_impl(string i_name)
      {
         PropertyObjectList list = GetObjectList(i_name);
         list.RemoveAt(list.Count - 1);
      }     
      /// <summary>
      /// Add head creates a new object of i_type and inserts it at index 0, shifting existing
      /// members up by one.
      /// </summary>
      protected override void _PropertyNodeListAddHead_impl(string i_name, string i_type)
      {
         PropertyObjectList list = GetObjectList(i_name);

         ServerObjectBase serverObject = PackageManager.CreateObject(i_type);

         list.Insert(0, serverObject);
      }
      /// <summary>
      /// Add tail creates a new object of i_type and appends it after the last member.
      /// </summary>
      protected override void _PropertyNodeListAddTail_impl(string i_name, string i_type)
      {
         PropertyObjectList list = GetObjectList(i_name);

         ServerObjectBase serverObject = PackageManager.CreateObject(i_type);

         list.Add(serverObject);
      }
      /// <summary>
      /// Reports the id and type name of the member at i_index rather than its data.
      /// </summary>
      protected override void _PropertyNodeListGet_impl(string i_name, int i_index, out string o_type, out long o_id)
      {
         PropertyObjectList list = GetObjectList(i_name);
         ServerObjectBase serverObject = list[i_index];

         o_id = serverObject.objectId;
         o_type = serverObject.typeName;
      }
      #endregion

      #region Int List services
      protected override void _PropertyIntListEmpty_impl(string i_name)
      {
         PropertyIntList list = GetIntList(i_name);
         list.Clear();
      }
      protected override void _PropertyIntListSize_impl(string i_name, out int o_size)
      {
         PropertyIntList list = GetIntList(i_name);
         o_size = list.Count;
      }
      /// <summary>
      /// Values of the int list are read and written as long.
      /// </summary>
      protected override void _PropertyIntListGet_impl(string i_name, int i_index, out long o_value)
      {
         PropertyIntList list = GetIntList(i_name);
         o_value = list[i_index];
      }
      protected override void _PropertyIntListSet_impl(string i_name, int i_index, long i_value)
      {
         PropertyIntList list = GetIntList(i_name);
         list[i_index] = i_value;
      }
      protected override void _PropertyIntListDelete_impl(string i_name, int i_index)
      {
         PropertyIntList list = GetIntList(i_name);
         list.RemoveAt(i_index);
      }
      protected override void _PropertyIntListAddHead_impl(string i_name, long i_value)
      {
         PropertyIntList list = GetIntList(i_name);
         list.Insert(0, i_value);
      }
      protected override void _PropertyIntListAddTail_impl(string i_name, long i_value)
      {
         PropertyIntList list = GetIntList(i_name);
         list.Add(i_value);
      }
      protected override void _PropertyIntListPopHead_impl(string i_name)
      {
         PropertyIntList list = GetIntList(i_name);
         list.RemoveAt(0);
      }
      protected override void _PropertyIntListPopTail_impl(string i_name)
      {
         PropertyIntList list = GetIntList(i_name);
         // For a list of five values this removes index 4.
         list.RemoveAt(list.Count - 1);
      }
      #endregion


      #region Double List services
      protected override void _PropertyDoubleListEmpty_impl(string i_name)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.Clear();
      }
      protected override void _PropertyDoubleListSize_impl(string i_name, out int o_size)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         o_size = list.Count;
      }
      /// <summary>
      /// Double lists mirror the int list handlers with double values.
      /// </summary>
      protected override void _PropertyDoubleListGet_impl(string i_name, int i_index, out double o_value)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         o_value = list[i_index];
      }
      protected override void _PropertyDoubleListSet_impl(string i_name, int i_index, double i_value)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list[i_index] = i_value;
      }
      protected override void _PropertyDoubleListDelete_impl(string i_name, int i_index)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.RemoveAt(i_index);
      }
      protected override void _PropertyDoubleListAddHead_impl(string i_name, double i_value)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.Insert(0, i_value);
      }
      protected override void _PropertyDoubleListAddTail_impl(string i_name, double i_value)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.Add(i_value);
      }
      protected override void _PropertyDoubleListPopHead_impl(string i_name)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.RemoveAt(0);
      }
      protected override void _PropertyDoubleListPopTail_impl(string i_name)
      {
         PropertyDoubleList list = GetDoubleList(i_name);
         list.RemoveAt(list.Count - 1);
      }
      #endregion

      #region String List services
      protected override void _PropertyStringListEmpty_impl(string i_name)
      {
         PropertyStringList list = GetStringList(i_name);
         list.Clear();
      }
      protected override void _PropertyStringListSize_impl(string i_name, out int o_size)
      {
         PropertyStringList list = GetStringList(i_name);
         o_size = list.Count;
      }
      /// <summary>
      /// String lists mirror the int list handlers with string values.
      /// </summary>
      protected override void _PropertyStringListGet_impl(string i_name, int i_index, out string o_value)
      {
         PropertyStringList list = GetStringList(i_name);
         o_value = list[i_index];
      }
      protected override void _PropertyStringListSet_impl(string i_name, int i_index, string i_value)
      {
         PropertyStringList list = GetStringList(i_name);
         list[i_index] = i_value;
      }
      protected override void _PropertyStringListDelete_impl(string i_name, int i_index)
      {
         PropertyStringList list = GetStringList(i_name);
         list.RemoveAt(i_index);
      }
      protected override void _PropertyStringListAddHead_impl(string i_name, string i_value)
      {
         PropertyStringList list = GetStringList(i_name);
         list.Insert(0, i_value);
      }
      protected override void _PropertyStringListAddTail_impl(string i_name, string i_value)
      {
         PropertyStringList list = GetStringList(i_name);
         list.Add(i_value);
      }
      protected override void _PropertyStringListPopHead_impl(string i_name)
      {
         PropertyStringList list = GetStringList(i_name);
         list.RemoveAt(0);
      }
      protected override void _PropertyStringListPopTail_impl(string i_name)
      {
         PropertyStringList list = GetStringList(i_name);
         list.RemoveAt(list.Count - 1);
      }
      #endregion
      #endregion


      #region File Upload/Download Services
      /// <summary>
      /// A FileUploadContext is created and only its id is returned; the later block, read and
      /// close calls find the same context by passing that id to FindContext.
      /// </summary>
      internal static void _CreateFileTransferContext_impl(out long o_id) 
      {
         FileTransferContext fileContext = new FileUploadContext();
         o_id = fileContext.id;
      }

      protected override void _WriteFileBlock_impl(long i_id, byte[] i_data) 
      {
         // Each block is written to the transfer context found by id.
         FileTransferContext fileContext = FileTransferContext.FindContext(i_id);
         fileContext.Write(i_data);
      }

      internal static void _ReadFileBlock_impl(long i_id, int i_maxBytes, out byte[] o_data) 
      {
         FileTransferContext fileContext = FileTransferContext.FindContext(i_id);
         // Reads at most i_maxBytes from the context found by id.
         o_data = fileContext.Read(i_maxBytes);
      }

      internal static void _CloseFileTransferContext_impl(long i_id) 
      {
         FileTransferContext fileContext = FileTransferContext.FindContext(i_id);
         // Releases the transfer context found by id.
         fileContext.Release();
      }
      #endregion
      
      #endregion
    }
}
