/*
 * Declares a signed integer grow-or-shrink amount as a limited-number parameter. The fallback
 * limits reach the base class through the three overrides. m_value is the live value that the
 * serializer and the base class share through _PolygonGrowShrink. The static constructor registers
 * the type once, before the type is first used.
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
    /// Fallback range -100 to 100 with default 0; a limits file named PolygonGrowShrink can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PolygonGrowShrink : PARAtom_LimitedNumber<PARCOMPANION_PolygonGrowShrink, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = -100;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        /// <summary>
        /// The default 0 is the midpoint of the symmetric -100 to 100 fallback range, so a new
        /// instance leaves the polygon at its original size.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 0;
        private static readonly FileName s_limitsFileName = "PolygonGrowShrink";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// The initializer runs before the base constructor. It gives an apps range of the full
        /// -100 to 100, with int as the value type.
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
        /// The value is serialized as PolygonGrowShrink, the same text as the limits file name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("PolygonGrowShrink")]
        public Limits.LimitedNumber2 _PolygonGrowShrink
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// This override points the base class at m_value, so there is one value object per
        /// instance. Assigning through it replaces that object.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _PolygonGrowShrink; }
            set { _PolygonGrowShrink = value; }
        }

        public PAR_PolygonGrowShrink()
            : base()
        {
        }

        /// <summary>
        /// Nothing is copied here. m_value starts as a fresh default, and any use of src is left to
        /// the base constructor.
        /// </summary>
        public PAR_PolygonGrowShrink(PAR_PolygonGrowShrink src)
            : base(src)
        {
        }

        static PAR_PolygonGrowShrink()
        {
            PARLibraryElement.initStatic(typeof(PAR_PolygonGrowShrink));
        }
    }
}
