/*
 * Declares an integer minimum-strength setting whose value object also carries a retro limits
 * mode. The fallback limits reach the base class through the three overrides. m_value is the
 * single live value that the serializer and the base class share through _MinimumCenterStrength.
 * The static constructor registers the type once, before the type is first used.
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
    /// Fallback range 0 to 100 with default 10; a limits file named MinimumCenterStrength can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_MinimumCenterStrength : PARAtom_LimitedNumberWithRetroSpec<PARCOMPANION_MinimumCenterStrength, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        /// <summary>
        /// The default 10 lies inside the 0 to 100 fallback range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 10;
        private static readonly FileName s_limitsFileName = "MinimumCenterStrength";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// This builds the WithRetroSpec variant, which takes a RetroLimitsMode between the
        /// defaults and the value type. It passes AboveLimitGood, the opposite of
        /// NylonDetectionThreshold's BelowLimitGood. C# runs this initializer before the base
        /// constructor, so the value is never null during construction.
        /// </summary>
        private Limits.LimitedNumber2.WithRetroSpec m_value =
            Init.Type<Limits.LimitedNumber2.WithRetroSpec>(() => new Limits.LimitedNumber2.WithRetroSpec(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            ParameterLib.RetroLimitsMode.AboveLimitGood,
            typeof(int)));

        /// <summary>
        /// The value is serialized as MinimumCenterStrength, the same text as the limits file name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("MinimumCenterStrength")]
        public Limits.LimitedNumber2.WithRetroSpec _MinimumCenterStrength
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// The property type must stay WithRetroSpec to match the retro base class's generic value
        /// type. Reads and writes go straight through to m_value.
        /// </summary>
        protected override Limits.LimitedNumber2.WithRetroSpec _InternalValue
        {
            get { return _MinimumCenterStrength; }
            set { _MinimumCenterStrength = value; }
        }

        public PAR_MinimumCenterStrength()
            : base()
        {
        }

        /// <summary>
        /// Nothing is copied in this constructor. m_value is already a fresh default when base(src)
        /// runs.
        /// </summary>
        public PAR_MinimumCenterStrength(PAR_MinimumCenterStrength src)
            : base(src)
        {
        }

        static PAR_MinimumCenterStrength()
        {
            PARLibraryElement.initStatic(typeof(PAR_MinimumCenterStrength));
        }
    }
}
