/*
 * Routes incoming XML requests for chassis configuration to abstract _impl methods, and defines
 * the typed lists and structs those requests carry. Every static Xml_ handler follows the same
 * order. It opens a Lock scope on the target object and reads each argument from the
 * XmlRequestContext by type and zero-based position. It then calls ReleaseArgs, casts the object
 * to ChassisConfigSkeleton and calls the matching _impl method. Last, it calls BeginResponse, adds
 * out values with AddRetval in declaration order, and calls EndAndSendResponse. The _classInfo
 * property describes the class and its user-defined types to PackageManager.
 */
using System;
using System.Collections;
using log4net;
using System.Threading;
using valdelin.ct;
using valdelin.scs;
namespace valdelin.tscs
{
    public abstract partial class ChassisConfigSkeleton : XProtocolObject
    {

        #region Event Support

        /// <summary>
        /// Overridden only to pass the request context straight to the base matcher, so event
        /// matching for this class behaves exactly as it does in XProtocolObject.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return base.EventMatcher(i_context);
        }

        #endregion Event Support

        #region Static Methods

        /// <summary>
        /// Hides the inherited static _classInfo with metadata for this class. Each read builds a
        /// new ArrayList and a new ClassInfo, so two reads never return the same instance.
        /// </summary>
        public static new PackageManager.ClassInfo _classInfo
        {
            get
            {
                // This list does not include methods or end point object version.
                ArrayList requiredUdts = new ArrayList();
                // Every entry pairs a type name with version 1 and the flag false. Entries are
                // added in a fixed order, and the last one names ChassisConfig itself rather than
                // a nested type.
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.PortAddress", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.Port", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.Card", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.XPChassis", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.XPChassis2", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.Layer1", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.PackagePort", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.ChNicAddress", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.ChNic", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.CapabilityMatrix", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.PortAddressWithProperties", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig.CPDNicAddress", 1, false));
                requiredUdts.Add(new PackageManager.UserDefinedTypeVersion("ChassisConfig", 1, false));
                // The parent metadata comes from XProtocolObjectSkeleton._classInfo. The runtime
                // type given is ChassisConfig rather than this skeleton, with class version 1, the
                // flag false, the UDT list built above and an empty final string.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(ChassisConfig), "ChassisConfig", 1, false, requiredUdts, "");
            }
        }

        #endregion Static Methods

        #region Packet Handlers

        /// <summary>
        /// Handler for CreateChassisChain
        /// </summary>
        static void Xml_CreateChassisChain_41(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // No arguments are read, but ReleaseArgs is still called before the implementation
            // runs, keeping the shared sequence. If CreateChassisChain_impl throws, the exception
            // leaves the using block before BeginResponse, so this handler sends no response for
            // that request.
            using (new Lock(i_object))
            {
                // Arguments do not need to be extracted.
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).CreateChassisChain_impl();

                // Send Out Response.
                i_context.BeginResponse();
                // The response has no AddRetval calls, so it carries no return values, only the
                // completion of the call.
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for EstablishChassisConnection
        /// </summary>
        static void Xml_EstablishChassisConnection_42(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads the hostname as the String at position 0. C# requires
            // EstablishChassisConnection_impl to assign o_chassisId before it returns normally,
            // and that value becomes the only return value of the response.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_hostname = (String)i_context.GetArg(typeof(String), 0);
                // In every handler all GetArg calls come before ReleaseArgs. A new argument must
                // be read above this call, not after it.
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_chassisId;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).EstablishChassisConnection_impl(i_hostname, out o_chassisId);

                // Send Out Response.
                i_context.BeginResponse();
                // The chassis id is added after BeginResponse; adding return values before
                // BeginResponse would break the begin, add, end order every handler keeps.
                i_context.AddRetval(o_chassisId);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for ClearStatistics
        /// </summary>
        static void Xml_ClearStatistics_43(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Takes a StringVector of owners at position 0 and sends an empty response.
            // ClearStatistics_V2 below reads the same argument but also returns a StringVector.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).ClearStatistics_impl(i_owner);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for ClearStatistics_V2
        /// </summary>
        static void Xml_ClearStatistics_V2_44(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Same input as ClearStatistics, but the implementation must fill o_result, which is
            // sent back as the single return value.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.StringVector o_result;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).ClearStatistics_V2_impl(i_owner, out o_result);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_result);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetNicVector
        /// </summary>
        static void Xml_GetNicVector_45(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id String at position 0 and returns the SeqNicVector that
            // GetNicVector_impl assigns to o_result.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.SeqNicVector o_result;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetNicVector_impl(i_chassisId, out o_result);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_result);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetFactoryDefaultsForNics
        /// </summary>
        static void Xml_SetFactoryDefaultsForNics_46(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a SeqNicAddressVector at position 0 and passes it unchanged to
            // SetFactoryDefaultsForNics_impl. The response carries no values.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.SeqNicAddressVector i_nics = (ChassisConfigSkeleton.SeqNicAddressVector)i_context.GetArg(typeof(ChassisConfigSkeleton.SeqNicAddressVector), 0);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetFactoryDefaultsForNics_impl(i_nics);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for ConfigurePhysicalForNics
        /// </summary>
        static void Xml_ConfigurePhysicalForNics_47(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Arguments are read by position: the SeqNicAddressVector at 0 and the configuration
            // String at 1. The index passed to GetArg, not the order of the statements, decides
            // which argument is read.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.SeqNicAddressVector i_nics = (ChassisConfigSkeleton.SeqNicAddressVector)i_context.GetArg(typeof(ChassisConfigSkeleton.SeqNicAddressVector), 0);
                // The configuration string reaches ConfigurePhysicalForNics_impl as-is; the
                // handler does no parsing or checking of it.
                String i_config = (String)i_context.GetArg(typeof(String), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).ConfigurePhysicalForNics_impl(i_nics, i_config);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for StartTrafficGeneration
        /// </summary>
        static void Xml_StartTrafficGeneration_48(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a StringVector of owners at position 0 and passes it to
            // StartTrafficGeneration_impl. The response is empty once that call returns.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).StartTrafficGeneration_impl(i_owner);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for InvokeTranslatorModuleFunc
        /// </summary>
        static void Xml_InvokeTranslatorModuleFunc_49(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Unlike most handlers here, the owner is a single String rather than a StringVector.
            // The command String is at position 1, and the String the implementation assigns to
            // o_result is the one return value.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_owner = (String)i_context.GetArg(typeof(String), 0);
                String i_command = (String)i_context.GetArg(typeof(String), 1);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_result;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).InvokeTranslatorModuleFunc_impl(i_owner, i_command, out o_result);

                // Send Out Response.
                i_context.BeginResponse();
                // The result string is sent as produced, with no checking in the handler.
                i_context.AddRetval(o_result);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for DownloadPackagesToPorts
        /// </summary>
        static void Xml_DownloadPackagesToPorts_50(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Takes three arguments: the owners StringVector at 0, a FileTransferContext at 1 and
            // the download path String at 2. All three go to DownloadPackagesToPorts_impl in that
            // order, and nothing is returned.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                FileTransferContext i_fileTransContext = (FileTransferContext)i_context.GetArg(typeof(FileTransferContext), 1);
                String c_downloadPathFromServer = (String)i_context.GetArg(typeof(String), 2);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).DownloadPackagesToPorts_impl(i_owner, i_fileTransContext, c_downloadPathFromServer);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for DeletePackagesFromPorts
        /// </summary>
        static void Xml_DeletePackagesFromPorts_51(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Both arguments are StringVectors, so only their positions tell them apart: owners at
            // 0, package names at 1. Swapping the indexes would hand the owner list to the
            // implementation as package names.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                ChassisConfigSkeleton.StringVector i_pkgNames = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).DeletePackagesFromPorts_impl(i_owner, i_pkgNames);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for InvokeTranslatorModuleFuncWithCompression
        /// </summary>
        static void Xml_InvokeTranslatorModuleFuncWithCompression_52(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads the owner String at 0 and an input FileTransferContext at 1. The
            // implementation returns a separate FileTransferContext through o_ftc, and that one is
            // sent back.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_owner = (String)i_context.GetArg(typeof(String), 0);
                FileTransferContext i_ftc = (FileTransferContext)i_context.GetArg(typeof(FileTransferContext), 1);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                FileTransferContext o_ftc;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).InvokeTranslatorModuleFuncWithCompression_impl(i_owner, i_ftc, out o_ftc);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_ftc);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for RebootPortCpuAndBlockUntilReady
        /// </summary>
        static void Xml_RebootPortCpuAndBlockUntilReady_53(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The Lock scope on i_object stays open for the whole implementation call. However
            // long RebootPortCpuAndBlockUntilReady_impl waits, the response is sent only after it
            // returns, still inside that scope.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_owner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.StringVector o_result;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).RebootPortCpuAndBlockUntilReady_impl(i_owner, out o_result);

                // Send Out Response.
                i_context.BeginResponse();
                // The StringVector result assigned by the implementation is the single return
                // value.
                i_context.AddRetval(o_result);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for ConfigurePhysical_V2
        /// </summary>
        static void Xml_ConfigurePhysical_V2_54(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads the port owners StringVector at 0 and the physical configuration String at 1.
            // Returns the StringVector the implementation assigns to o_out.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_portOwner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                String i_phyConfig = (String)i_context.GetArg(typeof(String), 1);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.StringVector o_out;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).ConfigurePhysical_V2_impl(i_portOwner, i_phyConfig, out o_out);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_out);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for PingChassis
        /// </summary>
        static void Xml_PingChassis_55(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the Boolean o_chassisUp. The handler only forwards
            // it; the implementation decides what counts as up.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                Boolean o_chassisUp;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).PingChassis_impl(i_chassisId, out o_chassisUp);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_chassisUp);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetPortInformation_V2
        /// </summary>
        static void Xml_GetPortInformation_V2_56(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The only handler here with two out parameters. The implementation must assign both
            // the PortVector and the StringVector of errors before returning.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.StringVector i_portOwner = (ChassisConfigSkeleton.StringVector)i_context.GetArg(typeof(ChassisConfigSkeleton.StringVector), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.PortVector o_portInfo;
                ChassisConfigSkeleton.StringVector o_errors;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetPortInformation_V2_impl(i_portOwner, out o_portInfo, out o_errors);

                // Send Out Response.
                i_context.BeginResponse();
                // Return values are added port list first, error list second; a client that reads
                // results by position depends on this order.
                i_context.AddRetval(o_portInfo);
                i_context.AddRetval(o_errors);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetFailedPortsForLayer1
        /// </summary>
        static void Xml_GetFailedPortsForLayer1_57(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Takes no arguments, yet still calls ReleaseArgs, and returns the StringVector of
            // ports that GetFailedPortsForLayer1_impl assigns.
            using (new Lock(i_object))
            {
                // Do not need to extract arguments.
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.StringVector o_ports;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetFailedPortsForLayer1_impl(out o_ports);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_ports);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for RemoveChassisConnectionCache
        /// </summary>
        static void Xml_RemoveChassisConnectionCache_58(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis hostname at position 0, not a chassis id as most handlers here do,
            // and passes it to RemoveChassisConnectionCache_impl with an empty response.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String c_chassisHostname = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).RemoveChassisConnectionCache_impl(c_chassisHostname);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetVersion
        /// </summary>
        static void Xml_GetVersion_59(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the version String that GetVersion_impl assigns to
            // o_verInfo.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_verInfo;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetVersion_impl(i_chassisId, out o_verInfo);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_verInfo);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetManagementNicVector
        /// </summary>
        static void Xml_GetManagementNicVector_60(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns a CPDNicAddressVector, unlike GetNicVector, which
            // returns a SeqNicVector.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                ChassisConfigSkeleton.CPDNicAddressVector o_nics;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetManagementNicVector_impl(i_chassisId, out o_nics);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_nics);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetHostname
        /// </summary>
        static void Xml_SetHostname_61(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Both arguments are Strings: the chassis id at 0 and the new hostname at 1. Swapping
            // the indexes would send the id as the hostname with no error from this handler.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                String i_hostname = (String)i_context.GetArg(typeof(String), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetHostname_impl(i_chassisId, i_hostname);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetDnsServer
        /// </summary>
        static void Xml_SetDnsServer_62(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The DNS server arrives as an Int32 at position 1 and goes to SetDnsServer_impl
            // without conversion or range checking.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                Int32 i_dns = (Int32)i_context.GetArg(typeof(Int32), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetDnsServer_impl(i_chassisId, i_dns);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetHardwareManagerBuildVersion
        /// </summary>
        static void Xml_GetHardwareManagerBuildVersion_63(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the hardware manager build version String assigned by
            // the implementation.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_hwMgrBuildVer;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetHardwareManagerBuildVersion_impl(i_chassisId, out o_hwMgrBuildVer);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_hwMgrBuildVer);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetDhcp
        /// </summary>
        static void Xml_SetDhcp_64(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Takes a single CPDNicAddress struct at position 0, not a vector, and sends an empty
            // response.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.CPDNicAddress i_addr = (ChassisConfigSkeleton.CPDNicAddress)i_context.GetArg(typeof(ChassisConfigSkeleton.CPDNicAddress), 0);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetDhcp_impl(i_addr);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetStaticIp
        /// </summary>
        static void Xml_SetStaticIp_65(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads the CPDNicAddress at 0 and three Int32 values: area id at 1, IP address at 2
            // and subnet mask at 3. All are passed through in that order, with no validation in
            // the handler.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.CPDNicAddress i_addr = (ChassisConfigSkeleton.CPDNicAddress)i_context.GetArg(typeof(ChassisConfigSkeleton.CPDNicAddress), 0);
                Int32 i_areaId = (Int32)i_context.GetArg(typeof(Int32), 1);
                Int32 i_ipAddr = (Int32)i_context.GetArg(typeof(Int32), 2);
                Int32 i_subnetMask = (Int32)i_context.GetArg(typeof(Int32), 3);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetStaticIp_impl(i_addr, i_areaId, i_ipAddr, i_subnetMask);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetKernelCrashDump
        /// </summary>
        static void Xml_GetKernelCrashDump_66(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the String that GetKernelCrashDump_impl assigns to
            // o_kernelInfo.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_kernelInfo;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetKernelCrashDump_impl(i_chassisId, out o_kernelInfo);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_kernelInfo);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for CPDConfigurePhysical
        /// </summary>
        static void Xml_CPDConfigurePhysical_67(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a CPDNicAddressVector at 0 and a property String at 1, passes both to
            // CPDConfigurePhysical_impl, and sends no return values.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                ChassisConfigSkeleton.CPDNicAddressVector i_nics = (ChassisConfigSkeleton.CPDNicAddressVector)i_context.GetArg(typeof(ChassisConfigSkeleton.CPDNicAddressVector), 0);
                String i_prop = (String)i_context.GetArg(typeof(String), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).CPDConfigurePhysical_impl(i_nics, i_prop);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for DoesChassisSupportMultiNic
        /// </summary>
        static void Xml_DoesChassisSupportMultiNic_68(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the Boolean that DoesChassisSupportMultiNic_impl
            // assigns to o_bMultipleNics.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                Boolean o_bMultipleNics;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).DoesChassisSupportMultiNic_impl(i_chassisId, out o_bMultipleNics);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_bMultipleNics);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetIxOSVersion
        /// </summary>
        static void Xml_GetIxOSVersion_69(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Reads a chassis id and returns the version String that GetIxOSVersion_impl assigns
            // to o_version.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                String o_version;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetIxOSVersion_impl(i_chassisId, out o_version);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_version);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for SetDelayStartTransmitTime
        /// </summary>
        static void Xml_SetDelayStartTransmitTime_70(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The delay arrives as an Int32 at position 1. The handler applies no range check, so
            // zero or a negative value reaches SetDelayStartTransmitTime_impl unchanged.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                Int32 i_delayTimeInMs = (Int32)i_context.GetArg(typeof(Int32), 1);
                i_context.ReleaseArgs();

                // Invoke abstract implementation.
                ((ChassisConfigSkeleton)i_object).SetDelayStartTransmitTime_impl(i_chassisId, i_delayTimeInMs);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetDelayStartTransmitTime
        /// </summary>
        static void Xml_GetDelayStartTransmitTime_71(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Counterpart of SetDelayStartTransmitTime: reads a chassis id and returns the Int32
            // delay the implementation assigns.
            using (new Lock(i_object))
            {
                // Extract Arguments.
                String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
                i_context.ReleaseArgs();

                // Declare Value designations for OUT params.
                Int32 o_delayTimeInMs;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetDelayStartTransmitTime_impl(i_chassisId, out o_delayTimeInMs);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_delayTimeInMs);
                i_context.EndAndSendResponse();
            }
        }


        /// <summary>
        /// Handler for GetChassisTimeSource
        /// </summary>
        static void Xml_GetChassisTimeSource_72(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // Returns an eTimeSource enum value as the single return value, assigned by
            // GetChassisTimeSource_impl.
            using (new Lock(i_object))
            {
            // Extract Arguments.
            String i_chassisId = (String)i_context.GetArg(typeof(String), 0);
            i_context.ReleaseArgs();

            // Declare Value designations for OUT params.
            ChassisConfigSkeleton.eTimeSource o_timeSource;

                // Invoke abstract implementation
                ((ChassisConfigSkeleton)i_object).GetChassisTimeSource_impl(i_chassisId, out o_timeSource);

                // Send Out Response.
                i_context.BeginResponse();
                i_context.AddRetval(o_timeSource);
                i_context.EndAndSendResponse();
            }
        }
        #endregion Packet Handlers

        #region Nested Types

        /// <summary>
        /// Typed view over a PropertyObjectList built with element type Chassis. Every member casts
        /// or forwards to the untyped base, so callers get Chassis values without casting
        /// themselves.
        /// </summary>
        public class MAIChassisList : PropertyObjectList
        {
            public MAIChassisList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(Chassis), false, i_parent)
            {
            }

            /// <summary>
            /// The getter casts the stored element to Chassis, so an element of another type added
            /// through the untyped base would throw InvalidCastException here.
            /// </summary>
            public Chassis this[int i_index]
            {
                get { return (Chassis)base[i_index]; }
                set { base[i_index] = value; }
            }

            /// <summary>
            /// Each method below forwards to the base method of the same name and narrows only the
            /// parameter type to Chassis.
            /// </summary>
            public void Insert(int i_index, Chassis i_value)
            {
                base.Insert(i_index, i_value);
            }

            public int Add(Chassis i_value)
            {
                return base.Add(i_value);
            }

            public bool Contains(Chassis i_value)
            {
                return base.Contains(i_value);
            }

            public int IndexOf(Chassis i_value)
            {
                return base.IndexOf(i_value);
            }

            public void Remove(Chassis i_value)
            {
                base.Remove(i_value);
            }
        }


        /// <summary>
        /// Identifies a port by chassis host name, card id and port id. A new instance has an empty
        /// host name and both ids at 0.
        /// </summary>
        public class PortAddress : Udt1Struct
        {
            public String chassisHostName
            {
                get { return m_chassisHostName; }
                set { m_chassisHostName = value; }
            }

            public Int32 cardId
            {
                get { return m_cardId; }
                set { m_cardId = value; }
            }

            public Int32 portId
            {
                get { return m_portId; }
                set { m_portId = value; }
            }

            /// <summary>
            /// Strings start empty, not null, so a freshly built address never has a null host name
            /// unless one is set.
            /// </summary>
            private String m_chassisHostName = "";
            private Int32 m_cardId = 0;
            private Int32 m_portId = 0;

            public PortAddress()
            {
            }
        }


        /// <summary>
        /// Typed list of PortAddress values stored in the inherited m_list; every member forwards
        /// to m_list after narrowing the type.
        /// </summary>
        public class PortAddressVector : Udt1List
        {
            /// <summary>
            /// Reports PortAddress as the element type of this list to the Udt1List base.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(ChassisConfigSkeleton.PortAddress); }
            }

            public ChassisConfigSkeleton.PortAddress this[int i_index]
            {
                get { return (ChassisConfigSkeleton.PortAddress)m_list[i_index]; }
                set { m_list[i_index] = value; }
            }

            public void Insert(int i_index, ChassisConfigSkeleton.PortAddress i_value)
            {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(ChassisConfigSkeleton.PortAddress i_value)
            {
                m_list.Remove(i_value);
            }

            public bool Contains(ChassisConfigSkeleton.PortAddress i_value)
            {
                // Contains and IndexOf use whatever equality m_list applies to PortAddress values;
                // this class adds no comparison of its own.
                return m_list.Contains(i_value);
            }

            public int IndexOf(ChassisConfigSkeleton.PortAddress i_value)
            {
                return m_list.IndexOf(i_value);
            }

            public int Add(ChassisConfigSkeleton.PortAddress i_value)
            {
                return m_list.Add(i_value);
            }

            public PortAddressVector()
            {
            }
        }


        /// <summary>
        /// Typed list of eLayer1Type enum values held in the inherited m_list. Values are boxed
        /// when stored and unboxed by the indexer.
        /// </summary>
        public class Layer1TypeList : Udt1List
        {
            public override Type ElementType
            {
                // Reports eLayer1Type as the element type, so the base sees enum entries rather
                // than structs.
                get { return typeof(ChassisConfigSkeleton.eLayer1Type); }
            }

            public ChassisConfigSkeleton.eLayer1Type this[int i_index]
            {
                get { return (ChassisConfigSkeleton.eLayer1Type)m_list[i_index]; }
                set { m_list[i_index] = value; }
            }

            public void Insert(int i_index, ChassisConfigSkeleton.eLayer1Type i_value)
            {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(ChassisConfigSkeleton.eLayer1Type i_value)
            {
                m_list.Remove(i_value);
            }

            public bool Contains(ChassisConfigSkeleton.eLayer1Type i_value)
            {
                // Boxed enums compare by value, so Contains and IndexOf find an entry equal to
                // i_value even though each Add boxes a new object.
                return m_list.Contains(i_value);
            }

            public int IndexOf(ChassisConfigSkeleton.eLayer1Type i_value)
            {
                return m_list.IndexOf(i_value);
            }

            public int Add(ChassisConfigSkeleton.eLayer1Type i_value)
            {
                return m_list.Add(i_value);
            }

            public Layer1TypeList()
            {
            }
        }


        /// <summary>
        /// Describes one port: its address, type name, owner, link state, speed, duplex, unique
        /// port number, layer-1 class and allowed layer-1 types. The fields start at the defaults
        /// set below.
        /// </summary>
        public class Port : Udt1Struct
        {
            public ChassisConfigSkeleton.PortAddress portAddr
            {
                get { return m_portAddr; }
                set { m_portAddr = value; }
            }

            public String typeName
            {
                get { return m_typeName; }
                set { m_typeName = value; }
            }

            public String owner
            {
                get { return m_owner; }
                set { m_owner = value; }
            }

            public ChassisConfigSkeleton.eLinkState linkSt
            {
                get { return m_linkSt; }
                set { m_linkSt = value; }
            }

            public Int32 speed
            {
                get { return m_speed; }
                set { m_speed = value; }
            }

            public Int32 duplex
            {
                get { return m_duplex; }
                set { m_duplex = value; }
            }

            public String uniquePortNo
            {
                get { return m_uniquePortNo; }
                set { m_uniquePortNo = value; }
            }

            public String layer1Class
            {
                get { return m_layer1Class; }
                set { m_layer1Class = value; }
            }

            public ChassisConfigSkeleton.Layer1TypeList allowedLayer1Type
            {
                get { return m_allowedLayer1Type; }
                set { m_allowedLayer1Type = value; }
            }

            /// <summary>
            /// Each Port creates its own PortAddress, so changing one port's address fields does
            /// not affect another port built with the default.
            /// </summary>
            private ChassisConfigSkeleton.PortAddress m_portAddr = new ChassisConfigSkeleton.PortAddress();
            private String m_typeName = "";
            private String m_owner = "";
            /// <summary>
            /// A new Port reports kLinkUp until the link state is set otherwise.
            /// </summary>
            private ChassisConfigSkeleton.eLinkState m_linkSt = ChassisConfigSkeleton.eLinkState.kLinkUp;
            private Int32 m_speed = 0;
            private Int32 m_duplex = 0;
            private String m_uniquePortNo = "";
            private String m_layer1Class = "";
            /// <summary>
            /// Starts as an empty list owned by this Port, not null, so callers can add allowed
            /// types straight away. The setter can still replace it, including with null.
            /// </summary>
            private ChassisConfigSkeleton.Layer1TypeList m_allowedLayer1Type = new ChassisConfigSkeleton.Layer1TypeList();

            public Port()
            {
            }
        }


        public partial class PortVector : Udt1List
        {
            /// <summary>
            /// Reports Port as the element type of PortVector to the Udt1List base, the vector
            /// GetPortInformation_V2 returns.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(ChassisConfigSkeleton.Port); }
            }
        }

        #endregion Nested Types
    }
}
