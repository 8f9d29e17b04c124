/*
 * Shows one row of extended I/O bits for each function that can edit them. Each row takes its
 * current mask and value from Lane_GUI_ExtendedIO and lets the user change them in a bit selector
 * where Settings allows. Closing the dialog changes nothing by itself: the caller then calls
 * ConfirmLogAndApply. That method compares each row with the values it started from, logs and
 * applies the changed ones, and saves the lane configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using PopupDialogLib;
using Selmerix.Localization;
using static RemoteClassLib.PartTrackerCommands;

namespace Lane_GUI
{
    /// <summary>
    /// The extended I/O bits of the lane's functions that use them: one row a function with its
    /// bits (mask and value), editable where the settings and the function allow. The rows of a
    /// conflict are marked red. ConfirmLogAndApply logs and applies the changes made here.
    /// </summary>
    public class FormXIOMapping : PShadowForm
    {
        public class Settings
        {
            /// <summary>
            /// The function the dialog is opened for; its row follows AllowEdit, and every other
            /// row follows AllowEditOthers.
            /// </summary>
            public readonly GenericXIOUser User;
            public bool InitiallyShowOthers;
            public bool AllowChangeShowOthers;
            public bool AllowEditOthers;
            public bool AllowShowDetails;
            public bool AllowEdit;
            public RecursiveMsgList Instructions;
            public int ConflictBits;
            /// <summary>
            /// Flags of the functions in conflict, one bit (value - 1) per function; their titles
            /// are drawn in red.
            /// </summary>
            public GenericXIOUsers ConflictUsers;

            public Settings(GenericXIOUser user)
            {
                User = user;
            }
        }

        private class Row
        {
            public GenericXIOUser User;
            public ucBitSetSelector Bits;
            /// <summary>
            /// Mask and value when the dialog opened, used to tell whether the row was changed.
            /// </summary>
            public int MaskBefore;
            public int ValueBefore;
        }

        private readonly Settings m_settings;
        private readonly List<Row> m_rows = new List<Row>();

        public FormXIOMapping(Settings settings)
        {
            m_settings = settings;
            Lane_GUI_ExtendedIO xio = Lane_GUI_ExtendedIO.Instance();
            Text = Msg.F(Str.Hardware_Conflicts.Dflt).ToTranslatedString();
            int y = 20;
            if (settings.Instructions != null)
            {
                Label instructions = new Label { Text = settings.Instructions.MakeHumanReadableString(Msg.Mode.Translated), Bounds = new Rectangle(20, y, 900, 160) };
                Controls.Add(instructions);
                y += 170;
            }
            // Distinct keeps a single row when several enum names share one value.
            foreach (GenericXIOUser user in Enum.GetValues(typeof(GenericXIOUser)).Cast<GenericXIOUser>().Distinct())
            {
                BitEditFlags flags = xio.GetBitEditFlags(user);
                bool isOwn = user == settings.User;
                // Functions with no edit flags never get a row; other functions get one only when
                // InitiallyShowOthers is set.
                if (flags == 0 || (!isOwn && !settings.InitiallyShowOthers)) continue;
                // Function value n maps to bit n - 1 of ConflictUsers; for example, value 3 tests
                // 1 << 2 = 4.
                bool inConflict = (settings.ConflictUsers & (GenericXIOUsers)(1 << ((int)user - 1))) != 0;
                Label title = new Label { Text = xio.GetTitle(user)?.ToTranslatedString() ?? user.ToString(), Bounds = new Rectangle(20, y, 900, 30), ForeColor = inConflict ? Color.Red : ForeColor };
                Row row = new Row { User = user, MaskBefore = xio.GetMaskBits(user), ValueBefore = xio.GetSelectedBits(user) };
                row.Bits = new ucBitSetSelector { Bounds = new Rectangle(20, y + 35, 600, 100), _MaskValue = row.MaskBefore, _BitSetValue = row.ValueBefore };
                // The row stays read-only when all FixedBitMask flags are set, whatever the
                // settings allow.
                row.Bits.Enabled = (isOwn ? settings.AllowEdit : settings.AllowEditOthers) && (flags & BitEditFlags.FixedBitMask) != BitEditFlags.FixedBitMask;
                Controls.Add(title);
                Controls.Add(row.Bits);
                m_rows.Add(row);
                // Each row takes 145 pixels: a 30-pixel title, a 5-pixel gap and a 100-pixel
                // selector, then 10 more before the next title.
                y += 145;
            }
            ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { _ShowButtons = ControlButtons.OKCancel, Location = new Point(600, y + 10) };
            buttons.ButtonClicked += (sender, e) =>
            {
                DialogResult = (e.ButtonClicked == ControlButton.OK) ? DialogResult.OK : DialogResult.Cancel;
                Close();
            };
            Controls.Add(buttons);
            // The height follows the rows but is capped at the screen's working area less 80;
            // AutoScroll reaches the rows below.
            ClientSize = new Size(960, Math.Min(y + 80, Screen.PrimaryScreen.WorkingArea.Height - 80));
            StartPosition = FormStartPosition.CenterScreen;
            AutoScroll = true;
        }

        /// <summary>Logs each change made here and applies it to the lane's configuration; true when something changed.</summary>
        public bool ConfirmLogAndApply()
        {
            Lane_GUI_ExtendedIO xio = Lane_GUI_ExtendedIO.Instance();
            bool changed = false;
            foreach (Row row in m_rows)
            {
                int mask = row.Bits._MaskValue;
                int value = row.Bits._BitSetValue & mask; // as ApplyChanges keeps it
                // Unchanged rows, and rows whose new mask the function does not allow, are skipped
                // without a log entry.
                if ((mask == row.MaskBefore && value == row.ValueBefore) || !xio.ChangeAllowedForUser(row.User, mask)) continue;
                LogChange(xio.GetMaskChangeMsg(row.User, row.MaskBefore, mask));
                LogChange(xio.GetValueChangeMsg(row.User, row.ValueBefore, value));
                // Both messages are logged before the change is applied; changed becomes true once
                // any ApplyChanges call returns true.
                changed |= xio.ApplyChanges(row.User, mask, value);
            }
            if (changed)
            {
                // Saved and reconfigured once, after all rows, and only when something was
                // applied.
                LaneConfiguration.Instance().Save();
                xio.Configure();
            }
            return changed;
        }

        private static void LogChange(MsgS msg)
        {
            // A null message means there is nothing to log.
            if (msg != null) Logging.Log.writeInfo(msg);
        }
    }
}
