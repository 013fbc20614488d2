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
    public struct CardDetail : Middsol.CORBA.portable.IDLEntity {
        /// <summary>
        /// Card address paired with a list of detail strings.
        /// </summary>
        public CardAddress caddr;
        /// <summary>
        /// Detail strings for the card; their format is defined outside this type.
        /// </summary>
        public string [] cdetail;

        /// <summary>
        /// Stores both arguments as given.
        /// </summary>
        public CardDetail(CardAddress caddr, string [] cdetail) {
            this.caddr = caddr;
            this.cdetail = cdetail;
        }
    }
}
