/*
 * An enum parameter of type ColorDistanceProximity, defaulting to Pixel; it is
 * containment-inheritable only from ColorDistanceEnhancement, while its serialization attribute
 * also lists PARGroup.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Unlike the other color parameters here, the containment rule names the concrete
    /// ColorDistanceEnhancement rather than EnhancementsBase.
    /// </summary>
    [ContainmentInheritable(typeof(ColorDistanceEnhancement))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(ColorDistanceEnhancement))]
    public class PAR_ColorDistance_Proximity : PARAtomSimpleValue<PARCOMPANION_ColorDistance_Proximity, RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity>
    {
        [PSerializable, PSerializedAs("ColorDistanceProximity")]
        public RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity _ColorDistanceProximity
        {
            get { return (_Value); }
            set { _Value = value; } 
        }

        public PAR_ColorDistance_Proximity()
        {
            // This default is set only by the parameterless constructor.
            _Value = RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity.Pixel;
        }

        public PAR_ColorDistance_Proximity(PAR_ColorDistance_Proximity src) : base(src) { }
        /// <summary>
        /// Enum equality with ==, which compares underlying values.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity rhs) { return (_Value == rhs); }
        static PAR_ColorDistance_Proximity() { PARLibraryElement.initStatic(typeof(PAR_ColorDistance_Proximity)); }
    }
}
