/*
 * Sets a Windows Forms control's Text from a message, with the rendering chosen by the message's
 * kind.
 */
using System.Windows.Forms;

namespace Selmerix.Localization
{
    public static class Txt
    {
        public static void apply(Control c, Msg msg)
        {
            // A null msg fails the is test and reaches applyNonLocalizable, which clears the text;
            // any other message that is not localizable must be a NonLocalizableMsg or the cast
            // throws.
            if (msg is LocalizableMsg)
            {
                apply(c, (LocalizableMsg)msg);
                return;
            }
            applyNonLocalizable(c, (NonLocalizableMsg)msg);   
        }

        private static void apply(Control c, LocalizableMsg msg)
        {
            var usingDefaultTempIdsDir = Settings.IsDefaultTemporaryIDsDir();
            // Renders in English mode with the default temporary-IDs directory and in unit-test
            // mode otherwise.
            var mode = usingDefaultTempIdsDir ? Msg.Mode.English : Msg.Mode.UnitTest;
            if (msg == null)
            {
                c.Text = null;
                return;
            }
            c.Text = msg.makeHumanReadableString(mode);
        }
        
        private static void applyNonLocalizable(Control c, NonLocalizableMsg msg)
        {
            if (msg == null)
            {
                c.Text = null;
                return;
            }
            c.Text = msg.makeHumanReadableString(Msg.Mode.English);
        }

        public static void applyNL(Control c, string msg)
        {
            c.Text = msg;
        }
    }
}
