/*
 * Holds a single boolean parameter that starts as false. Equality is a plain value comparison. The
 * stored value is exposed through one property that serializes as ShowPatternLearned, so it is
 * kept apart from the ShowPattern flag.
 */
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// True if the Teach Learned Color Maps are being displayed.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HPR_ShowPatternLearned : PARAtomSimpleValue<PARCOMPANION_HPR_ShowPatternLearned, bool>
    {
        /// <summary>
        /// A match requires the same bool on both sides, with no tolerance or conversion.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        [PSerialization.Attributes.PSerializedAs("ShowPatternLearned")]
        [PSerialization.Attributes.PSerializable]
        public bool _ShowPatternLearned
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_HPR_ShowPatternLearned() { _Value = false; }
        public PAR_HPR_ShowPatternLearned(PAR_HPR_ShowPatternLearned src) : base(src) { }

        /// <summary>
        /// Runs once per type, before first use, and hands this exact type to initStatic.
        /// </summary>
        static PAR_HPR_ShowPatternLearned() { PARLibraryElement.initStatic(typeof(PAR_HPR_ShowPatternLearned)); }
    }
}
