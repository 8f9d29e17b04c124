using PSerialization.Attributes;
using Misc.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// Enables the DeltaE - all other parameters (ie. DeltaE, Luma, Chroma and Hue)
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DeltaE_DeltaEEnabled : PARAtomSimpleValue<PARCOMPANION_DeltaE_DeltaEEnabled, bool>
    {
        /// <summary>
        /// Value compare method that are overridden in derived classes
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            // Equality is a plain bool comparison, so only a change between on and off counts as a
            // different value.
            return ((_Value == rhs));
        }

        #region Parameters

        /// <summary>
        /// Check delta E
        /// </summary>
        [PSerializableAttribute][PSerializedAsAttribute("DeltaEEnabled")]
        [LocalizedCategory(5639, 1, "@Delta E"), ]
        [OptionalViewRoot("@Delta E")]
        public bool _DeltaEEnabled
        {
            get
            {
                // This flag marks the optional "Delta E" view root that the luma, chroma and hue
                // flags share.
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
        public PAR_DeltaE_DeltaEEnabled()
        {
            // The colour-difference check is off by default, so a new inspection does not run it
            // until it is switched on.
            _Value = false;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public PAR_DeltaE_DeltaEEnabled(PAR_DeltaE_DeltaEEnabled src)
            : base(src)
        {
        }
        #endregion

        static PAR_DeltaE_DeltaEEnabled()
        {
            // Registers this type with the parameter library once, before first use.
            PARLibraryElement.initStatic(typeof(PAR_DeltaE_DeltaEEnabled));
        }

    }
}
