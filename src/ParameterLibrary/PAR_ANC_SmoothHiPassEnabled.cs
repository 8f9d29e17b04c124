/*
 * Defines a boolean parameter that switches the smooth high-pass filter on or off, exposing the
 * base class's _Value through a property serialized as SmoothHiPassEnabled.
 */
using PSerialization.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;


namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_ANC_SmoothHiPassEnabled : PARAtomSimpleValue<PARCOMPANION_ANC_SmoothHiPassEnabled, bool>
    {
        /// <summary>
        /// Registers the type with PARLibraryElement once, before the first instance is made or a
        /// static member is used.
        /// </summary>
        static PAR_ANC_SmoothHiPassEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_ANC_SmoothHiPassEnabled));
        }

        [Category("`Smooth HiPass Filter")]
        [PSerializable]
        [PSerializedAs("SmoothHiPassEnabled")]
        public bool _SmoothHiPassEnabled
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
        /// Unlike the Butterworth flag, this one starts enabled.
        /// </summary>
        public PAR_ANC_SmoothHiPassEnabled()
        {
            _Value = true;
        }

        /// <summary>
        /// The class adds no fields, so the base copy constructor does all the copying.
        /// </summary>
        public PAR_ANC_SmoothHiPassEnabled(PAR_ANC_SmoothHiPassEnabled src)
            : base(src)
        {
        }

    }

}
