/*
 * Declares a signed integer offset parameter stored as a limited number, with its fallback bounds
 * and limits file name passed to the base through overrides. m_value is built with defaults before
 * any base constructor runs. Both the serialized property and _InternalValue read and write it.
 */
using System;
using Misc.Delegates;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using Misc.Reflection;
using Limits = InspectionManagerLib.Limits;
using Misc.File;
using InspectionManagerLib.ParameterCompanionLibrary;

namespace ParameterLibrary
{
    /// <summary>
    /// Fallback range -500 to 500 with default 0; a limits file named CornerSideOffsetSide can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FR_CornerSideOffsetSide : PARAtom_LimitedNumber<PARCOMPANION_FR_CornerSideOffsetSide, int>
    {
        /// <summary>
        /// The range is symmetric about zero, from -500 to 500, and the default of 0 is its
        /// midpoint, so a new instance starts at zero offset.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = -500;
        private static readonly decimal m_defaultAbsoluteMax = 500;
        private static readonly decimal m_defaultAbsoluteDefault = 0;
        private static readonly FileName s_limitsFileName = "CornerSideOffsetSide";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The object initializer sets both the absolute and the apps bounds to -500..500 and the
        /// value to 0 on an object made from MakeGarbage(). It passes int as the value type.
        /// </summary>
        private Limits.LimitedNumber2 m_value =
            Init.Type<Limits.LimitedNumber2>(() => new Limits.LimitedNumber2(new Limits.ParameterScalarDefaults(Limits.ParameterScalarDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Value = m_defaultAbsoluteDefault
            },
            typeof(int)));

        /// <summary>
        /// The value is serialized as CornerSideOffsetSide, the same text as the limits file name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("CornerSideOffsetSide")]
        public Limits.LimitedNumber2 _CornerSideOffsetSide
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// The base reaches the value only through this override, which forwards to the public
        /// property.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _CornerSideOffsetSide; }
            set { _CornerSideOffsetSide = value; }
        }

        public PAR_FR_CornerSideOffsetSide()
            : base()
        {
        }

        /// <summary>
        /// m_value already holds fresh defaults when base(src) is entered, because field
        /// initializers run first.
        /// </summary>
        public PAR_FR_CornerSideOffsetSide(PAR_FR_CornerSideOffsetSide src)
            : base(src)
        {
        }

        static PAR_FR_CornerSideOffsetSide()
        {
            // Static readonly fields are set before this registration call runs.
            PARLibraryElement.initStatic(typeof(PAR_FR_CornerSideOffsetSide));
        }
    }
}
