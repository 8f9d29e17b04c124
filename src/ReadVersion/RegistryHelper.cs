/*
 * Writes a string value into a subkey of HKEY_LOCAL_MACHINE, creating the subkey when it is
 * absent.
 */
using Microsoft.Win32;
using System;

namespace ReadVersion
{
    public class RegistryHelper
    {
        public static void SaveSetting( string sSection, string sKey, string sSetting )
        {
            // Put the string we are given into the Registry
            RegistryKey regKey = Registry.LocalMachine.CreateSubKey( sSection );
            
            if (regKey != null)
            {
                try
                {
                    regKey.SetValue(sKey, sSetting);
                }
                catch (Exception)
                {
                    // An exception from SetValue is discarded, so the caller gets no report of it.
                    return;
                }
                finally
                {
                    // This runs even after the return in the catch, so the key is closed on both
                    // paths.
                    regKey.Close();
                }
            }

        }
    }
}
