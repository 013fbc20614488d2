// Part of the stand-in for a chassis netmanager: the DodObject CreateDodObject hands out. It
// keeps uploaded files by name, installs uploaded packages on ports and removes them again.
using System;
using System.Collections;
using System.IO;
using ixlevik.netmanager;
using ixlevik.netmanager.SyncObjectPackage;
using valdelin;

namespace stubs.chassis
{
    public class PackageLoader : DodObjectPOA
    {
        private ChassisNetManager m_chassis;
        private byte[] m_objectId;
        private string m_uploadName = null;
        private MemoryStream m_upload = null;
        private Hashtable m_files = new Hashtable();

        public PackageLoader(ChassisNetManager i_chassis)
        {
            m_chassis = i_chassis;
        }

        public DodObject Activate()
        {
            m_objectId = _default_POA().activate_object(this);
            return _this();
        }

        public override void BeginUpload(string a_packageName)
        {
            m_uploadName = a_packageName;
            m_upload = new MemoryStream();
        }

        public override void UpLoad(byte[] a_segment)
        {
            if (m_upload == null)
                throw new Middsol.CORBA.BAD_OPERATION("UpLoad without BeginUpload");
            m_upload.Write(a_segment, 0, a_segment.Length);
        }

        public override void EndUpload()
        {
            if (m_upload == null)
                throw new Middsol.CORBA.BAD_OPERATION("EndUpload without BeginUpload");
            m_files[m_uploadName] = m_upload.ToArray();
            m_upload = null;
        }

        /// <summary>
        /// Places an uploaded file under the chassis path; the stand-in keeps it under both names.
        /// </summary>
        public override void GenericFileUpload(string a_chassisPath, string a_fileNameWithExt)
        {
            if (!m_files.Contains(a_fileNameWithExt))
                throw ChassisNetManager.error("Valdelin.NetManagerProxy.FileNotUploaded", a_fileNameWithExt);
            m_files[a_chassisPath + "\\" + a_fileNameWithExt] = m_files[a_fileNameWithExt];
        }

        public override SyncObject DownLoadPackagesToPorts(string[] a_packages, stPortAddress[] a_ports, int a_timeOut)
        {
            foreach (string package in a_packages)
            {
                if (!m_files.Contains(package))
                    throw ChassisNetManager.error("Valdelin.NetManagerProxy.FileNotUploaded", package);
            }
            m_chassis.InstallPackages(a_ports, a_packages);
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }

        public override SyncObject DownLoadPackagesToPortsWithStatusCheck(string[] a_packages, stPortAddress[] a_ports, int a_timeOut)
        {
            return DownLoadPackagesToPorts(a_packages, a_ports, a_timeOut);
        }

        public override SyncObject DeletePackagesFromPorts(string[] a_packages)
        {
            m_chassis.RemovePackages(null, a_packages);
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }

        public override SyncObject DeletePackagesFromPorts_V2(string[] a_packages, stPortAddress[] a_ports)
        {
            m_chassis.RemovePackages(a_ports, a_packages);
            return new SyncOperation(SyncStatus.S_COMPLETED_NO_ERROR, new stPortAddress[0]).Activate();
        }

        public override void Destroy()
        {
            _default_POA().deactivate_object(m_objectId);
        }
    }
}
