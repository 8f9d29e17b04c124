using System;
using System.Globalization;

namespace Misc.File
{
    /// <summary>Reads values from an INI file ([section] lines, then key=value lines).</summary>
    public class iniFileIO
    {
        /// <summary>Whether a read writes the default value into the file when the key is missing.</summary>
        public enum createEntry { noEntry, yes, always = yes, SAVE = yes }

        private readonly string m_filespec;

        public iniFileIO(string filespec)
        {
            m_filespec = filespec;
        }

        /// <summary>The value of key in section, or defaultValue when the file, section or key is missing.</summary>
        public string readString(string section, string key, string defaultValue)
        {
            if (!System.IO.File.Exists(m_filespec)) return defaultValue;
            string current = null;
            foreach (string raw in System.IO.File.ReadAllLines(m_filespec))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if ((eq > 0) && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return defaultValue;
        }

        public bool readBool(string section, string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(readString(section, key, null), out value) ? value : defaultValue;
        }

        public double readDouble(string section, string key, double defaultValue)
        {
            double value;
            return double.TryParse(readString(section, key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
