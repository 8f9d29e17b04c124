/*
 * Builds an 89 by 89 picture button with Next artwork for its three states, each fetched from
 * ThemesHelper by key; unlike the OK button, it sets no caption.
 */
using System.Drawing;
using Misc.GUI;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
    public class PTransRightButton : PTransPictureButton
    {
        public PTransRightButton() : base()
        {
            this.Size = new Size(89, 89);

            UnpressedImage = ThemesHelper.GetSixiImage("Next", Resources.Next);
            PressedImage = ThemesHelper.GetSixiImage("Next_pressed", Resources.Next_pressed);
            DisabledImage = ThemesHelper.GetSixiImage("Next_grayed", Resources.Next_grayed);
        }
    }
}
