/*
 * An enum parameter of type ColorDistanceTechnique, defaulting to HSL; it is
 * containment-inheritable from EnhancementsBase and tagged for serialization under PARGroup and
 * EnhancementsBase.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(EnhancementsBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    public class PAR_ColorDistance_Technique : PARAtomSimpleValue<PARCOMPANION_ColorDistance_Technique, RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique>
    {
        /// <summary>
        /// Stored under "ColorDistanceTechnique", the property name without its underscore.
        /// </summary>
        [PSerializable, PSerializedAs("ColorDistanceTechnique")]
        public RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique _ColorDistanceTechnique
        {
            get { return (_Value); }
            set { _Value = value; } 
        }

        public PAR_ColorDistance_Technique()
        {
            // Parameterless construction starts at HSL; copies keep whatever the base copy
            // constructor sets.
            _Value = RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique.HSL;
        }

        public PAR_ColorDistance_Technique(PAR_ColorDistance_Technique src) : base(src) { }
        /// <summary>
        /// Enum comparison with ==, so two values match when their underlying numbers match.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique rhs) { return (_Value == rhs); }
        static PAR_ColorDistance_Technique() { PARLibraryElement.initStatic(typeof(PAR_ColorDistance_Technique)); }

    }
}
