/*
 * Stores an on/off flag for inspections. It is false on creation and copied from the source when
 * cloned. It is saved as BMIDRejectUnknowns when held by a PARGroup or InspectionBase. Equality is
 * a direct bool comparison, and the static constructor calls initStatic to register the type.
 */
using PSerialization.Attributes;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_BMIDRejectUnknowns : PARAtomSimpleValue<PARCOMPANION_BMIDRejectUnknowns, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        [PSerializable] [PSerializedAs("BMIDRejectUnknowns")]
        public bool _BMIDRejectUnknowns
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

        public PAR_BMIDRejectUnknowns()
            : base()
        {
            _Value = false;
        }

        public PAR_BMIDRejectUnknowns(PAR_BMIDRejectUnknowns src)
            : base(src)
        {
        }

        static PAR_BMIDRejectUnknowns()
        {
            initStatic(typeof(PAR_BMIDRejectUnknowns));
        }
    }
}
