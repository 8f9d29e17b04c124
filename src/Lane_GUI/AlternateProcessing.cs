/*
 * Coordinates alternate part processing, a run that an extended I/O signal starts. The run is
 * handed to the real-time side through SetupRT, tracked while it runs, and can be turned into
 * reports when it ends. A worker thread started by Initialize waits on three events: shutdown, a
 * trigger set by TriggerProcessing, and completion set by ProcessingComplete. A trigger opens a
 * background progress task, sends the setup, and switches the thread to 200 ms polling of shared
 * memory for progress. Completion hands the results to a ReportJob, which prints or writes text,
 * TSV or CSV output on its own thread and removes itself from m_reportJobs through JobComplete.
 * Cancelling from the message box or from the background progress list resends the setup with the
 * cancel flag set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using MBox = System.Windows.Forms.MessageBox;
using MBoxBtns = System.Windows.Forms.MessageBoxButtons;
using MBoxIcon = System.Windows.Forms.MessageBoxIcon;
using DlgResult = System.Windows.Forms.DialogResult;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using Selmerix;
using Selmerix.Localization;
using LaneConfigurationLib;
using Misc.Intellispec;
using Misc.MemorySharing;
using Misc.Printing;
using Misc.Threads;
using Misc.Text;
using Misc.Exceptions;
using PopupDialogLib;
using Logging;
using RemoteClassLib;
using Misc.Layout;
using BackgroundProgressHandling;
using GUIElementsLib;

namespace Lane_GUI
{
    class AlternateProcessing : IDisposable
    {
        /// <summary>
        /// Report outputs that ReportJob can produce. The ReportJob constructor checks each
        /// requested type against this list and drops any type not on it.
        /// </summary>
        static readonly List<ReportOutputTypes> s_supportedOutputTypes
            = new List<ReportOutputTypes>
            {
                ReportOutputTypes.PRINTER,
                ReportOutputTypes.SINGLE_LINE_TEXT_FILE,
                ReportOutputTypes.CSV_COMMA_DELIMITED,
                ReportOutputTypes.TSV_TAB_DELIMITED
            };

        /// <summary>
        /// ID of the background progress task for the current run, or -1 when no AskCancel listener
        /// is active. Only the listener handler and CancelProcessing read it.
        /// </summary>
        int                     m_backgroundProgressID      = -1;
        /// <summary>
        /// ID of the last finished task. UninitializeProgressReporting moves the current ID here,
        /// so the finished task stays in the background list until the next
        /// InitializeProgressReporting removes it.
        /// </summary>
        int                     m_prevBackgroundProgressID  = -1;
        readonly object         m_lockProgressReporting     = new object();
        readonly object         m_lockMsgBox                = new object();

        bool                    allowRetrigger;
        /// <summary>
        /// Shared by TriggerProcessing and the worker thread's trigger branch, so that storing the
        /// trigger time and signalling the event happen as one step next to the check-and-start of
        /// a run.
        /// </summary>
        readonly object         lockSignal                  = new object();
        /// <summary>
        /// This event is manual-reset, so once set it stays set for every waiter: the worker loop
        /// and the wait inside ProcessingComplete both see it.
        /// </summary>
        EventWaitHandle         m_whShutDownThread;
        EventWaitHandle         m_whTriggerPartProcessing;
        /// <summary>
        /// The handshake pair: ProcessingComplete sets the completion event and then blocks until
        /// the worker sets the handler-entered event, after the worker has read the part count and
        /// the cancelling user.
        /// </summary>
        EventWaitHandle         m_whProcessingComplete;
        EventWaitHandle         m_whProcessingCompleteHandlerEntered;

        DateTime                    m_triggerTime;
        /// <summary>
        /// Signed count from ProcessingComplete. A negative value encodes a cancelled run as
        /// -(count + 1), which the completion handler decodes.
        /// </summary>
        int                         m_numberOfPartsProcessed;
        /// <summary>
        /// User recorded by the last SetupRT call. It is used in a report only when the run was
        /// cancelled.
        /// </summary>
        UserID                      m_cancelledByUser;
        BackgroundProgressManager.AskCancelListener
                                    m_askCancelProgressListener;
        ProgressMessageBoxV2        m_msgBox;

        /// <summary>
        /// Report jobs still running. The list itself is the lock object, because jobs remove
        /// themselves from their own threads through JobComplete.
        /// </summary>
        List<ReportJob>             m_reportJobs = new List<ReportJob>();

        Thread  threadHandle;
        bool    m_cleanupDone;
        /// <summary>
        /// True from the moment the worker sends a non-cancel setup until ProcessingComplete
        /// finishes. While it is true, further triggers are ignored unless retriggering is allowed.
        /// </summary>
        bool    m_processingParts;

        /// <summary>
        /// Returns a new list each time, so callers can change their copy without touching the
        /// static list that ReportJob validates against.
        /// </summary>
        public static List<ReportOutputTypes> GetSupportedOutputTypes()
        {
            return new List<ReportOutputTypes>(s_supportedOutputTypes);
        }

        /// <summary>
        /// Tears down in a fixed order: progress reporting, then the worker thread, then its wait
        /// handles, then the report jobs. Everything after the first step runs once, guarded by
        /// m_cleanupDone.
        /// </summary>
        void Cleanup()
        {
            // Runs on every call, outside the once-only guard, so the message box and the cancel
            // listener are removed even on a repeated Dispose.
            UninitializeProgressReporting();

            if (m_cleanupDone == false)
            {
                m_cleanupDone = true;

                if (threadHandle != null)
                {
                    // The shutdown event is passed in so the worker loop can exit on its own. The
                    // handles are closed only after this call returns, because the thread still
                    // waits on them until then.
                    ThreadHelper.ShutDownThread(threadHandle, m_whShutDownThread, 5000, 5000, false);

                    m_whShutDownThread.Close();
                    m_whTriggerPartProcessing.Close();
                    m_whProcessingComplete.Close();
                    m_whProcessingCompleteHandlerEntered.Close();
                }

                // The jobs are copied under the lock and disposed outside it. A job finishing at
                // the same moment calls JobComplete, which takes the same lock and removes itself
                // from the list, so disposing while enumerating m_reportJobs directly could fail.
                List<ReportJob> jobs;
                lock (m_reportJobs)
                {
                    jobs = new List<ReportJob>(m_reportJobs);
                }

                foreach (ReportJob job in jobs)
                {
                    job.Dispose();
                }
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Cleanup();
        }
        #endregion

        /// <summary>
        /// Safe to call more than once: the thread and the handles are created only while
        /// threadHandle is null, and IsInitialized tests exactly that.
        /// </summary>
        public void Initialize()
        {
            if (IsInitialized() == false)
            {
                m_whShutDownThread = new EventWaitHandle(false, EventResetMode.ManualReset);
                // The trigger, completion and handler-entered events are auto-reset, so each Set
                // releases exactly one wait and then clears itself. Two triggers that arrive
                // before the worker wakes therefore count as one.
                m_whTriggerPartProcessing = new EventWaitHandle(false, EventResetMode.AutoReset);
                m_whProcessingComplete = new EventWaitHandle(false, EventResetMode.AutoReset);
                m_whProcessingCompleteHandlerEntered = new EventWaitHandle(false, EventResetMode.AutoReset);

                threadHandle = new Thread(SkipNextPartsThreadProc);
                threadHandle.Start();
            }
        }

        bool IsInitialized()
        {
            return threadHandle != null;
        }

        /// <summary>
        /// Closes any progress box first, so the modal setup dialog does not appear above a stale
        /// progress display.
        /// </summary>
        public void ShowSetupDialog()
        {
            RemoveProgressMessageBox();

            frmSkipNextPartsConfig oDlg = new frmSkipNextPartsConfig(this);
            Program.FormLane.ShowModalForm(oDlg);
        }

        public static bool IsPartProcessingAfterTriggerException(RemoteClassLib.PartTrackerCommands.PartTrackerExceptions pte)
        {
            return pte == RemoteClassLib.PartTrackerCommands.PartTrackerExceptions.PartProcessingAfterTriggerException;
        }

        /// <summary>
        /// Entry point for the end of a run. partCount is the number of parts processed, or -(n +
        /// 1) for a run cancelled after n parts; -6 means 5 parts before a cancel. It blocks until
        /// the worker has taken the values or shutdown is signalled.
        /// </summary>
        public void ProcessingComplete(int partCount)
        {
            // Only the magnitude is traced, so a cancelled -6 appears as 6 here.
            TraceLine("ProcessingComplete ... partCount = {0}", Math.Abs(partCount));

            m_numberOfPartsProcessed = partCount;

            // The count is stored before the event is set, so the worker reads the new value when
            // it wakes on the completion index.
            m_whProcessingComplete.Set();

            // Waiting here keeps the caller from returning, and from a following completion
            // overwriting m_numberOfPartsProcessed, until the handler has copied the count and the
            // cancelling user. The shutdown event is included so a closing instance cannot block
            // this call forever.
            WaitHandle.WaitAny(new EventWaitHandle[] { m_whShutDownThread, m_whProcessingCompleteHandlerEntered });

            // Clearing the flag only after the handshake means a trigger arriving during the
            // handoff is still rejected as a retrigger.
            m_processingParts = false;

            UninitializeProgressReporting();
        }
        
        /// <summary>
        /// Called when the extended I/O signal fires. It throws if Initialize has not run. It
        /// records the trigger time, wakes the worker, logs the event and shows a message box that
        /// summarises the configured run.
        /// </summary>
        public void TriggerProcessing()
        {
            if (IsInitialized() == false)
            {
                throw new InvalidOperationException("Unexpected: instance is not initialized");
            }

            // This check runs on the caller's thread without the lock. The worker repeats it under
            // lockSignal before it actually starts a run.
            if (m_processingParts && allowRetrigger == false)
            {
                TraceLine("TriggerSkipNextParts called while processing --- skipped.");
                return;
            }

            TraceLine("TriggerSkipNextParts called");

            // The time is stored under the lock before the event is set. The worker later passes
            // m_triggerTime to the completion handler as the report's triggered time.
            lock (lockSignal)
            {
                m_triggerTime = System.DateTime.Now;
                m_whTriggerPartProcessing.Set();
            }

            // "{L0}: Alternate part processing has been triggered from extended I/O signal."
            Log.writeInfo(Msg.S(Str.Alternate_part_processing_has_been_triggered_from_extended_I_O_signal_.Dflt));

            LaneConfiguration config = LaneConfiguration.Instance();

            // No.Total Parts = 15           #_ of parts --> N params
            // Statistics processing on hold.
            // 
            // Consecutive Defect processing on hold.
            // 
            // Forced Reject is currently active.


            RecursiveMsgList headerMsgList = new RecursiveMsgList();
            // First header line: the total parts to process, taken from NumberOfPartsToSkip.
            headerMsgList.Add(
                Msg.F(Str.R0_eq_R1.NameValue, 
                    Msg.F(Str.Total_Parts.Dflt), 
                    config.NumberOfPartsToSkip));
            headerMsgList.Add(SpacingMsg.NewLine);

            // Skipped statistics and skipped consecutive-defect processing exclude each other
            // here: when statistics are skipped, no consecutive-defect note appears even if that
            // option is also set.
            if (config.SkipStatisticsProcessing)
            {
                headerMsgList.Add(
                    Msg.S(Str.Statistics_processing_on_hold_.Dflt));
                headerMsgList.Add(SpacingMsg.NewLine);
            }
            else
            if (config.SkipConsecutiveDefectProcessing)
            {
                // The consec defect alarms can be disabled in machine settings, so
                // we check if they're enabled, and provide a possibly more 'accurate'
                // message.
                bool isConDefectAlarmActive = false;

                // ORs together the consecutive-defect alarm enable of every sensor. A single
                // enabled sensor is enough to show the note; with zero sensors the note is left
                // out but the blank line is still added.
                for (int ndx = 0; ndx < config.NumberOfSensors; ndx++)
                {
                    SensorAlarmConfiguration senConfig = config.AlarmConfiguration.GetSensorAlarmConfiguration(ndx);
                    isConDefectAlarmActive |= senConfig.GetSettingsForAlarm(SensorAlarmType.ConsecutiveDefects).AlarmEnable;
                }

                if (isConDefectAlarmActive)
                {
                    headerMsgList.Add(
                        Msg.S(Str.Consecutive_Defects_Alarm_disabled_.Dflt));
                }

                headerMsgList.Add(SpacingMsg.NewLine);
            }

            // The forced-reject note is independent of the branch above and can appear together
            // with either note.
            if (config.ForceRejectParts)
            {
                headerMsgList.Add(
                    Msg.S(Str.Forced_Reject_active_.Dflt));
                headerMsgList.Add(SpacingMsg.NewLine);
            }

            ShowProgressMessageBox(headerMsgList);
        }

        /// <summary>
        /// Keeps at most one progress box: any existing one is disposed under m_lockMsgBox before
        /// the new one is created. UpdateProgress and RemoveProgressMessageBox take the same lock.
        /// </summary>
        void ShowProgressMessageBox(IMsg msg)
        {
            lock (m_lockMsgBox)
            {
                if (m_msgBox != null)
                {
                    m_msgBox.Dispose();
                    m_msgBox = null;
                }

                // "Stop skipping parts"
                m_msgBox = ProgressMessageBoxV2.Show(
                    Program.FormLane, msg, 
                    Msg.F(Str.Alternate_Part_Processing.Dflt),
                    MBoxBtns.OKCancel);

                // Each new box gets its own subscription. The old box is disposed above, so clicks
                // are not handled twice.
                m_msgBox.ButtonClicked += Event_MsgBox_ButtonClicked;
            }
        }

        /// <summary>
        /// Only Button1 is acted on. Cancelling the run needs the Change_settings permission of the
        /// current user. Exceptions go to DefaultExceptionHandler and are rethrown only when it
        /// returns true.
        /// </summary>
        void Event_MsgBox_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                if (e.ButtonClicked == ControlButton.Button1)
                {
                    // The check is made at click time against CurrentUser, so a user change during
                    // the run is taken into account.
                    bool hasPermission = PermissionsLib.Permissions.Instance().HasPermission(
                        CurrentUser._User, PermissionsLib.Permission.Change_settings);
                    
                    if (hasPermission)
                    {
                        CancelProcessing();
                    }
                    else
                    {
                        // "You don't have permission to do this."
                        // "Permission Required"
                        PMessageBoxV2.Show(Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt), Msg.F(Str.Permission_Required.Dflt),
                            MBoxBtns.OK, MBoxIcon.Hand);

                        // Marks the click handled after the permission-denied box, so the message
                        // box treats the click as dealt with.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception e0)
            {
                if (DefaultExceptionHandler.Handle(e0))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Cancels by resending the full setup with cancel set and the current progress ID. SetupRT
        /// also records the current user as the one who cancelled.
        /// </summary>
        void CancelProcessing()
        {
            SetupRT(m_backgroundProgressID, true);
        }

        void RemoveProgressMessageBox()
        {
            try
            {
                lock (m_lockMsgBox)
                {
                    if (m_msgBox != null)
                    {
                        m_msgBox.Dispose();
                        m_msgBox = null;
                    }
                }
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }       

        #region ~~ Report generation support ~~

        /// <summary>
        /// Builds the list that the configured ReportTypeSelectedIndex indexes into, in enum
        /// declaration order. Relational database and Excel single-line are always left out; CSV is
        /// left out when Lane_GUI_Reports does not allow it. When CSV availability changes, the
        /// positions of later entries shift by one.
        /// </summary>
        public static List<ReportOutputTypes> GetReportSelection()
        {
            List<ReportOutputTypes> reportSelect = new List<ReportOutputTypes>();

            foreach (ReportOutputTypes val in Enum.GetValues(typeof(ReportOutputTypes)))
            {
                bool excludeCSV = (!Lane_GUI_Reports.IsCSVAllowed() && val == ReportOutputTypes.CSV_COMMA_DELIMITED);

                // We build up a lit of report types for inclusion in the combo-box.. but
                // we remove relational DB and Single excel report types.
                if (val != ReportOutputTypes.RELATIONAL_DATABASE &&
                    val != ReportOutputTypes.EXCEL_SINGLE_LINE &&
                    !excludeCSV)
                {
                    reportSelect.Add(val);
                }
            }

            return reportSelect;
        }

        /// <summary>
        /// No range check: an index at or beyond the list length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        ReportOutputTypes GetCurrentReportType()
        {
            LaneConfiguration config = LaneConfiguration.Instance();

            List<ReportOutputTypes> reportSelect = GetReportSelection();
            return reportSelect[config.ReportTypeSelectedIndex];
        }

        /// <summary>
        /// Runs on the worker thread after the completion event. It decodes the part count,
        /// releases ProcessingComplete, and, if reports are enabled, builds a ReportJob from the
        /// results fetched from the part tracker and starts it.
        /// </summary>
        void HandleMessageFromRtWhenAltProcessingIsComplete(
            DateTime triggerTime,
            DateTime completedTime)
        {
            try
            {
                // The shared fields are read into locals before the handler-entered event is set.
                // After that ProcessingComplete may return and a new run may change them.
                int partCount = m_numberOfPartsProcessed;

                // negative partCount means processing was cancelled
                bool wasCancelled = (partCount < 0);

                // Decodes the cancel encoding: -1 gives 0 parts and -8 gives 7 parts.
                if (wasCancelled)
                {
                    partCount = -partCount - 1;
                }

                UserID cancelledBy = m_cancelledByUser;

                // From here on ProcessingComplete can continue. Report generation below runs
                // without holding the caller.
                m_whProcessingCompleteHandlerEntered.Set();

                LaneConfiguration config = LaneConfiguration.Instance();

                // Are we generating a report?
                if (config.GenerateReport)
                {
                    bool[] Results;
                    int oPassCount; 

                    // The part tracker fills Results and a pass count. Only Results is used below.
                    PartTrackerCommands.Instance().GetAlternateProcessingResults(out Results, partCount, out oPassCount);

                    ReportJob.JobInfo jobInfo = new ReportJob.JobInfo();
                    
                    List<ReportOutputTypes> reportsAvailable = GetReportSelection();

                    // A stored index that no longer fits the current selection list skips the
                    // report without an error.
                    if (config.ReportTypeSelectedIndex < reportsAvailable.Count)
                    {
                        int resultCount = partCount;

                        // Clamps the count to the available results: a count of 12 with 10 results
                        // copies 10.
                        if (resultCount > Results.Length)
                        {
                            resultCount = Results.Length;
                        }

                        jobInfo.LaneName = (Name)config.Name;
                        jobInfo.Results = new bool[resultCount];
                        Array.Copy(Results, jobInfo.Results, resultCount);
                        jobInfo.TriggeredTime = triggerTime;
                        jobInfo.CompletedTime = completedTime;
                        jobInfo.MachineName = (Name)GlobalSettings.GetMachineName();
                        jobInfo.MaxResults = config.NumberOfPartsToSkip;
                        // A cancelling user is attached only to cancelled runs. The report header
                        // uses a non-null value to add the cancelled and partially processed
                        // lines.
                        jobInfo.CancelledByUser_
                            = !wasCancelled ? (UserID?)null : cancelledBy;

                        ReportJob reportJob = new ReportJob(
                            this,
                            jobInfo,
                            reportsAvailable[config.ReportTypeSelectedIndex]);

                        // The job is registered before it starts, so JobComplete, which can run as
                        // soon as DoJob starts the thread, finds it in the list.
                        lock (m_reportJobs)
                        {
                            m_reportJobs.Add(reportJob);
                        }

                        reportJob.DoJob();
                    }
                }
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Called from a job's own thread when it finishes. It drops the job from the list and then
        /// disposes it; the job's Dispose sees it is on its own thread and does not try to stop
        /// itself.
        /// </summary>
        void JobComplete(ReportJob job)
        {
            lock (m_reportJobs)
            {
                m_reportJobs.Remove(job);
            }

            job.Dispose();
        }
        #endregion

        /// <summary>
        /// Does nothing before Initialize. Afterwards it sends the same cancel setup as the message
        /// box cancel.
        /// </summary>
        public void DisableProcessing()
        {
            if (IsInitialized())
            {
                CancelProcessing();
            }
        }

        /// <summary>
        /// Copies the current lane configuration into the setup record together with the progress
        /// ID and the cancel flag, and sends it to the real-time side. The worker calls it with
        /// cancel false to start a run; CancelProcessing calls it with true.
        /// </summary>
        void SetupRT(int progressTaskID, bool cancel)
        {
            LaneConfiguration config = LaneConfiguration.Instance();

            // A struct local without new: the compiler requires every field to be assigned before
            // it is passed on, so a field added to SkipNextPartsData must also be set here.
            RemoteCommands.SkipNextPartsData skipNextPartsSetup;

            skipNextPartsSetup.ProcessPartsActive               = config.SkipNextParts;
            skipNextPartsSetup.NumberOfPartsToSkip              = config.NumberOfPartsToSkip;
            skipNextPartsSetup.SkipStatisticsProcessing         = config.SkipStatisticsProcessing;
            skipNextPartsSetup.SkipConsecutiveDefectProcessing  = config.SkipConsecutiveDefectProcessing;
            skipNextPartsSetup.ForceRejectParts                 = config.ForceRejectParts;
            skipNextPartsSetup.GenerateReport                   = config.GenerateReport;
            skipNextPartsSetup.RejecterForForced                = config.RejecterForForcedReject_0;
            skipNextPartsSetup.ProgressID                       = progressTaskID;
            skipNextPartsSetup.CancelRequested                  = cancel;

            // Records the current user on every call, starts included. The completion handler uses
            // this value only when the part count says the run was cancelled.
            m_cancelledByUser = CurrentUser._ID;

            RemoteCommands.Instance().SetupSkipNextParts(skipNextPartsSetup);
        }

        /// <summary>
        /// Called on each 200 ms wait timeout while a run is active. It reads processed and maximum
        /// counts from the lane's shared memory and pushes them to the message box, if one is open,
        /// and to the background task list.
        /// </summary>
        void UpdateProgress()
        {
            var apStruct = ISpecSharedMemory_GUI.SharedLaneObjects.GENERIC_SHARED_STRUCTURE
                                .ReadAlternatePartProcessingField();

            lock (m_lockMsgBox)
            {
                if (m_msgBox != null)
                {
                    m_msgBox.Update(apStruct.ProcessedPartCount, apStruct.MaxPartCount);
                }
            }

            // Only Last_Count is filled in, and the UpdateProgress flag tells the manager which
            // part of the task info to apply.
            BackgroundTaskInfo info = new BackgroundTaskInfo();
            info.Last_Count = apStruct.ProcessedPartCount;

            BackgroundProgressManager.Instance().UpdateBackgroundTaskInfo(
                info, BackgroundProgressHandling.TaskUpdateFlags.UpdateProgress);
        }

        /// <summary>
        /// Opens a background progress task for a new run with NumberOfPartsToSkip as its total,
        /// and returns its ID for SetupRT. The task of the previous finished run is removed first.
        /// </summary>
        int InitializeProgressReporting(UserID startedBy)
        {
            LaneConfiguration config = LaneConfiguration.Instance();

            // "Alternate Part Processing"
            MsgF stage1 = Msg.F(Str.Alternate_Part_Processing.Dflt);


            // "Extended I/O has triggered alternate part processing."
            MsgF desc = Msg.F(Str.Extended_I_O_has_triggered_.AutoLearnReason);

            MsgF idReason = Msg.F(Str.Extended_I_O_has_triggered_.AlternateProcessingReason);

            // Removes the finished task kept over from the last run, so at most one finished task
            // from this class stays in the background list.
            if (m_prevBackgroundProgressID != -1)
            {
                BackgroundProgressManager.Instance().RemoveBackgroundTask(m_prevBackgroundProgressID);
                m_prevBackgroundProgressID = -1;
            }

            BackgroundProgressManager.StartInfo startInfo =
                BackgroundProgressManager.Instance().PrepareStartBackgroundTask(
                    stage1, desc);

            RemoteCommands.BackgroundThreadStartupInfo bgThreadStartupInfo =
                BackgroundProgressManager.Instance().StartBackgroundTask(
                        startInfo, config.NumberOfPartsToSkip, startedBy);

            // The listener and m_backgroundProgressID are set only when no listener exists. If one
            // is still active, the stored ID keeps its older value while the new ID is still
            // returned.
            lock (m_lockProgressReporting)
            {
                if (m_askCancelProgressListener == null)
                {
                    m_askCancelProgressListener
                        = new BackgroundProgressManager.AskCancelListener();

                    m_askCancelProgressListener.AskCancel
                        += Event_AskCancelProgressListener_AskCancel;

                    m_backgroundProgressID = bgThreadStartupInfo.BackgroundProgressID;
                }
            }

            return bgThreadStartupInfo.BackgroundProgressID;
        }

        /// <summary>
        /// Removes the message box and the cancel listener. It keeps the task ID as
        /// m_prevBackgroundProgressID so the finished task stays visible until the next run starts.
        /// Calling it again does nothing, because the listener is then null.
        /// </summary>
        void UninitializeProgressReporting()
        {
            RemoveProgressMessageBox();

            lock (m_lockProgressReporting)
            {
                if (m_askCancelProgressListener != null)
                {
                    m_askCancelProgressListener.AskCancel
                        -= Event_AskCancelProgressListener_AskCancel;

                    m_askCancelProgressListener.Dispose();
                    m_askCancelProgressListener = null;

                    m_prevBackgroundProgressID = m_backgroundProgressID;

                    m_backgroundProgressID = -1;
                }
            }
        }

        /// <summary>
        /// Reacts only to a real cancel request (AskOnly false) for this class's current task.
        /// Setting Handled claims the request; Cancel reports whether the cancel went ahead after
        /// the permission check.
        /// </summary>
        void Event_AskCancelProgressListener_AskCancel(object sender, EventArgs e)
        {
            try
            {
                var args = (BackgroundProgressManager.AskCancelEventArgs) e;

                // Requests for other tasks, or with AskOnly set, are left unhandled here.
                if (args.Info.ID == m_backgroundProgressID &&
                    !args.AskOnly)
                {
                    args.Handled = true;

                    IMsg reason;

                    // When the permission check fails, the denial is shown with the reason
                    // supplied by the manager and no cancel is sent to the real-time side.
                    if (!BackgroundProgressManager.CheckCancelPermission(args.Info, out reason))
                    {
                        BackgroundProgressManager.ShowPermissionDenied(reason);
                        args.Cancel = false;
                    }
                    else
                    {
                        CancelProcessing();
                        args.Cancel = true;
                    }
                }
            }
            catch (Exception e0)
            {
                if (DefaultExceptionHandler.Handle(e0))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Worker loop that serialises all run handling. It exits on the shutdown event, starts a
        /// run on a trigger, handles results on completion, and polls progress on timeouts while a
        /// run is active.
        /// </summary>
        void SkipNextPartsThreadProc()
        {
            int
                IDX_ShutDownThread,
                IDX_ProcessingComplete,
                IDX_TriggerPartProcessing,
                MAX_WAIT_HANDLES;

            // Indices are handed out in order 0, 1, 2. When several handles are signalled, WaitAny
            // returns the lowest index, so shutdown takes priority over completion, and completion
            // over a trigger.
            int waitHandleCount = 0;
            IDX_ShutDownThread          = waitHandleCount++;
            IDX_ProcessingComplete      = waitHandleCount++;
            IDX_TriggerPartProcessing   = waitHandleCount++;
            MAX_WAIT_HANDLES            = waitHandleCount;

            try
            {
                Thread.CurrentThread.Name = "SkipNextPartsThreadProc";

                WaitHandle[] waitHandles = new WaitHandle[MAX_WAIT_HANDLES];

                waitHandles[IDX_ShutDownThread]        = m_whShutDownThread;
                waitHandles[IDX_ProcessingComplete]    = m_whProcessingComplete;
                waitHandles[IDX_TriggerPartProcessing] = m_whTriggerPartProcessing;

                bool shutDownThread = false;

                int waitTimeoutMs = Timeout.Infinite;

                while (!shutDownThread)
                {
                    // Returns WaitHandle.WaitTimeout when the timeout ends with nothing signalled.
                    // With Timeout.Infinite that cannot happen, so polling only runs between a
                    // trigger and the following completion.
                    int signalIndex = WaitHandle.WaitAny(waitHandles, waitTimeoutMs);

                    if (signalIndex == IDX_ShutDownThread)
                    {
                        shutDownThread = true;
                    }
                    else
                    if (signalIndex == IDX_TriggerPartProcessing)
                    {
                        // Switches to 200 ms waits so that each quiet interval becomes an
                        // UpdateProgress call until the run completes.
                        waitTimeoutMs = 200;

                        lock (lockSignal)
                        {
                            // Checked under the same lock TriggerProcessing uses. A run already in
                            // progress ignores the trigger unless retriggering is allowed, yet the
                            // polling timeout is still set above.
                            if (allowRetrigger || !m_processingParts)
                            {
                                // The run is recorded as started by the extended I/O user, not by
                                // the person logged on.
                                int progressTaskID = InitializeProgressReporting(User.ExtendedIO.ID);
                                
                                SetupRT(progressTaskID, false);
                                
                                m_processingParts = true;
                            }
                            else
                            {
                                TraceLine(" Alt Processing Retrigger --- skipping.");
                            }
                        }
                    }
                    else
                    if (signalIndex == IDX_ProcessingComplete)
                    {
                        // Returns to waiting without a timeout, which stops progress polling
                        // before the results are handled.
                        waitTimeoutMs = Timeout.Infinite;

                        HandleMessageFromRtWhenAltProcessingIsComplete(m_triggerTime, System.DateTime.Now);
                    }
                    else
                    if (signalIndex == WaitHandle.WaitTimeout)
                    {
                        // Also reached when a trigger was ignored as a retrigger, because the
                        // timeout was set before that check.
                        UpdateProgress();
                    }
                }

                TraceLine("SkipNextPartsThreadProc exits.");
            }
            catch (System.Threading.ThreadAbortException)
            {
                TraceLine_Forced("SkipNextPartsThreadProc KILLED!");
            }
            catch (Exception e)
            {
                TraceLine_Forced("SkipNextPartsThreadProc ERROR: " + e);
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }

        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.AltPartProc, fmt, args);
        }

        static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.FORCED, fmt, args);
        }

        /// <summary>
        /// Writes only when the given flags are enabled in Tracing, or when the flags value cast to
        /// long equals long.MaxValue. All output goes under the AltPartProc category.
        /// </summary>
        static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                DebugOut.TraceLine("AltPartProc", fmt, args);
            }
        }

        #region ~~ ReportJob class ~~

        /// <summary>
        /// One report run for a single finished processing run. It keeps its own copy of the
        /// results, tracks a state per requested output type, and produces those outputs on its own
        /// thread. Header texts are built once, on the creating thread, and reused by every output.
        /// </summary>
        class ReportJob : IDisposable
        {
            enum State { Pending, InProgress, Completed }

            public struct JobInfo
            {
                public Name                  LaneName;
                public Name                  MachineName;
                public DateTime              TriggeredTime;
                public DateTime              CompletedTime;
                public bool[]                Results;
                public int                   MaxResults;
                public UserID?               CancelledByUser_;

                /// <summary>
                /// MemberwiseClone gives a shallow copy of the struct, and Results is cloned
                /// separately so the job does not share the caller's array.
                /// </summary>
                public JobInfo Copy()
                {
                    JobInfo copy = (JobInfo)MemberwiseClone();
                    copy.Results = (bool[]) Results.Clone();
                    return copy;
                }
            }

            struct HeaderInfo
            {
                public string Title;
                public string Lane;
                public string MachineFullText;
                public string MachineName;
                public string TriggeredFullText;
                public string TriggeredCaption;
                public string TriggeredTime;
                public string ElapsedFullText;
                public string ElapsedCaption;
                public string ElapsedTime;
                public string CancelledByUserText;
                public string PartiallyProcessedText;
            }

            public bool ShowPageLayout { get; set; }

            /// <summary>
            /// Copy taken in the constructor. Every output and the header text read only this copy.
            /// </summary>
            readonly JobInfo m_jobInfo;
            readonly float  m_titleFontBaseSize     = 24.0f;
            readonly float  m_footerFontBaseSize    = 10.0f;
            readonly float  m_dataFontBaseSize      = 14.0f;
            /// <summary>
            /// Printing stops after this many pages; the page handler throws once the page index
            /// reaches it.
            /// </summary>
            readonly int    m_maxPrintedPages       = 20;
            HeaderInfo m_headerInfo = new HeaderInfo();

            /// <summary>
            /// State per requested output. Pending becomes InProgress when work on that output
            /// starts, and Completed when a file is written or when the printer's EndPrint fires.
            /// </summary>
            readonly Dictionary<ReportOutputTypes, State> m_stateByReportType;
            readonly AlternateProcessing m_outer;

            PrintFlow               m_printFlow;
            WrappedListDisplay      m_wrappedPrintDisplay;
            Thread                  m_thread;
            List<string>            m_ReportOutput;
            FlowTable               m_flowTable;

            /// <summary>
            /// Unsupported types are reported through DefaultExceptionHandler and left out of the
            /// state table, so the remaining types still run unless the handler rethrows. Duplicate
            /// types also throw from Dictionary.Add and are handled the same way.
            /// </summary>
            public ReportJob(
                AlternateProcessing outer,
                JobInfo jobInfo,
                params ReportOutputTypes[] reportTypes)
            {
                m_jobInfo = jobInfo.Copy();
                m_outer = outer;

                m_stateByReportType = new Dictionary<ReportOutputTypes, State>();

                foreach (ReportOutputTypes type in reportTypes)
                {
                    try
                    {
                        if (!AlternateProcessing.s_supportedOutputTypes.Contains(type))
                        {
                            throw new ArgumentException(
                                "Unsupported report output type for Alternate Processing: " + type);
                        }

                        m_stateByReportType.Add(type, State.Pending);
                    }
                    catch (Exception e)
                    {
                        if (DefaultExceptionHandler.Handle(e))
                        {
                            throw;
                        }
                    }
                }

                // Builds and caches the header now, so later calls from the job thread and the
                // print handlers reuse the same texts.
                m_headerInfo = GetHeaderInfo();
            }

            bool m_isDisposed;

            /// <summary>
            /// Stops the job thread unless Dispose is running on that thread, as it does when
            /// DoJobThread ends through JobComplete. The PrintFlow is released once, guarded by
            /// m_isDisposed.
            /// </summary>
            public void Dispose()
            {
                if (Thread.CurrentThread != m_thread)
                {
                    ThreadHelper.ShutDownThread(m_thread, null, 5000, 5000,
                        threadSelfShutdown: true);

                    m_thread = null;
                }

                if (!m_isDisposed)
                {
                    m_isDisposed = true;

                    if (m_printFlow != null)
                    {
                        m_printFlow.Dispose();
                    }
                }
            }

            /// <summary>
            /// Starts the job thread only once; later calls do nothing while m_thread is set.
            /// </summary>
            public void DoJob()
            {
                if (m_thread == null)
                {
                    m_thread = new Thread(DoJobThread);
                    m_thread.Start();
                }
            }

            /// <summary>
            /// Produces each requested output in turn. A failure in one output is handled and the
            /// next one is still tried. When the loop ends, the job unregisters itself through the
            /// outer instance.
            /// </summary>
            void DoJobThread()
            {
                try
                {
                    Thread.CurrentThread.Name = "AlternateProcessing.DoJobThread";
                    LaneConfiguration cfg = LaneConfiguration.Instance();

                    // The keys are copied because the loop writes states into the dictionary, and
                    // changing a Dictionary while enumerating its Keys throws
                    // InvalidOperationException.
                    List<ReportOutputTypes> types
                        = new List<ReportOutputTypes>(m_stateByReportType.Keys);

                    // One builder shared by the TSV and CSV cases. BuildReport_B clears it before
                    // use.
                    StringBuilder sb = new StringBuilder();
                                        
                    foreach (ReportOutputTypes type in types)
                    {
                        try
                        {
                            m_stateByReportType[type] = State.InProgress;

                            switch (type)
                            {
                                case ReportOutputTypes.PRINTER:
                                    // The printer state is not set to Completed here.
                                    // Event_PrintDocument_EndPrint does that, so a printer that is
                                    // not valid leaves it InProgress.
                                    PrintReport();
                                    break;

                                case ReportOutputTypes.SINGLE_LINE_TEXT_FILE:
                                    // The single-line text report uses the column layout from
                                    // BuildReport_A, and SaveTextFile writes it under a header
                                    // with one field per line.
                                    m_ReportOutput = BuildReport_A(m_jobInfo.Results.Length);
                                    SaveTextFile(type);
                                    m_stateByReportType[type] = State.Completed;
                                    break;

                                case ReportOutputTypes.TSV_TAB_DELIMITED:
                                    m_ReportOutput = BuildReport_B(m_jobInfo.Results.Length, '\t', sb);
                                    SaveTextFile(type, '\t');
                                    m_stateByReportType[type] = State.Completed;
                                    break;

                                case ReportOutputTypes.CSV_COMMA_DELIMITED:
                                    m_ReportOutput = BuildReport_B(m_jobInfo.Results.Length, ',', sb);
                                    SaveTextFile(type, ',');
                                    m_stateByReportType[type] = State.Completed;
                                    break;

                                // Types outside these four cannot pass the constructor check, so
                                // this branch only guards against that check changing.
                                default:
                                    throw new Misc.Exceptions.IllegalDefaultCase(type);
                            }
                        }
                        catch (Exception e)
                        {
                            if (DefaultExceptionHandler.Handle(e))
                            {
                                throw;
                            }
                        }
                    }

                    AlternateProcessing.TraceLine("Thread DoJobThread exits.");
                }
                catch (System.Threading.ThreadAbortException)
                {
                    AlternateProcessing.TraceLine("Thread DoJobThread KILLED!");
                }
                catch (Exception e)
                {
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                }

                // Runs after normal completion, and after handled exceptions that the handler did
                // not ask to rethrow.
                m_outer.JobComplete(this);
            }

            /// <summary>
            /// Joins the translated Good or Bad text of every result into one row, with the
            /// delimiter between entries and none at the end. For results true, false, true and ','
            /// the row is Good,Bad,Good.
            /// </summary>
            List<string> BuildReport_B(int resultCount, char delim, StringBuilder sb)
            {
                List<string> rows = new List<string>();

                string sFailMsg = Msg.F(Str.Bad.InspectionResult).ToTranslatedString(LanguageTarget.Default);
                string sPassMsg = Msg.F(Str.Good.InspectionResult).ToTranslatedString(LanguageTarget.Default);

                // Clears any text left in the shared builder by an earlier output of the same job.
                sb.Length = 0;
                for (int i = 0; i < resultCount; i++)
                {
                    sb.Append(m_jobInfo.Results[i] ? sPassMsg : sFailMsg);

                    if (i < resultCount - 1)
                    {
                        sb.Append(delim);
                    }
                }

                return new List<string>
                {
                    sb.ToString()
                };
            }
            
            /// <summary>
            /// Formats one entry of the text report as a right-aligned 1-based part number and its
            /// Good or Bad result. An index outside Results gives an empty message.
            /// </summary>
            MsgF GetLine(int ndxLine, int maxLines)
            {
                // Pad width is 1 + maxLines / 10: 9 lines give width 1, and 25 lines give width 3,
                // so part 1 becomes two spaces followed by 1.
                int lineNumWidth = 1 + (maxLines / 10);

                MsgF msg;

                if (ndxLine >= 0 && ndxLine < m_jobInfo.Results.Length)
                {
                    // "{R0} = {R1}"
                    msg = Msg.F(Str.R0_eq_R1.NameValue,
                        (Literal)Number.Format(ndxLine + 1)
                                .PadLeft(lineNumWidth, (char)0x20),

                        m_jobInfo.Results[ndxLine] ? Str.Good.InspectionResult : Str.Bad.InspectionResult);
                }
                else
                {
                    msg = Msg.F_Empty();
                }

                return msg;
            }

            /// <summary>
            /// Builds the print table once and caches it. It has one row per result with the part
            /// number, an equals sign and the result, in the default language.
            /// </summary>
            FlowTable GetFlowTable()
            {
                if (m_flowTable == null)
                {
                    // "Bad"
                    // "Good"
                    // "="
                    string sFailMsg = Msg.F(Str.Bad.InspectionResult).ToTranslatedString(LanguageTarget.Default);
                    string sPassMsg = Msg.F(Str.Good.InspectionResult).ToTranslatedString(LanguageTarget.Default);
                    string comparator = TextHelper.GetComparator(
                        Comparison.Equal, Msg.Mode.Normal, LanguageTarget.Default);

                    FlowTable.Builder builder = new FlowTable.Builder();

                    // RHS align first col
                    builder.SetColumnAlignments(StringAlignment.Far, StringAlignment.Near, StringAlignment.Near);
                    
                    // Em paddings of 2 on the left and right of the middle column put space around
                    // the equals sign. The number and result columns get no padding.
                    builder.SetEmPaddings(System.Windows.Forms.Padding.Empty, new System.Windows.Forms.Padding(2, 0, 2, 0), System.Windows.Forms.Padding.Empty);

                    for (int i = 0; i < m_jobInfo.Results.Length; i++)
                    {
                        // "NN = XXXX"
                        builder.AddRow(
                            Number.Format(i + 1),
                            comparator,
                            m_jobInfo.Results[i] ? sPassMsg : sFailMsg);
                    }

                    m_flowTable = builder.ToTable();
                }

                return m_flowTable;
            }

            /// <summary>
            /// Builds the lines of the text report and arranges them in up to three columns
            /// separated by two tabs each. Zero results give an empty report.
            /// </summary>
            List<string> BuildReport_A(int resultCount)
            {
                int maxLine = resultCount;

                //@@ Create report text
                List<string> textLines = new List<string>(resultCount);

                for (int ndxLine = 0; ndxLine < resultCount; ndxLine++)
                {
                    MsgF msg = GetLine(ndxLine, resultCount);

                    string text = msg.ToTranslatedString(LanguageTarget.Default);

                    textLines.Add(text);
                }

                //@@ Multi-Column formatting
                int numberOfLinesPerColumn
                    = maxLine < 30 ? maxLine
                    : maxLine < 60 ? (maxLine / 2) + 1 : (maxLine / 3) + 1;

                List<string> report = new List<string>(numberOfLinesPerColumn);

                // Under 30 results there is one column. From 30 to 59 there are two columns of n /
                // 2 + 1 lines, and from 60 up three columns of n / 3 + 1 lines.
                if (maxLine < 30)
                {
                    report.AddRange(textLines);
                }
                else
                if (maxLine < 60)
                {
                    for (int ndx = 0; ndx < numberOfLinesPerColumn; ndx++)
                    {
                        string line = textLines[ndx];

                        if (ndx + numberOfLinesPerColumn < maxLine)
                        {
                            line = line + "\t\t" + textLines[ndx + numberOfLinesPerColumn];
                        }

                        report.Add(line);
                    }
                }
                else
                {
                    for (int ndx = 0; ndx < numberOfLinesPerColumn; ndx++)
                    {
                        string line = textLines[ndx];

                        if (ndx + numberOfLinesPerColumn < maxLine)
                        {
                            line = line + "\t\t" + textLines[ndx + numberOfLinesPerColumn];
                        }

                        if (ndx + numberOfLinesPerColumn * 2 < maxLine)
                        {
                            line = line + "\t\t" + textLines[ndx + 2 * numberOfLinesPerColumn];
                        }

                        report.Add(line);
                    }
                }

                return report;
            }

            static string FormatDateTime(DateTime dt)
            {
                return TimeAndDate.Format(dt, LanguageHelper.GetReportLanguage());
            }

            /// <summary>
            /// Header for the plain text report: one field per line, with the cancel and
            /// partial-progress lines only for cancelled runs.
            /// </summary>
            void WriteHeader(StreamWriter wr)
            {
                HeaderInfo headerInfo = GetHeaderInfo();

                wr.WriteLine(headerInfo.Title);
                wr.WriteLine(headerInfo.Lane);
                wr.WriteLine(headerInfo.MachineFullText);
                wr.WriteLine(headerInfo.TriggeredFullText);
                wr.WriteLine(headerInfo.ElapsedFullText);

                if (headerInfo.CancelledByUserText != null)
                {
                    wr.WriteLine(headerInfo.CancelledByUserText);
                }

                if (headerInfo.PartiallyProcessedText != null)
                {
                    wr.WriteLine(headerInfo.PartiallyProcessedText);
                }
            }

            static string Quoted(string s)
            {
                return Lane_GUI_Reports.QuotedName(s);
            }

            static string Delimited(string s, char delimiter)
            {
                return Lane_GUI_Reports.NameToDelimited(s, delimiter);
            }

            /// <summary>
            /// Header for the delimited reports, written with Write rather than WriteLine. Every
            /// field is followed by the delimiter, so the single result row that follows continues
            /// the same line. The title is not part of this header.
            /// </summary>
            void WriteHeader(StreamWriter wr, char delim)
            {
                HeaderInfo headerInfo = GetHeaderInfo();

                string line;

                // For non-tab delimiters, captions and names are passed through Delimited and then
                // wrapped by Quoted. The time values and the cancel texts only go through
                // Delimited.
                if (delim != '\t')
                {
                    line = Quoted(Delimited(headerInfo.Lane, delim)) + delim
                         + Quoted(Delimited(headerInfo.MachineName, delim)) + delim
                         + Quoted(Delimited(headerInfo.TriggeredCaption, delim)) + delim
                         + Delimited(headerInfo.TriggeredTime, delim) + delim
                         + Quoted(Delimited(headerInfo.ElapsedCaption, delim)) + delim
                         + Delimited(headerInfo.ElapsedTime, delim) + delim;

                    if (headerInfo.CancelledByUserText != null)
                    {
                        line += Delimited(headerInfo.CancelledByUserText, delim) + delim;
                    }

                    if (headerInfo.PartiallyProcessedText != null)
                    {
                        line += Delimited(headerInfo.PartiallyProcessedText, delim) + delim;
                    }
                }
                else
                {
                    // For TSV the fields are written as they are, each followed by a tab.
                    line = headerInfo.Lane + delim
                         + headerInfo.MachineName + delim
                         + headerInfo.TriggeredCaption + delim
                         + headerInfo.TriggeredTime + delim
                         + headerInfo.ElapsedCaption + delim
                         + headerInfo.ElapsedTime + delim;

                    if (headerInfo.CancelledByUserText != null)
                    {
                        line += headerInfo.CancelledByUserText + delim;
                    }

                    if (headerInfo.PartiallyProcessedText != null)
                    {
                        line += headerInfo.PartiallyProcessedText + delim;
                    }
                }


                wr.Write(line);
            }

            /// <summary>
            /// Fills the header texts on first use and caches them. A null Title marks the cache as
            /// empty. The texts are translated with the default language, and the triggered time
            /// comes from the job's copy of the info.
            /// </summary>
            HeaderInfo GetHeaderInfo()
            {
                if (m_headerInfo.Title == null)
                {
                    LaneConfiguration laneCfg = LaneConfiguration.Instance();

                    string label;
                    HeaderInfo headerInfo = new HeaderInfo();
 

                    // "Alternate Part Processing"
                    label = Msg.F(Str.Alternate_Part_Processing.Dflt).ToTranslatedString(LanguageTarget.Default);
                    headerInfo.Title = label;


                    // "Lane R0"
                    headerInfo.Lane = Msg.F(Str.Lane_R0_R1_.Dflt,
                            GlobalSettings.LaneID,
                            (Name)laneCfg.Name)
                        .ToTranslatedString(LanguageTarget.Default);


                    headerInfo.MachineName = GlobalSettings.GetMachineName();

                    // "Machine Name:"
                    label = TextHelper.AppendColon(Msg.F(Str.Machine_Name.Dflt).ToTranslatedString(LanguageTarget.Default));
                    headerInfo.MachineFullText = label + TextHelper.Spaces(2) + headerInfo.MachineName;

                    // "Triggered"
                    headerInfo.TriggeredCaption = TextHelper.AppendColon(Msg.F(Str.Triggered.AlternatePartProcessingWhen).ToTranslatedString(LanguageTarget.Default));

                    // "T0"
                    headerInfo.TriggeredTime = Msg.F(Str.R0.Dflt, m_jobInfo.TriggeredTime).ToTranslatedString(LanguageTarget.Default);

                    headerInfo.TriggeredFullText = headerInfo.TriggeredCaption + TextHelper.Spaces(2) + headerInfo.TriggeredTime;

                    // "Elapsed (T0):"
                    headerInfo.ElapsedCaption = TextHelper.AppendColon(Msg.F(Str.Elapsed_R0_.Time, Str.s.Unit).ToTranslatedString(LanguageTarget.Default));

                    // Elapsed seconds are rounded with Math.Round, which sends midpoints to the
                    // even integer: 42.6 s gives 43, 12.5 s gives 12, and 13.5 s gives 14.
                    TimeSpan durationBetween = m_jobInfo.CompletedTime - m_jobInfo.TriggeredTime;
                    int durationInSeconds = (int) Math.Round(durationBetween.TotalSeconds);

                    // "T0"
                    headerInfo.ElapsedTime = Msg.F(Str.R0.Dflt, durationInSeconds).ToTranslatedString(LanguageTarget.Default);

                    // "Elapsed Time (s): T0"
                    headerInfo.ElapsedFullText = Msg.F(Str.Elapsed_Time_R0_R1.Dflt,
                            Str.s.Unit, durationInSeconds).ToTranslatedString(LanguageTarget.Default);

                    headerInfo.CancelledByUserText = null;
                    headerInfo.PartiallyProcessedText = null;

                    // "Processing was cancelled by R0."
                    // "Processed R0 out of R1."
                    if (m_jobInfo.CancelledByUser_ != null)
                    {
                        // The user is looked up by the ID recorded in SetupRT, and the resulting
                        // message becomes the cancelled-by line.
                        User user = PermissionsLib.Users.Instance().FindUser(m_jobInfo.CancelledByUser_.Value);

                        headerInfo.CancelledByUserText
                            = Msg.S(Str.Processing_was_cancelled_by_R0_.UserCancelledPartProcessing,
                                User.GetNameMsg(user)).ToTranslatedString(LanguageTarget.Default);

                        // Reports the delivered result count against the configured total, for
                        // example Processed 7 out of 20 for a run cancelled after 7 of 20 parts.
                        headerInfo.PartiallyProcessedText
                            = Msg.F(Str.Processed_R0_out_of_R1.Progress,
                                    m_jobInfo.Results.Length, m_jobInfo.MaxResults)
                                    .ToTranslatedString(LanguageTarget.Default);
                    }

                    m_headerInfo = headerInfo;
                }
                return m_headerInfo;
            }

            /// <summary>
            /// Draws the footer at the bottom of the given area, with the report title, machine and
            /// trigger time on the left and the 1-based page number on the right. The rectangle
            /// PrintFlow returns becomes the body area for the page.
            /// </summary>
            RectangleF PrintFooter(PrintPageEventArgs args, RectangleF rectBounds)
            {
                RectangleF rc = rectBounds;

                HeaderInfo headerInfo = GetHeaderInfo();
                string separatorStr = TextHelper.GetItemSeparator_semicolon(Msg.Mode.Normal, LanguageTarget.Default)
                                    + TextHelper.Spaces(1, Msg.Mode.Normal, LanguageTarget.Default);

                string leftText = headerInfo.Title
                                + separatorStr
                                + headerInfo.MachineName
                                + separatorStr
                                + headerInfo.TriggeredTime;

                // "R0"
                string rightText = Msg.F(Str.Page_R0.Printed,
                                    m_printFlow.PageIndex + 1)
                                    .ToTranslatedString(LanguageTarget.Default);

                // On the first page the left text is blank, because the header above already shows
                // those values.
                if (m_printFlow.PageIndex == 0)
                {
                    leftText = ""; // shown upon header
                }

                rc = m_printFlow.PrintFooter(args.Graphics, headerInfo.Title,
                        m_footerFontBaseSize, rc,
                        leftText, rightText);

                return rc;
            }

            /// <summary>
            /// Draws the header from the top of the page margins. Each PrintItem call receives the
            /// rectangle returned by the previous one, and the final rectangle is where the footer
            /// and body go.
            /// </summary>
            RectangleF PrintHeader(PrintPageEventArgs args)
            {
                HeaderInfo headerInfo = GetHeaderInfo();

                RectangleF rc = new RectangleF((PointF) args.MarginBounds.Location, args.MarginBounds.Size);

                rc = m_printFlow.PrintItem(args.Graphics, headerInfo.Title,
                                m_titleFontBaseSize, rc);

                rc = m_printFlow.PrintItem(args.Graphics, headerInfo.Lane,
                                    m_dataFontBaseSize, rc);

                rc = m_printFlow.PrintItem(args.Graphics, headerInfo.MachineFullText,
                                         m_dataFontBaseSize, rc);

                rc = m_printFlow.PrintItem(args.Graphics, headerInfo.TriggeredFullText,
                                         m_dataFontBaseSize, rc);

                rc = m_printFlow.PrintItem(args.Graphics, headerInfo.ElapsedFullText,
                                         m_dataFontBaseSize, rc);

                // The cancel and partial-progress lines are drawn in italics, and only for
                // cancelled runs.
                if (headerInfo.CancelledByUserText != null)
                {
                    rc = m_printFlow.PrintItem(args.Graphics, headerInfo.CancelledByUserText,
                        m_dataFontBaseSize, rc, FontStyle.Italic);
                }

                if (headerInfo.PartiallyProcessedText != null)
                {
                    rc = m_printFlow.PrintItem(args.Graphics, headerInfo.PartiallyProcessedText,
                        m_dataFontBaseSize, rc, FontStyle.Italic);
                }

                return rc;
            }

            /// <summary>
            /// PrintPage handler: header on the first page only, footer on every page, then as many
            /// table rows as fit. Pages continue while rows remain, up to m_maxPrintedPages.
            /// </summary>
            void Event_Process_PrintPage(object sender, PrintPageEventArgs ev)
            {
                try
                {
                    ev.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                    // Outlines the margin bounds in green when ShowPageLayout is set, to check the
                    // page layout.
                    if (ShowPageLayout)
                    {
                        ev.Graphics.DrawRectangle(Pens.Green, ev.MarginBounds);
                    }

                    RectangleF pageRect = ev.MarginBounds;

                    // PrintFlow.PageIndex starts at 0 for the first page, and this handler
                    // increments it after each page.
                    if (m_printFlow.PageIndex == 0)
                    {
                        pageRect = PrintHeader(ev);

                        // small extra space after header
                        pageRect.Y += 10;
                        pageRect.Height -= 10;
                    }

                    // footer at bottom of page
                    pageRect = PrintFooter(ev, pageRect);

                    // An empty table prints a single page with the italic placeholder, because
                    // HasMorePages then compares a next-row index against a row count of zero.
                    if (m_wrappedPrintDisplay.RowCount == 0)
                    {
                        using (Font font = m_wrappedPrintDisplay.CreateFont(FontStyle.Italic))
                        {
                            // "No Parts Processed"
                            ev.Graphics.DrawString(
                                Msg.F(Str.No_Parts_Processed.ReportPlaceHolder)
                                .ToTranslatedString(LanguageTarget.Default),
                                font,
                                Brushes.Black,
                                pageRect);
                        }
                    }
                    else
                    {
                        // main part.. the data/body..
                        const float COLUMN_GAP = 3;

                        m_wrappedPrintDisplay.FormatNext(
                            ev.Graphics, pageRect, COLUMN_GAP);
                    }

                    // FormatNext advances IndexNextDisplayedRow past the rows placed on this page.
                    // Another page is requested while that index is below the row count.
                    ev.HasMorePages
                        = m_wrappedPrintDisplay.IndexNextDisplayedRow < m_wrappedPrintDisplay.RowCount;

                    m_printFlow.PageIndex++;

                    // At 20 pages printing is ended and the exception is passed to
                    // DefaultExceptionHandler by the catch below.
                    if (m_printFlow.PageIndex >= m_maxPrintedPages)
                    {
                        ev.HasMorePages = false;
                        throw new InvalidOperationException("Too many pages to print - stopping printing");
                    }
                }
                catch (Exception e)
                {
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                }
            }

            /// <summary>
            /// Unsubscribes both handlers from the finished document and marks the printer output
            /// Completed.
            /// </summary>
            void Event_PrintDocument_EndPrint(object sender, PrintEventArgs e)
            {
                PrintDocument doc = (PrintDocument)sender;

                doc.PrintPage -= Event_Process_PrintPage;
                doc.EndPrint -= Event_PrintDocument_EndPrint;

                m_stateByReportType[ReportOutputTypes.PRINTER] = State.Completed;
            }

            /// <summary>
            /// Prints the report synchronously to the default printer of a new PrintDocument. The
            /// print flow and the wrapped table are created before Print, because the page handler
            /// uses them.
            /// </summary>
            void PrintReport()
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrintController = new StandardPrintController();

                    // With no valid printer, the error is logged and nothing is printed.
                    if (!pd.PrinterSettings.IsValid)
                    {
                        // "Invalid Printer: R0"
                        Log.writeError(Msg.F(Str.Invalid_Printer_R0_.Dflt,
                                        (Name)pd.PrinterSettings.PrinterName));

                        return;
                    }

                    try
                    {
                        // Replaces any earlier PrintFlow. Dispose releases only the one held at
                        // that time.
                        m_printFlow = new PrintFlow(ProjectFonts.SelmerixDefaultFontFamily);

                        FlowTable table = GetFlowTable();

                        m_wrappedPrintDisplay
                            = new WrappedListDisplay(table, ProjectFonts.SelmerixDefaultFontFamily, m_dataFontBaseSize);

                        pd.PrintPage += Event_Process_PrintPage;
                        pd.EndPrint += Event_PrintDocument_EndPrint;

                        pd.Print();
                    }
                    catch (Exception e)
                    {
                        // When the handler does not rethrow, the failure is also logged with the
                        // printer name.
                        if (DefaultExceptionHandler.Handle(e))
                        {
                            throw;
                        }
                        
                        // "Printing failed for printer {0}"
                        Log.writeError(Msg.S(Str.Printing_failed_for_printer_R0_.Dflt,
                            (Name)pd.PrinterSettings.PrinterName));
                    }
                }
            }

            /// <summary>
            /// Default report path built from the part-skip report name with the single-line text
            /// extension. GetReportFilespec replaces the extension later.
            /// </summary>
            string GetDefaultFilespec()
            {
                return Lane_GUI_Reports.GetDefaultReportName(
                    LaneConfigurationLib.ReportType.PART_SKIP, Lane_GUI_Reports.Caller.AlternateProcessing)
                    + Lane_GUI_Reports.GetFileExtension(ReportOutputTypes.SINGLE_LINE_TEXT_FILE);
            }

            /// <summary>
            /// Works out the output path. The configured filename, or the default when it is empty,
            /// gets the extension of the output type, with .txt when no extension is known. Unless
            /// the keep-filename setting is on, a time stamp is added to the name and the directory
            /// is created or replaced.
            /// </summary>
            string GetReportFilespec(ReportOutputTypes type)
            {
                LaneConfiguration cfg = LaneConfiguration.Instance();

                string filespec = cfg.SkipNextPartsReportFilename;

                string ext = Lane_GUI_Reports.GetFileExtension(type);

                if (ext == null)
                {
                    ext = ".txt";
                }

                // Only an empty string selects the default. A null filename is not replaced here.
                if (filespec == "")
                {
                    filespec = GetDefaultFilespec();
                }

                // With keep-filename on, the configured path is reused with only its extension
                // changed, and File.CreateText overwrites the previous report.
                if (!cfg.GeneratedReportKeepFilename)
                {
                    string reportName = Path.GetFileNameWithoutExtension(filespec);

                    // If the base filename is all underscores, its safe to assume
                    // it was never changed.  In which case we do not want to keep it
                    // because the next report gen will also have this same filename.
                    bool nameIsAllUnderscores = true;
                    // An empty base name leaves the flag true as well, so it also falls back to
                    // the default name.
                    for (int i = 0; i < reportName.Length; i++)
                    {
                        if (reportName[i] != '_')
                        {
                            nameIsAllUnderscores = false;
                            break;
                        }
                    }

                    if (nameIsAllUnderscores)
                    {
                        reportName = Path.GetFileNameWithoutExtension(GetDefaultFilespec());
                    }

                    string directory;
                    // Any failure falls back to the lane directory. A bare filename gives an empty
                    // directory name from GetDirectoryName, CreateDirectory then throws
                    // ArgumentException, and the lane directory is used.
                    try
                    {
                        directory = Path.GetDirectoryName(filespec);

                        if (!Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }
                    }
                    catch
                    {
                        directory = ProjectFileLocations.BuildLaneDirectoryPath();
                    }


                    // The time stamp keeps successive reports apart: a base name run in C:\Reports
                    // becomes C:\Reports\run_ followed by the stamp and the extension.
                    reportName += "_" + TimeAndDate.GenerateFileTimeStamp(DateTime.Now);

                    filespec = Path.Combine(directory, reportName) + ext;
                }

                filespec = Path.ChangeExtension(filespec, ext);

                return filespec;
            }

            /// <summary>
            /// Writes the header and the prepared m_ReportOutput lines to the computed path with
            /// CRLF line endings. Without a delimiter the one-field-per-line header is used; with
            /// one, the single-line delimited header is used.
            /// </summary>
            void SaveTextFile(ReportOutputTypes type, params char[] delimiter)
            {
                string filespec = GetReportFilespec(type);

                AlternateProcessing.TraceLine("SaveTextFile() -- filespec = '{0}'", filespec);

                // CreateText creates or overwrites the file. Path or access errors throw from here
                // and are handled per output in DoJobThread.
                StreamWriter wr = File.CreateText(filespec);

                try
                {
                    wr.NewLine = "\r\n";

                    // Only the first delimiter is used; DoJobThread passes at most one.
                    if (delimiter.Length == 0)
                    {
                        WriteHeader(wr);
                    }
                    else
                    {
                        WriteHeader(wr, delimiter[0]);
                    }

                    for (int ndxLine = 0; ndxLine < m_ReportOutput.Count; ndxLine++)
                    {
                        wr.WriteLine(m_ReportOutput[ndxLine]);
                    }
                }
                finally
                {
                    if (wr != null)
                    {
                        wr.Dispose();
                    }
                }
            }

        }
        #endregion
    }
}
