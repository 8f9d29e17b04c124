/*
 * Handles user input on an image-analysis form that calibrates a sensor's scale from a marker
 * drawn over the image. The marker is either a line with two endpoints or a circle with a center
 * and radius. The arrow buttons move or resize it one step at a time, limited by picPart's size,
 * and each step refreshes the selected pixels, both pictures, the marker colours and the
 * statistics. The measured-distance box, the compute button and the keypad feed ComputeScale,
 * which divides the entered distance by the marker's size in image pixels; SaveScale then stores
 * the result through the inspection manager. Most handlers pass exceptions to
 * DefaultExceptionHandler and rethrow only when it asks for that.
 */
namespace Lane_GUI
{
    #region usings

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Misc.Attributes;
    using Misc.Exceptions;
    using Misc.GUI;
    using Misc.Intellispec;
    using Misc.Text;
    using PopupDialogLib;
    using PopupDialogLib.PCommonControls;
    using Selmerix.Localization;
    using RemoteClassLib;
    using static RemoteClassLib.ImageCommands;
    using static RemoteClassLib.InspectionUpdateCommands;

    #endregion usings

    public partial class frmImageAnalyis : PShadowForm
    {
        #region Properties

        #region _DrawingType

        /// <summary>
        /// Flips between the two drawing types, then refreshes everything that depends on the
        /// marker: the dimension caption, the selected pixels, both picture boxes and the marker
        /// colours. Both button handlers below save and restore per-type settings before calling
        /// it, so this refresh works on the restored settings.
        /// </summary>
        private void ToggleDrawingType(object sender, EventArgs e)
        {
            // Swap current value between the opposing ends of the Enumeration in use.
            _DrawingType = (_DrawingType == DrawingType.enLine) ? DrawingType.enCircle : DrawingType.enLine;
            lblCaptMeasuredDistance.Text = GetDimensionString(true);
            GetSelectedPixels();
            picPart.Invalidate();
            picGraph.Invalidate();
            SetMarkerColorScheme();
            // Update() has the form paint its invalidated areas now, rather than when the message
            // loop reaches them.
            Update();
        }

        /// <summary>
        /// Does nothing when the line is already active. Otherwise the circle's settings are saved
        /// before the line's are restored, and only then is the type toggled, so the refresh runs
        /// on the line's settings.
        /// </summary>
        private void Event_btnLine_Click(object sender, EventArgs e)
        {
            try
            {
                if (_DrawingType != DrawingType.enLine)
                {
                    SaveSettings(DrawingType.enCircle);

                    RestoreSettings(DrawingType.enLine);
                    ToggleDrawingType(sender, e);

                    ShowStats();
                }
            }
            catch (Exception exc)
            {
                // Handle decides whether the exception is rethrown; when it returns false, the
                // exception stops here and the form keeps running.
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Mirrors the line button: it saves the line's settings, restores the circle's, then
        /// toggles and updates the statistics. A click while the circle is already active is
        /// ignored.
        /// </summary>
        private void Event_btnCircle_Click(object sender, EventArgs e)
        {
            try
            {
                if (_DrawingType != DrawingType.enCircle)
                {
                    SaveSettings(DrawingType.enLine);

                    RestoreSettings(DrawingType.enCircle);

                    ToggleDrawingType(sender, e);
                    ShowStats();
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private void Event_cmbLinePoint_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo's items are SelectedLinePoint values. The choice decides which
                // endpoints the arrow buttons move, and SLP_All moves both.
                m_linePointSelected = (SelectedLinePoint)cmbLinePoint.SelectedItem;
                // Refresh repaints picPart at once, so the next paint uses the new selection.
                picPart.Refresh();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private void Event_cmbCirclePoint_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected item, the previous m_circlePointSelected is kept and the
                // buttons are set from it.
                if (cmbCirclePoint.SelectedItem != null)
                {
                    m_circlePointSelected = (SelectedCirclePoint)cmbCirclePoint.SelectedItem;
                }
                // Up and Down are enabled only for the center; in radius mode, Right widens the
                // circle and Left narrows it.
                switch (m_circlePointSelected)
                {
                    case SelectedCirclePoint.SCP_Center:
                        btnUp.Enabled = true;
                        btnDown.Enabled = true;
                        break;
                    case SelectedCirclePoint.SCP_Radius:
                        btnUp.Enabled = false;
                        btnDown.Enabled = false;
                        break;
                }

                picPart.Refresh();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        #endregion _DrawingType

        #endregion Properties

        #region Event_btnButtons_Click

        //This is the event handler for Right Arrow Button
        private void Event_btnRight_Click(object sender, EventArgs e)
        {
            // Moves the circle's center right, widens its radius, or moves the selected line
            // endpoints one step to the right.
            switch (_DrawingType)
            {
                case DrawingType.enCircle:
                    {
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Center)
                        {
                            // Keeps the circle's right edge inside picPart. With width 200 and
                            // radius 50, a center at X 148 moves to 149; at 149 the sum is 200,
                            // which is not below the width, so the center stays.
                            if (m_pntCircleCenter.X + 1 + m_iCircleRadius < picPart.Width)
                            {
                                m_pntCircleCenter.X += 1;
                            }
                        }
                        // Circle Widen
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Radius)
                        {
                            // Widening is allowed only while the enlarged circle stays clear of
                            // picPart's right and bottom edges.
                            if (((m_pntCircleCenter.X + (m_iCircleRadius) + 1 < picPart.Width) && (m_pntCircleCenter.Y + (m_iCircleRadius) + 1 < picPart.Height)))
                            {
                                m_iCircleRadius++;
                            }
                        }
                        break;
                    }
                case DrawingType.enLine:
                    {
                        // Endpoint 0 moves unless only the end point is selected, and endpoint 1
                        // moves unless only the start point is, so SLP_All moves both.
                        if (m_linePointSelected != SelectedLinePoint.SLP_End2)
                        {
                            // Each endpoint is tested on its own, so with SLP_All one endpoint can
                            // stop at the edge while the other keeps moving.
                            if (m_pntLineMarkers[0].X + 1 < picPart.Width)
                            {
                                m_pntLineMarkers[0].X += 1;
                            }
                        }
                        if (m_linePointSelected != SelectedLinePoint.SLP_End1)
                        {
                            if (m_pntLineMarkers[1].X + 1 < picPart.Width)
                            {
                                m_pntLineMarkers[1].X += 1;
                            }
                        }
                        break;
                    }
            }
            // The same refresh ends every arrow handler: recompute the selected pixels, repaint
            // the part image and the graph, recolour the markers, update the statistics and paint
            // at once.
            GetSelectedPixels();
            picPart.Invalidate();
            picGraph.Invalidate();
            SetMarkerColorScheme();
            ShowStats();
            Update();
        }

        //This is the event handler for Left Arrow Button
        private void Event_btnLeft_Click(object sender, EventArgs e)
        {
            switch (_DrawingType)
            {
                case DrawingType.enCircle:
                    {
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Center)
                        {
                            // Keeps the circle's left edge strictly positive. With radius 50, a
                            // center at 52 gives 1 and moves to 51; at 51 the test gives 0 and the
                            // center stays.
                            if (m_pntCircleCenter.X - 1 - m_iCircleRadius > 0)
                            {
                                m_pntCircleCenter.X -= 1;
                            }
                        }
                        // Circle Narrow
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Radius)
                        {
                            // The radius never drops below 2: from 3 the test 2 > 1 passes and
                            // gives 2, and from 2 it fails.
                            if (m_iCircleRadius - 1 > 1)
                            {
                                m_iCircleRadius--;
                            }
                        }
                        break;
                    }
                case DrawingType.enLine:
                    {

                        if (m_linePointSelected != SelectedLinePoint.SLP_End2)
                        {
                            // Stepping left stops each endpoint at X 1.
                            if (m_pntLineMarkers[0].X - 1 > 0)
                            {
                                m_pntLineMarkers[0].X -= 1;
                            }
                        }
                        if (m_linePointSelected != SelectedLinePoint.SLP_End1)
                        {
                            if (m_pntLineMarkers[1].X - 1 > 0)
                            {
                                m_pntLineMarkers[1].X -= 1;
                            }
                        }
                        break;
                    }
            }
            GetSelectedPixels();
            picPart.Invalidate();
            picGraph.Invalidate();
            SetMarkerColorScheme();
            ShowStats();
            Update();
        }

        //This is the event handler for Up Arrow Button
        private void Event_btnUp_Click(object sender, EventArgs e)
        {
            switch (_DrawingType)
            {
                case DrawingType.enCircle:
                    {
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Center)
                        {
                            // Keeps the circle's top edge strictly positive, in the same way as
                            // the left-edge test in the Left handler.
                            if (m_pntCircleCenter.Y - 1 - m_iCircleRadius > 0)
                            {
                                m_pntCircleCenter.Y -= 1;
                            }
                        }
                        // Circle Widen
                        else if (m_circlePointSelected == SelectedCirclePoint.SCP_Radius && m_circlePointSelected != SelectedCirclePoint.SCP_Center)
                        {
                            if (((m_pntCircleCenter.X + m_iCircleRadius + 1 < picPart.Width) && (m_pntCircleCenter.Y + m_iCircleRadius + 1 < picPart.Height)))
                            {
                                m_iCircleRadius++;
                            }
                        }
                        break;
                    }
                case DrawingType.enLine:
                    {
                        if (m_linePointSelected != SelectedLinePoint.SLP_End2)
                        {
                            // Stepping up stops each endpoint at Y 1.
                            if (m_pntLineMarkers[0].Y - 1 > 0)
                            {
                                m_pntLineMarkers[0].Y -= 1;
                            }
                        }
                        if (m_linePointSelected != SelectedLinePoint.SLP_End1)
                        {
                            if (m_pntLineMarkers[1].Y - 1 > 0)
                            {
                                m_pntLineMarkers[1].Y -= 1;
                            }
                        }
                        break;
                    }
            }
            GetSelectedPixels();
            picPart.Invalidate();
            picGraph.Invalidate();
            SetMarkerColorScheme();
            ShowStats();
            Update();
        }

        //This is the event handler for Down Arrow Button
        private void Event_btnDown_Click(object sender, EventArgs e)
        {
            switch (_DrawingType)
            {
                case DrawingType.enCircle:
                    {
                        if (m_circlePointSelected == SelectedCirclePoint.SCP_Center)
                        {
                            // Keeps the circle's bottom edge inside picPart's height.
                            if (m_pntCircleCenter.Y + 1 + m_iCircleRadius < picPart.Height)
                            {
                                m_pntCircleCenter.Y += 1;
                            }
                        }
                        else if (m_circlePointSelected == SelectedCirclePoint.SCP_Radius && m_circlePointSelected != SelectedCirclePoint.SCP_Center)
                        {
                            // Narrows the radius with the same lower limit of 2 as the Left
                            // button.
                            if (m_iCircleRadius - 1 > 1)
                            {
                                m_iCircleRadius--;
                            }
                        }
                        break;
                    }
                case DrawingType.enLine:
                    {
                        if (m_linePointSelected != SelectedLinePoint.SLP_End2)
                        {
                            // Stepping down stops each endpoint at Height - 1, the last row inside
                            // picPart.
                            if (m_pntLineMarkers[0].Y + 1 < picPart.Height)
                            {
                                m_pntLineMarkers[0].Y += 1;
                            }
                        }
                        if (m_linePointSelected != SelectedLinePoint.SLP_End1)
                        {
                            if (m_pntLineMarkers[1].Y + 1 < picPart.Height)
                            {
                                m_pntLineMarkers[1].Y += 1;
                            }
                        }
                        break;
                    }
            }
            GetSelectedPixels();
            picPart.Invalidate();
            picGraph.Invalidate();
            SetMarkerColorScheme();
            ShowStats();
            Update();
        }

        /// <summary>
        /// Lists which line endpoints the arrow buttons move; the attributes give each item a
        /// display name for the combo box.
        /// </summary>
        private enum SelectedLinePoint
        {
            [EnumItemDisplayName(5544, 1, "@Both Ends")]
            SLP_All,
            [EnumItemDisplayName(2169, 0, "@Start Point")]
            SLP_End1,
            [EnumItemDisplayName(5543, 1, "@End Point")]
            SLP_End2,
        }

        /// <summary>
        /// Lists which part of the circle the arrow buttons change.
        /// </summary>
        private enum SelectedCirclePoint
        {
            [EnumItemDisplayName(5111, 1, "@Center")]
            SCP_Center,
            [EnumItemDisplayName(5114, 1, "@Radius")]
            SCP_Radius,
        }

        #endregion Event_btnButtons_Click

        #region Event_Calibration

        /// <summary>
        /// enCircle is the first member, so a field of this type starts as enCircle. ComputeScale
        /// treats every value other than enLine as a circle.
        /// </summary>
        private enum DrawingType
        {
            enCircle,
            enLine,
        }

        /// <summary>
        /// The scale is stored as calibrated units per image pixel, so changing units rescales it.
        /// For example, 0.1 mm per pixel becomes about 0.003937 in per pixel, and 0.004 in per
        /// pixel becomes 0.1016 mm per pixel. Only millimetres to inches and inches to millimetres
        /// change the value; every other pair leaves m_Scale as it is, and m_MeasuredDistance is
        /// not converted.
        /// </summary>
        private void Event_cmbCalibrationUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The previous units are read before m_ScaleUnits is overwritten, because the
                // conversion depends on both the old and the new units.
                CalibrationUnits oldScaleUnits = m_ScaleUnits;
                m_ScaleUnits = GetUnitsSelected();

                switch (oldScaleUnits)
                {
                    case CalibrationUnits.Millimeters:
                        switch (m_ScaleUnits)
                        {
                            case CalibrationUnits.Inches:
                                // 0.03937007874016 is 1/25.4, the number of inches in a
                                // millimetre.
                                m_Scale *= 0.03937007874016;
                                break;

                            case CalibrationUnits.Microns:
                                break;

                            case CalibrationUnits.Millimeters:
                                break;

                            case CalibrationUnits.Pixels:
                                break;
                        }

                        break;

                    case CalibrationUnits.Inches:
                        switch (m_ScaleUnits)
                        {
                            case CalibrationUnits.Inches:
                                break;

                            case CalibrationUnits.Microns:
                                break;

                            case CalibrationUnits.Millimeters:
                                m_Scale *= 25.4;
                                break;

                            case CalibrationUnits.Pixels:
                                break;
                        }

                        break;
                }

                // m_ScaleUnits is compared with its saved value, so a unit change alone can enable
                // Save.
                SetSaveScaleButtonState();
                SetScaleText(m_Scale);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Enables Save when the distance, scale or units differ from the values stored by the last
        /// SaveScale. Save is forced off while the text box has edits not yet computed or holds an
        /// invalid value. The comparisons are exact, so any change in the doubles counts.
        /// </summary>
        private void SetSaveScaleButtonState()
        {
            bool bChanged = false;

            if (m_SavedMeasuredDistance != m_MeasuredDistance)
            {
                bChanged = true;
            }
            if (m_SavedScale != m_Scale)
            {
                bChanged = true;
            }
            if (m_SavedScaleUnits != m_ScaleUnits)
            {
                bChanged = true;
            }
            // The two checks that turn Save off come last, so they override any change found
            // above.
            if (m_txtInputChanged)
            {
                bChanged = false;
            }
            if (txtMeasuredDistance._LastValidationResult.IsError())
            {
                bChanged = false;
            }

            btnSaveScale.Enabled = bChanged;
        }

        /// <summary>
        /// Sends the units, scale, measured distance and sensor ID to the inspection manager
        /// singleton. It then copies those values into the saved fields, so Save turns off until
        /// something changes again. If the manager call throws, the saved fields keep their old
        /// values and Save stays enabled.
        /// </summary>
        private void SaveScale()
        {
            InspectionManagerLib.InspectionManager manager = InspectionManagerLib.InspectionManager.Instance();
            manager.SetSensorCalibration(m_ScaleUnits, m_Scale, m_MeasuredDistance, m_SensorID);

            // Save to settings storage varaiables the necessary items so that
            // change can be detected in SetSaveScaleButtonState().
            m_SavedMeasuredDistance = m_MeasuredDistance;
            m_SavedScale = m_Scale;
            m_SavedScaleUnits = m_ScaleUnits;

            SetSaveScaleButtonState();
        }

        /// <summary>
        /// Reads the validated measured distance, divides it by the marker's size in image pixels
        /// to get m_Scale, and appends a calibration line to the results text. With invalid input
        /// nothing is computed and the old scale is shown again. With a distance of zero, or a
        /// marker of zero size, m_Scale keeps its previous value.
        /// </summary>
        private void ComputeScale()
        {
            double widthOrDiameter = 0.0;

            bool calibrationSuccessful = txtMeasuredDistance._LastValidationResult.IsOK();
            string stLine = "";
            string stSPACE = TextHelper.Space;
            string stSEPARATOR = GetText("@ITEM_SEPARATOR") + TextHelper.Space;

            if (calibrationSuccessful)
            {
                // _InputValue is unboxed as a double.
                widthOrDiameter = (Double)txtMeasuredDistance._InputValue;

                m_MeasuredDistance = widthOrDiameter;
                // m_txtInputChanged may still be true at this point, which keeps Save off; the
                // call at the end re-evaluates after the flag is cleared.
                SetSaveScaleButtonState();

                if (m_MeasuredDistance != 0)
                {
                    switch (m_drawingType)
                    {
                        case DrawingType.enLine:
                            {
                                double fWidth = 0.0;
                                // Display coordinates are scaled to image pixels by m_xRatio and
                                // m_yRatio, and the +0.5 offsets cancel in the differences. For
                                // example, markers (10,20) and (40,60) with both ratios 1 give dx
                                // 30, dy 40 and length 50, and a measured 5.0 then gives a scale
                                // of 0.1.
                                double x1 = Convert.ToDouble(m_pntLineMarkers[0].X) * m_xRatio + 0.5;
                                double x2 = Convert.ToDouble(m_pntLineMarkers[1].X) * m_xRatio + 0.5;
                                double fWidthX = x2 - x1;

                                double y1 = Convert.ToDouble(m_pntLineMarkers[0].Y) * m_yRatio + 0.5;
                                double y2 = Convert.ToDouble(m_pntLineMarkers[1].Y) * m_yRatio + 0.5;
                                double fWidthY = y2 - y1;

                                fWidth = Math.Sqrt(fWidthX * fWidthX + fWidthY * fWidthY);
                                // Coincident endpoints give a length of zero; the old scale is
                                // then kept instead of dividing by zero.
                                if (fWidth != 0)
                                {
                                    m_Scale = m_MeasuredDistance / fWidth;
                                }

                                //set Output Text Box
                                const string stFmt1 = "#0.00#";
                                // stFmt1 shows lengths with two or three decimals, and stFmt2
                                // shows the scale with one to four decimals.
                                const string stFmt2 = "#0.0###";

                                // The text is a caption ending in a colon, followed by name=value
                                // pairs joined by the localized item separator. It ends in CRLF,
                                // so each computation gets its own line in the results text.
                                stLine = TextHelper.AppendColon(GetText("@Calibration"));
                                stLine += stSPACE + GetText("@{0}={1}", (StrID)Str.Line_Length.Dflt, (Literal)fWidth.Format(stFmt1));
                                stLine += stSEPARATOR + GetText("@{0}={1}", (StrID)Str.Measured_Length.Dflt, (Literal)m_MeasuredDistance.Format(stFmt1));
                                stLine += stSEPARATOR + GetText("@{0}={1}", (StrID)Str.Computed_Scale.Dflt, (Literal)m_Scale.Format(stFmt2));
                                stLine += "\r\n";

                                AppendResultsText(stLine);

                                break;
                            }
                        default:
                            {
                                // The radius is in display coordinates and is scaled by the mean of
                                // m_xRatio and m_yRatio to get image pixels. Example: radius 50 with
                                // both ratios 1 gives diameter 100, and a measured 10.0 gives a
                                // scale of 0.1.
                                double diameter = m_iCircleRadius * 2 * ((m_xRatio + m_yRatio) / 2.0);

                                // A zero radius leaves the old scale in place.
                                if (diameter != 0)
                                {
                                    m_Scale = m_MeasuredDistance / diameter;
                                }

                                //set Output Text Box
                                const string stFmt1 = "#0.00#";
                                const string stFmt2 = "#0.0###";

                                stLine = TextHelper.AppendColon(GetText("@Calibration"));

                                stLine += stSPACE + GetText("@{0}={1}", (StrID)Str.Circle_Diameter.Dflt, (Literal)diameter.Format(stFmt1));
                                stLine += stSEPARATOR + GetText("@{0}={1}", (StrID)Str.Measured_Diameter.Dflt, (Literal)m_MeasuredDistance.Format(stFmt1));
                                stLine += stSEPARATOR + GetText("@{0}={1}", (StrID)Str.Computed_Scale.Dflt, (Literal)m_Scale.Format(stFmt2));
                                stLine += "\r\n";

                                AppendResultsText(stLine);

                                break;
                            }
                    }
                }

                // Clearing the flag marks the typed value as computed, which lets
                // SetSaveScaleButtonState enable Save. This happens even when the distance was
                // zero.
                m_txtInputChanged = false;
            }

            // Also runs for invalid input, so the scale shown matches m_Scale.
            SetScaleText(m_Scale);
            SetSaveScaleButtonState();
        }

        /// <summary>
        /// Stores the scale, then lets UpdateControlsEnabled refresh the rest of the form from the
        /// new state.
        /// </summary>
        private void Event_btnSaveScale_Click(object sender, EventArgs e)
        {
            try
            {
                SaveScale();
                UpdateControlsEnabled();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        private void Event_btnComputeScale_Click(object sender, EventArgs e)
        {
            try
            {
                ComputeScale();
                UpdateControlsEnabled();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Computes only when the text box's last validation succeeded; otherwise all state stays
        /// unchanged.
        /// </summary>
        private void Event_txtMeasuredDistance_EnterPressed(object sender, EventArgs e)
        {
            try
            {
                if (txtMeasuredDistance._LastValidationResult.IsOK())
                {
                    ComputeScale();
                    UpdateControlsEnabled();
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Each keypad key press recomputes the scale whenever the text box's last validation
        /// succeeded.
        /// </summary>
        private void Event_kpdNumericKeypad_KeyPressed(object sender, KeypadKeyEventArgs e)
        {
            try
            {
                if (txtMeasuredDistance._LastValidationResult.IsOK())
                {
                    ComputeScale();
                    UpdateControlsEnabled();
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Any edit marks the input as not yet computed, which keeps Save disabled until
        /// ComputeScale runs with valid input.
        /// </summary>
        private void Event_txtMeasuredDistance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_txtInputChanged = true;
                UpdateControlsEnabled();
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Only OK and Cancel are expected here. Any other button throws IllegalDefaultCase, which
        /// goes to the handler like any other exception.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.OK:
                        OnOK();
                        break;

                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        #endregion Event_Calibration

        #region dispose

        /// <summary>
        /// The disposed flag makes this cleanup run only once, but base.Dispose is called every
        /// time. The displayed bitmap is disposed only when it is a different object from
        /// m_currentRTBitmap, and picPart.Image is cleared first so the control no longer holds it.
        /// m_currentRTBitmap itself is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // dispose Components container if not null
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // close the session if there is one
                    if (m_offlineImagingSession != null)
                    {
                        m_offlineImagingSession.Close();
                    }

                    if (!ReferenceEquals(m_currentDisplayedBitmap, m_currentRTBitmap))
                    {
                        if (m_currentDisplayedBitmap != null)
                        {
                            picPart.Image = null;
                            m_currentDisplayedBitmap.Dispose();
                            m_currentDisplayedBitmap = null;
                        }
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion dispose

        #region Enumerations

        private enum LayoutType
        {
            SmallImage,
            LargeImage,
            HugeImage,
        }

        /// <summary>
        /// The names start with an underscore because C# identifiers cannot begin with a digit.
        /// </summary>
        private enum ScreenSize
        {
            _1920x1200,
            _1080p,
        }

        /// <summary>
        /// enNone (-1) stands for no point, and enMAX_POINTS (4) equals the number of members from
        /// 0 to 3.
        /// </summary>
        private enum PointId
        {
            enNone = -1,
            enFirst_Center = 0,
            enSecond_Rim = 1,
            enSquareMarker = 2,
            enRoundMarker = 3,
            enMAX_POINTS = 4,
        }

        #endregion Enumerations

        #region Logging

        /// <summary>
        /// Writes only when AutoCalibrate tracing is enabled.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.AutoCalibrate, fmt, args);
        }

        /// <summary>
        /// Passing TracingFlags.All passes the test in the three-argument overload whatever flags
        /// are set, so this always writes.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        /// <summary>
        /// Messages go to DebugOut with the "Image Analysis" label when the given flags are enabled
        /// or the flags are All.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
            {
                DebugOut.TraceLine("Image Analysis", fmt, args);
            }
        }

        #endregion Logging
    }
}
