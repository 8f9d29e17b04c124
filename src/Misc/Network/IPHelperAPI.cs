using System;
using System.Diagnostics;
using System.Net;

namespace Misc.Network
{
    /// <summary>
    /// The IP helper calls of the discovery: an address as the 32-bit value the device tables keep
    /// (the address bytes in network order), and the ARP cache written to a file.
    /// </summary>
    public static class IPHelperAPI
    {
        public static uint ConvertIPAddress(IPAddress address)
        {
            return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }

        /// <summary>Writes the ARP cache as the system's "arp -a" lists it.</summary>
        public static void ShowArpCache(string fileName)
        {
            var startInfo = new ProcessStartInfo("arp", "-a") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process arp = Process.Start(startInfo))
            {
                System.IO.File.WriteAllText(fileName, arp.StandardOutput.ReadToEnd());
                arp.WaitForExit();
            }
        }
    }
}
