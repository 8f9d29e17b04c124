/*
 * An enum parameter of type ColorReplaceTechnique whose parameterless constructor starts it at
 * LeaveSoild; its attributes tie containment to EnhancementsBase and serialization to PARGroup and
 * EnhancementsBase.
 */
using static RemoteClassLib.InspectionUpdateCommands;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(EnhancementsBase))]
    [ContainmentInheritable(typeof(EnhancementsBase))]
    public class PAR_ColorReplace_Technique : PARAtomSimpleValue<PARCOMPANION_ColorReplace_Technique, RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique>
    {
        /// <summary>
        /// Stored under "ColorReplaceTechnique", which matches the property name minus its
        /// underscore.
        /// </summary>
        [PSerializable, PSerializedAs("ColorReplaceTechnique")]
        public RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique _ColorReplaceTechnique
        {
            get { return (_Value); }
            set { _Value = value; } 
        }

        public PAR_ColorReplace_Technique()
        {
            _Value = RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique.LeaveSoild;
        }

        /// <summary>
        /// The copy constructor defers entirely to the base; the LeaveSoild default is not applied
        /// on this path.
        /// </summary>
        public PAR_ColorReplace_Technique(PAR_ColorReplace_Technique src) : base(src) { }
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.ColorReplaceTechnique rhs) { return (_Value == rhs); }
        /// <summary>
        /// Static registration with PARLibraryElement, run once per type before first use.
        /// </summary>
        static PAR_ColorReplace_Technique() { PARLibraryElement.initStatic(typeof(PAR_ColorReplace_Technique)); }

    }
}
