namespace ixlevik.netmanager.MultiNicPackage {
    /// <summary>
    /// IDL Definition
    /// 
    /// struct stNicAddress
    /// {
    ///     string chassisIp;
    ///     long cardId;
    ///     long portId;
    ///     long nicId;
    /// };
    /// 
    /// typedef sequence<stNicAddress> stNicAddressVector;
    /// </summary>	
    public struct stNicAddress : Middsol.CORBA.portable.IDLEntity {
        public string chassisIp;

        public int cardId;
        public int portId;
        /// <summary>
        /// Extends the port address with a NIC id.
        /// </summary>
        public int nicId;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public stNicAddress(string chassisIp, int cardId, int portId, int nicId) {
            this.chassisIp = chassisIp;
            this.cardId = cardId;
            this.portId = portId;
            this.nicId = nicId;
        }
    }
}
