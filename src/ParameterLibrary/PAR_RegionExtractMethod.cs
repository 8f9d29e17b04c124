/*
 * Wraps a RemoteClassLib.RegionExtraction choice as a simple parameter serialized as
 * RegionExtractMethod. AssignedFromFile records whether the value has been set through its
 * property.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_RegionExtractMethod : PARAtomSimpleValue<PARCOMPANION_RegionExtractMethod, RemoteClassLib.RegionExtraction>
    {
        public PAR_RegionExtractMethod()
        {
        }

        public PAR_RegionExtractMethod(PAR_RegionExtractMethod src)
            : base(src)
        {
        }

        [PSerializable]
        [PSerializedAs("RegionExtractMethod")]
        public RemoteClassLib.RegionExtraction _RegionExtractMethod
        {
            get { return _Value; }
            // Every assignment through this setter raises the flag, including one that stores the
            // value already held. Setting _Value directly leaves the flag alone.
            set { _Value = value; AssignedFromFile = true; }
        }

        /// <summary>Set once the value was read from a part program (or assigned); a copy starts without it.</summary>
        public bool AssignedFromFile = false;

        static PAR_RegionExtractMethod()
        {
            PARLibraryElement.initStatic(typeof(PAR_RegionExtractMethod));
        }

        protected override bool ValueEquals(RemoteClassLib.RegionExtraction rhs)
        {
            // Compares with ==, so two values count as equal exactly when RegionExtraction's
            // equality says so.
            return _Value == rhs;
        }
    }
}
