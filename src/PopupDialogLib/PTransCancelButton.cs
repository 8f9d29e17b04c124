/*
 * Sets up a fixed 89 by 89 picture button with cancel images for its unpressed, pressed and
 * disabled states and a translated cancel caption, all assigned once in the constructor.
 */
namespace PopupDialogLib
{
    using System.Drawing;
    using System.Windows.Forms;

    using Misc.GUI;

    /// <summary>
    /// A picture button showing the cancel images.
    /// </summary>
    public class PTransCancelButton : PTransPictureButton
    {
        public PTransCancelButton()
        {
            this.Size = new Size(89, 89);
            // Each state image is looked up through ThemesHelper by a name, and the matching
            // built-in resource image is passed along with it.
            UnpressedImage = ThemesHelper.GetSixiImage("Cancel", global::PopupDialogLib.Properties.Resources.Cancel);
            PressedImage = ThemesHelper.GetSixiImage("CancelPressed", global::PopupDialogLib.Properties.Resources.CancelPressed);
            DisabledImage = ThemesHelper.GetSixiImage("CancelDisabled", global::PopupDialogLib.Properties.Resources.CancelDisabled);
            Text = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Cancel.Dflt).ToTranslatedString();
        }
    }
}
