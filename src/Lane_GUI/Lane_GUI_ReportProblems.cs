/*
 * Finds overlapping extended-IO bit assignments and reports them in one of two ways: as a logged
 * warning box at startup, or through an interactive mapping dialog for resolving them.
 * ReportExtendedIOOverlapsA does the overlap check and builds the messages, returning null when
 * the configured bit sets do not overlap. ReportExtendedIOOverlapsB wraps that result into a
 * display list for dialogs. ResolveConflicts runs the check and opens the dialog. If changes were
 * applied, it checks again to tell the user what remains. The class is reached through a lazily
 * created single instance.
 */
using System.Windows.Forms;

using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using PermissionsLib;

using Selmerix.Localization;
using static Misc.Text.Message;
using static RemoteClassLib.PartTrackerCommands;
using Misc.EventHandling;


namespace Lane_GUI
{
    class Lane_GUI_ReportProblems
    {
        /// <summary>
        /// Created on the first call to Instance and never reset here.
        /// </summary>
        static Lane_GUI_ReportProblems s_instance;

        public static Lane_GUI_ReportProblems Instance()
        {
            if (s_instance == null)
            {
                s_instance = new Lane_GUI_ReportProblems();
            }
            return s_instance;
        }

        Recorder ReportExtendedIOOverlapsA()
        {
            GenericXIOUsers eUsersInvolved;
            int iConflictBits;
            return ReportExtendedIOOverlapsA(out eUsersInvolved, out iConflictBits);
        }

        /// <summary>
        /// The out values are set to None and 0 before the check, so callers get defined values
        /// even when null is returned for no overlaps.
        /// </summary>
        Recorder ReportExtendedIOOverlapsA(out GenericXIOUsers usersInvolved, out int bitsInvolved)
        {
            Recorder msgs = null;
            Lane_GUI_ExtendedIO xio = Lane_GUI_ExtendedIO.Instance();
            GenericXIOBitSets aBitSets = xio.GetConfiguredBitSets();
            usersInvolved = GenericXIOUsers.None;
            bitsInvolved = 0;
            if (xio.CheckForOverlaps(aBitSets))
            {
                msgs = new Recorder();
                xio.ReportOverlap(msgs, aBitSets, out usersInvolved, out bitsInvolved);
            }
            return msgs;
        }

        RecursiveMsgList ReportExtendedIOOverlapsB(out GenericXIOUsers usersInvolved, out int bitsInvolved)
        {
            Recorder msgs = ReportExtendedIOOverlapsA(out usersInvolved, out bitsInvolved);
            if (msgs == null)
                return null;
            return ToRecursiveMsgList(msgs);
        }

        /// <summary>
        /// Each entry is followed by two line breaks, which leaves a blank line between messages in
        /// the dialog text.
        /// </summary>
        RecursiveMsgList ToRecursiveMsgList(Recorder msgs)
        {
            Msg.MsgList list = new Msg.MsgList();
            msgs.getList(list);
            RecursiveMsgList instructions = new RecursiveMsgList();
            foreach(Msg.ListEntry li in list.Entries)
            {
                instructions.Add(li.getMsg());
                instructions.Add(SpacingMsg.NewLine);
                instructions.Add(SpacingMsg.NewLine);
            }
            return instructions;
        }

        public void ReportProblemsOnStartup()
        {
            ReportAnyHardwareConflicts();
        }

        public void ReportAnyHardwareConflicts()
        {
            // Null means there are no overlaps, and then nothing is logged, notified or shown.
            Recorder msgs = ReportExtendedIOOverlapsA();
            if (msgs != null)
            {
                msgs.writeToLog();
                IMsg pmsg = ToRecursiveMsgList(msgs);
                InternalErrorNotifier.Instance().TriggerNotifyAll();
                LaneConfiguration aConfig = LaneConfiguration.Instance();
                // The box shows the conflict list as its body, with the hardware-conflicts text
                // and this lane's ID as headings.
                PMessageBoxV2.Settings settings = new PMessageBoxV2.Settings(pmsg, Msg.F(Str.Hardware_Conflicts.Dflt), Msg.F(Str.Lane_R0.Dflt, GlobalSettings.LaneID));
                settings._Icon = MessageBoxIcon.Hand;
                PMessageBoxV2.Show(settings);
            }
        }

        public void ResolveConflicts()
        {
            ResolveExtendedIOConflicts();
        }

        void ResolveExtendedIOConflicts()
        {
            // The permission is read before the dialog is built. Without the hardware-bit edit
            // permission, the dialog opens with editing off, both for this PC's bits and for other
            // users' bits.
            UserPermissions aUser = new UserPermissions(CurrentUser._User, PermissionsLib.Permissions.Instance());
            GenericXIOUsers eUsers;
            int iBits;
            RecursiveMsgList msg = ReportExtendedIOOverlapsB(out eUsers, out iBits);
            if (msg != null)
            {
                bool bAllowEdit = aUser.HasPermission(PermissionsLib.Permission.eP_edit_hardware_bits);
                // The conflicting bits and users from the overlap check are passed in so the
                // dialog can point them out. Other users are always shown, and the user cannot
                // hide them.
                FormXIOMapping fDialog = new FormXIOMapping(new FormXIOMapping.Settings(GenericXIOUser.AI_SYSTEM_PC)
                {
                    InitiallyShowOthers = true,
                    AllowChangeShowOthers = false,
                    AllowEditOthers = bAllowEdit,
                    AllowShowDetails = false,
                    AllowEdit = bAllowEdit,
                    Instructions = msg,
                    ConflictBits = iBits,
                    ConflictUsers = eUsers
                });
                try
                {
                    // Slightly modified Show() function here.
                    DialogResult result = Program.FormLane.ShowModalForm(fDialog);
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        // If we get here, it means we've shown the conflict resolution GUI, where the user may
                        // have elected to ignore some conflicts. Check to see if any still remain.
                        bool bApplied = fDialog.ConfirmLogAndApply();
                        if (bApplied)
                        {
                            // Checks again after apply, since the user may have left some
                            // conflicts in place. eUsers and iBits are refreshed, but only the
                            // message list is used.
                            msg = ReportExtendedIOOverlapsB(out eUsers, out iBits);
                            if (msg != null)
                            {
                                RecursiveMsgList instructions = new RecursiveMsgList();
                                instructions.Add(Selmerix.Localization.Msg.S(Str.Some_conflicts_remain_.Hardware));
                                instructions.Add(SpacingMsg.NewLine);
                                instructions.Add(SpacingMsg.NewLine);
                                instructions.Add(msg);
                                // After the swap, msg holds the list with the "some conflicts
                                // remain" prefix, and that list is what the box shows.
                                RecursiveMsgList tmpList = instructions;
                                instructions = msg;
                                msg = tmpList;
                                PMessageBoxV2.Show(msg,
                                    Msg.F(Str.Hardware_Conflicts.Dflt),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                PMessageBoxV2.Show(Msg.S(Str.All_conflics_have_been_resolved_.Hardware),
                                    Msg.F(Str.Resolved.HardwareConflict));
                            }
                        }
                    }
                }
                finally
                {
                    // Disposed whether the dialog was cancelled, applied or threw.
                    if (fDialog != null)
                        fDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the same overlap test as the report path but builds no messages, writes nothing to
        /// the log and shows nothing.
        /// </summary>
        public bool HasConflicts()
        {
            Lane_GUI_ExtendedIO xio = Lane_GUI_ExtendedIO.Instance();
            GenericXIOBitSets aBitSets = xio.GetConfiguredBitSets();
            return xio.CheckForOverlaps(aBitSets);
        }

        public void Cleanup()
        {
        }
    }
}
