/*
 * Holds the switch that turns the hue check on or off as a boolean parameter atom kept in the base
 * field _Value. _HueEnabled reads and writes that field under the serialized name "HueEnabled" and
 * is grouped under "@Delta E". A new instance starts false, and the static constructor hands the
 * type to PARLibraryElement.initStatic once.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Enables the hue check
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DeltaE_HueEnabled : PARAtomSimpleValue<PARCOMPANION_DeltaE_HueEnabled, bool>
    {
        /// <summary>
        /// Value compare method that are overridden in derived classes
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            // Returns true only when the stored flag equals rhs.
            return ((_Value == rhs));
        }

        #region Parameters

        /// <summary>
        /// Check hue
        /// </summary>
        [PSerializableAttribute][PSerializedAsAttribute("HueEnabled")]
        [LocalizedCategory(5639, 1, "@Delta E"), ]
        [OptionalViewRoot("@Delta E")]
        public bool _HueEnabled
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
        #endregion

        #region Construction

        /// <summary>
        /// Class constructor
        /// </summary>
        public PAR_DeltaE_HueEnabled()
        {
            // Disabled by default, so hue is not checked unless the property is turned on.
            _Value = false;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public PAR_DeltaE_HueEnabled(PAR_DeltaE_HueEnabled src)
            : base(src)
        {
        }
        #endregion

        static PAR_DeltaE_HueEnabled()
        {
            // C# runs this once, before the first instance or static access.
            PARLibraryElement.initStatic(typeof(PAR_DeltaE_HueEnabled));
        }

    }
}
