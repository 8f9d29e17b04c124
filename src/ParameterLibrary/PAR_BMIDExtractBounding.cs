/*
 * Stores one on/off flag for an inspection. It is off for a new instance and takes the source's
 * value when copied. It is saved as BMIDExtractBounding when held by a PARGroup or InspectionBase,
 * and the static constructor registers the type via initStatic.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDExtractBounding : PARAtomSimpleValue<PARCOMPANION_BMIDExtractBounding, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializable] [PSerializedAs("BMIDExtractBounding")]
        public bool _BMIDExtractBounding
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// Only a new instance is forced to false; the copy constructor leaves _Value as base(src)
        /// set it.
        /// </summary>
        public PAR_BMIDExtractBounding()
            : base()
        {
            _Value = false;
        }

        public PAR_BMIDExtractBounding(PAR_BMIDExtractBounding src)
            : base(src)
        {
        }

        static PAR_BMIDExtractBounding()
        {
            initStatic(typeof(PAR_BMIDExtractBounding));
        }
    }
}
