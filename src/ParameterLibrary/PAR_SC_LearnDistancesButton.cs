/*
 * Defines a command-button parameter built on PARAtom_Button, with
 * PARCOMPANION_SC_LearnDistancesButton as its companion. _Button overrides the base property and
 * stores the ButtonProperty in the inherited _InternalButton.
 */
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SC_LearnDistancesButton : PARAtom_Button<PARCOMPANION_SC_LearnDistancesButton>
    {
        /// <summary>
        /// Of the button classes here, only this one marks _Button PSerializable with a serialized
        /// name and gives it a LocalizedCategory.
        /// </summary>
        [PSerializable]
        [PSerializedAs("LearnDistancesButton")]
        [LocalizedCategory(3741, 0, "@Cross Section Check")]
        [CommandButtonAppearance(2714, 1, "@Learn Distances")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        
        public PAR_SC_LearnDistancesButton() : base() { }

        public PAR_SC_LearnDistancesButton(PAR_SC_LearnDistancesButton src) : base(src) { }

        static PAR_SC_LearnDistancesButton()
        {
            PARLibraryElement.initStatic(typeof(PAR_SC_LearnDistancesButton));
        }
    }
}
