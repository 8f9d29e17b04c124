/*
 * A tool-strip button that shows its check state through four images, one for each combination of
 * Enabled and Checked, and takes its text from a translatable message. The constructor rejects
 * null arguments, sets the translated text and picks the first image. It also subscribes to
 * ResStr's language-change event, so the text is rebuilt when the language changes. The Enabled
 * and Checked overrides pick the image again before the base class raises its events.
 */
using Misc.Diagnostics;
using Selmerix.Localization;
using System.Windows.Forms;
using System.Drawing;

namespace PopupDialogLib
{
    public class ToolStripCheckBox : ToolStripButton 
    {
        private readonly Image imgDisabledChecked;
        private readonly Image imgEnabledChecked;
        private readonly Image imgDisabledUnchecked;
        private readonly Image imgEnabledUnchecked;

        /// <summary>
        /// Kept so the text can be translated again after each language change.
        /// </summary>
        private readonly MsgF label;

        //-----------------------------------------------------------------

        public ToolStripCheckBox(MsgF    label, 
                                 Image imgEnabledUnchecked,
                                 Image imgEnabledChecked,
                                 Image imgDisabledUnchecked,
                                 Image imgDisabledChecked)
        {
            // Each argument is checked in parameter order, numbered 1 to 5, before any field is
            // set.
            ArgumentCheck.FailOnNullR(1, label);
            ArgumentCheck.FailOnNullR(2, imgEnabledUnchecked);
            ArgumentCheck.FailOnNullR(3, imgEnabledChecked);
            ArgumentCheck.FailOnNullR(4, imgDisabledUnchecked);
            ArgumentCheck.FailOnNullR(5, imgDisabledChecked);

            this.label = label;
            // The text is set once here; later changes come only through applyLanguage.
            this.Text = this.label.makeHumanReadableString(Msg.Mode.Translated);
            this.imgEnabledUnchecked = imgEnabledUnchecked;
            this.imgEnabledChecked   = imgEnabledChecked;
            this.imgDisabledUnchecked = imgDisabledUnchecked;
            this.imgDisabledChecked = imgDisabledChecked;
            ResStr.TheInstance.LanguageSelectionChanged 
                += this.LanguageSelectionChanged;

            // Called at the end, once all four images are assigned, so the initial Enabled and
            // Checked state gets its image.
            applyAppearance();
        }

        private void LanguageSelectionChanged()
        {
            applyLanguage();
        }

        //-----------------------------------------------------------------

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // The image is updated before base raises EnabledChanged, so handlers already see the
            // new image.
            applyAppearance();
            base.OnEnabledChanged(e);
        }

        //-----------------------------------------------------------------

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            applyAppearance();
            base.OnCheckedChanged(e);
        }

        //-----------------------------------------------------------------

        private void applyLanguage()
        {
            this.Text = label.makeHumanReadableString(Msg.Mode.Translated);
        }

        //-----------------------------------------------------------------

        private void applyAppearance()
        {
            // The four conditions cover every Enabled/Checked combination, so exactly one image is
            // picked.
            if (Enabled  &&  Checked)
                Image = imgEnabledChecked;
            else if (Enabled  &&  !Checked)
                Image = imgEnabledUnchecked;
            else if (!Enabled  &&  Checked)
                Image = imgDisabledChecked;
            else if (!Enabled  &&  !Checked)
                Image = imgDisabledUnchecked;
        }
    }
}
