/*
 * Marks an enum type with one EnumMode, fixed when the attribute is built and read back through
 * _Mode.
 */
using System;

namespace Misc.Attributes {
    [AttributeUsage( AttributeTargets.Enum )]
    public class DefaultEnumModeAttribute : Attribute {

        private readonly EnumMode m_mode;
        public EnumMode _Mode {
            get { return m_mode; }
        }

        public DefaultEnumModeAttribute( EnumMode mode ) {
            m_mode = mode;
        }

    }
}
