/*
 * Collects the machine's IPv4 addresses by walking every network interface and putting each
 * unicast address into one of three lists: loopback, private (as IsPrivate judges it) or public.
 * The private list is appended to the public one. The loopback list is returned only when that
 * joined list is empty, and it may itself be empty.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace HelperLibrary
{
    /// <summary>
    /// Finds the addresses this machine is reached by.
    /// </summary>
    public static class IPFinder
    {
        /// <summary>
        /// The machine's IPv4 addresses on network interfaces that are up, public addresses first,
        /// then private ones; loopback only when there is nothing else.
        /// </summary>
        public static IPAddress[] GetExternalIp()
        {
            List<IPAddress> publicAddresses = new List<IPAddress>();
            List<IPAddress> privateAddresses = new List<IPAddress>();
            List<IPAddress> loopback = new List<IPAddress>();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only interfaces that are up are read. A loopback interface is the exception and
                // is read whatever its status, so the fallback list can still be filled.
                if (networkInterface.OperationalStatus != OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation unicast in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    IPAddress address = unicast.Address;
                    // IPv6 addresses are dropped here, and IsPrivate depends on that because it
                    // reads the first two of exactly four IPv4 bytes.
                    if (address.AddressFamily != AddressFamily.InterNetwork)
                    {
                        continue;
                    }
                    if (IPAddress.IsLoopback(address))
                    {
                        loopback.Add(address);
                    }
                    else if (IsPrivate(address))
                    {
                        privateAddresses.Add(address);
                    }
                    else
                    {
                        publicAddresses.Add(address);
                    }
                }
            }
            publicAddresses.AddRange(privateAddresses);
            return publicAddresses.Count > 0 ? publicAddresses.ToArray() : loopback.ToArray();
        }

        private static bool IsPrivate(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254);
        }
    }
}
