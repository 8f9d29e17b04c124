/*
 * Declares an integer detection threshold whose value object also carries a retro limits mode. The
 * three overrides give the base class the fallback limits and the file name. m_value is the single
 * live value, shared by the serializer and the base class through _NylonDetectionThreshold. The
 * static constructor registers the type once, before the type is first used.
 */
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Limits = InspectionManagerLib.Limits;
using Misc.File;

namespace ParameterLibrary
{
    /// <summary>
    /// The nylon-barrier reading above which a part fails, range 0 to 100 with default 50; a limits
    /// file named NylonDetectionThreshold can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_NylonDetectionThreshold : PARAtom_LimitedNumberWithRetroSpec<PARCOMPANION_NylonDetectionThreshold, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        /// <summary>
        /// The default 50 is the midpoint of the 0 to 100 fallback range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 50;
        private static readonly FileName s_limitsFileName = "NylonDetectionThreshold";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// This builds the WithRetroSpec variant with BelowLimitGood, the mode opposite to
        /// MinimumCenterStrength's AboveLimitGood. C# runs this initializer before the base
        /// constructor, so the value is set during construction. The apps range starts as the full
        /// 0 to 100.
        /// </summary>
        private Limits.LimitedNumber2.WithRetroSpec m_value =
            Init.Type<Limits.LimitedNumber2.WithRetroSpec>(() => new Limits.LimitedNumber2.WithRetroSpec(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            ParameterLib.RetroLimitsMode.BelowLimitGood,
            typeof(int)));

        /// <summary>
        /// The value is serialized as NylonDetectionThreshold, the same text as the limits file
        /// name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("NylonDetectionThreshold")]
        public Limits.LimitedNumber2.WithRetroSpec _NylonDetectionThreshold
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// The property type must stay WithRetroSpec to match the retro base class's generic value
        /// type. Reads and writes go straight to m_value.
        /// </summary>
        protected override Limits.LimitedNumber2.WithRetroSpec _InternalValue
        {
            get { return _NylonDetectionThreshold; }
            set { _NylonDetectionThreshold = value; }
        }

        public PAR_NylonDetectionThreshold()
            : base()
        {
        }

        /// <summary>
        /// This constructor adds no copying. m_value is a fresh default before base(src) runs.
        /// </summary>
        public PAR_NylonDetectionThreshold(PAR_NylonDetectionThreshold src)
            : base(src)
        {
        }

        static PAR_NylonDetectionThreshold()
        {
            PARLibraryElement.initStatic(typeof(PAR_NylonDetectionThreshold));
        }
    }
}
