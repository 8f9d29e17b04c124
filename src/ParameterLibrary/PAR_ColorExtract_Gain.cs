/*
 * Declares a double-valued limited-number parameter atom for a gain. Static fields give the
 * fallback range of 0.1 to 10, the default of 1 and the limits file name Gain. The overrides pass
 * these to the generic base. The one value field is shared by the base, through _InternalValue,
 * and by serialization, through _Gain.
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
    /// Fallback range 0.1 to 10 with default 1; a limits file named Gain can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ColorExtract_Gain : PARAtom_LimitedNumber<PARCOMPANION_ColorExtract_Gain, double>
    {
        /// <summary>
        /// The decimal literal 0.1m keeps the lower bound exact, with none of the rounding a double
        /// would bring.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0.1m;
        private static readonly decimal m_defaultAbsoluteMax = 10;
        private static readonly decimal m_defaultAbsoluteDefault = 1;
        private static readonly FileName s_limitsFileName = "Gain";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Seeded before base() with bounds 0.1 to 10, an equal apps range and value 1.
        /// typeof(double) matches the double type argument, so fractional gains such as 2.5 can be
        /// held.
        /// </summary>
        private Limits.LimitedNumber2 m_value =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            typeof(double)));

        [PSerializable]
        [PSerializedAs("Gain")]
        public Limits.LimitedNumber2 _Gain
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Forwards to _Gain, so the base and serialization share one field.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _Gain; }
            set { _Gain = value; }
        }

        public PAR_ColorExtract_Gain()
            : base()
        {
        }

        /// <summary>
        /// The default m_value is built by the field initializer before this runs; whatever copying
        /// happens is left to base(src).
        /// </summary>
        public PAR_ColorExtract_Gain(PAR_ColorExtract_Gain src)
            : base(src)
        {
        }

        /// <summary>
        /// The static constructor runs once per type, before first use, after the static fields are
        /// set.
        /// </summary>
        static PAR_ColorExtract_Gain()
        {
            PARLibraryElement.initStatic(typeof(PAR_ColorExtract_Gain));
        }
    }
}
