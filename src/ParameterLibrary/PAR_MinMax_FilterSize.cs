/*
 * Declares an integer filter-size setting as a limited-number parameter. The static fields give
 * the fallback limits, which the base class reads through the three overrides. m_value is the one
 * live value that the serializer and the base class share through _FilterSize. The static
 * constructor registers the type once, before the type is first used.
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
    /// Fallback range 1 to 51 with default 3; a limits file named FilterSize can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_MinMax_FilterSize : PARAtom_LimitedNumber<PARCOMPANION_MinMax_FilterSize, int>
    {
        private static readonly decimal m_defaultAbsoluteMin = 1;
        private static readonly decimal m_defaultAbsoluteMax = 51;
        /// <summary>
        /// The default 3 sits inside 1 to 51. The minimum of 1 keeps zero out of the fallback
        /// range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteDefault = 3;
        private static readonly FileName s_limitsFileName = "FilterSize";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// This initializer runs before the base constructor, so both constructors start with a
        /// non-null value. Its apps range is set to the full 1 to 51 absolute range.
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
        /// The value is serialized under the name FilterSize, the same text as the limits file
        /// name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("FilterSize")]
        public Limits.LimitedNumber2 _FilterSize
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// The base class reaches the value only through this override, so it and the serializer
        /// always act on the object held in m_value.
        /// </summary>
        protected override Limits.LimitedNumber2 _InternalValue
        {
            get { return _FilterSize; }
            set { _FilterSize = value; }
        }

        public PAR_MinMax_FilterSize()
            : base()
        {
        }

        /// <summary>
        /// Only the base constructor sees src. This class copies nothing itself, and m_value starts
        /// as a fresh default.
        /// </summary>
        public PAR_MinMax_FilterSize(PAR_MinMax_FilterSize src)
            : base(src)
        {
        }

        static PAR_MinMax_FilterSize()
        {
            PARLibraryElement.initStatic(typeof(PAR_MinMax_FilterSize));
        }
    }
}
