/*
 * Runs a dialog where the user switches defect recording (DDF) and the per-lane defect database
 * (DDB) on or off, with status labels that explain what is still missing. The constructor opens
 * two named events to learn whether an earlier disable request is still running; if either already
 * existed, a background thread watches them and posts UpdateStatus to the UI thread when one is
 * signaled. OnLoad copies the lane configuration into the checkboxes, and UpdateStatus then
 * derives every status, label and enabled state from the checkboxes and DefectDBAccess. The
 * checkbox handlers open preparation dialogs when needed, and a Suspender keeps UpdateStatus from
 * running while they do. OK saves the configuration, sends remote commands and waits for recording
 * to start; OK and Cancel both broadcast any preparation done to other lanes.
 */
using System;
using System.Collections.Generic;
using Misc.Attributes;
using Misc.Enumerations;
using Misc.Intellispec;
using static Misc.Text.Message;
using PopupDialogLib;
using Selmerix.Localization;
using Misc.UtilityClasses;
using Misc.GUI;
using Misc.Exceptions;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using GUIElementsLib;

using LaneConfigurationLib;
using DefectDB;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class FormDefectRecordingConfiguration : PopupDialogLib.PShadowForm
    {
        /// <summary>
        /// Preparation state of the DDF, recomputed by UpdateStatus; its display-name attribute
        /// text is what lblDefectRecordingStatus shows, and Undefined hides that label.
        /// </summary>
        private enum PreparationStatus
        {
            Undefined,

            [EnumItemDisplayName((int)StrID.Preparation_Required, StrDict.Dialog, "@Preparation Required")]
            PreparationRequired,

            [EnumItemDisplayName((int)StrID.Disabled, StrDict.Dialog, "@Disabled")]
            Disabled,

            [EnumItemDisplayName((int)StrID.Ready, StrDict.Localized, "@Ready")]
            Ready
        }

        /// <summary>
        /// State of this lane's DDB as derived by UpdateStatus; Undefined and OK hide
        /// lblDDBAccessStatus, and any other value is shown in it by its display name.
        /// </summary>
        private enum DDBAccessStatus
        {
            Undefined,

            [EnumItemDisplayName((int)StrID.OK, StrDict.Dialog, "@OK")]
            OK,

            [EnumItemDisplayName((int)StrID.Defect_Recording_Required, StrDict.Localized, "@Defect Recording Required")]
            DefectRecordingRequired,

            [EnumItemDisplayName((int)StrID.Preparation_Required, StrDict.Dialog, "@Preparation Required")]
            PreparationRequired,

            [EnumItemDisplayName((int)StrID.Dongle_Missing, StrDict.Dialog, "@Dongle Missing")]
            DongleMissing,
        }
        /// <summary>
        /// Wraps UpdateStatus. While suspended, UpdateStatus only calls MarkHit and returns, so
        /// checkbox writes and handler calls made during Initialize or a checkbox handler cannot
        /// re-enter its body.
        /// </summary>
        private readonly Suspender m_suspendUpdateStatus;

        /// <summary>
        /// Named event for the last DDB disable request; null when this dialog created it, which
        /// means no other holder existed and nothing is pending.
        /// </summary>
        private readonly System.Threading.EventWaitHandle m_whDBDisableComplete;

        /// <summary>
        /// Named event for the last DDF disable request, following the same null rule as
        /// m_whDBDisableComplete.
        /// </summary>
        private readonly System.Threading.EventWaitHandle m_whDDFDisableComplete;

        /// <summary>
        /// Manual-reset event in slot 0 of the watcher's WaitAny array; it is handed to
        /// ThreadHelper.ShutDownThread in Dispose.
        /// </summary>
        private readonly System.Threading.EventWaitHandle m_whShutDownWaitDisableCompleteThread;

        /// <summary>
        /// Created only when at least one named disable event already existed; started in OnLoad.
        /// </summary>
        private readonly System.Threading.Thread m_threadWaitDisableComplete;

        /// <summary>
        /// Read by the recording checkbox handler to decide whether to open the DDF preparation
        /// dialog.
        /// </summary>
        private PreparationStatus m_ddfPreparationStatus;

        /// <summary>
        /// Set from GetPreparedPath or SetPreparedForVersion2, or to LibraryMissing when
        /// IsPreparedForVersion2 returns null; OK and Undefined hide lblDDFileAccessStatus.
        /// </summary>
        private DefectDBAccess.AccessStatus m_ddfAccessStatus;
        
        private DDBAccessStatus m_ddbAccessStatus;
        
        /// <summary>
        /// Assigned only when GetPreparedPath reports OK, so a failed query keeps the last good
        /// path; it is null until then, which UpdateStatus tests before File.Exists.
        /// </summary>
        private string m_dataFilePath;

        /// <summary>
        /// Key-to-default-text table filled by SetText and read through GetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Lane whose DDB is checked, located and prepared.
        /// </summary>
        private readonly int m_laneID;

        /// <summary>
        /// Zero-based lane indexes reported by the DDB preparation dialog, kept free of duplicates;
        /// BroadcastPreparationInfos uses them as indexes into an 8-entry list.
        /// </summary>
        private readonly List<int> m_laneDDBsNowPrepared_ndx = new List<int>();

        /// <summary>
        /// Set when UpdateStatus sees this lane's DDB go from PreparationRequired to OK; it makes
        /// OnOK save and resend the DB path even if neither checkbox changed.
        /// </summary>
        private bool m_DDBPreparationPerformedNow;

        /// <summary>
        /// Snapshot taken in the constructor; a null result from IsPreparedForVersion2 counts as
        /// not prepared.
        /// </summary>
        private readonly bool m_wasDDFPrepared;

        /// <summary>
        /// Guards Dispose so that handles are closed once.
        /// </summary>
        private bool disposed;


        /// <summary>
        /// The checkbox is the only store of this setting until OnOK writes it to
        /// LaneConfiguration.
        /// </summary>
        private bool m_EnableDefectDB
        {
            get
            {
                return this.chkEnableDefectDB.Checked;
            }
            set
            {
                this.chkEnableDefectDB.Checked = value;
            }
        }

        /// <summary>
        /// WaitOne(0) polls without blocking, so this is true only while the named event exists and
        /// is still unsignaled.
        /// </summary>
        private bool m_DisableDefectDBCompletePending
        {
            get
            {
                return m_whDBDisableComplete != null && !m_whDBDisableComplete.WaitOne(0);
            }
        }

        /// <summary>
        /// Same poll as m_DisableDefectDBCompletePending, applied to the DDF disable event.
        /// </summary>
        private bool m_DisableDefectDDFCompletePending
        {
            get
            {
                return m_whDDFDisableComplete != null && !m_whDDFDisableComplete.WaitOne(0);
            }
        }

        /// <summary>
        /// Backed directly by chkEnableDefectRecording, like m_EnableDefectDB.
        /// </summary>
        private bool m_EnableDefectRecording
        {
            get
            {
                return this.chkEnableDefectRecording.Checked;
            }
            set
            {
                this.chkEnableDefectRecording.Checked = value;
            }
        }

        /// <summary>
        /// True when the DDF was not prepared at construction but access is OK now, so the
        /// preparation happened during this dialog; for example, snapshot false and status OK gives
        /// true, while snapshot true always gives false.
        /// </summary>
        private bool m_DDFPreparationPerformedNow
        {
            get
            {
                return !m_wasDDFPrepared && m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK;
            }
        }

        /// <summary>
        /// Checks the named disable events before any control exists, then builds the controls and
        /// texts.
        /// </summary>
        public FormDefectRecordingConfiguration(int laneID)
        {
            this.m_laneID = laneID;

            bool created;

            // Taken before any preparation dialog can run, so m_DDFPreparationPerformedNow can
            // later tell whether preparation happened in this session.
            m_wasDDFPrepared = DefectDBAccess.IsPreparedForVersion2() ?? false;

            // The out flag is true when this call created the event, so no other process or
            // instance holds it and no disable is pending.
            m_whDBDisableComplete = new EventWaitHandle(false, EventResetMode.ManualReset, "DisableDefectDB_L" + Misc.Intellispec.GlobalSettings.LaneID,
                out created);

            // Closing the only handle releases the event, and the null field makes the pending
            // properties return false.
            if (created)
            {
                m_whDBDisableComplete.Close();
                m_whDBDisableComplete = null;
            }
            else
            {
                // Created but not started; OnLoad starts it once the window handle exists, which
                // BeginInvoke in the thread requires.
                m_threadWaitDisableComplete = new Thread(new ThreadStart(WaitLastDisableCompleteThread));
                m_whShutDownWaitDisableCompleteThread = new EventWaitHandle(false, EventResetMode.ManualReset);
            }

            // Same test for the DDF disable event; one thread watches both, so it is created here
            // only if the DB check did not already create it.
            m_whDDFDisableComplete = new EventWaitHandle(false, EventResetMode.ManualReset,
                "DisableDefectDataWriter_L" + Misc.Intellispec.GlobalSettings.LaneID,
                out created);

            if (created)
            {
                m_whDDFDisableComplete.Close();
                m_whDDFDisableComplete = null; 
            }
            else if (m_threadWaitDisableComplete == null)
            {
                m_threadWaitDisableComplete = new Thread(new ThreadStart(WaitLastDisableCompleteThread));
                m_whShutDownWaitDisableCompleteThread = new EventWaitHandle(false, EventResetMode.ManualReset);
            }

            m_suspendUpdateStatus = new Suspender(UpdateStatus);

            // SetText must follow InitializeComponent because it writes the texts of controls that
            // InitializeComponent creates.
            InitializeComponent();
            SetText();

            MoveHandle mh = new MoveHandle(this.lblTitle, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Order matters: the base load first, then state from the configuration, then placement,
        /// and only then the watcher thread, whose BeginInvoke calls need the created handle.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Initialize();
            DoLayout();

            if (m_threadWaitDisableComplete != null)
            {
                m_threadWaitDisableComplete.Start();
            }
        }

        /// <summary>
        /// Both statuses still hold their default Undefined here, so if the checkbox writes below
        /// raise CheckedChanged, the handlers' PreparationRequired tests fail and no preparation
        /// dialog opens.
        /// </summary>
        private void Initialize()
        {
            m_suspendUpdateStatus.Suspend();

            m_EnableDefectDB = LaneConfiguration.Instance().SaveDefectsInDatabase;
            m_EnableDefectRecording = LaneConfiguration.Instance().SaveDefectiveImages;
            // A null result means the library is missing; false leaves m_ddfAccessStatus and
            // m_dataFilePath untouched.
            bool? preparedVx = DefectDBAccess.IsPreparedForVersion2();
            if (preparedVx == null)
            {
                m_ddfAccessStatus = DefectDBAccess.AccessStatus.LibraryMissing;
            }
            else if (preparedVx.Value)
            {
                string path = GetPreparedPath(out m_ddfAccessStatus);

                if (m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK)
                {
                    m_dataFilePath = path;
                }
            }

            // Runs while still suspended, so this call only marks a hit.
            UpdateStatus();
            m_suspendUpdateStatus.Resume();
        }

        /// <summary>
        /// The watcher thread is shut down before the handles it waits on are closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Misc.Threads.ThreadHelper.ShutDownThread(m_threadWaitDisableComplete, m_whShutDownWaitDisableCompleteThread, 5000, 5000, true);

                    if (m_whDBDisableComplete != null)
                    {
                        m_whDBDisableComplete.Close();
                    }

                    if (m_whDDFDisableComplete != null)
                    {
                        m_whDDFDisableComplete.Close();
                    }

                    if (m_whShutDownWaitDisableCompleteThread != null)
                    {
                        m_whShutDownWaitDisableCompleteThread.Close();
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Counts the named events that exist, then loops: each pass re-polls them, puts an
        /// unsignaled one in slot 1, and blocks in WaitAny until that event or shutdown is
        /// signaled. Both are manual-reset events, so once a disable finishes its event stays
        /// signaled and counts as completed on the next pass. For example, with only the DB event
        /// pending, requestsPending is 1; after it is signaled, UpdateStatus is posted and the next
        /// pass counts 1 of 1 and ends.
        /// </summary>
        private void WaitLastDisableCompleteThread()
        {
            try
            {
                TraceLine("WaitLastDisableCompleteThread started.");

                Thread.CurrentThread.Name = "DDF-WaitLastDisableCompleteThread";

                const int ndx_ShutDown = 0;
                const int ndx_Event = 1;

                // Slot 0 is always the shutdown event; slot 1 is filled on each pass with an
                // unsignaled disable event.
                WaitHandle[] whs =
                {
                    m_whShutDownWaitDisableCompleteThread,
                    null
                };

                bool shutDown = false;

                int requestsPending = 0;

                if (m_whDBDisableComplete != null)
                {
                    requestsPending++;
                }

                if (m_whDDFDisableComplete != null)
                {
                    requestsPending++;
                }

                int requestsCompleted = 0;

                while (!shutDown && requestsCompleted < requestsPending)
                {
                    // Reset on every pass because both handles are polled again from scratch.
                    requestsCompleted = 0;

                    if (m_whDBDisableComplete != null)
                    {
                        bool set = m_whDBDisableComplete.WaitOne(0);
                        
                        if (!set)
                        {
                            whs[ndx_Event] = m_whDBDisableComplete;
                        }
                        else
                        {
                            requestsCompleted++;
                        }
                    }

                    if (m_whDDFDisableComplete != null)
                    {
                        bool set = m_whDDFDisableComplete.WaitOne(0);

                        if (!set)
                        {
                            // When both events are unsignaled, this overwrites the DB handle
                            // placed in slot 1 just above, so that pass waits on the DDF event.
                            whs[ndx_Event] = m_whDDFDisableComplete;
                        }
                        else
                        {
                            requestsCompleted++;
                        }
                    }

                    // Leaves before WaitAny once every event is signaled; otherwise slot 1 would
                    // hold no pending handle.
                    if (requestsCompleted == requestsPending)
                    {
                        break;
                    }

                    // Blocks with no timeout and returns the array index of the signaled handle.
                    int ndx_obj = WaitHandle.WaitAny(whs);

                    if (ndx_obj == ndx_Event)
                    {
                        // UpdateStatus touches controls, so it is posted to the UI thread;
                        // BeginInvoke does not block this thread.
                        BeginInvoke(new Action(UpdateStatus));
                    }
                    else if (ndx_obj == ndx_ShutDown)
                    {
                        shutDown = true;
                        break;
                    }
                    else
                    {
                        throw new IllegalDefaultCase("Unhandled event: " + ndx_obj);
                    }
                }

                TraceLine("WaitLastDisableCompleteThread returns normally");
            }
            catch (ThreadAbortException)
            {
                TraceLine_Forced("WaitLastDisableCompleteThread ABORTED!");
            }
            catch (Exception e)
            {
                TraceLine_Forced("WaitLastDisableCompleteThread ERROR: " + e.Message);
                // The handler's result decides whether the exception is rethrown on this thread.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the size set by InitializeComponent to place the dialog on screen, then lays out
        /// the title.
        /// </summary>
        private void DoLayout()
        {
            int w = Width;
            int h = Height;

            // Dialog location.
            LayoutHelper.PlaceOnScreen(this, w, h);

            this.lblTitle.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Clears first so that repeated calls do not add the same keys twice; the two
        /// pending-disable messages are registered here but read only by UpdateStatus.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Defect Recording Configuration", Str.Defect_Recording_Configuration.Dflt);
            m_text.Add("@Enable Defect Recording", Str.Enable_Defect_Recording.Dflt);
            m_text.Add("@Enable Defect Database", Str.Enable_Defect_Database_Lane_.Dflt);
            m_text.Add("@The last request to disable the defect db is still running and must first complete.", Str.The_last_request_to_disable_the_defect_db_is_still_running_and_must_first_complete_.Dflt);
            m_text.Add("@The last request to disable defect recording is still running and must first complete.", Str.The_last_request_to_disable_defect_recording_is_still_running_and_must_first_complete_.Dflt);

            ReSetText();
        }

        /// <summary>
        /// Sets only the fixed texts; the status labels get their text in UpdateStatus.
        /// </summary>
        private void ReSetText()
        {
            this.lblTitle.Text = GetText("@Defect Recording Configuration");
            this.chkEnableDefectRecording.Text = GetText("@Enable Defect Recording");
            this.chkEnableDefectDB.Text = GetText("@Enable Defect Database");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private string GetPreparedPath(out DefectDBAccess.AccessStatus status)
        {
            return DefectDBAccess.GetPreparedPath(out status);
        }

        /// <summary>
        /// Reads the discovery configuration as plain text and pulls the number between the first
        /// "number_of_lanes" tag and the next '&lt;'. For example,
        /// "&lt;number_of_lanes&gt;4&lt;/number_of_lanes&gt;" gives '&gt;' after the tag, '&lt;'
        /// after that, and the substring "4", so 4. A read failure leaves the text empty; a missing
        /// tag, missing bracket or non-numeric value also returns -1.
        /// </summary>
        private int FindNumberOfLanes()
        {
            string configPath = ProjectFileLocations.BuildDiscoveryConfigurationFilePath();
            string text = "";
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(configPath))
                {
                    text = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }

            string tag = "number_of_lanes";
            //look for a tag like this "<number_of_lanes>x<" where x is the number
            int startTag = text.IndexOf(tag);
            // The length checks keep IndexOf from being given a start index past the end; empty
            // text gives 0 and 0, which the range test below rejects.
            int beginValue = startTag + 1 < text.Length ? text.IndexOf('>', startTag + 1) : 0;
            int endValue = beginValue + 1 < text.Length ? text.IndexOf('<', beginValue + 1) : 0;
            if (startTag >= 0 && beginValue > startTag && endValue > beginValue)
            {
                string x = text.Substring(beginValue + 1, endValue - (beginValue + 1));
                int value;
                if (int.TryParse(x, out value))
                {
                    return value;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Rebuilds all status fields, label texts, visibility and enabled states from the
        /// checkboxes, DefectDBAccess and the pending disable events; it is called on the UI
        /// thread, including via BeginInvoke from the watcher thread.
        /// </summary>
        private void UpdateStatus()
        {
            if (m_suspendUpdateStatus.Suspended)
            {
                m_suspendUpdateStatus.MarkHit();
                return;
            }

            bool? isPrepared = DefectDBAccess.IsPreparedForVersion2();
            // A null "prepared" answer counts as not prepared for the decisions below.
            bool preparedVx = isPrepared ?? false;

            // Kept to detect the DDB changing from PreparationRequired to OK in this run.
            var ddbAccessStatus_old = m_ddbAccessStatus;

            // Re-enabled on every run, so the lock applied below while a DDF disable is pending
            // lifts on the first run after its event is signaled.
            chkEnableDefectRecording.Enabled = true;

            if (isPrepared == null)
            {
                m_ddfAccessStatus = DefectDBAccess.AccessStatus.LibraryMissing;
            }
            else if (preparedVx)
            {
                string path = GetPreparedPath(out m_ddfAccessStatus);

                if (m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK)
                {
                    m_dataFilePath = path;
                }
            }

            // Ready needs the prepared flag, a known path, an existing file and the checkbox
            // checked; without the checkbox it is Disabled, and any missing piece means
            // PreparationRequired and forces the checkbox off.
            if (preparedVx && m_dataFilePath != null && System.IO.File.Exists(m_dataFilePath))
            {
                if (m_EnableDefectRecording)
                {
                    m_ddfPreparationStatus = PreparationStatus.Ready;
                }
                else
                {
                    m_ddfPreparationStatus = PreparationStatus.Disabled;
                }
            }
            else
            {
                m_ddfPreparationStatus = PreparationStatus.PreparationRequired;
                m_EnableDefectRecording = false;
            }

            if (m_ddfPreparationStatus == PreparationStatus.PreparationRequired)
            {
                // The file is missing or its path unknown although the prepared flag is set, so
                // the flag is reset by passing null; only a non-OK result is kept, to be shown in
                // lblDDFileAccessStatus.
                if (preparedVx)
                {
                    DefectDBAccess.AccessStatus stat = DefectDBAccess.SetPreparedForVersion2(null);

                    if (stat != DefectDBAccess.AccessStatus.OK)
                    {
                        m_ddfAccessStatus = stat;
                    }
                }
            }

            this.lblDefectRecordingStatus.Text = m_ddfPreparationStatus.EnumGetItemDisplayName();

            // Values outside the enum throw IllegalDefaultCase.
            switch (m_ddfPreparationStatus)
            {
                case PreparationStatus.Undefined:
                    this.lblDefectRecordingStatus.Visible = false;
                    break;
                case PreparationStatus.PreparationRequired:
                case PreparationStatus.Disabled:
                case PreparationStatus.Ready:
                    this.lblDefectRecordingStatus.Visible = true;
                    break;
                default:
                    throw new IllegalDefaultCase(m_ddfPreparationStatus);
            }

            // The DB checkbox is cleared unless recording is Ready and the library allows DB
            // access.
            bool defectDBAccessAllowed = m_ddfPreparationStatus == PreparationStatus.Ready && DefectDBAccess.IsDefectDBAccessAllowed();

            bool defectDB_available = DefectDBAccess.DefectDBDriveExists();

            if (!defectDBAccessAllowed)
            {
                m_EnableDefectDB = false;
            }

            // Without a DB drive the checkbox is hidden and m_ddbAccessStatus is not reassigned,
            // so it keeps its value from the last run.
            chkEnableDefectDB.Visible = defectDB_available;

            if (defectDB_available)
            {
                m_ddbAccessStatus = DDBAccessStatus.Undefined;
                
                // With the drive present, Ready plus an existing DB gives OK, Ready without one
                // gives PreparationRequired, and any other recording state gives
                // DefectRecordingRequired with the checkbox cleared and disabled.
                if (m_ddfPreparationStatus == PreparationStatus.Ready)
                {
                    chkEnableDefectDB.Enabled = true;
                        
                    if (DefectDBAccess.DefectDBExists(m_laneID))
                    {
                        m_ddbAccessStatus = DDBAccessStatus.OK;
                    }
                    else
                    {
                        m_ddbAccessStatus = DDBAccessStatus.PreparationRequired;
                        m_EnableDefectDB = false;
                    }
                }
                else
                {
                    m_ddbAccessStatus = DDBAccessStatus.DefectRecordingRequired;
                    m_EnableDefectDB = false;
                    chkEnableDefectDB.Enabled = false;
                }
            }

            lblDDBAccessStatus.Visible = m_ddbAccessStatus != DDBAccessStatus.OK && m_ddbAccessStatus != DDBAccessStatus.Undefined;
            lblDDBAccessStatus.Text = m_ddbAccessStatus.EnumGetItemDisplayName();

            lblDDFileAccessStatus.Visible = m_ddfAccessStatus != DefectDBAccess.AccessStatus.OK && m_ddfAccessStatus != DefectDBAccess.AccessStatus.Undefined;
            lblDDFileAccessStatus.Text = m_ddfAccessStatus.EnumGetItemDisplayName();

            // A DDF disable still running overrides the statuses above: recording is unchecked and
            // locked, its label shows the pending message, and the DDB status becomes
            // DefectRecordingRequired.
            if (m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK && chkEnableDefectRecording.Visible && m_DisableDefectDDFCompletePending)
            {
                chkEnableDefectRecording.Checked = false;
                chkEnableDefectRecording.Enabled = false;
                lblDDFileAccessStatus.Visible = true;
                lblDDFileAccessStatus.Text = GetText("@The last request to disable defect recording is still running and must first complete.");

                m_ddbAccessStatus = DDBAccessStatus.DefectRecordingRequired;
                lblDDBAccessStatus.Visible = true;
                lblDDBAccessStatus.Text = m_ddbAccessStatus.EnumGetItemDisplayName();
            }

            // Checked only when the DB itself is OK, so the pending-DB message does not replace
            // another DB status.
            if (m_ddbAccessStatus == DDBAccessStatus.OK && chkEnableDefectDB.Visible && m_DisableDefectDBCompletePending)
            {
                chkEnableDefectDB.Checked = false;
                chkEnableDefectDB.Enabled = false;
                lblDDBAccessStatus.Visible = true;
                lblDDBAccessStatus.Text = GetText("@The last request to disable the defect db is still running and must first complete.");
            }

            // Short-circuit order keeps File.Exists from being reached unless the access status
            // and preparation state are good.
            bool showCapacity = m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK && m_ddfPreparationStatus == PreparationStatus.Ready && System.IO.File.Exists(m_dataFilePath);

            if (showCapacity)
            {
                RecursiveMsgList tip = new RecursiveMsgList();

                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(m_dataFilePath);
                    int numLanes = FindNumberOfLanes();

                    DefectDataFile.SizeInfo info = DefectDataFile.GetSizes(fi.Length, 500000);
                    // Dividing by 1024 three times turns bytes into GB; for example, 2147483648
                    // usable bytes shows as 2.
                    tip.Add(Msg.S((StrID)Str.Space_available_in_data_file_R0_GB.Dflt, info.BytesUsable / 1024d / 1024d / 1024d));
                    tip.Add(SpacingMsg.NewLine);

                    // With more than one lane, a per-lane figure is added by integer division, for
                    // example 1000 images over 4 lanes gives 250; a count of 1 or the -1 returned
                    // when the count is unknown shows the total only.
                    if (numLanes > 1)
                    {
                        tip.Add(Msg.S((StrID)Str.Max_number_of_640x480_images_R0_per_lane_R1.Dflt, info.MaxImages_640x480, info.MaxImages_640x480 / numLanes));
                    }
                    else
                    {
                        tip.Add(Msg.S((StrID)Str.Max_number_of_640x480_images_R0.Stored, info.MaxImages_640x480));
                    }
                    tip.Add(SpacingMsg.NewLine);
                    if (numLanes > 1)
                    {
                        tip.Add(Msg.S((StrID)Str.Max_number_of_1360x1024_images_R0_per_lane_R1.Dflt, info.MaxImages_1360x1024, info.MaxImages_1360x1024 / numLanes));
                    }
                    else
                    {
                        tip.Add(Msg.S((StrID)Str.Max_number_of_1360x1024_images_R0.Stored, info.MaxImages_1360x1024));
                    }
                    lblCapacity.Text = tip.MakeHumanReadableString(Msg.Mode.Simple);
                }
                catch (Exception e)
                {
                    // If the handler does not ask for a rethrow, the capacity label is just
                    // hidden.
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                    showCapacity = false;
                }
            }

            lblCapacity.Visible = showCapacity;

            // Records that the DDB became ready between two runs, which happens after the DDB
            // preparation dialog.
            if (ddbAccessStatus_old == DDBAccessStatus.PreparationRequired &&
                m_ddbAccessStatus == DDBAccessStatus.OK)
            {
                m_DDBPreparationPerformedNow = true;
            }
        }
        
        /// <summary>
        /// Builds one entry for each lane index 0 to 7, marks DDF on all of them if the DDF was
        /// prepared in this session and DB on each lane the DDB dialog reported, then drops
        /// unmarked entries and this lane's own entry before notifying. For example, with lanes [0,
        /// 2] prepared, no DDF change and LaneID 1, only index 2 with DB is sent. An index outside
        /// 0 to 7 makes infos[ndx] throw ArgumentOutOfRangeException.
        /// </summary>
        private void BroadcastPreparationInfos()
        {
            if ((m_DDFPreparationPerformedNow || m_laneDDBsNowPrepared_ndx.Count > 0))
            {
                var infos = new List<DefectDataPreparationInfo>();
                for (int i = 0; i < 8; i++)
                {
                    infos.Add(new DefectDataPreparationInfo() { IndexLanePreparedFor = i, WhichDDTypes = 0 });
                }
                if (m_DDFPreparationPerformedNow)
                {
                    foreach (var info in infos)
                    {
                        info.WhichDDTypes |= DefectDataTypes.DDF;
                    }
                }
                foreach (var ndx in m_laneDDBsNowPrepared_ndx)
                {
                    infos[ndx].WhichDDTypes |= DefectDataTypes.DB;
                }

                // LaneID counts from 1 and the entries from 0, so LaneID 3 is index 2.
                int thisLaneIndex = Misc.Intellispec.GlobalSettings.LaneID - 1;

                infos.RemoveAll((info_) => info_.WhichDDTypes == 0 || info_.IndexLanePreparedFor == thisLaneIndex);

                SystemRemoteProxy.NotifyDefectRecordingPrepared(infos.ToArray());
            }
        }

        /// <summary>
        /// Preparation done in the dialog has already happened on disk, so it is broadcast even
        /// when the settings are discarded.
        /// </summary>
        protected virtual void OnCancel()
        {
            BroadcastPreparationInfos();

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Writes the checkbox states to the lane configuration only if something changed or the
        /// DDB was prepared now, then sends the remote commands, reports errors and broadcasts
        /// preparation.
        /// </summary>
        protected virtual void OnOK()
        {
            Recorder ir = new Recorder();

            // The configuration still holds the values the dialog loaded, so comparing it with the
            // checkboxes detects changes.
            bool changedEnableDefectRecording = LaneConfiguration.Instance().SaveDefectiveImages != m_EnableDefectRecording;
            bool changedEnableDefectDB = LaneConfiguration.Instance().SaveDefectsInDatabase != m_EnableDefectDB;

            if (changedEnableDefectRecording
                || changedEnableDefectDB
                || m_DDBPreparationPerformedNow)
            {
                // (1) Configuration Update
                LaneConfiguration.Instance().SaveDefectiveImages = m_EnableDefectRecording;
                LaneConfiguration.Instance().SaveDefectsInDatabase = m_EnableDefectDB;
                LaneConfiguration.Instance().Save();


                if (changedEnableDefectRecording)
                {
                    if (m_EnableDefectRecording)
                    {
                        // The file path is sent before recording is enabled.
                        string path = DefectDBAccess.GetDefectDataFilePath();

                        RemoteCommands.Instance().SetDefectDataFile(path);
                    }

                    // The named event is opened before SetSaveDefectImagesEnabled is sent, so the
                    // event object already exists when completion is signaled.
                    using (EventWaitHandle enableDisableComplete = new EventWaitHandle(false, EventResetMode.ManualReset,
                        "EnableDefectDataWriter_L" + Misc.Intellispec.GlobalSettings.LaneID
                        ))
                    {
                        RemoteCommands.Instance().SetSaveDefectImagesEnabled(m_EnableDefectRecording);

                        if (m_EnableDefectRecording)
                        {
                            // Waits up to 600 ms silently; only a slower start shows the busy
                            // cursor and the status box, followed by an untimed wait on the UI
                            // thread. Disabling does not wait here.
                            bool gotTheEventImmediately = enableDisableComplete.WaitOne(600);

                            if (!gotTheEventImmediately)
                            {
                                Cursor old = Cursor.Current;

                                Cursor.Current = PCursors.Busy();

                                RecursiveMsgList popup = new RecursiveMsgList();

                                popup.Add(Msg.S((StrID)Str.Waiting_to_enable_defect_recording_minus_this_may_take_a_while_.Dflt));
                                popup.Add(SpacingMsg.Spaces(2));
                                popup.Add(Msg.S((StrID)Str.Please_Wait_.Dflt));

                                using (StatusMessageBox smb = new StatusMessageBox())
                                {
                                    smb.Show(popup, false, this.ucControlButtons, System.Drawing.ContentAlignment.TopRight);

                                    System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                                    timer.Start();
                                    enableDisableComplete.WaitOne();
                                    timer.Stop();

                                    // Keeps the box up for at least 1000 ms; for example, a
                                    // completion after 300 ms is followed by a 700 ms sleep.
                                    const int msMin = 1000;

                                    int msRemaining = msMin - (int)timer.ElapsedMilliseconds;

                                    if (msRemaining > 0)
                                    {
                                        // Wait long enough so that the user can read the message. //

                                        System.Threading.Thread.Sleep(msRemaining);
                                    }
                                }

                                Cursor.Current = old;
                            }
                        }
                    }
                }

                // (2) Tell the server the information it needs to record defects.

                if (changedEnableDefectDB || m_DDBPreparationPerformedNow)
                {
                    string path = DefectDBAccess.GetDefectDBPath(m_laneID);
                    // With no DB path, the path is not sent, but the enable flag still is.
                    if (path != null)
                    {
                        RemoteCommands.Instance().SetDefectDBPath(path);
                    }

                    int err = RemoteCommands.Instance().SetDefectDBEnabled(m_EnableDefectDB ? 1 : 0);
                    // A non-zero result is reported only when enabling; an error while disabling
                    // is not shown.
                    if (err != 0)
                    {
                        if (m_EnableDefectDB)
                        {
                            ir.add(Misc.Text.MsgType.Error, Msg.S((StrID)Str.An_error_occurred_starting_the_defect_database_no_defects_will_be_recorded_.Dflt));
                        }
                    }
                }
            }

            // Messages are always logged; only those meant for the user are shown in the box.
            ir.writeToLog();

            if (ir.getHasUserDisplayableMessages(true))
            {
                RecursiveMsgList errMsg = new RecursiveMsgList();
                ir.GetUserDisplayableMessages(errMsg, true);

                PopupDialogLib.PMessageBox.Show(errMsg, Msg.F_Caps((StrID)Str.Error.Dflt));
            }

            BroadcastPreparationInfos();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The designer shows only the Cancel and OK buttons; any other button throws
        /// IllegalDefaultCase, which the catch passes to DefaultExceptionHandler.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    case ControlButton.All:
                    case ControlButton.Help:
                    case ControlButton.Load:
                    case ControlButton.New:
                    case ControlButton.Preview:
                    case ControlButton.Save:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception err)
            {
                if (DefaultExceptionHandler.Handle(err))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// On OK or Yes the chosen data file must exist, is marked as prepared and its path read
        /// back; if that succeeds, the recording checkbox is checked with its handler detached, so
        /// the handler does not run again with the status still PreparationRequired and open this
        /// dialog a second time.
        /// </summary>
        private void ShowPrepareDDFDialog()
        {
            using (DefectDataPreparation.FormDefectDataPreparation dlg = new DefectDataPreparation.FormDefectDataPreparation())
            {
                DialogResult r = dlg.ShowDialog(this);

                if (r == DialogResult.OK || r == DialogResult.Yes)
                {
                    if (dlg._DefectDataFile == null)
                    {
                        throw new PostConditionFailed("DefectDataFile is null.");
                    }

                    DefectDBAccess.SetPreparedForVersion2(dlg._DefectDataFile);

                    string path = GetPreparedPath(out m_ddfAccessStatus);

                    if (m_ddfAccessStatus == DefectDBAccess.AccessStatus.OK)
                    {
                        m_dataFilePath = path;

                        chkEnableDefectRecording.CheckedChanged -= Event_chkEnableDefectRecording_CheckedChanged;
                        chkEnableDefectRecording.Checked = true;
                        chkEnableDefectRecording.CheckedChanged += Event_chkEnableDefectRecording_CheckedChanged;
                    }
                }

                // Runs inside the handler's Suspend/Resume pair, so this call only marks a hit.
                UpdateStatus();
            }
        }

        /// <summary>
        /// The dialog result is ignored; only the lane indexes it reports as prepared are merged
        /// into m_laneDDBsNowPrepared_ndx, with duplicates skipped.
        /// </summary>
        private void ShowPrepareDDBDialog()
        {
            using (DefectDataPreparation.FormDefectDBPreparation dlg = new DefectDataPreparation.FormDefectDBPreparation(m_laneID))
            {
                dlg.ShowDialog(this);

                foreach (int num in dlg._LanesNowPrepared_ndx)
                {
                    if (!m_laneDDBsNowPrepared_ndx.Contains(num))
                    {
                        m_laneDDBsNowPrepared_ndx.Add(num);
                    }
                }

                UpdateStatus();
            }
        }

        /// <summary>
        /// Opens the DDF preparation dialog only when the box is being checked while preparation is
        /// required; a later UpdateStatus run unchecks it again if preparation did not succeed.
        /// </summary>
        private void Event_chkEnableDefectRecording_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_suspendUpdateStatus.Suspend();

                if (chkEnableDefectRecording.Checked && m_ddfPreparationStatus == PreparationStatus.PreparationRequired)
                {
                    ShowPrepareDDFDialog();
                }
                UpdateStatus();

                m_suspendUpdateStatus.Resume();
            }
            catch (Exception err)
            {
                if (DefaultExceptionHandler.Handle(err))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Opens the DDB preparation dialog only when the box is being checked while the DB still
        /// needs preparation.
        /// </summary>
        private void Event_chkEnableDefectDB_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_suspendUpdateStatus.Suspend();

                if (chkEnableDefectDB.Checked && m_ddbAccessStatus == DDBAccessStatus.PreparationRequired)
                {
                    ShowPrepareDDBDialog();
                }
                UpdateStatus();

                m_suspendUpdateStatus.Resume();
            }
            catch (Exception err)
            {
                if (DefaultExceptionHandler.Handle(err))
                {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Traces only when the L09 tracing flag is set.
        /// </summary>
        private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(Misc.Intellispec.TracingFlags.TracingFlags_L09, fmt, args);
        }

        /// <summary>
        /// Traces whatever the tracing flags are.
        /// </summary>
        private void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(Misc.Intellispec.TracingFlags.ForceTrace, fmt, args);
        }

        private void TraceLine(Misc.Intellispec.TracingFlags flags, string fmt, params object[] args)
        {
            // ForceTrace passes the test whatever Tracing.FlagsSet returns.
            if (Misc.Intellispec.Tracing.FlagsSet(flags) || flags == Misc.Intellispec.TracingFlags.ForceTrace)
            {
                DebugOut.TraceLine("DefectRecordingConfiguration", fmt, args);
            }
        }
    }
}
