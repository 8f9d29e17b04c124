/*
 * Holds the state of the image-analysis dialog and sets it up. The constructor fills the point and
 * unit lists, reads the sensor's stored calibration into both the working and the m_Saved* fields,
 * places the line ends and the circle in the picture, and opens an offline imaging session. Once
 * the form is shown, SnapImage has the real-time process draw one frame into picPart and copies
 * those screen pixels into a bitmap. It then refreshes the pixel samples, marker colours,
 * statistics and control states in that order. The per-shape marker dictionary keeps each shape's
 * square and round markers apart when the user switches shapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using Misc.Text;
using PopupDialogLib;
using RemoteClassLib;
using Selmerix.Localization;
using CalibrationUnits = RemoteClassLib.InspectionUpdateCommands.CalibrationUnits;

namespace Lane_GUI
{
    /// <summary>
    /// The state and start of the image analysis: a snap of the sensor is taken into picPart, a
    /// line or circle is laid on it, and the grey values under it are charted; the scale of the
    /// sensor can be calibrated from a known length.
    /// </summary>
    public partial class frmImageAnalyis : PShadowForm
    {
        private const double RadiansPerDegree = Math.PI / 180, DegreesPerRadian = 180 / Math.PI;
        private const double NinetyRad = Math.PI / 2, OneEightyRad = Math.PI, TwoSeventyRad = 3 * Math.PI / 2, ThreeSixtyRad = 2 * Math.PI;

        private readonly StrDict m_text = new StrDict();
        private readonly int m_sensorIndex;
        private readonly SensorID m_SensorID;
        private readonly ImageCommands.OfflineImagingSession m_offlineImagingSession;
        /// <summary>
        /// SnapImage points both fields at the same bitmap object, the frame copied from the
        /// screen.
        /// </summary>
        private Bitmap m_currentRTBitmap, m_currentDisplayedBitmap;
        private bool disposed, m_txtInputChanged, _multiline;

        private DrawingType m_drawingType = DrawingType.enLine;
        private DrawingType _DrawingType { get { return m_drawingType; } set { m_drawingType = value; } }
        private SelectedLinePoint m_linePointSelected = SelectedLinePoint.SLP_All;
        private SelectedCirclePoint m_circlePointSelected = SelectedCirclePoint.SCP_Center;

        /// <summary>
        /// Indexed by PointId: SetMarkerColorScheme uses 0 and 1 for the two ends of the shape, 2
        /// for the square marker and 3 for the round one, so enMAX_POINTS must be at least 4 for
        /// the colour arrays below.
        /// </summary>
        private readonly Point[] m_pntLineMarkers = new Point[(int)PointId.enMAX_POINTS];
        private readonly List<Point> m_pntLine = new List<Point>();
        private readonly List<int> m_iMeasuredValues = new List<int>();
        private Point m_pntCircleCenter;
        private int m_iCircleRadius;
        private Rectangle m_recChartArea, m_recGradientLeft, m_recGradientRight, m_recCircleRim;
        /// <summary>
        /// -1 means the marker is not placed; RestoreSettings falls back to -1 for a shape that has
        /// never been saved.
        /// </summary>
        private int m_iSquareMarkerIndex = -1, m_iRoundMarkerIndex = -1, m_iSquareMarkerIndexMouseDown, m_iRoundMarkerIndexMouseDown;
        private int m_iSquareBarOffset, m_iRoundBarOffset, m_iMarkerToDragOnChart = -1, m_iLastMouseDownOnChartWindow, m_iDrawRect = -1;
        private int m_iPixelValueAtMarker1, m_iPixelValueAtMarker2;
        private double m_xRatio = 1, m_yRatio = 1;
        private readonly Color[] m_cColorsMouseOver = new Color[(int)PointId.enMAX_POINTS], m_cColorsMouseNotOver = new Color[(int)PointId.enMAX_POINTS];
        // the marker indices each shape keeps while the other one is shown (SaveSettings, RestoreSettings)
        private readonly Dictionary<DrawingType, int[]> m_markersByDrawingType = new Dictionary<DrawingType, int[]>();

        /// <summary>
        /// The m_Saved* copies hold the calibration as it was read when the dialog opened, kept
        /// apart from the working values that computing and changing units may alter.
        /// </summary>
        private CalibrationUnits m_ScaleUnits, m_SavedScaleUnits;
        private double m_Scale, m_SavedScale, m_MeasuredDistance, m_SavedMeasuredDistance;

        public frmImageAnalyis(int sensorIndex)
        {
            // Must run first, because every following line fills or reads controls that
            // InitializeComponent creates.
            InitializeComponent();
            m_sensorIndex = sensorIndex;
            m_SensorID = SensorID.FromIndex(sensorIndex);
            _multiline = Screen.PrimaryScreen.Bounds.Width < 1920;
            SetText();

            // The combo items are the enum values themselves, so SelectedItem can be cast straight
            // back; setting SelectedItem below can raise SelectedIndexChanged into the point
            // handlers wired in the designer.
            foreach (SelectedLinePoint p in Enum.GetValues(typeof(SelectedLinePoint))) cmbLinePoint.Items.Add(p);
            foreach (SelectedCirclePoint p in Enum.GetValues(typeof(SelectedCirclePoint))) cmbCirclePoint.Items.Add(p);
            cmbLinePoint.SelectedItem = m_linePointSelected;
            cmbCirclePoint.SelectedItem = m_circlePointSelected;
            // The line is the starting shape, so only its point list shows; UpdateControlsEnabled
            // keeps the two lists in step with _DrawingType afterwards.
            cmbCirclePoint.Visible = false;
            cmbCalibrationUnits.Items.AddRange(new object[] { CalibrationUnits.Pixels, CalibrationUnits.Millimeters, CalibrationUnits.Inches, CalibrationUnits.Microns });
            // Enter in the inner text box goes to Event_txtMeasuredDistance_EnterPressed; the
            // keypad types into that same inner box.
            txtMeasuredDistance.GetTextInputBox().KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Event_txtMeasuredDistance_EnterPressed(s, e); };
            kpdNumericKeypad.TargetControl = txtMeasuredDistance.GetTextInputBox();

            InspectionManager.Instance().GetSensorCalibration(out m_ScaleUnits, out m_Scale, out m_MeasuredDistance, m_SensorID, true);
            m_SavedScaleUnits = m_ScaleUnits;
            m_SavedScale = m_Scale;
            m_SavedMeasuredDistance = m_MeasuredDistance;
            // Setting the units and the text can raise their change handlers, so m_txtInputChanged
            // is cleared after both, letting the loaded distance start out as unedited.
            cmbCalibrationUnits.SelectedItem = m_ScaleUnits;
            txtMeasuredDistance._InputText = Number.Format(m_MeasuredDistance);
            m_txtInputChanged = false;

            // the line across the middle of the image, the circle in its centre
            m_pntLineMarkers[0] = new Point(picPart.Width / 4, picPart.Height / 2);
            // With the designer's 640×480 picture the line runs from (160, 240) to (480, 240), and
            // the circle is centred at (320, 240) with radius 120.
            m_pntLineMarkers[1] = new Point(picPart.Width * 3 / 4, picPart.Height / 2);
            m_pntCircleCenter = new Point(picPart.Width / 2, picPart.Height / 2);
            m_iCircleRadius = picPart.Height / 4;

            // One session per dialog; SnapImage passes it to every snap request.
            m_offlineImagingSession = ImageCommands.OfflineImagingSession.Open(LaneConfiguration.Instance().NumberOfSensors, sensorIndex, ImageCommands.OfflineImagingSession.Caller.frmImageAnalyis);
            // Snapping waits for Shown because the frame is read back from picPart's place on the
            // screen, so the form must already be visible.
            Shown += delegate { SnapImage(); };
        }

        /// <summary>The real-time process draws one snap of the sensor into picPart; that picture is what is analysed.</summary>
        private void SnapImage()
        {
            // The real-time process draws the sensor image straight into picPart's window handle
            // rather than handing back pixels.
            ImageCommands.Instance().SetOfflineImageWindow(m_offlineImagingSession, m_sensorIndex, picPart.Handle);
            // The event is reset before the snap is requested, so a signal left over from an
            // earlier image cannot end the wait at once.
            m_offlineImagingSession.GetImageArrivedEvent().Reset();
            ImageCommands.Instance().SingleSnapOfflineImage(m_offlineImagingSession);
            // Waits at most 2000 ms; on timeout the code goes on and copies whatever picPart shows
            // at that moment.
            m_offlineImagingSession.GetImageArrivedEvent().WaitOne(2000);
            // Lets picPart process its pending paint messages before its screen area is copied.
            Application.DoEvents();
            m_currentRTBitmap = new Bitmap(picPart.Width, picPart.Height);
            using (Graphics g = Graphics.FromImage(m_currentRTBitmap))
                g.CopyFromScreen(picPart.PointToScreen(Point.Empty), Point.Empty, picPart.Size);
            picPart.Image = m_currentDisplayedBitmap = m_currentRTBitmap;
            // The pixels under the shape are read from the new bitmap first, so the statistics
            // shown next describe this frame.
            GetSelectedPixels();
            SetMarkerColorScheme();
            ShowStats();
            UpdateControlsEnabled();
            picPart.Invalidate();
            picGraph.Invalidate();
        }

        private void SetText()
        {
            // Keys start with "@"; GetText looks them up in m_text and fills in any format
            // arguments.
            m_text.Clear();
            m_text.Add("@Image Analysis", Str.Image_Analysis.Dflt);
            m_text.Add("@Calibration", Str.Calibration.Camera);
            m_text.Add("@ITEM_SEPARATOR", Str.ITEM_SEPARATOR_.Dflt);
            m_text.Add("@{0} = {1}", Str.R0_eq_R1.Equals);
            m_text.Add("@{0}={1}", Str.R0_eq_R1.NameValue);
            m_text.Add("@Measured Length", Str.Measured_Length.Dflt);
            m_text.Add("@Measured Diameter", Str.Measured_Diameter.Dflt);
            m_text.Add("@Marker Positions:", "`Marker Positions:");
            m_text.Add("@Marker Value Difference:", "`Marker Value Difference:");
            m_text.Add("@Marker Values:", "`Marker Values:");
            m_text.Add("@Compute Scale", "`Compute Scale");
            m_text.Add("@Save Scale", "`Save Scale");
            Text = GetText("@Image Analysis");
            btnComputeScale.Text = GetText("@Compute Scale");
            btnSaveScale.Text = GetText("@Save Scale");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private string GetDimensionString(bool withUnits)
        {
            // With a line and Millimeters selected, withUnits adds " [Millimeters]" after the
            // looked-up "Measured Length" text; a circle uses the diameter text instead.
            string s = GetText(_DrawingType == DrawingType.enLine ? "@Measured Length" : "@Measured Diameter");
            return withUnits ? s + " [" + m_ScaleUnits + "]" : s;
        }

        private CalibrationUnits GetUnitsSelected()
        {
            // Falls back to Pixels while nothing is selected.
            return cmbCalibrationUnits.SelectedItem == null ? CalibrationUnits.Pixels : (CalibrationUnits)cmbCalibrationUnits.SelectedItem;
        }

        private void SetScaleText(double scale)
        {
            // The format keeps between one and four decimals, so a scale of 0.05 shows as "0.05"
            // followed by the units and " / pixel".
            lblScaleValue.Text = Number.Format(scale, "{0:#0.0###} ") + m_ScaleUnits + " / pixel";
        }

        private void AppendResultsText(string text)
        {
            txtResults.AppendText(text);
        }

        private void UpdateControlsEnabled()
        {
            // Compute is enabled only while the entered distance passes its validation.
            btnComputeScale.Enabled = txtMeasuredDistance._LastValidationResult.IsOK();
            cmbLinePoint.Visible = _DrawingType == DrawingType.enLine;
            cmbCirclePoint.Visible = _DrawingType == DrawingType.enCircle;
            SetSaveScaleButtonState();
        }

        private static int GetGrayScale(Color c)
        {
            // Weighted luminance with 0.5 added so the cast rounds: pure red (255, 0, 0) gives
            // 76.245 + 0.5 = 76.745, which truncates to 76.
            return (int)(c.R * 0.299 + c.G * 0.587 + c.B * 0.114 + 0.5);
        }

        /// <summary>The ends of the shape are red, the square marker blue and the round one green; the one being moved is lighter.</summary>
        private void SetMarkerColorScheme()
        {
            // Line ends are red and circle ends orange-red; every end turns yellow when it is the
            // one under the mouse.
            Color end = _DrawingType == DrawingType.enLine ? Color.Red : Color.OrangeRed;
            m_cColorsMouseNotOver[0] = m_cColorsMouseNotOver[1] = end;
            m_cColorsMouseOver[0] = m_cColorsMouseOver[1] = Color.Yellow;
            m_cColorsMouseNotOver[2] = Color.Blue;
            m_cColorsMouseOver[2] = Color.DeepSkyBlue;
            m_cColorsMouseNotOver[3] = Color.Green;
            m_cColorsMouseOver[3] = Color.Lime;
        }

        private void ShowStats()
        {
            string s = "Max = " + GetMaxValue() + "\r\nMin = " + GetMinValue() + "\r\nMean = " + GetMean() + "\r\nStd = " + GetStd().ToString("0.00");
            // The angle is reported only for a line; a circle has none.
            if (_DrawingType == DrawingType.enLine)
                s += "\r\nAngle = " + GetAngle().ToString("0.0") + "°";
            lblStats.Text = s;
            lblCaptMeasuredDistance.Text = GetDimensionString(true);
            picDataDisplay.Invalidate();
        }

        private void SaveSettings(DrawingType type)
        {
            // A fresh array is stored each time, so later marker changes don't alter the saved
            // pair.
            m_markersByDrawingType[type] = new int[] { m_iSquareMarkerIndex, m_iRoundMarkerIndex };
        }

        private void RestoreSettings(DrawingType type)
        {
            int[] markers;
            // A shape never saved before starts with both markers at -1, meaning none placed.
            if (!m_markersByDrawingType.TryGetValue(type, out markers))
                markers = new int[] { -1, -1 };
            m_iSquareMarkerIndex = markers[0];
            m_iRoundMarkerIndex = markers[1];
        }

        protected virtual void OnOK()
        {
            // Setting DialogResult on a modally shown form closes it with that result.
            DialogResult = DialogResult.OK;
        }

        protected virtual void OnCancel()
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
