/*
 * Declares an integer limited-number parameter atom for an edge thickness, with a fallback range
 * of 1 to 20 and a default of 1. The overrides give the base the bounds and the limits file name
 * EdgeThickness. The value lives in m_value, which both the base, through _InternalValue, and
 * serialization, through _EdgeThickness, read and write.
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
    /// Fallback range 1 to 20 with default 1; a limits file named EdgeThickness can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_EdgeThickness : PARAtom_LimitedNumber<PARCOMPANION_EdgeThickness, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 1;
        private static readonly decimal m_defaultAbsoluteMax = 20;
        /// <summary>
        /// The default of 1 equals the lower bound, so the value starts at the smallest thickness
        /// the fallback range allows.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 1;
        private static readonly FileName s_limitsFileName = "EdgeThickness";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Seeded before base() with an absolute and apps range of 1 to 20 and value 1; typeof(int)
        /// matches the int type argument.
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

        [PSerializable]
        [PSerializedAs("EdgeThickness")]
        public Limits.LimitedNumber2 _EdgeThickness
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Forwards to _EdgeThickness, so the base edits the serialized field.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _EdgeThickness; }
            set { _EdgeThickness = value; }
        }

        public PAR_EdgeThickness()
            : base()
        {
        }

        /// <summary>
        /// The field initializer has already built a default m_value; any copying from src happens
        /// in the base constructor.
        /// </summary>
        public PAR_EdgeThickness(PAR_EdgeThickness src)
            : base(src)
        {
        }

        /// <summary>
        /// The static constructor runs once per type, before first use, after the static fields are
        /// set.
        /// </summary>
        static PAR_EdgeThickness()
        {
            PARLibraryElement.initStatic(typeof(PAR_EdgeThickness));
        }
    }
}
