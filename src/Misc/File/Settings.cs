/*
 * Saves settings as "key=value" lines in a text file and reads them back into a dictionary that
 * holds the defaults. Writing loads the whole file into a map, lays the new values over it as
 * invariant-culture text, and rewrites every line. Reading loads the same map and replaces a
 * default only when the stored text converts to that default's type. A user name is put in front
 * of each key as "name/", so several users can share one file. Escape and Unescape keep CR, LF and
 * backslash from breaking the one-line-per-value format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Misc.File
{
    /// <summary>
    /// Small settings files ("last settings"): one "key=value" line a value, written in the
    /// invariant culture. Reading fills a dictionary whose values are the defaults: a stored
    /// value replaces the default, converted to the default's type. The ForUser forms keep each
    /// user's values apart in the same file.
    /// </summary>
    public static class Settings
    {
        /// <summary>A value's place: its file and its key.</summary>
        public class Key
        {
            public readonly string _FilePath;
            public readonly string _Name;

            public Key(string filePath, string name)
            {
                _FilePath = filePath;
                _Name = name;
            }
        }

        /// <summary>Writes the values over those of the same keys in the file (others stay).</summary>
        public static void WriteValues(string filePath, Dictionary<string, object> values)
        {
            WriteValuesForUser(filePath, null, values);
        }

        /// <summary>Replaces each default whose key the file holds by the stored value.</summary>
        public static void ReadValuesOrDefault(string filePath, Dictionary<string, object> valuesAndDefaults)
        {
            ReadValuesOrDefaultForUser(filePath, null, valuesAndDefaults);
        }

        public static void WriteValuesForUser(string filePath, string userName, Dictionary<string, object> values)
        {
            // Keys already in the file but absent from values are kept, because the file is always
            // written back in full from this map.
            Dictionary<string, string> stored = ReadAll(filePath);
            foreach (var kvp in values)
                stored[FullKey(userName, kvp.Key)] = ToText(kvp.Value);
            string sDir = System.IO.Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(sDir)) Directory.CreateDirectory(sDir);
            var lines = new List<string>();
            foreach (var kvp in stored) lines.Add(kvp.Key + "=" + Escape(kvp.Value));
            System.IO.File.WriteAllLines(filePath, lines);
        }

        public static void ReadValuesOrDefaultForUser(string filePath, string userName, Dictionary<string, object> valuesAndDefaults)
        {
            Dictionary<string, string> stored = ReadAll(filePath);
            foreach (string key in new List<string>(valuesAndDefaults.Keys))
            {
                string sText;
                if (!stored.TryGetValue(FullKey(userName, key), out sText)) continue;
                object dflt = valuesAndDefaults[key];
                object value;
                // A null default is read back as a string, so the stored text comes back as it is.
                if (TryFromText(sText, dflt == null ? typeof(string) : dflt.GetType(), out value))
                    valuesAndDefaults[key] = value;
            }
        }

        static string FullKey(string userName, string key)
        {
            // With user "u" and key "Size" the stored key is "u/Size"; a null or empty user name
            // gives the bare key.
            return string.IsNullOrEmpty(userName) ? key : userName + "/" + key;
        }

        static Dictionary<string, string> ReadAll(string filePath)
        {
            var stored = new Dictionary<string, string>();
            if (!System.IO.File.Exists(filePath)) return stored;
            foreach (string sLine in System.IO.File.ReadAllLines(filePath))
            {
                int i = sLine.IndexOf('=');
                // A line with no '=' or with '=' first is skipped; when a key appears twice, the
                // later line wins.
                if (i > 0) stored[sLine.Substring(0, i)] = Unescape(sLine.Substring(i + 1));
            }
            return stored;
        }

        /// <summary>
        /// Backslashes are doubled first so the backslashes added for CR and LF are not doubled
        /// again; a value "a", LF, "b" is stored as a\nb.
        /// </summary>
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n"); }

        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                // A lone backslash at the end is kept as it is, and any other escaped character
                // stands for itself, so \\ reads back as one backslash.
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'r' ? '\r' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static string ToText(object value)
        {
            if (value == null) return "";
            var f = value as IFormattable;
            // Formatting in the invariant culture keeps 1.5 as "1.5" on every machine, matching
            // the invariant parse in TryFromText.
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        static bool TryFromText(string sText, Type type, out object value)
        {
            value = null;
            try
            {
                if (type == typeof(string)) { value = sText; return true; }
                // Enum values are stored by name through ToString, and Enum.Parse reads those
                // names back.
                if (type.IsEnum) { value = Enum.Parse(type, sText); return true; }
                if (typeof(IConvertible).IsAssignableFrom(type))
                {
                    value = Convert.ChangeType(sText, type, CultureInfo.InvariantCulture);
                    return true;
                }
                // This finds a public static TryParse(string, out T); the out value comes back in
                // args[1] after Invoke.
                MethodInfo tryParse = type.GetMethod("TryParse", BindingFlags.Public | BindingFlags.Static, null,
                    new[] { typeof(string), type.MakeByRefType() }, null);
                if (tryParse != null)
                {
                    var args = new object[] { sText, null };
                    if ((bool)tryParse.Invoke(null, args)) { value = args[1]; return true; }
                    return false;
                }
                TypeConverter conv = TypeDescriptor.GetConverter(type);
                if (conv != null && conv.CanConvertFrom(typeof(string)))
                {
                    value = conv.ConvertFromInvariantString(sText);
                    return true;
                }
            }
            catch (Exception)
            {
                // A value that does not read as the default's type leaves the default.
            }
            // This is reached when no conversion applies, or after an exception is caught, so the
            // default stays in place.
            return false;
        }
    }
}
