/*
 * A boolean parameter that defaults to false and is exposed as _NoDotFromFeature. It is serialized
 * as "NoDotFromFeature" when contained by a PARGroup or InspectionBase.
 */
using Misc.Attributes;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CD_NoDotFromFeature : PARAtomSimpleValue<PARCOMPANION_CD_NoDotFromFeature,bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // Two values are equal exactly when the stored flag matches rhs.
            return this._Value == rhs;
        }

        [LocalizedCategory(3789, 0, "@Setup")]
        [PSerializable]
        [PSerializedAs("NoDotFromFeature")]
        public bool _NoDotFromFeature
        { 
            get { return _Value; } 
            set { _Value = value; } 
        }

        static PAR_CD_NoDotFromFeature()
        {
            // The type is registered once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CD_NoDotFromFeature));
        }

        public PAR_CD_NoDotFromFeature()
        {
            // A new instance starts as false; the copy constructor takes its value from the source
            // instead.
            _Value = false;
        }

        public PAR_CD_NoDotFromFeature(PAR_CD_NoDotFromFeature src)
            : base(src)
        {
        }
    }
}
