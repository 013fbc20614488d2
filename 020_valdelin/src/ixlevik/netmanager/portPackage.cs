namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// ::este:.body.nolangused {
    ///     display: block;
    /// }
    ///
    /// ::cpp:.body.nolangused {
    ///     display: none;
    /// }
    ///
    /// ::java:.body.nolangused {
    ///     display: none;
    /// }
    ///
    /// struct portPackage
    /// {
    ///     stPortAddress portAddr;
    ///     seqStrings packages;
    /// };
    ///
    /// struct chassisPackageInfo
    /// {
    ///     string packageName;
    ///     long size;
    ///     unsigned long crc;
    /// };
    /// </summary>
    public struct portPackage : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Port address paired with a list of package names.
        /// </summary>
        public stPortAddress portAddr;
        public string [] packages;

        /// <summary>
        /// Stores both arguments as given.
        /// </summary>
        public portPackage(stPortAddress portAddr, string [] packages) {
            this.portAddr = portAddr;
            this.packages = packages;
        }
    }
}
