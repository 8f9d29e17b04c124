/*
 * Wraps the multi-panel control so wizard code addresses panels by SupportWizardStep. The selected
 * index is read back as a step, and any index outside 0 to 4 reads as NotSelected. GetPanel
 * returns null for a step outside the panel list, or for a panel that is not a PTransPanel.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RestoreSupportPackage
{
    public class ucTMP_RestoreSupportPackageWizard : PopupDialogLib.ucTransMultiPanel
    {

        public new SupportWizardStep _SelectedPanel
        {
            get
            {
                int panelID = base._SelectedPanel;
                if ((panelID < 0) || (panelID > 4))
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


        public PopupDialogLib.PTransPanel GetPanel(SupportWizardStep step)
        {
            int panelID = (int)step;
            if ((panelID < 0) || (panelID >= this._Panels.Count))
            {
                return null;
            }
            return this._Panels[(int)step] as PopupDialogLib.PTransPanel;

        }
    }
}
