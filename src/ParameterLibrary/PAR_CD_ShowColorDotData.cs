/*
 * A boolean parameter that defaults to false and is serialized as "ShowColorDotData" when
 * contained by a PARGroup or InspectionBase. Its metadata comes from
 * PARCOMPANION_CD_ShowFeatureData.
 */
using Misc.Attributes;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CD_ShowColorDotData : PARAtomSimpleValue<PARCOMPANION_CD_ShowFeatureData,bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // The value matches only when the flag equals rhs.
            return this._Value == rhs;
        }

        [LocalizedCategory(3789, 0, "@Setup")]
        [PSerializable]
        [PSerializedAs("ShowColorDotData")]
        public bool _ShowColorDotData
        { 
            get { return _Value; } 
            set { _Value = value; } 
        }

        static PAR_CD_ShowColorDotData()
        {
            // The type is registered once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_CD_ShowColorDotData));
        }

        public PAR_CD_ShowColorDotData()
        {
            // A new instance starts as false; a copy takes the source's value through the base
            // class.
            _Value = false;
        }

        public PAR_CD_ShowColorDotData(PAR_CD_ShowColorDotData src)
            : base(src)
        {
        }
    }
}
