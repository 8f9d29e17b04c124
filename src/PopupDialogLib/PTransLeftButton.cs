/*
 * A fixed 89×89 Back picture button whose unpressed, pressed and disabled images come from
 * ThemesHelper by key, each call also given the matching bundled Back resource.
 */
using Misc.GUI;

namespace PopupDialogLib
{
    public class PTransLeftButton : PTransPictureButton
    {
        #region Constructor

        public PTransLeftButton()
        {
            Size = new System.Drawing.Size(89,89);
            UnpressedImage = ThemesHelper.GetSixiImage("Back", Properties.Resources.Back);
            PressedImage = ThemesHelper.GetSixiImage("Back_pressed", Properties.Resources.Back_pressed);
            DisabledImage = ThemesHelper.GetSixiImage("Back_grayed", Properties.Resources.Back_grayed);
        }

        #endregion
    }
}
