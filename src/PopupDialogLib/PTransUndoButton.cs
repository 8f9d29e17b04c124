/*
 * Sets up an 89-by-89 Undo button whose unpressed, pressed and disabled images each come from
 * ThemesHelper.GetSixiImage by key, with a built-in resource image passed alongside.
 */
using System.Drawing;


namespace PopupDialogLib
{
    public class PTransUndoButton : PTransPictureButton
    {
        public PTransUndoButton()
        {
            this.Size = new Size(89, 89); 
            UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("undo", Properties.Resources.undo);
            PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("UndoPressed", Properties.Resources.UndoPressed);
            DisabledImage = Misc.GUI.ThemesHelper.GetSixiImage("UndoDisabled", Properties.Resources.UndoDisabled);
            Text = "Undo";
        }
    }
}
