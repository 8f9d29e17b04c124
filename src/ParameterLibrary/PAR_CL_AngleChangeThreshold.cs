/*
 * Defines a serialized double parameter with limits, stored as a LimitedNumber2 whose absolute and
 * application bounds are 0.1 to 5, with a default of 0.25. The base class PARAtom_LimitedNumber
 * reaches the number through _InternalValue, takes its default bounds from the two overrides and
 * gets a limits file name from _LimitsFileName. The static constructor registers the type with
 * PARLibraryElement, and the attributes name PARGroup and InspectionBase as the containers for
 * serialization and containment inheritance.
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
    public class PAR_CL_AngleChangeThreshold : PARAtom_LimitedNumber
                        <PARCOMPANION_CL_AngleChangeThreshold, double>
    {

        #region Limits Comparison

        /// <summary>
        /// Same values as the _DefaultAbsoluteMin and _DefaultAbsoluteMax overrides below, which
        /// return their own literals rather than reading these fields.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = new decimal(0.1);
        private static readonly decimal m_defaultAbsoluteMax = new decimal(5);
        private static readonly FileName s_limitsFileName = (FileName)"AngleChangeThreshold";
        protected override FileName _LimitsFileName
        {
            get { return s_limitsFileName; }
        }

        #endregion // Limits Comparison

        protected override decimal _DefaultAbsoluteMin 
        {
            get { return new decimal(0.1); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return 5; }
        }


        #region Serialized Property

        [Category("@Centerline Settings")]
        [PSerializable]
        [PSerializedAs("AngleChangeThreshold")]
        public InspectionManagerLib.Limits.LimitedNumber2 _AngleChangeThreshold
        {
            get { return m_AngleChangeThreshold; }
            set { m_AngleChangeThreshold = value; }
        }

        /// <summary>
        /// Built by the delegate for each instance, so each parameter gets its own LimitedNumber2;
        /// the default of 0.25 lies inside both ranges of 0.1 to 5.
        /// </summary>
        private InspectionManagerLib.Limits.LimitedNumber2 m_AngleChangeThreshold = Misc.Delegates.Init.Type<InspectionManagerLib.Limits.LimitedNumber2>(delegate()
        {
            return new InspectionManagerLib.Limits.LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = new decimal(0.1), _AbsoluteMax = 5, _AppsMin = new decimal(0.1), _AppsMax = 5, _Value = new decimal(0.25) }, typeof(Double));
        });

        /// <summary>
        /// Override as appropriate.
        /// </summary>
        protected override InspectionManagerLib.Limits.LimitedNumber2 _InternalValue
        {
            // Routes the base class's value access to the serialized property, so a value set
            // through either path is the one saved as AngleChangeThreshold.
            get
            {
                return _AngleChangeThreshold;
            }
            set
            {
                _AngleChangeThreshold = value;
            }
        }
        #endregion // Serialized Properties

        #region Constructors

        public PAR_CL_AngleChangeThreshold()
        { }

        public PAR_CL_AngleChangeThreshold(PAR_CL_AngleChangeThreshold src)
            : base(src) { }

        static PAR_CL_AngleChangeThreshold()
        { PARLibraryElement.initStatic(typeof(PAR_CL_AngleChangeThreshold)); }

        #endregion // Constructors
    }
}
