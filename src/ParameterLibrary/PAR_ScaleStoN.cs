/*
 * Defines a double-valued low/high limit pair for template match registration, held as
 * ScalarLimits2.WithRetroSpec. The absolute and application ranges are both 0 to 100, the starting
 * limits are 1.3 and 2.6, and the retro mode is AboveLimitGood. The base
 * PARAtom_ScalarLimitsWithRetroSpec reads the limits file name and bounds through the overrides.
 * It reads the value through _InternalValue, which forwards to the serialized _ScaleStoNLimits
 * property.
 */
using System;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Delegates;
using Misc.Attributes;
using Misc.File;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Registrations.TemplateMatchRegistration))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Registrations.TemplateMatchRegistration))]
    public class PAR_ScaleStoN : PARAtom_ScalarLimitsWithRetroSpec<PARCOMPANION_ScaleStoN, double>
    {
        #region Defaults and Limits

        protected override FileName _LimitsFileName
        {
            get { return PAR_ScaleStoN.s_limitsFileName; }
        }
        /// <summary>
        /// Passed to the base class through _LimitsFileName.
        /// </summary>
        private static readonly FileName s_limitsFileName = (FileName)"TR_ScaleStoNLimits";

        protected override decimal _DefaultAbsoluteMin
        {
            get { return PAR_ScaleStoN.m_defaultAbsoluteMin; }
        }
        /// <summary>
        /// Also the application minimum, so the two lower bounds start equal at 0.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = 0M;

        protected override decimal _DefaultAbsoluteMax
        {
            get { return PAR_ScaleStoN.m_defaultAbsoluteMax; }
        }
        /// <summary>
        /// Also the application maximum, so both ranges span 0 to 100.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMax = 100M;

        #endregion

        #region Properties for Group

        [LocalizedCategory(3647, 0, "@Check Scale")]
        [OptionalViewRoot("@Check Scale")]
        [PSerializable]
        [PSerializedAs("ScaleStoNLimits")]
        public ScalarLimits2.WithRetroSpec _ScaleStoNLimits
        {
            get { return this.m_scaleStoNLimits; }
            set { this.m_scaleStoNLimits = value; }
        }
        /// <summary>
        /// The starting limits 1.3 and 2.6 sit inside 0 to 100, with the low limit below the high
        /// one. The value type is given as typeof(double), matching the atom's type argument.
        /// </summary>
        private ScalarLimits2.WithRetroSpec m_scaleStoNLimits =
            Init.Type<ScalarLimits2.WithRetroSpec>(() => new ScalarLimits2.WithRetroSpec(new ParameterScalarLimitsDefaults(ParameterScalarLimitsDefaults.MakeGarbage())
                {
                    _AbsoluteMin = m_defaultAbsoluteMin, _AbsoluteMax = m_defaultAbsoluteMax, 
                    _AppsMin = m_defaultAbsoluteMin, _AppsMax = m_defaultAbsoluteMax,
                    _Low = 1.3M, _High = 2.6M
                }, RetroLimitsMode.AboveLimitGood, typeof(double)));

        /// <summary>
        /// Points the base class at the serialized property, so both share one limits object.
        /// </summary>
        protected override ScalarLimits2.WithRetroSpec _InternalValue
        {
            get { return this._ScaleStoNLimits; }
            set { this._ScaleStoNLimits = value; }
        }

        #endregion

        #region Construction

        public PAR_ScaleStoN()
            : base() { }

        /// <summary>
        /// Copies through the base copy constructor. No fields are set here.
        /// </summary>
        public PAR_ScaleStoN(PAR_ScaleStoN src)
            : base(src) { }

        static PAR_ScaleStoN()
        {
            // Static setup for the type, run once before its first use.
            PARLibraryElement.initStatic(typeof(PAR_ScaleStoN));
        }

        #endregion
    }
}
