using System;
using System.Globalization;
using System.Xml;
using Selmerix.Localization;
using Misc.Text;
using Misc.Enumerations;

namespace LaneConfigurationLib
{
    /// <summary>
    /// Parses the text of a configuration file's elements. A value that does not parse is recorded
    /// (with the element's text and the owner named at construction) instead of throwing, and the
    /// target keeps its value; HasErrors tells the caller, WriteToLog writes the errors.
    /// </summary>
    public class ConfigValueParser
    {
        private readonly string m_owner;
        private readonly Message.Recorder m_errors = new Message.Recorder();

        public ConfigValueParser(string owner)
        {
            m_owner = owner;
        }

        public bool HasErrors()
        {
            return m_errors.Count > 0;
        }

        public void WriteToLog()
        {
            m_errors.writeToLog();
        }

        /// <summary>Parses the reader's text as T; returns valueOnError when it does not parse.</summary>
        public T Parse<T>(XmlReader reader, T valueOnError)
        {
            T value = valueOnError;
            Parse(reader, ref value);
            return value;
        }

        public bool Parse<T>(XmlReader reader, ref T value)
        {
            try
            {
                string text = reader.Value.Trim();
                value = typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), text) : (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                AddError(reader, typeof(T));
                return false;
            }
        }

        public bool ParseEnum<T>(XmlReader reader, ref T value) where T : struct
        {
            T parsed;
            if (EnumHelper.TryParse(reader.Value.Trim(), value, out parsed))
            {
                value = parsed;
                return true;
            }
            AddError(reader, typeof(T));
            return false;
        }

        private void AddError(XmlReader reader, Type type)
        {
            m_errors.add(MsgType.Warning, Msg.L("@{0}: the value '{1}' is not a valid {2}.", m_owner, reader.Value, type.Name));
        }
    }
}
