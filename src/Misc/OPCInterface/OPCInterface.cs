/*
 * Reads and writes settings and tag values for an OPC server through the local-machine registry.
 * Each accessor builds its key path under SOFTWARE and inserts Wow6432Node when
 * OperatingSystemInfo.BitCount reports 64, so the 32-bit registry view is addressed. Options live
 * in the server key, and tag values live in its Values subkey. SetValue with a VariantTypes tag
 * turns the value into a prefixed string and passes it to the plain SetValue. Every method except
 * IsEnabled wraps its registry work in try blocks: writes swallow failures, and reads fall back to
 * the caller's default. IsEnabled checks once for a COM class registration and caches the answer
 * in static fields.
 */
using System;
using Microsoft.Win32;
using Misc.Win32;
using Misc;

namespace Misc.OPCInterface
{
    /// <summary>
    /// Holds only static members; instances carry no state.
    /// </summary>
    public class OPCInterface
    {

        //Variant Types for SoftPLC Writes.
        public enum VariantTypes
        {
            /// <summary>
            /// Values follow the COM VARENUM numbering. VT_VECTOR, VT_ARRAY and VT_BYREF are
            /// modifier bits combined with a base type, and VT_TYPEMASK isolates the base type.
            /// </summary>
            VT_EMPTY            =  0,
            VT_NULL             =  1,
            VT_I2               =  2,   //Short
            VT_I4               =  3,   //LongInt
            VT_R4               =  4,   //Single (reals)
            VT_R8               =  5,   //Double (or doubleprecision, double word)
            VT_CY               =  6,   //Currency
            VT_DATE             =  7,   //Date
            VT_BSTR             =  8,   //String
            VT_DISPATCH         =  9,
            VT_ERROR            = 10,   //Scode
            VT_BOOL             = 11,   //Boolean
            VT_VARIANT          = 12,
            VT_UNKNOWN          = 13,
            VT_DECIMAL          = 14,
            VT_UI1              = 17,   //Byte
            VT_UI2              = 18,   //Word
            VT_UI4              = 19,   //DWord
            VT_I8               = 20,
            VT_UI8              = 21,
            VT_INT              = 22,
            VT_UINT             = 23,
            VT_VOID             = 24,
            VT_HRESULT          = 25,
            VT_PTR              = 26,
            VT_SAFEARRAY        = 27,
            VT_CARRAY           = 28,
            VT_USERDEFINED      = 29,
            VT_LPSTR            = 30,
            VT_LPWSTR           = 31,
            VT_RECORD           = 36,
            VT_FILETIME         = 64,
            VT_BLOB             = 65,
            VT_STREAM           = 66,
            VT_STORAGE          = 67,
            VT_STREAMED_OBJECT  = 68,
            VT_STORED_OBJECT    = 69,
            VT_BLOB_OBJECT      = 70,
            VT_CF               = 71,
            VT_CLSID            = 72,
            VT_TYPEMASK         = 0xFFF,
            VT_ILLEGAL          = 0xFFFF,
            VT_VECTOR           = 0x1000,
            VT_ARRAY            = 0x2000,
            VT_BYREF            = 0x4000,
            VT_RESERVED         = 0x8000,
            /// <summary>
            /// VT_FALSE and VT_TRUE are VARIANT_BOOL values, so VT_FALSE shares 0 with VT_EMPTY.
            /// </summary>
            VT_FALSE            = 0,
            VT_TRUE             = -1
        }

                
        //OPC Static Write Permission Masks.
        public enum WritePermissions        {
            //Cold-booting the PLC
            Online                  = 1,

            //A Alarm Light is on
            AlarmActive             = 2,

            //A Warning Light is on
            WarningActive           = 4,

            //An Annunciator Light is on
            AnnunciatorActive       = 8,

            //A new part has been made.
            CurrentPart             = 32,

            //Data Acquisition is Enabled
            Enabled                 = 128,            

            //Used to communicate that statistics have just been cleared.
            ClearStatistics         = 256,

            //Sample size has been changed
            SampleSize              = 512

        }

        /// <summary>
        /// Sets a tag'd value.
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="ItemValue"></param>
        /// <param name="vt"></param>
        public static void SetValue(String ItemID, Object ItemValue, VariantTypes vt)
        {
            try 
            {
                String VarTypePrefix;
                
                // Only the listed types get a prefix: vt VT_I4 with value 42 stores the string
                // VT_I4:42, and any other type stores the plain text.
                switch (vt)
                {
                    case VariantTypes.VT_I2		:    VarTypePrefix = "VT_I2:"   	;break;
                    case VariantTypes.VT_I4		:    VarTypePrefix = "VT_I4:"   	;break;
                    case VariantTypes.VT_R4		:    VarTypePrefix = "VT_R4:"   	;break;
                    case VariantTypes.VT_R8		:    VarTypePrefix = "VT_R8:"   	;break;
                    case VariantTypes.VT_CY		:    VarTypePrefix = "VT_CY:"   	;break;
                    case VariantTypes.VT_UI1	:    VarTypePrefix = "VT_UI1:"  	;break;
                    case VariantTypes.VT_UI2	:    VarTypePrefix = "VT_UI2:"  	;break;
                    case VariantTypes.VT_UI4	:    VarTypePrefix = "VT_UI4:"  	;break;
                    case VariantTypes.VT_BOOL	:    VarTypePrefix = "VT_BOOL:" 	;break;
                    case VariantTypes.VT_BSTR	:    VarTypePrefix = "VT_BSTR:" 	;break;
                    case VariantTypes.VT_DATE	:    VarTypePrefix = "VT_DATE:" 	;break;
                    case VariantTypes.VT_ERROR	:    VarTypePrefix = "VT_ERROR:";	;break;
                    default                     :    VarTypePrefix =  ""        	;break;            
                }
            
                // The value is always stored as a string, with the type carried only in the
                // prefix.
                ItemValue = VarTypePrefix + ItemValue.ToString();
                SetValue(ItemID, ItemValue);
            }
            catch {};
        }

        /// <summary>
        /// Sets a tag'd value.
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="ItemValue"></param>
        public static void SetValue(String ItemID, Object ItemValue)
        {
            try 
            {	
                // Tag values go in the Values subkey beneath the server key that the option
                // methods use.
                String RegKey32 = @"SOFTWARE\";
                if (OperatingSystemInfo.BitCount == 64)
                {
                    RegKey32 += @"Wow6432Node\";
                }
                RegKey32 += @"SelmerixTechnology\Intellispec\OPC Server\Values";

                // CreateSubKey opens the key or creates it if missing, and it needs write access
                // to the local-machine hive; any failure is swallowed by the catch.
                RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegKey32);
                // RegistryKey.SetValue infers the value kind from the object's type, so a prefixed
                // string arrives as a string value.
                RegKey.SetValue(ItemID,ItemValue);
                RegKey.Close();
            }
            catch {};
        }
        

        public static uint GetOption(string OptionName, uint DefaultValue)
        {
            try 
            {	
                Object RetVal = null;
                
                String RegKey32 = @"SOFTWARE\";                
                if (OperatingSystemInfo.BitCount == 64)
                {
                    RegKey32 += @"Wow6432Node\";
                }
                RegKey32 += @"SelmerixTechnology\Intellispec\OPC Server";

                // OpenSubKey opens read-only and returns null when the key is absent, which leaves
                // RetVal null so the default is returned.
                RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegKey32);
                if (RegKey != null)
                {
                    RetVal = RegKey.GetValue(OptionName);
                    RegKey.Close();
                }

                //this next section casts result to an unsigned value instead of a signed value.  
                //this should fix issues with Aux module's retreiving of location code from registry entry.
                if (RetVal != null)
                {
                    // A DWORD is read back as a signed int, so values above int.MaxValue appear
                    // negative. Adding 2^32 in long arithmetic restores them: -1 becomes
                    // 4294967295.
                    if ((RetVal.GetType() == typeof(int)) && ((int)RetVal < 0))
                    {
                        return ((UInt32)(((int)RetVal) + 4294967296));
                    }
                    else
                    {
                        uint ret;
                        // Other types, such as a string value, are parsed as text, and anything
                        // that is not a valid uint gives DefaultValue.
                        if (UInt32.TryParse(RetVal.ToString(), out ret) == false)
                        {
                            return DefaultValue;
                        }
                        else
                        {
                            return ret;
                        }
                    }                    
                }

                return DefaultValue;
            }
            catch 
            {
                return DefaultValue;
            }
        }


        public static string GetOption(string OptionName, string DefaultValue)
        {
            try
            {
                Object RetVal = null;


                String RegKey32 = @"SOFTWARE\";
                if (OperatingSystemInfo.BitCount == 64)
                {
                    RegKey32 += @"Wow6432Node\";
                }
                RegKey32 += @"SelmerixTechnology\Intellispec\OPC Server";

                RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegKey32);
                if (RegKey != null)
                {
                    RetVal = RegKey.GetValue(OptionName);
                    RegKey.Close();
                }

                if (RetVal != null)
                {
                    // Any stored kind is returned as its ToString text, so a DWORD 5 reads as "5".
                    return(RetVal.ToString());
                }

                return (DefaultValue);
            }
            catch
            {
                return(DefaultValue);
            }
        }


        public static void SetOption(string OptionName, string OptionValue)
        {
            try
            {
                String RegKey32 = @"SOFTWARE\";
                if (OperatingSystemInfo.BitCount == 64)
                {
                    RegKey32 += @"Wow6432Node\";
                }
                RegKey32 += @"SelmerixTechnology\Intellispec\OPC Server";

                RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegKey32);
                // The kind is forced to String here and to DWord in the uint overload, matching
                // what the two GetOption overloads parse back.
                RegKey.SetValue(OptionName, OptionValue, RegistryValueKind.String);
                RegKey.Close();
            }
            catch
            {
            };
        }

        public static void SetOption(string OptionName, uint OptionValue)
        {
            // Failures, including missing write access, are swallowed, so callers get no sign that
            // the option was not stored.
            try
            {
                String RegKey32 = @"SOFTWARE\";
                if (OperatingSystemInfo.BitCount == 64)
                {
                    RegKey32 += @"Wow6432Node\";
                }
                RegKey32 += @"SelmerixTechnology\Intellispec\OPC Server";

                RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegKey32);
                RegKey.SetValue(OptionName, OptionValue, RegistryValueKind.DWord);
                RegKey.Close();
            }
            catch
            {
            };
        }

        /// <summary>
        /// Cached result of the registration check; it is meaningful only after _CheckIsEnabled has
        /// been cleared.
        /// </summary>
        private static bool _IsEnabled;

        //a private variable used to only check the opc enable key if needed...
        private static bool _CheckIsEnabled = true;
        /// <summary>
        /// A public property that returns the value of the opc enable key...
        /// </summary>
        public static bool IsEnabled
        {
            get 
            {
                // The check runs on the first read only, and the cached value is kept for the life
                // of the process.
                if (_CheckIsEnabled)
                {
                    string RegKey = "";
                    if (OperatingSystemInfo.BitCount == 64)
                    {
                        RegKey = @"Wow6432Node\";
                    }
                    // The presence of this CLSID key under the classes root is the whole test; the
                    // key is opened and closed without reading any value.
                    RegKey += @"CLSID\{031BBBE9-A552-4175-9135-FB217604378C}";
                    RegistryKey TestKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(RegKey);
                    if (TestKey != null)
                    {
                        TestKey.Close();
                        _IsEnabled = true;
                    }
                    else
                    {                                           
                        _IsEnabled = false;
                    }
                    _CheckIsEnabled = false;
                }
                return (_IsEnabled);
            }
        }

        public OPCInterface() 
        {

        }
    }
}
