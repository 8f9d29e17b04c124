/*
 * Handles remote part program switch requests that arrive as two part tracker exception codes,
 * each mapped to one of two configured part program IDs. HandleRPPSException runs on the GUI
 * thread. It logs the request and ignores it when the ID is already loaded or already pending.
 * Otherwise it looks up the descriptor and tries to lock the edit session. A lock that is not
 * waitable switches parts at once. A waitable lock goes to a thread pool worker that waits and
 * then marshals the switch to the GUI thread, unless a non-transient caller holds the session. The
 * pending ID field, shared by both threads, blocks duplicate switches.
 */
using System.Collections.Generic;
using System.Threading;

using Selmerix.Localization;

using Logging;

using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Enumerations;
using Misc.Text;
using static Misc.Text.Message;

using RemoteClassLib;
using static RemoteClassLib.PartTrackerCommands;

using PermissionsLib;

using GUIElementsLib;

using LaneConfigurationLib;
using InspectionManagerLib;

namespace Lane_GUI
{
    class Lane_GUI_RemotePartProgramSwitching
    {

// *******************************************************************************
// *******************************************************************************
// **** singleton
// *******************************************************************************

        #region singleton

        private static Lane_GUI_RemotePartProgramSwitching s_instance;

        // prevent others from instantiating
        private Lane_GUI_RemotePartProgramSwitching()
        {

        }

        public static Lane_GUI_RemotePartProgramSwitching Instance()
        {
            if(s_instance == null)
            {
                s_instance = new Lane_GUI_RemotePartProgramSwitching();
            }
            return s_instance;
        }

        #endregion singleton

        /// <summary>
        /// Holds the ID of a switch that is queued or in progress, or Undefined when there is none.
        /// Whichever path finishes the switch resets it, so repeated requests for that ID are
        /// dropped until then.
        /// </summary>
        private PartProgramID m_queuedWaitingForSwitchToPartProgram = PartProgramID.Undefined;


        /// <summary>
        /// Only the two remote switch codes count, and any other part tracker exception returns
        /// false.
        /// </summary>
        public bool IsRPPSException(PartTrackerExceptions pte)
        {
            return (pte == PartTrackerExceptions.PartTracker_Exception_Remote_Part_Program_Switch_User_0)
                   ||
                   (pte == PartTrackerExceptions.PartTracker_Exception_Remote_Part_Program_Switch_User_1);
        }


        /// <summary>
        /// Bundles the lock and the target descriptor into the single state object that
        /// ThreadPool.QueueUserWorkItem passes to WaitForLock.
        /// </summary>
        class WaitForLockArgs
        {
            public WaitableEditLock _EditLock;
            public PartProgramDescriptor _PPD;

            public WaitForLockArgs(WaitableEditLock editLock, PartProgramDescriptor ppd)
            {
                _EditLock = editLock;
                _PPD = ppd;
            }
        }

        /// <summary>
        /// Runs on a thread pool thread. It blocks on the lock's wait handle, then invokes
        /// SwitchPart on the GUI thread and waits for it. The finally block closes the lock and
        /// clears the pending ID whether the wait or the switch succeeded or threw.
        /// </summary>
        private void WaitForLock(object oParams)
        {
            try
            {
                WaitForLockArgs args = (WaitForLockArgs)oParams;

                WaitableEditLock editLock = args._EditLock;

                try
                {
                    // There is no timeout, so the pending ID stays set until the handle is
                    // signalled.
                    editLock.WaitHandle.WaitOne();

                    // must switch to GUI thread to release lock
                    Program.FormLane.Invoke(new System.Action<EditLock, PartProgramDescriptor>(Program.FormLane.SwitchPart), editLock, args._PPD);
                }
                finally
                {
                    ((EditLock)editLock).Close();

                    // Clearing the ID here lets a later request for the same program be accepted
                    // again.
                    m_queuedWaitingForSwitchToPartProgram = PartProgramID.Undefined;
                }
            }
            catch (System.Exception eX)
            {
                // The lock and the queued ID have already been released above, even on failure.
                if (DefaultExceptionHandler.Handle(eX)) throw;
            }
        }

        public void HandleRPPSException(PartTrackerExceptions pte)
        {
            // Rejects calls from other threads, since the code below reads shared state and may
            // call SwitchPart directly.
            if (Program.FormLane.InvokeRequired)
            {
                throw new InvalidStateException("Unexpected: call not from the main GUI thread.");
            }

            bool bBit0 = (pte == PartTrackerExceptions.PartTracker_Exception_Remote_Part_Program_Switch_User_0);
            bool bBit1 = (pte == PartTrackerExceptions.PartTracker_Exception_Remote_Part_Program_Switch_User_1);

            // For the User_0 code bBit0 is true and the ID comes from ProgramOnePartID. For
            // User_1, or for any other code, bBit0 is false and ProgramTwoPartID is used.
            PartProgramID PPIDRequested = (PartProgramID)((bBit0) ? LaneConfiguration.Instance().ProgramOnePartID : LaneConfiguration.Instance().ProgramTwoPartID);

            bool bSameAsQueued = (m_queuedWaitingForSwitchToPartProgram == PPIDRequested);

            InspectionPartProgram currentPartProgram = InspectionManager.Instance()._CurrentPartProgram;

            // This is false when no part program is loaded, so the request is not treated as
            // already loaded in that case.
            bool bSameAsCurrent  = (currentPartProgram is object) && (currentPartProgram._PartProgramID == PPIDRequested);

            MsgL msg;

            // The queued check comes first, so a request matching both the pending and the loaded
            // ID is logged as a duplicate. In either case no switch follows.
            if (bSameAsQueued)
            {
                msg = Msg.L("@Remote Part Selection received: bit0 = {0}; bit1 = {1}; requesting ID {2} DUPLICATE REQUEST IGNORED",
                            bBit0 ? 1 : 0, bBit1 ? 1 : 0, PPIDRequested);
            }
            
            else if (bSameAsCurrent)
            {
                msg = Msg.L("@Remote Part Selection received: bit0 = {0}; bit1 = {1}; requesting ID {2} ALREADY LOADED (IGNORED)",
                            bBit0 ? 1 : 0, bBit1 ? 1 : 0, PPIDRequested);
            }
            
            else
            {
                msg = Msg.L("@Remote Part Selection received: bit0 = {0}; bit1 = {1}; requesting ID {2}", 
                            bBit0 ? 1 : 0, bBit1 ? 1 : 0, PPIDRequested);
            }

            Log.writeDiagnostic(msg);
            TraceLine(msg.ToEnglishString());

            // Only a request that is neither pending nor loaded goes on to the lookup and the
            // lock.
            if (!bSameAsCurrent && !bSameAsQueued)
            {
                PartProgramDescriptor ppd = null;


                List<PartProgramDescriptor> listPD = new List<PartProgramDescriptor>();
                listPD = InspectionManager.Instance().ListPartProgramDescriptors();

                // Takes the first descriptor with the requested ID. If none matches, ppd stays
                // null and the request ends after logging, with no alarm.
                for (int i = 0; i < listPD.Count; i++)
                {
                    if (listPD[i]._ID == PPIDRequested)
                    {
                        ppd = listPD[i];
                        break;
                    }
                }

                if (ppd != null)
                {
                    List<EditSessionCaller> lockedCallers = new List<EditSessionCaller>();

                    // The list passed in is read afterwards as the callers holding the session. A
                    // WaitableEditLock result is handled as a lock still to be waited for.
                    EditLock editLock = InspectionEditCommands.Instance().TryLockEditSession(EditSessionCaller.Remote_Part_Selection, true, lockedCallers);

                    if (editLock is WaitableEditLock)
                    {
                        Recorder recNonTransient = null;
                        bool bQueued = false;

                        // check to see whether all of the locked callers are 'transient' 
                        // (an edit operation that lasts a very short time)

                        foreach (EditSessionCaller esc in lockedCallers)
                        {
                            // A caller whose enum value lacks IsTransientAttribute counts as
                            // non-transient and prevents the queued switch.
                            IsTransientAttribute attrTransient =
                                                EnumGUITools.EnumGetItemAttribute<IsTransientAttribute>(esc);

                            if (attrTransient is null /* not 'transient' */)
                            {
                                // The recorder and its header error are created on the first
                                // non-transient caller, and each such caller then adds its own
                                // detail lines.
                                if (recNonTransient is null)
                                {
                                    recNonTransient = new Misc.Text.Message.Recorder();

                                    recNonTransient.add(MsgType.Error,
                                                        Selmerix.Localization.Msg.S(Str.Attempted_Remote_Part_Program_Switching_while_the_editor_was_in_use_.Dflt));
                                }

                                switch (esc)
                                {
                                    case EditSessionCaller.Remote_Part_Selection:

                                        // in rare cases, the remote part program NXIO may still be
                                        // reporting the remote part selection bits for some period
                                        // of time - although our SM value has already been reset to zero.

                                        recNonTransient.add(MsgType.Error, 1, Msg.F(Str.Remote_Part_Program_Switching.XIOUser));
                                        // Reports the ID still pending from an earlier remote
                                        // switch, which is why a Remote_Part_Selection holder
                                        // counts as non-transient here.
                                        recNonTransient.add(MsgType.StatusLine, 1, Msg.L("@RPPS to {0} in progress", m_queuedWaitingForSwitchToPartProgram));
                                        break;


                                    case EditSessionCaller.IS_Part_Edit:
                                    case EditSessionCaller.IS_SM_Edit:

                                        recNonTransient.add(MsgType.Error, 1, Msg.F(Str.RetroSpec_Inspection_Editor.Dflt));
                                        break;


                                    case EditSessionCaller.IS_SmartCal:

                                        recNonTransient.add(MsgType.Error, 1, Msg.F(Term.SmartCAL.Dflt));
                                        break;


                                    default:

                                        recNonTransient.add(MsgType.Error, 1, EnumGUITools.GetDisplayName(esc));
                                        break;
                                }
                            }
                        }

                        // Any non-transient holder aborts the request. The collected messages are
                        // logged, an alarm is raised, and nothing is queued.
                        if (recNonTransient is not null)
                        {
                            recNonTransient.writeToLog();
                            Lane_GUI_Alarms.Instance().RaiseLaneAlarms(LaneAlarmTypes.Remote_Part_Selection_Failed);
                        }
                        else
                        {
                            Lane_GUI_RemotePartProgramSwitching.TraceLine("Queue work item to wait for lock");
                            WaitForLockArgs args = new WaitForLockArgs((WaitableEditLock)editLock, ppd);

                            // Set before queuing so that the worker's finally, which clears it,
                            // cannot run before it is set, and so that repeated polls are seen as
                            // duplicates.
                            m_queuedWaitingForSwitchToPartProgram = ppd._ID;

                            if (ThreadPool.QueueUserWorkItem(WaitForLock, args))
                            {
                                bQueued = true;
                            }
                            else
                            {
                                // Queuing failed, so the pending ID set above is rolled back
                                // before the alarm is raised.
                                m_queuedWaitingForSwitchToPartProgram = PartProgramID.Undefined;
                                Log.writeIntErr(Msg.L("@Unable to queue thread pool thread to wait for lock."));
                                Lane_GUI_Alarms.Instance().RaiseLaneAlarms(LaneAlarmTypes.Remote_Part_Selection_Failed);
                            }
                        }

                        // When no worker took the lock, this method closes it itself. Once the
                        // switch is queued, WaitForLock closes it instead.
                        if (!bQueued)
                        {
                            editLock.Close();
                        }
                    }
                    else
                    {
                        // A lock that is not waitable is used for an immediate switch on this
                        // thread, and the using block disposes of it afterwards.
                        using (editLock)
                        {
                            m_queuedWaitingForSwitchToPartProgram = ppd._ID; // so that if the GUI repolls in the middle of this call, we know not to queue a duplicate switch
                            try
                            {
                                Program.FormLane.SwitchPart(editLock, ppd);
                            }
                            finally
                            {
                                // Runs even if SwitchPart throws. The using block closes the lock.
                                m_queuedWaitingForSwitchToPartProgram = PartProgramID.Undefined;
                            }
                        }
                    }
                }
            }
        }


// *******************************************************************************
// *******************************************************************************
// **** Tracing
// ***********


        private static void TraceLine(string fmt, params object[] args)
        {
            // Routine tracing, emitted only when the Remote_Part_Program_Switching flag is set.
            Lane_GUI_RemotePartProgramSwitching.TraceLine(TracingFlags.Remote_Part_Program_Switching, fmt, args);
        }

        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            Lane_GUI_RemotePartProgramSwitching.TraceLine(TracingFlags.ALL, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // Output is emitted when the given flags are set, and always for TracingFlags.ALL,
            // which TraceLine_Forced passes. All output carries the RPPS category.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                Misc.Intellispec.DebugOut.TraceLine("RPPS", fmt, args);
            }
        }
    }
}
