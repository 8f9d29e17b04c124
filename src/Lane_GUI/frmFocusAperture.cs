/*
 * Shows live images from one sensor's camera and lets the operator drive that sensor's focus,
 * aperture and Z-axis stepper motors, detect each motor's range and run an autofocus sweep. The
 * constructor opens an offline imaging session and records the original ranges and positions. It
 * then connects the stepper device, or falls into no-hardware mode, and starts a background thread
 * that fetches an image whenever 250 ms pass with no handle signalled and posts a copy to the
 * picture box. Range detection and autofocus run on the UI thread between BeginOperation and
 * EndOperation, which lock OK/Cancel and afterwards resync sliders and motors. Autofocus pauses
 * the image thread through the m_whPause/m_whPauseRecvd/m_whStart handshake so that only one
 * caller grabs images at a time. OK saves the shared configuration and part program; Cancel first
 * writes the recorded originals back, then saves.
 */
using Cfg = LaneConfigurationLib.LaneConfiguration;
using Enm = Misc.Intellispec;
using Lcfg = LaneConfigurationLib.LaneConfiguration;
using Localize = Selmerix.Localization;
using PMsg = PopupDialogLib.PMessageBox;
using PMsgBoxIcon = System.Windows.Forms.MessageBoxIcon;

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using IO = System.IO;
using RC = RemoteClassLib.RemoteCommands;
using CP = ChromaPulseLib;
using Charting = System.Windows.Forms.DataVisualization.Charting;

using Misc.Intellispec;
using Misc.GUI;
using Logging;
using Misc.Printing;
using Misc.Exceptions;
using Selmerix.Localization;
using InspectionManagerLib;
using LaneConfigurationLib;
using PopupDialogLib;
using System.Threading;
using System.Drawing.Imaging;
using RemoteClassLib;
using System.Diagnostics;
using Thr = System.Threading.Thread;

#pragma warning disable 618

namespace Lane_GUI {
    public partial class frmFocusAperture : PopupDialogBase {

        # region Member data

        /// <summary>
        /// Slider maximum shown for an axis that has no detected range or no motor control. It is
        /// also used as the 1000 ms sleep before each real range detection.
        /// </summary>
        private const int DEFAULT_RANGE = 1000;
        /// <summary>
        /// Bounds the poll for a changed frame in GetAnImageFromTheRT and the wait for the image
        /// thread to confirm a pause. It is also the figure reported when an autofocus measurement
        /// times out.
        /// </summary>
        private const int NEW_IMAGE_TIMEOUT_MS = 5000;
        /// <summary>
        /// Number of pixels sampled on a ring around the image centre to decide whether a fetched
        /// frame differs from the previous one.
        /// </summary>
        private const int NEW_IMAGE_PIXEL_CHK_CNT = 32;

        
        /// <summary>
        /// Index into LaneConfiguration's sensor list; it also selects this sensor's part of the
        /// current part program.
        /// </summary>
        private readonly int _sensorIndex;
        private readonly int _sensorWidth;
        private readonly int _sensorHeight;
 
        /// <summary>
        /// Captured in the constructor before anything can change them. OnCancel writes them all
        /// back and moves the motors to the original positions, and a failed range detection
        /// restores its range from them.
        /// </summary>
        private readonly int _focusRangeOrig;
        private readonly int _apertureRangeOrig;
        private readonly int _zaxisRangeOrig;
        private readonly int _focusPositionOrig;
        private readonly int _aperturePositionOrig;
        private readonly int _zaxisPositionOrig;
        /// <summary>
        /// Always created, but connected only when the gateway address is non-zero. It is disposed
        /// in Dispose after the image thread has stopped, because calls to it must not outlive the
        /// form.
        /// </summary>
        private ChromaPulseLib.StepperDevice _stepperDevice;
        private Thr _thread;
        /// <summary>
        /// The last frame judged as changed. ImageChanged compares against it, and
        /// GetAnImageFromTheRT disposes it and replaces it with a copy of each newly accepted
        /// frame.
        /// </summary>
        private Bitmap m_prevImage;
        private readonly SensorConfiguration m_sensorConfig;
        private readonly ImageCommands.OfflineImagingSession m_offlineImagingSession;
        /// <summary>
        /// Set by BeginOperation or SimulateOperation and read by EndOperation to pick the
        /// per-operation range handling, then reset to None.
        /// </summary>
        private Operation m_activeOperation;
        /// <summary>
        /// True when the gateway address is 0 or Connect throws. In that case the calibrate and
        /// autofocus buttons only simulate, the sliders only store positions, and PositionMotors
        /// does nothing.
        /// </summary>
        private bool _noHardware;
        private bool disposed;

        /// <summary>
        /// Maps the "@" keys used by GetText to localized strings; filled by SetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        /// <summary>
        /// Index 0 in the image thread's wait array. Signalling it makes the thread grab an image
        /// at once instead of after its 250 ms timeout.
        /// </summary>
        private AutoResetEvent m_whSnapNewImage = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset so that once Dispose sets it, every later WaitAny in the image thread sees
        /// it and the loop ends.
        /// </summary>
        private EventWaitHandle m_whShutdown = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Pause request to the image thread. The thread answers through m_whPauseRecvd and then
        /// blocks until m_whStart is set.
        /// </summary>
        private AutoResetEvent m_whPause = new AutoResetEvent(false);
        private AutoResetEvent m_whPauseRecvd = new AutoResetEvent(false);
        private AutoResetEvent m_whStart = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset; ImageRefresh sets it on the UI thread after the picture box has repainted.
        /// Autofocus resets it before each grab and waits on it to know the new frame is on screen.
        /// </summary>
        private ManualResetEvent m_whNewImage = new ManualResetEvent(false);
        /// <summary>
        /// Filled by the constructor with a ring of sample coordinates for ImageChanged.
        /// </summary>
        private Point[] _prevPixelsChkPts = new Point[NEW_IMAGE_PIXEL_CHK_CNT];

        /// <summary>
        /// The long-running action in progress; EndOperation switches on it.
        /// </summary>
        private enum Operation {
            None = 0,
            CalibrateFocusRange = 1,
            CalibrateApertureRange = 2,
            AutoFocus = 3,
            CalibrateZaxisRange = 4,
        }

        #endregion

        # region Properties

        private bool _HasFocus        { get { return m_sensorConfig.HasFocusControl; } }
        private bool _HasAperture     { get { return m_sensorConfig.HasApertureControl; } }
        private bool _HasZaxis        { get { return m_sensorConfig.HasZaxisControl; } }
        /// <summary>
        /// A negative value means the range has not been detected. The setter writes straight into
        /// the shared sensor configuration, which reaches disk only when Save is called in OnOK or
        /// OnCancel.
        /// </summary>
        private int _FocusRangeMax {
            get { return m_sensorConfig.FocusRange; }
            set {
                m_sensorConfig.FocusRange = value;
            }
        }
        private int _ApertureRangeMax {
            get { return m_sensorConfig.ApertureRange; }
            set {
                m_sensorConfig.ApertureRange = value;
            }
        }
        private int _ZaxisRangeMax {
            get { return m_sensorConfig.ZaxisRange; }
            set {
                m_sensorConfig.ZaxisRange = value;
            }
        }
        /// <summary>
        /// Read anew on every access from the inspection manager. It is null when there is no
        /// current part program or that program has no entry for this sensor.
        /// </summary>
        private SensorPartProgram _SensorPartProgram {
            get {
                InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
                if (pp == null) return null;
                SensorPartProgram spp = pp.GetSensorPart(SensorID.FromIndex(_sensorIndex));
                if (spp == null) return null;
                return spp;
            }
        }
        /// <summary>
        /// Returns 0 when there is no part program, no focus control or an undetected (negative)
        /// range. Otherwise it returns the stored value capped at the range: for example, stored
        /// 150 with range 120 gives 120.
        /// </summary>
        private int _FocusPosition {
            get {
                if (_SensorPartProgram == null) return 0;
                if (!_HasFocus) return 0;
                if (_FocusRangeMax < 0) return 0;
                int rc = _SensorPartProgram._FocusPosition;
                if (rc > _FocusRangeMax) rc = _FocusRangeMax;
                return rc;
            }
            // Ignored when there is no part program, so the slider change is then not recorded
            // anywhere.
            set {
                if (_SensorPartProgram != null)
                    _SensorPartProgram._FocusPosition = value;
            }
        }
        /// <summary>
        /// Same gating as _FocusPosition, but the stored value is clamped to 0..range: stored -5
        /// gives 0, and stored 200 with range 150 gives 150.
        /// </summary>
        private int _AperturePosition {
            get {
                if (_SensorPartProgram == null) return 0;
                if (!_HasAperture) return 0;
                if (_ApertureRangeMax < 0) return 0;
                int rc = _SensorPartProgram._AperturePosition;
                if (rc < 0) rc = 0;
                if (rc > _ApertureRangeMax) rc = _ApertureRangeMax;
                return rc;
            }
            set {
                if (_SensorPartProgram != null)
                    _SensorPartProgram._AperturePosition = value;
            }
        }
        /// <summary>
        /// Clamped to 0..ZaxisRange like the aperture position; returns 0 without a part program,
        /// without Z control, or when the range is negative.
        /// </summary>
        private int _ZaxisPosition { 
            get {
                if (_SensorPartProgram == null) return 0;
                if (!_HasZaxis) return 0;
                if (_ZaxisRangeMax < 0) return 0;
                int rc = _SensorPartProgram._ZaxisPosition;
                if (rc < 0) rc = 0;
                if (rc > _ZaxisRangeMax) rc = _ZaxisRangeMax;
                return rc;
            }
            set {
                if (_SensorPartProgram != null)
                    _SensorPartProgram._ZaxisPosition = value;
            }
        }

        # endregion

        # region Constructors

        /// <summary>
        /// Parameterless constructor used only for designer support; it opens no session, connects
        /// no device and starts no thread.
        /// </summary>
        private frmFocusAperture() {
            InitializeComponent();
        }

        /// <summary>
        /// The session is opened and the original ranges and positions are captured before
        /// InitializeComponent and before any code can change them. SetText needs the sensor size
        /// and configuration set just above.
        /// </summary>
        public frmFocusAperture(int sensorIndex) {
            m_offlineImagingSession = ImageCommands.OfflineImagingSession.Open(Lcfg.Instance().NumberOfSensors, sensorIndex, ImageCommands.OfflineImagingSession.Caller.frmFocusAperture);
            _sensorIndex = sensorIndex;
            m_sensorConfig = LaneConfiguration.Instance().SensorConfiguration[_sensorIndex];
            _sensorWidth = m_sensorConfig.DataWidth;
            _sensorHeight = m_sensorConfig.DataHeight;
            _focusPositionOrig = _FocusPosition;
            _focusRangeOrig = _FocusRangeMax;
            _aperturePositionOrig = _AperturePosition;
            _apertureRangeOrig = _ApertureRangeMax;
            _zaxisPositionOrig = _ZaxisPosition;
            _zaxisRangeOrig = _ZaxisRangeMax;
            
            InitializeComponent();

            SetText();

            buttonUndo.Hide();
            
            // Connecting only when the gateway address is non-zero; a failed Connect is swallowed
            // and switches the form to no-hardware mode instead of failing construction.
            _stepperDevice = new ChromaPulseLib.StepperDevice();
            UInt32 addr = m_sensorConfig.Gateway_IPAddress;
            _noHardware = addr == 0;
            if (!_noHardware) {
                try {
                    _stepperDevice.Connect(addr);
                } catch {
                    _noHardware = true;
                }
            }

            // Builds the sample ring with radius 100 around the image centre, with each of the 32
            // points 2π/32 apart. For a 640x480 sensor the centre is (320,240), point 0 is
            // (420,240) and point 8 is (320,340). The sensor must exceed 200 pixels in each
            // direction or GetPixel in ImageChanged throws.
            int pc = _sensorWidth / 2;
            int pr = _sensorHeight / 2;
            double angle = Math.PI * 2 / _prevPixelsChkPts.Length;
            for (int i = 0; i < _prevPixelsChkPts.Length; ++i) {
                _prevPixelsChkPts[i] = new Point((int)Math.Round(100*Math.Cos(i*angle) + pc, MidpointRounding.AwayFromZero),
                                                 (int)Math.Round(100*Math.Sin(i*angle) + pr, MidpointRounding.AwayFromZero));
            }
            // A blank bitmap of sensor size, so the first real frame compares against all-zero
            // ARGB pixels.
            m_prevImage = new Bitmap(_sensorWidth, _sensorHeight);

            // The image thread starts after the stepper device and the change-check data are
            // created; it only touches the imaging objects, not the motors.
            _thread = new Thr(ImageUpdateThread);
            _thread.Name = "frmFocusAperture::ImageUpdateThread";
            _thread.IsBackground = true;
            _thread.Start();

            // The sliders are set from the stored positions first, and then the motors are driven
            // to those same positions.
            UpdateUI();
            PositionMotors();

        }

        /// <summary>
        /// DoLayout runs after the base load, when the controls have handles and can report
        /// preferred sizes.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// The minimum form width is the title label's preferred width plus its margins and the
        /// form padding, so the header text always fits.
        /// </summary>
        private void DoLayout() {
            int minButtonWidth = Padding.Left
                                 + transLabelHeader.Margin.Left
                                 + transLabelHeader.GetPreferredSize().Width
                                 + transLabelHeader.Margin.Right
                                 + Padding.Right;

            tlControlsAndGraph.SuspendLayout();

            var buttons = new List<PTransTextButtonV2>() {
                this.btnAutoFocus,
                this.btnCalibrateAperture,
                this.btnCalibrateFocus,
                this.btnCalibrateZaxis
            };

            // Refresh is suspended while sizes are changed. AutoSize is turned on so that each
            // button reports its natural width for the comparison below.
            foreach (PTransTextButtonV2 btn in buttons) {
                btn.SuspendRefresh();
                btn.AutoSize = true;
            }

            // Set the buttons equal width to the widest
            int maxBtnWidth = 0;                    // find the widest button
            foreach (PTransTextButtonV2 btn in buttons) {
                if (btn.Width > maxBtnWidth) {
                    maxBtnWidth = btn.Width;
                }
            }

            // All four buttons get the widest natural width: for example, natural widths 213, 240,
            // 225 and 230 all become 240.
            foreach (PTransTextButtonV2 btn in buttons) {
                btn.AutoSize = false;
                btn.Width = maxBtnWidth;
            }

            lblCameraRes.MaximumSize = new Size(picPart.Width, 0);

            // fix the position of the 3-control table
            tlControlsAndGraph.Left = picPart.Right + 18;
            // The form size is derived from the controls table's far edge plus fixed extra space,
            // and is widened to the title minimum if that is larger.
            tlControlsAndGraph.ResumeLayout();

            int extraOnMaximumSize_x = 28;
            int extraOnMaximumSize_y = 109;

            int preferredWidth = tlControlsAndGraph.Right + extraOnMaximumSize_x;
            int preferredHeight = tlControlsAndGraph.Bottom + extraOnMaximumSize_y;

            if (preferredWidth < minButtonWidth)
                preferredWidth = minButtonWidth;

            LayoutHelper.PlaceOnScreen(this, preferredWidth, preferredHeight);

            foreach (PTransTextButtonV2 btn in buttons) {
                btn.ResumeRefresh();
            }

            transLabelHeader.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Rebuilds the key table from the localization strings and then applies them to every
        /// label and button through ReSetText.
        /// </summary>
        private void SetText() {
            m_text.Clear();

            m_text.Add("@Aperture", Str.Aperture.Dflt);
            m_text.Add("@Autofocus", Str.Autofocus.Dflt);
            m_text.Add("@Detect Aperture Range", Str.Detect_Aperture_Range.Dflt);
            m_text.Add("@Detect Focus Range", Str.Detect_Focus_Range.Dflt);
            m_text.Add("@Detect Z axis Range", Str.Detect_Z_axis_Range.Camera);
            m_text.Add("@Camera Resolution: {0} x {1} {2}", Str.Camera_Resolution_R0_x_R1_R2.Dflt);
            m_text.Add("@Color", Str.Color.Dflt);
            m_text.Add("@Focus", Str.Focus.Camera);
            m_text.Add("@Focus and Aperture", Str.Focus_and_Aperture.Dflt);
            m_text.Add("@Focus / Aperture / Z axis", Str.Focus_Aperture_Z_axis.Title);
            m_text.Add("@Monochrome", Str.Monochrome.Dflt);
            m_text.Add("@Redetect Focus Range", Str.Redetect_Focus_Range.Dflt);
            m_text.Add("@Redetect Aperture Range", Str.Redetect_Aperture_Range.Dflt);
            m_text.Add("@Redetect Z axis Range", Str.Redetect_Z_axis_Range.Camera);
            m_text.Add("@Z axis", Str.Z_axis.Camera);

            ReSetText();
        }
        /// <summary>
        /// Chooses the colour or monochrome word from the sensor type for the resolution label. A
        /// calibrate button whose range is still negative starts as "Detect" and also receives the
        /// "Redetect" text through JoinLayoutText; UpdateUI changes it to "Redetect" once a range
        /// exists.
        /// </summary>
        private void ReSetText() {
            bool isColor = LaneConfiguration.Instance().SensorConfiguration[_sensorIndex].SensorType == Enm.SensorTypes.FRONT_COLOR;
            var txtMode = isColor ? GetText("@Color") : GetText("@Monochrome");
            this.lblCameraRes.Text = GetText("@Camera Resolution: {0} x {1} {2}", (ArgBase)_sensorWidth, (ArgBase)_sensorHeight, (ArgBase)(Selmerix.Localization.Name)txtMode);
            this.Text = Title = GetText("@Focus / Aperture / Z axis");
            this.chart1.Text = "";
            this.btnAutoFocus.Text = GetText("@Autofocus");
            this.lblAperture.Text = GetText("@Aperture");
            this.lblFocus.Text = GetText("@Focus");
            this.lblZaxis.Text = GetText("@Z axis");
            if (m_sensorConfig.ApertureRange < 0) {
                this.btnCalibrateAperture.Text = GetText("@Detect Aperture Range");
                this.btnCalibrateAperture.JoinLayoutText(GetText("@Redetect Aperture Range"));
            } else {
                this.btnCalibrateAperture.Text = GetText("@Redetect Aperture Range");
            }
            if (m_sensorConfig.FocusRange < 0) {
                this.btnCalibrateFocus.Text = GetText("@Detect Focus Range");
                this.btnCalibrateFocus.JoinLayoutText(GetText("@Redetect Focus Range"));
            } else {
                this.btnCalibrateFocus.Text = GetText("@Redetect Focus Range");
            }
            if (m_sensorConfig.ZaxisRange < 0) {
                this.btnCalibrateZaxis.Text = GetText("@Detect Z axis Range");
                this.btnCalibrateZaxis.JoinLayoutText(GetText("@Redetect Z axis Range"));
            } else {
                this.btnCalibrateZaxis.Text = GetText("@Redetect Z axis Range");
            }
        }
        private string GetText(string sKeyFormat, params ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }    
        # endregion

        # region Overrides

        /// <summary>
        /// Shutdown order matters: the shutdown handle is set first so the image thread leaves its
        /// loop. The thread is joined for up to 10 s, then aborted and given 2 s more. Only after
        /// that are the stepper, the wait handles the thread used, the previous image and the
        /// imaging session released.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    if (components != null) components.Dispose();
                    if (m_whShutdown != null) m_whShutdown.Set();
                    try {
                        using (new HourGlass()) {
                            if (!_thread.Join(10000)) {
                                Log.writeIntWrn(Msg.L("@Thread did not shut down after 10 seconds; thread state:" + _thread.ThreadState));
                                try {
                                    _thread.Abort();
                                    if (!_thread.Join(2000)) {
                                        Log.writeIntWrn(Msg.L("@Thread did not abort after 2 seconds; thread state:" + _thread.ThreadState));
                                    }
                                } catch (Exception e) {
                                    Log.writeIntErr(Msg.L("@Thread abort failed; thread state:" + _thread.ThreadState + "; exception:" + e.Message));
                                }
                            }
                            if (_stepperDevice != null)
                                _stepperDevice.Dispose();
                            tmrSnap.Enabled = false;
                            if (m_whNewImage != null) m_whNewImage.Close();
                            if (m_whPause != null) m_whPause.Close();
                            if (m_whPauseRecvd != null) m_whPauseRecvd.Close();
                            if (m_whShutdown != null) m_whShutdown.Close();
                            if (m_whSnapNewImage != null) m_whSnapNewImage.Close();
                            if (m_whStart != null) m_whStart.Close();
                            if (m_prevImage != null) m_prevImage.Dispose();
                            if (m_offlineImagingSession != null) m_offlineImagingSession.Close();
                        }
                    } catch (Exception e) {
                        // If the default handler asks for a rethrow the exception propagates;
                        // otherwise disposal continues into base.Dispose.
                        if (DefaultExceptionHandler.Handle(e)) throw;
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        # endregion

        # region Implementation

        /// <summary>
        /// For each axis, an undetected range or missing control gives a zeroed, disabled slider
        /// with maximum DEFAULT_RANGE, and its calibrate button is enabled only when the axis has
        /// control. Otherwise the slider maximum is set before its value, so the clamped position
        /// lies inside the new range when it is assigned.
        /// </summary>
        private void UpdateUI() {
            if (_FocusRangeMax < 0 || !_HasFocus) {
                sliderFocus.Value = 0;
                sliderFocus.Maximum = DEFAULT_RANGE;
                sliderFocus.Enabled = false;
                this.btnAutoFocus.Enabled = false;
                lblFocus.Enabled = false;
                this.btnCalibrateFocus.Enabled = _HasFocus;
            } else {
                sliderFocus.Maximum = _FocusRangeMax;
                sliderFocus.Value = _FocusPosition;
                sliderFocus.Enabled = true;
                this.btnAutoFocus.Enabled = true;
                lblFocus.Enabled = true;
                this.btnCalibrateFocus.Text = GetText("@Redetect Focus Range");
            }
            if (_ApertureRangeMax < 0 || !_HasAperture) {
                sliderAperture.Value = 0;
                sliderAperture.Maximum = DEFAULT_RANGE;
                sliderAperture.Enabled = false;
                lblAperture.Enabled = false;
                this.btnCalibrateAperture.Enabled = _HasAperture;
            } else {
                sliderAperture.Maximum = _ApertureRangeMax;
                sliderAperture.Value = _AperturePosition;
                sliderAperture.Enabled = true;
                lblAperture.Enabled = true;
                this.btnCalibrateAperture.Text = GetText("@Redetect Aperture Range");
            }

            if (_ZaxisRangeMax < 0 || !_HasZaxis) {
                sliderZaxis.Value = 0;
                sliderZaxis.Maximum = DEFAULT_RANGE;
                sliderZaxis.Enabled = false;
                lblZaxis.Enabled = false;
                this.btnCalibrateZaxis.Enabled = _HasZaxis;
            } else {
                sliderZaxis.Maximum = _ZaxisRangeMax;
                sliderZaxis.Value = _ZaxisPosition;
                sliderZaxis.Enabled = true;
                lblZaxis.Enabled = true;
                this.btnCalibrateZaxis.Text = GetText("@Redetect Z axis Range");
            }
        }

        /// <summary>
        /// Drives all three motors to the positions stored in the part program, showing the
        /// hourglass while they move.
        /// </summary>
        private void PositionMotors() {
            using (new HourGlass()) {

                PositionMotors(_FocusPosition, _AperturePosition, _ZaxisPosition);
            }
        }

        private void Event_tmrSnap_Tick(object sender, EventArgs e) {
        }

        /// <summary>
        /// Runs on the background thread started by the constructor until m_whShutdown is set.
        /// Exceptions other than an abort go to the default handler.
        /// </summary>
        private void ImageUpdateThread() {
            try {

                TraceLine("ImageUpdateThread starts.");

                WaitHandle[] wha = new WaitHandle[] {
                        m_whSnapNewImage,
                        m_whPause,
                        m_whShutdown
                };

                bool running = true;
                while (running) {
                    // WaitAny returns the lowest signalled index, so a snap request wins over a
                    // pause and a pause over shutdown. WaitTimeout after 250 ms idle also triggers
                    // a grab, which keeps the preview refreshing.
                    int i = WaitHandle.WaitAny(wha, 250);

                    switch (i) {
                    case 0: // Snap
                        GetAnImageFromTheRT();
                        break;

                    case 1: // Pause
                        // when this thread receives a Pause (WaitHandle wha[1]) event,
                        // it will set the m_whPauseRecvd event handle and then start
                        // waiting for the Start event
                        m_whPauseRecvd.Set();
                        // Blocks with no timeout; while paused the thread does not see
                        // m_whShutdown until m_whStart is set, which autofocus does in its finally
                        // block.
                        m_whStart.WaitOne();

                         break;

                    case 2: // Shutdown
                         running = false;   // will terminate the while loop
                         break;

                    default:
                        // on timeout, get the next image from the RT
                        if (i == WaitHandle.WaitTimeout) GetAnImageFromTheRT();

                        break;
                    }
                }

                TraceLine("ImageUpdateThread exits.");
            } catch (ThreadAbortException e) {
                // The runtime rethrows ThreadAbortException at the end of this catch, so the
                // thread still ends after logging.
                TraceLine_Forced("ImageUpdateThread ABORTED!");
            } catch (Exception e) {
                TraceLine_Forced("ImageUpdateThread ERROR: " + e.Message);
                if (DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <summary>
        /// Returns true as soon as any ring pixel's ARGB value differs from m_prevImage. If none
        /// differ, it still returns true when the integer-averaged red channel is 0 or 255. For
        /// example, 31 pixels with R=0 and one with R=31 sum to 31, and 31/32 = 0 gives true.
        /// </summary>
        private bool ImageChanged(Bitmap currentImage) {
            bool rc = false;
            int avgR = 0;
            for (int i = 0; i < _prevPixelsChkPts.Length; ++i) {
                // add the R component to avgR
                avgR += currentImage.GetPixel(_prevPixelsChkPts[i].X, _prevPixelsChkPts[i].Y).R;

                // compare the two pixels to see if they are identical
                if (currentImage.GetPixel(_prevPixelsChkPts[i].X, _prevPixelsChkPts[i].Y).ToArgb()
                    != m_prevImage.GetPixel(_prevPixelsChkPts[i].X, _prevPixelsChkPts[i].Y).ToArgb())
                {
                    rc = true;
                    break;
                }
            }
            
            // if we think the image hasn't changed, see if the selected pixels are very bright or very dark
            // which might indicate we're seeing a bogus image.
            if (!rc) {
                // The red sum is complete here because this branch is reached only when the loop
                // did not break.
                avgR /= _prevPixelsChkPts.Length;
                if (avgR == 0 || avgR == 255) rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Requests one snap, then polls the offline image every 50 ms until ImageChanged accepts
        /// it or 5000 ms pass. Whatever frame was fetched last is shown either way. It returns true
        /// only when a changed frame arrived. Callers are the image thread and, while that thread
        /// is paused, autofocus on the UI thread.
        /// </summary>
        private bool GetAnImageFromTheRT() {
            bool rc = false;
            Bitmap newImage;
            bool dummyImage = true;

            ImageCommands.Instance().SingleSnapOfflineImage(m_offlineImagingSession);
            Stopwatch sw = new Stopwatch();
            sw.Start();

            do {
                Thread.Sleep(50);
                newImage = ImageCommands.Instance().GetOfflineImage(_sensorIndex, _sensorWidth, _sensorHeight);
                if (ImageChanged(newImage)) {
                    // The accepted frame is copied into m_prevImage so the next call compares
                    // against it.
                    m_prevImage.Dispose();
                    m_prevImage = new Bitmap(newImage);

                    dummyImage = false;
                }
            } while (dummyImage && sw.ElapsedMilliseconds < NEW_IMAGE_TIMEOUT_MS) ;

            // we need to make a copy of the image to avoid both remoting and threading issues
            Bitmap img = new Bitmap(_sensorWidth, _sensorHeight, PixelFormat.Format32bppArgb);
            // The whole sensor frame is scaled into the top-left picture-box-sized area of a
            // sensor-sized bitmap. With the 640x480 box and a 1280x960 sensor, the frame fills
            // only the 640x480 corner, which is the region autofocus later samples.
            using (Graphics gfx = Graphics.FromImage(img)) {
                gfx.DrawImage(newImage,
                    new Rectangle(0, 0, picPart.Width, picPart.Height),
                    new Rectangle(0, 0, _sensorWidth, _sensorHeight),
                    GraphicsUnit.Pixel);
            }
            // Both calls post through BeginInvoke from the image thread and run in posting order,
            // so the new image is in place before the repaint signals m_whNewImage. From the UI
            // thread they run synchronously.
            SetPartImage(img);
            ImageRefresh();

            rc = !dummyImage;
            return rc;
        }

        /// <summary>
        /// Repaints on the UI thread and only then sets m_whNewImage, so a waiter knows the frame
        /// is visible.
        /// </summary>
        private void ImageRefresh() {
            if (this.InvokeRequired) {
                this.BeginInvoke(new Action(ImageRefresh));
                return;
            }

            picPart.Refresh();
            m_whNewImage.Set();
        }

        /// <summary>
        /// The new image is assigned before the old one is disposed, so the picture box never holds
        /// a disposed bitmap.
        /// </summary>
        private void SetPartImage(Bitmap img) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new Action<Bitmap>(SetPartImage), img);
                return;
            }

            Image old = picPart.Image;
            picPart.Image = img;
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Marshals to the UI thread when needed. It records the operation, switches the focus,
        /// aperture and autofocus buttons to action behaviour, and disables OK, Cancel and the
        /// focus and aperture sliders until EndOperation.
        /// </summary>
        private void BeginOperation(Operation operation) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new Action<Operation>(BeginOperation), operation);
                return;
            }
            
            // disable operation buttons and close button
            m_activeOperation = operation;
            this.btnCalibrateAperture._Behavior = ButtonBehavior.ActionButton;
            this.btnCalibrateFocus._Behavior = ButtonBehavior.ActionButton;
            this.btnAutoFocus._Behavior = ButtonBehavior.ActionButton;

            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;

            sliderAperture.Enabled = false;
            sliderFocus.Enabled = false;
        }
        /// <summary>
        /// Marshals to the UI thread. In no-hardware mode a still-negative range gets a fixed
        /// value: 120 for focus and 150 for aperture or Z. UpdateUI then enables that slider, for
        /// example with maximum 120.
        /// </summary>
        private void EndOperation() {

            if (this.InvokeRequired) {
                this.BeginInvoke(new Action(EndOperation));
                return;
            }

            switch (m_activeOperation) {
            case Operation.CalibrateFocusRange:
                if (_noHardware && _FocusRangeMax < 0)
                    m_sensorConfig.FocusRange = 120;
                break;

            case Operation.CalibrateApertureRange:
                if (_noHardware && _ApertureRangeMax < 0)
                    m_sensorConfig.ApertureRange = 150;
                break;

            case Operation.CalibrateZaxisRange:
                if (_noHardware && _ZaxisRangeMax < 0)
                    m_sensorConfig.ZaxisRange = 150;
                break;

            case Operation.None:
            default:
                break;
            }

            m_activeOperation = Operation.None;

            // Moves the motors back to the stored positions (a no-op without hardware). It then
            // pumps pending messages before UpdateUI rebuilds the sliders and all four buttons are
            // restored and unpressed.
            PositionMotors();
            Application.DoEvents();

            UpdateUI();

            this.btnCalibrateAperture._Behavior = ButtonBehavior.MenuButton;
            this.btnCalibrateFocus._Behavior = ButtonBehavior.MenuButton;
            this.btnAutoFocus._Behavior = ButtonBehavior.MenuButton;
            this.btnCalibrateZaxis._Behavior = ButtonBehavior.MenuButton;
            this.btnCalibrateAperture._IsPressed = false;
            this.btnCalibrateFocus._IsPressed = false;
            this.btnAutoFocus._IsPressed = false;
            this.btnCalibrateZaxis._IsPressed = false;

            this.buttonOK.Enabled = true;
            this.buttonCancel.Enabled = true;
        }

        /// <summary>
        /// The operation is stored before the thread starts because the new thread reads
        /// m_activeOperation to begin it.
        /// </summary>
        private void SimulateOperation(Operation operation) {
            
            m_activeOperation = operation;

            // start a thread to wait 5 seconds and call EndOperation
            Thread t = new Thread(ThreadSimulateOperation);
            t.Start();

        }

        /// <summary>
        /// Runs on its own thread, so BeginOperation and EndOperation post themselves to the UI
        /// thread through BeginInvoke. The five-second sleep keeps the controls locked for that
        /// time.
        /// </summary>
        private void ThreadSimulateOperation() {
            try {

                Thread.CurrentThread.Name = "SimulateOperationThread";
                BeginOperation(m_activeOperation);
                using (new HourGlass()) {
                    Thread.Sleep(5000);
                }
                EndOperation();
                TraceLine("SimulateOperationThread exits.");

            } catch (ThreadAbortException e) {
                TraceLine_Forced("SimulateOperationThread ABORTED!");
            } catch (Exception e) {
                TraceLine_Forced("SimulateOperationThread ERROR: " + e.Message);
                if (DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <summary>
        /// Runs entirely on the UI thread; the sleep and GetRange block the form while the
        /// non-modal notice is shown. BeginOperation runs synchronously here because no invoke is
        /// required.
        /// </summary>
        private void Event_btnCalibrateFocus_Click(object sender, EventArgs e) {
            if (_noHardware) {
                SimulateOperation(Operation.CalibrateFocusRange);
                return;
            }

            PMessageBoxNonModal mb = new PMessageBoxNonModal();
            mb.SetPreferredTopOffset(50);
            mb.Show(
                Msg.S(Str.The_system_is_finding_the_focus_range_.Dflt),
                Msg.F(Str.Please_Wait_.Dflt),
                MessageBoxIcon.Asterisk
            );
            // delay to allow the operator to read the message;
            // in the real hardware environment the calibration will probably take longer
            Thread.Sleep(DEFAULT_RANGE);

            BeginOperation(Operation.CalibrateFocusRange);

            try {
                using (new HourGlass()) {
                    // get the max value
                    try {
                        _FocusRangeMax = _stepperDevice.GetRange(CP.StepperDevice.Motor.FOCUS);
                    } catch (Exception ex) {
                        // A rethrow request leaves the inner block for the outer catch. Otherwise
                        // the original range is restored and the failure is shown.
                        if (DefaultExceptionHandler.Handle(ex)) throw;
                        _FocusRangeMax = _focusRangeOrig;
                        mb.Close();
                        PMsg.Show(Msg.S(Str.Calibration_Failed.Dflt), Msg.F(Str.Error.Dflt), PMsgBoxIcon.Error);
                    }
                    // move the focus motor to the current focus position
                    _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, _FocusPosition);

                    // update the slider
                    sliderFocus.Maximum = _FocusRangeMax;
                    // The focus motor and slider take the position after clamping against the new
                    // range; a negative range makes _FocusPosition read 0.
                    sliderFocus.Value = _FocusPosition;
                }

                // show the result
                Selmerix.Localization.LocalizableMsg msg;
                // A negative range is reported as undetermined; otherwise the message shows the
                // range from 0 to the detected maximum.
                if (_FocusRangeMax < 0) {
                    msg = Msg.S(Str.Camera_focus_range_was_not_determined_.Dflt);
                } else {
                    msg = Msg.F(Str.Detected_Focus_Range_eq_R0_R1.Dflt, (ArgBase)0, (ArgBase)_FocusRangeMax);
                }
                mb.Close();
                PMsg.Show(msg);

            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            // Runs after a handled exception as well as on success; it is skipped only when the
            // handler asks for a rethrow.
            EndOperation();
        }

        /// <summary>
        /// Same flow as focus detection, but a GetRange failure is not passed to the default
        /// handler. It restores the original aperture range and shows the exception text in the
        /// error box.
        /// </summary>
        private void Event_btnCalibrateAperture_Click(object sender, EventArgs e) {
            if (_noHardware) {
                SimulateOperation(Operation.CalibrateApertureRange);
                return;
            }

            PMessageBoxNonModal mb = new PMessageBoxNonModal();
            mb.SetPreferredTopOffset(50);
            mb.Show(
                Msg.S(Str.The_system_is_finding_the_aperture_range_.Dflt),
                Msg.F(Str.Please_Wait_.Dflt),
                MessageBoxIcon.Asterisk
            );
            // delay to allow the operator to read the message;
            // in the real hardware environment the calibration will probably take longer
            Thread.Sleep(DEFAULT_RANGE);

            BeginOperation(Operation.CalibrateApertureRange);

            try {
                using (new HourGlass()) {
                    try {
                        _ApertureRangeMax = _stepperDevice.GetRange(CP.StepperDevice.Motor.APERTURE);
                    } catch (Exception ex) {
                        _ApertureRangeMax = _apertureRangeOrig;
                        RecursiveMsgList msg = new RecursiveMsgList();
                        msg.Add(Msg.F(Str.Calibration_Failed.Dflt));
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(Msg.F(Str.Message_R0_.Dflt, (ArgBase)(Selmerix.Localization.Literal)ex.Message));
                        mb.Close();
                        PMsg.Show(msg, Msg.F(Str.Error.Dflt), PMsgBoxIcon.Error);
                    }
                    // move the aperture motor to the current aperture position
                    _stepperDevice.GotoPosition(CP.StepperDevice.Motor.APERTURE, _AperturePosition);

                    // update the slider
                    sliderAperture.Maximum = _ApertureRangeMax;
                    sliderAperture.Value = _AperturePosition;
                }

                // show the result
                Selmerix.Localization.LocalizableMsg msg2;
                if (_ApertureRangeMax < 0) {
                    msg2 = Msg.S(Str.Camera_aperture_range_was_not_determined_.Dflt);
                } else {
                    msg2 = Msg.F(Str.Detected_Aperture_Range_eq_R0_R1.Dflt, (ArgBase)0, (ArgBase)_ApertureRangeMax);
                }
                mb.Close();
                PMsg.Show(msg2);

            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            EndOperation();

        }

        /// <summary>
        /// Logs a sampling coordinate that fell outside the image; the sample then counts as red 0.
        /// </summary>
        private void DumpInvalidPixel(int xPix, int yPix, int wImg, int hImg) {
            TraceLine("Invalid pixel: " + xPix + ", " + yPix + "; image size: " + wImg + ", " + hImg);
        }

        /// <summary>
        /// Sweeps focus from 0 in 21 steps of range/20 using integer division. Range 1000 gives
        /// steps 0, 50 … 1000, range 125 gives 0, 6 … 120, and a range below 20 gives 21 samples at
        /// 0. Each step's sharpness is plotted and the motor ends at the best position.
        /// </summary>
        private void Event_btnAutoFocus_Click(object sender, EventArgs e) {
            if (_noHardware) {
                SimulateOperation(Operation.AutoFocus);
                return;
            }
            try {
                BeginOperation(Operation.AutoFocus);
                using (new HourGlass()) {
                    _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, 0);
                    int inc = _FocusRangeMax/20;
                    int pos = 0;
                    bool error = false;
                    Stopwatch sw = new Stopwatch();

                    // clear any previous chart data
                    chart1.Series[0].Points.Clear();
                    chart1.Series[0].EmptyPointStyle.BorderWidth = 0;
                    chart1.Series[0].EmptyPointStyle.MarkerStyle = Charting.MarkerStyle.None;
                    chart1.ChartAreas[0].AxisX.Minimum = 0;

                    // "junk" point to set the chart's X-axis
                    chart1.Series[0].Points.AddXY(_FocusRangeMax, Double.NaN);
                    chart1.Visible = true;
                    
                    // pause the image thread
                    m_whPause.Set();
                    m_whPauseRecvd.WaitOne(NEW_IMAGE_TIMEOUT_MS);
                    try {

                    // generate some charting data
                    for (int i = 0; i <= 20 && !error; i++) {
                        _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, pos);
                        m_whNewImage.Reset();

                        // grab a new image
                        if (!GetAnImageFromTheRT()) {
                            PMsg.Show(Msg.S(Str.Autofocus_timeout_no_image_arrived_after_R0_seconds_.Dflt, (ArgBase)5));
                            error = true;
                            break;
                        }

                        // loop until a new image is available
                        do {
                            Application.DoEvents();
                        } while (!m_whNewImage.WaitOne(1000));
                        Application.DoEvents();

                        // Get another image after a new position to avoid blurriness 
                        m_whNewImage.Reset();
                        // A second frame is taken after the motor move so the measured image
                        // reflects the new position.
                        if (!GetAnImageFromTheRT()) {
                            PMsg.Show(Msg.S(Str.Autofocus_timeout_no_image_arrived_after_R0_seconds_.Dflt, (ArgBase)5));
                            error = true;
                            break;
                        }
                        Application.DoEvents();
                        sw.Reset();
                        sw.Start();
                        bool measured = false;
                        do {
                            Application.DoEvents();

                            // wait for the image to be updated
                            if (m_whNewImage.WaitOne(1000)) {
                                Bitmap img = (Bitmap)picPart.Image;
                                int width = picPart.Width;
                                int height = picPart.Height;

                                // calculate the sharpness at this position
                                double pixelDiff = 0;
                                double maxDiff = 0;
                                double newAverage = 0;
                                // Samples the middle row from (width-height)/2 and compares each
                                // red value with the pixel 8 to the right. With a 640x480 box, x
                                // runs from 80 to 552 on row 240, giving 473 differences. Their
                                // sum divided by 10 and then by height-8 (472) is the sharpness
                                // value.
                                int startPixel = ((width - height) / 2);
                                int xPixMin = 0;
                                int xPixMax = img.Width;
                                int yPixMin = 0;
                                int yPixMax = img.Height;
                                // run straight horizontally across the middle row, from the start pixel
                                for (int rowPixel = startPixel; rowPixel <= ((height + startPixel) - 8); rowPixel++) {
                                    int xPix1 = rowPixel;
                                    int yPix1 = height / 2;
                                    int xPix2 = rowPixel + 8;
                                    int yPix2 = height / 2;
                                    bool pixel1_valid = (((xPixMin <= xPix1) && (xPix1 < xPixMax)) && ((yPixMin <= yPix1) && (yPix1 < yPixMax)));
                                    bool pixel2_valid = (((xPixMin <= xPix2) && (xPix2 < xPixMax)) && ((yPixMin <= yPix2) && (yPix2 < yPixMax)));
                                    var r1 = pixel1_valid ? img.GetPixel(xPix1, yPix1).R : (byte)0;
                                    var r2 = pixel2_valid ? img.GetPixel(xPix2, yPix2).R : (byte)0;
                                    pixelDiff = Math.Abs((double)r1 - (double)r2);

                                    // sum historical average to weight further 1/10 in metric value
                                    newAverage = newAverage + pixelDiff / 10;

                                    // normalize the value for readability (don't need this part)
                                    pixelDiff = pixelDiff / 255.0 * 100;
                                    if (pixelDiff > maxDiff)
                                        maxDiff = pixelDiff;
                                    if (!pixel1_valid) DumpInvalidPixel(xPix1, yPix1, img.Width, img.Height);
                                    if (!pixel2_valid) DumpInvalidPixel(xPix2, yPix2, img.Width, img.Height);
                                }

                                if (height != 8)
                                    newAverage = newAverage / (height - 8);

                                // add a new data point to our data-series
                                chart1.Series[0].Points.AddXY(pos, newAverage);
                                measured = true;
                                break;
                            }
                        } while (sw.ElapsedMilliseconds <= 5000);

                        if (!measured) {
                            PMsg.Show(Msg.S(Str.Autofocus_timeout_no_image_arrived_after_R0_ms_.Dflt, (ArgBase)NEW_IMAGE_TIMEOUT_MS));
                            error = true;
                        }
                        pos += inc;
                    }

                    if (!error) {
                        // iterate through all our data points on the chart above to find the one with 
                        //  the greatest sharpness value (max_y) and take the associated position (max_x)
                        Application.DoEvents();

                        double posMBF = 0;                                                  // position of maximum sharpness
                        double mbfValue = 0;                                                // maximum sharpness
                        // Picks the highest sharpness; with strict > the lowest position wins a
                        // tie, and if every value is 0 the position stays 0.
                        foreach (Charting.DataPoint pt in this.chart1.Series[0].Points) {
                            if (pt.YValues[0] > mbfValue) {                                 // "higher is better" for this chart
                                mbfValue = pt.YValues[0];                                   // max_y
                                posMBF = pt.XValue;                                         // position of max_y (max_x)
                            }
                        }

                        // Update the image focus to the sharpest position
                        _FocusPosition = (int)posMBF;
                        sliderFocus.Value = (int)posMBF;
                        Application.DoEvents();
                        _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, (int)posMBF);
                        PMsg.Show(Msg.F(Str.Autofocus_Position_eq_R0.Dflt, (ArgBase)posMBF));
                    }
                    } finally {
                    // Runs even after a timeout or exception: it hides the chart and releases the
                    // image thread from its pause.
                    chart1.Visible = false;
                    m_whStart.Set();
                    }
                }
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            EndOperation();
        }

        /// <summary>
        /// The position is stored in the part program before the hardware check, so it is kept even
        /// in no-hardware mode.
        /// </summary>
        private void Event_sliderFocus_MouseUp(object sender, MouseEventArgs e) {
            try {
                _FocusPosition = sliderFocus.Value;
                if (_noHardware) return;
                _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, sliderFocus.Value);
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_sliderAperture_MouseUp(object sender, MouseEventArgs e) {
            try {
                _AperturePosition = sliderAperture.Value;
                if (_noHardware) return;
                _stepperDevice.GotoPosition(CP.StepperDevice.Motor.APERTURE, sliderAperture.Value);
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Saves the shared configuration, including any ranges written during this session, and
        /// the current part program.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e) {
            // Stop streaming offline images so the OfflineImagingSession can be closed when frmFocusAperture is disposed
            RC.Instance().StopOfflineTriggerCalibration(_sensorIndex);

            Cfg.Instance().Save();
            InspectionManager.Instance().SaveCurrentPart();
            base.OnOK(sender, e);
        }

        /// <summary>
        /// The motors are driven back to the original positions first. The original ranges and
        /// positions then overwrite any values that detection, autofocus or the sliders wrote into
        /// the shared configuration, and both are saved.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e) {
            // Stop streaming offline images so the OfflineImagingSession can be closed when frmFocusAperture is disposed
            RC.Instance().StopOfflineTriggerCalibration(_sensorIndex);

            using (new HourGlass()) {
                PositionMotors(_focusPositionOrig, _aperturePositionOrig, _zaxisPositionOrig);   // put motors back the way they were
                _FocusRangeMax = _focusRangeOrig;
                _ApertureRangeMax = _apertureRangeOrig;
                _ZaxisRangeMax = _zaxisRangeOrig;
                _FocusPosition = _focusPositionOrig;
                _AperturePosition = _aperturePositionOrig;
                _ZaxisPosition = _zaxisPositionOrig;
                Lcfg.Instance().Save();
                InspectionManager.Instance().SaveCurrentPart();
            }
            base.OnCancel(sender, e);
        }

        /// <summary>
        /// Does nothing without hardware and skips any axis the sensor has no control for.
        /// </summary>
        private void PositionMotors(int focusPos, int aperturePos, int zaxisPos) {
            if (_noHardware) return;
            if (_HasFocus) {
                _stepperDevice.GotoPosition(CP.StepperDevice.Motor.FOCUS, focusPos);
            }
            if (_HasAperture) {
                _stepperDevice.GotoPosition(CP.StepperDevice.Motor.APERTURE, aperturePos);
            }
            if (_HasZaxis) {
                _stepperDevice.GotoPosition(CP.StepperDevice.Motor.ZAXIS, zaxisPos);
            }
        }

        private void TraceLine(string fmt, params object[] args) {
            TraceLine(TracingFlags.INSPECT, fmt, args);
        }

        private void TraceLine_Forced(string fmt, params object[] args) {
            TraceLine(TracingFlags.ALL, fmt, args);
        }
        /// <summary>
        /// Writes when the given flags are enabled in tracing; TracingFlags.ALL always writes,
        /// which is how TraceLine_Forced bypasses the tracing settings.
        /// </summary>
        private void TraceLine(TracingFlags flags, string fmt, params object[] args) {
            if (Tracing.FlagsSet(flags) || (flags == TracingFlags.ALL)) {
                DebugOut.TraceLine("Focus/Aperture", fmt, args);
            }
        }
        /// <summary>
        /// Follows the aperture detection flow for the Z motor. The slider shows the stored Z
        /// position while the motor sits at the range end, until EndOperation's PositionMotors
        /// moves it back to the stored position.
        /// </summary>
        private void Event_btnCalibrateZaxis_Click(object sender, EventArgs e) {
            if (_noHardware) {
                SimulateOperation(Operation.CalibrateZaxisRange);
                return;
            }

            PMessageBoxNonModal mb = new PMessageBoxNonModal();
            mb.SetPreferredTopOffset(50);
            mb.Show(
                Msg.S(Str.The_system_is_finding_the_camera_s_Z_axis_range_.Dflt),
                Msg.F(Str.Please_Wait_.Dflt),
                MessageBoxIcon.Asterisk
            );
            // delay to allow the operator to read the message;
            // in the real hardware environment the calibration will probably take longer
            Thread.Sleep(DEFAULT_RANGE);

            BeginOperation(Operation.CalibrateZaxisRange);

            try {
                using (new HourGlass()) {
                    try {
                        _ZaxisRangeMax = _stepperDevice.GetRange(CP.StepperDevice.Motor.ZAXIS);
                    } catch (Exception ex) {
                        _ZaxisRangeMax = _zaxisRangeOrig;
                        RecursiveMsgList msg = new RecursiveMsgList();
                        msg.Add(Msg.F(Str.Calibration_Failed.Dflt));
                        msg.Add(SpacingMsg.NewLine);
                        msg.Add(Msg.F(Str.Message_R0_.Dflt, (ArgBase)(Selmerix.Localization.Literal)ex.Message));
                        mb.Close();
                        PMsg.Show(msg, Msg.F(Str.Error.Dflt), PMsgBoxIcon.Error);
                    }
                    // move the Z axis motor to the end of its range
                    _stepperDevice.GotoPosition(CP.StepperDevice.Motor.ZAXIS, _ZaxisRangeMax);

                    // update the slider
                    sliderZaxis.Maximum = _ZaxisRangeMax;
                    sliderZaxis.Value = _ZaxisPosition;
                }

                // show the result
                Selmerix.Localization.LocalizableMsg msg2;
                if (_ZaxisRangeMax < 0) {
                    msg2 = Msg.S(Str.Camera_Z_axis_range_was_not_determined_.Dflt);
                } else {
                    msg2 = Msg.F(Str.Detected_camera_Z_axis_Range_eq_R0_R1.Dflt, (ArgBase)0, (ArgBase)_ZaxisRangeMax);
                }
                mb.Close();
                PMsg.Show(msg2);

            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            EndOperation();
        }

        /// <summary>
        /// Stores the Z position in the part program, then moves the Z motor only when hardware is
        /// connected.
        /// </summary>
        private void Event_sliderZaxis_MouseUp(object sender, MouseEventArgs e) {
            try {
            _ZaxisPosition = sliderZaxis.Value;
            if (_noHardware) return;
            _stepperDevice.GotoPosition(CP.StepperDevice.Motor.ZAXIS, sliderZaxis.Value);
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        #endregion
    }
}
