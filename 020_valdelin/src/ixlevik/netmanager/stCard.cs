namespace ixlevik.netmanager {
    /// <summary>
    /// IDL Definition
    /// 
    /// ::este:.body.nolangused
    /// {
    ///    display:block;
    /// }
    ///
    /// ::cpp:.body.nolangused
    /// {
    ///    display:none;
    /// }
    ///
    /// ::java:.body.nolangused
    /// {
    ///    display:none;
    /// }
    ///
    /// struct stPort
    /// {
    ///    long portId;
    ///    string typeName;
    ///    string owner;
    ///    long linkState;
    ///    long speed;
    ///    long duplex;
    ///    string managerIp;
    ///    Layer1Type physicalType;
    /// };
    ///
    /// typedef sequence<stPort> stPortVector;
    ///
    /// struct stCard
    /// {
    ///    long cardId;
    ///    string typeName;
    ///    long cardVersion;
    ///    long fpgaVersion;
    ///    stPortVector portVector;
    /// };
    /// 
    /// typedef sequence<stCard> stCardVector;
    /// typedef sequence<wstring> wstrVector;
    ///
    /// struct stChassis
    /// {
    ///    long chassisId;
    ///    string chassisName;
    ///    string managementIp;
    ///    string typeName;
    ///    long sequenceNumber;
    ///    stCardVector cardVector;
    ///    boolean master;
    /// };
    ///
    /// struct stChassis_V2
    /// {
    ///    long chassisId;
    ///    string chassisName;
    ///    string managementIp;
    ///    string typeName;
    ///    long sequenceNumber;
    ///    stCardVector cardVector;
    ///    boolean master;
    ///    long timeSource;
    /// };
    ///
    /// typedef sequence<stPort> stPortVector;
    /// typedef sequence<stChassis> seqTopologyVector;
    /// typedef sequence<stChassis_V2> seqTopologyVector_V2;
    /// struct CardDetail
    /// {
    ///    CardAddress caddr;
    ///    seqStrings cdetail;
    /// };
    ///
    /// struct chassisChain
    /// {
    ///    string chassisIP;
    ///    long cableLength;
    /// };
    /// </summary>
    public struct stCard : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Card id within its chassis; the card's ports are in portVector.
        /// </summary>
        public int cardId;

        public string typeName;
        /// <summary>
        /// Card version and FPGA version are plain integers.
        /// </summary>
        public int cardVersion;
        public int fpgaVersion;
        /// <summary>
        /// Uses the original stPort, not stPort_V2.
        /// </summary>
        public stPort [] portVector;

        /// <summary>
        /// Stores every argument as given; portVector is kept by reference.
        /// </summary>
        public stCard(int cardId, string typeName, int cardVersion, int fpgaVersion, stPort [] portVector) {
            this.cardId = cardId;
            this.typeName = typeName;
            this.cardVersion = cardVersion;
            this.fpgaVersion = fpgaVersion;
            this.portVector = portVector;
        }
    }
}
