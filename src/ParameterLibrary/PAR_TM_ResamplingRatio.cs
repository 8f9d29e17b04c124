/*
 * Holds an integer resampling ratio as a limited number whose limits file name depends on the
 * owner's camera dimensions. When CreateDefaults finds no value yet, it builds one with an
 * absolute and apps range of 0 to 90 and a value of 20, then lets the base finish. The base reads
 * and writes that value through _InternalValue, which is the same field that is serialized.
 */
using System.ComponentModel;
using System.Drawing;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using InspectionManagerLib;
using Logging;
using Misc.File;
using Misc;
using System.Windows.Forms;
using RemoteClassLib;

namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_ResamplingRatio : PARAtom_LimitedNumber<PARCOMPANION_TM_ResamplingRatio, int> {

        static readonly decimal m_defaultAbsoluteMin = 0;
        static readonly decimal m_defaultAbsoluteMax = 90;
        static readonly decimal m_defaultRatio = 20;

        private static readonly FileName s_limitsFileName = "ResamplingRatio";

        InspectionManagerLib.Limits.LimitedNumber2 m_resamplingRatio;

        /// <summary>
        /// Built by SensorHelper.MakeFileName from the base name and the owner's camera dimensions,
        /// so reading it needs _Owner set.
        /// </summary>
        protected override FileName _LimitsFileName {
            get {
                return ParameterLib.SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix);
            }
        }

        protected override decimal _DefaultAbsoluteMin {
            get { return 0m; }
        }

        protected override decimal _DefaultAbsoluteMax {
            get { return 90m; }
        }

        /// <summary>
        /// Seeds the defaults from MakeGarbage, then overwrites range and value. The apps limits
        /// copy the absolute ones, so the usable range is the full 0 to 90, with 20 as the start
        /// value.
        /// </summary>
        private static InspectionManagerLib.Limits.LimitedNumber2 CreateResamplingRatio( Size cameraDimensions_pix ) {
            var d = new InspectionManagerLib.Limits.ParameterScalarDefaults(InspectionManagerLib.Limits.ParameterScalarDefaults.MakeGarbage());
            d._AbsoluteMin = 0;
            d._AbsoluteMax = 90;
            d._AppsMin = d._AbsoluteMin;
            d._AppsMax = d._AbsoluteMax;
            d._Value = 20;
            return new InspectionManagerLib.Limits.LimitedNumber2(d, typeof(int));
        }

        [Category("`Perform Orientation")]
        [OptionalViewRoot("`Perform Orientation")]
        [PSerializable]
        [PSerializedAs("ResamplingRatio")]
        public InspectionManagerLib.Limits.LimitedNumber2 _ResamplingRatio {
            get { return m_resamplingRatio; }
            set { m_resamplingRatio = value; }
        }

        /// <summary>
        /// Routes the base class's value access to _ResamplingRatio.
        /// </summary>
        protected override InspectionManagerLib.Limits.LimitedNumber2 _InternalValue {
            get { return _ResamplingRatio; }
            set { _ResamplingRatio = value; }
        }

        public PAR_TM_ResamplingRatio()
            : base() {
        }

        public PAR_TM_ResamplingRatio( PAR_TM_ResamplingRatio src )
            : base(src) {
        }

        static PAR_TM_ResamplingRatio() {
            PARLibraryElement.initStatic(typeof(PAR_TM_ResamplingRatio));
        }

        public override void CreateDefaults( ref Log.LogEntryList msgs ) {
            // Creates the value only when none exists, so one already set is kept; _Owner must be
            // set for this branch.
            if (object.ReferenceEquals(m_resamplingRatio, null)) {
                m_resamplingRatio = CreateResamplingRatio(_Owner._CameraDimensions_pix);
            }

            base.CreateDefaults(ref msgs);
        }
    }
}
