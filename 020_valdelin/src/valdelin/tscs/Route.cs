/*
 * Validates route settings and maps the legacy dotted mask onto the prefix length that actually
 * stores it. Four private handlers each check one incoming value and throw a ValidationException
 * at once. Verifier instead checks the whole route and collects every problem into the supplied
 * exception. It picks IPv4 or IPv6 rules from the protocol property, then adds IPv4-only checks on
 * the numeric destination, mask and gateway.
 */
using System;
using System.Collections;
using valdelin.ct;

namespace valdelin.tscs {
    public class Route : RouteSkeleton {
		/// <summary>
		/// Result of DetectProtocol, used only to tell the two address families apart or to flag a
		/// string that fits neither.
		/// </summary>
		private enum ProtocolType
		{
			kDetUnknown = 0,
			kDetIPv4 = 1,
			kDetIPv6 = 2
		}

        /// <summary>
        /// Has no storage of its own: the getter derives a mask from prefixLength and the setter
        /// converts a mask back into prefixLength, so the two views cannot drift apart.
        /// </summary>
        [System.ObsoleteAttribute("Please use prefixLength instead.",false)]
        [ct.SerializableProperty]
        public override string mask {
            get {
                return valdelin.ct.Address.IpV4.AddressMaskFromWidth((int)prefixLength);
            }
            set {
                string thisMask = value;
                // IsValidAddress returns null for a valid address and an error text otherwise, and
                // that text is appended to the exception message.
                string validMask = valdelin.ct.Address.IpV4.IsValidAddress(thisMask);
                if (validMask != null) {
                    throw new ValidationException("Valdelin.RoutesPlugin.ParameterNotValid", thisMask, "mask", "Invalid mask: " + validMask);
                }
                prefixLength = valdelin.ct.Address.IpV4.WidthFromAddressMask(thisMask);
            }
        }

        /// <summary>
        /// Tries IPv4 before IPv6, so a string that both parsers accept counts as IPv4; a string
        /// that neither accepts is kDetUnknown.
        /// </summary>
        private ProtocolType DetectProtocol(string address)
        {
            if (valdelin.ct.Address.IpV4.IsValidAddress(address) == null)
            {
                return ProtocolType.kDetIPv4;
            }
            else if (valdelin.ct.Address.IpV6.IsValidAddress(address) == null)
            {
                return ProtocolType.kDetIPv6;
            }
            return ProtocolType.kDetUnknown;
        }

		/// <summary>
		/// Accepts only the exact, case-sensitive strings "IPv4" and "IPv6"; any other value, null
		/// included, falls to default and throws.
		/// </summary>
		private void protocolChanged(object i_sender, ValueChangeEvent i_event)
        {
            switch ((string)i_event.NewValue)
            {
                case "IPv4":
                case "IPv6":
                    break;
                default:
                    throw new ValidationException("Valdelin.RoutesPlugin.ParameterNotValid", i_event.NewValue, i_event.PropertyName, "Protocol may take 'IPv4' or 'IPv6' values.");
            }
        }

		private void targetTypeChanged(object i_sender, ValueChangeEvent i_event)
        {
            switch ((string)i_event.NewValue)
            {
                case "net":
                case "host":
                    break;
                default:
                    throw new ValidationException("Valdelin.RoutesPlugin.ParameterNotValid", i_event.NewValue, i_event.PropertyName, "TargetType may take 'host' or 'net' values.");
            }
        }

		/// <summary>
		/// Accepts an address of either family whatever the current protocol is; matching the
		/// address to the protocol is left to Verifier.
		/// </summary>
		private void destinationIpChanged(object i_sender, ValueChangeEvent i_event)
		{
			string strValue =  (string)i_event.NewValue;
			ProtocolType eType = DetectProtocol(strValue);
			if (eType == ProtocolType.kDetUnknown)
			{
				throw new ValidationException("Valdelin.RoutesPlugin.ParameterNotValid", i_event.NewValue, i_event.PropertyName, "Destination IP is not a valid IPv4/IPv6 address.");
			}
		}

		private void gatewayChanged(object i_sender, ValueChangeEvent i_event)
		{
			string strValue =  (string)i_event.NewValue;
			ProtocolType eType = DetectProtocol(strValue);
			if (eType == ProtocolType.kDetUnknown)
			{
				throw new ValidationException("Valdelin.RoutesPlugin.ParameterNotValid", i_event.NewValue, i_event.PropertyName, "Gateway is not a valid IPv4/IPv6 address.");
			}
		}

        protected override void Verifier(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo) {
			string errorMsg = null;

			// Any protocol value other than exactly "IPv4" selects the IPv6 rules.
			ProtocolType eType = (this.protocol == "IPv4") ? ProtocolType.kDetIPv4 : ProtocolType.kDetIPv6;

			errorMsg = (eType == ProtocolType.kDetIPv4) ? ct.Address.IpV4.IsValidAddress(destinationIp) : ct.Address.IpV6.IsValidAddress(destinationIp);
			if (errorMsg != null)
			{
				errorMsg = "Destination IP is not a valid " + protocol + " address. " + errorMsg;
				// Errors are added to i_vInfo rather than thrown, so one pass can report several
				// faulty fields.
				i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", destinationIp, "destinationIp", errorMsg);
			}

			errorMsg = (eType == ProtocolType.kDetIPv4) ? ct.Address.IpV4.IsValidAddress(gateway) : ct.Address.IpV6.IsValidAddress(gateway);
			if (errorMsg != null)
			{
				errorMsg = "Gateway is not a valid " + protocol + " address. " + errorMsg;
				i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", gateway, "gateway", errorMsg);
			}

			// Only network routes get a prefix-length range check, and the upper bound depends on
			// the family. For example, an IPv4 prefix of 33 yields "Maximum value ... is 32.";
			// host routes skip this block.
			if (targetType == "net") 
			{
				// Validate prefix length
				long upperMargin = (eType == ProtocolType.kDetIPv4) ? 32 : 128;
				long prefix = prefixLength;
				errorMsg = null;
				if (prefix < 1)
				{
					errorMsg = "Minimum value for prefixLength is 1.";
				}
				if (prefix > upperMargin)
				{
					errorMsg = "Maximum value for prefixLength using this type of protocol is " + upperMargin + ".";
				}
				if (errorMsg != null)
				{
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", prefixLength, "prefixLength", errorMsg);
				}
			}

			// IPV4 specific validations
			if (eType == ProtocolType.kDetIPv4)
			{
				// These numbers and the mask built from prefixLength are used whatever targetType
				// is.
				BigInteger destIpV4 = valdelin.ct.Address.IpV4.AddressToNumber(destinationIp);
				BigInteger gwIpV4 = valdelin.ct.Address.IpV4.AddressToNumber(gateway);
				BigInteger prefixMaskV4 = (BigInteger)valdelin.ct.Address.IpV4.MaskToNumber((int)prefixLength);
				long[] destinationIpV4 = valdelin.ct.Address.IpV4.SplitLong(destinationIp);
				// If the destination cannot be split into parts, the error is recorded and the
				// remaining IPv4 checks are skipped.
				if (destinationIpV4 == null)
				{
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", destinationIp, "destinationIp", "Not a valid IpV4 address");
					return;
				}
				else if (destinationIpV4[0] == 127 || destinationIpV4[0] >= 224)
				{
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", destinationIp, "destinationIp", "");
				}
				if (gwIpV4 == 0)
				{
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.ParameterNotValid", gateway, "gateway", "");
				}
				if ((destIpV4 & prefixMaskV4) != destIpV4)
				{
					errorMsg = "The prefix length is not valid. (DestinationIP & Mask) !=  DestinationIP.";
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.InvalidRoute", errorMsg);
				}
				if ((gwIpV4 & prefixMaskV4) == destIpV4)
				{/* Route via this Gateway cannot be installed because it is in same subnet as destination */
					errorMsg = "Gateway cannot be in the destination network.";
					i_vInfo.Add(ToString(), "Valdelin.RoutesPlugin.InvalidRoute", errorMsg);
				}
			}

        }
	} // class Route
}
