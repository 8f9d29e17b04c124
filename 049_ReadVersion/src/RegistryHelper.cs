using Microsoft.Win32;
using System;

namespace ReadVersion
{
    public class RegistryHelper
    {
        /// <summary>
        /// CreateSubKey under LocalMachine opens the key if it already exists and needs write
        /// access there.
        /// </summary>
        public static void SaveSetting( string sSection, string sKey, string sSetting )
        {
            // Put the string we are given into the Registry
            string sReg = sSection;
            RegistryKey regCE = Registry.LocalMachine.CreateSubKey( sReg );
            
            if (regCE != null)
            {
                try
                {
                    // A failure here is swallowed, so the caller still reports success.
                    regCE.SetValue(sKey, sSetting);
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    regCE.Close();
                }
            }

        }
    }
}
