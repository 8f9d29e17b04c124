/*
 * Holds an E_CI_COLORTYPE value as a serializable parameter, exposed as the _ColorDefectType
 * property and described by PARCOMPANION_CI_ColorDefectType. Both constructors hide the instance
 * row in the companion. The static constructor passes the type to PARLibraryElement.initStatic
 * once, before first use.
 */
using InspectionManagerLib.Algorithms;
using PSerialization.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;




namespace ParameterLibrary
{
    /// <summary>
    /// Serialized only when contained by a PARGroup, RetroSpecContrast or MeasurementAlgorithmBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(RetroSpecContrast), typeof(MeasurementAlgorithmBase))]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(RetroSpecContrast), typeof(MeasurementAlgorithmBase))]
    public class PAR_CIColorDefectType : PARAtomSimpleValue<PARCOMPANION_CI_ColorDefectType,E_CI_COLORTYPE>
    {
        #region Overrides
        protected override bool ValueEquals(E_CI_COLORTYPE rhs)
        {
            return this._Value == rhs;
        }
        #endregion // Overrides

        #region Properties (Public)
        /// <summary>
        /// Stored under the name ColorDefectType2 rather than under the property name.
        /// </summary>
        [PSerializable()]
        [PSerialization.Attributes.PSerializedAs("ColorDefectType2")]
        [Misc.Attributes.LocalizedCategory(3745, 0, "@Advanced Settings")]
        public E_CI_COLORTYPE _ColorDefectType
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }



        #endregion // Properties (Public)

        #region Construction
        public PAR_CIColorDefectType()
        {
            // Starts at the enum's zero value.
            _Value = 0;
            _PropertyDescriptionCompanion._HideInstance = true; // Don't even want the little [+] with the "(Instance)"
        }
        /// <summary>
        /// Copying the value is left to the base constructor; this one only sets the hide flag, as
        /// the default constructor does.
        /// </summary>
        public PAR_CIColorDefectType(PAR_CIColorDefectType src) : base(src)
        {
            _PropertyDescriptionCompanion._HideInstance = true; // Don't even want the little [+] with the "(Instance)"

        }
        static PAR_CIColorDefectType()
        {
            PARLibraryElement.initStatic(typeof(PAR_CIColorDefectType));
        }
        #endregion // Construction
    }
}
