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
    public struct chassisPackageInfo : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Package name with its size and checksum.
        /// </summary>
        public string packageName;
        public int size;
        /// <summary>
        /// Unsigned 32-bit checksum value.
        /// </summary>
        public uint crc;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public chassisPackageInfo(string packageName, int size, uint crc) {
            this.packageName = packageName;
            this.size = size;
            this.crc = crc;
        }
    }
}
