using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	using ixlevik.netmanager.SyncObjectPackage;

    public interface DodObjectOperations
    {
        //       This function uploads a file to specified location in chassis
        //       Directory on chassis cannot be specified by three points. Uses server configured locations
        //       from DataHandlingSettings.cs.
        void GenericFileUpload(string a_chassisPath, string a_fileNameWithExt);
        /// <summary>
        /// Upload sequence: BeginUpload names the package, UpLoad sends each segment, and EndUpload
        /// closes it.
        /// </summary>
        void BeginUpload(string a_packageName);
        void UpLoad(byte[] a_segment);
        void EndUpload();

        /// <summary>
        /// Download runs asynchronously; a_timeOut is passed to the operation, and the SyncObject
        /// reports the result.
        /// </summary>
        SyncObject DownLoadPackagesToPorts(string[] a_packages, stPortAddress[] a_ports, int a_timeOut);
        /// <summary>
        /// Takes package names only; the _V2 form also limits removal to the given ports.
        /// </summary>
        SyncObject DeletePackagesFromPorts(string[] a_packages);
        SyncObject DeletePackagesFromPorts_V2(string[] a_packages, stPortAddress[] a_ports);
        /// <summary>
        /// Same inputs as DownLoadPackagesToPorts.
        /// </summary>
        SyncObject DownLoadPackagesToPortsWithStatusCheck(string[] a_packages, stPortAddress[] a_ports, int a_timeOut);

        void Destroy();
    }        
}
