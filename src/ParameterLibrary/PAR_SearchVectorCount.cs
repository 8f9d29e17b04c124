/*
 * Defines a search vector count as an int parameter in a LimitedNumber2 whose absolute and
 * application ranges start at 3 to 360, with a value of 36. The overrides give the base
 * PARAtom_LimitedNumber the limits file name and fallback bounds. _InternalValue and the
 * serialized _SearchVectorCount property share the one backing field m_value.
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
    /// Fallback range 3 to 360 with default 36; a limits file named SearchVectorCount can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SearchVectorCount : PARAtom_LimitedNumber<PARCOMPANION_SearchVectorCount, int>
    {
        /// <summary>
        /// The minimum of 3 keeps counts of 0, 1 and 2 outside the fallback range. The default of
        /// 36 lies inside 3..360.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 3;
        private static readonly decimal m_defaultAbsoluteMax = 360;
        private static readonly decimal m_defaultAbsoluteDefault = 36;
        private static readonly FileName s_limitsFileName = "SearchVectorCount";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// Built per instance: the MakeGarbage() defaults are overwritten so that apps 3..360
        /// equals absolute 3..360 and the value is 36. typeof(int) matches the class's int type
        /// argument.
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
        [PSerializedAs("SearchVectorCount")]
        public Limits.LimitedNumber2 _SearchVectorCount
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Same object as _SearchVectorCount, so the base and the serializer never hold different
        /// values; a set replaces it.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _SearchVectorCount; }
            set { _SearchVectorCount = value; }
        }

        public PAR_SearchVectorCount()
            : base()
        {
        }

        /// <summary>
        /// Field initializers run before base(src), so the base constructor finds a default 3..360
        /// object already in m_value.
        /// </summary>
        public PAR_SearchVectorCount(PAR_SearchVectorCount src)
            : base(src)
        {
        }

        static PAR_SearchVectorCount()
        {
            PARLibraryElement.initStatic(typeof(PAR_SearchVectorCount));
        }
    }
}
