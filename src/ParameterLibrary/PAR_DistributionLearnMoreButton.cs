/*
 * Defines a button parameter that can be contained by a PARGroup or an InspectionBase and shows
 * its button under the inspection setup category. A caller reports how many samples have been
 * learned, and the button's companion hides or shows it from that count.
 */
using InspectionManagerLib;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_DistributionLearnMoreButton : PARAtom_Button<PARCOMPANION_DistributionLearnMoreButton>
    {
        /// <summary>
        /// The type is passed to PARLibraryElement.initStatic once per class, before the first
        /// instance is created or a static member is used.
        /// </summary>
        static PAR_DistributionLearnMoreButton() { PARLibraryElement.initStatic(typeof(PAR_DistributionLearnMoreButton)); }

        public PAR_DistributionLearnMoreButton() : base() { }
        public PAR_DistributionLearnMoreButton(PAR_DistributionLearnMoreButton src) : base(src) { }

        [CommandButtonAppearance(3365, 0, "@Learn More")]
        [System.ComponentModel.Category("@Inspection Setup")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public void NotifyLearnCount(int learnCount)
        {
            // The button is hidden while no samples have been learned and is shown for any other
            // count, negative values included.
            _PropertyDescriptionCompanion._HideInstance = learnCount == 0;
        }
    }
}
