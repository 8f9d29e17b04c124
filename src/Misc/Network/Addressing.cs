using System.Net;

namespace Misc.Network
{
    /// <summary>IPv4 addresses as the configuration files keep them (a UInt32, as IPAddress(long) reads it).</summary>
    public static class Addressing
    {
        /// <summary>Reads "a.b.c.d" or the address's number (the legacy form); throws FormatException on other text.</summary>
        public static uint ParseIPAddress(string s)
        {
            uint number;
            if (uint.TryParse(s, out number)) return number;
            byte[] bytes = IPAddress.Parse(s.Trim()).GetAddressBytes();
            if (bytes.Length != 4) throw new System.FormatException("Not an IPv4 address: '" + s + "'");
            return (uint)(bytes[0] | (bytes[1] << 8) | (bytes[2] << 16) | (bytes[3] << 24));
        }
    }
}
