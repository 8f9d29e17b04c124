/*
 * Declares a double-valued limited-number parameter atom for calibration size. Static decimals
 * hold the fallback bounds, the default and the limits file name, and the overrides hand the
 * bounds and file name to the generic base. The current value lives in m_value: the base reaches
 * it through _InternalValue, and serialization reaches it through _CalibrationSize. Both paths end
 * at the same field, so a value set through one is seen through the other.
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
    /// Fallback range 0.001 to 100000 with default 1; a limits file named CalibrationSize can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CalibrationSize : PARAtom_LimitedNumber<PARCOMPANION_CalibrationSize, double>
    {
        /// <summary>
        /// The m suffix makes 0.001 an exact decimal; the other two bounds convert from integer
        /// literals.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0.001m;
        private static readonly decimal m_defaultAbsoluteMax = 100000;
        private static readonly decimal m_defaultAbsoluteDefault = 1;
        private static readonly FileName s_limitsFileName = "CalibrationSize";

        /// <summary>
        /// These overrides return the same static fields that seed m_value, so the base's fallback
        /// bounds and the initial value always agree.
        /// </summary>
        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Instance field initializers run before the base constructor, so m_value already holds a
        /// value when base() executes. It is seeded with an absolute range of 0.001 to 100000, an
        /// apps range equal to it, and value 1.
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
        [PSerializedAs("CalibrationSize")]
        public Limits.LimitedNumber2 _CalibrationSize
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Forwards to _CalibrationSize, so the base edits the same field that is serialized under
        /// the name CalibrationSize.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _CalibrationSize; }
            set { _CalibrationSize = value; }
        }

        public PAR_CalibrationSize()
            : base()
        {
        }

        public PAR_CalibrationSize(PAR_CalibrationSize src)
            : base(src)
        {
        }

        /// <summary>
        /// A static constructor runs once, before the first instance or static member is used, so
        /// initStatic gets this type with the static fields above already set.
        /// </summary>
        static PAR_CalibrationSize()
        {
            PARLibraryElement.initStatic(typeof(PAR_CalibrationSize));
        }
    }
}
