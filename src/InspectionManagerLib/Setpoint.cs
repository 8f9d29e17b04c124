/*
 * Represents a named setpoint whose value is stored as a string, plus a flag telling whether that
 * value is valid. The flag is set by the constructors: only the name-and-value constructor marks a
 * setpoint valid, and the copy constructor carries the flag over. IntValue parses the string on
 * every read, and LocalizedValue formats that parsed number for display.
 */
using System;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    /// <summary>
    /// Summary description for Setpoint.
    /// </summary>
    public class Setpoint
    {
        string m_Name;
        [PSerialization.Attributes.PSerializedAs("Name")]
        [PSerialization.Attributes.PSerializable()]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        string m_Value;
        [PSerialization.Attributes.PSerializable()]
        [PSerialization.Attributes.PSerializedAs("Value")]
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public int? IntValue //== Value as Int32?
        {
            get  
            { 
                // Empty or non-integer text such as "" or "12.5" fails the parse and yields null
                // rather than throwing.
                if (int.TryParse(Value, out var ret)) return ret;
                else return null;
            }
        }

        public Literal LocalizedValue
        {
            get
            {
                // A null IntValue is formatted as 0, so an unset or non-numeric value displays the
                // same as a real zero.
                return (Literal)Misc.Text.Number.Format(IntValue ?? 0);
            }
        }

        bool m_IsValid;
        [PSerialization.Attributes.PSerializedAs("IsValid")]
        [PSerialization.Attributes.PSerializable()]
        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }

        public Setpoint()
        {
            m_Name = "";
            m_Value = "";
            m_IsValid = false;
        }

        /// <summary>
        /// Source is dereferenced directly, so it must not be null.
        /// </summary>
        public Setpoint(Setpoint Source)
        {
            m_Name = Source.Name;
            m_Value = Source.Value;
            m_IsValid = Source.IsValid;
        }

        public Setpoint(String Name)
        {
            m_Name = Name;
            m_Value = "";
            m_IsValid = false;
        }

        /// <summary>
        /// Marks the setpoint valid whatever the text is, even if Value is empty or non-numeric.
        /// </summary>
        public Setpoint(string Name, string Value)
        {
            m_Name = Name;
            m_Value = Value;
            m_IsValid = true;
        }

    }
}
