using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace valdelin.tscs
{
    /// <summary>
    /// Looks up this machine's network interfaces.
    /// </summary>
    public class NetworkUtils
    {
        /// <summary>
        /// The IPv4 address of the Ixlevik virtual NIC (the interface whose name or description
        /// names Ixlevik), or the empty string when there is none.
        /// </summary>
        public static string GetIxlevikVnicIp()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.Name.ToLower().IndexOf("ixlevik") < 0 &&
                        nic.Description.ToLower().IndexOf("ixlevik") < 0)
                    {
                        continue;
                    }
                    foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            return address.Address.ToString();
                        }
                    }
                }
            }
            catch (NetworkInformationException e)
            {
                Console.WriteLine("Could not list the network interfaces: " + e.Message);
            }
            return string.Empty;
        }
    }
}
