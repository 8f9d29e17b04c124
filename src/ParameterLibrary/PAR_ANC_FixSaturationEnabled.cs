/*
 * Holds one on/off saturation-correction parameter on top of the generic PARAtomSimpleValue base,
 * which keeps the value in _Value. The _FixSaturationEnabled property only forwards to _Value and
 * is saved under the name FixSaturationEnabled. A new instance starts enabled, and copying is left
 * wholly to the base constructor.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;


namespace ParameterLibrary
{
    /// <summary>
    /// On/off setting for saturation correction; it is inherited and saved only when contained by a
    /// PARGroup or an InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ANC_FixSaturationEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_FixSaturationEnabled, bool>
    {
        static PAR_ANC_FixSaturationEnabled()
        {
            // Passes this exact type to the library setup from the static constructor, which the
            // runtime runs once before first use.
            PARLibraryElement.initStatic(typeof(PAR_ANC_FixSaturationEnabled));
        }

        [PSerializable]
        [PSerializedAs("FixSaturationEnabled")]
        [Category("`Fix Saturation")]
        public bool _FixSaturationEnabled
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
        public PAR_ANC_FixSaturationEnabled()
        {
            _Value = true;
        }

        /// <summary>
        /// This class declares no fields, so base(src) is the only copying step.
        /// </summary>
        public PAR_ANC_FixSaturationEnabled(PAR_ANC_FixSaturationEnabled src)
            : base(src)
        {
        }

    }

}
