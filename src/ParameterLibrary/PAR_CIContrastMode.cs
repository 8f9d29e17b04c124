/*
 * Holds the contrast mode as a single E_CI_CONTRAST_MODE value paired with
 * PARCOMPANION_CI_ContrastMode. It defaults to TMD_CONTRAST and is marked for serialization as
 * "ContrastMode" when contained by PARGroup, RetroSpecContrast or MeasurementAlgorithmBase.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Algorithms;
using static RemoteClassLib.InspectionUpdateCommands;


namespace ParameterLibrary
{
    [PSerializableIfContainedBy( typeof(PARGroup), typeof(RetroSpecContrast), typeof(MeasurementAlgorithmBase) )]
    [ContainmentInheritable(typeof(RetroSpecContrast), typeof(MeasurementAlgorithmBase))]
    public class PAR_CIContrastMode : PARAtomSimpleValue<PARCOMPANION_CI_ContrastMode, E_CI_CONTRAST_MODE>
    {
        protected override bool ValueEquals(E_CI_CONTRAST_MODE rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// _ContrastMode is a pass-through to the base _Value, exposing it for serialization and
        /// for the grid's Advanced Settings category.
        /// </summary>
        [Misc.Attributes.LocalizedCategory(3745, 0, "@Advanced Settings")]
        [PSerializable, PSerializedAs("ContrastMode")]
        public E_CI_CONTRAST_MODE _ContrastMode
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        public PAR_CIContrastMode() : base()
        {
            // The default is set after the base constructor runs, so it replaces whatever value
            // the base left.
            _Value = E_CI_CONTRAST_MODE.TMD_CONTRAST;
        }

        /// <summary>
        /// Copying of the value is left entirely to the base copy constructor.
        /// </summary>
        public PAR_CIContrastMode(PAR_CIContrastMode src) : base(src)
        {
        }

        //register the class & companion pair
        static PAR_CIContrastMode()
        {
            initStatic(typeof(PAR_CIContrastMode));
        }
    }
}
