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
    /// Fallback range -180 to 180, with the limits at -10 and 10 by default; a limits file named AngleOffsetLimits can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_AngleOffsetLimits : PARAtom_ScalarLimitsWithRetroSpec<PARCOMPANION_AngleOffsetLimits, double>
    {
        private static readonly decimal m_defaultAbsoluteMin = -180;
        private static readonly decimal m_defaultAbsoluteMax = 180;
        private static readonly FileName s_limitsFileName = "AngleOffsetLimits";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        private Limits.ScalarLimits2.WithRetroSpec m_value =
            Init.Type<Limits.ScalarLimits2.WithRetroSpec>(() => new Limits.ScalarLimits2.WithRetroSpec(new Limits.ParameterScalarLimitsDefaults(Limits.ParameterScalarLimitsDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Low = -10,
                                                                               _High = 10
            },
            ParameterLib.RetroLimitsMode.Inclusive,
            typeof(double)));

        [PSerializable]
        [PSerializedAs("AngleOffsetLimits")]
        public Limits.ScalarLimits2.WithRetroSpec _AngleOffsetLimits
        {
            get { return m_value; }
            set { m_value = value; }
        }

        protected override Limits.ScalarLimits2.WithRetroSpec _InternalValue
        {
            get { return _AngleOffsetLimits; }
            set { _AngleOffsetLimits = value; }
        }

        public PAR_AngleOffsetLimits()
            : base()
        {
        }

        public PAR_AngleOffsetLimits(PAR_AngleOffsetLimits src)
            : base(src)
        {
        }

        static PAR_AngleOffsetLimits()
        {
            PARLibraryElement.initStatic(typeof(PAR_AngleOffsetLimits));
        }
    }
}
