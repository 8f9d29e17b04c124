/*
 * Defines a double-valued limited-number parameter whose one LimitedNumber2 is seeded from three
 * static defaults. Those statics feed both the limit overrides the base class reads and the
 * per-instance initializer, so the fallback range and the starting value agree. The base class
 * reads and writes the value through _InternalValue, which forwards to the serialized property, so
 * every path reaches m_value.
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
    /// Fallback range 0 to 360 with default 360; a limits file named StopAngle_deg can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_Arc_StopAngle_deg : PARAtom_LimitedNumber<PARCOMPANION_Arc_StopAngle_deg, double>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 360;
        /// <summary>
        /// Only the initializer below reads this; no override exposes it to the base class.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 360;
        private static readonly FileName s_limitsFileName = "StopAngle_deg";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Sets the apps range equal to the absolute range, so a new instance holds 360 within 0 to
        /// 360. As an instance field initializer it runs before the base constructor.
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
        [PSerializedAs("StopAngle_deg")]
        public Limits.LimitedNumber2 _StopAngle_deg
        {
            get { return m_value; }
            set { m_value = value; }
        }

        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _StopAngle_deg; }
            set { _StopAngle_deg = value; }
        }

        public PAR_Arc_StopAngle_deg()
            : base()
        {
        }

        /// <summary>
        /// Copies nothing itself; m_value already holds a fresh default when base(src) runs.
        /// </summary>
        public PAR_Arc_StopAngle_deg(PAR_Arc_StopAngle_deg src)
            : base(src)
        {
        }

        static PAR_Arc_StopAngle_deg()
        {
            // C# runs the static field initializers before this body, so initStatic sees the final
            // values.
            PARLibraryElement.initStatic(typeof(PAR_Arc_StopAngle_deg));
        }
    }
}
