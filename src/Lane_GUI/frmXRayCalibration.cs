/*
 * Runs the X-ray calibration dialog for one sensor. Three numeric controls hold tube voltage, tube
 * current and PMT detector voltage, and each change is sent to the controller through T4KComm. The
 * saved lane configuration stays as it is until OK or a confirmed Cancel. The constructor restores
 * the saved values, enables the trigger and then sends one full parameter set. Pressing the
 * calibration toggle starts a worker thread that polls the measured voltage and the floor and
 * ceiling values, then posts them back to the UI thread. Every controller call takes the lock
 * object passed in by the caller, so the worker, the timers, the button handlers and the Advanced
 * dialog take turns on the link; closing by any path stops sampling and disables the trigger.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LaneConfigurationLib;
using PopupDialogLib;
using GUIElementsLib;
using PermissionsLib;
using ISpecSharedMemory_GUI;
using Misc;
using Misc.File;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Intellispec;
using Selmerix.Localization;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using InspectionManagerLib;

namespace Lane_GUI


{
    /// <summary>
    /// Derives from PopupDialogBase, whose OK, Cancel and Undo hooks are overridden below as OnOK,
    /// OnCancel and OnUndo, and whose buttonOK, buttonCancel and buttonUndo are enabled and
    /// disabled here.
    /// </summary>
    public class frmXRayCalibration : PopupDialogBase
    {
        /// <summary>
        /// Localized text source read through GetText; SetText clears it before ReSetText reads
        /// every caption through it again.
        /// </summary>
        readonly private StrDict m_text = new StrDict();
        private object lockValueChanged = new Object();
        /// <summary>
        /// Only Stopped is ever assigned, in the constructor; EnableUndoButton reads it to decide
        /// whether OK follows the Undo button.
        /// </summary>
        private enum CurrentState
        {
            Stopped,
            Running
        }
        /// <summary>
        /// Selects the branch of SetupSampling: sample starts a worker thread, noSample stops it
        /// and waits before aborting.
        /// </summary>
        private enum SamplingMode
        {
            sample,
            noSample
        }

        /// <summary>
        /// Tells SetupSampling whether to also disable the trigger; OnOK, OnCancel and OnClosed
        /// pass Yes, while the calibration toggle and the Advanced button pass No.
        /// </summary>
        private enum ClosingDialog
        {
            Yes,
            No
        }

        private enum CurrentMode
        {
            idle,
            autoMode,
            manualMode
        }
        
        private InspectionID _InspectionID = InspectionID.None;
        private enum encoderSource 
        {
            internalSource,
            externalSource
        }
        const int MAX_SENSORS = 8;
        
        /// <summary>
        /// Base period in milliseconds for both the poll period in ThreadProc and the stop wait in
        /// SetupSampling, so changing it scales both together.
        /// </summary>
        private const int SnapInterval = 2100;

        private const int initialChannelValue = -2;


        /// <summary>
        /// Zero-based index into the lane's SensorConfiguration list; every configuration read and
        /// write, the dialog title and the log file name use it.
        /// </summary>
        private int _SensorIndex;
        /// <summary>
        /// Starts false, is read by the worker thread and written by the UI thread; SetupSampling
        /// sets it false just before starting a worker and true when stopping one.
        /// </summary>
        private bool terminateThread = false;
        /// <summary>
        /// Text of the last reading shown by SetInfo, kept so SaveAndParams can log it; it keeps
        /// its initial text if no reading ever arrives.
        /// </summary>
        private string lastXrayVoltageMeasurement = "0.0";
        /// <summary>
        /// Null until calibration first starts; SetupSampling aborts whatever thread it refers to
        /// when sampling stops.
        /// </summary>
        private Thread threadHandle;
        /// <summary>
        /// Timestamp text of the last reading SetInfo considered for the values log.
        /// </summary>
        private string lastLogStamp = String.Empty;
        private SensorID _SensorId;
        /// <summary>
        /// Controller link shared with the caller; each call on it in this class is made while
        /// holding thisLock and is guarded by a null check and _IsSetupChannelConnected.
        /// </summary>
        private T4K.TalleLixT4Kcomm T4KComm;  
        /// <summary>
        /// Gates writing each reading to the values log in SetInfo; while false that file is never
        /// opened.
        /// </summary>
        private bool logData = false;
        /// <summary>
        /// Folder prefix for LogResults; it must end with a backslash because the file name is
        /// appended to it directly.
        /// </summary>
        private string path = @"C:\Selmerix\Logs\";
        
        CurrentState currentState;
        bool demoMode;
        private bool calibrationPerformed = false;
        private bool initialized = false;
        /// <summary>
        /// Lock object supplied by the caller and passed on to XRayConfig, so this dialog and the
        /// Advanced dialog serialize controller access on the same monitor.
        /// </summary>
        private Object thisLock;
        /// <summary>
        /// Start time supplied by the caller; MinutesThatXRayPowerHasBeenOn measures the elapsed
        /// time from it.
        /// </summary>
        private DateTime WhenXrayWasTurnedOn_;
        private bool loggedError = false;

        /// <summary>
        /// T4KComm_ is taken by ref, but only its current value is copied into the field, so a
        /// later reassignment of the caller's variable is not seen by this dialog.
        /// </summary>
        public frmXRayCalibration(int theSensorIndex, DateTime WhenXrayWasTurnedOn, Object lockMech_, ref T4K.TalleLixT4Kcomm T4KComm_)
        {
            // Must run first, because it creates the controls, timers and tooltip that every later
            // step in the constructor uses.
            InitializeComponent();
            try
            {
                T4KComm = T4KComm_;
                thisLock = lockMech_;
                WhenXrayWasTurnedOn_ = WhenXrayWasTurnedOn;
                // The wait cursor stays until the end of the constructor; an exception that the
                // handler swallows still reaches the cursor reset after the catch.
                this.Cursor = Cursors.WaitCursor;
                _SensorIndex = theSensorIndex;
                // The sensor ID is one-based, so for example index 2 gives (SensorID)3.
                _SensorId = (SensorID)(_SensorIndex + 1);
                numXrayTubeVoltage._AllowKeypad = true;    // enable numeric keypad (numXrayTubeVoltage)
                // Writes a separator line with the current time to the per-sensor log, so each
                // opening of the dialog starts a new section there.
                LogResults(String.Format("--------------------------------------------- {0}", DateTime.Now.ToString()));

                // An IP address of 0 means no sensor is configured. The dialog then runs without
                // hardware and shows the demo label.
                demoMode = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].SensorIPAddress == 0;

                // Setup state machine
                currentState = CurrentState.Stopped;

                // Captions are built once here and again below, after the saved values have been
                // restored.
                SetText();

                // Hardware setup and the encoder timer run only for an address greater than zero;
                // otherwise the dialog shows the demo label and never touches the link.
                if (LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].SensorIPAddress > 0)
                {
                    // Taking the shared lock keeps the trigger command from interleaving with
                    // calls made by other holders of the same lock.
                    lock (thisLock)
                    {
                        // The trigger is enabled as soon as the dialog opens, before any
                        // calibration starts. It is disabled again only on close, through
                        // SetupSampling with ClosingDialog.Yes.
                        if (this.T4KComm != null && T4KComm._IsSetupChannelConnected)
                        {
                            T4KComm.SetTriggerCommand(T4K.TalleLixT4Kcomm.TriggerType.enableTrigger);
                        }
                        else
                        {
                            // Port 4000 is used here only to build the text of the error message;
                            // no connection is attempted.
                            IPEndPoint _sensorIpEndPoint = new IPEndPoint(LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].SensorIPAddress, 4000);
                            Logging.Log.writeError(Msg.S("`frmXRayCalibration - Couldn't connect to T4000 interface @ {0}", (Name)_sensorIpEndPoint.ToString()));
                            // The demo label appears both for a configured sensor whose link is
                            // down and for an unconfigured one, but demoMode is true only in the
                            // second case.
                            ShowDemoMode(true);
                        }
                    }
                    // Turning the timer off before the interval change and on again afterwards
                    // starts the new 1 s period from this point.
                    tmrUpdate.Enabled = false;
                    // The designer leaves the timer at its default interval. It is re-armed here
                    // at 1 s and drives the encoder status label.
                    tmrUpdate.Interval = 1000; // Now make the update interval consistent with the rest of the dialogs
                    tmrUpdate.Enabled = true;
                }
                else
                {
                    ShowDemoMode(true);
                }

                // Restore saved values
                numXrayTubeVoltage.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeVoltage;
                // Each of these restore assignments can raise ValueChanged. SendToT4000 ignores
                // those calls because initialized is still false, but EnableUndoButton still runs
                // for each one.
                numXrayTubeCurrent.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeCurrent;
                numXrayPmtDetectorVoltage.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage;

                // When we've initialized the dialog with new data it makes no sense to enable the undo button
                EnableUndoButton();    // initially disable the undo button
                SetText();
                this.Disposed += new EventHandler(Event_Form_Disposed);
                
                // This must be set before SendToT4000 below, because that method ignores calls
                // until initialized is true.
                initialized = true;

                // Update the T4000 based on current configs
                SendToT4000();

                // The Advanced button is shown only when the sensor's ini file sets
                // EnableAdvancedXrayCalibration in section DIAG, read with a default of false.
                iniFileIO iniIO = new iniFileIO(GenericSensor.GenericSensorIniFilespec(LaneConfigurationLib.LaneConfiguration.Instance().LaneNumber_0));
                bool EnableAdvanced_b = iniIO.readBool("DIAG", "EnableAdvancedXrayCalibration", false, GenericSensor.EngineeringModeOfEntryCreation());
                pTransTextButtonAdvanced.Visible = EnableAdvanced_b;

                // On Time timer
                tmrPowerOnTime.Enabled = false;
                // A 0.4 s refresh means the minutes text changes within half a second of each
                // minute boundary.
                tmrPowerOnTime.Interval = 400;    // 0.4 second
                tmrPowerOnTime.Enabled = true;
            }
            catch (Exception ex)
            {
                // Handle decides whether to rethrow; when it returns false, construction continues
                // to the cursor reset and completes.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Stops the on-time timer as soon as closing starts, so its Tick handler no longer writes
        /// to the help box.
        /// </summary>
        private void frmXRayCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrPowerOnTime.Enabled = false;
        }

        // ................................................................
        private void Event_tmrPowerOnTime_Tick(object sender, EventArgs e)
        {
            // Runs every 0.4 s on the UI thread; for example, 75 minutes of power gives "X-Ray
            // power has been on for 75 minute(s)."
            this.pTransHelpBoxOnTime.Text = String.Format("X-Ray power has been on for {0} minute(s).", MinutesThatXRayPowerHasBeenOn());
            // Red is shown until the tube has been on for a full 60 minutes. The value is a whole
            // number of minutes truncated toward zero, so it turns black only from 60 onward.
            this.pTransHelpBoxOnTime.ForeColor = MinutesThatXRayPowerHasBeenOn() > 59 ? Color.Black : Color.Red;
        }
        /// <summary>
        /// Returns whole minutes since the start time passed to the constructor; for example, 2 h 5
        /// min 40 s gives 125.
        /// </summary>
        public int MinutesThatXRayPowerHasBeenOn()
        {
            try
            {
                TimeSpan diff = DateTime.Now - WhenXrayWasTurnedOn_;
                // The cast to int truncates, so 59.9 minutes reads as 59. If the start time is in
                // the future, the result is negative.
                return (int)diff.TotalMinutes;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            // Reached only when the handler swallows an exception from the subtraction.
            return 0;
        }
        // ................................................................
        private void ShowDemoMode(bool show)
        {
            // Only ever called with true in this class, so once the label appears it stays visible
            // for the life of the dialog.
            this.lblDemoMode.Visible = show;
        }

        // ................................................................
        private void ShowEncoderStatus()
        {
            string tempServo_, tempModel_;
            // Runs on the UI thread from tmrUpdate while holding the shared lock, so the UI waits
            // if the worker or another lock holder is busy on the link.
            lock (thisLock)
            {
                if (T4KComm != null)
                {
                    if (T4KComm._IsSetupChannelConnected)
                    {
                        try
                        {
                            // GetEncoderStatus returns false when pulses are missing, and that
                            // shows the "Encoder Stopped" label. The servo and model outputs are
                            // not used here.
                            lblEncoderProblem.Visible = T4KComm.GetEncoderStatus(out tempServo_, out tempModel_) ? false : true;
                        }
                        catch (Exception ex)
                        {
                            if (DefaultExceptionHandler.Handle(ex))
                                throw;
                        }
                    }
                }
            }
        }

        // ................................................................
        private void tmrUpdate_Tick(object sender, System.EventArgs e)
        {
            // Fires every 1 s while enabled. SetupSampling turns this timer on when sampling
            // starts and off when it stops, so the encoder label keeps its last state after a
            // stop.
            ShowEncoderStatus();
        }
    // ..................................................................
        private void SetEncoder(frmXRayCalibration.encoderSource internalEncoder)
        {
            // The whole parameter block is built and sent under the shared lock, so every call
            // overwrites all four fields and not only the clock source.
            lock (thisLock)
            {
                if (this.T4KComm != null)
                {
                    if (T4KComm._IsSetupChannelConnected)
                    {
                        try
                        {
                            T4K.TalleLixT4Kcomm.ShaftEncoderParametersSP shaftEncoderParameters = new T4K.TalleLixT4Kcomm.ShaftEncoderParametersSP();

                            shaftEncoderParameters.RejectTimingTracking = 0;
                            // An internal source sends 0 and an external source sends 1. The test
                            // and reject-timing fields are always cleared.
                            shaftEncoderParameters.Int_Ext_Clock = internalEncoder == encoderSource.internalSource ? 0 : 1;
                            shaftEncoderParameters.RejectTimingTrackingTest = 0;
                            shaftEncoderParameters.IntExtClockTest = 0;

                            // The local block is passed by ref and read again afterwards only for
                            // the trace line.
                            this.T4KComm.SetShaftEncoderParametersSP(ref shaftEncoderParameters);
                            // The enum is cast to int and compared with 0, so this text depends on
                            // internalSource staying the first member of encoderSource.
                            Trace.WriteLine(String.Format(" ============================   Setting encoder to {0} ({1}). ",
                                (int)internalEncoder == 0 ? "internal" : "external",
                                shaftEncoderParameters.Int_Ext_Clock));
                        }
                        catch (Exception ex)
                        {
                            if (DefaultExceptionHandler.Handle(ex))
                                throw;
                        }
                    }
                }
            }
        }
        // ................................................................
        private void Event_Form_Disposed(object sender, EventArgs e)
        {
        }
        // ................................................................
        private void SetText()
        {
            m_text.Clear();
            ReSetText();
        }
        private void ReSetText()
        {
            // Title is set twice in this method, and the later assignment replaces this version,
            // so the final title carries no sensor name.
            base.Title = "(" + LaneConfigurationLib.LaneConfiguration.Instance().
                SensorConfiguration[_SensorIndex].Name + ") " + GetText("@X-Ray Calibration");
            // Text is overwritten again near the end of this method by the same statement that
            // sets Title.
            this.Text = "frmXRayCalibration";
            // This header text is replaced a few lines down by a fixed string that does not go
            // through GetText.
            transLabelHeader.Text = "  " + GetText("@X-Ray Calibration");
            btnCalibration._UnpressedText = GetText("@Start Calibration");
            btnCalibration._PressedText = GetText("@Stop Calibration");
            lblXrayTubeVoltage.Text = GetText("@X-Ray Tube Voltage (kV)");
            lblXrayPmtDetectorVoltage.Text = GetText("@X-Ray PMT Detector Voltage (V)");
            lblXrayTubeCurrent.Text = GetText("@X-Ray Tube Current (uA)");
            base.Title = this.Text = "  " + GetText("@X-Ray Calibration");
            // From here on the strings are assigned directly, without going through GetText.
            pTransTextButtonSetDefaultValues._UnpressedText = "Set Default Values";
            pTransTextButtonSetDefaultValues._PressedText = "Set Default Values";
            transLabelHeader.Text = "X-Ray Calibration";
            // Puts back the default warning; the calibration toggle replaces it with instructions
            // while sampling runs.
            SetDefaultInfoMessage();
            separatorBottom.Text = "";

            pTransTextButtonForceOpenChannel._UnpressedText = "Force Open Channel";
            pTransLabel_OpenChannel.Text = "Open Channel";
            lblDetectValue.Text = "X-Ray Voltage";
            pTransLabelBlockedChannel.Text = "Blocked Channel";

            toolTips.SetToolTip(this.pTransTextButtonForceOpenChannel, "Set ceiling value.");
            toolTips.SetToolTip(this.pTransTextButtonSetDefaultValues, "Apply default X-Ray settings.");
            toolTips.SetToolTip(this.btnCalibration, "Start or stop calibration mode.");
        }
        // ........................................
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        // .............................................
        private void Event__pTransTextButtonSetDefaultValues_ButtonPressed(object sender, EventArgs e)
        {
            // Default values are 45 kV, 15 uA and 800 V, each inside the range of its control.
            // Each assignment sends to the controller through ValueChanged.
            this.numXrayTubeVoltage.Value = 45.0M;
            this.numXrayTubeCurrent.Value = 15.0M;
            this.numXrayPmtDetectorVoltage.Value = 800.0M;

            // Each ValueChanged above has already run this, so this final call only confirms the
            // combined state after all three assignments.
            EnableUndoButton();    // enable the undo button if the dialog has changed
        }
        // ..................................................................
        private void EnableUndoButton()
        {
            try
            {
                // Compares against the saved configuration, not against the values shown when the
                // dialog opened, so returning to the saved values by hand also disables Undo.
                bool enable = valuesChanged();
                if (enable != this.buttonUndo.Enabled)
                {
                    this.buttonUndo.Enabled = enable;
                }
                // OK follows Undo only while the state is Stopped. That makes OK available only
                // when there are unsaved changes.
                if (this.currentState == CurrentState.Stopped)
                {
                    this.buttonOK.Enabled = this.buttonUndo.Enabled;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // ------------------------------------------------------
        private bool valuesChanged()
        {
            // Compares each control with the saved configuration, so this is true when any one of
            // the three values differs.
            return numXrayTubeVoltage.Value != LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeVoltage
                || numXrayTubeCurrent.Value != LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeCurrent
                || numXrayPmtDetectorVoltage.Value != LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage;
        }
        // ...............................................
        protected override void OnOK(object sender, EventArgs e)    // override for PopupDialogBase::OnOK
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The button choice goes into the per-sensor log before anything else, so the
                // entry is written even if saving later fails.
                LogResults(String.Format("Ok"));

                this.Cursor = Cursors.WaitCursor;

                // Sampling is stopped and the trigger disabled before saving. Saving writes the
                // configuration only if something changed.
                SetupSampling(SamplingMode.noSample, ClosingDialog.Yes);
                SaveAndParams();

                // Close raises FormClosing and then OnClosed, which stops sampling a second time
                // and is the only place where the cursor returns to the default.
                this.Close();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // ...............................................
        protected override void OnCancel(object sender, EventArgs e)    // override for PopupDialogBase::OnCancel
        {
            try
            {
                LogResults(String.Format("Cancel"));

                this.Cursor = Cursors.WaitCursor;

                // Sampling stops before the prompt, so the worker is halted and the trigger
                // disabled while the user decides.
                SetupSampling(SamplingMode.noSample, ClosingDialog.Yes);
                // Asks about saving only when the values differ from the configuration. An
                // unchanged dialog closes with no prompt.
                if (valuesChanged())
                {
                    // Yes and OK both count as save. Any other result leaves the configuration
                    // unchanged, and nothing here resends the saved values to the controller.
                    System.Windows.Forms.DialogResult result = PopupDialogLib.PMessageBox.SaveChangesOnCancel();
                    if ( result == System.Windows.Forms.DialogResult.Yes || result == DialogResult.OK)
                    {
                        SaveAndParams();
                    }
                }

                this.Close();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // ...............................................
        private void SaveAndParams()
        {
            try
            {
                if (valuesChanged())
                {
                    // Builds one log line listing only the fields that changed, with old and new
                    // values, before the configuration is overwritten below. It has to come first
                    // because it reads the old values.
                    string changeDescription = "";
                    if (numXrayTubeVoltage.Value
                        != LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayTubeVoltage)
                    {
                        changeDescription += String.Format("X-Ray Tube Voltage from {0} to {1}; ",
                            LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].XRayTubeVoltage,
                            numXrayTubeVoltage.Value);
                    }
                    if (numXrayTubeCurrent.Value
                        != LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayTubeCurrent)
                    {
                        changeDescription += String.Format("X-Ray Tube Current from {0} to {1}; ",
                            LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].XRayTubeCurrent,
                            numXrayTubeCurrent.Value);
                    }
                    if (numXrayPmtDetectorVoltage.Value
                        != LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage)
                    {
                        changeDescription += String.Format("X-Ray PMT Detector Voltage from {0} to {1}; ",
                            LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage,
                            numXrayPmtDetectorVoltage.Value);
                    }
                    // From this point the configuration holds the new values, so valuesChanged
                    // would now return false.
                    LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayTubeVoltage = numXrayTubeVoltage.Value;
                    LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayTubeCurrent = numXrayTubeCurrent.Value;
                    LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage = numXrayPmtDetectorVoltage.Value;
                    // For example, changing only the current gives one "X-Ray Tube Current from
                    // old to new; " clause after the sensor name.
                    string message = String.Format("X-Ray settings for sensor '{0}' changed: {1}.",
                        LaneConfigurationLib.LaneConfiguration.Instance().
                        SensorConfiguration[_SensorIndex].Name, changeDescription);
                    // The last measured voltage is logged only if calibration was started at some
                    // point in this dialog.
                    if (calibrationPerformed)
                    {
                        LogResults(String.Format("Last X-Ray Voltage Measurement = {0}", lastXrayVoltageMeasurement));
                    }
                    LogResults(message);
                    // The same message goes to the per-sensor file and, through Msg.F, to the
                    // application log.
                    MsgF localizedMessage = Msg.F((Name)message);
                    Logging.Log.writeInfo(localizedMessage);
                    // Save is reached only when something changed, so an OK with no edits or a
                    // declined Cancel writes nothing to the configuration.
                    LaneConfigurationLib.LaneConfiguration.Instance().Save();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // ..................................................................
        protected override void OnUndo(object sender, EventArgs e)    // override for PopupDialogBase::OnUndo
        {
            try
            {
                LogResults(String.Format("Undo"));

                // Each assignment raises ValueChanged when the value differs, and initialized is
                // already true, so the restored values are also sent to the controller.
                numXrayTubeVoltage.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeVoltage;
                numXrayTubeCurrent.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayTubeCurrent;
                numXrayPmtDetectorVoltage.Value = LaneConfigurationLib.LaneConfiguration.Instance().
                    SensorConfiguration[_SensorIndex].XRayPMTDetectorVoltage;
                EnableUndoButton();    // disable the undo button since the dialog no longer changed
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        // ................................................................
        protected override void OnShown(EventArgs e)    // override/derive form OnShown function
        {
            base.OnShown(e);
        }
        // ..................................................................
        protected override void OnClosed(EventArgs e)    // override/derive from OnClosed function
        {
            // OnOK and OnCancel call this too, so on a normal close it runs twice. The second call
            // waits another 4.2 s with the lock held.
            SetupSampling(SamplingMode.noSample, ClosingDialog.Yes);
            this.Cursor = Cursors.Default;
            base.OnClosed(e);
        }
        // ------------------------------------------------------
        private double GetRawVoltageOnXRay()
        {
            try
            {
                if (terminateThread == true)
                {
                    // A return of -1 is the "no reading" value. The caller formats it as "-1.00",
                    // so the display shows it instead of a voltage.
                    return -1;
                }

                T4K.TalleLixT4Kcomm.XRayVariables xRayVariables;

                if (this.T4KComm != null && T4KComm._IsSetupChannelConnected)
                {
                    lock (thisLock)
                    {
                        xRayVariables = new T4K.TalleLixT4Kcomm.XRayVariables();
                        // The library fills the struct in place through the ref argument.
                        T4KComm.GetXRayVariables(ref xRayVariables);
                        // AveVolts arrives in hundredths of a volt. For example, 935 becomes 9.35
                        // V, which falls inside the 9.2 to 9.5 V target shown to the operator.
                        return xRayVariables.AveVolts / 100.0;
                    }
                }
                else
                {
                    // When the link is not usable, control falls through to the -1 return below.
                    Trace.WriteLine(String.Format("Skipping GetXRayVariables; T4KComm = null or not T4KComm._IsSetupChannelConnected"));
                }
            }
            catch (Exception e)
            {
                // Exceptions here are only traced and never passed to DefaultExceptionHandler, so
                // a failed read shows as -1.00 and the worker loop keeps going.
                Trace.WriteLine(String.Format("GetRawVoltageOnXRay err - {0}", e.Message));
            }
            return -1;
        }
        // ------------------------------------------------------
        private void SetInfo(string XRayVoltage, string Ceiling, string Floor)
        {
            // ThreadProc calls this from the worker thread. The call is re-posted to the UI thread
            // without waiting, so the worker never blocks on the message loop.
            if (this.InvokeRequired)
            {
                BeginInvoke(
                   new Action<string, string, string>(SetInfo),
                   XRayVoltage, Ceiling, Floor);
                return;
            }

            this.pTransDataOpenChannel.Text = Ceiling;  // Used for calibration (top channel).
            this.pTransDataValue.Text = XRayVoltage;
            // This is stored even during shutdown, so the value logged on save is the last one
            // displayed.
            lastXrayVoltageMeasurement = XRayVoltage;
            this.pTransDataBlockedChannel.Text = Floor; //Used for calibration (bottom channel).

            // The label updates above still happen after shutdown starts. Only the file logging
            // below is skipped.
            if (terminateThread == true)
            {
                return;
            }

            try
            {
                String timeStamp = DateTime.Now.ToString();
                // DateTime.Now.ToString() has one-second resolution, so at most one line per
                // second reaches the values log, even though the worker sends readings about every
                // 1.05 s.
                if (timeStamp != lastLogStamp)
                {
                    lastLogStamp = timeStamp;

                    if (logData == true)
                    {
                        // The file is opened in append mode and closed again for each line.
                        String XRayValuesLogName = String.Format(@"C:\Selmerix\Logs\XRayOCDvalues.log");
                        using (StreamWriter sw = new StreamWriter(XRayValuesLogName, true))
                        {
                            sw.NewLine = "\r\n";
                            sw.WriteLine("{0}; {1}", timeStamp, XRayVoltage);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the first logging failure is traced for the life of the dialog. This keeps
                // a locked or missing log file from flooding the trace.
                if (!loggedError)
                {
                    loggedError = true;
                    Trace.WriteLine(String.Format("frmTTOfflineDataDisplay SetInfo error - {0}", e.Message));
                }
            }
        }
        // ------------------------------------------------------
        private string GetDisplayText(ref string ceiling, ref string floor)
        {
            // Floor and ceiling are fetched first and the voltage second, each in its own locked
            // section, so the three displayed values come from two separate controller requests.
            string dispUnits = "{0:0.00}";

            Get_1_10_16_XRay_Calibration(ref ceiling, ref floor);

            return string.Format(dispUnits, GetRawVoltageOnXRay());
        }
        /// <summary>
        /// Asks the controller for the calibration block and formats floor and ceiling to two
        /// decimals; for example, a raw 812 becomes "8.12".
        /// </summary>
        private void Get_1_10_16_XRay_Calibration(ref string ceiling, ref string floor)
        {
            try
            {
                lock(thisLock)
                {
                    if (this.T4KComm != null && T4KComm._IsSetupChannelConnected)
                    {
                        T4K.TalleLixT4Kcomm.XRayCalibrationSP xRayCalibration = new T4K.TalleLixT4Kcomm.XRayCalibrationSP();

                        T4KComm.GetXRayCalibration(ref xRayCalibration);
                        // Floor and ceiling also come in hundredths of a volt. If the channel is
                        // not connected, ceiling and floor keep the empty strings the caller
                        // passed in.
                        double floorVolts = (xRayCalibration.FloorVolts / 100.0);
                        floor = string.Format("{0:0.00}", floorVolts);
                        double ceilingVolts = (xRayCalibration.CeilingVolts / 100.0);
                        ceiling = string.Format("{0:0.00}", ceilingVolts);
                        Trace.WriteLine(string.Format("ceiling = {0}, floor = {1}", ceiling, floor));
                    }
                    else
                    {
                        Trace.WriteLine(String.Format("Skipping Get_1_10_16_XRay_Calibration; T4KComm = null or not connected"));
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
       
        // .............................................
        private void ThreadProc()
        {
            try
            {
                // Naming the worker makes it identifiable in trace output and in debugger thread
                // lists.
                Thread.CurrentThread.Name = "XRayCalibrationThread";
                TraceLine("XRayCalibrationThread started.");
                while (!terminateThread)
                {
                    // The worker reads about every 1050 ms (half of SnapInterval). It checks the
                    // flag again after the sleep, so a stop request made during the sleep skips
                    // one last hardware read.
                    Thread.Sleep(SnapInterval / 2);
                    if (terminateThread == false)
                    {
                        string ceiling = "";
                        string floor = "";
                        // Fresh empty strings on each pass mean a disconnected link shows empty
                        // floor and ceiling boxes instead of stale values.
                        string displayText = GetDisplayText(ref ceiling, ref floor);
                        SetInfo(displayText, ceiling, floor);
                    }
                }
                TraceLine("XRayCalibrationThread returns.");

            }
            catch (ThreadAbortException)
            {
                // Reached when SetupSampling calls Abort while the worker is still running; the
                // runtime raises the abort again at the end of this block, which ends the thread.
                TraceLine_Forced("XRayCalibrationThread ABORTED!");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("XRayCalibrationThread ERROR: " + ex.Message);
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }

            }
        }
        // ---------------------------------------------------------------------
        private void SetDefaultInfoMessage()
        {
            pTransLabelInfo.Text = "This procedure must be performed by Selmerix factory trained personnel only. Any unauthorized persons performing this procedure will void the warranty on this system.";
        }

        // ---------------------------------------------------------------------
        private void Event_btnCalibration_ButtonPressed(object sender, EventArgs e)
        {
            if (btnCalibration.IsPressed == true)
            {
                // Set when calibration starts, so that a later save also records the last measured
                // voltage.
                calibrationPerformed = true; // prevent log messages on a file that was not saved.
                // The target range of 9.2 to 9.5 V matches the hundredths conversion done in
                // GetRawVoltageOnXRay.
                pTransLabelInfo.Text = String.Format("This function requires encoder pulses and no products through the system. \r\n Adjust '{0}' until '{1}' is at 9.2 to 9.5 Volts.", lblXrayPmtDetectorVoltage.Text, lblDetectValue.Text);
                // Only the worker and the encoder timer start here; the trigger stays as the
                // constructor set it.
                SetupSampling(SamplingMode.sample, ClosingDialog.No);
            }
            else
            {
                SetDefaultInfoMessage();
                // Stopping from the toggle blocks the UI thread for the 4.2 s wait in
                // SetupSampling.
                SetupSampling(SamplingMode.noSample, ClosingDialog.No);
            }
        }
        // ..................................................................
        private void SetupSampling(SamplingMode mode, ClosingDialog closingDialog)
        {
            try
            {
                switch (mode)
                {
                    // Every press starts a new worker thread and overwrites threadHandle. Only the
                    // most recent thread is aborted in the noSample branch; earlier ones end only
                    // through terminateThread.
                    case SamplingMode.sample:
                        {
                            // Turned on again here because an earlier stop disabled it.
                            tmrUpdate.Enabled = true;

                            // Cleared before the new thread starts, so its first loop test sees
                            // false.
                            terminateThread = false;
                            this.threadHandle = new Thread(new ThreadStart(this.ThreadProc));
                            this.threadHandle.Start();

                            // Cancel is disabled while sampling runs and re-enabled when it stops.
                            this.buttonCancel.Enabled = false;  // controls custom button image opacity for our constant white background

                            break;
                        }
                    case SamplingMode.noSample:
                        {
                            tmrUpdate.Enabled = false;

                            this.buttonCancel.Enabled = true;  // controls custom button image opacity for our constant white background

                            lock (thisLock)
                            {
                                // This flag is checked by ThreadProc at the top of its loop and
                                // after its sleep, and also by GetRawVoltageOnXRay and SetInfo.
                                // Setting it first lets the worker stop on its own before the
                                // forced Abort below.
                                terminateThread = true;
                                // Waits 4200 ms (twice SnapInterval) while holding the shared
                                // lock, so the worker's next GetXRayVariables or
                                // GetXRayCalibration call blocks until this finishes. The worker
                                // sleeps 1050 ms between reads, so the wait covers more than one
                                // pass before Abort runs. Shortening this sleep makes the Abort
                                // path more likely to interrupt a read that is in progress.
                                Thread.Sleep(SnapInterval * 2);
                                // threadHandle is null only before the first start; a worker that
                                // has already left its loop has finished, and Abort does not
                                // affect it.
                                if (threadHandle != null) { threadHandle.Abort(); }

                                // The trigger is disabled only when the dialog is closing.
                                // Stopping calibration from the toggle button leaves the trigger
                                // enabled, as the constructor set it, so the operator can start
                                // sampling again.
                                if (closingDialog == ClosingDialog.Yes)
                                {
                                    if (this.T4KComm != null && T4KComm._IsSetupChannelConnected)
                                    {
                                        T4KComm.SetTriggerCommand(T4K.TalleLixT4Kcomm.TriggerType.disableTrigger);                       
                                    }
                                    else
                                    {
                                        TraceLine(String.Format("Skipping SetTriggerCommand; T4KComm = null or not connected"));
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one always calls Handle and rethrows only
                // exceptions that IsFatalException reports as fatal.
                DefaultExceptionHandler.Handle(ex);
                if (DefaultExceptionHandler.IsFatalException(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// The file name is built from LaneNumber_0 and the sensor index; for example, lane value 1
        /// and index 0 give a name beginning XRAY-1-0 inside path.
        /// </summary>
        private void LogResults(string log)
        {
            try
            {
                // One log file per lane and sensor index. The file is opened in append mode for
                // each line, so failures are handed to the exception handler instead of breaking
                // the dialog.
                string filePath = String.Format(@"{0}XRAY-{1}-{2}.log ", this.path, LaneConfiguration.Instance().LaneNumber_0, _SensorIndex);
                using (StreamWriter sw = new StreamWriter(filePath, true))
                {
                    sw.NewLine = "\r\n";
                    sw.WriteLine(log);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ..................................................................
        private void Event_numXrayTubeVoltage_ValueChanged(object sender, EventArgs e)
        {
            // Each value change sends all three values, not only the one that changed.
            SendToT4000();
            EnableUndoButton();
        }
        // ..................................................................
        private void Event_numXrayTubeCurrent_ValueChanged(object sender, EventArgs e)
        {
            SendToT4000();
            EnableUndoButton();
        }
        
        // ..................................................................
        private void Event_numXrayPmtDetectorVoltage_ValueChanged(object sender, EventArgs e)
        {
            // This trace appears only when the XRayCalibrationDlgFunction tracing flag is set.
            TraceLine("numXrayPmtDetectorVoltage.Value = {0}", numXrayPmtDetectorVoltage.Value);
            SendToT4000();
            EnableUndoButton();
        }

        private void SendToT4000()
        {
            // The same lock object is taken again just inside this one. Monitor locks are
            // re-entrant on the same thread, so the inner lock does not deadlock.
            lock (thisLock)
            {
                // This does nothing until the constructor sets initialized. Without that guard,
                // restoring the saved values fires ValueChanged three times, and each event would
                // send a partial set of parameters. The constructor sends the full set once, after
                // initialized becomes true.
                if (initialized && this.T4KComm != null && T4KComm._IsSetupChannelConnected)
                {
                    lock (thisLock)
                    {
                        T4K.TalleLixT4Kcomm.XRayControlParametersSP xRayControlParameters = new T4K.TalleLixT4Kcomm.XRayControlParametersSP();

                        // The controller takes tenths as unsigned integers. For example, 800.0 V
                        // becomes 8000, 45.0 kV becomes 450 and 15.0 uA becomes 150. The casts to
                        // uint assume non-negative values, which the MinValue of each numeric
                        // control keeps true.
                        xRayControlParameters.RXPlateVolts = (uint)(numXrayPmtDetectorVoltage.Value * 10.0M);
                        xRayControlParameters.TXGridVolts = (uint)(numXrayTubeVoltage.Value * 10.0M);
                        xRayControlParameters.TXGridCurrent = (uint)(numXrayTubeCurrent.Value * 10.0M);
                        xRayControlParameters.spare3 = 0;
                        xRayControlParameters.spare4 = 0;
                        xRayControlParameters.spare5 = 0;
                        xRayControlParameters.spare6 = 0;
                        xRayControlParameters.spare7 = 0;
                        xRayControlParameters.spare8 = 0;
                        xRayControlParameters.spare9 = 0;
                        xRayControlParameters.spare10 = 0;
                        xRayControlParameters.spare11 = 0;
                        xRayControlParameters.spare12 = 0;
                        xRayControlParameters.spare13 = 0;
                        xRayControlParameters.spare14 = 0;
                        xRayControlParameters.spare15 = 0;

                        // Sent whether or not sampling is running; the toggle state does not gate
                        // parameter changes.
                        T4KComm.SetXRayControlParameters(ref xRayControlParameters);
                    }
                }
                else
                {
                    // Before initialization nothing is traced, so the restore events raised in the
                    // constructor stay silent.
                    if (initialized)
                    {
                        TraceLine(String.Format("Skipping SetXRayControlParameters; T4KComm = null or not connected"));
                    }
                }
            }
        }

        private void Event_pTransTextButtonAdvanced_ButtonPressed(object sender, EventArgs e)
        {
            // Stopping sampling first waits 4.2 s under the shared lock and leaves the trigger
            // enabled.
            this.Cursor = Cursors.WaitCursor;
            // Turn off this dialog
            SetupSampling(SamplingMode.noSample, ClosingDialog.No);
            // The child gets the same sensor index and lock, and it receives the same link object
            // through a property before ShowDialog.
            using (XRayConfig dlg = new XRayConfig(_SensorIndex, thisLock))
            {
                dlg.T4Kcomm_ = T4KComm;
                this.Cursor = Cursors.Default;
                // Blocks until the child closes; sampling does not restart afterwards, and nothing
                // here resets the calibration toggle.
                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// Sends one ceiling command under the shared lock; the button is momentary, so this runs
        /// once per press.
        /// </summary>
        private void Event_pTransTextButtonForceOpenChannel_ButtonPressed(object sender, EventArgs e)
        {
            if (this.T4KComm != null && T4KComm._IsSetupChannelConnected)
            {
                lock (thisLock)
                {
                    T4KComm.SetXRayCeilingValue();
                }
            }
            else
            {
                TraceLine(String.Format("Skipping SetXRayCeilingValue; T4KComm = null or not connected"));
            }
        }

        /// <summary>
        /// Ordinary traces pass through the dialog's own tracing flag, so they are silent unless
        /// that flag is set.
        /// </summary>
        private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.XRayCalibrationDlgFunction, fmt, args);
        }
        private void TraceLine_Forced(string fmt, params object[] args)
        {
            // Passing long.MaxValue as the flags forces output whatever tracing flags are set. The
            // check below compares the raw value to long.MaxValue for this case.
            TraceLine((TracingFlags)long.MaxValue, fmt, args);
        }
        // ................................................
        private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || ((long)flags == long.MaxValue))
            {
                // All output from this dialog carries "X-Ray Calibration" as its source tag.
                DebugOut.TraceLine("X-Ray Calibration", fmt, args);
            }
        }

        /// <summary>
        /// Container for the timers and the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PopupDialogLib.PTransTextButton btnCalibration;
        private PopupDialogLib.PNumericUpDownV2 numXrayTubeVoltage;
        private PopupDialogLib.PTransLabel separatorBottom;
        private PopupDialogLib.PTransLabel lblXrayTubeVoltage;
        /// <summary>
        /// Drives ShowEncoderStatus; the constructor enables it for a configured sensor, and
        /// SetupSampling turns it on and off.
        /// </summary>
        private System.Windows.Forms.Timer tmrUpdate;
        private PopupDialogLib.PTransHelpBox pTransLabelInfo;
        private PopupDialogLib.PTransTextButton pTransTextButtonSetDefaultValues;
        private System.Windows.Forms.Timer tmrDemoData;
        private PopupDialogLib.PNumericUpDownV2 numXrayTubeCurrent;
        private PopupDialogLib.PTransLabel lblXrayTubeCurrent;
        private PopupDialogLib.PNumericUpDownV2 numXrayPmtDetectorVoltage;
        private PopupDialogLib.PTransLabel lblXrayPmtDetectorVoltage;
        private PopupDialogLib.PTransDataBox pTransDataValue;
        private PopupDialogLib.PTransLabel lblDetectValue;
        private PopupDialogLib.PTransLabel pTransLabel1PMTrange;
        private PopupDialogLib.PTransLabel pTransLabel1;
        private PopupDialogLib.PTransLabel pTransLabel2;
        private PopupDialogLib.PTransTextButton pTransTextButtonAdvanced;
        private PopupDialogLib.PTransLabel pTransLabel_OpenChannel;
        private PopupDialogLib.PTransDataBox pTransDataOpenChannel;
        private PopupDialogLib.PTransLabel pTransLabelBlockedChannel;
        private PopupDialogLib.PTransDataBox pTransDataBlockedChannel;
        private PopupDialogLib.PTransTextButton pTransTextButtonForceOpenChannel;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.Label lblDemoMode;
        private PopupDialogLib.PTransHelpBox pTransHelpBoxOnTime;
        /// <summary>
        /// Drives the on-time text in the help box; it is stopped in FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer tmrPowerOnTime;
        private System.Windows.Forms.Label lblEncoderProblem;

        /// <summary>
        /// Releases the timers and the tooltip through components before the base class disposes
        /// the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: it sets each control's position and style, gives the numeric controls
        /// the ranges 35 to 60 kV, 10 to 50 uA and 700 to 1000 V with one decimal, and wires the
        /// control, timer and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXRayCalibration));
            this.pTransLabelInfo = new PopupDialogLib.PTransHelpBox();
            this.btnCalibration = new PopupDialogLib.PTransTextButton();
            this.numXrayTubeVoltage = new PopupDialogLib.PNumericUpDownV2();
            this.separatorBottom = new PopupDialogLib.PTransLabel();
            this.lblXrayTubeVoltage = new PopupDialogLib.PTransLabel();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.pTransTextButtonSetDefaultValues = new PopupDialogLib.PTransTextButton();
            this.tmrDemoData = new System.Windows.Forms.Timer(this.components);
            this.numXrayTubeCurrent = new PopupDialogLib.PNumericUpDownV2();
            this.lblXrayTubeCurrent = new PopupDialogLib.PTransLabel();
            this.numXrayPmtDetectorVoltage = new PopupDialogLib.PNumericUpDownV2();
            this.lblXrayPmtDetectorVoltage = new PopupDialogLib.PTransLabel();
            this.pTransDataValue = new PopupDialogLib.PTransDataBox();
            this.lblDetectValue = new PopupDialogLib.PTransLabel();
            this.pTransLabel1PMTrange = new PopupDialogLib.PTransLabel();
            this.pTransLabel1 = new PopupDialogLib.PTransLabel();
            this.pTransLabel2 = new PopupDialogLib.PTransLabel();
            this.pTransTextButtonAdvanced = new PopupDialogLib.PTransTextButton();
            this.pTransLabel_OpenChannel = new PopupDialogLib.PTransLabel();
            this.pTransDataOpenChannel = new PopupDialogLib.PTransDataBox();
            this.pTransLabelBlockedChannel = new PopupDialogLib.PTransLabel();
            this.pTransDataBlockedChannel = new PopupDialogLib.PTransDataBox();
            this.pTransTextButtonForceOpenChannel = new PopupDialogLib.PTransTextButton();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.lblDemoMode = new System.Windows.Forms.Label();
            this.pTransHelpBoxOnTime = new PopupDialogLib.PTransHelpBox();
            this.tmrPowerOnTime = new System.Windows.Forms.Timer(this.components);
            this.lblEncoderProblem = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayTubeVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayTubeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayPmtDetectorVoltage)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(795, 942);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(895, 942);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(695, 942);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(995, 40);
            this.transLabelHeader.Text = " X-Ray Calibration";
            // 
            // pTransLabelInfo
            // 
            this.pTransLabelInfo.BackColor = System.Drawing.Color.White;
            this.pTransLabelInfo.Font = new System.Drawing.Font("Arial Unicode MS", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelInfo.Location = new System.Drawing.Point(24, 420);
            this.pTransLabelInfo.Name = "pTransLabelInfo";
            this.pTransLabelInfo.Size = new System.Drawing.Size(947, 262);
            this.pTransLabelInfo.TabIndex = 0;
            this.pTransLabelInfo.Text = "`pTransLabelInfo";
            this.pTransLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCalibration
            // 
            this.btnCalibration._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.btnCalibration._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.btnCalibration._PressedText = "`Stop Calibration";
            this.btnCalibration._UnpressedText = "`Calibration";
            this.btnCalibration.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnCalibration.DisabledImage")));
            this.btnCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibration.ForeColor = System.Drawing.Color.White;
            this.btnCalibration.IsPressed = false;
            this.btnCalibration.Location = new System.Drawing.Point(619, 327);
            this.btnCalibration.Name = "btnCalibration";
            this.btnCalibration.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnCalibration.PressedImage")));
            this.btnCalibration.Size = new System.Drawing.Size(352, 57);
            this.btnCalibration.TabIndex = 0;
            this.btnCalibration.Text = "`Calibration";
            this.btnCalibration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCalibration.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnCalibration.UnpressedImage")));
            this.btnCalibration.ButtonPressed += new System.EventHandler(this.Event_btnCalibration_ButtonPressed);
            // 
            // numXrayTubeVoltage
            // 
            this.numXrayTubeVoltage._AllowKeypad = true;
            this.numXrayTubeVoltage._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numXrayTubeVoltage._DesignShowValidatedNumberEntry = false;
            this.numXrayTubeVoltage._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayTubeVoltage._NumberOfDecimals = ((uint)(1u));
            this.numXrayTubeVoltage._NumberStyle = Misc.GUI.BasicNumberStyle.FixedPoint;
            this.numXrayTubeVoltage._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayTubeVoltage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numXrayTubeVoltage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numXrayTubeVoltage.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numXrayTubeVoltage.Location = new System.Drawing.Point(206, 87);
            this.numXrayTubeVoltage.Margin = new System.Windows.Forms.Padding(0);
            this.numXrayTubeVoltage.MaxValue = new decimal(new int[] { 60, 0, 0, 0 });
            this.numXrayTubeVoltage.MinValue = new decimal(new int[] { 35, 0, 0, 0 });
            this.numXrayTubeVoltage.Name = "numXrayTubeVoltage";
            this.numXrayTubeVoltage.Size = new System.Drawing.Size(166, 57);
            this.numXrayTubeVoltage.TabIndex = 1;
            this.numXrayTubeVoltage.Value = new decimal(new int[] { 35, 0, 0, 0 });
            this.numXrayTubeVoltage.ValueChanged += new System.EventHandler(this.Event_numXrayTubeVoltage_ValueChanged);
            // 
            // separatorBottom
            // 
            this.separatorBottom._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.separatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separatorBottom.Location = new System.Drawing.Point(75, 927);
            this.separatorBottom.Name = "separatorBottom";
            this.separatorBottom.Size = new System.Drawing.Size(857, 2);
            this.separatorBottom.TabIndex = 8;
            this.separatorBottom.Text = "`label1";
            // 
            // lblXrayTubeVoltage
            // 
            this.lblXrayTubeVoltage._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.lblXrayTubeVoltage.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXrayTubeVoltage.Location = new System.Drawing.Point(425, 87);
            this.lblXrayTubeVoltage.Name = "lblXrayTubeVoltage";
            this.lblXrayTubeVoltage.Size = new System.Drawing.Size(427, 57);
            this.lblXrayTubeVoltage.TabIndex = 9;
            this.lblXrayTubeVoltage.Text = "`X-Ray Tube Voltage (kV)";
            this.lblXrayTubeVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // pTransTextButtonSetDefaultValues
            // 
            this.pTransTextButtonSetDefaultValues._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransTextButtonSetDefaultValues._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.pTransTextButtonSetDefaultValues._PressedText = "`Stop Calibration";
            this.pTransTextButtonSetDefaultValues._UnpressedText = "`Set Default Values";
            this.pTransTextButtonSetDefaultValues.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSetDefaultValues.DisabledImage")));
            this.pTransTextButtonSetDefaultValues.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonSetDefaultValues.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonSetDefaultValues.IsPressed = false;
            this.pTransTextButtonSetDefaultValues.Location = new System.Drawing.Point(51, 327);
            this.pTransTextButtonSetDefaultValues.Name = "pTransTextButtonSetDefaultValues";
            this.pTransTextButtonSetDefaultValues.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSetDefaultValues.PressedImage")));
            this.pTransTextButtonSetDefaultValues.Size = new System.Drawing.Size(352, 57);
            this.pTransTextButtonSetDefaultValues.TabIndex = 12;
            this.pTransTextButtonSetDefaultValues.Text = "`Set Default Values";
            this.pTransTextButtonSetDefaultValues.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonSetDefaultValues.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonSetDefaultValues.UnpressedImage")));
            this.pTransTextButtonSetDefaultValues.ButtonPressed += new System.EventHandler(this.Event__pTransTextButtonSetDefaultValues_ButtonPressed);
            // 
            // numXrayTubeCurrent
            // 
            this.numXrayTubeCurrent._AllowKeypad = true;
            this.numXrayTubeCurrent._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numXrayTubeCurrent._DesignShowValidatedNumberEntry = false;
            this.numXrayTubeCurrent._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayTubeCurrent._NumberOfDecimals = ((uint)(1u));
            this.numXrayTubeCurrent._NumberStyle = Misc.GUI.BasicNumberStyle.FixedPoint;
            this.numXrayTubeCurrent._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayTubeCurrent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numXrayTubeCurrent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numXrayTubeCurrent.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numXrayTubeCurrent.Location = new System.Drawing.Point(206, 166);
            this.numXrayTubeCurrent.Margin = new System.Windows.Forms.Padding(0);
            this.numXrayTubeCurrent.MaxValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.numXrayTubeCurrent.MinValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.numXrayTubeCurrent.Name = "numXrayTubeCurrent";
            this.numXrayTubeCurrent.Size = new System.Drawing.Size(166, 57);
            this.numXrayTubeCurrent.TabIndex = 14;
            this.numXrayTubeCurrent.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numXrayTubeCurrent.ValueChanged += new System.EventHandler(this.Event_numXrayTubeCurrent_ValueChanged);
            // 
            // lblXrayTubeCurrent
            // 
            this.lblXrayTubeCurrent._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.lblXrayTubeCurrent.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXrayTubeCurrent.Location = new System.Drawing.Point(425, 166);
            this.lblXrayTubeCurrent.Name = "lblXrayTubeCurrent";
            this.lblXrayTubeCurrent.Size = new System.Drawing.Size(427, 57);
            this.lblXrayTubeCurrent.TabIndex = 15;
            this.lblXrayTubeCurrent.Text = "`X-Ray Tube Current (uA)";
            this.lblXrayTubeCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numXrayPmtDetectorVoltage
            // 
            this.numXrayPmtDetectorVoltage._AllowKeypad = true;
            this.numXrayPmtDetectorVoltage._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numXrayPmtDetectorVoltage._DesignShowValidatedNumberEntry = false;
            this.numXrayPmtDetectorVoltage._FastStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayPmtDetectorVoltage._NumberOfDecimals = ((uint)(1u));
            this.numXrayPmtDetectorVoltage._NumberStyle = Misc.GUI.BasicNumberStyle.FixedPoint;
            this.numXrayPmtDetectorVoltage._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.numXrayPmtDetectorVoltage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numXrayPmtDetectorVoltage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numXrayPmtDetectorVoltage.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numXrayPmtDetectorVoltage.Location = new System.Drawing.Point(206, 244);
            this.numXrayPmtDetectorVoltage.Margin = new System.Windows.Forms.Padding(0);
            this.numXrayPmtDetectorVoltage.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numXrayPmtDetectorVoltage.MinValue = new decimal(new int[] { 700, 0, 0, 0 });
            this.numXrayPmtDetectorVoltage.Name = "numXrayPmtDetectorVoltage";
            this.numXrayPmtDetectorVoltage.Size = new System.Drawing.Size(166, 57);
            this.numXrayPmtDetectorVoltage.TabIndex = 16;
            this.numXrayPmtDetectorVoltage.Value = new decimal(new int[] { 700, 0, 0, 0 });
            this.numXrayPmtDetectorVoltage.ValueChanged += new System.EventHandler(this.Event_numXrayPmtDetectorVoltage_ValueChanged);
            // 
            // lblXrayPmtDetectorVoltage
            // 
            this.lblXrayPmtDetectorVoltage._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.lblXrayPmtDetectorVoltage.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblXrayPmtDetectorVoltage.Location = new System.Drawing.Point(425, 244);
            this.lblXrayPmtDetectorVoltage.Name = "lblXrayPmtDetectorVoltage";
            this.lblXrayPmtDetectorVoltage.Size = new System.Drawing.Size(427, 57);
            this.lblXrayPmtDetectorVoltage.TabIndex = 17;
            this.lblXrayPmtDetectorVoltage.Text = "`X-Ray PMT Detector Voltage (V)";
            this.lblXrayPmtDetectorVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pTransDataValue
            // 
            this.pTransDataValue.BackColor = System.Drawing.Color.White;
            this.pTransDataValue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransDataValue.Location = new System.Drawing.Point(51, 795);
            this.pTransDataValue.Name = "pTransDataValue";
            this.pTransDataValue.Size = new System.Drawing.Size(166, 49);
            this.pTransDataValue.TabIndex = 18;
            this.pTransDataValue.Text = "0";
            this.pTransDataValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDetectValue
            // 
            this.lblDetectValue._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.lblDetectValue.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetectValue.Location = new System.Drawing.Point(270, 795);
            this.lblDetectValue.Name = "lblDetectValue";
            this.lblDetectValue.Size = new System.Drawing.Size(358, 57);
            this.lblDetectValue.TabIndex = 19;
            this.lblDetectValue.Text = "`X-Ray Voltage";
            this.lblDetectValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pTransLabel1PMTrange
            // 
            this.pTransLabel1PMTrange._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransLabel1PMTrange.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel1PMTrange.Location = new System.Drawing.Point(25, 244);
            this.pTransLabel1PMTrange.Name = "pTransLabel1PMTrange";
            this.pTransLabel1PMTrange.Size = new System.Drawing.Size(178, 57);
            this.pTransLabel1PMTrange.TabIndex = 20;
            this.pTransLabel1PMTrange.Text = "(700 - 1000)";
            this.pTransLabel1PMTrange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pTransLabel1
            // 
            this.pTransLabel1._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransLabel1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel1.Location = new System.Drawing.Point(25, 166);
            this.pTransLabel1.Name = "pTransLabel1";
            this.pTransLabel1.Size = new System.Drawing.Size(178, 57);
            this.pTransLabel1.TabIndex = 21;
            this.pTransLabel1.Text = "(10 - 50)";
            this.pTransLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pTransLabel2
            // 
            this.pTransLabel2._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransLabel2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel2.Location = new System.Drawing.Point(25, 87);
            this.pTransLabel2.Name = "pTransLabel2";
            this.pTransLabel2.Size = new System.Drawing.Size(178, 57);
            this.pTransLabel2.TabIndex = 22;
            this.pTransLabel2.Text = "(35 - 60)";
            this.pTransLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pTransTextButtonAdvanced
            // 
            this.pTransTextButtonAdvanced._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransTextButtonAdvanced._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.pTransTextButtonAdvanced._PressedText = "";
            this.pTransTextButtonAdvanced._UnpressedText = "Advanced";
            this.pTransTextButtonAdvanced.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdvanced.DisabledImage")));
            this.pTransTextButtonAdvanced.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonAdvanced.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonAdvanced.IsPressed = false;
            this.pTransTextButtonAdvanced.Location = new System.Drawing.Point(51, 957);
            this.pTransTextButtonAdvanced.Name = "pTransTextButtonAdvanced";
            this.pTransTextButtonAdvanced.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdvanced.PressedImage")));
            this.pTransTextButtonAdvanced.Size = new System.Drawing.Size(352, 57);
            this.pTransTextButtonAdvanced.TabIndex = 23;
            this.pTransTextButtonAdvanced.Text = "Advanced";
            this.pTransTextButtonAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonAdvanced.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonAdvanced.UnpressedImage")));
            this.pTransTextButtonAdvanced.Visible = false;
            this.pTransTextButtonAdvanced.ButtonPressed += new System.EventHandler(this.Event_pTransTextButtonAdvanced_ButtonPressed);
            // 
            // pTransLabel_OpenChannel
            // 
            this.pTransLabel_OpenChannel._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransLabel_OpenChannel.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel_OpenChannel.Location = new System.Drawing.Point(270, 731);
            this.pTransLabel_OpenChannel.Name = "pTransLabel_OpenChannel";
            this.pTransLabel_OpenChannel.Size = new System.Drawing.Size(348, 57);
            this.pTransLabel_OpenChannel.TabIndex = 25;
            this.pTransLabel_OpenChannel.Text = "`Open Channel";
            this.pTransLabel_OpenChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pTransDataOpenChannel
            // 
            this.pTransDataOpenChannel.BackColor = System.Drawing.Color.White;
            this.pTransDataOpenChannel.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransDataOpenChannel.Location = new System.Drawing.Point(51, 731);
            this.pTransDataOpenChannel.Name = "pTransDataOpenChannel";
            this.pTransDataOpenChannel.Size = new System.Drawing.Size(166, 49);
            this.pTransDataOpenChannel.TabIndex = 24;
            this.pTransDataOpenChannel.Text = "0";
            this.pTransDataOpenChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransLabelBlockedChannel
            // 
            this.pTransLabelBlockedChannel._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransLabelBlockedChannel.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelBlockedChannel.Location = new System.Drawing.Point(270, 855);
            this.pTransLabelBlockedChannel.Name = "pTransLabelBlockedChannel";
            this.pTransLabelBlockedChannel.Size = new System.Drawing.Size(358, 57);
            this.pTransLabelBlockedChannel.TabIndex = 29;
            this.pTransLabelBlockedChannel.Text = "`Blocked Channel";
            this.pTransLabelBlockedChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pTransDataBlockedChannel
            // 
            this.pTransDataBlockedChannel.BackColor = System.Drawing.Color.White;
            this.pTransDataBlockedChannel.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransDataBlockedChannel.Location = new System.Drawing.Point(51, 855);
            this.pTransDataBlockedChannel.Name = "pTransDataBlockedChannel";
            this.pTransDataBlockedChannel.Size = new System.Drawing.Size(166, 49);
            this.pTransDataBlockedChannel.TabIndex = 28;
            this.pTransDataBlockedChannel.Text = "0";
            this.pTransDataBlockedChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransTextButtonForceOpenChannel
            // 
            this.pTransTextButtonForceOpenChannel._BackgroundMode = PopupDialogLib.BackgroundMode.White;
            this.pTransTextButtonForceOpenChannel._Behavior = PopupDialogLib.ButtonBehavior.Momentary;
            this.pTransTextButtonForceOpenChannel._PressedText = "";
            this.pTransTextButtonForceOpenChannel._UnpressedText = "`Force Open Channel";
            this.pTransTextButtonForceOpenChannel.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonForceOpenChannel.DisabledImage")));
            this.pTransTextButtonForceOpenChannel.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonForceOpenChannel.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonForceOpenChannel.IsPressed = false;
            this.pTransTextButtonForceOpenChannel.Location = new System.Drawing.Point(624, 727);
            this.pTransTextButtonForceOpenChannel.Name = "pTransTextButtonForceOpenChannel";
            this.pTransTextButtonForceOpenChannel.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonForceOpenChannel.PressedImage")));
            this.pTransTextButtonForceOpenChannel.Size = new System.Drawing.Size(352, 57);
            this.pTransTextButtonForceOpenChannel.TabIndex = 30;
            this.pTransTextButtonForceOpenChannel.Text = "`Force Open Channel";
            this.pTransTextButtonForceOpenChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonForceOpenChannel.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonForceOpenChannel.UnpressedImage")));
            this.pTransTextButtonForceOpenChannel.ButtonPressed += new System.EventHandler(this.Event_pTransTextButtonForceOpenChannel_ButtonPressed);
            // 
            // lblDemoMode
            // 
            this.lblDemoMode.BackColor = System.Drawing.Color.White;
            this.lblDemoMode.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDemoMode.ForeColor = System.Drawing.Color.Red;
            this.lblDemoMode.Location = new System.Drawing.Point(439, 977);
            this.lblDemoMode.Name = "lblDemoMode";
            this.lblDemoMode.Size = new System.Drawing.Size(216, 23);
            this.lblDemoMode.TabIndex = 46;
            this.lblDemoMode.Text = "DEMO MODE";
            this.lblDemoMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDemoMode.Visible = false;
            // 
            // pTransHelpBoxOnTime
            // 
            this.pTransHelpBoxOnTime.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxOnTime.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxOnTime.Location = new System.Drawing.Point(623, 812);
            this.pTransHelpBoxOnTime.Name = "pTransHelpBoxOnTime";
            this.pTransHelpBoxOnTime.Size = new System.Drawing.Size(348, 92);
            this.pTransHelpBoxOnTime.TabIndex = 47;
            this.pTransHelpBoxOnTime.Text = "`Power has been on for 123 minutes.";
            this.pTransHelpBoxOnTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrPowerOnTime
            // 
            this.tmrPowerOnTime.Tick += new System.EventHandler(this.Event_tmrPowerOnTime_Tick);
            // 
            // lblEncoderProblem
            // 
            this.lblEncoderProblem.BackColor = System.Drawing.Color.White;
            this.lblEncoderProblem.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEncoderProblem.ForeColor = System.Drawing.Color.Red;
            this.lblEncoderProblem.Location = new System.Drawing.Point(402, 384);
            this.lblEncoderProblem.Name = "lblEncoderProblem";
            this.lblEncoderProblem.Size = new System.Drawing.Size(216, 23);
            this.lblEncoderProblem.TabIndex = 48;
            this.lblEncoderProblem.Text = "Encoder Stopped";
            this.lblEncoderProblem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEncoderProblem.Visible = false;
            // 
            // frmXRayCalibration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(995, 1042);
            this.Controls.Add(this.lblEncoderProblem);
            this.Controls.Add(this.pTransHelpBoxOnTime);
            this.Controls.Add(this.lblDemoMode);
            this.Controls.Add(this.pTransTextButtonForceOpenChannel);
            this.Controls.Add(this.pTransLabelBlockedChannel);
            this.Controls.Add(this.pTransDataBlockedChannel);
            this.Controls.Add(this.pTransLabel_OpenChannel);
            this.Controls.Add(this.pTransDataOpenChannel);
            this.Controls.Add(this.pTransTextButtonAdvanced);
            this.Controls.Add(this.pTransLabel2);
            this.Controls.Add(this.pTransLabel1);
            this.Controls.Add(this.pTransLabel1PMTrange);
            this.Controls.Add(this.lblDetectValue);
            this.Controls.Add(this.pTransDataValue);
            this.Controls.Add(this.numXrayPmtDetectorVoltage);
            this.Controls.Add(this.lblXrayPmtDetectorVoltage);
            this.Controls.Add(this.numXrayTubeCurrent);
            this.Controls.Add(this.lblXrayTubeCurrent);
            this.Controls.Add(this.pTransTextButtonSetDefaultValues);
            this.Controls.Add(this.numXrayTubeVoltage);
            this.Controls.Add(this.lblXrayTubeVoltage);
            this.Controls.Add(this.separatorBottom);
            this.Controls.Add(this.btnCalibration);
            this.Controls.Add(this.pTransLabelInfo);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmXRayCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`frmXRayCalibration";
            this.Title = " X-Ray Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmXRayCalibration_FormClosing);
            this.Controls.SetChildIndex(this.pTransLabelInfo, 0);
            this.Controls.SetChildIndex(this.btnCalibration, 0);
            this.Controls.SetChildIndex(this.separatorBottom, 0);
            this.Controls.SetChildIndex(this.lblXrayTubeVoltage, 0);
            this.Controls.SetChildIndex(this.numXrayTubeVoltage, 0);
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonSetDefaultValues, 0);
            this.Controls.SetChildIndex(this.lblXrayTubeCurrent, 0);
            this.Controls.SetChildIndex(this.numXrayTubeCurrent, 0);
            this.Controls.SetChildIndex(this.lblXrayPmtDetectorVoltage, 0);
            this.Controls.SetChildIndex(this.numXrayPmtDetectorVoltage, 0);
            this.Controls.SetChildIndex(this.pTransDataValue, 0);
            this.Controls.SetChildIndex(this.lblDetectValue, 0);
            this.Controls.SetChildIndex(this.pTransLabel1PMTrange, 0);
            this.Controls.SetChildIndex(this.pTransLabel1, 0);
            this.Controls.SetChildIndex(this.pTransLabel2, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonAdvanced, 0);
            this.Controls.SetChildIndex(this.pTransDataOpenChannel, 0);
            this.Controls.SetChildIndex(this.pTransLabel_OpenChannel, 0);
            this.Controls.SetChildIndex(this.pTransDataBlockedChannel, 0);
            this.Controls.SetChildIndex(this.pTransLabelBlockedChannel, 0);
            this.Controls.SetChildIndex(this.pTransTextButtonForceOpenChannel, 0);
            this.Controls.SetChildIndex(this.lblDemoMode, 0);
            this.Controls.SetChildIndex(this.pTransHelpBoxOnTime, 0);
            this.Controls.SetChildIndex(this.lblEncoderProblem, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayTubeVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayTubeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXrayPmtDetectorVoltage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
