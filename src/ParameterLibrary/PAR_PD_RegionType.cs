/*
 * Stores the region's shape choice as a PD_RegionType, serialized under "RegionType", starting at
 * kWindow for a new instance. The copy constructor sets no value itself and leaves the copy to the
 * base class.
 */
namespace ParameterLibrary
{
    using PSerialization;
    using PSerialization.Attributes;
    using static RemoteClassLib.InspectionUpdateCommands;
    using SmartPropertyGridExtendedLib.Attributes;

    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_RegionType :
        PARAtomSimpleValue<PARCOMPANION_PD_RegionType, PD_RegionType>
    {
        protected override bool ValueEquals(PD_RegionType rhs)
        {
            // Enum values compare by their underlying number.
            return _Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("RegionType")]
        public PD_RegionType _RegionType
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_PD_RegionType()
            : base()
        {
            // Only the parameterless constructor sets kWindow.
            _Value = PD_RegionType.kWindow;
        }

        public PAR_PD_RegionType(PAR_PD_RegionType src)
            : base(src)
        { }

        static PAR_PD_RegionType()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_RegionType));
        }
    }
}
