/*
 * A boolean parameter, false by default, shown under the localized "@Limit Status" category and
 * serialized as VerticeDeviationEnabled when held by a PARGroup or InspectionBase.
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
    public class PAR_SC_VerticeDeviationEnabled : PARAtomSimpleValue<PARCOMPANION_SC_VerticeDeviationEnabled, bool>
    {
        /// <summary>
        /// Equality is a plain comparison of the stored flag with rhs.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }
        /// <summary>
        /// The serialized and editable view of _Value.
        /// </summary>
        [PSerializable]
        [LocalizedCategory(2715, 0, "@Limit Status")]
        [PSerializedAs("VerticeDeviationEnabled")]
        public bool _VerticeDeviationEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public PAR_SC_VerticeDeviationEnabled()
        {
            _Value = false;
        }
        public PAR_SC_VerticeDeviationEnabled(PAR_SC_VerticeDeviationEnabled src) : base(src)
        {
        }
        /// <summary>
        /// Registers the type through initStatic once, before the type is first used.
        /// </summary>
        static PAR_SC_VerticeDeviationEnabled()
        {
            initStatic(typeof(PAR_SC_VerticeDeviationEnabled));
        }
    }
}
