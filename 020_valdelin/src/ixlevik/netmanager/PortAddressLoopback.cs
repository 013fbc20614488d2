namespace ixlevik.netmanager {

    /// <summary>
    /// IDL Definition
    /// 
    /// struct PortAddressLoopback
    /// {
    ///    stPortAddress addr;
    ///    boolean loopback;
    /// };
    /// </summary>		
    public struct PortAddressLoopback : Middsol.CORBA.portable.IDLEntity {
        public stPortAddress addr;

        /// <summary>
        /// Loopback flag for the port at addr.
        /// </summary>
        public bool loopback;

        /// <summary>
        /// Stores both arguments as given.
        /// </summary>
        public PortAddressLoopback(stPortAddress addr, bool loopback) {
            this.addr = addr;
            this.loopback = loopback;
        }
    }

}
