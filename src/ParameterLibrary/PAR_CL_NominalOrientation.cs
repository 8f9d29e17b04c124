/*
 * Defines a serialized double orientation parameter kept as a LimitedNumber2 with absolute and
 * application bounds of -360 to 360 and a default of -360. It is saved as NominalOrientation but
 * kept off the property grid by Browsable(false). As with the other limited parameters, the base
 * class reaches the number through _InternalValue and the bounds through the overrides, and the
 * static constructor registers the type with PARLibraryElement.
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
    public class PAR_CL_NominalOrientation : PARAtom_LimitedNumber
                        <PARCOMPANION_CL_NominalOrientation, double>
    {

        #region Limits Comparison

        /// <summary>
        /// The field is built from -360.0 while the override below returns -360; as decimals the
        /// two compare equal.
        /// </summary>
        private static readonly decimal m_defaultAbsoluteMin = new decimal(-360.0);
        private static readonly decimal m_defaultAbsoluteMax = new decimal(360);
        private static readonly FileName s_limitsFileName = (FileName)"NominalOrientation";
        protected override FileName _LimitsFileName
        {
            get { return s_limitsFileName; }
        }

        #endregion // Limits Comparison

        protected override decimal _DefaultAbsoluteMin 
        {
            get { return -360; }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return 360; }
        }


        #region Serialized Property

        /// <summary>
        /// Has no Category attribute, unlike the Centerline parameters beside it; Browsable(false)
        /// keeps it off the grid while PSerializable still saves it.
        /// </summary>
        [PSerializable]
        [PSerializedAs("NominalOrientation")]
        [System.ComponentModel.Browsable(false)]
        public InspectionManagerLib.Limits.LimitedNumber2 _NominalOrientation
        {
            get { return m_NominalOrientation; }
            set { m_NominalOrientation = value; }
        }

        /// <summary>
        /// The starting value -360 equals both minimums, so a new instance sits exactly on the
        /// lower bound of the range, which is 720 wide.
        /// </summary>
        private InspectionManagerLib.Limits.LimitedNumber2 m_NominalOrientation = Misc.Delegates.Init.Type<InspectionManagerLib.Limits.LimitedNumber2>(delegate()
        {
            return new InspectionManagerLib.Limits.LimitedNumber2(new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
            { _AbsoluteMin = -360, _AbsoluteMax = 360, _AppsMin = -360, _AppsMax = 360, _Value = -360 }, typeof(Double));
        });

        /// <summary>
        /// Override as appropriate.
        /// </summary>
        protected override InspectionManagerLib.Limits.LimitedNumber2 _InternalValue
        {
            get
            {
                return _NominalOrientation;
            }
            set
            {
                _NominalOrientation = value;
            }
        }
        #endregion // Serialized Properties

        #region Constructors

        public PAR_CL_NominalOrientation()
        { }

        public PAR_CL_NominalOrientation(PAR_CL_NominalOrientation src)
            : base(src) { }

        static PAR_CL_NominalOrientation()
        { PARLibraryElement.initStatic(typeof(PAR_CL_NominalOrientation)); }

        #endregion // Constructors
    }
}
