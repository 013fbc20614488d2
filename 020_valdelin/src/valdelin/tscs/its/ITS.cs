/*
 * Reads the text of an It.ITS file into a tree of chassis, cards and ports, then turns that tree
 * into chassis entries and port groups on a test model. LoadConfiguration splits the text on
 * "\r\n". Port lines are parsed at once into Port variables, creating any missing chassis, card or
 * port on the way. Chassis address lines are held back until every port line has been read, and
 * are then matched to chassis ids. apply then walks chassis, cards and ports in sorted order and
 * builds a PortGroup with stack and global plugins for each port. Bad or out-of-range values
 * become warnings where they can, and clean() drops the partial result when a load fails.
 */
using System;
using System.Collections;

using valdelin.ct;		// for ServerObjectBase

namespace valdelin.tscs.its
{
	/// <summary>
	/// Holds the state of a load: a chassis table keyed by numeric chassis id, the model that gets
	/// the result, and the warnings collected along the way. Each LoadConfiguration call clears the
	/// chassis table and the model's port group list before it parses.
	/// </summary>
	public class Configuration
	{
		/// <summary>
		/// Maps int chassis id to Chassis. Both kinds of ITS line fill it, and it is read through
		/// the private indexer, which returns null for a missing key.
		/// </summary>
		Hashtable m_chassis;
		/// <summary>
		/// Receives the result: apply inserts entries into its chassisConfig.chassisChain, and
		/// applyPortInterfaces appends one PortGroup per port to its portGroupList.
		/// </summary>
		GenericTestModel m_testServer;

        /// <summary>
        /// Warning texts appended by addWarning while parsing and applying; read out as a copied
        /// array through the warnings property.
        /// </summary>
        ArrayList m_warnings;
        /// <summary>
        /// Raw "chassistree.selecteditems" lines held back in the first pass. They are parsed only
        /// after every port line has created its chassis, because getFirstChassisId must see all
        /// chassis ids before addresses are handed out.
        /// </summary>
        ArrayList m_chassisLines;


        /// <summary>
        /// Only allocates empty collections. Nothing is parsed and the model is not touched until
        /// LoadConfiguration runs.
        /// </summary>
        public Configuration( GenericTestModel testServer )
        {
            m_chassis = new Hashtable();
            m_testServer = testServer;

            // configuration warnings
            m_warnings = new ArrayList();
            m_chassisLines = new ArrayList();
        }

        /// <summary>
        /// Load a configuration given the content of an It.ITS file.
        /// </summary>
        /// <param name="i_itsLines">Content of an It.ITS file expressed as a single string.
        /// Record entries should be separated by "\r\n".</param>
        public bool LoadConfiguration( string i_itsLines )
        {
            // Clearing first means a second load on the same instance starts from an empty chassis
            // table and an empty port group list, instead of merging with the earlier result.
            clean();
            m_chassisLines.Clear();

            try
            {
                // Separator length, 2. It is used both to skip past a found break and to compute
                // the length of the line before it.
                int nSynonym4EndOfLine = "\r\n".Length;
                // Starting at -2 makes the first search begin at index 0 and the first substring
                // begin at index 0, as if a break ended just before the text.
                int nLastPos = 0 - nSynonym4EndOfLine;
                int nCur = -1;
                do
                {
                    nCur = i_itsLines.IndexOf( "\r\n", nLastPos + nSynonym4EndOfLine );
                    // A break at index 0 or no break at all ends the loop. Text after the last
                    // "\r\n" is parsed after the loop.
                    if ( nCur > 0 )
                    {
                        // Cuts out the line between the previous break and this one. Example
                        // "a\r\nb": the search from 0 finds 1, so Substring(0, 1-(-2)-2 = 1) gives
                        // "a" and nLastPos becomes 1. The next search from 3 finds nothing, which
                        // ends the loop.
                        parseItsLine( i_itsLines.Substring( nLastPos+2, nCur - nLastPos - nSynonym4EndOfLine) );
                        nLastPos = nCur;
                    }
                }
                while ( nCur > 0 );

                // Parses what follows the last break, or the whole text when no break was found
                // (nLastPos is still -2). Nothing is left in "a\r\n": 1+2 < 3 is false. In
                // "a\r\nb", 3 < 4, so "b" is parsed.
                if ( nLastPos + nSynonym4EndOfLine < i_itsLines.Length )
                {
                    parseItsLine( i_itsLines.Substring( nLastPos + nSynonym4EndOfLine ) );
                }

                // All port lines have been read by now, so the chassis ids the address list is
                // matched against are complete.
                foreach ( string chassisLine in m_chassisLines )
                {
                    parseChassisConfigLine( chassisLine );
                }

                // Runs only after the whole tree is built. Any exception thrown before this point,
                // such as a format error or a non-numeric id, skips it.
                apply();
            }
            catch ( Exception x )
            {
                // On failure the partial chassis table and port groups are dropped before the
                // exception goes to ServerException.RethrowSystemException.
                clean();

                ServerException.RethrowSystemException(x);
                
            }
            return true;
        }

        /// <summary>
        /// Interprets an It.ITS file line
        /// </summary>
        void parseItsLine( string i_line )
        {
            // Both prefixes start with a space, so only lines that begin with a space can match.
            // Every other line, including an empty one, is skipped without a warning.
            if ( i_line.StartsWith( " port/" ) )
            {
                // Port lines go into the tree at once.
                parsePortConfigLine( i_line );
            }
            else if ( i_line.StartsWith( " chassistree.selecteditems" ) )
            {
                // Address lines are only queued here; LoadConfiguration parses them after the last
                // port line.
                m_chassisLines.Add( i_line );
            }
        }

        /// <summary>
        /// Splits a port line at its first '/', the next two '.', the first '\t' after them, and a
        /// '/' that must come before that tab. Example: " port/1.2.3/filter,enable-all\t1" gives
        /// chassis 1, card 2, port 3, category text "filter,enable-all" and value "1". Missing
        /// chassis, card and port objects are created as needed, so lines may arrive in any order.
        /// </summary>
        void parsePortConfigLine( string i_line )
        {
            int nForwardSlash1 = i_line.IndexOf( '/' );
            // With the usual leading space the first '/' is at index 5. Any line missing one of
            // the separators falls through to the format exception at the end.
            if ( nForwardSlash1 > 0 )
            {
                int nDot1 = i_line.IndexOf( '.', nForwardSlash1+1 );
                if ( nDot1 > 0 )
                {
                    int nDot2 = i_line.IndexOf( '.', nDot1+1 );
                    if ( nDot2 > 0 )
                    {
                        int nTab = i_line.IndexOf( '\t', nDot2+1 );
                        if ( nTab > 0 )
                        {
                            int nForwardSlash2 = i_line.IndexOf( '/', nDot2+1 );
                            // A port part with no '/' before the tab returns here silently, with
                            // no warning and no exception. Only a missing '/', '.' or tab throws.
                            if ( nForwardSlash2 < 0 || nForwardSlash2 > nTab )
                            {
                                return;
                            }

                            // Convert.ToInt32 throws FormatException on a non-numeric piece. That
                            // exception is not caught in this method, so it fails the whole load
                            // through LoadConfiguration's catch.
                            int chassisId = Convert.ToInt32( i_line.Substring( nForwardSlash1+1, nDot1-nForwardSlash1-1 ) );
                            int cardNo = Convert.ToInt32( i_line.Substring( nDot1+1, nDot2-nDot1-1 ) );
                            int portNo = Convert.ToInt32( i_line.Substring( nDot2+1, nForwardSlash2-nDot2-1 ) );
                            // category still holds "<category>,<variable>", which Port.SetValue
                            // splits at the comma. varName is the value text after the tab.
                            string category = i_line.Substring( nForwardSlash2+1, nTab-nForwardSlash2-1 );
                            string varName = i_line.Substring( nTab+1 );

                            // Get or create at each level, so every later line for the same
                            // chassis, card and port reaches the same objects.
                            Chassis chassis = this[chassisId];
                            if ( chassis == null )
                            {
                                chassis = new Chassis();
                                this[chassisId] = chassis;
                            }
                            Card card = chassis[cardNo];
                            if ( card == null )
                            {
                                card = new Card(chassis, cardNo);
                                chassis[cardNo] = card;
                            }
                            Port port = card[portNo];
                            if ( port == null )
                            {
                                port = new Port(card, portNo);
                                card[portNo] = port;
                            }

                            try
                            {
                                // A ServerException from the category, such as an unknown variable
                                // name, becomes a warning for this port and the line is dropped.
                                // Any other exception type still propagates and fails the load.
                                port.SetValue( category, varName );
                            }
                            catch ( ServerException x )
                            {
                                addWarning( port, string.Format("\n{0}\nIgnoring...\n", x.Message) );
                            }

                            return;
                        }
                    }
                }
            }

            // Reached whenever one of the first four separators is missing or sits at index 0.
            throw new ServerException( "Port configuration line not in the expected format: port/<chassis_id>.<card_no>.<port_no>/<var_category>,<var_name>    <var_value>.\nLine: '{0}'", i_line );
        }

        /// <summary>
        /// Return the smallest chassis id. 1 if no chassis exist.
        /// </summary>
        int getFirstChassisId()
        {
            // Gives 1 when the table is empty, so an address list with no port lines fills chassis
            // ids 1, 2, 3 and so on.
            int nFirstId = 1;
            if ( m_chassis.Count > 0 )
            {
                bool bFirst = true;
                int nCurChassisId = -1;
                // Hashtable key order is unspecified, so every key is compared. For keys visited
                // as 3, 1, 2, the first value is 3, then 1 replaces it, and 2 does not, giving 1.
                foreach( int chassisId in m_chassis.Keys )
                {
					nCurChassisId = chassisId;
					if ( bFirst )
					{
						nFirstId = nCurChassisId;
						bFirst = false;
					}

					if ( nCurChassisId < nFirstId )
					{
						nFirstId = nCurChassisId;
					}
				}
			}

            return nFirstId;
        }

        /// <summary>
        /// Gives the addresses in a brace list, in order, to consecutive chassis ids starting at
        /// the smallest existing id. Each address must be followed by one {...} group, which is
        /// skipped. An id that no port line created gets an empty chassis. The only successful exit
        /// is the return inside the loop; every break falls through to the format exception.
        /// </summary>
        void parseChassisConfigLine( string i_line )
        {
            // The list is everything after the first tab. A missing tab, or a tab at index 0, is a
            // format error.
            int nTab = i_line.IndexOf('\t');
            if ( nTab > 0 )
            {
                string ipList = i_line.Substring( nTab+1 );
                // The list must be wrapped in braces. The outer pair is removed before the
                // elements are scanned.
                if ( ipList.StartsWith("{") && ipList.EndsWith("}") )
                {
                    // Remove the curly braces.
                    ipList = ipList.Remove( 0, 1 );
                    ipList = ipList.Remove( ipList.Length - 1, 1 );

                    // Id for the current element. It rises by one per element, whatever ids the
                    // port lines used, so addresses land on min, min+1, min+2 and so on.
                    int nFirstChassisId = getFirstChassisId();
                    int space = -1;
                    do
                    {
                        // An element with no space after its address, and also an empty list "{}",
                        // ends with the break below and so with a format exception.
                        space = ipList.IndexOf(' ');
                        if ( space >= 0 )
                        {
                            // An id never created by a port line gets an empty chassis, so the
                            // address is kept.
                            if ( this[nFirstChassisId] == null )
                            {
                                this[nFirstChassisId] = new Chassis();
                            }
                            // The address is the text before the first space. It replaces any
                            // address this id already had.
                            this[nFirstChassisId].ipAddress = ipList.Substring( 0, space );

                            // Cut the ipList string at the end of the current list element
							int balance = 0;
                            int nCurChar = space;

                            if ( nCurChar+1 < ipList.Length )
                            {
                                // If the character after the space is not '{', the balance is
                                // still 0 after one step, so the element is taken to end on that
                                // single character.
                                do
                                {
                                    nCurChar++;
                                    if ( nCurChar >= ipList.Length )
                                    {
                                        break;
                                    }
                                    switch ( ipList[nCurChar] )
                                    {
                                        case '{':
                                            balance++;
                                            break;
                                        case '}':
                                            balance--;
                                            break;
                                    }
                                }
                                while ( balance != 0 && nCurChar < ipList.Length );

                                // If the text ran out with braces still open, the balance is not
                                // 0, so control reaches the break and the format exception.
                                if ( balance == 0 )
                                {
                                    // assert: ipList[nCurChar] == '}'

                                    if ( nCurChar+1 < ipList.Length )
                                    {
                                        // Elements must be separated by exactly one space after
                                        // the closing brace. Any other character there is a format
                                        // error.
                                        if ( ipList[nCurChar+1] != ' ' )
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            nCurChar++;

                                            if ( nCurChar+1 < ipList.Length )
                                            {
                                                // Moves on to the next element with the next id. In
                                                // a do-while, continue re-tests ipList.Length > 0,
                                                // which holds here. In the example, "{b}" ends on
                                                // the last character, so the method returns with ids
                                                // min and min+1 addressed.
                                                ipList = ipList.Substring( nCurChar+1 );

                                                nFirstChassisId++;

                                                continue;
                                            }
                                        }
                                    }

                                    // ipList is empty or ends with '}'
                                    return;
                                }
                            }
                        }

                        break;
                    }
                    while( ipList.Length > 0 );
                }
            }

            throw new ServerException( "Chassis configuration line not in the expected format: chassistree.selecteditems    {<ip_chassis_id_1> {...} <ip_chassis_id_2> {...} ...}.\nLine: '{0}'", i_line );
        }



        /// <summary>
        /// Copies the chassis objects into a new Chassis array and sorts it with ChassisComparer,
        /// that is by address text. Sorting the array leaves the hash table as it was.
        /// </summary>
        public Array GetSortedChassis()
        {
            Array chassis = Array.CreateInstance(typeof(Chassis), m_chassis.Count);
            m_chassis.Values.CopyTo(chassis, 0);
            Array.Sort( chassis, new ChassisComparer() );
            return chassis;
        }

        void apply()
        {
            Array chassis = GetSortedChassis();
            // Each chassis is inserted at index 0 of the chain, so the new entries end up in
            // reverse sort order. Sorted A, B, C yields C, B, A, placed ahead of anything already
            // in the chain.
            foreach( Chassis curChassis in chassis )
            {
                applyChassisConfig( curChassis, m_testServer.chassisConfig );
            }
        }

        void applyChassisConfig( Chassis i_chassis, ChassisConfig i_chassisConfig )
        {
            // One chain entry per parsed chassis: its address becomes dns, it is marked not
            // physical, and its cable length is 0.
            valdelin.tscs.Chassis newChassis = new valdelin.tscs.Chassis();
            i_chassisConfig.chassisChain.Insert( 0,newChassis );
            newChassis.dns = i_chassis.ipAddress;
            newChassis.physicalChain = false;
            newChassis.cableLength = 0.0;

            // Cards by id, then ports by id, so port groups are appended to the model in chassis,
            // card and port order.
            Array cards = i_chassis.GetSortedCards();
            foreach ( Card curCard in cards )
            {
                Array ports = curCard.GetSortedPorts();
                foreach ( Port curPort in ports )
                {
                    applyPortConfig( curPort, newChassis );
                }
            }
        }

        void applyPortConfig( Port i_port, valdelin.tscs.Chassis i_chassis )
        {
            // applyPortInterfaces must run first: it creates the PortGroup, registers it with the
            // model and returns it through out. The later steps only add plugins to it. The filter
            // step runs before the routes, TCP and DNS steps.
            PortGroup portGroup;
            applyPortInterfaces( i_port, out portGroup );
            applyPortFilter( i_port, portGroup );
            applyPortRoutes( i_port, portGroup );
            applyPortTcp( i_port, portGroup );
            applyPortDns( i_port, portGroup );
        }

        void applyPortInterfaces( Port i_port, out PortGroup i_portGroup )
        {
            // The cast holds because the Port constructor stores a CategoryInterfaces under "if",
            // unless the Port indexer setter has replaced it.
            CategoryInterfaces intfs = (CategoryInterfaces)i_port[Port.kCategoryInterface];

            int nNumInterfaces = intfs.varList.Count;
            bool bEthernetMode = true;
            bool bWarnedIpV6 = false;
            if ( nNumInterfaces > 0 )
            {
                Interface firstInterface = (Interface)intfs[0];
                // The stack type is chosen once per port from the first interface. An empty value
                // or "atmEncapsulationNone" means Ethernet; any other value makes every interface
                // of the port ATM. A port with no interfaces gets Ethernet.
                bEthernetMode = ( firstInterface[Interface.kAtmEncapsulation].val == "atmEncapsulationNone" || firstInterface[Interface.kAtmEncapsulation].val == "" );
            }

            // The group takes Port.name ("ip:card.port") as its name and holds one member in
            // "ip;card;port" form. It is added to the model before its stack is filled.
            i_portGroup = new PortGroup();
            m_testServer.portGroupList.Add( i_portGroup );
            i_portGroup.name = i_port.name;
            i_portGroup.portList.Add( i_port.CreatePortGroupName() );

            HardwarePlugin stack = null;
            MacRange defaultMacRange = null;
            VlanIdRange null_VlanIdRange = null;
            VlanIdRange default_VlanIdRange = null;
            AtmRange defaultAtmRange = null;
            PvcRange defaultPvcRange = null;

            IpV4V6Plugin layer3 = null;

            if ( bEthernetMode )
            {
                stack = new EthernetPlugin();
                i_portGroup.stack = stack;
            }
            else
            {
                stack = new ATMPlugin();
                i_portGroup.stack = stack;
            }

            // The IP layer exists only when there is at least one interface. The loop below relies
            // on layer3 being set, which holds because the loop body runs only when nNumInterfaces
            // > 0.
            if ( nNumInterfaces > 0 )
            {
                layer3 = new IpV4V6Plugin();
                stack.childrenList.Add( layer3 );
            }

            for(int intfNo=0; intfNo<nNumInterfaces; ++intfNo)
            {
                Interface curInterface = (Interface)intfs[intfNo];

                if ( stack is EthernetPlugin )
                {
                    EthernetPlugin stackEth = (stack as EthernetPlugin);

                    // Each Ethernet interface gets its own MAC range, named from its objectId. A
                    // MAC the schema rejects is replaced by the schema default, with a warning,
                    // through setValidatedString.
                    defaultMacRange = new MacRange();
                    defaultMacRange.name = string.Format( "mac-{0}", defaultMacRange.objectId.ToString() );
                    setValidatedString( i_port, defaultMacRange, "mac", curInterface[Interface.kMacAddress].val );
                    defaultMacRange.incrementBy = "00:00:00:00:00:01";
                    stackEth.macRangeList.Add( defaultMacRange );

                    // VLANs:
                    bool bCurInterfaceVlansEnabled = curInterface[Interface.kEnableVlan].intVal > 0;
                    // enableVlan > 0 gives the interface its own VLAN range. Its id and priority
                    // are clamped to the schema limits.
                    if ( bCurInterfaceVlansEnabled )
                    {
                        default_VlanIdRange = new VlanIdRange();
                        default_VlanIdRange.name = string.Format( "vlan-{0}", default_VlanIdRange.objectId.ToString() );
                        default_VlanIdRange.enable = bCurInterfaceVlansEnabled;
                        default_VlanIdRange.firstId = setValidatedInt( i_port, default_VlanIdRange, "firstId", curInterface[Interface.kVlanId].intVal );
                        default_VlanIdRange.priority = setValidatedInt( i_port, default_VlanIdRange, "priority", curInterface[Interface.kVlanPriority].intVal );
                        stackEth.vlanRangeList.Add( default_VlanIdRange );
                    }
                    else
                    {
                        // Interfaces without VLANs share one "vlan-disabled" range per port. It is
                        // created and added to the list the first time it is needed and reused
                        // after that.
                        if ( null_VlanIdRange == null )
                        {
                            null_VlanIdRange = new VlanIdRange();
                            null_VlanIdRange.name = "vlan-disabled";
                            stackEth.vlanRangeList.Add( null_VlanIdRange );
                        }
                        default_VlanIdRange = null_VlanIdRange;
                    }
                }
                else
                {   // ATM:
                    ATMPlugin stackATM = (stack as ATMPlugin);

                    // On the ATM path each interface gets an ATM range, whose encapsulation goes
                    // through translateAtmEncapsulation, and a PVC range describing one VPI/VCI
                    // pair: unique count 1, increment 0. All PVC values are clamped by
                    // setValidatedInt.
                    defaultAtmRange = new AtmRange();
                    defaultAtmRange.name = string.Format( "atm-{0}", defaultAtmRange.objectId.ToString() );
                    setValidatedString( i_port, defaultAtmRange, "mac", curInterface[Interface.kMacAddress].val );
                    defaultAtmRange.incrementBy = "00:00:00:00:00:01";
                    defaultAtmRange.encapsulation = translateAtmEncapsulation( curInterface[Interface.kAtmEncapsulation].val, i_port );
                    stackATM.atmRangeList.Add( defaultAtmRange );

                    defaultPvcRange = new PvcRange();
                    defaultPvcRange.name = string.Format( "pvc-{0}", defaultPvcRange.objectId.ToString() );
                    defaultPvcRange.vpiFirstId = setValidatedInt( i_port, defaultPvcRange, "vpiFirstId", curInterface[Interface.kAtmVpi].intVal );
                    defaultPvcRange.vciFirstId = setValidatedInt( i_port, defaultPvcRange, "vciFirstId", curInterface[Interface.kAtmVci].intVal );
                    defaultPvcRange.vpiUniqueCount = setValidatedInt( i_port, defaultPvcRange, "vpiUniqueCount", 1 );
                    defaultPvcRange.vciUniqueCount = setValidatedInt( i_port, defaultPvcRange, "vciUniqueCount", 1 );
                    defaultPvcRange.vpiIncrement = setValidatedInt( i_port, defaultPvcRange, "vpiIncrement", 0 );
                    defaultPvcRange.vciIncrement = setValidatedInt( i_port, defaultPvcRange, "vciIncrement", 0 );

                    stackATM.pvcRangeList.Add( defaultPvcRange );
                }

                // The IP interface:
                IpV4V6Range newIpRange = new IpV4V6Range();
                // One IPv4 address per interface: count 1 and increment 0.0.0.0. The prefix is
                // derived from the dotted mask by WidthFromAddressMask, and the range is tied to
                // this interface's MAC/VLAN or ATM/PVC ranges.
                newIpRange.name = string.Format( "ip-{0}", newIpRange.objectId.ToString() );
                layer3.rangeList.Add( newIpRange );
                newIpRange.ipAddress = curInterface[Interface.kIpAddress].val;
                newIpRange.prefix = valdelin.ct.Address.IpV4.WidthFromAddressMask( curInterface[Interface.kMask].val );
                newIpRange.count = 1;
                newIpRange.enabled = true;
                newIpRange.gatewayAddress = curInterface[Interface.kGateway].val;
                newIpRange.incrementBy = "0.0.0.0";
                newIpRange.ipType = "IPv4";
                if ( stack is EthernetPlugin )
                {
                    newIpRange.macRange = defaultMacRange;
                    newIpRange.vlanRange = default_VlanIdRange;
                }
                else
                {   // ATM:
                    newIpRange.atmRange = defaultAtmRange;
                    newIpRange.pvcRange = defaultPvcRange;
                }

                // Make an IP range for IPv6 if required:
                if ( curInterface[Interface.kIpV6Address].val != "")
                {
                    // A non-empty IPv6 address adds a second range that shares the same
                    // lower-layer ranges. Its prefix is taken straight from the integer ipv6Mask,
                    // and its gateway and increment are all zero.
                    IpV4V6Range newIpV6Range = new IpV4V6Range();
                    newIpV6Range.name = string.Format( "ip-{0}", newIpV6Range.objectId.ToString() );
                    layer3.rangeList.Add( newIpV6Range );
                    newIpV6Range.ipAddress = curInterface[Interface.kIpV6Address].val;
                    newIpV6Range.prefix = curInterface[Interface.kIpV6Mask].intVal;
                    newIpV6Range.count = 1;
                    newIpV6Range.enabled = true;
                    newIpV6Range.gatewayAddress = "0.0.0.0";
                    newIpV6Range.incrementBy = "0:0:0:0:0:0:0:0";
                    newIpV6Range.ipType = "IPv6";
                    if ( stack is EthernetPlugin )
                    {
                        newIpV6Range.macRange = defaultMacRange;
                        newIpV6Range.vlanRange = default_VlanIdRange;
                    }
                    else
                    {   // ATM:
                        newIpV6Range.atmRange = defaultAtmRange;
                        newIpV6Range.pvcRange = defaultPvcRange;
                    }

                    // The flag is local to this call, so a port gets at most one IPv6 warning
                    // however many interfaces carry IPv6 addresses.
                    if ( ! bWarnedIpV6 )
                    {
                        addWarning( i_port, "New interfaces generated for IPv6 addresses" );
                        bWarnedIpV6 = true;
                    }
                }

                // Remove VLAN ranges with 0 or 1 reference:
                if ( stack is EthernetPlugin )
                {
                    EthernetPlugin stackEth = (stack as EthernetPlugin);
                    // Indexes are collected first and removed from highest to lowest, so each
                    // RemoveAt leaves the lower indexes valid. Matches at 0 and 2 are removed as
                    // 2, then 0. This pass runs after every interface, not once per port.
                    ArrayList refCountEqualZeroList = new ArrayList();
                    for ( int vlanRange = 0; vlanRange < stackEth.vlanRangeList.Count; ++vlanRange )
                    {
                        VlanIdRange vlanIdRange = stackEth.vlanRangeList[vlanRange];
                        if ( vlanIdRange.RefCount <= 1 )
                        {
                            refCountEqualZeroList.Add( vlanRange );
                        }
                    }
                    for ( int i = refCountEqualZeroList.Count - 1; i>=0; --i )
                    {
                        stackEth.vlanRangeList.RemoveAt( (int)refCountEqualZeroList[i] );
                    }
                }
            }
        }

        void applyPortRoutes( Port i_port, PortGroup i_portGroup )
        {
            CategoryRoutes routes = (CategoryRoutes)i_port[Port.kCategoryRoute];
            // A port without route entries gets no RoutesPlugin.
            int nNumRoutes = routes.varList.Count;
            if (nNumRoutes <= 0)
            {
                return;
            }

            // Count enabled routes
            int nNumEnabledRoutes = 0;
            // The first pass only counts enabled routes, so that no empty RoutesPlugin is added
            // when every route is disabled.
            for(int routeNo=0; routeNo<nNumRoutes; ++routeNo)
            {
                Route curIts = (Route) routes[routeNo];
                if ( curIts["enable"].intVal > 0 )
                {
                    ++nNumEnabledRoutes;
                }
            }
            if ( nNumEnabledRoutes <= 0 )
            {
                return;
            }

            RoutesPlugin routesPlugin = new RoutesPlugin();
            i_portGroup.globalPluginList.Add( routesPlugin );

            // The second pass copies only enabled routes, in list order, with their address,
            // gateway, mask and target type as text.
            for(int routeNo=0; routeNo<nNumRoutes; ++routeNo)
            {
                Route curIts = (Route) routes[routeNo];
                if ( curIts["enable"].intVal > 0 )
                {
                    valdelin.tscs.Route tscsRoute = new valdelin.tscs.Route();

                    routesPlugin.routes.Add( tscsRoute );
                    tscsRoute.destinationIp = curIts["ipAddress"].val;
                    tscsRoute.gateway = curIts["gateway"].val;
                    tscsRoute.mask = curIts["mask"].val;
                    tscsRoute.targetType = curIts["target"].val;
                }
            }
        }

        void applyPortFilter( Port i_port, PortGroup i_portGroup )
        {
            // Every port ends up with exactly one FilterPlugin on its group, whether or not the
            // ITS file set any filter variable.
            CategoryFilter portFilter = (CategoryFilter) i_port[Port.kCategoryFilter];
            FilterPlugin filterPlugin = null;

            // See if default filter is present
            for( int globalPlugin = 0; globalPlugin < i_portGroup.globalPluginList.Count; ++globalPlugin )
            {
                // Reuses the first FilterPlugin already in the group's list. A new one is added
                // only when none is found.
                GlobalPlugin curGlobalPlugin = (GlobalPlugin)i_portGroup.globalPluginList[globalPlugin];
                if ( curGlobalPlugin is FilterPlugin )
                {
                    filterPlugin = (FilterPlugin)curGlobalPlugin;
                    break;
                }
            }

            // if the default filter isn't present then create it.
            if ( filterPlugin == null )
            {
                filterPlugin = new FilterPlugin();
                i_portGroup.globalPluginList.Add( filterPlugin );
            }

            // Each flag is true when its integer value is greater than 0.
            filterPlugin.all = portFilter["enable-all"].intVal > 0;
            filterPlugin.isis = portFilter["enable-isis"].intVal > 0;
            filterPlugin.pppoecontrol = portFilter["enable-pppoe-control"].intVal > 0;
            filterPlugin.pppoenetwork = portFilter["enable-pppoe-network"].intVal > 0;
            // reset > 0 selects the "reset" initial action; 0 or a negative value selects "merge".
            if ( portFilter["reset"].intVal > 0 )
            {
                filterPlugin.initialAction = "reset";
            }
            else
            {
                filterPlugin.initialAction = "merge";
            }

            // Comma lists become "; " lists, for example "6,17" turns into "6; 17".
            filterPlugin.ip = portFilter["enable-ip-protocols"].val.Replace( ",", "; " );
            filterPlugin.mac = portFilter["enable-mac-types"].val.Replace( ",", "; " );

            // If not enableAll mode and if some ip protocols were selected then make sure that the corresponding mac filters will be placed as well.
            if ( !filterPlugin.all && filterPlugin.ip != "" )
            {
                // When not in all mode and IP protocols are set, IP, ARP and IPv4 are each
                // appended unless the name or its ethertype text already occurs somewhere in mac.
                // Example: mac "" and ip "6" give "IP", then "IP; ARP", then "IP; ARP; IPv4",
                // because "IPv4" and "0x0800" are not substrings of "IP; ARP".
                string stringInsertedMacFilters = "";
                string mac;
                string val;

                mac = "IP";
                val = "0x0800";
                if ( filterPlugin.mac.IndexOf( mac ) < 0 && filterPlugin.mac.IndexOf( val ) < 0 )
                {
                    if ( filterPlugin.mac != "" )
                    {
                        filterPlugin.mac += "; ";
                    }
                    filterPlugin.mac += mac;

                    if ( stringInsertedMacFilters != "" )
                    {
                        stringInsertedMacFilters += ", ";
                    }
                    stringInsertedMacFilters += mac;
                }

                mac = "ARP";
                val = "0x0806";
                if ( filterPlugin.mac.IndexOf( mac ) < 0 && filterPlugin.mac.IndexOf( val ) < 0 )
                {
                    if ( filterPlugin.mac != "" )
                    {
                        filterPlugin.mac += "; ";
                    }
                    filterPlugin.mac += mac;

                    if ( stringInsertedMacFilters != "" )
                    {
                        stringInsertedMacFilters += ", ";
                    }
                    stringInsertedMacFilters += mac;
                }

                mac = "IPv4";
                val = "0x0800";
                if ( filterPlugin.mac.IndexOf( mac ) < 0 && filterPlugin.mac.IndexOf( val ) < 0 )
                {
                    if ( filterPlugin.mac != "" )
                    {
                        filterPlugin.mac += "; ";
                    }
                    filterPlugin.mac += mac;

                    if ( stringInsertedMacFilters != "" )
                    {
                        stringInsertedMacFilters += ", ";
                    }
                    stringInsertedMacFilters += mac;
                }

                // One warning per port lists every name that was appended, for example "IP, ARP,
                // IPv4".
                if ( stringInsertedMacFilters != "" )
                {
                    addWarning( i_port, string.Format( "Added the following MAC filters: {0}", stringInsertedMacFilters ) );
                }
            }

            // The ICMP, TCP and UDP lists are converted the same way, after the MAC step.
            filterPlugin.icmp = portFilter["enable-icmp-types"].val.Replace( ",", "; " );
            filterPlugin.tcp = portFilter["enable-tcp-ports"].val.Replace( ",", "; " );
            filterPlugin.udp = portFilter["enable-udp-ports"].val.Replace( ",", "; " );
        }

        void applyPortTcp( Port i_port, PortGroup i_portGroup )
        {
            CategoryNetworkSettings networkSetting = (CategoryNetworkSettings)i_port[Port.kCategoryNetworkSetting];

            // A TCPPlugin is always added to the group, even when every setting still has its
            // default.
            TCPPlugin tcp = new TCPPlugin();
            i_portGroup.globalPluginList.Add( tcp );

            // Maps each ITS "enable-tcp-..." name to the plugin property of that name. Every
            // numeric value is clamped to its schema range, with a warning when it changes.
            tcp.tcp_retries1 = setValidatedInt( i_port, tcp, "tcp_retries1", networkSetting["enable-tcp-retransmit-retries"].intVal );
            tcp.tcp_synack_retries = setValidatedInt( i_port, tcp, "tcp_synack_retries", networkSetting["enable-tcp-synack-retries"].intVal );
            tcp.tcp_keepalive_probes = setValidatedInt( i_port, tcp, "tcp_keepalive_probes", networkSetting["enable-tcp-keepalive-probes"].intVal );
            tcp.tcp_keepalive_intvl = setValidatedInt( i_port, tcp, "tcp_keepalive_intvl", networkSetting["enable-tcp-keepalive-interval"].intVal );
            tcp.tcp_keepalive_time = setValidatedInt( i_port, tcp, "tcp_keepalive_time", networkSetting["enable-tcp-keepalive-time"].intVal );
            tcp.tcp_wmem_max = setValidatedInt( i_port, tcp, "tcp_wmem_max", networkSetting["enable-tcp-transmit-buffersize-max"].intVal );
            tcp.tcp_wmem_default = setValidatedInt( i_port, tcp, "tcp_wmem_default", networkSetting["enable-tcp-transmit-buffersize-def"].intVal );
            tcp.tcp_wmem_min = setValidatedInt( i_port, tcp, "tcp_wmem_min", networkSetting["enable-tcp-transmit-buffersize-min"].intVal );
            tcp.tcp_rmem_max = setValidatedInt( i_port, tcp, "tcp_rmem_max", networkSetting["enable-tcp-receive-buffersize-max"].intVal );
            tcp.tcp_rmem_default = setValidatedInt( i_port, tcp, "tcp_rmem_default", networkSetting["enable-tcp-receive-buffersize-def"].intVal );
            tcp.tcp_rmem_min = setValidatedInt( i_port, tcp, "tcp_rmem_min", networkSetting["enable-tcp-receive-buffersize-min"].intVal );
            tcp.tcp_syn_retries = setValidatedInt( i_port, tcp, "tcp_syn_retries", networkSetting["enable-tcp-syn-retries"].intVal );
            // The ECN and timestamp switches are plain booleans, true when the value is greater
            // than 0, and are not validated.
            tcp.tcp_ecn = networkSetting["enable-tcp-ecn"].intVal > 0;
            tcp.tcp_timestamps = networkSetting["enable-tcp-timestamp"].intVal > 0;
            tcp.tcp_retries2 = setValidatedInt( i_port, tcp, "tcp_retries2", networkSetting["enable-tcp-retransmit-retries2"].intVal );
            tcp.tcp_fin_timeout = setValidatedInt( i_port, tcp, "tcp_fin_timeout", networkSetting["enable-tcp-fin-timeout"].intVal );
        }

        void applyPortDns( Port i_port, PortGroup i_portGroup )
        {
            CategoryDns dns = (CategoryDns)i_port[Port.kCategoryDns];
            CategoryHosts hosts = (CategoryHosts)i_port[Port.kCategoryHosts];

            int nNumHosts = hosts.varList.Count;

            int nNumNameservers = 0;
            // An unset string list reads as null here and counts as zero entries.
            if ( dns["nameservers"].stringListVal != null )
            {
                nNumNameservers = dns["nameservers"].stringListVal.Length;
            }

            int nNumSearch = 0;
            if ( dns["searchlist"].stringListVal != null )
            {
                nNumSearch = dns["searchlist"].stringListVal.Length;
            }

            // With no domain, nameservers, search entries or hosts, no DnsPlugin is added to the
            // group.
            if ( dns["domain"].val == "" && nNumNameservers <= 0 && nNumSearch <= 0 && nNumHosts <= 0 )
            {
                return;
            }

            DnsPlugin dnsPlugin = new DnsPlugin();
            i_portGroup.globalPluginList.Add( dnsPlugin );

            dnsPlugin.domain = dns["domain"].val;

            // One DnsNameServer per list entry, in order. The search list is handled the same way
            // below.
            string[] stringList = dns["nameservers"].stringListVal;
            if ( stringList != null )
            {
                for ( int i=0; i<stringList.Length; ++i )
                {
                    DnsNameServer nameserver = new DnsNameServer();
                    dnsPlugin.nameServerList.Add( nameserver );
                    nameserver.nameServer = stringList[i];
                }
            }

            stringList = dns["searchlist"].stringListVal;
            if ( stringList != null )
            {
                for ( int i=0; i<stringList.Length; ++i )
                {
                    DnsSearch search = new DnsSearch();
                    dnsPlugin.searchList.Add( search );
                    search.search = stringList[i];
                }
            }

            // Each host keeps its name, address and first two aliases. Aliases 3 and 4 produce one
            // warning per host that sets either of them.
            for ( int i=0; i<nNumHosts; ++i )
            {
                Host curHost = (Host)hosts[i];

                DnsHost dnsHost = new DnsHost();
                dnsPlugin.hostList.Add( dnsHost );

                dnsHost.hostName = curHost["name"].val;
                dnsHost.hostIP = curHost["ipAddress"].val;
                dnsHost.alias1 = curHost["alias1"].val;
                dnsHost.alias2 = curHost["alias2"].val;

                if ( curHost["alias3"].val != "" || curHost["alias4"].val != "" )
                {
                    addWarning( i_port, String.Format( "Host '{0}': Aliases 3 and 4 ignored.", dnsHost.hostName ) );
                }
            }
        }

        void addWarning( Port i_port, string i_warning )
        {
            addWarning( string.Format( "{0}: {1}", i_port.CreatePortGroupName(), i_warning ) );
        }

        void addWarning( string i_warning )
        {
            m_warnings.Add( i_warning );
        }

        /// <summary>
        /// Returns the value to store instead of setting it. A valid value passes through
        /// unchanged. A failure below the schema Min gives Min, and any other failure gives Max,
        /// each with a warning. With Min 1 and Max 255, 0 becomes 1 and 300 becomes 255. The
        /// property's schema must be a SchemaInt, as the result is cast to one.
        /// </summary>
        int setValidatedInt( Port i_port, ServerObjectBase i_parentNode, string i_propName, int i_val )
        {
            scs.SchemaInt schema = (valdelin.scs.SchemaInt)i_parentNode.schema.FindProperty( i_propName );
            try
            {
                schema.Validate(i_val);
            }
            catch ( valdelin.scs.Schema.ValidationException x )
            {
                if ( i_val < schema.Min )
                {
                    i_val = (int)schema.Min;
                    addWarning( i_port, string.Format( "{0}. Set to min acceptable value: {1}", x.Message, i_val ) );
                }
                else
                {
                    i_val = (int)schema.Max;
                    addWarning( i_port, string.Format( "{0}. Set to max acceptable value: {1}", x.Message, i_val ) );
                }
            }

            return i_val;
        }

        /// <summary>
        /// Unlike setValidatedInt, this sets the property itself. A value the schema rejects is
        /// replaced by the schema's default string, and a warning records the change.
        /// </summary>
        void setValidatedString( Port i_port, ServerObjectBase i_parentNode, string i_propName, string i_val )
        {
            try
            {
                i_parentNode.SetString( i_propName, i_val );
            }
            catch ( valdelin.scs.Schema.ValidationException x )
            {
                scs.SchemaString schema = (valdelin.scs.SchemaString)i_parentNode.schema.FindProperty( i_propName );
                addWarning( i_port, string.Format( "{0}. Set to default value: {1}", x.Message, schema.Default ) );
                i_parentNode.SetString( i_propName, schema.Default );
            }
        }

        /// <summary>
        /// Each of the six recognised encapsulation names returns its own code string. The five
        /// named unsupported modes break out of the switch, and like any unrecognised text they get
        /// a warning and code "1".
        /// </summary>
        string translateAtmEncapsulation( string i_encapsulation, Port i_port )
        {
            switch ( i_encapsulation )
            {
                case "atmEncapsulationVccMuxIPV4Routed": return "1";
                case "atmEncapsulationVccMuxBridgedEthernetFCS": return "2";
                case "atmEncapsulationVccMuxBridgedEthernetNoFCS": return "3";
                case "atmEncapsulationVccMuxIPV6Routed": return "4";
                case "atmEncapsulationLLCBridgedEthernetFCS": return "6";
                case "atmEncapsulationLLCBridgedEthernetNoFCS": return "7";
                case "VCC Mux MPLS Routed":
                case "LLC Routed CLIP":
                case "LLC PPPoA":
                case "VCC Mux PPPoA":
                case "LLC NLPID Routed":
                    // unsupported feature.
                    break;
            }

            addWarning( i_port, string.Format( "Unknown ATM encapsulation: '{0}'. Translated to 'VC Mux IPv4 Routed'", i_encapsulation ) );
            return "1";
        }

        /// <summary>
        /// Resets the chassis table and the model's port group list. It runs at the start of every
        /// load and again when a load fails.
        /// </summary>
        void clean()
        {
            m_chassis.Clear();
            m_testServer.portGroupList.Clear();
        }

        /// <summary>
        /// Returns null if the chassis ID does not exist.
        /// </summary>
        Chassis this[int i_chassisId]
        {
            get
            {
                // A missing key reads as null from the Hashtable, so callers get null for an
                // unknown id. The setter adds a new entry or replaces an existing one.
                object retVal = m_chassis[i_chassisId];
                if ( retVal != null && retVal is Chassis )
                {
                    return (Chassis)retVal;
                }

                return null;
            }
            set
            {
                m_chassis[i_chassisId] = value;
            }
        }

        public string[] warnings
        {
            // Returns null, not an empty array, when there are no warnings, so callers must check
            // for null. Otherwise it returns a new array copied from the list.
            get
            {
                string[] result = null;
                if ( m_warnings.Count > 0 )
                {
                    result = new string[m_warnings.Count];
                    m_warnings.CopyTo( result );
                }

                return result;
            }
        }
    }

    /// <summary>
    /// IP comparer used to sort chassis in a specific order.
    /// </summary>
    public class ChassisComparer : IComparer
    {
        /// <summary>
        /// Implements the IComparer interface. Compares x to y.
        /// </summary>
        /// <param name="x">Chassis, the first element in the comparison.</param>
        /// <param name="y">Chassis, the second element in the comparison.</param>
        /// <returns>Result of comparison.</returns>
        int IComparer.Compare( Object x, Object y )
        {
            Chassis chassisX = (Chassis)x;
            Chassis chassisY = (Chassis)y;

            return (new CaseInsensitiveComparer()).Compare( chassisX.ipAddress, chassisY.ipAddress );
        }
    }


    /// <summary>
    /// A parsed chassis: a table of cards keyed by card number, plus the address that the chassis
    /// line supplies. The address stays null until a chassis line sets it.
    /// </summary>
    public class Chassis
    {
        public Chassis()
        {
            m_cards = new Hashtable();
        }

        /// <summary>
        /// Returns null if the card # does not exist.
        /// </summary>
        public Card this[int i_cardNumber]
        {
            // A missing card number gives null, which lets parsePortConfigLine create the card on
            // first use.
            get
            {
                object retVal = m_cards[i_cardNumber];
                if ( retVal != null && retVal is Card )
                {
                    return (Card)retVal;
                }

                return null;
            }
            set
            {
                m_cards[i_cardNumber] = value;
            }
        }

        /// <summary>
        /// Returns the live table, not a copy.
        /// </summary>
        public Hashtable cards
        {
            get
            {
                return m_cards;
            }
        }

        public string ipAddress
        {
            get
            {
                return m_ip;
            }
            set
            {
                m_ip = value;
            }
        }

        /// <summary>
        /// Returns the cards as a new array in card id order, as applyChassisConfig needs it.
        /// </summary>
        public Array GetSortedCards()
        {
            Array cards = Array.CreateInstance(typeof(Card), m_cards.Count);
            m_cards.Values.CopyTo(cards, 0);
            Array.Sort( cards, new CardComparer() );
            return cards;
        }
        
        Hashtable m_cards;
        string m_ip;
    }

    /// <summary>
    /// Card id comparer used to sort cards in a specific order.
    /// </summary>
    public class CardComparer : IComparer
    {
        /// <summary>
        /// Implements the IComparer interface. Compares x to y.
        /// </summary>
        /// <param name="x">Card, the first element in the comparison.</param>
        /// <param name="y">Card, the second element in the comparison.</param>
        /// <returns>Result of comparison.</returns>
        int IComparer.Compare( Object x, Object y )
        {
            // Ids are ints. For arguments that are not strings, CaseInsensitiveComparer falls back
            // to the default comparison, so the order here is numeric.
            Card cardX = (Card)x;
            Card cardY = (Card)y;

            return (new CaseInsensitiveComparer()).Compare( cardX.id, cardY.id );
        }
    }


    /// <summary>
    /// A card knows its parent chassis and its number and holds its ports in a table keyed by port
    /// number.
    /// </summary>
    public class Card
    {
        public Card( Chassis i_parent, int i_id )
        {
            m_parentChassis = i_parent;
            m_id = i_id;
            m_ports = new Hashtable();
        }

        /// <summary>
        /// Returns null if the port # does not exist.
        /// </summary>
        public Port this[int i_portNumber]
        {
            get
            {
                // A missing port number gives null, which lets parsePortConfigLine create the port
                // on first use.
                object retVal = m_ports[i_portNumber];
                if ( retVal != null && retVal is Port )
                {
                    return (Port)retVal;
                }

                return null;
            }
            set
            {
                m_ports[i_portNumber] = value;
            }
        }

        public Hashtable ports
        {
            get
            {
                return m_ports;
            }
        }

        public string name
        {
            get
            {
                return string.Format( "{0}:{1}", m_parentChassis.ipAddress, m_id );
            }
        }

        public Chassis parentChassis
        {
            get
            {
                return m_parentChassis;
            }
        }

        public int id
        {
            get
            {
                return m_id;
            }
        }

        public Array GetSortedPorts()
        {
            // Ports are copied out and sorted by id, so applyChassisConfig builds port groups in
            // port-number order within each card.
            Array ports = Array.CreateInstance(typeof(Port), m_ports.Count);
            m_ports.Values.CopyTo(ports, 0);
            Array.Sort( ports, new PortComparer() );
            return ports;
        }

        Hashtable m_ports;
        Chassis m_parentChassis;
        int m_id;
    }

    /// <summary>
    /// Port id comparer used to sort ports in a specific order.
    /// </summary>
    public class PortComparer : IComparer
    {
        /// <summary>
        /// Implements the IComparer interface. Compares x to y.
        /// </summary>
        /// <param name="x">Port, the first element in the comparison.</param>
        /// <param name="y">Port, the second element in the comparison.</param>
        /// <returns>Result of comparison.</returns>
        int IComparer.Compare( Object x, Object y )
        {
            // Port ids are ints, so this is a numeric comparison, like the one for cards.
            Port portX = (Port)x;
            Port portY = (Port)y;

            return (new CaseInsensitiveComparer()).Compare( portX.id, portY.id );
        }
    }
    
    
    /// <summary>
    /// A port owns six variable categories and knows its card. Its names join chassis address, card
    /// id and port id.
    /// </summary>
    public class Port : IVarContainer
    {
        /// <summary>
        /// Keys are matched case-sensitively by the Hashtable. An ITS category must be written
        /// exactly as given here, "DNS" and not "dns", or Port.SetValue ignores it.
        /// </summary>
        public const string kCategoryInterface = "if";
        public const string kCategoryRoute = "route";
        public const string kCategoryFilter = "filter";
        public const string kCategoryNetworkSetting = "networksetting";
        public const string kCategoryDns = "DNS";
        public const string kCategoryHosts = "hosts";

        public Port( Card i_parent, int i_id )
        {
            m_parentCard = i_parent;
            m_id = i_id;
            // All six categories are created up front, so the casts in the apply methods always
            // find an object, even for ports whose lines set nothing in that category.
            m_categories = new Hashtable();
            m_categories[kCategoryInterface] = new CategoryInterfaces();
            m_categories[kCategoryRoute] = new CategoryRoutes();
            m_categories[kCategoryFilter] = new CategoryFilter();
            m_categories[kCategoryNetworkSetting] = new CategoryNetworkSettings();
            m_categories[kCategoryDns] = new CategoryDns();
            m_categories[kCategoryHosts] = new CategoryHosts();
        }

        public void SetValue( string i_varName, string i_varValue )
        {
            // Splits "category,variable" at the first comma. "filter,enable-all" with "1" stores
            // "1" in variable "enable-all" of category "filter". Text with no comma is ignored
            // without a warning.
            int comma = i_varName.IndexOf( ',' );
            if ( comma < 0 )
            {
                // keep silent
                return;
            }

            string catName = i_varName.Substring( 0, comma );
            string varName = i_varName.Substring( comma+1 );

            // An unknown category is ignored without a warning, the same as a missing comma.
            IVarContainer catCont = this[catName];
            if ( catCont == null )
            {
                // keep silent
                return;
            }

            catCont.SetValue( varName, i_varValue );
        }

        public string CreatePortGroupName()
        {
            return string.Format( "{0};{1};{2}", m_parentCard.parentChassis.ipAddress, m_parentCard.id, id );
        }

        /// <summary>
        /// Returns null if the category variable does not exist.
        /// </summary>
        public IVarContainer this[string i_categoryName]
        {
            get
            {
                // A missing category name reads as null. The setter replaces the category object
                // stored under that name.
                object retVal = m_categories[i_categoryName];
                if ( retVal != null && retVal is IVarContainer )
                {
                    return (IVarContainer)retVal;
                }

                return null;
            }
            set
            {
                m_categories[i_categoryName] = value;
            }
        }

        public string name
        {
            get
            {
                return string.Format( "{0}.{1}", m_parentCard.name, m_id );
            }
        }

        public Card parentCard
        {
            get
            {
                return m_parentCard;
            }
        }

        public int id
        {
            get
            {
                return m_id;
            }
        }

        Hashtable m_categories;
        Card m_parentCard;
        int m_id;
    }

    /// <summary>
    /// Holds named variables. Subclass constructors declare them with defaults through addVar, and
    /// SetValue writes ITS values to them as text.
    /// </summary>
    public class VarList : IVarContainer
    {
        public VarList()
        {
            m_vars = new Hashtable();
        }

        public Hashtable vars
        {
            get
            {
                return m_vars;
            }
        }

        public Variable this[string i_varName]
        {
            get
            {
                // Reading an unknown name throws a plain Exception, not a ServerException. Since
                // none of the apply steps catch it, a wrong name read there fails the whole load.
                object obj = m_vars[i_varName];
                if ( obj != null && obj is Variable )
                {
                    return (Variable)obj;
                }
                else
                {
                    throw new Exception( string.Format( "Invalid variable name {0}", i_varName ) );
                }
            }
        }

        protected Variable addVar( string i_varName, Variable.eType i_type, string i_defaultVal )
        {
            Variable var = new Variable( i_type, i_defaultVal );
            // Hashtable.Add throws ArgumentException on a duplicate key, so each name can be
            // declared only once per list.
            m_vars.Add( i_varName, var );
            return var;
        }

        protected Variable addVar( string i_varName, int i_defaultVal )
        {
            Variable var = new Variable( i_defaultVal );
            m_vars.Add( i_varName, var );
            return var;
        }

        public void SetValue( string i_varName, string i_varValue )
        {
            // VSI sometimes sends empty string lists "{}" but we should ignore such values.
            if ( i_varValue == "{}" )
            {
                // The variable keeps the value it already had, usually its default.
                return;
            }

            object obj = m_vars[i_varName];
            if ( obj != null && obj is Variable )
            {
                ((Variable)obj).val = i_varValue;
                return;
            }
            else
            {
                // parsePortConfigLine catches this ServerException and turns it into a warning for
                // the port.
                throw new ServerException( "Invalid variable name {0}", i_varName );
            }
        }

        Hashtable m_vars;
    }

    /// <summary>
    /// Holds the variables of one port interface. The constructor declares twelve, each defaulting
    /// to an empty string or 0, so unset fields read as "" or 0 in applyPortInterfaces. An unset
    /// atmEncapsulation therefore means Ethernet, and an unset enableVlan means the shared disabled
    /// VLAN range.
    /// </summary>
    public class Interface : VarList
    {
        public const string kMacAddress = "macAddress";
        public const string kIpAddress = "ipAddress";
        public const string kGateway = "gateway";
        public const string kMask = "mask";
        public const string kIpV6Address = "ipv6Address";
        public const string kIpV6Mask = "ipv6Mask";
        public const string kEnableVlan = "enableVlan";
        public const string kVlanId = "vlanId";
        public const string kVlanPriority = "vlanPriority";
        public const string kAtmEncapsulation = "atmEncapsulation";
        public const string kAtmVpi = "atmVpi";
        public const string kAtmVci = "atmVci";

        public Interface()
        {
            // The MAC variable uses the MAC-address type. The other text fields use the string
            // type, and the numeric ones use the int overload of addVar.
            addVar( kMacAddress, Variable.eType.kMacAddress, "" );
            addVar( kIpAddress, Variable.eType.kString, "" );
            addVar( kGateway, Variable.eType.kString, "" );
            addVar( kMask, Variable.eType.kString, "" );
            addVar( kIpV6Address, Variable.eType.kString, "" );
            addVar( kIpV6Mask, 0 );
            addVar( kEnableVlan, 0 );
            addVar( kVlanId, 0 );
            addVar( kVlanPriority, 0 );
            addVar( kAtmEncapsulation, Variable.eType.kString, "" );
            addVar( kAtmVpi, 0 );
            addVar( kAtmVci, 0 );
        }
    }
}
