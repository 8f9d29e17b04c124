/*
 * Stores a yes/no switch for the first character enhancement as a parameter that is inherited and
 * serialized when held by a PARGroup or an InspectionBase. The serialized property passes reads
 * and writes straight through to the base's _Value, so there is only one stored flag. Equality
 * compares against that value directly.
 */
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeRead_EnableCharacterEnhancement1 : PARAtomSimpleValue<PARCOMPANION_CodeRead_EnableCharacterEnhancement1, bool>
    {
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        [PSerializable]
        [PSerializedAs("EnableCharacterEnhancement1")]
        public bool _EnableCharacterEnhancement1
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CodeRead_EnableCharacterEnhancement1()
            : base()
        {
            // A new instance starts with the switch off, while a copy keeps the source's state
            // through the base copy constructor.
            _Value = false;
        }

        public PAR_CodeRead_EnableCharacterEnhancement1(PAR_CodeRead_EnableCharacterEnhancement1 src)
            : base( src )
        {
        }

        static PAR_CodeRead_EnableCharacterEnhancement1()
        {
            // Registers the type with PARLibraryElement on first use.
            PARLibraryElement.initStatic(typeof(PAR_CodeRead_EnableCharacterEnhancement1));
        }
    }
}
