/*
 * Declares an integer range parameter atom for edge gradients. Its value is a Range2 with a lower
 * and an upper end. Static fields give the fallback bounds 0 to 255, the default lower end 10 and
 * the limits file name, which the overrides pass to the base. The value is shared by the base,
 * through _InternalValue, and by serialization, through _EdgeGradient.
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
    /// The range of gray shade differences that counts as an edge: fallback range 0 to 255, with
    /// 10 to 255 accepted by default; a limits file named EdgeGradient can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_EdgeGradient : PARAtom_Range<PARCOMPANION_EdgeGradient, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 255;
        /// <summary>
        /// This is the lower end of the default selected range; no separate default upper end
        /// exists, so the absolute maximum 255 serves.
        /// </summary>
        private static readonly decimal m_defaultMin = 10;
        private static readonly FileName s_limitsFileName = "EdgeGradient";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Seeded before base() with an absolute and apps range of 0 to 255 and a selected range of
        /// 10 to 255. By default, gradients 0 through 9 therefore lie outside the selected range.
        /// </summary>
        private Limits.Range2 m_value =
            Init.Type<Limits.Range2>(() => new Limits.Range2(new Limits.ParameterIntervalDefaults(Limits.ParameterIntervalDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Min = m_defaultMin,
                                                                               _Max = m_defaultAbsoluteMax
            },
            typeof(int)));

        [PSerializable]
        [PSerializedAs("EdgeGradient")]
        public Limits.Range2 _EdgeGradient
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Forwards to _EdgeGradient, so base changes land in the serialized field.
        /// </summary>
        protected override Limits.Range2 _InternalValue
        {
            get { return _EdgeGradient; }
            set { _EdgeGradient = value; }
        }

        public PAR_EdgeGradient()
            : base()
        {
        }

        public PAR_EdgeGradient(PAR_EdgeGradient src)
            : base(src)
        {
        }

        /// <summary>
        /// Runs once per type, before first use, after the static fields are set.
        /// </summary>
        static PAR_EdgeGradient()
        {
            PARLibraryElement.initStatic(typeof(PAR_EdgeGradient));
        }
    }
}
