/*
 * Holds an integer range parameter on PARAtom_Range whose Range2 value is built by the field
 * initializer, so it exists before any load. Serialization replaces it under the name
 * ValidFeatureSize, and the base class reaches the same field through _InternalValue. Overrides
 * give the base the limits file name and fallback bounds.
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
    /// Fallback range 0 to 1000000, with 10 to 1000000 accepted by default; a limits file named ValidFeatureSize can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_FeatureSize : PARAtom_Range<PARCOMPANION_FReg_FeatureSize, int>
    {
        /// <summary>
        /// These are static because the instance field initializer below reads them.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 1000000;
        private static readonly FileName s_limitsFileName = "ValidFeatureSize";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The apps bounds equal the absolute 0 to 1000000, so the whole span is settable. With min
        /// 10 and max 1000000, every size is accepted except 0 through 9.
        /// </summary>
        private Limits.Range2 m_value =
            Init.Type<Limits.Range2>(() => new Limits.Range2(new Limits.ParameterIntervalDefaults(Limits.ParameterIntervalDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Min = 10,
                                                                               _Max = 1000000
            },
            typeof(int)));

        [PSerializable]
        [PSerializedAs("ValidFeatureSize")]
        public Limits.Range2 _ValidFeatureSize
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override and _ValidFeatureSize share m_value, so the base and serialization see one
        /// range.
        /// </summary>
        protected override Limits.Range2 _InternalValue
        {
            get { return _ValidFeatureSize; }
            set { _ValidFeatureSize = value; }
        }

        public PAR_FReg_FeatureSize()
            : base()
        {
        }

        public PAR_FReg_FeatureSize(PAR_FReg_FeatureSize src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement before the class is first used.
        /// </summary>
        static PAR_FReg_FeatureSize()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_FeatureSize));
        }
    }
}
