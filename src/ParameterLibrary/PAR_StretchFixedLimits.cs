/*
 * An integer range parameter of type Range2, whose defaults sit in the static fields. Each new
 * instance starts with a range that covers the whole fallback span. The same value is reached as
 * the serialized StretchFixedLimits property and as the base's _InternalValue.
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
    /// Fallback range 0 to 255, with 0 to 255 accepted by default; a limits file named StretchFixedLimits can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_StretchFixedLimits : PARAtom_Range<PARCOMPANION_StretchFixedLimits, int>
    {
        /// <summary>
        /// Static readonly fields are set before any instance exists, so the instance initializer
        /// below always reads 0 and 255 from them.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 255;
        private static readonly FileName s_limitsFileName = "StretchFixedLimits";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// In C#, field initializers run before the base constructor, so this starting range is in
        /// place before base(src) runs in the copy constructor. The object initializer runs after
        /// the ParameterIntervalDefaults constructor. The six fields set here therefore override
        /// whatever MakeGarbage() supplied, and every other field keeps that seed.
        /// </summary>
        private Limits.Range2 m_value =
            Init.Type<Limits.Range2>(() => new Limits.Range2(new Limits.ParameterIntervalDefaults(Limits.ParameterIntervalDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Min = 0,
                                                                               _Max = 255
            },
            typeof(int)));

        [PSerializable]
        [PSerializedAs("StretchFixedLimits")]
        public Limits.Range2 _StretchFixedLimits
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This points the base class at the same field as _StretchFixedLimits.
        /// </summary>
        protected override Limits.Range2 _InternalValue
        {
            get { return _StretchFixedLimits; }
            set { _StretchFixedLimits = value; }
        }

        public PAR_StretchFixedLimits()
            : base()
        {
        }

        public PAR_StretchFixedLimits(PAR_StretchFixedLimits src)
            : base(src)
        {
        }

        static PAR_StretchFixedLimits()
        {
            PARLibraryElement.initStatic(typeof(PAR_StretchFixedLimits));
        }
    }
}
