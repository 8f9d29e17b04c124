/*
 * Boolean parameter serialized as UsePeakPercentile, true by default for new instances. It may be
 * serialized when contained by a PARGroup or an InspectionBase.
 */
using ParameterLibrary;
using InspectionManagerLib;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_StretchUsePeakPerc : PARAtomSimpleValue<PARCOMPANION_StretchUsePeakPerc, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            // Plain comparison of the stored bool.
            return _Value == rhs;
        }

        [PSerializedAs("UsePeakPercentile"), PSerializable]
        public bool _UsePeakPercentile
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_StretchUsePeakPerc()
            : base()
        {
            // Copies skip this default and keep the source's value.
            _Value = true;
        }

        public PAR_StretchUsePeakPerc(PAR_StretchUsePeakPerc src)
            : base(src)
        {
        }

        static PAR_StretchUsePeakPerc()
        {
            // One-time type registration.
            PARLibraryElement.initStatic(typeof(PAR_StretchUsePeakPerc));
        }
    }
}
