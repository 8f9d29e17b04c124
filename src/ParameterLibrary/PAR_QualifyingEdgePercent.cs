/*
 * Defines a qualifying edge percentage as an int parameter whose value is a low/high limit pair.
 * The pair is held in a ScalarLimits2.WithRetroSpec with absolute and application ranges of 0 to
 * 100. Unlike the single-value parameters, it has no default value field: the defaults object
 * carries _Low and _High instead, and RetroLimitsMode.AboveLimitGood is passed alongside it.
 * _InternalValue and the serialized _QualifyingEdgePercent property share the backing field
 * m_value.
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
    /// Fallback range 0 to 100, with the limits at 50 and 70 by default; a limits file named QualifyingEdgePercent can narrow or replace it.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_QualifyingEdgePercent : PARAtom_ScalarLimitsWithRetroSpec<PARCOMPANION_QualifyingEdgePercent, int>
    {
        /// <summary>
        /// Decimal like the overrides that return them; they bound both the absolute and the apps
        /// range.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0;
        private static readonly decimal m_defaultAbsoluteMax = 100;
        private static readonly FileName s_limitsFileName = "QualifyingEdgePercent";

        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
        protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }

        /// <summary>
        /// MakeGarbage() supplies the starting defaults object, and the initializer overwrites the
        /// range and the pair. Both 50 and 70 sit inside 0..100, with low below high. typeof(int)
        /// matches the class's int type argument.
        /// </summary>
        private Limits.ScalarLimits2.WithRetroSpec m_value =
            Init.Type<Limits.ScalarLimits2.WithRetroSpec>(() => new Limits.ScalarLimits2.WithRetroSpec(new Limits.ParameterScalarLimitsDefaults(Limits.ParameterScalarLimitsDefaults.MakeGarbage())
                                                                             { _AbsoluteMin = m_defaultAbsoluteMin,
                                                                               _AbsoluteMax = m_defaultAbsoluteMax,
                                                                               _AppsMin = m_defaultAbsoluteMin,
                                                                               _AppsMax = m_defaultAbsoluteMax,
                                                                               _Low = 50,
                                                                               _High = 70
            },
            ParameterLib.RetroLimitsMode.AboveLimitGood,
            typeof(int)));

        [PSerializable]
        [PSerializedAs("QualifyingEdgePercent")]
        public Limits.ScalarLimits2.WithRetroSpec _QualifyingEdgePercent
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Routes through _QualifyingEdgePercent, so the base and the serializer see one object;
        /// assigning replaces it.
        /// </summary>
        protected override Limits.ScalarLimits2.WithRetroSpec _InternalValue
        {
            get { return _QualifyingEdgePercent; }
            set { _QualifyingEdgePercent = value; }
        }

        public PAR_QualifyingEdgePercent()
            : base()
        {
        }

        public PAR_QualifyingEdgePercent(PAR_QualifyingEdgePercent src)
            : base(src)
        {
        }

        /// <summary>
        /// The static initializers for the bounds and file name finish before this body passes the
        /// type to initStatic.
        /// </summary>
        static PAR_QualifyingEdgePercent()
        {
            PARLibraryElement.initStatic(typeof(PAR_QualifyingEdgePercent));
        }
    }
}
