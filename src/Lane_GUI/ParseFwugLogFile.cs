/*
 * Scans the firmware upgrade log line by line to find the firmware version and MAC address
 * recorded for a device named by its MAC or IP address. GetVersionForMacOrIP drives the scan.
 * containsAddress keeps only lines where the address stands as a whole token, and macFromString
 * turns the last MAC text captured into a MACAddress. A MAC picked up from an earlier device-list
 * or STLC line lets a later upgrade-complete line match by MAC even when the search key was an IP.
 * Later matching lines overwrite earlier results, so the last match in the file wins.
 */
using System;
using System.Collections.Generic;
using Misc.Intellispec;
using static Misc.Text.Message;
using Misc.Enumerations;
using LaneConfigurationLib;

namespace Lane_GUI
{
    public static class ParseFwugLogFile
    {
        private static string logFilespec = GUIElementsLib.ProjectFileLocations.FirmwareUpgradeLogFilespec;

        // True when the address occurs in the line without a letter or digit directly before or after it
        private static bool containsAddress(string str, string address)
        {
            for (int idx = str.IndexOf(address, StringComparison.Ordinal); idx >= 0 && idx <= str.Length; idx = str.IndexOf(address, idx + 1, StringComparison.Ordinal))
            {
                int end = idx + address.Length;
                if ((idx == 0 || !char.IsLetterOrDigit(str[idx - 1])) && (end == str.Length || !char.IsLetterOrDigit(str[end])))
                {
                    return true;
                }
                if (idx == str.Length)
                {
                    break;
                }
            }
            return false;
        }

        // Convert string MAC address (presumably having a colon separator) to MACAddress type
        private static DiscoveryLib.MACAddress macFromString(string sMac)
        {
            DiscoveryLib.MACAddress retVal = new DiscoveryLib.MACAddress();
            // A colon-separated MAC such as "00:1A:2B:3C:4D:5E" is 17 characters. Two hex digits
            // are read at offsets 0, 3, 6, 9, 12 and 15, so any single-character separator works.
            // Shorter text yields a default MACAddress.
            if (sMac.Length > 16) // Not checking for colons in case they get removed later
            {
                try
                {
                    int mac_index = 0;
                    byte[] arrMac = new byte[6];
                    for (int i = 0; i < 6; i++)
                    {
                        // If a pair does not parse, TryParse leaves that byte as 0 instead of
                        // failing the whole address.
                        byte.TryParse(sMac.Substring(mac_index, 2), System.Globalization.NumberStyles.HexNumber, null, out arrMac[i]);
                        mac_index += 3;
                    }
                    retVal = new DiscoveryLib.MACAddress(arrMac);
                }
                catch (Exception ex)
                {
                    DebugOut.TraceLine("Exception in macFromString: " + ex.Message);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns 0 when the log file is absent, and 0 when no matching line supplied a version.
        /// It returns 0xFFFFFFFF if reading the file throws. The mac output is left as a default
        /// MACAddress when no MAC text was captured.
        /// </summary>
        public static UInt32 GetVersionForMacOrIP(string macOrIpAddress, out DiscoveryLib.MACAddress mac)
        {
            string sMac = "";
            mac = new DiscoveryLib.MACAddress();
            try
            {
                if (!System.IO.File.Exists(logFilespec))
                {
                    return 0;
                }
                uint retVal = 0;
                string str;
                using (System.IO.StreamReader strRdr = new System.IO.StreamReader(logFilespec))
                {
                    // Parse log file, look for lines containing the MAC or IP
                    while (!strRdr.EndOfStream)
                    {
                        str = strRdr.ReadLine();
                        // Removes NUL characters so text matching and splitting see only the
                        // visible line content.
                        str = str.Replace("\0", "");

                        if (str.Contains("Device List[") && containsAddress(str, macOrIpAddress))
                        {
                            // Collapse repeated spaces so the fields split cleanly
                            string line = str;
                            // Collapsing runs of spaces stops Split from producing empty fields,
                            // which keeps the positional indices below stable.
                            while (line.Contains("  "))
                            {
                                line = line.Replace("  ", " ");
                            }
                            string[] parts = line.Split(' ');
                            try
                            {
                                // Requiring more than six fields keeps the index Length - 6 in
                                // range.
                                if (parts.Length > 6)
                                {
                                    sMac = parts[parts.Length - 6];
                                    sMac = sMac.Replace(";", "");
                                }
                            }
                            catch (Exception ex)
                            {
                                DebugOut.TraceLine("Exception [1] in GetVersionForMACorIP: " + ex.Message);
                            }
                        }
                        // STLC lines use fixed positions: field 8 holds the dotted version and
                        // field 4 holds the bracketed MAC. A short line throws here, and the inner
                        // catch logs the error and lets the scan continue.
                        if (str.Contains("STLC") && containsAddress(str, macOrIpAddress))
                        {
                            string line = str;
                            while (line.Contains("  "))
                            {
                                line = line.Replace("  ", " ");
                            }
                            string[] parts = line.Split(' ');
                            try
                            {
                                string sVersion = parts[8].Replace(".", "");
                                // The dots are dropped and the rest is parsed as hex, so "1.2.3"
                                // becomes 0x123. A failed parse sets retVal to 0.
                                uint.TryParse(sVersion, System.Globalization.NumberStyles.HexNumber, null, out retVal);
                                sMac = parts[4];
                                sMac = sMac.Replace("[", "");
                                sMac = sMac.Replace("]", "");
                            }
                            catch (Exception ex)
                            {
                                DebugOut.TraceLine("Exception [2] in GetVersionForMACorIP: " + ex.Message);
                            }
                        }
                        if (str.Contains("Upgrade process complete on MAC"))
                        {
                            // Matching on the MAC captured earlier lets an IP-keyed search still
                            // find completion lines that name only the MAC.
                            if (containsAddress(str, macOrIpAddress) || (sMac.Length > 0 && str.Contains(sMac)))
                            {
                                // Look for version record
                                string line = str;
                                while (line.Contains("  "))
                                {
                                    line = line.Replace("  ", " ");
                                }
                                string[] parts = line.Split(' ');
                                try
                                {
                                    // On completion lines the version is the last field. It
                                    // overrides any version taken from an earlier STLC line.
                                    string sVersion = parts[parts.Length - 1].Replace(".", "");
                                    uint.TryParse(sVersion, System.Globalization.NumberStyles.HexNumber, null, out retVal);
                                }
                                catch (Exception ex)
                                {
                                    DebugOut.TraceLine("Exception [3] in GetVersionForMACorIP: " + ex.Message);
                                }
                            }
                        }
                    }
                }
                mac = new DiscoveryLib.MACAddress(macFromString(sMac));
                return retVal;
            }
            catch (Exception ex)
            {
                DebugOut.TraceLine("Exception in GetVersionForMACorIP: " + ex.Message);
            }
            // Reached only through the outer catch, which keeps this error value distinct from the
            // 0 returned when there is no log file.
            return 0xFFFFFFFF;
        }
    }
}
