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

        public int readInt(string section, string key)
        {
            return readInt(section, key, 0, createEntry.noEntry);
        }

        public int readInt(string section, string key, int defaultValue)
        {
            return readInt(section, key, defaultValue, createEntry.noEntry);
        }

        /// <summary>With createEntry.yes a missing key is written with the default value.</summary>
        public int readInt(string section, string key, int defaultValue, createEntry create)
        {
            string text = readString(section, key, null);
            int value;
            if (text == null && create != createEntry.noEntry) writeValue(section, key, defaultValue.ToString(CultureInfo.InvariantCulture));
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>true/false, or a number (non-zero: true).</summary>
        public bool readBool(string section, string key, bool defaultValue, createEntry create)
        {
            string text = readString(section, key, null);
            bool value;
            int number;
            if (text == null && create != createEntry.noEntry) writeValue(section, key, defaultValue.ToString());
            if (bool.TryParse(text, out value)) return value;
            return int.TryParse(text, out number) ? number != 0 : defaultValue;
        }

        /// <summary>Sets key in section to value, adding the section or key where missing.</summary>
        public void writeValue(string section, string key, string value)
        {
            var lines = new System.Collections.Generic.List<string>(
                System.IO.File.Exists(m_filespec) ? System.IO.File.ReadAllLines(m_filespec) : new string[0]);
            string current = null;
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                if (!string.Equals(current, section, StringComparison.OrdinalIgnoreCase)) continue;
                sectionEnd = i + 1;
                int eq = line.IndexOf('=');
                if ((eq > 0) && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = key + "=" + value;
                    System.IO.File.WriteAllLines(m_filespec, lines);
                    return;
                }
            }
            if (sectionEnd < 0)
            {
                int header = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
                if (header < 0)
                {
                    lines.Add("[" + section + "]");
                    header = lines.Count - 1;
                }
                sectionEnd = header + 1;
            }
            lines.Insert(sectionEnd, key + "=" + value);
            System.IO.File.WriteAllLines(m_filespec, lines);
        }
    }
}
