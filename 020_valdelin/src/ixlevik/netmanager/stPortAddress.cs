namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// struct stPortAddress
    /// {
    ///    string chassisIp;
    ///    long cardId;
    ///    long portId;
    /// };
    /// 
    /// typedef sequence<stPortAddress> seqPortAddressVector;
    /// </summary>
    public struct stPortAddress : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Chassis address given as a string; with cardId and portId it forms the full port
        /// address.
        /// </summary>
        public string chassisIp;

        public int cardId;
        public int portId;

        /// <summary>
        /// Stores every argument as given, with no range or null checks.
        /// </summary>
        public stPortAddress(string chassisIp, int cardId, int portId) {
            this.chassisIp = chassisIp;
            this.cardId = cardId;
            this.portId = portId;
        }
    }
}
