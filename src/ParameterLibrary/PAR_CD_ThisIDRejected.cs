/*
 * A boolean parameter that defaults to false and is exposed as _ThisIDRejected. It is serialized
 * under "ThisIDRejected" when contained by a PARGroup or InspectionBase.
 */
using Misc.Attributes;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CD_ThisIDRejected : PARAtomSimpleValue<PARCOMPANION_CD_ThisIDRejected,bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // Equality is a direct comparison of the stored flag with rhs.
            return this._Value == rhs;
        }

        [LocalizedCategory(3789, 0, "@Setup")]
        [PSerializable]
        [PSerializedAs("ThisIDRejected")]
        public bool _ThisIDRejected
        { 
            get { return _Value; } 
            set { _Value = value; } 
        }

        static PAR_CD_ThisIDRejected()
        {
            // The type is registered once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CD_ThisIDRejected));
        }

        public PAR_CD_ThisIDRejected()
        {
            // A new instance starts as false; the copy constructor takes the source's value
            // instead.
            _Value = false;
        }

        public PAR_CD_ThisIDRejected(PAR_CD_ThisIDRejected src)
            : base(src)
        {
        }
    }
}
