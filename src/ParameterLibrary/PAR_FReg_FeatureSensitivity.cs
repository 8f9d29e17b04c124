/*
 * Holds an integer range parameter built on PARAtom_Range, a plain Range2 without retro spec. The
 * field initializer creates it, so a value exists from construction. Serialization replaces it
 * under the name FeatureSensitivity, and the base class reaches the same field through
 * _InternalValue. Overrides pass the limits file name and fallback bounds to the base.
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
    /// Fallback range 0 to 255, with 128 to 255 accepted by default; a limits file named FeatureSensitivity can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_FeatureSensitivity : PARAtom_Range<PARCOMPANION_FReg_FeatureSensitivity, int>
    {
        /// <summary>
        /// These are static because the instance field initializer below reads them and cannot use
        /// instance members.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 255;
        private static readonly FileName s_limitsFileName = "FeatureSensitivity";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The apps bounds copy the absolute 0 to 255, so that whole span is settable. The accepted
        /// band of 128 to 255 covers 128 values, the upper half, and rejects 0 through 127.
        /// </summary>
        private Limits.Range2 m_value =
            Init.Type<Limits.Range2>(() => new Limits.Range2(new Limits.ParameterIntervalDefaults(Limits.ParameterIntervalDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Min = 128,
                                                                               _Max = 255
            },
            typeof(int)));

        [PSerializable]
        [PSerializedAs("FeatureSensitivity")]
        public Limits.Range2 _FeatureSensitivity
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override and _FeatureSensitivity share m_value, so edits through the base are what
        /// gets serialized.
        /// </summary>
        protected override Limits.Range2 _InternalValue
        {
            get { return _FeatureSensitivity; }
            set { _FeatureSensitivity = value; }
        }

        public PAR_FReg_FeatureSensitivity()
            : base()
        {
        }

        public PAR_FReg_FeatureSensitivity(PAR_FReg_FeatureSensitivity src)
            : base(src)
        {
        }

        /// <summary>
        /// Registers the type with PARLibraryElement once, before the class is first used.
        /// </summary>
        static PAR_FReg_FeatureSensitivity()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_FeatureSensitivity));
        }
    }
}
