/*
 * Defines a boolean parameter whose containment attributes list EnhancementsBase instead of
 * InspectionBase. Its value sits in the inherited PARAtomSimpleValue slot, with
 * PARCOMPANION_ColorExtract_Enable as its companion.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
    public class PAR_ColorExtract_Enable : PARAtomSimpleValue<PARCOMPANION_ColorExtract_Enable, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        /// <summary>
        /// The property carries no Category attribute, only its two serialization attributes.
        /// </summary>
        [PSerializable]
        [PSerializedAs("ColorExtractEnable")]
        public bool _ColorExtractEnable
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_ColorExtract_Enable()
            : base()
        {
            // Sets the slot directly, so a new instance reports _ColorExtractEnable as true.
            _Value = true;
        }

        public PAR_ColorExtract_Enable(PAR_ColorExtract_Enable src) : base(src) { }

        static PAR_ColorExtract_Enable()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorExtract_Enable));
        }
    }
}
