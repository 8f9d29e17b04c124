/*
 * Wraps a part program name as an immutable value that sorts, equates and hashes by that name, so
 * descriptors can be ordered or used as keys. A null name is the state of the shared Empty
 * instance, and it prints as an empty string.
 */
using System;

namespace LogReading
{
    public class PartProgramDescriptor
        :IComparable<PartProgramDescriptor>
    {
        #region Construction and finalization

        public PartProgramDescriptor(string partProgramName)
        {
            m_partProgramName = partProgramName;
        }
        #endregion

        #region Framework overrides

        public override string ToString()
        {
            if (m_partProgramName == null)
            {
                return "";
            }
            return m_partProgramName;
        }
        #endregion

        #region IComparable and equality testing

        /// <summary>
        /// Explicit implementation, so it is reachable only through the
        /// IComparable&lt;PartProgramDescriptor&gt; interface, such as from generic sorting. Any
        /// instance sorts after a null reference, and String.Compare puts a null name before every
        /// other name, so Empty sorts first.
        /// </summary>
        int IComparable<PartProgramDescriptor>.CompareTo(PartProgramDescriptor other)
        {
            if (other == null)
            {
                return( 1 );
            }
            return String.Compare(_PartProgramName, other._PartProgramName);
        }
        public static bool operator ==(PartProgramDescriptor lhs, PartProgramDescriptor rhs)
        {
            // The reference check covers two null references and the same object. The next two
            // checks stop the name comparison from reading through null.
            if (Object.ReferenceEquals(lhs, rhs))
            {
                return (true);
            }
            if (Object.ReferenceEquals(lhs, null))
            {
                return (false);
            }
            if (Object.ReferenceEquals(null, rhs))
            {
                return (false);
            }
            return (lhs._PartProgramName == rhs._PartProgramName);
        }
        public static bool operator !=(PartProgramDescriptor lhs, PartProgramDescriptor rhs)
        {
            return !(lhs == rhs);
        }
        public override bool Equals(object obj)
        {
            PartProgramDescriptor rhs = obj as PartProgramDescriptor;
            return this == rhs;
        }
        public override int GetHashCode()
        {
            // A null name hashes to 0, which keeps Empty consistent with ==, since == treats two
            // null names as equal.
            if (_PartProgramName == null)
            {
                return (0);
            }
            return (_PartProgramName.GetHashCode());
        }
        #endregion

        #region Properties

        public string _PartProgramName
        {
            get
            {
                return (m_partProgramName);
            }
        }
        public static PartProgramDescriptor Empty
        {
            get
            {
                return (s_empty);
            }
        }
        #endregion

        #region Fields

        private readonly string m_partProgramName;
        #endregion

        #region Static member variables

        /// <summary>
        /// Built with a null name, so it equals any other descriptor made from null.
        /// </summary>
        private static readonly PartProgramDescriptor s_empty = new PartProgramDescriptor(null);
        #endregion
    }
}
