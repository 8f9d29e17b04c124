using System;
using System.Linq;
using PopupDialogLib;

namespace SupportPackaging
{
    class ucTMP_SupportWizard : ucTransMultiPanel
    {
        /// <summary>
        /// Get or set the panel that is being displayed
        /// </summary>
        public SupportWizardStep _SelectedPanel
        {
            get
            {
                int panelIdx = base._SelectedPanel;
                // Only indexes 0 to 4 map to a step; anything else reads as NotSelected.
                if (panelIdx < 0 || panelIdx > 4)
                {
                    return SupportWizardStep.NotSelected;
                }
                return (SupportWizardStep)base._SelectedPanel;
            }
            set
            {
                base._SelectedPanel = (int)value;
            }
        }

        /// <summary>
        /// Return the specified panel
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public PTransPanel GetPanel(SupportWizardStep step)
        {
            int panelIdx = (int)step;
            // Steps without a matching panel, including negative values, return null.
            if (panelIdx < 0 || panelIdx >= base._Panels.Count)
            {
                return null;
            }
            return (PTransPanel)base._Panels[(int)step];
        }
    }
}
