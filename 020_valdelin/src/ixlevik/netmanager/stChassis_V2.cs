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
    public struct stChassis_V2 : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Carries the same fields as stChassis plus timeSource.
        /// </summary>
        public int chassisId;
        public string chassisName;

        public string managementIp;
        public string typeName;

        public int sequenceNumber;

        public stCard [] cardVector;

        public bool master;
        /// <summary>
        /// Time source as a plain integer code defined outside this type.
        /// </summary>
        public int timeSource;

        /// <summary>
        /// Stores every argument as given; the card array is kept by reference.
        /// </summary>
        public stChassis_V2(int chassisId, string chassisName, string managementIp, string typeName, int sequenceNumber, stCard [] cardVector, bool master, int timeSource) {
            this.chassisId = chassisId;
            this.chassisName = chassisName;
            this.managementIp = managementIp;
            this.typeName = typeName;
            this.sequenceNumber = sequenceNumber;
            this.cardVector = cardVector;
            this.master = master;
            this.timeSource = timeSource;
        }
    }
}
