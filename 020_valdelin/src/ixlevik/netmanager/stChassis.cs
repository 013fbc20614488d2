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
    public struct stChassis : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Topology entry for one chassis and its cards.
        /// </summary>
        public int chassisId;
        public string chassisName;

        public string managementIp;
        public string typeName;

        public int sequenceNumber;

        /// <summary>
        /// Cards in this chassis, each of which holds its own port list.
        /// </summary>
        public stCard [] cardVector;

        /// <summary>
        /// Flag marking this chassis as master.
        /// </summary>
        public bool master;

        /// <summary>
        /// Stores every argument as given.
        /// </summary>
        public stChassis(int chassisId, string chassisName, string managementIp, string typeName, int sequenceNumber, stCard [] cardVector, bool master) {
            this.chassisId = chassisId;
            this.chassisName = chassisName;
            this.managementIp = managementIp;
            this.typeName = typeName;
            this.sequenceNumber = sequenceNumber;
            this.cardVector = cardVector;
            this.master = master;
        }
    }
}
