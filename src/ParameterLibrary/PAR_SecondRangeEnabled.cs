/*
 * A boolean parameter, false by default, shown under the localized "@Second Range" category and
 * serialized as SecondRangeEnabled when held by a PARGroup or InspectionBase.
 */
using Misc.Attributes;
using Misc.Xml;
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof (PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SecondRangeEnabled : PARAtomSimpleValue<PARCOMPANION_SecondRangeEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }
        /// <summary>
        /// The serialized and editable view of _Value.
        /// </summary>
        [PSerializable]
        [LocalizedCategory(2717, 0, "@Second Range")]
        [PSerializedAs("SecondRangeEnabled")]
        public bool _SecondRangeEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public PAR_SecondRangeEnabled()
        {
            _Value = false;
        }
        public PAR_SecondRangeEnabled(PAR_SecondRangeEnabled src) : base(src)
        {
        }
        /// <summary>
        /// Registers the type through initStatic once, before the type is first used.
        /// </summary>
        static PAR_SecondRangeEnabled()
        {
            initStatic(typeof (PAR_SecondRangeEnabled));
        }
    }
}
