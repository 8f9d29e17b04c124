/*
 * Defines a serialized double correction factor kept as a LimitedNumber2 with absolute and
 * application bounds of -5 to 5 and a starting value of 1.0, in the Centerline Settings category.
 * The base class PARAtom_LimitedNumber gets the number through _InternalValue, the default bounds
 * through the two overrides and the limits file name through _LimitsFileName. The static
 * constructor registers the type with PARLibraryElement before first use, and the attributes name
 * PARGroup and InspectionBase as its containers for serialization.
 */
using System;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib;
using System.ComponentModel;
using System.Windows.Forms;
using Misc;
using Misc.File;
using ParameterLib;
using PSerialization.Attributes;
using Selmerix.Localization;
using ModelViewLib;
using ImageLib;
using InspectionManagerLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_CL_RegionCorrectionFactor : PARAtom_LimitedNumber
                        <PARCOMPANION_CL_RegionCorrectionFactor, double>
    {

        #region Limits Comparison

        /// <summary>
        /// Kept equal to the override values below, -5 and 5; the overrides return literals and do
        /// not read these fields.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = new decimal(-5);
        private static readonly decimal m_defaultAbsoluteMax = new decimal(5);
        private static readonly FileName s_limitsFileName = (FileName)"RegionCorrectionFactor";
        protected override FileName _LimitsFileName
        {
            get { return s_limitsFileName; }
        }

        #endregion // Limits Comparison

        protected override decimal _DefaultAbsoluteMin 
        {
            get { return -5; }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return 5; }
        }


        #region Serialized Property

        [Category("@Centerline Settings")]
        [PSerializable]
        [PSerializedAs("RegionCorrectionFactor")]
        public InspectionManagerLib.Limits.LimitedNumber2 _RegionCorrectionFactor
        {
            get { return m_RegionCorrectionFactor; }
            set { m_RegionCorrectionFactor = value; }
        }

        private InspectionManagerLib.Limits.LimitedNumber2 m_RegionCorrectionFactor = Misc.Delegates.Init.Type<InspectionManagerLib.Limits.LimitedNumber2>(delegate()
        {
            // 1.0m is a decimal literal, so the default is exact and lies inside the -5 to 5
            // range; the absolute and application bounds are both set to the same pair.
            return new InspectionManagerLib.Limits.LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = -5, _AbsoluteMax = 5, _AppsMin = -5, _AppsMax = 5, _Value = 1.0m }, typeof(Double));
        });

        /// <summary>
        /// Override as appropriate.
        /// </summary>
        protected override InspectionManagerLib.Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _RegionCorrectionFactor;
            }
            // Assigning here replaces the whole LimitedNumber2 object held in
            // m_RegionCorrectionFactor, not just its number.
            set
            {
                _RegionCorrectionFactor = value;
            }
        }
        #endregion // Serialized Properties

        #region Constructors

        public PAR_CL_RegionCorrectionFactor()
        { }

        public PAR_CL_RegionCorrectionFactor(PAR_CL_RegionCorrectionFactor src)
            : base(src) { }

        static PAR_CL_RegionCorrectionFactor()
        { PARLibraryElement.initStatic(typeof(PAR_CL_RegionCorrectionFactor)); }

        #endregion // Constructors
    }
}
