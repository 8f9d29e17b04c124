/*
 * Builds a fixed 89 by 89 OK button whose unpressed, pressed and disabled images each come from
 * ThemesHelper by key, paired with a bundled resource.
 */
using System.Drawing;
using Misc.GUI;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
    public class PTransOKButton : PTransPictureButton
    {
        public PTransOKButton() : base()
        {
            this.Size = new Size(89, 89);

            UnpressedImage = ThemesHelper.GetSixiImage("Okay", Resources.Okay);
            PressedImage = ThemesHelper.GetSixiImage("OkayPressed", Resources.OkayPressed);
            DisabledImage = ThemesHelper.GetSixiImage("OkayDisabled", Resources.OkayDisabled);
            // The caption is taken from the OK message and translated once, when the button is
            // constructed.
            Text = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.OK.Dflt).ToTranslatedString();

        }
    }
}
