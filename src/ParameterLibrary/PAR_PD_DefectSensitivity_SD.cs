/*
 * Defines a double-valued defect sensitivity parameter bounded to 2 through 15 with a starting
 * value of 5. Its value is a LimitedNumber2 built by the field initializer, so unlike the
 * sensor-dependent parameters it needs no owner to set up its defaults, and its limits file name
 * is fixed.
 */
using System;
using PSerialization;
using PSerialization.Attributes;

using Logging;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.File;
using Misc;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using Misc.Delegates;
using Selmerix.Localization;


namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_PD_DefectSensitivity_SD
        : PARAtom_LimitedNumber<PARCOMPANION_PD_DefectSensitivity_SD, double>
    {
        #region	defaults
        /// <summary>
        /// These static fields seed the initial LimitedNumber2, while the overrides return the same
        /// numbers as literals, so changing the range means changing both places.
        /// </summary>
        static readonly decimal m_defaultAbsoluteMin = 2.0M;
        protected override decimal _DefaultAbsoluteMin { get { return 2.0M; } }

        static readonly decimal m_defaultAbsoluteMax = 15.0M ;
        protected override decimal _DefaultAbsoluteMax { get { return 15.0M; } }

        static readonly decimal m_defaultAbsoluteDefault = 5.0M; 

        static readonly FileName s_limitsFileName = (FileName)"PD_DefectSensitivity_SD";
        protected override FileName _LimitsFileName { get { return s_limitsFileName; } }
        #endregion

        #region	parameter values

        #region parameters

        /// <summary>
        /// The stored name is PatternContrast, not the property name; saved data is keyed by it, so
        /// renaming the property does not change what is read or written.
        /// </summary>
        [PSerializable]
        [PSerializedAs("PatternContrast")]
        public InspectionManagerLib.Limits.LimitedNumber2 _DefectSensitivity_SD
        {
            get { return m_defectSensitivity_SD; }
            set { m_defectSensitivity_SD = value; }
        }
        /// <summary>
        /// Application limits start equal to the absolute ones (2 to 15), and the value type is
        /// double, matching the generic argument.
        /// </summary>
        private	LimitedNumber2 m_defectSensitivity_SD = Misc.Delegates.Init.Type(()=>new InspectionManagerLib.Limits.LimitedNumber2( 
            new ParameterScalarDefaults(
            ParameterScalarDefaults.MakeGarbage())
            {
              _AbsoluteMin = m_defaultAbsoluteMin,
                 _AbsoluteMax= m_defaultAbsoluteMax,
                  _AppsMin = m_defaultAbsoluteMin,
               _AppsMax = m_defaultAbsoluteMax,
                 _Value =   m_defaultAbsoluteDefault
            },
            typeof(double)));
        #endregion
        public	PAR_PD_DefectSensitivity_SD()	{}
        public PAR_PD_DefectSensitivity_SD(PAR_PD_DefectSensitivity_SD src) : base(src) { }

         protected	override	InspectionManagerLib.Limits.LimitedNumber2	_InternalValue
         {
             get { return this._DefectSensitivity_SD; }
             set { this._DefectSensitivity_SD = value; }
         }
        #endregion

#region	housekeeping
        static	PAR_PD_DefectSensitivity_SD()	{ PARLibraryElement.initStatic(typeof(PAR_PD_DefectSensitivity_SD)); }
#endregion
    }
}
