/*
 * Defines a serialized int parameter kept as a LimitedNumber2 with absolute and application bounds
 * of 2 to 5 and a starting value of 2, the lowest allowed. PARAtom_LimitedNumber gets the number
 * through _InternalValue, the default bounds through the two overrides and the limits file name
 * through _LimitsFileName. The static constructor registers the type with PARLibraryElement. The
 * value is serialized as MaxIterations and shown under the Centerline Settings category.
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
    public class PAR_CL_MaxIterations : PARAtom_LimitedNumber
                        <PARCOMPANION_CL_MaxIterations, int>
    {

        #region Limits Comparison

        private static readonly decimal m_defaultAbsoluteMin = new decimal(2);
        private static readonly decimal m_defaultAbsoluteMax = new decimal(5);
        private static readonly FileName s_limitsFileName = (FileName)"MaxIterations";
        protected override FileName _LimitsFileName
        {
            get { return s_limitsFileName; }
        }

        #endregion // Limits Comparison

        /// <summary>
        /// Returns the literal 2, matching m_defaultAbsoluteMin; changing one without the other
        /// leaves two different lower bounds in this class.
        /// </summary>
        protected override decimal _DefaultAbsoluteMin 
        {
            get { return new decimal(2); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return 5; }
        }


        #region Serialized Property

        [Category("@Centerline Settings")]
        [PSerializable]
        [PSerializedAs("MaxIterations")]
        public InspectionManagerLib.Limits.LimitedNumber2 _MaxIterations
        {
            get { return m_MaxIterations; }
            set { m_MaxIterations = value; }
        }

        /// <summary>
        /// Here typeof(int) is passed with the defaults, unlike the double parameters beside it;
        /// the value 2 equals both minimums, so a new instance starts on the lower edge of the 2 to
        /// 5 range.
        /// </summary>
        private InspectionManagerLib.Limits.LimitedNumber2 m_MaxIterations = Misc.Delegates.Init.Type<InspectionManagerLib.Limits.LimitedNumber2>(delegate()
        {
            return new InspectionManagerLib.Limits.LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = 2, _AbsoluteMax = 5, _AppsMin = 2, _AppsMax = 5, _Value = 2 }, typeof(int));
        });

        /// <summary>
        /// Override as appropriate.
        /// </summary>
        protected override InspectionManagerLib.Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _MaxIterations;
            }
            set
            {
                _MaxIterations = value;
            }
        }
        #endregion // Serialized Properties

        #region Constructors

        public PAR_CL_MaxIterations()
        { }

        public PAR_CL_MaxIterations(PAR_CL_MaxIterations src)
            : base(src) { }

        /// <summary>
        /// Runs once before the type is first used, so the registration happens before any instance
        /// is created.
        /// </summary>
        static PAR_CL_MaxIterations()
        { PARLibraryElement.initStatic(typeof(PAR_CL_MaxIterations)); }

        #endregion // Constructors
    }
}
