/*
 * Changes the static IPv4 address of a local network adapter through WMI, choosing the adapter by
 * its interface name. SetIpAddressOnAdapter looks the name up in the list built by
 * GetMacsAndDescriptions. It turns the match into a colon-separated MAC string with
 * NetworkInfo.MacString, and GetIpAddress and SetIP both use that string to find the adapter's
 * Win32_NetworkAdapterConfiguration instance. The address is read before and after SetIP, and
 * success is decided by comparing the re-read address with the requested one, not by the WMI
 * method results. The outcome is reported through the resultMsg reference argument as well as the
 * returned flag.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;

namespace Misc.Network
{
    public class NetworkAdapterUtilities
    {
        /// <summary>
        /// Set the Ip Address on the Network Adapter corresponding to the input adapter name
        /// </summary>
        public bool SetIpAddressOnAdapter(string AdapterName, string NewIpAddress, ref string resultMsg)
        {
            // Stays false on every early exit and in the catch block, so the method returns true
            // only when the re-read address equals NewIpAddress.
            bool Success = false;
            try
            {
                List<NetworkInfo> MacAddrList = GetMacsAndDescriptions();
                NetworkInfo netInfoFound = null;
                // Matches against NetworkInfo.description, which holds the interface Name; the
                // first exact, case-sensitive match is used.
                foreach (NetworkInfo netInfo in MacAddrList)
                    if (netInfo.description == AdapterName)
                    {
                        netInfoFound = netInfo;
                        break;
                    }
                if (netInfoFound == null)
                {
                    resultMsg = String.Format("Cannot find '{0}'", AdapterName);
                    return Success;
                }

                // SetIP and GetIpAddress both compare this MacString form against WMI's
                // MACAddress, so the read, the write and the re-read all target the same adapter
                // configuration.
                String OldIpAddress = GetIpAddress(netInfoFound.MacString);
                SetIP(netInfoFound.MacString, NewIpAddress, "255.255.0.0", "", "");
                String CurrentIpAddress = GetIpAddress(netInfoFound.MacString);
                // GetIpAddress returns an empty string when no IP-enabled configuration matches,
                // so Success is then false for any non-empty NewIpAddress.
                Success = (CurrentIpAddress == NewIpAddress);
                if (Success)
                    if (OldIpAddress == CurrentIpAddress)
                        resultMsg = String.Format("IP on '{0}' was already {1}", AdapterName, CurrentIpAddress);
                    else
                        resultMsg = String.Format("Changed IP from {0} to {1} on '{2}'", OldIpAddress, CurrentIpAddress, AdapterName);
                else
                    resultMsg = String.Format("Error changing IP on '{0}'", AdapterName);
            }
            catch (Exception ex)
            {
                // Any exception from the WMI or interface queries ends here with Success still
                // false, and its message goes to the caller through resultMsg.
                resultMsg = "Error: " +  ex.Message;
            }
            return Success;
        }
        
        /// <summary>
        /// Return a structure containing MAC Addresses and Description strings
        /// </summary>
        internal System.Collections.Generic.List<NetworkInfo> GetMacsAndDescriptions()
        {
            // Builds one NetworkInfo per interface the OS reports, in the order returned,
            // including interfaces that are not IP-enabled.
            NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            System.Collections.Generic.List<NetworkInfo> result = new List<NetworkInfo>();
            foreach (NetworkInterface adapter in nics)
            {
                var ipProperties = adapter.GetIPProperties();
                var info = new NetworkInfo();
                info.connectionSpecificDnsSuffix = ipProperties.DnsSuffix;
                info.description = adapter.Name;
                // Both the unseparated hex text and the raw bytes of the physical address are
                // kept; only the bytes feed MacString.
                info.physicalAddress = adapter.GetPhysicalAddress().ToString();
                info.MAC = adapter.GetPhysicalAddress().GetAddressBytes();
                result.Add( info );
            }
            return result;
        }
        /// <summary>
        /// Holds the data for one interface; MAC must be set before MacString is read.
        /// </summary>
        public class NetworkInfo
        {
            public byte[] MAC;
            public String connectionSpecificDnsSuffix;
            public String description;
            public String physicalAddress;
            public String MacString
            {
                get
                {
                    String result = "MAC = NULL";
                    // Formats the first six bytes as uppercase two-digit hex joined by colons,
                    // e.g. bytes 0x00,0x1A,0x2B,0x3C,0x4D,0x5E give "00:1A:2B:3C:4D:5E"; an array
                    // of four bytes or fewer yields the "MAC = NULL" text.
                    if (this.MAC.Length > 4) result = String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                        this.MAC[0], this.MAC[1], this.MAC[2], this.MAC[3], this.MAC[4], this.MAC[5]);
                    return result;
                }
            }
        }

        /// <summary>
        /// Applies address, gateway and DNS settings to the first IP-enabled
        /// Win32_NetworkAdapterConfiguration whose MACAddress equals MacAddress. If none matches,
        /// nothing is changed and no error is raised.
        /// </summary>
        public static void SetIP(string MacAddress, string IpAddress, string SubnetMask, string Gateway, string DnsSearchOrder)
        {
            ManagementClass objectMC =
                new ManagementClass(@"Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objectMOC = objectMC.GetInstances();

            foreach (ManagementObject objectMO in objectMOC)
            {
                if ((bool)objectMO["IPEnabled"])
                {
                    if (((string)objectMO["MACAddress"]) == MacAddress)
                    {
                        ManagementBaseObject newIP = objectMO.GetMethodParameters("EnableStatic");

                        ManagementBaseObject newGate = objectMO.GetMethodParameters("SetGateways");
                        ManagementBaseObject newDNS = objectMO.GetMethodParameters("SetDNSServerSearchOrder");
                        // Comma-separated text becomes a string array; an empty string becomes a
                        // one-element array holding "".
                        newDNS["DNSServerSearchOrder"] = DnsSearchOrder.Split(',');
                        newGate["DefaultIPGateway"] = new string[] { Gateway };
                        newGate["GatewayCostMetric"] = new int[] { 1 };

                        // Several addresses may be given comma-separated, but only one subnet mask
                        // is sent with them.
                        newIP["IPAddress"] = IpAddress.Split(',');
                        newIP["SubnetMask"] = new string[] { SubnetMask };

                        // The three WMI calls run in this order and their return values are not
                        // inspected; the caller checks the result by reading the address back.
                        objectMO.InvokeMethod("EnableStatic", newIP, null);
                        objectMO.InvokeMethod("SetGateways", newGate, null);
                        objectMO.InvokeMethod("SetDNSServerSearchOrder", newDNS, null);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Return the current IP Address, given a MAC address
        /// </summary>
        public string GetIpAddress(string MacAddress)
        {
            // Scans every adapter configuration without stopping at a match, so when several
            // IP-enabled ones share the MAC, the last one scanned supplies the result.
            ManagementClass objectMC =
                new ManagementClass(@"Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objectMOC = objectMC.GetInstances();
            string CurrentIP = "";
            foreach (ManagementObject objectMO in objectMOC)
            {
                if ((bool)objectMO["ipEnabled"])
                {
                    if (((string)objectMO["MACAddress"]) == MacAddress)
                    {
                        PropertyDataCollection properties = objectMO.Properties;
                        foreach (PropertyData property in properties)
                        {
                            // Only array-valued properties are examined: ToString on a string[]
                            // returns its type name, and that is how arrays are told apart here.
                            if (property.Value != null && property.Value.ToString() == "System.String[]")
                            {
                                if (property.Name == "IPAddress")
                                {
                                    string[] address = property.Value as string[];
                                    // Takes the first listed address of the configuration, so a
                                    // configuration with several addresses reports only the first.
                                    if (address.Length > 0)
                                    {
                                        CurrentIP = address[0];
                                    }
                                }
                                foreach (string sProperty in ((string[])property.Value))
                                {
                                    string propertyValue = string.Format(" {0} = {1} ", property.Name, sProperty);
                                }

                            }
                        }
                    }
                }
            }
            // Empty when no matching IP-enabled configuration, or none with a non-empty IPAddress
            // array, was found.
            return CurrentIP;
        }
    }
}
