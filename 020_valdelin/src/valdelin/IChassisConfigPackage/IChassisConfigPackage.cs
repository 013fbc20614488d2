/*
 * Declares plain value structs for chassis configuration, nested as data: a chassis holds an array
 * of cards, each card holds an array of ports, and each port embeds an address naming its host,
 * card and port. Other structs pair a host name with an XML string, a port address with package
 * names, a NIC address with NIC properties, and card and port numbers with capability flags. None
 * has behavior beyond a constructor that copies each argument into the matching field. Assigning a
 * struct copies its fields, but array fields are references, so the copies share the same arrays.
 */
namespace valdelin.IChassisConfigPackage
{
    /// <summary>
    /// Names a port by chassis host name plus card and port numbers; chPort and chPackagePort embed
    /// it by value, so copying them copies the address too.
    /// </summary>
    public struct chPortAddress
    {
        public string chassisHostName;
        public int cardId;
        public int portId;

        public chPortAddress(string chassisHostName, int cardId, int portId)
        {
            this.chassisHostName = chassisHostName;
            this.cardId = cardId;
            this.portId = portId;
        }
    }

    public struct chPort
    {
        public chPortAddress portAddr;
        public string typeName;
        public string owner;
        public LinkState linkSt;
        public int speed;
        public int duplex;
        public string uniquePortNo;
        public string layer1Class;
        /// <summary>
        /// Kept exactly as passed; the constructor does not check for null or an empty array.
        /// </summary>
        public Layer1Type[] allowedLayer1Types;

        public chPort(chPortAddress portAddr, string typeName, string owner, LinkState linkSt, int speed, int duplex, string uniquePortNo, string layer1Class, Layer1Type[] allowedLayer1Types)
        {
            this.portAddr = portAddr;
            this.typeName = typeName;
            this.owner = owner;
            this.linkSt = linkSt;
            this.speed = speed;
            this.duplex = duplex;
            this.uniquePortNo = uniquePortNo;
            this.layer1Class = layer1Class;
            this.allowedLayer1Types = allowedLayer1Types;
        }
    }

    public struct chCard
    {
        public int cardId;
        public string typeName;
        public int cardVersion;
        public int fpgaVersion;
        /// <summary>
        /// The constructor stores the caller's array itself, so later writes to that array show
        /// through this card and through every copy of it.
        /// </summary>
        public chPort[] chportVector;

        public chCard(int cardId, string typeName, int cardVersion, int fpgaVersion, chPort[] chportVector)
        {
            this.cardId = cardId;
            this.typeName = typeName;
            this.cardVersion = cardVersion;
            this.fpgaVersion = fpgaVersion;
            this.chportVector = chportVector;
        }
    }

    public struct chChassis
    {
        public int chassisId;
        public string chassisName;
        public string managementIp;
        public string typeName;
        public int sequenceNumber;
        public chCard[] chcardVector;
        public bool master;

        public chChassis(int chassisId, string chassisName, string managementIp, string typeName, int sequenceNumber, chCard[] chcardVector, bool master)
        {
            this.chassisId = chassisId;
            this.chassisName = chassisName;
            this.managementIp = managementIp;
            this.typeName = typeName;
            this.sequenceNumber = sequenceNumber;
            this.chcardVector = chcardVector;
            this.master = master;
        }
    }

    public struct chLayer1
    {
        public string chassisHostName;
        public string xml;

        public chLayer1(string chassisHostName, string xml)
        {
            this.chassisHostName = chassisHostName;
            this.xml = xml;
        }
    }

    public struct chPackagePort
    {
        public chPortAddress portAddr;
        public string[] packages;

        public chPackagePort(chPortAddress portAddr, string[] packages)
        {
            this.portAddr = portAddr;
            this.packages = packages;
        }
    }

    /// <summary>
    /// Unlike chPortAddress, this keys a NIC by a chassisIp string rather than a host name and adds
    /// nicId below the port.
    /// </summary>
    public struct ChNicAddress
    {
        public string chassisIp;
        public int cardId;
        public int portId;
        public int nicId;

        public ChNicAddress(string chassisIp, int cardId, int portId, int nicId)
        {
            this.chassisIp = chassisIp;
            this.cardId = cardId;
            this.portId = portId;
            this.nicId = nicId;
        }
    }

    public struct ChNic
    {
        public ChNicAddress nicAddress;
        public string typeName;
        /// <summary>
        /// Held as a plain int, whereas chPort keeps its link state as LinkState.
        /// </summary>
        public int linkState;
        public int speed;
        public int duplex;
        public Layer1Type physicalType;

        public ChNic(ChNicAddress nicAddress, string typeName, int linkState, int speed, int duplex, Layer1Type physicalType)
        {
            this.nicAddress = nicAddress;
            this.typeName = typeName;
            this.linkState = linkState;
            this.speed = speed;
            this.duplex = duplex;
            this.physicalType = physicalType;
        }
    }

    /// <summary>
    /// Pairs one ePortCapabilityValues entry with an availability flag; PortAddressWithProperties
    /// collects these for one card and port.
    /// </summary>
    public struct CapabilityMatrix
    {
        public ePortCapabilityValues portAttrib;
        public bool featureAvailability;

        public CapabilityMatrix(ePortCapabilityValues portAttrib, bool featureAvailability)
        {
            this.portAttrib = portAttrib;
            this.featureAvailability = featureAvailability;
        }
    }

    /// <summary>
    /// cardID and portID carry no chassis name, unlike chPortAddress.
    /// </summary>
    public struct PortAddressWithProperties
    {
        public int cardID;
        public int portID;
        public CapabilityMatrix[] capabilityVector;

        public PortAddressWithProperties(int cardID, int portID, CapabilityMatrix[] capabilityVector)
        {
            this.cardID = cardID;
            this.portID = portID;
            this.capabilityVector = capabilityVector;
        }
    }
}
