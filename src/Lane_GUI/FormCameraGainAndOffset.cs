/*
 * Lets the user tune one camera's gain, offset, RGB gains and, for some users, its exposure while
 * watching its images in an embedded picture box. The constructor opens an offline imaging
 * session, loads stored values from the current part program and lane configuration into the
 * controls, and starts a triggered run. Every control change is sent to the camera at once through
 * RemoteCommands. For a muxed camera, each change is also cached in local fields for whichever mux
 * mode the radio buttons select. OK writes the cached or slider values back and saves both stores.
 * Cancel sends the stored values to the camera again. Immediate run uses a worker thread that
 * hands its cleanup back to the UI thread.
 */
using System;
using System.Windows.Forms;
using Misc.Intellispec;
using RemoteClassLib;
using LaneConfigurationLib;
using InspectionManagerLib;
using System.Drawing;
using Misc.GUI;
using Misc.Exceptions;
using System.Threading;
using GUIElementsLib;
using System.Drawing.Text;
using Selmerix.Localization;
using System.Reflection;
using Misc.Text;
using PopupDialogLib;

namespace Lane_GUI
{
    /// <summary>
    /// This class enables the user to adjust the camera's gain and offset
    /// either from real time images or single snap images.
    /// </summary>
    public partial class FormCameraGainAndOffset : PShadowForm
    {
        #region Variables
        /// <summary>
        /// Localization table filled by SetText and read through GetText; keys are the "@"-prefixed
        /// strings used in ReSetText.
        /// </summary>
        private readonly StrDict m_text                 = new StrDict();

        /// <summary>
        /// Sensor this form edits, fixed in the constructor; every RemoteCommands call and
        /// configuration lookup here is indexed by it, except the white balance request, which uses
        /// the session's active sensor index.
        /// </summary>
        private readonly int m_SensorIndex              = 0;
        /// <summary>
        /// Mux mode 1 RGB gains, used only for muxed cameras: loaded in the constructor, updated by
        /// the RGB slider handlers while camera 1 is selected, and written to the part program by
        /// OnOK. For non-muxed cameras they stay 0 and OnOK reads the sliders instead.
        /// </summary>
        private int localRedGain                        = 0;
        private int localBlueGain                       = 0;
        private int localGreenGain                      = 0;
        /// <summary>
        /// Mux mode 2 counterparts of the RGB gains above, updated while camera 2 is selected and
        /// loaded into the sliders when rbCamera2 becomes checked.
        /// </summary>
        private int localRedGainMux2                    = 0;
        private int localBlueGainMux2                   = 0;
        private int localGreenGainMux2                  = 0;
        /// <summary>
        /// Mono gain and offset per mux mode; same life cycle as the RGB fields, fed by the gain
        /// and offset slider handlers.
        /// </summary>
        private int localMonoGain                       = 0;
        private int localMonoOffset                     = 0;
        private int localMonoGainMux2                   = 0;
        private int localMonoOffsetMux2                 = 0;
        /// <summary>
        /// Exposure per mux mode, read from the lane configuration (not the part program) whatever
        /// the camera type, but written back on OK only for muxed cameras; non-muxed cameras save
        /// m_exposureInfo.Value instead.
        /// </summary>
        private int localExposure                       = 0;
        private int localExposureMux2                   = 0;
        /// <summary>
        /// Guard flags for the two run modes; the Start and Stop methods return early when the flag
        /// already matches, so repeated calls send no duplicate remote commands and start no second
        /// thread.
        /// </summary>
        private bool _IsTriggeredRunning                = false;
        private bool _IsImmediateRunning                = false;
        /// <summary>
        /// Loop condition of the immediate worker thread, set by StopRunImmediate on the UI thread;
        /// the worker checks it after each sleep, while m_whExitThread wakes it from a wait.
        /// </summary>
        private bool _StopImmediate                     = false;
        private bool _IsDualSnap                        = false;
        /// <summary>
        /// Copied from the sensor configuration; ZoomCamera makes offset and RGB gains come from
        /// the preceding sensor index and disables the offset and RGB controls.
        /// </summary>
        private DualSnapTypes _dualSnapType             = DualSnapTypes.NoDualSnap;
        private readonly RemoteCommands.CameraIntFeatureInfo m_savedExposureInfo;
        /// <summary>
        /// Last exposure info that the camera reported as OK; ReSetText shows its Min and Max,
        /// valuesChanged and OnOK use its Value for non-muxed cameras. It keeps its default field
        /// values when exposure adjustment is not allowed.
        /// </summary>
        private RemoteCommands.CameraIntFeatureInfo m_exposureInfo;
        /// <summary>
        /// True only when the user passes the tech check and the assembly version does not start
        /// with "5.0"; it gates the exposure panel, the exposure layout in DoLayout, and saving or
        /// restoring exposure.
        /// </summary>
        private bool m_allowAdjustExposure;

        /// <summary>
        /// Set by StopRunImmediate to wake the worker out of WaitAny. Being AutoReset, one wait
        /// consumes the signal; StartRunImmediate resets it because a signal set while the worker
        /// was sleeping is never consumed.
        /// </summary>
        private readonly EventWaitHandle m_whExitThread = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Opened first in the constructor and closed in Dispose; snap requests use it, and it
        /// supplies the image-arrived and white-balance-complete wait handles.
        /// </summary>
        private readonly ImageCommands.OfflineImagingSession m_offlineImagingSession;

        /// <summary>
        /// Worker for the immediate run; null whenever no immediate run is active, cleared either
        /// by StopRunImmediate after Join or by ImmediateRunThreadExit on the UI thread.
        /// </summary>
        private Thread ImmediateRunThread;      // 05/18/2007:  Added for "Continuous Run".

        /// <summary>
        /// Makes Dispose do its cleanup once even if it is called again.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Part program section for this sensor, looked up again on every read; null when no part
        /// program is loaded or it has no section for the sensor, which is why callers test it
        /// before each use and fall back to defaults.
        /// </summary>
        private SensorPartProgram _SensorPartProgram
        {
            get
            {
                InspectionManager inspectionMgr = InspectionManager.Instance();
                InspectionPartProgram thePart = inspectionMgr._CurrentPartProgram;
                if (thePart == null)
                    return null;
                SensorPartProgram sensorPart = thePart.GetSensorPart(SensorID.FromIndex(m_SensorIndex));
                if (sensorPart == null)
                    return null;

                return sensorPart;
            }
        }

        /// <summary>
        /// Returns the actual camera's sensor part, regardless of whether
        /// or not this is a dual snap with a zoom virtual camera.
        /// </summary>
        private SensorPartProgram _RealCameraSensorPartProgram
        {
            get
            {
                InspectionManager inspectionMgr = InspectionManager.Instance();
                InspectionPartProgram thePart = inspectionMgr._CurrentPartProgram;
                if (thePart == null)
                    return null;
                // For a zoom virtual camera the real camera is the preceding sensor; e.g.
                // m_SensorIndex 3 reads the part for sensor index 2.
                int theActualCamera = m_SensorIndex;
                if (_dualSnapType == DualSnapTypes.ZoomCamera)
                    theActualCamera--;
                SensorPartProgram sensorPart = thePart.GetSensorPart(SensorID.FromIndex(theActualCamera));
                if (sensorPart == null)
                    return null;

                return sensorPart;
            }
        }
        #endregion

        /// <summary>
        /// Builds the form for one sensor index and prepares the camera; the statement order below
        /// matters because several property assignments run event handlers that talk to the camera.
        /// </summary>
        public FormCameraGainAndOffset(int SensorIndex)
        {
            // Commence offline image source session
            m_offlineImagingSession = ImageCommands.OfflineImagingSession.Open(
                LaneConfiguration.Instance().NumberOfSensors,
                SensorIndex,
                ImageCommands.OfflineImagingSession.Caller.FormCameraGainAndOffset);

            // The session is opened before the controls exist so it is ready by the time the
            // picture box handle is handed to it further down.
            InitializeComponent();

            // Assigned before any slider value is set below, since the slider handlers send
            // commands indexed by this field.
            m_SensorIndex = SensorIndex;

            //  Determine if the camera is a dual snap camera (and if so what type).
            _IsDualSnap = (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].DualSnapType != DualSnapTypes.NoDualSnap);
            _dualSnapType = LaneConfiguration.Instance().SensorConfiguration[SensorIndex].DualSnapType;

            // While this form is open, dual snap cameras get flag 0 here; OnOK and OnCancel send 1
            // before closing.
            if (_IsDualSnap)
            {
                //  Have the FG disable setting this sensor's FG (use the single exception) 
                //  since the dual snap code will set the FG as needed.
                RemoteCommands.Instance().EnableCameraGainForDualSnap(m_SensorIndex, 0);
            }

            // Both flags start false, so StartRunTriggered further down passes its guard and
            // actually starts the run.
            _IsTriggeredRunning = false;
            _IsImmediateRunning = false;
            btnSingleSnap.Enabled = false;
            if (_IsTriggeredRunning || _IsImmediateRunning)
                chkBoxImmediate.Enabled = false;

            // Keeps the live image above other controls it overlaps in the form.
            picDynamicImage.BringToFront();
            // Equivalent to "not a color sensor, or a zoom camera": both cases lose the RGB
            // sliders and white balance, leaving only gain and offset.
            if (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType != SensorTypes.Color ||
                (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].SensorType == SensorTypes.Color && _dualSnapType == DualSnapTypes.ZoomCamera))
            { 
                lblRedGain.Enabled = false;
                lblGreenGain.Enabled = false;
                lblBlueGain.Enabled = false;

                sliderRedGain.Enabled = false;
                sliderGreenGain.Enabled = false;
                sliderBlueGain.Enabled = false;

                btnWhiteBalance.Enabled = false;
            }

            // A zoom camera also may not change offset; its offset slider shows the real camera's
            // value.
            if (_dualSnapType == DualSnapTypes.ZoomCamera)
            {
                sliderOffset.Enabled = false;
            }

            // Exposure is editable only on cameras that are not dual snap.
            udExposureTime.Enabled = !_IsDualSnap;

            // With no part program, gain and offset show the configuration defaults and RGB gains
            // show 0. If these assignments raise ValueChanged, the handlers send each value to the
            // camera; with no radio button checked yet, a muxed camera's handlers write the Mux2
            // fields, which the block below then overwrites.
            sliderGain.Value    = (_SensorPartProgram == null) ? SensorConfiguration.GainDefault : _SensorPartProgram._Gain;
            sliderOffset.Value = (_SensorPartProgram == null) ? SensorConfiguration.OffsetDefault : 
                                 ( _dualSnapType == DualSnapTypes.ZoomCamera ? _RealCameraSensorPartProgram._Offset : _SensorPartProgram._Offset );
            sliderRedGain.Value = (_SensorPartProgram == null) ? 0 :
                                  ( _dualSnapType == DualSnapTypes.ZoomCamera ? _RealCameraSensorPartProgram._RedGain : _SensorPartProgram._RedGain );
            sliderGreenGain.Value = (_SensorPartProgram == null) ? 0 :
                                  (_dualSnapType == DualSnapTypes.ZoomCamera ? _RealCameraSensorPartProgram._GreenGain : _SensorPartProgram._GreenGain);
            sliderBlueGain.Value = (_SensorPartProgram == null) ? 0 :
                                  (_dualSnapType == DualSnapTypes.ZoomCamera ? _RealCameraSensorPartProgram._BlueGain : _SensorPartProgram._BlueGain);

            // The mode 1 locals copy what the sliders now show, and the mode 2 locals come
            // straight from the part program's Mux2 fields, falling back to 0 rather than the gain
            // or offset defaults.
            if (isMuxedCamera())    //Retrieve stored "Mux 1" and "Mux 2" settings
            {   //Mux mode 1
                localRedGain = sliderRedGain.Value;
                localBlueGain = sliderBlueGain.Value;
                localGreenGain = sliderGreenGain.Value;
                //Mux mode 2
                localRedGainMux2 = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGainMux2;
                localGreenGainMux2 = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGainMux2;
                localBlueGainMux2 = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGainMux2;
                //Gain
                localMonoGain = sliderGain.Value;
                localMonoGainMux2 = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._GainMux2;
                //Offeset
                localMonoOffset = sliderOffset.Value;
                localMonoOffsetMux2 = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._OffsetMux2;
            }
            localExposure = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure;
            localExposureMux2 = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].ExposureMux2;

            // EXPOSURE TIME CONTROL RESTRICTIONS:
            //   - VISIBLE ONLY TO SELMERIX TECH USERS
            //   - INVISIBLE WHEN THIS VERSION IS "5.0", illegal to change it
            string subStringAssembly = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            bool isV5point0 = subStringAssembly.StartsWith("5.0");

            m_allowAdjustExposure = CurrentUser._IsSelmerixTech && !isV5point0;

            tlExposureTime.Visible = m_allowAdjustExposure;
            tlExposureTime.ForeColor = ProjectColors.SelmerixTechOnlyColor;  // Make this stand out.

            // Asks the camera for its exposure range and value. For a muxed camera no radio button
            // is checked yet, so UpdateExposureInfo reads with mux mode 2 selected and then
            // restores setting 0; the returned info is stored even when its result is not OK.
            if (m_allowAdjustExposure)
            {
                // Get the exposure from the camera; tell remote site to get exposure range
                m_savedExposureInfo = m_exposureInfo = UpdateExposureInfo();
            }

            // Set the image window handle
            ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession, SensorIndex, picDynamicImage.Handle);

            // Start the triggered 
            btnRunStop._IsPressed = true;
            StartRunTriggered();

            // Localization
            SetText();

            // Display mux camera controls, if necesssary
            bool isMuxed = (LaneConfiguration.Instance().SensorConfiguration[SensorIndex].MuxedCameraConfiguration > 0);
            // Camera selector radio buttons appear only for muxed cameras.
            groupRadioButtons.Visible = isMuxed;

            // Size image window to maintain aspect ratio
            double aspectRatio;
            // Keeps the image's aspect ratio inside the 640x480 box. E.g. data 1280x1024 gives
            // 1.25, so height becomes 640 / 1.25 = 512; data 1024x1280 gives 0.8, so width becomes
            // 480 * 0.8 = 384. A ratio of exactly 1 takes the taller branch.
            if(isMuxed)
            {   //Muxed window shows entire image, no 'center'
                aspectRatio =   (double)LaneConfiguration.Instance().SensorConfiguration[SensorIndex].DataWidth /
                                (double)LaneConfiguration.Instance().SensorConfiguration[SensorIndex].DataHeight;
                if (aspectRatio > 1)   //Wider
                    picDynamicImage.Size = new Size(picDynamicImage.Size.Width, (int)((double)picDynamicImage.Size.Width / aspectRatio));
                else                        //Taller
                    picDynamicImage.Size = new Size((int)((double)picDynamicImage.Height * aspectRatio), picDynamicImage.Height);

                // Checking camera 1 runs its handler, which selects mux mode 1, loads the mode 1
                // values into the sliders, sends them to the camera and reloads the exposure
                // range.
                rbCamera1.Checked = true;
                MuxCameraSetting = 1;       //Mux mode 1
            }
            //Camera Name (for informational purposes
            lblSensorName.Text =        LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Name;

            new MoveHandle(lblTitle, Color.Red);

            // Enables OK only if the loaded values already differ from the stored ones.
            UpdateUI();
        }

        // -------------------------------------------------------
        // Dispose
        // -------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Closes the imaging session and the exit wait handle and disposes each control;
            // base.Dispose runs on every call, even after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                    if (m_offlineImagingSession != null)
                        m_offlineImagingSession.Close();
                    if (m_whExitThread != null)
                        m_whExitThread.Close();
                    if (picDynamicImage != null)
                        picDynamicImage.Dispose();
                    if (sliderGain != null)
                        sliderGain.Dispose();
                    if (lblGain != null)
                        lblGain.Dispose();
                    if (lblOffset != null)
                        lblOffset.Dispose();
                    if (sliderOffset != null)
                        sliderOffset.Dispose();
                    if (lblRedGain != null)
                        lblRedGain.Dispose();
                    if (sliderRedGain != null)
                        sliderRedGain.Dispose();
                    if (lblGreenGain != null)
                        lblGreenGain.Dispose();
                    if (sliderGreenGain != null)
                        sliderGreenGain.Dispose();
                    if (lblBlueGain != null)
                        lblBlueGain.Dispose();
                    if (sliderBlueGain != null)
                        sliderBlueGain.Dispose();
                    if (btnWhiteBalance != null)
                        btnWhiteBalance.Dispose();
                    if (tlMain != null)
                        tlMain.Dispose();
                    if (ucControlButtons != null)
                        ucControlButtons.Dispose();
                    if (lblTitle != null)
                        lblTitle.Dispose();
                    if (udExposureTime != null)
                        udExposureTime.Dispose();
                    if (lblCaptExposureTime != null)
                        lblCaptExposureTime.Dispose();
                    if (tlExposureTime != null)
                        tlExposureTime.Dispose();
                    if (lblExposureMin != null)
                        lblExposureMin.Dispose();
                    if (lblExposureMax != null)
                        lblExposureMax.Dispose();
                    if (lblEllipsis != null)
                        lblEllipsis.Dispose();
                    if (lblExposureStatus != null)
                        lblExposureStatus.Dispose();
                    if (lbExposureUnits != null)
                        lbExposureUnits.Dispose();
                    if (groupRadioButtons != null)
                        groupRadioButtons.Dispose();
                    if (tlCheckboxGroup != null)
                        tlCheckboxGroup.Dispose();
                    if (rbCamera2 != null)
                        rbCamera2.Dispose();
                    if (rbCamera1 != null)
                        rbCamera1.Dispose();
                    if (btnRunStop != null)
                        btnRunStop.Dispose();
                    if (btnSingleSnap != null)
                        btnSingleSnap.Dispose();
                    if (chkBoxImmediate != null)
                        chkBoxImmediate.Dispose();
                }
                disposed = true;
            }

            base.Dispose(disposing);
        }

        #region Display Form In The Right Position And Size
        // -------------------------------------------------------
        // OnLoad
        //
        // Called after the window handle is created, but before 
        // the form is actually displayed.
        // -------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            // Layout runs once the handle exists and the control sizes are final, including the
            // picture box resize done in the constructor.
            base.OnLoad(e);

            // Perform layout.
            DoLayout();
        }

        /// <summary>
        /// Layout the child controls.
        /// </summary>
        void DoLayout()
        {
            // The form width is the largest of up to three row widths. With the designer sizes:
            // controls table 3+50+954+50+5 = 1062, picture plus white balance
            // 3+46+640+23+50+205+50+5 = 1022, picture plus exposure panel 3+46+640+23+2+389+20+5 =
            // 1128.
            int width;
            // Determine the minimum width.
            {
                width = Padding.Left + tlMain.Margin.Left + tlMain.Width +
                        tlMain.Margin.Right + Padding.Right;
            }

            {
                int width_inner;
                width_inner = Padding.Left + picDynamicImage.Margin.Left + picDynamicImage.Width +
                        picDynamicImage.Margin.Right +
                        btnWhiteBalance.Margin.Left + btnWhiteBalance.Width +
                        btnWhiteBalance.Margin.Right + Padding.Right;

                if (width < width_inner)
                    width = width_inner;
            }

            // A docked control takes its width from its column, so the box is undocked and made
            // narrow to let the panel shrink to its natural width, then docked again to fill it.
            // The status label is held at 100 for the same reason and then stretched to the
            // panel's inner width less its own margins.
            if (m_allowAdjustExposure)
            {
                // Make the exposure box expand as large as it can get.
                udExposureTime.Dock = DockStyle.None;   // un-dock it
                udExposureTime.Width = 100;             //    set Width
                lblExposureStatus.Width = 100;          // Set it wide for now so it measures properly.
                tlExposureTime.PerformLayout();       //    allow it to layout
                udExposureTime.Dock = DockStyle.Top;    //    re-dock it
                lblExposureStatus.Width = tlExposureTime.Width - tlExposureTime.Padding.Left - tlExposureTime.Padding.Right     // Make it as wide as can be.
                    - lblExposureStatus.Margin.Left - lblExposureStatus.Margin.Right;

                int width_inner;
                width_inner = Padding.Left + picDynamicImage.Margin.Left + picDynamicImage.Width +
                        picDynamicImage.Margin.Right +
                        tlExposureTime.Margin.Left + tlExposureTime.Width +
                        tlExposureTime.Margin.Right + Padding.Right;

                if (width < width_inner)
                    width = width_inner;

                // Move the Exposure menu.
                tlExposureTime.Left = (picDynamicImage.Right + picDynamicImage.Margin.Right) + tlExposureTime.Margin.Left;
            }

            // Place the form on the screen
            LayoutHelper.PlaceOnScreen(this, width, Height);
        }
        #endregion

        #region Localization
        // -----------------------------------------------
        // SetText
        // -----------------------------------------------
        private void SetText()
        {
            // Cleared first so calling SetText again does not add the same keys twice.
            m_text.Clear();
            m_text.Add("@Blue Gain", Str.Blue_Gain.Dflt);
            m_text.Add("@Camera {0}", Str.Camera_R0.Dflt);
            m_text.Add("@Camera Gain and Offset", Str.Camera_Gain_and_Offset.Dflt);
            m_text.Add("@Exposure Time", Str.Exposure_Time.Dflt);
            m_text.Add("@Gain", Str.Gain.Camera);
            m_text.Add("@Immediate", Str.Immediate.Image);
            m_text.Add("@Green Gain", Str.Green_Gain.Dflt);
            m_text.Add("@µs", Str.us.Dflt);
            m_text.Add("@Offset", Str.Offset.Camera);
            m_text.Add("@Red Gain", Str.Red_Gain.Dflt);
            m_text.Add("@Run", Str.Run.Images);
            m_text.Add("@Single Snap", Str.Single_Snap.Dflt);
            m_text.Add("@Stop", Str.Stop.Images);
            m_text.Add("@White Balance", Str.White_Balance.Dflt);
            ReSetText();
        }

        // -----------------------------------------------
        // ReSetText
        // -----------------------------------------------
        private void ReSetText()
        {
            // Title label and window caption share one localized string.
            this.Text = lblTitle.Text = GetText("@Camera Gain and Offset");
            btnWhiteBalance.Text =              GetText("@White Balance");
            lblBlueGain.Text =                  GetText("@Blue Gain");
            lblGreenGain.Text =                 GetText("@Green Gain");
            lblRedGain.Text =                   GetText("@Red Gain");
            lblOffset.Text =                    GetText("@Offset");
            lblGain.Text =                      GetText("@Gain");
            lblCaptExposureTime.Text =          GetText("@Exposure Time");
            // Exposure limits are numbers, not localized keys; they come from the last OK camera
            // reading, or the struct's default values if none was read.
            lblExposureMin.Text =               Number.Format(m_exposureInfo.Min);
            lblExposureMax.Text =               Number.Format(m_exposureInfo.Max);
            lbExposureUnits.Text =              GetText("@µs");
            // The same "{0}" key gives both labels, filled with 1 and 2.
            rbCamera1.Text =                    GetText("@Camera {0}", 1);
            rbCamera2.Text =                    GetText("@Camera {0}", 2);
            btnSingleSnap.Text =                GetText("@Single Snap");
            btnRunStop.ClearLayoutTexts();
            btnRunStop._UnpressedText =         GetText("@Run");
            btnRunStop._PressedText =           GetText("@Stop");
            chkBoxImmediate.Text =              GetText("@Immediate");

            // changing texts can change layout
            lblCaptExposureTime.SetLayoutTexts();
            lblExposureMin.SetLayoutTexts();
            lblExposureMax.SetLayoutTexts();
            lbExposureUnits.SetLayoutTexts();
        }

        // -----------------------------------------------
        // GetText
        // -----------------------------------------------
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Looks up the key in m_text and applies any format arguments.
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        // -----------------------------------------------
        // MuxCameraSetting
        // -----------------------------------------------
        private int m_muxCameraSetting = 0;
        /// <summary>
        /// Mux mode selector: 0 turns mux off, 1 and 2 select a mode. The setter sends the value to
        /// the camera on every assignment, even if unchanged. OnOK and OnCancel depend on this:
        /// each Set* call that follows a switch goes to the mode just selected.
        /// </summary>
        private int MuxCameraSetting
        {
            get { return m_muxCameraSetting; }
            set
            {
                m_muxCameraSetting = value; // Set the property
                RemoteCommands.Instance().SetMuxCamera(m_SensorIndex, value);   //Go ahead and set the sensor
            }
        }

        // -----------------------------------------------
        // UpdateExposureInfo
        // -----------------------------------------------
        private RemoteCommands.CameraIntFeatureInfo UpdateExposureInfo()
        {
            // The current setting is saved so it can be restored at the end, letting callers run
            // this without losing their selected mode.
            int muxCameraSetting = MuxCameraSetting;

            // For a muxed camera the exposure is read in the mode the radio buttons show: mode 1
            // if camera 1 is checked, otherwise mode 2.
            if (isMuxedCamera())
            {
                if (rbCamera1.Checked)
                    MuxCameraSetting = 1;   // enable mux mode 1
                else
                    MuxCameraSetting = 2;   // enable mux mode 2
            }

            RemoteCommands.Instance().GetCameraExposure(m_SensorIndex, out RemoteCommands.CameraIntFeatureInfo info);

            // Only an OK result updates the range, the displayed value and m_exposureInfo; on any
            // other result the previous values stay, and the status label shows why.
            if (info.Result == RemoteCommands.CameraIntFeatureInfo.ResultCode.OK)
            {
                udExposureTime.MinValue = info.Min;
                udExposureTime.MaxValue = info.Max;
                udExposureTime.Value = info.Value;
                m_exposureInfo = info;
            }
            // Shown for every result, so a later OK reading hides an earlier error.
            UpdateExposureStatus(info.Result);

            MuxCameraSetting = muxCameraSetting;

            return info;
        }

        // -----------------------------------------------
        // UpdateExposureStatus
        // -----------------------------------------------
        private void UpdateExposureStatus(RemoteCommands.CameraIntFeatureInfo.ResultCode result)
        {
            // Shows the result code's enum name, and only when it is not OK.
            lblExposureStatus.Text = result.ToString();
            lblExposureStatus.Visible = (result != RemoteCommands.CameraIntFeatureInfo.ResultCode.OK);
        }

        // -----------------------------------------------
        // valuesChanged
        // -----------------------------------------------
        private bool valuesChanged()
        {
            // The "changed ||" chain stops evaluating once a difference is found. Muxed cameras
            // compare the cached per-mode values, non-muxed cameras compare the sliders and the
            // last exposure reading. Without a part program the references are 0, the gain and
            // offset defaults, or 250 for exposure. E.g. a non-muxed camera with stored gain 40
            // and slider at 42 returns true at the gain line.
            bool changed = false;
            if (isMuxedCamera())
            {
                changed = changed || localRedGain != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGain);
                changed = changed || localGreenGain != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGain);
                changed = changed || localBlueGain != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGain);
                changed = changed || localRedGainMux2 != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGainMux2);
                changed = changed || localGreenGainMux2 != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGainMux2);
                changed = changed || localBlueGainMux2 != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGainMux2);
                changed = changed || localMonoGain != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._Gain);
                changed = changed || localMonoOffset != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._Offset);
                changed = changed || localMonoGainMux2 != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._GainMux2);
                changed = changed || localMonoOffsetMux2 != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._OffsetMux2);
                // Exposure references come from the lane configuration, but the 250 fallback is
                // taken whenever the part program is missing, even though the configuration is
                // still present.
                changed = changed || localExposure != ((_SensorPartProgram == null) ? 250 : LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure);
                changed = changed || localExposureMux2 != ((_SensorPartProgram == null) ? 250 : LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].ExposureMux2);
            }
            else
            {
                changed = changed || m_exposureInfo.Value != ((_SensorPartProgram == null) ? 250 : LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure);
                changed = changed || sliderGain.Value != ((_SensorPartProgram == null) ? SensorConfiguration.GainDefault : _SensorPartProgram._Gain);
                changed = changed || sliderOffset.Value != ((_SensorPartProgram == null) ? SensorConfiguration.OffsetDefault : _SensorPartProgram._Offset);
                changed = changed || sliderRedGain.Value != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGain);
                changed = changed || sliderGreenGain.Value != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGain);
                changed = changed || sliderBlueGain.Value != ((_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGain);
            }
            return changed;
        }

        // -----------------------------------------------
        // UpdateUI
        // -----------------------------------------------
        private void UpdateUI()
        {
            // OK stays disabled until something differs from the stored values; Cancel is not
            // touched here.
            ucControlButtons.EnableButton(ControlButton.OK, valuesChanged());
        }


        // -----------------------------------------------
        // OnOK
        // -----------------------------------------------
        protected virtual void OnOK()
        {
            // Mux is turned off and both runs are stopped before any values are written, so no
            // image run is active while settings change.
            MuxCameraSetting = 0;   // Disable mux mode, in case it is anabled
            StopRunTriggered();
            StopRunImmediate();

            if (_IsDualSnap)
            {
                //  Have the FG enable setting this sensor's FG (use the single exception) 
                //  since the dual snap code will set the FG as needed.
                RemoteCommands.Instance().EnableCameraGainForDualSnap(m_SensorIndex, 1);
            }

            if (_SensorPartProgram != null)
            {
                // Muxed cameras store both modes from the cached locals, then send each mode to
                // the camera: select mode 1, send RGB (color sensors only), gain and offset;
                // repeat for mode 2 with the Mux2 values; finally set mux back to 0.
                if (isMuxedCamera())        //Store values into inspection part program
                {
                    _SensorPartProgram._RedGain = localRedGain;
                    _SensorPartProgram._GreenGain = localGreenGain;
                    _SensorPartProgram._BlueGain = localBlueGain;
                    _SensorPartProgram._RedGainMux2 = localRedGainMux2;
                    _SensorPartProgram._GreenGainMux2 = localGreenGainMux2;
                    _SensorPartProgram._BlueGainMux2 = localBlueGainMux2;
                    _SensorPartProgram._Gain = localMonoGain;
                    _SensorPartProgram._GainMux2 = localMonoGainMux2;
                    _SensorPartProgram._Offset = localMonoOffset;
                    _SensorPartProgram._OffsetMux2 = localMonoOffsetMux2;

                    //Mux mode 1: Set gain RGB
                    MuxCameraSetting = 1;

                    RemoteCommands.GainRGB gainRGB;
                    gainRGB.GainRed = localRedGain;
                    gainRGB.GainGreen = localGreenGain;
                    gainRGB.GainBlue = localBlueGain;

                    if (LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color)
                    {
                        RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);
                    }
                    RemoteCommands.Instance().SetCameraGain(m_SensorIndex, localMonoGain);
                    RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, localMonoOffset);

                    //Mux mode 2: Set gain RGB
                    MuxCameraSetting = 2;

                    gainRGB.GainRed = localRedGainMux2;
                    gainRGB.GainGreen = localGreenGainMux2;
                    gainRGB.GainBlue = localBlueGainMux2;

                    if (LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color)
                    {
                        RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);
                    }
                    RemoteCommands.Instance().SetCameraGain(m_SensorIndex, localMonoGainMux2);
                    RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, localMonoOffsetMux2);

                    MuxCameraSetting = 0;   // Disable mux mode

                    // Save the gain and offset for display
                    _SensorPartProgram._Gain = localMonoGain;
                    _SensorPartProgram._Offset = localMonoOffset;
                    _SensorPartProgram._GainMux2 = localMonoGainMux2;
                    _SensorPartProgram._OffsetMux2 = localMonoOffsetMux2;
                }
                else
                {
                    // Non-muxed cameras store the slider values directly; for dual snap the gain
                    // is sent again so the camera holds the saved value.
                    _SensorPartProgram._RedGain = sliderRedGain.Value;
                    _SensorPartProgram._GreenGain = sliderGreenGain.Value;
                    _SensorPartProgram._BlueGain = sliderBlueGain.Value;
                    _SensorPartProgram._Gain = sliderGain.Value;
                    _SensorPartProgram._Offset = sliderOffset.Value;

                    // Set the actual FG in case dual snap to restore actual value
                    if (_IsDualSnap)
                        RemoteCommands.Instance().SetCameraGain(m_SensorIndex, sliderGain.Value);
                }
            }

            // Save for all cameras.
            if(m_allowAdjustExposure)
            {
                if(isMuxedCamera())
                {   // Mux-enabled cameras share exposure, so save both
                    LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure    = localExposure;
                    LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].ExposureMux2= localExposureMux2;
                }
                else
                {
                    LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure = m_exposureInfo.Value;
                }
            }

            // Both stores are saved even when nothing changed.
            LaneConfiguration.Instance().Save();
            InspectionManager.Instance().SaveCurrentPart();

            // Sets the result before closing so the caller of ShowDialog receives OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        // -----------------------------------------------
        // OnCancel
        // -----------------------------------------------
        protected virtual void OnCancel()
        {
            // Read once and reused for every mux decision below.
            bool isMuxed = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].MuxedCameraConfiguration > 0;
            MuxCameraSetting = 0;   // Disable mux mode, in case it is anabled
            StopRunTriggered();
            StopRunImmediate();

            if (_IsDualSnap)
            {
                //  Have the FG enable setting this sensor's FG (use the single exception) 
                //  since the dual snap code will set the FG as needed.
                RemoteCommands.Instance().EnableCameraGainForDualSnap(m_SensorIndex, 1);
            }

            // Sends the stored gain and offset (or defaults) with mux off, then again for each mux
            // mode, undoing any live changes made through the sliders.
            RemoteCommands.Instance().SetCameraGain(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.GainDefault : _SensorPartProgram._Gain);
            RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.OffsetDefault : _SensorPartProgram._Offset);

            if (isMuxed)
            {
                // Set mux mode 1 gain/offset back to original
                MuxCameraSetting = 1;
                RemoteCommands.Instance().SetCameraGain(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.GainDefault : _SensorPartProgram._Gain);
                RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.OffsetDefault : _SensorPartProgram._Offset);

                // Set mux mode 2 gain/offset back to original
                MuxCameraSetting = 2;
                // Mode 2 falls back to the gain and offset defaults without a part program, while
                // OnOK and the constructor use 0 for the Mux2 fields in that case.
                RemoteCommands.Instance().SetCameraGain(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.GainDefault : _SensorPartProgram._GainMux2);
                RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, (_SensorPartProgram == null) ? SensorConfiguration.OffsetDefault : _SensorPartProgram._OffsetMux2);

                // Disable mux
                MuxCameraSetting = 0;
            }


            // For any color sensor, muxed or not, mux mode 1 is selected before the stored RGB
            // gains are sent; muxed sensors then also get the Mux2 gains in mode 2.
            if (LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color)
            {
                //- Mux mode 1: Set gain RGB
                MuxCameraSetting = 1;
                RemoteCommands.GainRGB gainRGB;
                gainRGB.GainRed =           (_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGain;
                gainRGB.GainGreen =         (_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGain;
                gainRGB.GainBlue =          (_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGain;
                RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);

                if(isMuxed)
                {   //Mux mode 2: Set gain RGB
                    MuxCameraSetting = 2;
                    gainRGB.GainRed =   (_SensorPartProgram == null) ? 0 : _SensorPartProgram._RedGainMux2;
                    gainRGB.GainGreen = (_SensorPartProgram == null) ? 0 : _SensorPartProgram._GreenGainMux2;
                    gainRGB.GainBlue =  (_SensorPartProgram == null) ? 0 : _SensorPartProgram._BlueGainMux2;
                    RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);
                    //Disable Mux
                    MuxCameraSetting = 0;
                }
            }

            // Exposure comes back from the lane configuration, which OnOK alone writes, so any
            // exposure set live in this session is undone.
            if (m_allowAdjustExposure)
            {
                if(isMuxed)
                {
                    MuxCameraSetting = 1;
                    int exposure = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure;
                    RemoteCommands.Instance().SetCameraExposure(m_SensorIndex, exposure);
                    MuxCameraSetting = 2;
                    exposure = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].ExposureMux2;
                    RemoteCommands.Instance().SetCameraExposure(m_SensorIndex, exposure);
                    MuxCameraSetting = 0;
                }
                else
                {
                    int exposure = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Exposure;
                    RemoteCommands.Instance().SetCameraExposure(m_SensorIndex, exposure);
                }
            }
            // Cancel result is set before closing, matching OnOK.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // -------------------------------------------------------
        // Event_sliderGain_ValueChanged
        // -------------------------------------------------------
        private void Event_sliderGain_ValueChanged(object sender, EventArgs e)
        {
            // Sent to the camera at once so the live image reflects the change; for a muxed camera
            // the value is also cached in the mode selected by the radio buttons, and anything not
            // camera 1 counts as mode 2.
            RemoteCommands.Instance().SetCameraGain(m_SensorIndex, sliderGain.Value);
            if(isMuxedCamera())
            {
                if(rbCamera1.Checked)
                    localMonoGain = sliderGain.Value;
                else
                    localMonoGainMux2 = sliderGain.Value;
            }

            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_sliderOffset_ValueChanged
        // -------------------------------------------------------
        private void Event_sliderOffset_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern as the gain slider: live update, then cache per mux mode.
            RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, sliderOffset.Value);
            if (isMuxedCamera())
            {
                if (rbCamera1.Checked)
                    localMonoOffset = sliderOffset.Value;
                else
                    localMonoOffsetMux2 = sliderOffset.Value;
            }
            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_btnWhiteBalance_Click
        // -------------------------------------------------------
        private void Event_btnWhiteBalance_Click(object sender, EventArgs e)
        {
            // The -1 sentinels are overwritten by the out parameter below; a red gain still -1
            // afterwards is treated as a failed balance.
            RemoteCommands.GainRGB gainRGB;
            gainRGB.GainRed = -1;
            gainRGB.GainGreen = -1;
            gainRGB.GainBlue = -1;

            // Disabled while the balance runs so it cannot be requested twice.
            btnWhiteBalance.Enabled = false;
            UpdateUI();

            // Tell remote sensor to get the WB gain.
            RemoteCommands.Instance().WhiteBalance(m_offlineImagingSession._ActiveSensorIndex);

            // Wait until complete
            m_offlineImagingSession.GetWhiteBalanceCompleteEvent().WaitOne();

            // Retrieve results of white balance
            RemoteCommands.Instance().GetCameraRGBGain(m_SensorIndex, out gainRGB);

            btnWhiteBalance.Enabled = true;
            UpdateUI();

            // Only the red gain is tested for the failure value; on failure the sliders keep their
            // previous values.
            if (gainRGB.GainRed != -1)
            {   // Broadcast the (-1) if something went wrong.
                // Update GUI with WB gain.
                sliderRedGain.Value = gainRGB.GainRed;
                sliderGreenGain.Value = gainRGB.GainGreen;
                sliderBlueGain.Value = gainRGB.GainBlue;
            }
            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_sliderRedGain_ValueChanged
        // -------------------------------------------------------
        private void Event_sliderRedGain_ValueChanged(object sender, EventArgs e)
        {
            // GainRGB carries all three channels, so moving one slider resends the current values
            // of the other two.
            RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, 
                GetGainRGBValuesFromSliderControls());
            
            if (isMuxedCamera())
            {
                if (rbCamera1.Checked)
                    localRedGain = sliderRedGain.Value;
                else
                    localRedGainMux2 = sliderRedGain.Value;
            }
            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_sliderGreenGain_ValueChanged
        // -------------------------------------------------------
        private void Event_sliderGreenGain_ValueChanged(object sender, EventArgs e)
        {
            RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, 
                GetGainRGBValuesFromSliderControls());

            if (isMuxedCamera())
            {
                if (rbCamera1.Checked)
                    localGreenGain = sliderGreenGain.Value;
                else
                    localGreenGainMux2 = sliderGreenGain.Value;
            }
            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_sliderBlueGain_ValueChanged
        // -------------------------------------------------------
        private void Event_sliderBlueGain_ValueChanged(object sender, EventArgs e)
        {
            RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, 
                GetGainRGBValuesFromSliderControls());

            if (isMuxedCamera())
            {
                if (rbCamera1.Checked)
                    localBlueGain = sliderBlueGain.Value;
                else
                    localBlueGainMux2 = sliderBlueGain.Value;
            }
            UpdateUI();
        }

        // -------------------------------------------------------
        // Event_udExposureTime_ValueChanged
        // -------------------------------------------------------
        private void Event_udExposureTime_ValueChanged(object sender, EventArgs e)
        {
            // Any exception is passed to DefaultExceptionHandler and rethrown only when Handle
            // returns true.
            try
            {
                // TEMPORARILY remove the value changed event, because setting the exposure
                // time could change the max/min in which case we need it to not change
                // the settings and re-affect the camera every time.
                udExposureTime.ValueChanged -= Event_udExposureTime_ValueChanged;

                // The explicit decimal-to-int cast truncates toward zero; the box is set to
                // integer style with zero decimals, so no fraction is expected.
                int value = (int)udExposureTime.Value;

                // Cached only when a radio button is checked; with neither checked the value goes
                // to the camera but is not kept for OnOK.
                if (isMuxedCamera())
                {   // Save settings for currently-selected mux
                    if (rbCamera1.Checked)
                        localExposure = value;
                    else if (rbCamera2.Checked)
                        localExposureMux2 = value;
                }

                // Only on OK is the range and value read back; the box may be changed by that
                // read, and since this handler is detached it does not run again.
                RemoteCommands.CameraIntFeatureInfo.ResultCode result = RemoteCommands.Instance().SetCameraExposure(m_SensorIndex, value);
                if (result == RemoteCommands.CameraIntFeatureInfo.ResultCode.OK)
                {   // This will set the max/min and value from the camera
                    UpdateExposureInfo();
                }

                UpdateExposureStatus(result);

                // Reattached only on the path without an exception.
                udExposureTime.ValueChanged += Event_udExposureTime_ValueChanged;   // No restore the value changed event.

                UpdateUI();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // -------------------------------------------------------
        // GetGainRGBValuesFromSliderControls
        // -------------------------------------------------------
        private RemoteCommands.GainRGB GetGainRGBValuesFromSliderControls()
        {
            // Builds the triple from the slider values shown now, used by all three RGB handlers.
            RemoteCommands.GainRGB gainRGB;
            gainRGB.GainRed = sliderRedGain.Value;
            gainRGB.GainGreen = sliderGreenGain.Value;
            gainRGB.GainBlue = sliderBlueGain.Value;
            return gainRGB;
        }

        // -----------------------------------------------
        // Event_ucControlButtons_ButtonClicked
        // -----------------------------------------------
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                // Only OK and Cancel are shown in the strip; any other button value throws
                // IllegalDefaultCase, which the catch passes to the default handler.
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;
                    case ControlButton.OK:
                        OnOK();
                        break;
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // -------------------------------------------------------
        // isMuxedCamera()
        // -------------------------------------------------------
        private bool isMuxedCamera()
        {
            // Reads the live lane configuration on every call; a MuxedCameraConfiguration above 0
            // means muxed.
            return LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].MuxedCameraConfiguration > 0;
        }

        // -------------------------------------------------------
        // Event_rbCamera1_CheckedChanged
        // -------------------------------------------------------
        private void Event_rbCamera1_CheckedChanged(object sender, EventArgs e)
        {
            // The handler runs on both checking and unchecking; only becoming checked does work.
            // Mode 1 is selected first so the gain, offset and exposure sent below go to it.
            // Slider assignments come before the camera commands, and any slider handlers they
            // raise cache the same mode 1 values back.
            if (rbCamera1.Checked)
            {
                MuxCameraSetting = 1;   // Enable mux mode 1
                sliderRedGain.Value = localRedGain;
                sliderGreenGain.Value = localGreenGain;
                sliderBlueGain.Value = localBlueGain;

                RemoteCommands.GainRGB gainRGB;
                gainRGB.GainRed = localRedGain;
                gainRGB.GainGreen = localGreenGain;
                gainRGB.GainBlue = localBlueGain;

                if (LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color)
                {
                    RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);
                }
                sliderGain.Value = localMonoGain;
                sliderOffset.Value = localMonoOffset;
                RemoteCommands.Instance().SetCameraGain(m_SensorIndex, localMonoGain);
                RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, localMonoOffset);

                // An exposure under the minimum is replaced with the default before display, so
                // switching modes cannot leave a value below the minimum in the box.
                if (localExposure < SensorConfiguration.MinimumCameraExposure)
                    localExposure = SensorConfiguration.DefaultExposure;    // Camera was solid black. Just set it to OK value so it doesn't toggle forever.

                // Setting the box while its handler is attached may send this exposure to the
                // camera and store it in localExposure; the next line then refreshes the range and
                // status.
                udExposureTime.Value = localExposure;    // Show proper mux exposure setting.
                UpdateExposureInfo();   // Update max min based upon setting.
            }
        }

        // -------------------------------------------------------
        // Event_rbCamera2_CheckedChanged
        // -------------------------------------------------------
        private void Event_rbCamera2_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the camera 1 handler for mode 2, with an extra guard against non-muxed
            // configurations; offset is sent before gain here.
            if (rbCamera2.Checked && isMuxedCamera())
            {
                MuxCameraSetting = 2;   // Enable mux mode 2
                sliderRedGain.Value = localRedGainMux2;
                sliderGreenGain.Value = localGreenGainMux2;
                sliderBlueGain.Value = localBlueGainMux2;

                RemoteCommands.GainRGB gainRGB;
                gainRGB.GainRed = localRedGainMux2;
                gainRGB.GainGreen = localGreenGainMux2;
                gainRGB.GainBlue = localBlueGainMux2;

                if (LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color)
                {
                    RemoteCommands.Instance().SetCameraRGBGain(m_SensorIndex, gainRGB);
                }
                sliderGain.Value = localMonoGainMux2;
                sliderOffset.Value = localMonoOffsetMux2;
                RemoteCommands.Instance().SetCameraOffset(m_SensorIndex, localMonoOffsetMux2);
                RemoteCommands.Instance().SetCameraGain(m_SensorIndex, localMonoGainMux2);

                // Same minimum check as for mode 1, applied to the mode 2 exposure.
                if (localExposureMux2 < SensorConfiguration.MinimumCameraExposure)
                    localExposureMux2 = SensorConfiguration.DefaultExposure;    // Camera was solid black. Just set it to OK value so it doesn't toggle forever.

                udExposureTime.Value = localExposureMux2;    // Show proper mux exposure setting.
                UpdateExposureInfo();   // Update max min based upon setting.
            }
        }

        // -------------------------------------------------------
        // TraceLine
        // -------------------------------------------------------
        private void TraceLine(string fmt, params object[] args)
        {
            // GUI trace line, written only when the Gui tracing flag is on.
            TraceLine(TracingFlags.Gui, fmt, args);
        }

        // -------------------------------------------------------
        // TraceLine
        // -------------------------------------------------------
        private void TraceLine_Forced(string fmt, params object[] args)
        {
            // Trace line that is always written, used by the worker thread for abort and error
            // reports.
            TraceLine(TracingFlags.Always, fmt, args);
        }

        // -------------------------------------------------------
        // TraceLine
        // -------------------------------------------------------
        private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // Always bypasses the flag test; other flags need Tracing.FlagsSet to be true.
            if (Tracing.FlagsSet(flags) ||
                flags == TracingFlags.Always)
            {
                DebugOut.TraceLine("FormCameraGainAndOffset", fmt, args);
            }
        }

		//-----------------------------------------------------
		// btnRunStop_Click
		//-----------------------------------------------------
		private void btnRunStop_Click(object sender, EventArgs e)
		{
            try
            {
                // The immediate check box chooses between the worker-thread loop and the remote
                // triggered calibration. _IsPressed is read as the toggle's state after the click,
                // so pressed starts and unpressed stops. White balance is usable only while
                // running, and only on a color sensor that is not a zoom camera. Both run modes
                // disable the check box, so the mode cannot switch during a run.
                if (chkBoxImmediate.Checked)
                {
                    if (btnRunStop._IsPressed)
                    {
                        btnWhiteBalance.Enabled = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color && _dualSnapType != DualSnapTypes.ZoomCamera;
                        StartRunImmediate();
                    }
                    else
                    {
                        btnWhiteBalance.Enabled = false;
                        StopRunImmediate();
                    }
                }
                else
                {
                    if (btnRunStop._IsPressed)
                    {
                        btnWhiteBalance.Enabled = LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].SensorType == SensorTypes.Color && _dualSnapType != DualSnapTypes.ZoomCamera;
                        StartRunTriggered();
                    }
                    else
                    {
                        btnWhiteBalance.Enabled = false;
                        StopRunTriggered();
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
		}

		//-----------------------------------------------------
		// btnSingleSnap_Click
		//-----------------------------------------------------
		private void btnSingleSnap_Click(object sender, EventArgs e)
		{
            // The button is enabled only when neither run is active; the check box picks an
            // immediate snap or a triggered single snap.
            try
            {
                // Check on which mode is currently selected
                if (chkBoxImmediate.Checked)
                {
                    // We're in continuous run mode, but we clicked if a 'single snap'
                    // is pressed, so we do an immediate snap.
                    ImageCommands.Instance().ImmediateSnapOfflineImage(m_offlineImagingSession);
                }
                else
                {
                    ImageCommands.Instance().SingleSnapOfflineImage(m_offlineImagingSession);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
		}

		//-----------------------------------------------------
		// StartRunTriggered
		//-----------------------------------------------------
		private void StartRunTriggered()
		{
			// Disables single snap and the immediate check box until StopRunTriggered turns them
			// back on.
			if (_IsTriggeredRunning)
				return;	// Already running.

			_IsTriggeredRunning = true;
			btnSingleSnap.Enabled = false;		// Can't do single snap in 'run trigger'.
			chkBoxImmediate.Enabled = false;		// Can't do immediate in 'run trigger'.
			RemoteCommands.Instance().StartOfflineTriggerCalibration(m_SensorIndex);
		}

		//-----------------------------------------------------
		// StopRunTriggered
		//-----------------------------------------------------
		private void StopRunTriggered()
		{
			// Sends the stop only if a run was started, so OnOK and OnCancel may call this
			// unconditionally.
			if (!_IsTriggeredRunning)
				return;	// Already off.
		
			_IsTriggeredRunning = false;
			RemoteCommands.Instance().StopOfflineTriggerCalibration(m_SensorIndex);
			btnSingleSnap.Enabled = true;
			chkBoxImmediate.Enabled = true;
		}

        //-----------------------------------------------------
        // StartRunImmediate
        //-----------------------------------------------------
        private void StartRunImmediate()
        {
			// Resets the stop flag and the exit handle before creating the thread, so a signal
			// left from a previous stop cannot end the new loop at once.
			if (_IsImmediateRunning)
				return;	// Already running.

            _IsImmediateRunning = true;
            _StopImmediate = false;
            btnSingleSnap.Enabled = false;		// Can't do single snap in 'run immediate'.
            chkBoxImmediate.Enabled = false;

            m_whExitThread.Reset();
            ImmediateRunThread = new Thread(ImmediateRunThreadProc);
            ImmediateRunThread.Start();
        }

        //-----------------------------------------------------
        // StopRunImmediate
        //-----------------------------------------------------
        private void StopRunImmediate()
        {
			if (!_IsImmediateRunning)
				return;	// Already off.

            // The flag ends the loop if the worker is sleeping; the handle wakes it if it is
            // waiting for an image. Join blocks the UI thread until the worker returns. The
            // worker's queued ImmediateRunThreadExit runs later on the UI thread and clears the
            // same state again.
            _StopImmediate = true;
            _IsImmediateRunning = false;
            m_whExitThread.Set();

            if (ImmediateRunThread != null)
                ImmediateRunThread.Join();  // Wait till thread exit.
            ImmediateRunThread = null;

            // Can turn widgets back on now.
            btnSingleSnap.Enabled = true;
            chkBoxImmediate.Enabled = true;
        }

        //-----------------------------------------------------
        // ImmediateRunThreadExit
        //-----------------------------------------------------
        private void ImmediateRunThreadExit()
        {
            // Runs on the UI thread through BeginInvoke, because the worker may not touch
            // controls; it resets the run state and turns the widgets back on.
            ImmediateRunThread = null;
            _IsImmediateRunning = false;

            // Can turn widgets back on now.
            btnSingleSnap.Enabled = true;
            btnRunStop.Enabled = true;
            chkBoxImmediate.Enabled = true;
        }

        //-----------------------------------------------------
        // ImmediateRunThreadProc
        //-----------------------------------------------------
        private void ImmediateRunThreadProc()
        {
            try
            {
                // Named so it can be identified in debugger thread lists.
                Thread.CurrentThread.Name = "ImmediateRunThread";
                int sleepTimeInMs = 250;
                EventWaitHandle imageArrived = m_offlineImagingSession.GetImageArrivedEvent();
                // Reset so a signal from an earlier snap cannot count as this loop's first image.
                imageArrived.Reset();
                // The exit handle is at index 0; WaitAny returns the lowest signaled index, so a
                // stop request wins even if an image arrived at the same moment.
                WaitHandle[] waitList = new WaitHandle[] { m_whExitThread, imageArrived };

                while (!_StopImmediate)
                {
                    // One cycle: request a snap, wait with no timeout for the image or the exit
                    // signal, then sleep 250 ms, giving at most about four snaps per second.
                    ImageCommands.Instance().ImmediateSnapOfflineImage(m_offlineImagingSession);
                    int waitIndex = WaitHandle.WaitAny(waitList);
                    if (waitIndex == 0)
                    {   // 0: m_whExitThread signaled
                        break;
                    }
                    Thread.Sleep(sleepTimeInMs);
                }
            }
            catch (ThreadAbortException)
            {
                TraceLine_Forced("ImmediateRunThread ABORTED!");
            }
            catch (Exception ex)
            {
                TraceLine_Forced("ImmediateRunThread ERROR: " + ex.Message);
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            // Runs on every exit path of the loop that is not rethrown, queuing the cleanup on the
            // UI thread without waiting for it.
            BeginInvoke(new Action(ImmediateRunThreadExit));    // Call this on main thread.
        }
    }
}
