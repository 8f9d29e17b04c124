/*
 * Holds one integer inspection parameter as a limited number with a retro-spec mode, built in
 * place from fallback limits. The overrides give the base its limits file name and fallback range.
 * _InternalValue forwards to the serialized property, so base logic and serialization share one
 * field. Static fields and the static constructor run before any instance exists, so every
 * instance starts from settled defaults.
 */
using System;
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.File;

namespace ParameterLibrary
{
    /// <summary>
    /// How many edges may be missed before the inspection fails: fallback range 0 to 100 with
    /// default 5; a limits file named FH_MaxMissedEdges can narrow or replace it. More misses than
    /// the limit fail, so the retro spec reads values below the limit as good.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FH_MaxMissedEdges : PARAtom_LimitedNumberWithRetroSpec<PARCOMPANION_FH_MaxMissedEdges, int>
    {
        /// <summary>
        /// Static readonly values are set before any instance field initializer reads them; the
        /// default of 5 lies inside 0..100.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        private static readonly decimal m_defaultAbsoluteDefault = 5;
        private static readonly FileName s_limitsFileName = "FH_MaxMissedEdges";

        /// <summary>
        /// These overrides pass the base only the file name and the fallback bounds; the default of
        /// 5 is used only when m_value is built.
        /// </summary>
        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Field initializers run before the base constructor body, so m_value already holds these
        /// defaults when base() or base(src) runs. Only the five listed properties are set on the
        /// object made from MakeGarbage(), and the apps range starts out equal to the absolute
        /// range of 0..100.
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
        /// The value is stored under the attribute name FH_MaxMissedEdges, which is the same text
        /// as the limits file name, not under the property name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("FH_MaxMissedEdges")]
        public Limits.LimitedNumber2.WithRetroSpec _MaxMissedEdges
        {
            get { return m_value; }
            set { m_value = value; }
        }

        protected override Limits.LimitedNumber2.WithRetroSpec _InternalValue
        {
            get { return _MaxMissedEdges; }
            set { _MaxMissedEdges = value; }
        }

        public PAR_FH_MaxMissedEdges()
            : base()
        {
        }

        public PAR_FH_MaxMissedEdges(PAR_FH_MaxMissedEdges src)
            : base(src)
        {
        }

        static PAR_FH_MaxMissedEdges()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_MaxMissedEdges));
        }
    }
}
