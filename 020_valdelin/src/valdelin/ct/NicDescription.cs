using System;
using System.Collections;

////////////////////////////////////////////////////////////////////////

namespace valdelin.ct
{
	/// <summary>
	/// Identifies a test port by chassis, management IP, card and port.
	/// </summary>
	public class PortDescription
		{
        public string chassis;
        public string managementIp;
        public string uniquePortId;
        public string cardTypeName;
        /// <summary>
        /// -1 means the card or port is not set.
        /// </summary>
        public int card = -1;
        public int port = -1;

        		//unknown is allowed in the list
        public ArrayList allowedLayer1Types=new ArrayList();	
		
        public PortDescription()
            {
            }
        /// <summary>
        /// Copies the allowed layer 1 entries into this object's own new list, so later changes to
        /// either list do not affect the other. uniquePortId is copied but takes no part in
        /// equality.
        /// </summary>
        public PortDescription(PortDescription pdesc)
            {
            this.chassis = pdesc.chassis;
            this.card = pdesc.card;
            this.port = pdesc.port;
            this.managementIp = pdesc.managementIp;
            this.uniquePortId = pdesc.uniquePortId;
            this.allowedLayer1Types.AddRange( pdesc.allowedLayer1Types);
            this.cardTypeName=pdesc.cardTypeName;
            }
            

        /// <summary>
        /// This is use to determine if this port is capable of being
        /// configured for a specific layer 1 type.
        /// </summary>
        /// <param name="i_layer1Type"></param>
        /// <returns></returns>
        public bool AllowLayer1Type(string i_layer1Type)
            {
            // This is an exact, case-sensitive string match.
            foreach (string s in allowedLayer1Types)
                {
                if (s == i_layer1Type)
                    return true;
                }
            return false;
            }

        //This in very IMPORTANT.
        //equality tests are used in DataModel to determine
        //if network interfaces are different.  The system
        //(in it's current revision), strictly refers to the "tuple"
        //of chassisIP/cardNumber/portNumber as the unique ID of a
        //port, therefore equality is tested using these three
        //parameters plus the management IP and the card type name.
        //If this changes, then this overloaded method must also be 
        //correspondingly changed!
        //We will probably be adding additional parameters later to
        //generalize the unique port ID, therefore to make the equality
        //check less restrictive (for example "unique port id")
        public override bool Equals(object obj)
            {
            // The argument must be a PortDescription. Any other type makes the cast throw instead
            // of returning false.
            PortDescription other = (PortDescription)obj;
            if (this.chassis == other.chassis &&
                this.card == other.card &&
                this.port == other.port &&
                this.managementIp == other.managementIp &&
                this.cardTypeName == other.cardTypeName)
                {
                return true;
                }
            return false;
            }
        public static new bool Equals(object a, object b)
            {
            return (a.Equals(b));
            }

        /// <summary>
        /// Uses only fields that Equals also compares, so equal ports always hash alike. chassis
        /// and managementIp must not be null.
        /// </summary>
        public override int GetHashCode()
            {
            //program doesn't need good hashing.
            return (this.chassis.GetHashCode() +
                    this.managementIp.GetHashCode());
            }
        public override string ToString()
            {
            return (string.Format(
                        "chassis={0};card={1},port={2},managementIp={3},cardTypeName={4}",
                        this.chassis,
                        this.card,
                        this.port,
                        this.managementIp,
                        this.cardTypeName));
            }

		}

	public class NicDescription : PortDescription
		{
        public string nicId;
		
		public NicDescription(PortDescription pDesc, string id) : base (pDesc)
			{
				nicId=id;
			}
			
        //This in very IMPORTANT.
        //equality tests are used in DataModel to determine
        //if network interfaces are different.  The system
        //(in it's current revision), strictly refers to the "tuple"
        //of chassisIP/cardNumber/portNumber/nicId as the unique ID of a
        //port, therefore equality is only tested using these parameters.
        //If this changes, then this overloaded method must also be 
        //correspondingly changed!
        //(see PortDescription.Equals(object)).

        public override bool Equals(object obj)
            {
            NicDescription other = (NicDescription)obj;
            // The base check compares chassis, card, port, managementIp and cardTypeName; nicId is
            // checked too. The non-short-circuit & evaluates both sides.
            return base.Equals(obj) & (this.nicId == other.nicId);
            }
        public static new bool Equals(object a, object b)
            {
            return (a.Equals(b));
            }

        public override int GetHashCode()
            {
            // nicId must not be null.
            return (this.chassis.GetHashCode() +
                    this.managementIp.GetHashCode() +
                    this.nicId.GetHashCode() );
            }
        public override string ToString()
            {
            return (string.Format(
                        "chassis={0};card={1},port={2},managementIp={3},"+
                        "cardTypeName={4},nicId={5}",
                        this.chassis,
                        this.card,
                        this.port,
                        this.managementIp,
                        this.cardTypeName,
                        this.nicId));
            }

        /// <summary>
        /// Drops nicId, so the result compares by port fields only.
        /// </summary>
        public PortDescription  GetPortDescription()
            {
            return new PortDescription(this);
            }
		}
}
