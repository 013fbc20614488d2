/*
 * Server-side ChassisConfig operations that turn client port strings into requests on each
 * chassis's net manager, plus file transfers around them. The port methods group the ports with
 * getSplitPortAddressesArray, look up a ConfigChassis per group with getNetManager, raise a
 * CannotConnect ServerException when none is found, pass the caller's _userName, and hand
 * valdelin.Error to expandTextAndThrow. The _impl overrides convert skeleton vectors to arrays,
 * call the public method and convert results back. Capture and translator calls pull bytes back in
 * chunks into a local file or memory. FileBeginDownLoad, FileUploadSegment and FileEndDownLoad
 * keep a numbered upload in m_fileTrack that ImportPrtFile later reads and resends to each
 * chassis.
 */
using System;
using System.Collections;
using valdelin.ct;
using System.IO;
using ixlevik.netmanager;
using Middsol.CORBA;
using log4net;


namespace valdelin.tscs
{
    public partial class ChassisConfig : ChassisConfigSkeleton, IMMonitorInterface
    {
     /// <summary>
     /// Switches the ports and returns the port addresses each chassis reports back, as
     /// "chassis;card;port" strings. Their order follows the Hashtable's enumeration of chassis
     /// groups, which is not defined, and within a group the order the chassis returned them.
     /// </summary>
     public void switchToPacketGroup(string[] a_ports, out string[] o_strports)
       {
          // Keyed by the chassis name string handed to getNetManager; each value is the
          // stPortAddress[] for that chassis.
          Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
          IDictionaryEnumerator en = chassisPorts.GetEnumerator();
              ArrayList retPorts = new ArrayList();

          // One net-manager call per chassis, not per port.
          while (en.MoveNext())
          {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
                  string retPort;
             stPortAddress[] outPorts;
            // A chassis that cannot be reached stops the loop; groups enumerated before it have
            // already been switched.
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
             try
             {
                chassis.SwitchToPacketGroup((stPortAddress[])en.Value, _userName(), out outPorts);
                        int i;
                        for (i=0; i<outPorts.Length; i++) 
                        {
                                // An address with chassisIp "stubchassis", cardId 1 and portId 2
                                // becomes "stubchassis;1;2".
                                retPort = outPorts[i].chassisIp+";"+outPorts[i].cardId+";"+outPorts[i].portId;
               retPorts.Add(retPort);
             }
             }
             catch (valdelin.Error e)
             {
                this.expandTextAndThrow(e);
              }
          }
         // Copies the collected strings into a typed array; a chassis that returned no addresses
         // adds nothing.
         o_strports = new string[retPorts.Count];
                int j;
                for(j=0; j<retPorts.Count; j++) 
                {
                   o_strports[j] = (string) retPorts[j];
                }
       }
        /// <summary>
        /// Converts the incoming StringVector to an array, runs switchToPacketGroup and copies the
        /// strings into a new StringVector.
        /// </summary>
        protected override void SwitchToPacketGroup_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.StringVector o_ports)
        {
            o_ports = new StringVector();
            string[] slist;
            this.switchToPacketGroup(stringListToStringArray(i_ports), out slist);
            int i;
            for (i = 0; i < slist.Length; i++)
                o_ports.Add(slist[i]);
        }
        /// <summary>
        /// Same flow as switchToPacketGroup, but calls SwitchToWidePacketGroup on each chassis.
        /// </summary>
        public void switchToWidePacketGroup(string[] a_ports, out string[] o_strports)
       {
          Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
          IDictionaryEnumerator en = chassisPorts.GetEnumerator();
              ArrayList retPorts = new ArrayList();

          while (en.MoveNext())
          {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
                  string retPort;
             stPortAddress[] outPorts;
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
             try
             {
                chassis.SwitchToWidePacketGroup((stPortAddress[])en.Value, _userName(), out outPorts);
                        int i;
                        for (i=0; i<outPorts.Length; i++) 
                        {
                                retPort = outPorts[i].chassisIp+";"+outPorts[i].cardId+";"+outPorts[i].portId;
               retPorts.Add(retPort);
             }
             }
             catch (valdelin.Error e)
             {
                this.expandTextAndThrow(e);
              }
          }
         o_strports = new string[retPorts.Count];
                int j;
                for(j=0; j<retPorts.Count; j++) 
                {
                   o_strports[j] = (string) retPorts[j];
                }
       }
        protected override void SwitchToWidePacketGroup_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.StringVector o_ports)
        {
            o_ports = new StringVector();
            string[] slist;
            this.switchToWidePacketGroup(stringListToStringArray(i_ports), out slist);
            int i;
            for (i = 0; i < slist.Length; i++)
                o_ports.Add(slist[i]);
        }

        /// <summary>
        /// Sends each chassis group to SwitchToPacketStreams; nothing comes back, so failures
        /// surface only as exceptions.
        /// </summary>
        public void switchToPacketStreams(string[] a_ports)
       {
          Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
          IDictionaryEnumerator en = chassisPorts.GetEnumerator();
          while (en.MoveNext())
          {
             ConfigChassis chassis = this.getNetManager((string)en.Key);
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
             try
             {
                chassis.SwitchToPacketStreams((stPortAddress[])en.Value, _userName());
             }
             catch (valdelin.Error e)
             {
                this.expandTextAndThrow(e);
              }
          }
       }
      protected override void SwitchToPacketStreams_impl(ChassisConfigSkeleton.StringVector i_ports)
      {
          this.switchToPacketStreams(stringListToStringArray(i_ports));
      }
        /// <summary>
        /// Same per-chassis pattern for SwitchToAdvancedScheduler, with no result collected.
        /// </summary>
        public void switchToAdvancedScheduler(string[] a_ports)
        {
            Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                try
                {
                    chassis.SwitchToAdvancedScheduler((stPortAddress[])en.Value, _userName());
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
     }
            }
        }
        protected override void SwitchToAdvancedScheduler_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            this.switchToAdvancedScheduler(stringListToStringArray(i_ports));
        }
        
        /// <summary>
        /// Passes linkStateUp unchanged to every chassis group.
        /// </summary>
        public void simulateLinkState(string[] a_ports, bool linkStateUp)
       {
          Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
          IDictionaryEnumerator en = chassisPorts.GetEnumerator();
          while (en.MoveNext())
          {
             ConfigChassis chassis = this.getNetManager((string)en.Key);
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
             try
             {
                chassis.SimulateLinkState((stPortAddress[])en.Value, _userName(), linkStateUp);
             }
             catch (valdelin.Error e)
             {
                this.expandTextAndThrow(e);
              }
          }
       }

      protected override void SimulateLinkState_impl(ChassisConfigSkeleton.StringVector i_ports, bool linkStateUp)
      {
          this.simulateLinkState(stringListToStringArray(i_ports), linkStateUp);
      }

        /// <summary>
        /// Pulls a capture for one port into a local file. The name exportFileName_TS that
        /// SetCaptureFile returns is used both as the local file path and as the key for
        /// hasMoreOctets, nextOctets and EndCaptureFile.
        /// </summary>
        public void setCaptureFile(string a_port, int numPackets, string exportFileName)
        {
            FileStream srvrFile = null;
            BinaryWriter writer = null;

            string local_exportFileName = exportFileName;

            // A single port still goes through getSplitPortAddressesArray so it is parsed like the
            // list methods; it yields at most one chassis group.
            string[] strlist = new string[1];
            strlist[0] = a_port;
            Hashtable chassisPorts = getSplitPortAddressesArray(strlist);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                string exportFileName_TS;
                try
                {
                    Boolean more = false;
                    // Only the first address of the group is used.
                    chassis.SetCaptureFile(((stPortAddress[])en.Value)[0], this._userName(),
                                                              numPackets, exportFileName, out exportFileName_TS);
                    try
                    {
                        // FileMode.Create replaces any existing file of that name.
                        srvrFile = new FileStream(exportFileName_TS, System.IO.FileMode.Create);
                        writer = new BinaryWriter(srvrFile);
                    }
                    catch (Exception eFile)
                    {
                        // The creation error is written to the console and reported as
                        // FileCreateFailedOnTS with the caller's file name, not the returned one.
                        Console.WriteLine(eFile.ToString());
                        throw new ServerException("Valdelin.NetManagerProxy.FileCreateFailedOnTS", local_exportFileName);
                    }
                    // More is tested before the first read, so an empty capture writes an empty
                    // file and makes no nextOctets call.
                    chassis.hasMoreOctets(exportFileName_TS, out more);
                    while (more)
                    {
                        byte[] nextbyte;
                        chassis.nextOctets(exportFileName_TS, out nextbyte);
                        writer.Write(nextbyte);
                        chassis.hasMoreOctets(exportFileName_TS, out more);
                    }
                    // Runs only after the last chunk has been written.
                    chassis.EndCaptureFile(exportFileName_TS);
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                }
                writer.Close();
                srvrFile.Close();
            }
        }    
      protected override void SetCaptureFile_impl(string i_port, int numPackets, string exportFileName)
      {
          this.setCaptureFile(i_port, numPackets, exportFileName);
      }
        /// <summary>
        /// Like setCaptureFile, but the bytes go to a fresh temporary file that is handed back as a
        /// FileDownloadContext instead of being kept under a caller-chosen name.
        /// </summary>
        public void setCaptureFile_V2(string a_port, int numPackets, int fileFormat, out FileTransferContext outFile)
        {
            outFile = null;
            FileStream srvrFile = null;
            BinaryWriter writer = null;
            string localName = Path.GetTempFileName();
            string localfileFormat = null;
            // Maps the format enum to the string sent to SetCaptureFile; any value not listed,
            // including out-of-range ints, falls back to "enc".
            switch ((eFileFormat)fileFormat) // since outFile is not in user format
            {
                case eFileFormat.kCapFormat:
                    localfileFormat = "cap";
                    break;
                case eFileFormat.kEncFormat:
                    localfileFormat = "enc";
                    break;
                case eFileFormat.kEncOldFormat:
                    localfileFormat = "encOld";
                    break;
                case eFileFormat.kTxtFormat:
                    localfileFormat = "txt";
                    break;
                default:
                    localfileFormat = "enc";
                    break;
            }
            string[] strlist = new string[1];
            strlist[0] = a_port;
            Hashtable chassisPorts = getSplitPortAddressesArray(strlist);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                string exportFileName_TS = null;
                try
                {
                    Boolean more = false;
                    // localfileFormat goes in the argument where setCaptureFile passes the export
                    // file name.
                    chassis.SetCaptureFile(((stPortAddress[])en.Value)[0], this._userName(),
                                                              numPackets, localfileFormat, out exportFileName_TS);
                    try
                    {
                        // Bytes go to localName from Path.GetTempFileName; exportFileName_TS only
                        // names the chassis-side transfer.
                        srvrFile = new FileStream(localName, System.IO.FileMode.Create);
                        writer = new BinaryWriter(srvrFile);
                    }
                    catch (Exception eFile)
                    {
                        Console.WriteLine(eFile.ToString());
                        throw new ServerException("Valdelin.NetManagerProxy.FileCreateFailedOnTS", localName);
                    }
                    chassis.hasMoreOctets(exportFileName_TS, out more);
                    while (more)
                    {
                        byte[] nextbyte;
                        chassis.nextOctets(exportFileName_TS, out nextbyte);
                        writer.Write(nextbyte);
                        chassis.hasMoreOctets(exportFileName_TS, out more);
                    }
                    chassis.EndCaptureFile(exportFileName_TS);
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                }
                writer.Close();
                srvrFile.Close();
                // The temp file is reopened for reading after the writer is closed; outFile stays
                // null if no chassis group was enumerated.
                TempFileStream res = new TempFileStream(localName, System.IO.FileMode.Open);
                outFile = new FileDownloadContext(res);
            }
        }
        /// <summary>
        /// The enum travels as an int and is cast back for the switch in setCaptureFile_V2.
        /// </summary>
        protected override void SetCaptureFile_V2_impl(string i_port, int numPackets, eFileFormat i_fileFormat, out FileTransferContext outFile)
        {
            this.setCaptureFile_V2(i_port, numPackets, (int)i_fileFormat, out outFile);
        }
        /// <summary>
        /// Reads one port's memory into mbytes, which stays -1 when the port string yields no
        /// chassis group.
        /// </summary>
        public void GetPortMemory(string a_port, out int mbytes)
        {
            string[] strlist = new string[1];
            strlist[0] = a_port;
            Hashtable chassisPorts = getSplitPortAddressesArray(strlist);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            mbytes = -1;
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                try
                {
                    chassis.GetPortMemory(((stPortAddress[])en.Value)[0], this._userName(),
                                                              out mbytes);
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                }
            }
        }
        protected override void GetPortMemory_impl(string i_port, out int mbytes)
        {
            this.GetPortMemory(i_port, out mbytes);
        }
       /// <summary>
       /// Concatenates the values each chassis returns, group by group in Hashtable enumeration
       /// order, into one int array.
       /// </summary>
       public void GetMemory(string[] a_ports, out int[] o_mbytes)
      {
         
         Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
         IDictionaryEnumerator en = chassisPorts.GetEnumerator();
                 ArrayList retVal = new ArrayList();
                 int[] outports;
         while (en.MoveNext())
         {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                        try
                        {
                          chassis.GetMemory((stPortAddress[])en.Value, _userName(), out outports);
                          for (int i=0;i<outports.Length; i++)
                              retVal.Add(outports[i]);

            }
            catch (valdelin.Error e)
                        {
               this.expandTextAndThrow(e);
            }
         }
                o_mbytes = new int[retVal.Count];
                for (int j = 0; j < retVal.Count; j++) 
                {
                    o_mbytes[j] = (int) retVal[j];
                }
       }
        /// <summary>
        /// Widens each int into the LongVector the skeleton returns.
        /// </summary>
        protected override void GetMemory_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.LongVector mbytes)
        {
            mbytes = new LongVector();
            int[] slist;
            this.GetMemory(stringListToStringArray(i_ports), out slist);
            int i;
            for (i=0; i<slist.Length;i++)
                mbytes.Add(slist[i]);
        }      
        /// <summary>
        /// Clears statistics on every chassis group; no result is returned.
        /// </summary>
        public void ClearStatistics(string[] a_ports)
      {

         Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
         IDictionaryEnumerator en = chassisPorts.GetEnumerator();
         while (en.MoveNext())
         {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
            try
            {
                    chassis.ClearStatistics((stPortAddress[])en.Value, _userName());
            }
            catch (valdelin.Error e)
            {
               this.expandTextAndThrow(e);
            }
         }
      }
      protected override void ClearStatistics_impl(ChassisConfigSkeleton.StringVector i_ports)
      {
          this.ClearStatistics(stringListToStringArray(i_ports));
      }
      
      /// <summary>
      /// Like ClearStatistics, but collects the port addresses each chassis returns as
      /// "chassis;card;port" strings, built the same way as in switchToPacketGroup.
      /// </summary>
      public void ClearStatistics_V2(string[] a_ports, out string[] o_strports)
       {

          Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
          IDictionaryEnumerator en = chassisPorts.GetEnumerator();
           ArrayList retPorts = new ArrayList();
          while (en.MoveNext())
          {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
              string retPort;
            stPortAddress[] outPorts; 
             if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
             try
             {
                chassis.ClearStatistics_V2((stPortAddress[])en.Value, _userName(), out outPorts);
                 int i;
                 for (i=0; i<outPorts.Length; i++) 
                 {
                      retPort = outPorts[i].chassisIp+";"+outPorts[i].cardId+";"+outPorts[i].portId;
                     retPorts.Add(retPort);
                 }

             }
             catch (valdelin.Error e)
             {
                this.expandTextAndThrow(e);
              }
          }
          o_strports = new string[retPorts.Count];
          int j;
          for(j=0; j<retPorts.Count; j++) 
          {
             o_strports[j] = (string) retPorts[j];
          }
       }
      protected override void ClearStatistics_V2_impl(ChassisConfigSkeleton.StringVector i_ports, out ChassisConfigSkeleton.StringVector o_ports)
      {
          o_ports = new StringVector();
          string[] slist;
          this.ClearStatistics_V2(stringListToStringArray(i_ports), out slist);
          int i;
          for(i=0; i<slist.Length; i++)
              o_ports.Add(slist[i]);
      }

       public void StartTrafficGeneration(string[] i_ports)
      {
         // Among the port methods here, only this one passes true as a second argument to
         // getSplitPortAddressesArray.
         Hashtable chassisPorts = getSplitPortAddressesArray(i_ports, true);
         IDictionaryEnumerator en = chassisPorts.GetEnumerator();
         while (en.MoveNext())
         {
            ConfigChassis chassis = this.getNetManager((string)en.Key);
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
            try
            {
                  chassis.StartTrafficGeneration((stPortAddress[])en.Value, _userName());
            }
            catch (valdelin.Error e)
            {
               this.expandTextAndThrow(e);
            }
         }
      }
      
      protected override void StartTrafficGeneration_impl(ChassisConfigSkeleton.StringVector i_ports)
        {
            this.StartTrafficGeneration(stringListToStringArray(i_ports));
      }

      /// <summary>
      /// Sends an XML string to the translator module on one named chassis and returns its reply.
      /// outString starts empty and is replaced only by a call that returns normally.
      /// </summary>
      public void InvokeTranslatorModuleFunc(string i_chassisHostName, string i_xmlStream, out string o_xmlStream)
      {
          ConfigChassis chassis = this.getNetManager(i_chassisHostName);
      
            if (chassis == null)
               throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", i_chassisHostName);
         string outString = string.Empty;
            try
            {
                // The host name is sent again as the first argument of the chassis call.
                outString = chassis.InvokeTranslatorModuleFunction(i_chassisHostName, _userName(), i_xmlStream);
            }
            catch (valdelin.Error e)
            {
               this.expandTextAndThrow(e);
            }
         o_xmlStream = outString;
      }
      
      protected override void InvokeTranslatorModuleFunc_impl(string i_chassisHostName, string i_xmlStream, out string o_xmlStream)
        {
            this.InvokeTranslatorModuleFunc(i_chassisHostName, i_xmlStream, out o_xmlStream);
      }
        /// <summary>
        /// Same translator call for payloads carried as files. The input file is uploaded to a new
        /// TMObject in chunks, EndInputUploadAndInvokeTMFunc runs the function, and the reply is
        /// downloaded in as many pieces as BeginOutputDownload reports into a MemoryStream returned
        /// as a FileDownloadContext. The chassis is looked up before anything is read.
        /// </summary>
        public void InvokeTranslatorModuleFuncWithCompression(string i_chassisHostName, FileTransferContext i_xmlStream, out FileTransferContext o_xmlStream)
      {
            ConfigChassis chassis = getNetManager(i_chassisHostName);
            if (chassis == null)
                throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", i_chassisHostName);
            string inFile = i_xmlStream.GetFilePath();
            FileStream srvrFile = null;
            BinaryReader bin = null;
            TMObject a_obj = null;
                try
                {
                    a_obj = chassis.CreateTMObject(_userName());
                }
                catch (valdelin.Error e)
            {
                    this.expandTextAndThrow(e);
                }

                // Chunk size for each InputUpload; the same constant is used in the count and
                // remainder arithmetic below.
                long DeviceBufferSize = 0x7A120;
            byte[] buff = new byte[DeviceBufferSize];
            FileInfo FileInfo = new System.IO.FileInfo(inFile);
            srvrFile = new System.IO.FileStream(inFile, System.IO.FileMode.Open);
            bin = new BinaryReader(srvrFile);
            // Ceiling division: a file of two full chunks plus 10 bytes gives 2, then 3 after the
            // remainder check, and the last pass reads 10 bytes. An empty file gives 0 uploads and
            // the function is still invoked.
            uint NumberOfUploads = (uint) (FileInfo.Length/0x7A120);
                if (FileInfo.Length > (NumberOfUploads * 0x7A120))
                    NumberOfUploads++;
            //FileTransfer Data Creation Steps
            MemoryStream mOut = new MemoryStream();
                //FileTransfer Data Creation Steps End
                try
                {
                    a_obj.BeginInputUpload();
                    long sizeOfUpload = DeviceBufferSize;
                    for (int i = 0; i < NumberOfUploads; i++)
                    {
                        // The last pass reads only what remains of the file rather than a full
                        // buffer.
                        if (i == NumberOfUploads - 1)
                            sizeOfUpload = FileInfo.Length - (i * 0x7A120);
                        buff = bin.ReadBytes((int)sizeOfUpload);
                        a_obj.InputUpload(buff);
                    }
                    a_obj.EndInputUploadAndInvokeTMFunc();

                    // The number of reply pieces comes from the chassis, not from the input size.
                    int NumberOfDownloads = a_obj.BeginOutputDownload();
                    for (int i = 0; i < NumberOfDownloads; i++)
                    {
                        byte[] outBuff = new byte[0];
                        a_obj.OutputDownload(out outBuff);
                        //FileTransfer Data Creation Steps
                        mOut.Write(outBuff, 0, outBuff.Length);
                        mOut.Flush();
            //FileTransfer Data Creation Steps End
                    }
                    a_obj.EndOutputDownload();
                }
                    catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                    }
                    catch (Middsol.CORBA.SystemException ex)
                    {
                        Console.WriteLine(ex.ToString());
                        this.throwCannotConnect(i_chassisHostName, ex.ToString());
                    }

                bin.Close();
                srvrFile.Close();

                // The TMObject is destroyed after the input streams are closed.
                if (a_obj != null)
                    a_obj.Destroy();
                //FileTransfer Data Creation Steps
                mOut.Position = 0;
                // mOut was rewound to 0 just above, so the download context reads the reply from
                // its first byte.
                o_xmlStream = new FileDownloadContext(mOut);
            }
       
        protected override void InvokeTranslatorModuleFuncWithCompression_impl(string i_chassisHostName, FileTransferContext i_xmlStream, out FileTransferContext o_xmlStream)
        {
            this.InvokeTranslatorModuleFuncWithCompression(i_chassisHostName, i_xmlStream, out o_xmlStream);
        }
        /// <summary>
        /// Opens a numbered upload in the current folder under the bare file name plus "_" and the
        /// new number: "ports.prt" with fileSessionID 4 creates "ports.prt_5" and returns 5.
        /// Path.GetFileName drops any directory part the client sent.
        /// </summary>
        public int FileBeginDownLoad(String name)
        {
      ClientFileSession cSession = new ClientFileSession();
      cSession.name = name;
      // Uses fileSessionID + 1 before the counter is incremented, so the file suffix and the
      // returned id are the same number.
      cSession.path = Path.GetFileName(name) + "_" + (this.fileSessionID + 1);
      cSession.fs = new FileStream(cSession.path, System.IO.FileMode.Create);
      cSession.writer = new BinaryWriter(cSession.fs);

      this.fileSessionID += 1;
      // Stored by id for FileUploadSegment, FileEndDownLoad and ImportPrtFile.
      m_fileTrack[this.fileSessionID] = cSession;

      return this.fileSessionID;
      
    }
      /// <summary>
      /// The new number reaches the client as sessionId.
      /// </summary>
      protected override void FileBeginDownLoad_impl(string name, out int sessionId)
      {
            sessionId = this.FileBeginDownLoad(name);
      }
        /// <summary>
        /// Appends a segment to the session's open file in arrival order; it has to come after
        /// FileBeginDownLoad and before FileEndDownLoad of the same session.
        /// </summary>
        public void FileUploadSegment(int sessionID, byte[] fileSegment)
        {
            ClientFileSession cSession = (ClientFileSession)m_fileTrack[sessionID];
            cSession.writer.Write(fileSegment);
        }
      protected override void FileUploadSegment_impl(int sessionID, byte[] segment)
      {
            this.FileUploadSegment(sessionID, segment);
      }
        /// <summary>
        /// Flushes and closes the file and drops the stream references; the entry stays in
        /// m_fileTrack so ImportPrtFile can still find its path.
        /// </summary>
        public void FileEndDownLoad(int sessionID)
        {
            ClientFileSession cSession = (ClientFileSession)m_fileTrack[sessionID];
            cSession.writer.Flush();
            cSession.writer.Close();
            cSession.fs.Close();
            cSession.writer = null;
            cSession.fs = null;
        }
      protected override void FileEndDownLoad_impl(int sessionID)
      {
          this.FileEndDownLoad(sessionID);
      }
      /// <summary>
      /// Returns the part after the last backslash; forward slashes are not treated as separators.
      /// A path of a\b.prt gives b.prt, while a string with no backslash, or one only at index 0,
      /// comes back whole.
      /// </summary>
      private string getNameFileFromPath(string pathName)
      {
          int len = pathName.Length;
          int i = len - 1;
          for (; i >= 0; i--)
          {
              if (pathName[i] == '\\')
                  break;
          }

          if (i <= 0)
              return pathName;

          return pathName.Substring(i + 1, len-i-1);
      }
        /// <summary>
        /// Sends the upload stored under sessionID to every chassis group: for each group it
        /// reopens the local file, uploads it in chunks to a new chassis-side file session, ends
        /// that session and imports it for the group's ports. The whole file is sent again for
        /// every chassis, and true is returned once all groups are done.
        /// </summary>
        public Boolean ImportPrtFile(string[] a_ports, int sessionID)
        {
            ClientFileSession cSession = (ClientFileSession)m_fileTrack[sessionID];

            Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                try
                {
                    int DeviceBufferSize = 500000;
                    byte[] buffTrans = new byte[DeviceBufferSize];

                    FileStream fs = new FileStream(cSession.path, System.IO.FileMode.Open);
                    BinaryReader br = new BinaryReader(fs);
                    FileInfo fInfo = new System.IO.FileInfo(cSession.path);
                    // Ceiling division over 500000-byte chunks: 1,200,000 bytes gives 2, then 3,
                    // and the last ReadBytes returns the remaining 200,000 bytes. An empty file
                    // sends no segments.
                    int nFiles = (int) (fInfo.Length / DeviceBufferSize);
                    if (fInfo.Length > (nFiles * DeviceBufferSize))
                        nFiles++;

                    // The chassis gets the local upload name after its last backslash.
                    string path = getNameFileFromPath(cSession.path);
                    int mySessionID = chassis.fileBeginDownLoad(path);
                    for (int i = 0; i < nFiles; i++)
                    {
                        buffTrans = null;
                        buffTrans = br.ReadBytes(DeviceBufferSize);
                        chassis.fileUploadSegment(mySessionID, buffTrans);
                    }
                    // Closing the BinaryReader also closes fs, so the local upload is no longer
                    // held open when the import call runs.
                    br.Close();
                    chassis.fileEndDownLoad(mySessionID);
                    // The import uses the chassis-side session id, not the client's sessionID.
                    chassis.importPrtFile((stPortAddress[])en.Value, mySessionID);
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                }
            }
            return true;
        }

        /// <summary>
        /// o_retval is true whenever ImportPrtFile returns without an exception.
        /// </summary>
        protected override void ImportPrtFile_impl(ChassisConfigSkeleton.StringVector i_ports, int sessionID, out Boolean o_retval)
        {
            o_retval = this.ImportPrtFile(stringListToStringArray(i_ports), sessionID);
        }
        /// <summary>
        /// Same chunked transfer as ImportPrtFile, but reads from the path of a FileTransferContext
        /// and names the chassis-side file "prt".
        /// </summary>
        public void ImportPrtFile_V2(string[] a_ports, FileTransferContext inFile)
        {
            string path = inFile.GetFilePath();
            Hashtable chassisPorts = getSplitPortAddressesArray(a_ports);
            IDictionaryEnumerator en = chassisPorts.GetEnumerator();
            while (en.MoveNext())
            {
                ConfigChassis chassis = this.getNetManager((string)en.Key);
                if (chassis == null)
                    throw new ServerException("Valdelin.NetManagerProxy.CannotConnect", en.Key);
                try
                {
                    int DeviceBufferSize = 500000;
                    byte[] buffTrans = new byte[DeviceBufferSize];

                    FileStream fs = new FileStream(path, System.IO.FileMode.Open);
                    BinaryReader br = new BinaryReader(fs);
                    FileInfo fInfo = new System.IO.FileInfo(path);
                    int nFiles = (int)(fInfo.Length / DeviceBufferSize);
                    if (fInfo.Length > (nFiles * DeviceBufferSize))
                        nFiles++;

                    string prtExt = "prt";
                    int mySessionID = chassis.fileBeginDownLoad(prtExt);
                    for (int i = 0; i < nFiles; i++)
                    {
                        buffTrans = null;
                        buffTrans = br.ReadBytes(DeviceBufferSize);
                        chassis.fileUploadSegment(mySessionID, buffTrans);
                    }
                    br.Close();
                    chassis.fileEndDownLoad(mySessionID);
                    chassis.importPrtFile((stPortAddress[])en.Value, mySessionID);
                }
                catch (valdelin.Error e)
                {
                    this.expandTextAndThrow(e);
                }
            }
        }
        protected override void ImportPrtFile_V2_impl(ChassisConfigSkeleton.StringVector i_ports, FileTransferContext inFile)
        {
            this.ImportPrtFile_V2(stringListToStringArray(i_ports), inFile);
        }

       /// <summary>
       /// Accepts any card when the list is empty. Otherwise a card passes if its typeName equals
       /// an entry, or if it is "slot empty"; that second case needs at least one entry in the
       /// list, since it is checked inside the loop. The loop keeps going after a match without
       /// changing the result.
       /// </summary>
       public bool isValidCardForApplication(SessionSkeleton.SupportedCardList cardlist, ixlevik.netmanager.stCard card)
        {
           bool APP = false;
            if (cardlist.Count == 0)
                APP = true;
            else
            {
                foreach (String c in cardlist)
                {
                  if (card.typeName == c || card.typeName == "slot empty")
                    APP = true;
                }
            }
          return APP;
        }
        }
     
}
