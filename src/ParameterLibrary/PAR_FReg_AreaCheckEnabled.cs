using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Several Feature Regions are related together within an Area.
    /// If location check is enabled, it checks FR location against FR offset in area 
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_AreaCheckEnabled : PARAtomSimpleValue<PARCOMPANION_FReg_AreaCheckEnabled, bool>
    {
        /// <summary>
        /// Value compare method that are overridden in derived classes
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            // Plain equality is enough for a bool, so two instances compare equal exactly when
            // both checks are on or both are off.
            return ((_Value == rhs));
        }

        #region Parameters

        /// <summary>
        /// Check location
        /// </summary>
        [PSerializableAttribute][PSerializedAsAttribute("AreaCheckingEnabled")]
        [LocalizedCategory(3439, 1, "@Check Feature Area"), ]
        public bool _AreaCheckEnabled
        {
            get
            {
                // The property only forwards to the stored value, so the property editor and the
                // serializer see the same state as the base class.
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Class constructor
        /// </summary>
        public PAR_FReg_AreaCheckEnabled()
        {
            // A new parameter has the area location check switched on; the copy constructor leaves
            // the value to the base class.
            _Value = true;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public PAR_FReg_AreaCheckEnabled(PAR_FReg_AreaCheckEnabled src)
            : base(src)
        {
        }
        #endregion

        static PAR_FReg_AreaCheckEnabled()
        {
            // Registers this type with the parameter library once, before any instance is used.
            PARLibraryElement.initStatic(typeof(PAR_FReg_AreaCheckEnabled));
        }

    }
}
