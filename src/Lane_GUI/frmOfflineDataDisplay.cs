using System;
using System.Drawing;
using System.Windows.Forms;

using Selmerix;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmOfflineDataDisplay : PopupDialogLib.PShadowForm
    {
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        # region private fields
        /// <summary>
        /// Tells the thread to abort when it wakes up.
        /// </summary>
        private bool terminateThread;

        /// <summary>
        /// The sensor index for the sensor to be sampled.
        /// Set in the constructor.
        /// </summary>
        private int _SensorIndex;

        /// <summary>
        /// The inspection ID.
        /// </summary>
        private InspectionManagerLib.InspectionID _InspectionID = (InspectionManagerLib.InspectionID)0;

        /// <summary>
        /// The thread that the data collection runs on.
        /// </summary>
        System.Threading.Thread threadHandle;
        #endregion

        /// <summary>
        /// The inspection that we ARE sampling when in Offline mode.
        /// Also, the inspection "containing" the limits we are updating 
        /// when not in offline--e.g., online--mode.
        /// </summary>
        private InspectionManagerLib.InspectionBase m_currentInspection;
        /// <summary>
        /// Current inspection being edited
        /// </summary>
        public InspectionManagerLib.InspectionBase _CurrentInspection
        {
            set { m_currentInspection = value; }
            get { return m_currentInspection; }
        }

        private InspectionManagerLib.SensorID _SensorId;
        private bool usePPmode;

        public frmOfflineDataDisplay(int SensorIndex)
        {
            InitializeComponent();

            _SensorIndex = SensorIndex;
            // Sensor IDs are one-based while the sensor index is zero-based, so index 0 maps to ID
            // 1.
            _SensorId = (InspectionManagerLib.SensorID)(SensorIndex + 1);

            SetText();

            usePPmode = false;
            if (usePPmode)
            {
                MessageBox.Show("usePPmode selected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Tell DSP-PC to turn to auto mode so that we get results when we update the inspection
            RemoteClassLib.RemoteCommands.Instance().SetPPCalibrationEnabled(true);

            Misc.File.iniFileIO pIniFile = new Misc.File.iniFileIO(Lane_GUI.massCommon.massIniFilespec(LaneConfigurationLib.LaneConfiguration.Instance().LaneNumber_0));
            bool b = pIniFile.readBool("DIAG", "massUseOfflineDisplayDtaLogging", false);
            string s;
            if (b)
            {
                s = string.Format(" ======>>>  Start: {0};  Sensor = {1}", System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"),
                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name);
                logProgress(s);
                // The min and max must be seeded before the first reading arrives. Otherwise m_min
                // starts at 0 and no reading at or above 5 could ever lower it.
                btnReset_Click(new Object(), new EventArgs());
                m_LoggingEnabled = true;
                SetLogging(true);

            }
            else
            {
                lblDiagnosticData.Visible = false;
                btnPause.Visible = false;
                btnReset.Visible = false;
                textBox1.Visible = false;
            }

            // Set up the timer
            tmrSnap.Enabled = false;
            tmrSnap.Interval = 600;

            // turn off simulation
            for (int i = 0; i < 8; ++i)
                if (i == SensorIndex)
                {
                    RemoteClassLib.RemoteCommands.Instance().SetSimulatedDataValue(false, i, (int)RemoteClassLib.RemoteCommands.SimulatedDataValue.MASS_SENSOR_DATA, false);
                    TraceLine("frmOfflineDataDisplay-SetSimulatedDataValue {0}", i);
                }

            RemoteClassLib.RemoteCommands.Instance().SetSimulatedDataValue(true, SensorIndex, (int)RemoteClassLib.RemoteCommands.SimulatedDataValue.MASS_SENSOR_DATA, false);

            //clear out any bad mass data that may be present
            RemoteClassLib.InspectionEditCommands.Instance().ClearMassData();

            // The gain combos are filled and selected with lockUpdates set, so their change
            // handlers don't send anything. The explicit updateSensorGains call that follows then
            // sends the loaded gains to the controller once.
            initializeGainCombos();
            updateSensorGains();

            // fill samprate combo from 50 to 125 by 1
            for (int i = 0; i < 76; ++i)
            {
                // Entry i maps to clock constant i+50, the same 50..125 range the selection
                // handler sends. Each constant is turned into a rate in Hz as 1 / (n / 50,000,000
                // * 200). For n = 50 that is 1 / 0.0002 = 5000.0 Hz, and for n = 125 it is 2000.0
                // Hz, so the list runs from fast to slow.
                double sampleRateHz = 1 / (((double)(i + 50))/50000000 * 200);
                string text = " " +Misc.Text.Number.Format(sampleRateHz, "{0:#0.0}");
                cmbSampleRate.Items.Add(text);
                // Setting the index inside the loop raises SelectedIndexChanged on the first Add
                // only. Later adds leave the index at 0, so entry 0 stays selected.
                cmbSampleRate.SelectedIndex = 0;
            }
            cmbSampleRate.Visible = false;
            lblSampleRate.Visible = false;

            // Create movehandle on title
            new Misc.GUI.MoveHandle(lblTitle, Color.Red);
        }

        // DoLayout() executes OMLY when control is loaded.
        // Calling DoLayout() for ALL form loads is unnecessary
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();
        }

        private void DoLayout()
        {
            ////'******************************************************************************
            ////'Overview: When we layout the form, the width value will rarely change.
            ////'          The height almost never changes.
            ////' 
            ////' Width layout logic flow:
            ////'   1> Place title (which is at a fixed loc and top aligned in parent form), check if it's wider than parent form.
            ////'      If title is wider and , set parent form width to title width
            ////'   2> Determine width for each control
            ////'      Typically, the widest control forces the width.
            ////' 
            ////' Height layout logic flow:
            ////'   1> Calc for each control
            ////'      .the minimum Top AND the minimum Height for the controls
            ////'      . Because almost all of the controls are set to double alignment, and  many to fill width alignment 
            ////'   2> Use highest height as required height 
            ////' 
            ////'******************************************************************************
            int pariahClientWidth = Width;


            // 1> Place title (it's near fixed location---and always top aligned in parent), check if it's wider than parent form.
            //    If title is wider and , set height parent form width to title width
            int minTitleWidth;
            lblTitle.PerformLayout(); //necessary to get it to calculate it's width 

            // The title width is taken after PerformLayout, so it reflects the localized text set
            // in SetText.
            minTitleWidth = Padding.Left + lblTitle.Margin.Left + lblTitle.Width + lblTitle.Margin.Right + Padding.Right;
            if (minTitleWidth > pariahClientWidth)
                pariahClientWidth = minTitleWidth;


            // 2> Determine width for each control
            //    Typically, the widest control forces the width.

            //layout sensor name control subcontrol-----------------------------/
            lblSensorName.PerformLayout(); //necessary to get it to calculate it's width 
            lblSensorName.Top = lblTitle.Bottom + lblTitle.Margin.Bottom + lblSensorName.Margin.Top;
            int minWidth = Padding.Left + lblSensorName.Margin.Left + lblSensorName.Width + lblSensorName.Margin.Right + Padding.Right;
            if (minWidth > pariahClientWidth)
                pariahClientWidth = minWidth;

            //layout group data control subcontrol------------------------------/
            //.'the height of the group data is irrelevant
            int minGroupTop = lblSensorName.Bottom + lblSensorName.Margin.Bottom + groupData.Margin.Top;
            // The group box is only moved down, never up, so its designer position remains the
            // minimum top.
            if (minGroupTop > groupData.Top)
                groupData.Top = minGroupTop;

            // 2> Use tallest control height as required form height 
            int minHeight = Height;

            // I guess the form bottom must be the button strip height and then the groupdata plus all else
            int minOkBottom = groupData.Bottom + groupData.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
            // The height only grows, so the form never ends up shorter than its designer size.
            if (minOkBottom > minHeight)
                minHeight = minOkBottom;

            Misc.GUI.LayoutHelper.PlaceOnScreen(this, pariahClientWidth, minHeight);
        }
        # region Starting and stopping data readback and acquisition
        /// <summary>
        /// The function that gets triggered on a timer when we're sampling post-weld data.
        /// </summary>
        void ThreadProc()
        {
            try
            {
                System.Threading.Thread.CurrentThread.Name = "OfflineDataDisplayThread";
                TraceLine("OfflineDataDisplayThread started.");
                MassDataCollection collection = new MassDataCollection(_SensorIndex);

                // With usePPmode set, the loop is skipped and the thread returns at once.
                if (usePPmode)
                   terminateThread = true;

                while (!terminateThread)
                {
                    // Each pass sleeps half the timer interval and then triggers for the other
                    // half. With the 600 ms interval that is 300 ms of sleep plus a 300 ms
                    // trigger, so one collection cycle roughly matches one display tick.
                    System.Threading.Thread.Sleep(tmrSnap.Interval / 2);
                    // The flag is checked again after the sleep so that a stop requested during
                    // the sleep does not start one more trigger.
                    if (!terminateThread)
                        collection.trigger(tmrSnap.Interval / 2);
                }
                TraceLine("OfflineDataDisplayThread returns.");
            }
            catch (System.Threading.ThreadAbortException)
            //Don't treat this as an error.
            {
                TraceLine_Forced("OfflineDataDisplayThread ABORTED!");
            }
            catch (System.Exception exc)
            {
                TraceLine_Forced("OfflineDataDisplayThread ERROR: " + exc.Message);
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Starts or stops the sampling thread and the display update timer.
        /// When stopping, the tracker settings are restored.
        /// </summary>
        private void SetupSampling(bool goOnline)
        {
            try
            {
                if (goOnline)
                {
                    // Start the thread
                    terminateThread = false;
                    threadHandle = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
                    threadHandle.Start();

                    // The display timer stays off in usePPmode, matching the thread, which
                    // collects nothing in that mode.
                    tmrSnap.Enabled = usePPmode ? false : true;
                }
                else
                {
                    // Stop sampling by setting the flag
                    terminateThread = true;
                    // Waiting two timer intervals, 1200 ms, gives the thread time to see the flag
                    // and leave its loop. The Abort that follows is then only reached as a
                    // fallback if the thread is still running.
                    System.Threading.Thread.Sleep(tmrSnap.Interval * 2);

                    RemoteClassLib.PartTrackerCommands.Instance().StartPartWidthCalibration(false);

                    if (null != threadHandle)
                        threadHandle.Abort();

                    tmrSnap.Enabled = false;

                    // This runs last, after the thread and timer are stopped, so no further
                    // sampling can overwrite the tracker configuration that is sent here.
                    RestoreTrackerSettings();
                }
            }
            catch (Exception e)
            {
                Misc.Exceptions.DefaultExceptionHandler.Handle(e);
                if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(e))
                {
                    throw;
                }
            }
        }
        #endregion

        #region stuff

        private void OnExit()
        {
            // Sampling is stopped first so that the clear and default commands below are not
            // followed by further acquisition from this dialog.
            SetupSampling(false);

            //Send pp zero
            RemoteClassLib.RemoteCommands.Instance().SetPPCalibrationEnabled(false);

            // clear all mass overrides and set controls back to default
            RemoteClassLib.InspectionEditCommands.Instance().ClearMassData();
            MassCommands massCommand = new MassCommands();
            massCommand.SetSensorTypes();

            MassSimulation pMassSimulation = new MassSimulation();
            pMassSimulation.sendDefaultMassValues();
        }
        protected virtual void OnOK()
        {
            OnExit();
            this.DialogResult = DialogResult.OK;
        }

        protected virtual void OnCancel()
        {
            OnExit();
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void RestoreTrackerSettings()
        {
            InspectionManagerLib.InspectionManager im = InspectionManagerLib.InspectionManager.Instance();

            // We RESET the tracker to be AUTO (it came out of the folder in this state).
            im.SendMassTrackingConfig();
        }

        private void Event_tmrSnap_Tick(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        void logProgress(string msg)
        { 
            logProgress(msg, true);
        }
        void logProgress(string msg_, bool addDate)
        {
            DateTime dt = System.DateTime.Now;
            // Lines without a date are padded with spaces so that they stay aligned under the
            // timestamped lines.
            string msg = addDate ? dt.ToString("HH:mm:ss tt") + " " : "         ";
            msg += msg_;

            
            TraceLine_Forced("Progress: "+ msg);

            try
            {
                // The file is opened in append mode and closed again for every line. A write
                // failure goes to the default handler rather than stopping the dialog.
                string logFile = massCommon.massSensorOfflineDisplayStats;
                using (System.IO.StreamWriter f = new System.IO.StreamWriter(logFile, true))
                {
                    f.WriteLine(msg);
                }
            }
            catch (Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        double m_min;
        double m_max;
        void ProcessBottleReading(int bottleReading)
        {
            // Readings below 5 are left out of the statistics. They are still shown in the data
            // box by the caller.
            if ((bottleReading < 5))
            {
                return;
            }
            double i=(double)bottleReading;
            
            if ((m_min > i))
            {
                m_min = i;
            }
            
            if ((m_max < i))
            {
                m_max = i;
            }
            
            double ave = (double)0;
            double err = (double)0;
            // The average is the midpoint of min and max, not a running mean over all readings.
            // The error is the larger half-range as a percentage of the nearer end. For min 90 and
            // max 110, the average is 100 and the error is 110/100 - 1 = 10%.
            GetStats(m_min, ref ave, m_max, ref err);

            String msg = String.Format("min {0:0.0}; ave {1:0.0}; max {2:0.0}; err {3:0.00}%; ", m_min, ave, m_max, err);
            lblDiagnosticData.Text = msg;
            logProgress(msg);
        }
        
        string PrePad(string s)
        {
            string pp = s;
            while (pp.Length < 8)
                pp = " " + pp;
            return pp;
        }
        #region event handlers

        private void btnReset_Click(System.Object sender, System.EventArgs e)
        {
            logProgress(string.Format("Reset"));
            // The extremes are seeded so that the first accepted reading becomes both the new min
            // and the new max.
            m_min = double.MaxValue;
            m_max = double.MinValue;
        }
        bool m_LoggingEnabled = false;
        private void btnPause_Click(System.Object sender, System.EventArgs e)
        {
            // Pausing only stops readings from being fed into the statistics and log. The data
            // boxes keep updating.
            m_LoggingEnabled = !m_LoggingEnabled;
            SetLogging(m_LoggingEnabled);
        }
        
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Return)
            {
                // Enter logs the comment and turns the text blue to show it has been logged. Any
                // other key turns the text black again, marking it as not yet logged.
                this.logProgress("Comment: '" + textBox1.Text + "'");
                this.textBox1.ForeColor = Color.Blue;
                return;
            }

            this.textBox1.ForeColor = Color.Black;
        }

        private void SetLogging(bool enabled)
        {
            this.btnPause.Text = enabled ? "Pause" : "Continue";
            this.logProgress(string.Format("Pause state = {0} ", enabled ? "Run": "Paused"));
            this.lblDiagnosticData.ForeColor = enabled ? Color.DarkGreen: Color.Goldenrod;
            this.lblDiagnosticData.BackColor = Color.White;
        }

        private void GetStats(double min, ref double ave, double max, ref double err)
        {
            ave = (min + max) / 2;
            double range = 0;
            // This branch takes ave/min, which is at least 1 whenever min is positive. The else
            // branch takes max/ave. In both cases the subtraction below leaves the fractional
            // excess.
            if ((ave - min) > (max - ave))
            {
                range = ave / min;
            }
            else
            {
                range = max / ave;
            }
            
            if (range >= 1)
            {
                range = range - 1;
            }
            
            range = (range * 100);
            err = range;
        }


        /// <summary>
        /// Is triggered on every timer tick for both offline and online mass readings.
        /// </summary>
        private unsafe void UpdateDisplay()
        {
            // -2 stands for "no reading" and is kept when every slot in the buffer holds -1.
            int retBottle = -2, retBacklight = -2;  // init to a "no reading" value
            RemoteClassLib.InspectionEditCommands.MassRetroResults massData;    // Here is the mass data with the info we want.

            // Get the mass data from the acquisition system
            int _SensorIndex = this._SensorIndex;
            RemoteClassLib.InspectionEditCommands.Instance().GetMassResultsAndReset(_SensorIndex, out massData);

            // Find last non-bogus(-1) value and update display
            for(int i = 0; i < 100; i++)
            {
                if (massData.LastMassBottleReadings[i] != -1)
                    retBottle = massData.LastMassBottleReadings[i];

                if (massData.LastMassBacklightReadings[i] != -1)
                    retBacklight = massData.LastMassBacklightReadings[i];
            }

            // Only non-negative values count as data. A negative value other than the -1 filler
            // also falls into the no-data branch.
            if ((retBottle >= 0))
            {
                consecutiveBottleNoDataReadbacks = 0;

                dataBoxBottle._IsNumber = true;
                dataBoxBottle.Text = Misc.Text.Number.Format(retBottle);
                if (m_LoggingEnabled)
                    ProcessBottleReading(retBottle);
            }
            else
            {
                this.consecutiveBottleNoDataReadbacks++;
                // "No Data" appears only after three misses in a row, so a single empty tick keeps
                // the last number on screen. The counter restarts afterwards, so the message is
                // refreshed on every third miss.
                if (consecutiveBottleNoDataReadbacks > 2)
                {
                    consecutiveBottleNoDataReadbacks = 0;
                    dataBoxBottle._IsNumber = false;
                    dataBoxBottle.Text = GetText("@No Data");
                    TraceLine("<<no data>>");
                }
            }

            if ((retBacklight >= 0))
            {
                this.consecutiveBacklightNoDataReadbacks = 0;
                dataBoxBacklight._IsNumber = true;
                dataBoxBacklight.Text = Misc.Text.Number.Format(retBacklight);
            }
            else
            {
                this.consecutiveBacklightNoDataReadbacks++;
                if (consecutiveBacklightNoDataReadbacks > 2)
                {
                    this.dataBoxBacklight._IsNumber = false;
                    dataBoxBacklight.Text = GetText("@No Data");
                    TraceLine("<<no data>>");
                    consecutiveBacklightNoDataReadbacks = 0;
                }
            }
        }

        /// <summary>
        /// Starts sampling once the form is shown.
        /// </summary>
        private void Event_frmOfflineDataDisplay_Shown(object sender, EventArgs e)
        {
            SetupSampling(true);
        }

        /// <summary>
        /// Called when the form is closed or cancelled.  We'll save the settings for each gauge
        /// so that we'll come up the next time this form is launched.
        /// </summary>
        /// <param name="e"></param>
        private void Event_frmOfflineDataDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            MassSensorGainsPersistence gainsSettings = new MassSensorGainsPersistence();
            // The saved values are combo indices into the gain list, not the gain values
            // themselves. initializeGainCombos reads them back as indices.
            gainsSettings.saveSensorGains(this._SensorIndex, this.cmbBacklightGainSelect.SelectedIndex, this.cmbBottleGainSelect.SelectedIndex);
        }

        /// <summary>
        /// Handles the OK and Cancel buttons of the control button strip.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case PopupDialogLib.ControlButton.Cancel:
                        OnCancel();
                        break;
                    case PopupDialogLib.ControlButton.OK:
                        OnOK();
                        break;
                    default:
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception exc)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// Event handler for sample rate combo.  Builds the sampling rate data for the selected rate.
        /// </summary>
        private void Event_cmbSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemoteClassLib.RemoteCommands.MassAcqSampleRateData massAcqSampleData = new RemoteClassLib.RemoteCommands.MassAcqSampleRateData();
            // Get rate in index 50..125
            massAcqSampleData.AcqClockConst = 50 + this.cmbSampleRate.SelectedIndex;

            massAcqSampleData.SensorIndex = this._SensorIndex;
            TraceLine("Sending MassAcquisitionRate {0}" ,massAcqSampleData.AcqClockConst);
        }

        //if there has been an event from the sensor gain combos so notify the sensor about it.
        private void Event_cmbBacklightGainSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // While initializeGainCombos fills and selects the combos, lockUpdates is set, so the
            // gains are not sent once for each combo change.
            if (!lockUpdates)
            {
                updateSensorGains();
            }
        }

        private void Event_cmbBottleGainSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!lockUpdates)
            {
                updateSensorGains();
            }
        }

        /// <summary>
        /// Update the sensor gain values and send them to the dsp as specified 
        /// in the combo boxes.
        /// </summary>
        private void updateSensorGains()
        {
            MassSensorGainsPersistence gainSettings= new MassSensorGainsPersistence();
            gainSettings.sendGainsToController(this._SensorIndex, this.cmbBacklightGainSelect.SelectedIndex, this.cmbBottleGainSelect.SelectedIndex);
        }
        #endregion
        bool lockUpdates = false;

        private void initializeGainCombos()
        {
            lockUpdates = true;

            // Manipulate the list of Mass Sensor gains available.  We are using the master gain value (MASSvccGAcontrol)
            // and that gain has valid values: 1,2,4,5,8,10,16,32.
            int[] massSensorGainValues = { 1, 2, 4, 5, 8, 10, 16, 32 };

            // Set up the combos to have the gain combos
            this.cmbBottleGainSelect.Items.Clear();
            this.cmbBacklightGainSelect.Items.Clear();

            for (int i = 0; i < massSensorGainValues.Length; i++)
            {
                this.cmbBottleGainSelect.Items.Add(Misc.Text.Number.Format(massSensorGainValues[i]));
                this.cmbBacklightGainSelect.Items.Add(Misc.Text.Number.Format(massSensorGainValues[i]));
            }

            MassSensorGainsPersistence gainsSettings = new MassSensorGainsPersistence();
            int backlightGain = 0; 
            int bottleGain = 0; 
            gainsSettings.readSensorGains(this._SensorIndex, ref backlightGain, ref bottleGain); 

            // Select the bottle gain we got by looking at the ini file
            this.cmbBottleGainSelect.SelectedIndex = bottleGain;

            // Select the backlight gain we got by looking at the ini file
            this.cmbBacklightGainSelect.SelectedIndex = backlightGain;
            // The lock is cleared only after both selections are made. The change events raised by
            // those selections are therefore ignored.
            lockUpdates = false;
        }


        # region Tracing
        private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(Misc.Intellispec.TracingFlags.OFFLINING_DISPLAY, fmt, args);
        }

        private void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(Misc.Intellispec.TracingFlags.ALL, fmt, args);
        }
       
        private void TraceLine(Misc.Intellispec.TracingFlags flags, string fmt, params object[] args)
        {
            // ALL passes this check through the long.MaxValue comparison whatever tracing flags
            // are set. That assumes ALL equals long.MaxValue, and the forced trace variant relies
            // on it.
            if (Misc.Intellispec.Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                Misc.Intellispec.DebugOut.TraceLine("Offline Display", fmt, args);
            }
        }
        # endregion


        private int consecutiveBottleNoDataReadbacks = 0;
        private int consecutiveBacklightNoDataReadbacks = 0;


        void SetText()
        {
            m_text.Clear();
            m_text.Add("@Backlight gain", Str.Backlight_Gain.Dflt);
            m_text.Add("@Backlight", Str.Backlight.Mass);
            m_text.Add("@Bottle gain", Str.Bottle_Gain.Dflt);
            m_text.Add("@Bottle", Str.Bottle.Mass);
            m_text.Add("@Continuous Snap", Str.Continuous_Snap.Dflt);
            m_text.Add("@Immediate", Str.Immediate.Image);
            m_text.Add("@ms", Str.ms.Unit);
            m_text.Add("@No Data", Str.No_Data.Dflt);
            m_text.Add("@Offline Data Display", Str.Offline_Data_Display.Dflt);
            m_text.Add("@Ratio", Str.Ratio.Dflt);
            m_text.Add("@Run", Str.Run.Images);
            m_text.Add("@Sample Rate [Hz]", Str.Sample_Rate_Hz_.Dflt);
            m_text.Add("@Sensor", Term.Sensor.Dflt);
            m_text.Add("@Single Snap", Str.Single_Snap.Dflt);
            m_text.Add("@Update Interval", Str.Update_Interval.Dflt);
            ReSetText();
        }

        void ReSetText()
        {
            this.Text = lblTitle.Text = GetText("@Offline Data Display");
            this.lblSampleRate.Text = GetText("@Sample Rate [Hz]");
            this.lblBottle.Text = GetText("@Bottle"); ;
            this.lblBacklight.Text = GetText("@Backlight");
            this.lblRatio.Text = GetText("@Ratio");
            this.lblSensorName.Text = lblSensorName.Text =  TextHelper.AppendColon(GetText("@Sensor")) + TextHelper.Space + LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[_SensorIndex].Name;

            // data boxes
            dataBoxBacklight._IsNumber = true;
            dataBoxBacklight.Text = Misc.Text.Number.Format(0);
            dataBoxBottle._IsNumber = true;
            dataBoxBottle.Text = Misc.Text.Number.Format(0);
            dataBoxBacklight._WidestNumberString = Misc.Text.Number.Format(4444);
            dataBoxBottle._WidestNumberString = Misc.Text.Number.Format(4444);
            this.btnPause.Text = "Pause";
            this.btnReset.Text = "Reset";
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
    }
}
