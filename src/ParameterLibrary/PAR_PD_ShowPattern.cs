/*
 * Stores a single show or hide flag, serialized as "ShowPattern", that starts out false for a new
 * instance; copies take their value from the base class.
 */
namespace ParameterLibrary
{
    using PSerialization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;

    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_ShowPattern :
        PARAtomSimpleValue<PARCOMPANION_PD_ShowPattern, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // Plain bool equality, used by the base class when comparing against another value.
            return _Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("ShowPattern")]
        public bool _ShowPattern
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_PD_ShowPattern()
            : base()
        {
            _Value = false;
        }

        public PAR_PD_ShowPattern(PAR_PD_ShowPattern src)
            : base(src)
        { }

        static PAR_PD_ShowPattern()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_ShowPattern));
        }
    }
}
