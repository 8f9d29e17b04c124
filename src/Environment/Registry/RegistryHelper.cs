using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Environment.Registry
   {
   /// <summary>
   /// Each getter returns true when the caller may use 'result', which stays 'dflt' until a value
   /// of a supported kind is read. False means no access, an unsupported value kind or text that
   /// does not parse.
   /// </summary>
   internal class  RegistryHelper
      {
      /// <summary>
      /// Attempts to resolve 'valueName' in 'key' as a bool value
      /// </summary>
      /// <param name="key"></param>
      /// <param name="valueName"></param>
      /// <param name="dflt"></param>
      /// <param name="result"></param>
      /// <returns>Returns true if 'valueName' resolved successfuly. Return false otherwise.</returns>
      public static bool getRegistryValueAsBool( RegistryKey key, string valueName, bool dflt, out bool result )
         {
         // Set first so every return path, including the false ones, leaves a defined value in
         // 'result'.
         result = dflt;

         try
            {
            List<string> valueNames = new List<string>( key.GetValueNames() );

            // A missing value is not an error: the caller gets 'dflt' and true.
            if (!valueNames.Contains( valueName ))
               return true;

            // The value read is discarded; the call only raises a SecurityException inside the try
            // when read access is denied.
            key.GetValue( valueName, dflt );
            }
         catch (System.Security.SecurityException)
            {
            return false;
            }

         RegistryValueKind valueKind = key.GetValueKind( valueName );
         switch (valueKind)
            {
            case RegistryValueKind.String:
               // Only text that bool.TryParse accepts counts, e.g. "true" or "False". "1" or "yes"
               // returns false.
               string resultAsString = (string)(key.GetValue( valueName, (dflt) ? "True" : "False" ));
               return bool.TryParse( resultAsString, out result );

            case RegistryValueKind.DWord:
               int resultAsDWORD = (int)key.GetValue( valueName, (dflt) ? 1 : 0 );
               // Any non-zero DWORD means true, so 2 gives true and 0 gives false.
               result = (0 != resultAsDWORD);
               return true;

            // Kinds such as QWord or Binary are rejected, leaving 'dflt' in 'result'.
            default:
               return false;
            }
         }

      /// <summary>
      /// Attempts to resolve 'valueName' in 'key' as a int value
      /// </summary>
      /// <param name="key"></param>
      /// <param name="valueName"></param>
      /// <param name="dflt"></param>
      /// <param name="result"></param>
      /// <returns>Returns true if 'valueName' resolved successfuly. Return false otherwise.</returns>
      public static bool getRegistryValueAsInt( RegistryKey key, string valueName, int dflt, out int result )
         {
         result = dflt;

         try
            {
            List<string> valueNames = new List<string>( key.GetValueNames() );

            if (!valueNames.Contains( valueName ))
               return true;

            key.GetValue( valueName, dflt );
            }
         catch (System.Security.SecurityException)
            {
            return false;
            }

         RegistryValueKind valueKind = key.GetValueKind( valueName );
         switch (valueKind)
            {
            case RegistryValueKind.String:
               string resultAsString = (string)key.GetValue( valueName, dflt );
               // TryParse writes 0 to 'result' when parsing fails, so 'dflt' is lost even though
               // false is returned.
               return int.TryParse( resultAsString, out result );

            case RegistryValueKind.DWord:
               // A DWORD read through GetValue comes back as int, so the cast holds for the whole
               // 32-bit range.
               result = (int)key.GetValue( valueName, dflt );
               return true;

            default:
               return false;
            }
         }

      /// <summary>
      /// Attempts to resolve 'valueName' in 'key' as a System.String value
      /// </summary>
      /// <param name="key"></param>
      /// <param name="valueName"></param>
      /// <param name="dflt"></param>
      /// <param name="result"></param>
      /// <returns>Returns true if 'valueName' resolved successfuly. Return false otherwise.</returns>
      public static bool getRegistryValueAsString( RegistryKey key, string valueName, string dflt, out string result )
         {
         result = dflt;

         try
            {
            List<string> valueNames = new List<string>( key.GetValueNames() );

            if (!valueNames.Contains( valueName ))
               return true;

            key.GetValue( valueName, dflt );
            }
         catch (System.Security.SecurityException)
            {
            return false;
            }

         // Only String kind is read as text; a DWORD value is not converted and returns false.
         RegistryValueKind valueKind = key.GetValueKind( valueName );
         switch (valueKind)
            {
            case RegistryValueKind.String:
               result = (string)key.GetValue( valueName, dflt );
               return true;

            default:
               return false;
            }
         }

      /// <summary>
      /// Attempts to resolve 'valueName' in 'key' as a double value
      /// </summary>
      /// <param name="key"></param>
      /// <param name="valueName"></param>
      /// <param name="dflt"></param>
      /// <param name="result"></param>
      /// <returns>Returns true if 'valueName' resolved successfuly. Return false otherwise.</returns>
      public static bool getRegistryValueAsDouble( RegistryKey key, string valueName, double dflt, out double result )
         {
         result = dflt;

         try
            {
            List<string> valueNames = new List<string>( key.GetValueNames() );

            if (!valueNames.Contains( valueName ))
               return true;

            key.GetValue( valueName, dflt );
            }
         catch (System.Security.SecurityException)
            {
            return false;
            }

         RegistryValueKind valueKind = key.GetValueKind( valueName );
         switch (valueKind)
            {
            case RegistryValueKind.String:
               string resultAsString = (string)key.GetValue( valueName, dflt );
               // Parsing uses the current culture, so "1.5" may fail where the decimal separator
               // is a comma. On failure 'result' becomes 0, not 'dflt'.
               return double.TryParse( resultAsString, out result );

            case RegistryValueKind.DWord:
               // A whole-number DWORD widens to double, so 3 becomes 3.0.
               result = (int)key.GetValue( valueName, dflt );
               return true;

            default:
               return false;
            }
         }
      }//class
   }//namespace
