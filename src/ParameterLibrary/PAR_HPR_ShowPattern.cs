/*
 * Holds a single boolean parameter that starts as false. Equality is a plain value comparison. The
 * stored value is read and written through one property that serializes under the name
 * ShowPattern.
 */
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// True if the Teach C-Scans are being displayed.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HPR_ShowPattern : PARAtomSimpleValue<PARCOMPANION_HPR_ShowPattern, bool>
    {
        /// <summary>
        /// Two instances match only when both hold the same flag, compared directly as bools.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        [PSerializedAs("ShowPattern")]
        [PSerializable]
        public bool _ShowPattern
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HPR_ShowPattern() { _Value = false; }
        public PAR_HPR_ShowPattern(PAR_HPR_ShowPattern src) : base(src) { }

        /// <summary>
        /// The runtime runs this once, before the type is first used, to pass the type to
        /// initStatic.
        /// </summary>
        static PAR_HPR_ShowPattern() { PARLibraryElement.initStatic(typeof(PAR_HPR_ShowPattern)); }
    }
}
