/*
 * Holds one on/off bias-subtraction parameter built on the generic PARAtomSimpleValue base. The
 * _SubtractBiasEnabled property reads and writes the base's _Value and is saved under the name
 * SubtractBiasEnabled rather than the property name. A newly made instance is enabled.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;


namespace ParameterLibrary
{
    /// <summary>
    /// On/off setting for bias subtraction; it is inherited and saved only when contained by a
    /// PARGroup or an InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ANC_SubtractBiasEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_SubtractBiasEnabled, bool>
    {
        static PAR_ANC_SubtractBiasEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ANC_SubtractBiasEnabled));
        }

        [Category("`Subtract Bias Filter")]
        [PSerializable]
        [PSerializedAs("SubtractBiasEnabled")]
        public bool _SubtractBiasEnabled
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        /// <summary>
        /// Defaults to on.
        /// </summary>
        public PAR_ANC_SubtractBiasEnabled()
        {
            // The copy constructor below skips this assignment and leaves the value to the base
            // constructor.
            _Value = true;
        }

        /// <summary>
        /// This class declares no fields, so base(src) is the only copying step.
        /// </summary>
        public PAR_ANC_SubtractBiasEnabled(PAR_ANC_SubtractBiasEnabled src)
            : base(src)
        {
        }

    }

}
