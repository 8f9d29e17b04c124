/*
 * Defines a FillReferenceRegion parameter stored in the inherited PARAtomSimpleValue slot and
 * paired with PARCOMPANION_FH_ReferenceRegion. Its serialized name, FillReferenceRegion, comes
 * from the property's PSerializedAs attribute, not from the class name.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FH_ReferenceRegion : PARAtomSimpleValue<PARCOMPANION_FH_ReferenceRegion, FillReferenceRegion>
    {
        /// <summary>
        /// Compares enum members by their underlying values with ==.
        /// </summary>
        protected override bool ValueEquals(FillReferenceRegion rhs)
        {
            return (_Value == rhs);
        }
        
        [PSerializable]
        [PSerializedAs("FillReferenceRegion")]
        [LocalizedCategory(3789, 0, "@Setup")]
        public FillReferenceRegion _FillReferenceRegion
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FH_ReferenceRegion()
            : base()
        {
            // A new instance starts at FRR_EFFECTIVE_VOLUME, written through the property setter
            // after base() has run.
            _FillReferenceRegion = FillReferenceRegion.FRR_EFFECTIVE_VOLUME;
        }

        public PAR_FH_ReferenceRegion(PAR_FH_ReferenceRegion src) : base(src) { }

        static PAR_FH_ReferenceRegion()
        {
            // Runs once per type before first use, handing this type to
            // PARLibraryElement.initStatic.
            PARLibraryElement.initStatic(typeof(PAR_FH_ReferenceRegion));
        }
    }
}
