// The setup screens that the Lane_GUI menus open and the first commit does not hold, each in the plainest
// working form its callers need (written for the build).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;
using GUIElementsLib;

namespace Lane_GUI
{
    /// <summary>A dialog with a title, a text and OK/Cancel.</summary>
    public class frmSetupDialog : PShadowForm
    {
        /// <summary>
        /// Fills the space above the button row. The scaling dialogs change its Dock to Top to make
        /// room for a grid or list.
        /// </summary>
        protected readonly Label m_text = new Label { Dock = DockStyle.Fill };
        /// <summary>
        /// Buttons flow right to left, so Cancel, added first, sits rightmost. OK and any buttons a
        /// subclass adds later appear to its left.
        /// </summary>
        protected readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
        /// <summary>
        /// Protected so subclasses can enable it or hook its Click, as the calibration wizards do.
        /// Its DialogResult of OK ends the dialog with OK when clicked.
        /// </summary>
        protected readonly Button m_ok = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public frmSetupDialog(string title, string text)
        {
            // The title becomes the window caption. The text fills the body label.
            Text = title;
            m_text.Text = text;
            ClientSize = new System.Drawing.Size(500, 300);
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            m_buttons.Controls.AddRange(new Control[] { cancel, m_ok });
            Controls.Add(m_text);
            Controls.Add(m_buttons);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = m_ok;
            CancelButton = cancel;
        }

        /// <summary>The sensor's mass calibration table (normalized transmission, calibrated value).</summary>
        protected static string CalibrationText(int sensorIndex)
        {
            var msc = new MassSensorCalibration();
            // The cache fills msc through the ref argument for the given sensor index.
            new MassCommands().GetMassSensorCalibrationDataFromCache(sensorIndex, ref msc);
            // The first line is the sensor's configured name.
            var text = new System.Text.StringBuilder(LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name + "\n");
            // The points are read from index 1, so point i of numberOfCalibrationPoints sits at i
            // + 1, and entry 0 is not listed.
            for (int i = 0; i < msc.numberOfCalibrationPoints; i++)
                text.AppendLine(msc.xNTtoCalibrated[i + 1] + "\t" + msc.yNTtoCalibrated[i + 1]);
            // Returns the name line followed by one tab-separated pair per calibration point.
            return text.ToString();
        }
    }

    public class frmSmartCAL : frmSetupDialog
    {
        /// <summary>
        /// Shows its title both as the caption and as the body text.
        /// </summary>
        public frmSmartCAL(string title, EditLock editLock) : base(title, title) { }
    }

    /// <summary>
    /// Calibrates a mass sensor: each standard in turn is measured (the sensor in calibration mode, its
    /// normalized transmission from the last readings); OK keeps the table in the sensor's memory and
    /// in the calibration cache.
    /// </summary>
    public class frmMassCalibrationWizard : frmSetupDialog
    {
        /// <summary>
        /// Index into LaneConfiguration.SensorConfiguration. It is used for the prompt, the
        /// readings and the saved table.
        /// </summary>
        protected readonly int m_sensorIndex;
        /// <summary>
        /// Standards in measuring order. m_measuredNT.Count is the index of the next standard to
        /// measure.
        /// </summary>
        protected readonly List<calStandardSpec> m_standards = new List<calStandardSpec>();
        /// <summary>
        /// Grows by one on each successful Measure. When its count equals m_standards.Count, the
        /// wizard is done.
        /// </summary>
        protected readonly List<double> m_measuredNT = new List<double>();
        protected readonly Button m_measure = new Button { Text = "Measure" };

        /// <summary>
        /// The public constructor adds saving on OK. The validation wizard uses the protected
        /// constructor, so its OK never saves a table.
        /// </summary>
        public frmMassCalibrationWizard(EditLock editLock, int sensorIndex) : this("Mass Calibration", sensorIndex)
        {
            // Saving happens only on the OK click, so Cancel leaves the sensor memory and the
            // cache untouched.
            m_ok.Click += delegate { Save(); };
        }

        protected frmMassCalibrationWizard(string title, int sensorIndex) : base(title, "")
        {
            m_sensorIndex = sensorIndex;
            // The standards of the default table, their calibrated values in percent.
            var cs = new Misc.Brinorel.CalibrationSupport();
            // One standard per entry of the default table. For example, a CalUnits value of 0.25
            // gives a standard of 25.
            for (int i = 0; i < cs.CalUnits.Length; i++)
                m_standards.Add(new calStandardSpec("Standard " + (i + 1), cs.CalUnits[i] * 100, 0, 0));
            m_measure.Click += delegate { Measure(); };
            m_buttons.Controls.Add(m_measure);
            // Runs in the constructor, so OK starts disabled. With an empty standards list, done
            // is true at once and OK starts enabled.
            ShowStep();
        }

        protected virtual void ShowStep()
        {
            // Done when every standard has a measurement.
            bool done = m_measuredNT.Count == m_standards.Count;
            m_ok.Enabled = done;
            m_measure.Enabled = !done;
            // The prompt names the standard at index m_measuredNT.Count, which is the next one to
            // measure.
            m_text.Text = LaneConfiguration.Instance().SensorConfiguration[m_sensorIndex].Name + "\n" + (done ? "All standards measured."
                : "Place " + m_standards[m_measuredNT.Count]._standardName + " (" + m_standards[m_measuredNT.Count]._thickness + ") in the sensor, then press Measure.");
        }

        /// <summary>Measures the next standard; false when the sensor gave no readings.</summary>
        public bool Measure()
        {
            double nt = ReadNT();
            // A result of 0 or less leaves the list unchanged, so the same standard is asked for
            // again.
            if (nt <= 0)
            {
                m_text.Text = "No readings from the sensor: press Measure again.";
                return false;
            }
            m_measuredNT.Add(nt);
            // ShowStep moves the prompt to the next standard, or enables OK after the last one.
            ShowStep();
            return true;
        }

        /// <summary>The sensor's normalized transmission: its bottle readings over its backlight readings (-1: an empty slot).</summary>
        protected unsafe double ReadNT()
        {
            // Triggers a collection on the sensor, then reads its mass results.
            new MassDataCollection(m_sensorIndex).trigger(0);
            InspectionEditCommands.MassRetroResults results;
            InspectionEditCommands.Instance().GetMassResultsAndReset(m_sensorIndex, out results);
            double bottle = 0, backlight = 0;
            // Sums the 100 slots, skipping any slot where either reading is -1. For example,
            // bottle readings 40 and 60 with backlight readings 100 and 100 give 100 / 200 = 0.5.
            for (int i = 0; i < 100; i++)
                if (results.LastMassBottleReadings[i] != -1 && results.LastMassBacklightReadings[i] != -1)
                {
                    bottle += results.LastMassBottleReadings[i];
                    backlight += results.LastMassBacklightReadings[i];
                }
            // With no backlight total the result is 0, which Measure treats as no readings.
            return backlight > 0 ? bottle / backlight : 0;
        }

        void Save()
        {
            // One point per standard. Save runs only when OK is enabled, which means every
            // standard has a measured value.
            int n = m_standards.Count;
            var msc = new MassSensorCalibration();
            // The measured values become the x values and the standards' values the y values,
            // matched by index.
            msc.setCalibrationData(n, m_measuredNT.ToArray(), m_standards.ConvertAll(s_ => s_._thickness).ToArray());
            // One timestamp is shared by the cached table and the sensor memory record.
            msc.whenCalibrated = System.DateTime.Now.Ticks;
            var values = new massCommon.MassSensorEEPROM_Data_2 { massCalibrationType = massCommon.massCalibrationType2, pointCount = (byte)n, pnt = new PointF[n], whenCalibrated = msc.whenCalibrated };
            for (int i = 0; i < n; i++)
                values.pnt[i] = new PointF((float)m_measuredNT[i], (float)m_standards[i]._thickness);
            var mass = new MassCommands();
            // The sensor memory is written first and the disk cache second. Both get the same
            // points and timestamp.
            mass.SaveMassSensorCalibrationDataToEEPROM_CalibrationType_2(m_sensorIndex, ref values);
            mass.CacheMassCalibrationToDisk(m_sensorIndex, ref msc, 0);
        }
    }

    /// <summary>
    /// Verifies a mass sensor's calibration: each standard measured must read its value within the
    /// tolerance (percent, the lane's mass ini "MassVerTol", 5 by default).
    /// </summary>
    public class frmMassValidationWizard : frmMassCalibrationWizard
    {
        /// <summary>
        /// Loaded in the constructor and used to convert each measured value back into a calibrated
        /// value.
        /// </summary>
        readonly MassSensorCalibration m_calibration = new MassSensorCalibration();
        /// <summary>Percent off its standard's value, for each standard measured.</summary>
        public readonly List<double> _Deviations = new List<double>();

        /// <summary>
        /// Uses the protected constructor, so OK closes without saving a table.
        /// </summary>
        public frmMassValidationWizard(EditLock editLock, int sensorIndex) : base("Mass Validation", sensorIndex)
        {
            // The base constructor's ShowStep returns before m_calibration is used as long as
            // there is a standard left to measure, so this load comes in time for the results.
            new MassCommands().GetMassSensorCalibrationDataFromCache(sensorIndex, ref m_calibration);
        }

        protected override void ShowStep()
        {
            base.ShowStep();
            // Until every standard is measured, only the base prompt is shown.
            if (m_measuredNT.Count < m_standards.Count) return;
            // The tolerance is read from the lane's mass ini file each time results are shown.
            double tolerance = new Misc.File.iniFileIO(massCommon.massIniFilespec(LaneConfiguration.Instance().LaneNumber_0)).readDouble(massCommon.massIniDiagnosticSection, massCommon.massVerificationTolerance, 5);
            var text = new System.Text.StringBuilder();
            bool passed = true;
            for (int i = 0; i < m_standards.Count; i++)
            {
                string error = "";
                // The converter's result is multiplied by 100 to match the standards' percent
                // values.
                double value = 100 * m_calibration.convertNTtoCalibrated(m_measuredNT[i], ref error);
                // For example, a standard of 25 read as 26 gives 100 * 1 / 25 = 4 percent, which
                // passes with a tolerance of 5.
                double deviation = 100 * System.Math.Abs(value - m_standards[i]._thickness) / m_standards[i]._thickness;
                _Deviations.Add(deviation);
                // A single standard out of tolerance fails the whole check.
                passed &= deviation <= tolerance;
                text.AppendLine(m_standards[i]._standardName + "\t" + value.ToString("0.00") + "\t" + deviation.ToString("0.0") + "%");
            }
            // Lists each standard's name, converted value and deviation, then the overall verdict.
            m_text.Text = text + (passed ? "Passed" : "Failed: calibrate the sensor");
        }
    }

    public class frmPlotStandards : frmSetupDialog
    {
        /// <summary>
        /// The body text is the cached calibration table built by CalibrationText.
        /// </summary>
        public frmPlotStandards(int sensorIndex) : base("Mass Standards", CalibrationText(sensorIndex)) { }
    }

    /// <summary>
    /// Records a mass sensor's scaling for the current part program: Record takes the sensor's last
    /// readings, the operator enters each part's weight from the scale, and OK fits weight = intercept +
    /// slope * reading and keeps it in the part's scaling file, which the sensors then read.
    /// </summary>
    public class frmMassScalingRecorderWizard : frmSetupDialog
    {
        readonly int m_sensorIndex;
        readonly MassScalingPersistence m_persistence;
        /// <summary>
        /// Column 0 holds the recorded reading and column 1 the weight the operator enters.
        /// </summary>
        public readonly DataGridView _Parts = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };

        public frmMassScalingRecorderWizard(int sensorIndex, int laneID, ref MassScalingPersistence persistence, bool isOnline, frmLane lane)
            : base("Mass Scale Recorder", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name + ": run the parts, press Record, then enter each part's weight.")
        {
            m_sensorIndex = sensorIndex;
            // A null persistence argument is replaced by a new object, which is handed back to the
            // caller through ref.
            m_persistence = persistence = persistence ?? new MassScalingPersistence();
            // The instruction text moves to the top, so the grid can fill the rest.
            m_text.Dock = DockStyle.Top;
            _Parts.Columns.Add("Reading", "Reading");
            _Parts.Columns.Add("Weight", "Weight");
            // Only the weight column can be edited.
            _Parts.Columns[0].ReadOnly = true;
            Controls.Add(_Parts);
            // Brought to the front so the Fill-docked grid takes only the space the top label and
            // the button row leave.
            _Parts.BringToFront();
            var record = new Button { Text = "Record" };
            record.Click += delegate { Record(); };
            m_buttons.Controls.Add(record);
        }

        /// <summary>OK keeps the scaling; with fewer than two weights the dialog stays open.</summary>
        protected override void OnFormClosing2(FormClosingEventArgs e)
        {
            // Closing with OK while Save fails cancels the close. Save has then put its hint in
            // the text.
            if (DialogResult == DialogResult.OK && !Save()) e.Cancel = true;
            else base.OnFormClosing2(e);
        }

        /// <summary>Lists the sensor's last readings (-1: an empty slot), each with a weight to enter.</summary>
        public unsafe void Record()
        {
            InspectionEditCommands.MassRetroResults results;
            // Reads the sensor's last results without the reset that the calibration wizard uses.
            InspectionEditCommands.Instance().GetMassResults(m_sensorIndex, out results);
            // Each Record replaces all rows, dropping any weights already typed.
            _Parts.Rows.Clear();
            // Empty slots, marked -1, get no row.
            for (int i = 0; i < 100; i++)
                if (results.LastMassProcessedReadings[i] != -1)
                    _Parts.Rows.Add(results.LastMassProcessedReadings[i], "");
        }

        bool Save()
        {
            var readings = new List<int>();
            var weights = new List<int>();
            int weight;
            foreach (DataGridViewRow row in _Parts.Rows)
                if (int.TryParse(System.Convert.ToString(row.Cells[1].Value), out weight))
                {
                    // The reading is the value Record put in column 0.
                    readings.Add((int)row.Cells[0].Value);
                    weights.Add(weight);
                }
            // A line needs at least two points, so fewer keeps the dialog open.
            if (readings.Count < 2)
            {
                m_text.Text = "Enter the weights of two parts or more.";
                return false;
            }
            double intercept = 0, slope = 0, r = 0;
            // Fits weight against reading and returns intercept, slope and r through the ref
            // arguments.
            new LinearRegression().RegressionLin(readings.ToArray(), weights.ToArray(), readings.Count, ref intercept, ref slope, ref r);
            var keys = new Misc.Brinorel.ScalingSupport();
            var file = new Misc.File.iniFileIO(m_persistence.buildScalingFilespec(m_sensorIndex));
            // The fitted slope, intercept and r are written to the coefficient section of the
            // sensor's scaling file.
            file.writeValue(keys.IniFile_coefKey, keys.IniFile_coefSlope, slope.ToString());
            file.writeValue(keys.IniFile_coefKey, keys.IniFile_coefInterceptY, intercept.ToString());
            file.writeValue(keys.IniFile_coefKey, keys.IniFile_coefRsquared, r.ToString());
            // The zero-intercept flag is written as false, since the intercept was fitted.
            file.writeValue(keys.IniFile_coefKey, keys.IniFile_useZeroIntercept, keys.IniFile_False);
            // Rereads the file, so the persistence object holds the coefficients just written.
            m_persistence.readScalingCoefficients();
            return true;
        }
    }

    /// <summary>
    /// The mass sensors' scalings of the current part program; Delete removes the selected sensor's
    /// (its readings are then no longer scaled) and the dialog answers Yes.
    /// </summary>
    public class frmMassScalingManager : frmSetupDialog
    {
        /// <summary>
        /// Used only to build each sensor's scaling file path.
        /// </summary>
        readonly MassScalingPersistence m_persistence = new MassScalingPersistence();
        public readonly ListBox _Sensors = new ListBox { Dock = DockStyle.Fill };

        /// <summary>
        /// The list is filled once here. Delete does not refresh it, because it ends the dialog.
        /// </summary>
        public frmMassScalingManager(EditLock editLock) : base("Mass Scale Manager", "")
        {
            m_text.Dock = DockStyle.Top;
            Controls.Add(_Sensors);
            _Sensors.BringToFront();
            var delete = new Button { Text = "Delete" };
            delete.Click += delegate { Delete(); };
            m_buttons.Controls.Add(delete);
            ShowScalings();
        }

        void ShowScalings()
        {
            _Sensors.Items.Clear();
            LaneConfiguration config = LaneConfiguration.Instance();
            // Only mass sensors are listed. Each item keeps its sensor index, so a selection maps
            // back to its sensor.
            for (int i = 0; i < config.NumberOfSensors; i++)
                if (config.SensorConfiguration[i].SensorType == SensorTypes.kMass)
                {
                    MassSensorScaling scaling = config.SensorConfiguration[i].massSensorScaling;
                    // Whether a sensor counts as scaled depends on its scaling file.
                    bool scaled = scaling.massSensorIsScaled(m_persistence.buildScalingFilespec(i));
                    double intercept = 0, slope = 0, r = 0;
                    bool zero = false;
                    scaling.getCoefficients(ref intercept, ref slope, ref r, ref zero);
                    // For example, a slope of 1.5 and an intercept of -2 show as "name: 1.5 x +
                    // -2". The format keeps at most four decimals.
                    _Sensors.Items.Add(new ScalingItem { SensorIndex = i, Text = config.SensorConfiguration[i].Name + (scaled ? ": " + slope.ToString("0.####") + " x + " + intercept.ToString("0.####") : ": not scaled") });
                }
        }

        public void Delete()
        {
            // With nothing selected, Delete does nothing.
            var item = _Sensors.SelectedItem as ScalingItem;
            if (item == null) return;
            // File.Delete raises no error when the file does not exist.
            System.IO.File.Delete(m_persistence.buildScalingFilespec(item.SensorIndex));
            LaneConfiguration.Instance().SensorConfiguration[item.SensorIndex].massSensorScaling.MassSensorCalibration();
            // Setting DialogResult on a modal form closes it, here with Yes.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// The ListBox displays ToString, so Text is what the operator sees, while SensorIndex
        /// travels along unseen.
        /// </summary>
        class ScalingItem
        {
            public int SensorIndex;
            public string Text;
            public override string ToString() { return Text; }
        }
    }

    public class frmAdvancedSimConfig : frmSetupDialog
    {
        /// <summary>
        /// Shows the sensor's name as its body text.
        /// </summary>
        public frmAdvancedSimConfig(int sensorIndex) : base("Simulation", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }
    }

    public class frmSimOfflineView : frmSetupDialog
    {
        /// <summary>
        /// Shows the sensor's name as its body text.
        /// </summary>
        public frmSimOfflineView(int sensorIndex) : base("Offline Data", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }
    }

    /// <summary>The simulation image selector: the folder selector, for a sensor.</summary>
    public class FormSelectImageFolder : FormSelectReportFolder
    {
        /// <summary>
        /// Passes the lane as LaneID - 1. The base's multi-select flag is true only for the
        /// FilesAndFolders mode.
        /// </summary>
        public FormSelectImageFolder(string title, int sensorIndex, int cameraIndex, FolderType type, string path, bool allowMultiSelect, FileSelectionMode mode)
            : base(title, GlobalSettings.LaneID - 1, sensorIndex, type, path, mode == FileSelectionMode.FilesAndFolders, mode) { }

        /// <summary>
        /// Null or empty names are ignored.
        /// </summary>
        public void AddSelectedFile(string file) { if (!string.IsNullOrEmpty(file)) SelectedFiles.Add(file); }
    }

    /// <summary>The lane's simulation image list file.</summary>
    public class frmSensorImageFiles : FormSelectImageFolder
    {
        /// <summary>
        /// Sensor and camera are -1, and the lane folder type is used, so the selection is for the
        /// whole lane.
        /// </summary>
        public frmSensorImageFiles(string lastImageFile)
            : base("Lane Simulation Images", -1, -1, FolderType.Lane, ProjectFileLocations.BuildImagesPath(), false, FileSelectionMode.OnlyFiles)
        {
            // The last image list file starts out selected.
            AddSelectedFile(lastImageFile);
        }

        /// <summary>
        /// Returns the first selected file if there is one, otherwise the selected folder path.
        /// </summary>
        public string _LaneImageListFile { get { return SelectedFiles.Count > 0 ? SelectedFiles[0] : SelectedPath; } }
    }
}
