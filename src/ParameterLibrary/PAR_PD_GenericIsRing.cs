/*
 * Stores a single on/off setting, serialized as "IsRing", that starts out false for a new
 * instance; the copy constructor leaves the value to the base class.
 */
namespace ParameterLibrary
{
    using PSerialization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib.Attributes;

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_GenericIsRing :
        PARAtomSimpleValue<PARCOMPANION_PD_GenericIsRing, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // Plain bool comparison, used by the base class to test this setting against another
            // value.
            return _Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("IsRing")]
        public bool _IsRing
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_PD_GenericIsRing()
            : base()
        {
            _Value = false;
        }

        public PAR_PD_GenericIsRing(PAR_PD_GenericIsRing src)
            : base(src)
        { }

        static PAR_PD_GenericIsRing()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericIsRing));
        }
    }
}
