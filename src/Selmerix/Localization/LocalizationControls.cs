/*
 * Fills a WinForms combo box with the available cultures and switches the application language
 * when the user commits a choice.
 */
using System;
using System.Windows.Forms;
using Selmerix.Localization;
using Logging;

namespace Selmerix.Localization {
public static class LocalizationControls {

    // Returns true iff ok.
    public static bool initLanguageSelection(global::Logging.Log log, ComboBox cmb) {
        bool error;
        CachedCulture[] cults = Selmerix.Localization.Cultures.find(log, out error);
        // If loading the cultures fails, an internal error is logged and the combo box is left
        // untouched.
        if (error) {
            global::Logging.Log.writeIntErr(log, (NonLocalizableMsg)Msg.L("@Error loading cultures"));
            return false;
        }
        for (int i = 0; i < cults.Length; i++)
            cmb.Items.Add(cults[i]);
        // Preselects the first entry that compares equal to the currently selected culture; if
        // none does, the selection is not changed.
        for (int i = 0; i < cults.Length; i++) {
            if (cults[i] == Selmerix.Localization.ResStr.TheInstance.getSelectedCulture()) {
                cmb.SelectedIndex = i;
                break;
            }
        }
        // The handler is attached on every call, so calling this twice for one combo box runs it
        // twice per committed selection.
        cmb.SelectionChangeCommitted += cmb_Click;
        return true;
    }

    private static void cmb_Click(object sender, EventArgs e) {
        var cmb = (ComboBox)sender;
        var selectedItem = cmb.SelectedItem as Selmerix.Localization.CachedCulture;
        // Items that are not CachedCulture, or an empty selection, are ignored.
        if (null == selectedItem)
            return;

        // When setLanguage reports failure, a translated message naming the culture's native name
        // is shown in a message box; on success nothing is shown.
        if (!Selmerix.Localization.ResStr.TheInstance.setLanguage(selectedItem)) {
            string name = selectedItem.Info.NativeName;
            var msg = Msg.S(Str.Setting_language_to_R0_failed_Some_or_all_strings_may_only_be_available_in_English_.Dflt,
                (Name)name);
            MessageBox.Show(msg.makeHumanReadableString(Msg.Mode.Translated));
        }
    }
}
}
