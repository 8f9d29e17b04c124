/*
 * Wraps the color-extract technique as a parameter atom. It is serializable when held by a
 * PARGroup or an EnhancementsBase. The property maps to the base _Value, and a new instance starts
 * at _DEFAULT. SetDefaultDescription lets the caller replace the default description through the
 * companion.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix.Localization;
using InspectionManagerLib.Algorithms;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;
namespace ParameterLibrary {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    [ContainmentInheritable(typeof(EnhancementsBase))]
    public class PAR_ColorExtract_Technique : PARAtomSimpleValue<PARCOMPANION_ColorExtract_Technique, ColorExtractTechnique>
    {
        [PSerializedAs("ColorExtractTechnique")]
        [PSerializable]
        public ColorExtractTechnique _ColorExtractTechnique {
            get { return  _Value;  }
            set { _Value = value;  }
        }

        public PAR_ColorExtract_Technique() : base() { _Value = ColorExtractTechnique._DEFAULT;  }

        public PAR_ColorExtract_Technique(PAR_ColorExtract_Technique src) : base(src) { }

        /// <summary>
        /// Registers the type once through initStatic.
        /// </summary>
        static PAR_ColorExtract_Technique() { PARLibraryElement.initStatic(typeof(PAR_ColorExtract_Technique)); }
        protected override bool ValueEquals (ColorExtractTechnique rhs) { return _Value == rhs; }
        /// <summary>
        /// Passes the message to this parameter's companion as an override for its default
        /// description.
        /// </summary>
        public void SetDefaultDescription (Msg msgDescription ) { _PropertyDescriptionCompanion.SetOverrideDefaultDescription(msgDescription);} 
    }
}
