/*
 * Shows a modeless dialog that polls one sensor twice a second and displays the reading in a large
 * number box. The constructor puts the sensor into simulation and takes a T4000 connection and
 * lock object from the caller; if the sensor has an IP address, it makes sure a connection exists
 * and switches it to diagnostic mode with no trigger. Showing the dialog starts a background
 * thread that reads either an X-ray average voltage or a DC channel value, formats it and posts it
 * to the UI thread, optionally appending it to a log file. OK or Cancel stops the thread, restores
 * the T4I trigger and clears the generic sensor data, and each T4KComm command is sent under the
 * shared lock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Diagnostics;
using System.IO;

using InspectionManagerLib;

using LaneConfigurationLib;
using RemoteClassLib;

using Selmerix.Localization;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using T4K;
using Misc.File;
using Misc.Intellispec;
using Logging;

namespace Lane_GUI
{
    public class frmGenericOfflineDataDisplay : PopupDialogLib.PopupDialogBase
    {
        /// <summary>
        /// Localized text table filled by SetText and read through GetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        private InspectionID _InspectionID = InspectionID.NoInspection;

        private System.ComponentModel.IContainer components = null;
        private PopupDialogLib.PTransGroupBox pTransGroupBox1;
        private PopupDialogLib.PTransGroupBox pTransGroupBox2;
        private PopupDialogLib.PTransTextButton pTransTextButtonRun;
        private PopupDialogLib.PTransLabel pTransLabel1;
        private PopupDialogLib.PTransDataBox pTransLabelValue;
        private PopupDialogLib.PTransLabel pTransLabelValueLabel;
        private PopupDialogLib.PTransLabel pTransLabel4;
        private PopupDialogLib.PTransLabel lblSensorName;
        private System.Windows.Forms.Label lblWhichSample;
        
        private const int SnapInterval = 1000;

        /// <summary>
        /// Zero-based index into LaneConfiguration's sensor list; _SensorId is the same sensor
        /// counted from one.
        /// </summary>
        private int _SensorIndex;
        /// <summary>
        /// Written by the UI thread in SetupSampling and polled by the sampling thread to end its
        /// loop.
        /// </summary>
        private bool terminateThread;
        /// <summary>
        /// The sampling thread started on Shown; SetupSampling aborts it on close if it has not yet
        /// exited.
        /// </summary>
        private Thread threadHandle;
        /// <summary>
        /// Sentinel for dcChannelSelection meaning the channel has not yet been read from the
        /// sensor configuration.
        /// </summary>
        private const int initialChannelValue = -2;
        /// <summary>
        /// Last timestamp written to the data log; SetInfo writes at most one line per distinct
        /// timestamp string.
        /// </summary>
        private string lastLogStamp = "";
        private SensorID _SensorId;
        /// <summary>
        /// Connection to the T4000 interface, shared with the caller and guarded by lockT4K.
        /// </summary>
        private T4K.TalleLixT4Kcomm T4KComm;


        /// <summary>
        /// Takes the caller's connection and lock object. If a new connection is created below,
        /// only this field holds it, because assigning to a field does not write back through the
        /// ref parameter.
        /// </summary>
        public frmGenericOfflineDataDisplay(Int32 SensorIndex, ref T4K.TalleLixT4Kcomm T4KComm_, ref object lockT4K_)
        {
            this.T4KComm = T4KComm_;
            this.lockT4K = lockT4K_;    // this is used as an object on which to apply lock() to

            InitializeComponent();
            
            lblWhichSample.Visible = false;     // since the bug where stale data persists in the jbox, which shows up as weird/extra samples, has been addressed previously

            _SensorIndex = SensorIndex;
            // Sensor IDs count from one, so index 0 maps to SensorID 1.
            this._SensorId = (SensorID)SensorIndex + 1;

            SetText();

            //remove unused buttons from form
            this.buttonUndo.Visible = false;
            this.pTransLabel1.Visible = false;
            this.buttonOK.Visible = false;

            // Base for the readings shown when no connection is available; index 2 gives 250.
            this.simulatedValue = 200 + SensorIndex * 25;

            // put sensor in simulation mode since we don't have a real sensor
            RemoteCommands.Instance().SetSimulatedDataValue(true, SensorIndex, DefectDBViewerControlV2.InspectionMode.Run_Taktile, false);

            // This will cause the remote app to dump all the GenericSensorSetupData because we currently
            //  have this one open.  (This is so QC has a built-in way to get the information.  This feature
            //  will perhaps eventually be part of a special Sensor Setup Dialog...
            InspectionEditCommands.Instance().ClearGenericSensorData();

            if (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorIPAddress != 0) // don't proceed unless sensor is contactable
            {
                lock (lockT4K_)
                {

                    // Opens a new connection when none was passed in or the passed one has no
                    // connected setup channel.
                    if (this.T4KComm == null || !this.T4KComm._IsSetupChannelConnected)
                        this.T4KComm = new T4K.TalleLixT4Kcomm(LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorIPAddress);

                    // Creating the connection can still leave it unconnected, so the state is
                    // checked again before sending commands; on success the interface goes into
                    // diagnostic mode and triggering is set to none until SetupSampling restores
                    // it.
                    if (this.T4KComm != null && this.T4KComm._IsSetupChannelConnected)
                    {
                        T4.SetT4kDiagnosticMode(ref this.T4KComm);
                        this.T4KComm.SetTriggerCommand(TalleLixT4Kcomm.TriggerType.none);
                    }
                    else
                    {
                        // The endpoint is built only to format the stored numeric address for the
                        // error message; nothing connects to port 4000 here.
                        var endpoint = new IPEndPoint((long)LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorIPAddress, 4000);
                        Logging.Log.writeError(Msg.S("`Offline Data Display couldn't connect to the T4000 interface at IP address {0}.", (Selmerix.Localization.Name)endpoint.ToString()));
                    }
                }
            }

            // The data-log switch comes from the lane's mass INI file, key tallelixLogOfflineData
            // in section DIAG, defaulting to false without creating the entry.
            var massIniFile = new iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0));
            logData = massIniFile.readBool("DIAG", "tallelixLogOfflineData", false, iniFileIO.createEntry.noEntry);
        }

        /// <summary>
        /// Disposes designer components before the base dialog runs its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region --------------------------------  Designer

        /// <summary>
        /// Designer-generated layout; the Shown handler wired here is what starts sampling.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenericOfflineDataDisplay));
            this.pTransGroupBox1 = new PopupDialogLib.PTransGroupBox();
            this.pTransLabel4 = new PopupDialogLib.PTransLabel();
            this.pTransLabelValueLabel = new PopupDialogLib.PTransLabel();
            this.pTransLabelValue = new PopupDialogLib.PTransDataBox();
            this.pTransGroupBox2 = new PopupDialogLib.PTransGroupBox();
            this.pTransLabel1 = new PopupDialogLib.PTransLabel();
            this.pTransTextButtonRun = new PopupDialogLib.PTransTextButton();
            this.lblSensorName = new PopupDialogLib.PTransLabel();
            this.lblWhichSample = new System.Windows.Forms.Label();
            this.pTransGroupBox1.SuspendLayout();
            this.pTransGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Location = new System.Drawing.Point(535, 542);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Location = new System.Drawing.Point(635, 542);
            // 
            // buttonUndo
            // 
            this.buttonUndo.BackgroundImage = null;
            this.buttonUndo.Location = new System.Drawing.Point(435, 542);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(735, 40);
            // 
            // pTransGroupBox1
            // 
            this.pTransGroupBox1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.pTransGroupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransGroupBox1.BackgroundImage")));
            this.pTransGroupBox1.Controls.Add(this.pTransLabel4);
            this.pTransGroupBox1.Controls.Add(this.pTransLabelValueLabel);
            this.pTransGroupBox1.Controls.Add(this.pTransLabelValue);
            this.pTransGroupBox1.Location = new System.Drawing.Point(28, 121);
            this.pTransGroupBox1.Name = "pTransGroupBox1";
            this.pTransGroupBox1.Size = new System.Drawing.Size(679, 284);
            this.pTransGroupBox1.TabIndex = 4;
            // 
            // pTransLabel4
            // 
            this.pTransLabel4._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabel4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pTransLabel4.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel4.Location = new System.Drawing.Point(71, 332);
            this.pTransLabel4.Name = "pTransLabel4";
            this.pTransLabel4.Size = new System.Drawing.Size(222, 25);
            this.pTransLabel4.TabIndex = 56;
            this.pTransLabel4.Text = "`Backlight gain";
            this.pTransLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pTransLabel4.Visible = false;
            // 
            // pTransLabelValueLabel
            // 
            this.pTransLabelValueLabel._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabelValueLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pTransLabelValueLabel.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelValueLabel.Location = new System.Drawing.Point(70, 122);
            this.pTransLabelValueLabel.Name = "pTransLabelValueLabel";
            this.pTransLabelValueLabel.Size = new System.Drawing.Size(192, 44);
            this.pTransLabelValueLabel.TabIndex = 5;
            this.pTransLabelValueLabel.Text = "`Value";
            this.pTransLabelValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pTransLabelValue
            // 
            this.pTransLabelValue.BackColor = System.Drawing.Color.White;
            this.pTransLabelValue.Font = new System.Drawing.Font("Arial Unicode MS", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelValue.Location = new System.Drawing.Point(307, 85);
            this.pTransLabelValue.Name = "pTransLabelValue";
            this.pTransLabelValue.Size = new System.Drawing.Size(289, 116);
            this.pTransLabelValue.TabIndex = 0;
            this.pTransLabelValue.Text = "0";
            this.pTransLabelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransGroupBox2
            // 
            this.pTransGroupBox2.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Default;
            this.pTransGroupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransGroupBox2.BackgroundImage")));
            this.pTransGroupBox2.Controls.Add(this.pTransLabel1);
            this.pTransGroupBox2.Controls.Add(this.pTransTextButtonRun);
            this.pTransGroupBox2.Location = new System.Drawing.Point(782, 75);
            this.pTransGroupBox2.Name = "pTransGroupBox2";
            this.pTransGroupBox2.Size = new System.Drawing.Size(299, 260);
            this.pTransGroupBox2.TabIndex = 5;
            // 
            // pTransLabel1
            // 
            this.pTransLabel1._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pTransLabel1.AutoSize = true;
            this.pTransLabel1.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabel1.Location = new System.Drawing.Point(90, 180);
            this.pTransLabel1.Name = "pTransLabel1";
            this.pTransLabel1.Size = new System.Drawing.Size(170, 25);
            this.pTransLabel1.TabIndex = 4;
            this.pTransLabel1.Text = "`Update Interval ";
            this.pTransLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransTextButtonRun
            // 
            this.pTransTextButtonRun._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.pTransTextButtonRun._Behavior = PopupDialogLib.ButtonBehavior.Toggle;
            this.pTransTextButtonRun._PressedText = null;
            this.pTransTextButtonRun._UnpressedText = "`Continuous";
            this.pTransTextButtonRun.DisabledImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRun.DisabledImage")));
            this.pTransTextButtonRun.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransTextButtonRun.ForeColor = System.Drawing.Color.White;
            this.pTransTextButtonRun.IsPressed = false;
            this.pTransTextButtonRun.Location = new System.Drawing.Point(67, 30);
            this.pTransTextButtonRun.Name = "pTransTextButtonRun";
            this.pTransTextButtonRun.PressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRun.PressedImage")));
            this.pTransTextButtonRun.Size = new System.Drawing.Size(186, 47);
            this.pTransTextButtonRun.TabIndex = 0;
            this.pTransTextButtonRun.Text = "`Continuous";
            this.pTransTextButtonRun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransTextButtonRun.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("pTransTextButtonRun.UnpressedImage")));
            // 
            // lblSensorName
            // 
            this.lblSensorName._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblSensorName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorName.Location = new System.Drawing.Point(134, 65);
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.Size = new System.Drawing.Size(467, 25);
            this.lblSensorName.TabIndex = 56;
            this.lblSensorName.Text = "`lblSensorName";
            this.lblSensorName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWhichSample
            // 
            this.lblWhichSample.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWhichSample.Location = new System.Drawing.Point(328, 434);
            this.lblWhichSample.Name = "lblWhichSample";
            this.lblWhichSample.Size = new System.Drawing.Size(196, 55);
            this.lblWhichSample.TabIndex = 57;
            this.lblWhichSample.Text = "--";
            this.lblWhichSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmGenericOfflineDataDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(735, 642);
            this.Controls.Add(this.lblWhichSample);
            this.Controls.Add(this.lblSensorName);
            this.Controls.Add(this.pTransGroupBox1);
            this.Controls.Add(this.pTransGroupBox2);
            this.EnableUndo = true;
            this.Name = "frmTTOfflineDataDisplay";
            this.Text = "`frmTTOfflineDataDisplay";
            this.Shown += new System.EventHandler(this.Event_frmTTOfflineDataDisplay_Shown);
            this.Controls.SetChildIndex(this.pTransGroupBox2, 0);
            this.Controls.SetChildIndex(this.pTransGroupBox1, 0);
            this.Controls.SetChildIndex(this.lblSensorName, 0);
            this.Controls.SetChildIndex(this.lblWhichSample, 0);
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.pTransGroupBox1.ResumeLayout(false);
            this.pTransGroupBox2.ResumeLayout(false);
            this.pTransGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Positions the dialog after the base load has run, using the size set by
            // InitializeComponent.
            DoLayout();
        }

        private void DoLayout()
        {
            LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        #region --------------------------------  Text

        // N.B. Please update the english dictionary as
        // appropriate whenever text messages are added, removed, or changed.
        private void SetText()
        {
            // Clearing first makes a repeated call rebuild the table from scratch.
            m_text.Clear();
            m_text.Add("@No Data", Str.No_Data.Dflt);
            m_text.Add("@Offline Data Display", Str.Offline_Data_Display.Dflt);
            m_text.Add("@Sensor", Term.Sensor.Dflt);
            m_text.Add("@Update Interval", Str.Update_Interval.Dflt);
            m_text.Add("@Value", Str.Value.Dflt);
            this.ReSetText();
        }

        private void ReSetText()
        {
            this.Title = this.Text = GetText("@Offline Data Display");
            pTransLabel1.Text = GetText("@Update Interval");
            pTransLabelValueLabel.Text = GetText("@Value");

            lblSensorName.Text = TextHelper.AppendColon(GetText("@Sensor")) + " " + LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].Name; // lane 1, PPC 1, Corona Tool, etc
            // The value box shows zero until the first sample arrives, about half a second after
            // Shown.
            pTransLabelValue.Text = Misc.Text.Number.Format(0);
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        // N.B. This panel is intended to be modeless
        private void Event_frmTTOfflineDataDisplay_Shown(object sender, EventArgs e)
        {
            // Sampling starts once the dialog is on screen, so the window handle that SetInfo's
            // BeginInvoke needs already exists.
            SetupSampling(SamplingMode.sample);
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            // Both buttons are disabled so a second click cannot run the shutdown twice; unlike
            // Cancel, OK also turns off PP calibration and resets the mass simulation values
            // before the base closes the dialog.
            buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;

            SetupSampling(SamplingMode.noSample);

            RemoteCommands.Instance().SetPPCalibrationEnabled(false);

            // This will cause the remote app to stop dumping all the GenericSensorSetupData because we closed
            //  this one.  (This is so QC has a built-in way to get the information.  This feature
            //  will perhaps eventually be part of a special Sensor Setup Dialog...
            InspectionEditCommands.Instance().ClearGenericSensorData();

            MassSimulation sim = new MassSimulation();
            sim.sendDefaultMassValues();

            base.OnOK(sender, e);
        }

        protected override void OnCancel(object sender, EventArgs e)
        {
            buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;

            SetupSampling(SamplingMode.noSample);

            // This will cause the remote app to stop dumping all the GenericSensorSetupData because we closed
            //  this one.  (This is so QC has a built-in way to get the information.  This feature
            //  will perhaps eventually be part of a special Sensor Setup Dialog...
            InspectionEditCommands.Instance().ClearGenericSensorData();

            base.OnCancel(sender, e);
        }

        #region --------------------------------  Sampling

        private enum SamplingMode
        {
            sample,
            noSample
        }

        /// <summary>
        /// For sample, clears the stop flag and starts a fresh thread. For noSample, sets the flag
        /// and waits 2000 ms, four times the thread's 500 ms poll, so the loop normally ends by
        /// itself; it then aborts whatever is left and restores the T4I trigger. Exceptions go to
        /// the default handler and are rethrown only if fatal.
        /// </summary>
        private void SetupSampling(SamplingMode mode)
        {
            try
            {
                if (mode == SamplingMode.sample)
                {
                    terminateThread = false;
                    threadHandle = new System.Threading.Thread(ThreadProc);
                    threadHandle.Start();
                }
                else
                {
                    terminateThread = true;
                    System.Threading.Thread.Sleep(2000);
                    if (threadHandle != null)
                        threadHandle.Abort();

                    // Restores the triggering that the constructor set to none.
                    if (this.T4KComm != null && this.T4KComm._IsSetupChannelConnected)
                        lock(this.lockT4K) 
                            this.T4KComm.SetTriggerCommand(TalleLixT4Kcomm.TriggerType.T4I);
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
                if (DefaultExceptionHandler.IsFatalException(ex))
                    throw;
            }
        }

        /// <summary>
        /// Called from the sampling thread; it reposts itself to the UI thread with BeginInvoke, so
        /// the label update and any file logging run there without blocking the caller.
        /// </summary>
        private void SetInfo(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetInfo), text);
                return;
            }
            pTransLabelValue.Text = text;

            // log a single line purely since we don't have plotting software available and want an upper-level technician to be able to get the numbers for offline analysis
            //  writing a timestamp in case he wants to correlate it with the log file
            try
            {
                var timeStamp = DateTime.Now.ToString();
                // The default DateTime string resolves to whole seconds, so samples taken within
                // the same second produce one log line; with 500 ms polling that is roughly every
                // second sample.
                if (timeStamp != lastLogStamp)
                {
                    lastLogStamp = timeStamp;
                    if (logData) // normally should not open and block the file I/O until we need to debug, but can leave the code in for future use, if we move the file I/O to a background thread, etc.
                    {
                        var path = @"C:\Selmerix\Logs\" + "ttdatalog.log";
                        using (var sw = new StreamWriter(path, true))
                        {
                            sw.NewLine = "\r\n";
                            // Each appended line reads as the timestamp, a semicolon, then the
                            // displayed value.
                            sw.WriteLine("{0}; {1}", lastLogStamp, text);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                if(!loggedError)    // just in case there's an error writing to the file system
                {
                    loggedError = true;
                    Trace.WriteLine(string.Format("frmTTOfflineDataDisplay SetInfo error - {0}", x.Message));
                }
            }
        }

        /// <summary>
        /// Sampling loop: sleep 500 ms, then recheck the stop flag so no sample is taken after a
        /// stop request made during the sleep, then read and post one value.
        /// </summary>
        private void ThreadProc()
        {
            try
            {
                Thread.CurrentThread.Name = "GenericOfflineDataDisplayThread";
                while (!terminateThread)
                {
                    Thread.Sleep(500);
                    if (!terminateThread)
                    {
                        string txt = GetDisplayText();
                        SetInfo(txt);
                    }
                }

                TraceLine("GenericOfflineDataDisplayThread returns.");
            }
            catch (ThreadAbortException)
            {
                // Reached when SetupSampling aborts the thread after its 2000 ms wait; traced
                // regardless of the trace flags.
                TraceLine_Forced("GenericOfflineDataDisplayThread ABORTED!");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("GenericOfflineDataDisplayThread ERROR: " + ex.Message);
                // Other errors are traced, then rethrown only if the default handler returns true.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Reads the averaged X-ray voltage under the shared lock. Returns -1.0 when there is no
        /// connected setup channel or when the handler swallows an exception, and that shows on
        /// screen as -1.
        /// </summary>
        private double GetRawVoltageOnXRay()
        {
            try
            {
                if ((this.T4KComm != null) && this.T4KComm._IsSetupChannelConnected)
                {

                    lock (lockT4K)
                    {
                        TalleLixT4Kcomm.XRayVariables vars = new TalleLixT4Kcomm.XRayVariables();
                        this.T4KComm.GetXRayVariables(ref vars);
                        return vars.AveVolts;
                    }
                }
                else
                {
                    TraceLine("Skipping GetXRayVariables; T4KComm = null or not T4KComm._IsSetupChannelConnected");
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
            return -1.0;
        }

        private string GetDisplayText()
        {
            string formatString = "{0:0}";
            // Sensors configured with inspection module number 53 show the X-ray voltage, all
            // others a DC channel value; the {0:0} format rounds to a whole number, so 12.6 shows
            // as 13.
            if (LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].InspectionModuleConfigurationNumber == 53)
            {
                return string.Format(formatString, GetRawVoltageOnXRay());
            }
            else
            {
                return string.Format(formatString, CommonGetDcData());
            }
        }

        /// <summary>
        /// Reads the configured analog input's 32-bit value from the DC variables payload, or
        /// produces a simulated one when disconnected.
        /// </summary>
        private unsafe int CommonGetDcData()
        {
            Int32 value = 0;

            // The configured channel is looked up once, on the first call, replacing the -2
            // sentinel.
            if(dcChannelSelection == initialChannelValue)
                dcChannelSelection = LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].T4KAnalogInputNumber;

            if ((this.T4KComm != null) && this.T4KComm._IsSetupChannelConnected)
            {
                lock (this.lockT4K)
                {
                    T4K.TalleLixT4Kcomm.DCChannelData  rsp;
                    // The buffer is sized from DCChannelData, which needs the unsafe context;
                    // since payload is an out argument, GetDCVarsCommand assigns the array that is
                    // actually read.
                    byte[] payload = new byte[sizeof(T4K.TalleLixT4Kcomm.DCChannelData)];

                    // The channel argument sent is the selection plus 3, so channel 2 sends 5.
                    this.T4KComm.GetDCVarsCommand(out rsp, out payload, dcChannelSelection + 3);

                    // Process the specific channel payload
                    uint StartIdx = (uint)(dcChannelSelection * sizeof(UInt32));
                    // Each channel takes four bytes of the payload, so channel 2 is read from
                    // bytes 8 through 11 as an unsigned value and cast to int.
                    value = (int)BitConverter.ToUInt32(payload, (int)StartIdx);
                }
            }
            else
            {
                // The value shown when disconnected is simulatedValue plus a random number from
                // the truncated 95% bound up to, but not including, the truncated 105% bound; for
                // 250 that adds 237..261, giving 487..511.
                System.Random rand = new System.Random();
                value = simulatedValue + rand.Next((int)(simulatedValue * 0.95), (int)(simulatedValue * 1.05));
            }
            return value;
        }

        private void TraceLine(string fmt, params object[] args)
        {
            // Traces only when the TT_Diag flag is set.
            TraceLine(TracingFlags.TT_Diag, fmt, args);
        }

        private void TraceLine_Forced(string fmt, params object[] args)
        {
            // Passing All satisfies the check in the overload below whatever flags are set, so
            // these lines are always traced.
            TraceLine(TracingFlags.All, fmt, args);
        }

        private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || (flags == TracingFlags.All))
            {
                DebugOut.TraceLine("Gen.Offline Display", fmt, args);
            }
        }

        #endregion

        #region --------------------------------  Variables
        /// <summary>
        /// Set once in the constructor from the INI file; enables appending samples to
        /// ttdatalog.log.
        /// </summary>
        private bool logData = false;

        /// <summary>
        /// Starts at the sentinel so CommonGetDcData fills it in on first use.
        /// </summary>
        private int dcChannelSelection = initialChannelValue;

        /// <summary>
        /// Lock object shared with the caller and held around each T4KComm command.
        /// </summary>
        private object lockT4K;
        /// <summary>
        /// Base for simulated readings, set in the constructor from the sensor index.
        /// </summary>
        private int simulatedValue;
        /// <summary>
        /// Makes SetInfo trace only its first file-writing error.
        /// </summary>
        private bool loggedError = false;

        #endregion
    }
}
