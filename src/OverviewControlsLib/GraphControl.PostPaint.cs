/*
 * Draws the overlays that GraphControl paints on top of an already rendered chart: limit lines,
 * short limit labels, a trend line, value captions and, for some graph types, a two-row statistics
 * footer. Event_PostPaint takes the paint arguments and picks a branch by _GraphType. Each limit
 * value is turned into a pixel row using the Y axis range of _GSChart and the grid geometry fields
 * _GridX, _GridY, _GridWidth and _GridHeight, which are read as the current plot area. Most
 * branches draw with e.Graphics, while the footers draw through a separate Graphics from
 * CreateGraphics over the bottom 25 pixels of the control. Any exception raised while painting is
 * caught and written to the trace output, so a failed overlay leaves the chart visible without its
 * extras.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using GUIElementsLib;
using System.Diagnostics;


using System.Drawing.Drawing2D;

using SolvoTro.GSNet.Charting;
using PopupDialogLib;
using Selmerix.Localization;
using ImageLib;

using Misc.GUI;
using Misc.Text;
using Misc.Exceptions;
using Misc.Intellispec;

namespace OverviewControlsLib
{
    public partial class GraphControl : TransPanel
    {
        
        #region Draw Line
 
        /// <summary>
        /// Paints the overlays for the current _GraphType onto e.Graphics; graph types without a
        /// case in the switch get nothing drawn. Text uses a brush whose colour depends on
        /// ThemesHelper.Is6i, except in the SensorTrend and Distribution branches, which write with
        /// Brushes.Black.
        /// </summary>
        private void Event_PostPaint(PaintEventArgs e)
        {
            // The whole body is guarded, so a failed AxisLinear cast or a drawing error ends this
            // pass without propagating out of the paint handler; details go to Trace in the catch
            // block.
            try
            {
                // Default smoothing turns off anti-aliasing, so the 2-pixel limit lines are drawn
                // as plain pixel rows whatever mode the Graphics had before.
                e.Graphics.SmoothingMode = SmoothingMode.Default;
                // The brush is disposed when the switch ends; any branch that uses oBrush must
                // finish its drawing inside this using block.
                using (
                    SolidBrush oBrush = new SolidBrush(
                        ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : Color.Black
                    )
                )
                {
                    // Each case reads only the limit fields it needs, so a limit field can be
                    // unset for graph types that never reach that case.
                    switch (_GraphType)
                    {
                        // Trend defect charts only add the alarm level line, and only when
                        // _ShowAlarmLevel is set.
                        case GraphTypes.TrendDefectPercent:
                            if (_ShowAlarmLevel)
                            {
                                PaintAlarmLevel(e.Graphics);
                            }
                            break;
                        // ShowValue runs before the limit lines here, so the limits and their
                        // labels are painted over any value text it draws.
                        case GraphTypes.VerticalBarMean:


                            ShowValue(e.Graphics);

                            // Are the limits not based on best fit and is it enabled?
                            if (!_UseBestFitOnYaxis
                             && _LowerRejectLimit != 0.0
                             && _UpperRejectLimit != _LowerRejectLimit)
                            {
                                // Maps a value to a pixel row: the share of the axis range between
                                // the value and the axis maximum, scaled by _GridHeight and offset
                                // by _GridY, so larger values sit higher. Example: axis 0 to 10,
                                // _GridY 20, _GridHeight 200, limit 7.5 gives 20 + (int)(0.25 *
                                // 200) = 70. The cast truncates toward zero, and the axis maximum
                                // and minimum must differ for the division to give a finite row.
                                int iLowerRejectLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerRejectLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                int iUpperRejectLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperRejectLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                // The warning rows are computed even when warnings are disabled;
                                // they are only drawn when WarningsOption._Enabled is set.
                                int iLowerWarningLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerWarningLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                int iUpperWarningLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperWarningLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                // Each row is held within 0 to _GridHeight so a limit outside the
                                // visible axis range lands on an edge. The bound compared is
                                // _GridHeight itself, so with the example above a limit of -5 maps
                                // to 20 + 300 = 320 and is drawn at row 200.
                                if (iLowerRejectLimitY>_GridHeight)
                                {
                                    iLowerRejectLimitY = _GridHeight;
                                }

                                if (iUpperRejectLimitY>_GridHeight)
                                {
                                    iUpperRejectLimitY = _GridHeight;
                                }
                                
                               
                                if (iLowerWarningLimitY>_GridHeight)
                                {
                                    iLowerWarningLimitY = _GridHeight;
                                }

                                if (iUpperWarningLimitY > _GridHeight)
                                {
                                    iUpperWarningLimitY = _GridHeight;
                                }

                                // Limits above the axis maximum give negative rows, which are
                                // raised to 0, the top of the control.
                                if (iLowerRejectLimitY<0)
                                {
                                    iLowerRejectLimitY = 0;
                                }

                                if (iUpperRejectLimitY<0)
                                {
                                    iUpperRejectLimitY = 0;
                                }

                                if (iLowerWarningLimitY<0)
                                {
                                    iLowerWarningLimitY = 0;
                                }

                                if (iUpperWarningLimitY<0)
                                {
                                    iUpperWarningLimitY = 0;
                                }


                                // Both reject lines share this 2-pixel red pen and span the full
                                // grid width; when _SingleLimit is set only the upper reject line
                                // is drawn.
                                using (Pen oLowerRejectLimitPen = new Pen(Color.Red, 2F))
                                {
                                    if (!_SingleLimit)  // display limit at least on upper limit
                                    {
                                        e.Graphics.DrawLine(
                                          oLowerRejectLimitPen,
                                          _GridX,
                                          iLowerRejectLimitY,
                                          _GridX + _GridWidth,
                                          iLowerRejectLimitY);
                                    }
                                
                                    e.Graphics.DrawLine(
                                      oLowerRejectLimitPen,
                                      _GridX,
                                      iUpperRejectLimitY,
                                      _GridX + _GridWidth,
                                      iUpperRejectLimitY);
                                }

                                // Warning lines use a yellow pen of the same width and follow the
                                // same single-limit rule as the reject lines.
                                if (WarningsOption._Enabled)
                            {
                                    using (Pen oLowerWarningLimitPen = new Pen(Color.Yellow, 2F))
                                    {
                                        if (!_SingleLimit)  // display limit at least on upper limit
                                        {
                                            e.Graphics.DrawLine(
                                              oLowerWarningLimitPen,
                                              _GridX,
                                              iLowerWarningLimitY,
                                              _GridX + _GridWidth,
                                              iLowerWarningLimitY);
                                        }

                                        e.Graphics.DrawLine(
                                          oLowerWarningLimitPen,
                                          _GridX,
                                          iUpperWarningLimitY,
                                          _GridX + _GridWidth,
                                          iUpperWarningLimitY);
                                    }
                                }
                                

                                // display text
                                Font oFont = ProjectFonts.SelmerixDefaultFont8;
                                // dy is the gap between the two reject rows; when it is below the
                                // font size the two labels are pushed apart by dy each. Example:
                                // font size 8, upper row 100, lower row 105: dy = 5 becomes (8 -
                                // 5) / 2 + 1 = 2, so URL is drawn at 100 - 4 - 2 = 94 and LRL at
                                // 105 - 4 + 2 = 103.
                                int dy = iLowerRejectLimitY - iUpperRejectLimitY;  // calculate dy
                                if (Math.Abs(dy) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy = (((int)oFont.Size - dy) / 2) + 1;
                                }
                                else
                                {
                                    dy = 0;
                                }
                                // Labels start one pixel right of the grid and are raised 4 pixels
                                // above their line's row before the spacing offset is applied; the
                                // text comes from GetText with localisation keys.
                                e.Graphics.DrawString(
                                  GetText("@URL"), oFont, oBrush, _GridX + _GridWidth + 1, iUpperRejectLimitY - 4 - dy);

                                // In single-limit mode only the URL label is drawn, matching the
                                // lines above.
                                if (!_SingleLimit)  // display limit at least on upper limit
                                {
                                    e.Graphics.DrawString(
                                      GetText("@LRL"), oFont, oBrush, _GridX + _GridWidth + 1, iLowerRejectLimitY - 4 + dy);
                                }
                            }
                            break;
                        // Standard deviation and CPK bar charts only show the value text from
                        // ShowValue.
                        case GraphTypes.VerticalBarSTD:
                        case GraphTypes.VerticalBarCPK:
                            ShowValue(e.Graphics);
                            break;
                        // When _CategoryLabelsOnTopOfBar is set, category labels from m_labelInfo
                        // are painted by the chart helper before the value text; the horizontal
                        // and vertical cases differ only in which helper they call.
                        case GraphTypes.HorizontalBarPercent:
                        case GraphTypes.HorizontalBarCount:
                            if (_CategoryLabelsOnTopOfBar)
                            {
                                GalriRexChartHelpers.PaintHorizontalBarLabels(_GSChart.Chart, e, m_labelInfo);
                            }
                            ShowValue(e.Graphics);
                            break;
                        case GraphTypes.VerticalBarPercent:
                        case GraphTypes.VerticalBarCount:
                            if (_CategoryLabelsOnTopOfBar)
                            {
                                GalriRexChartHelpers.PaintVerticalBarLabels(_GSChart.Chart, e, m_labelInfo);
                            }
                            ShowValue(e.Graphics);
                            break;
                        // SensorXBar draws red lines for the reject limits, labels for both reject
                        // and control limits, then a statistics footer. Reject rows are clamped as
                        // in the bar chart branch, but lines stop 30 pixels short of the grid's
                        // right edge and labels start 17 pixels short of it, inside the strip the
                        // lines leave free.
                        case GraphTypes.SensorXBar:
                            {
                                int iLowerRejectLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerRejectLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                int iUpperRejectLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperRejectLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                if (iLowerRejectLimitY > _GridHeight)
                                {
                                    iLowerRejectLimitY = _GridHeight;
                                }

                                if (iUpperRejectLimitY > _GridHeight)
                                {
                                    iUpperRejectLimitY = _GridHeight;
                                }

                                if (iLowerRejectLimitY < 0)
                                {
                                    iLowerRejectLimitY = 0;
                                }

                                if (iUpperRejectLimitY < 0)
                                {
                                    iUpperRejectLimitY = 0;
                                }

                                // Only the reject limits get lines in this branch; the control
                                // limits appear as labels alone.
                                using (Pen oLimitPen = new Pen(Color.Red, 2F))
                                {
                                    if (!_SingleLimit)  // display limit at least on upper limit
                                    {
                                        e.Graphics.DrawLine(
                                       oLimitPen,
                                       _GridX,
                                       iLowerRejectLimitY,
                                       _GridX + _GridWidth - 14 - 16,
                                       iLowerRejectLimitY);
                                    }

                                    e.Graphics.DrawLine(
                                        oLimitPen,
                                        _GridX,
                                        iUpperRejectLimitY,
                                        _GridX + _GridWidth - 14 - 16,
                                        iUpperRejectLimitY);
                                }

                                // Control limit rows are only capped at _GridHeight, with no lower
                                // bound applied, so their labels follow the raw row when a limit
                                // lies above the axis maximum.
                                int iLowerControlLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerControlLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                int iUpperControlLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperControlLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                if (iLowerControlLimitY > _GridHeight)
                                {
                                    iLowerControlLimitY = _GridHeight;
                                }

                                if (iUpperControlLimitY >= _GridHeight)
                                {
                                    iUpperControlLimitY = _GridHeight;
                                }

                                Font oFont = ProjectFonts.SelmerixDefaultFont8;
                                int dy = iLowerRejectLimitY - iUpperRejectLimitY;  // calculate dy
                                if (Math.Abs(dy) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy = (((int)oFont.Size - dy) / 2) + 1;
                                }
                                else
                                {
                                    dy = 0;
                                }

                                // dy2 spaces LRL from LCL and dy3 spaces URL from UCL by the same
                                // rule as dy; each offset is later added to one label of its pair
                                // and subtracted from the other.
                                int dy2 = iLowerRejectLimitY - iLowerControlLimitY;  // calculate dy
                                if (Math.Abs(dy2) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy2 = (((int)oFont.Size - dy2) / 2) + 1;
                                }
                                else
                                {
                                    dy2 = 0;
                                }

                                int dy3 = iUpperControlLimitY - iUpperRejectLimitY;  // calculate dy
                                if (Math.Abs(dy3) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy3 = (((int)oFont.Size - dy3) / 2) + 1;
                                }
                                else
                                {
                                    dy3 = 0;
                                }

                                // Example: URL row 100, LCL row 104, font size 8: dy3 gains -4,
                                // which moves the URL label 4 pixels down and the UCL label 4
                                // pixels up, on top of any spacing dy3 already held.
                                if (Math.Abs(iUpperRejectLimitY - iLowerControlLimitY) < (int)oFont.Size)
                                {
                                    // this case occurs when the lcl is very close to the url line
                                    dy3 += (iUpperRejectLimitY - iLowerControlLimitY);
                                }
                                
                                e.Graphics.DrawString(
                                  GetText("@URL"),
                                  oFont,
                                  oBrush,
                                  _GridX + _GridWidth - 17,
                                  iUpperRejectLimitY - 4 - dy - dy3);

                                if (!_SingleLimit)  // display limit at least on upper limit
                                {
                                    e.Graphics.DrawString(
                                      GetText("@LRL"),
                                      oFont,
                                      oBrush,
                                      _GridX + _GridWidth - 17,
                                      iLowerRejectLimitY - 4 + dy + dy2);

                      
                                }


                                // dy is reused for the control label pair only after both reject
                                // labels have been drawn with its earlier value.
                                dy = iLowerControlLimitY - iUpperControlLimitY;  // calculate dy
                                if (Math.Abs(dy) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy = (((int)oFont.Size - dy) / 2) + 1;
                                }
                                else
                                {
                                    dy = 0;
                                }

                              
                                // The UCL and LCL labels combine their own pair spacing with the
                                // offsets from the neighbouring reject labels, so up to three
                                // adjustments can act on one label.
                                e.Graphics.DrawString(
                                  GetText("@UCL"), oFont, oBrush, _GridX + _GridWidth - 17, iUpperControlLimitY - 4 - dy + dy3);

                                if (!_SingleLimit)
                                {
                                    e.Graphics.DrawString(
                                      GetText("@LCL"), oFont, oBrush, _GridX + _GridWidth - 17, iLowerControlLimitY - 4 + dy - dy2);
                                }

                                // The footer is drawn through a new Graphics for the whole
                                // control, disposed after use, rather than through e.Graphics. The
                                // bottom 25 pixels are first covered with part of the shared
                                // background bitmap, taken at the control's Location plus _OffsetX
                                // and _OffsetY, so the copied strip corresponds to the control's
                                // position on that bitmap.
                                using (Graphics oGraphics = this.CreateGraphics())
                                {
                                    if (Bitmaps.Universal_Background != null)
                                    {
                                        oGraphics.DrawImage(
                                          ThemesHelper.GetSixiImage("Universal_Background", Bitmaps.Universal_Background),
                                          new Rectangle(0, Height - 25, Width, 25),
                                          new Rectangle(Location.X + _OffsetX, Location.Y + _OffsetY + Height - 25, Width, 25),
                                          GraphicsUnit.Pixel
                                          );
                                    }
                                    // Footer layout: row one at Height - 25 holds average,
                                    // standard deviation, and minimum with maximum, in columns at
                                    // thirds of the grid width; row two at Height - 13 holds CP
                                    // and CPK. Each number is formatted with the "0.000" pattern.
                                    string sText = GetText("@{0} = {1}",
                                                    GetText("@Avg"),
                                                    Misc.Text.Number.Format(_XDoubleBar, "0.000"));
                                    oGraphics.DrawString(sText, oFont, oBrush, _GridX, Height - 25);
                                    sText = GetText("@{0} = {1}",
                                              GetText("@STD"),
                                              Misc.Text.Number.Format(_Sigma, "0.000"));

                                    oGraphics.DrawString(sText, oFont, oBrush, _GridX + _GridWidth / 3, Height - 25);
                                    // Minimum and maximum share one column, joined by
                                    // TextHelper.ItemSeparator and a space.
                                    sText = GetText("@{0} = {1}",
                                              GetText("@Min"),
                                              Misc.Text.Number.Format(_Minimum, "0.000")) 
                                              + TextHelper.ItemSeparator + TextHelper.Space + 
                                            GetText("@{0} = {1}",
                                              GetText("@Max"),
                                              Misc.Text.Number.Format(_Maximum, "0.000"));

                                    oGraphics.DrawString(sText, oFont, oBrush, _GridX + 2 * _GridWidth / 3, Height - 25);
                                    sText = GetText("@{0} = {1}",
                                              GetText("@CP"),
                                              Misc.Text.Number.Format(_CP, "0.000"));

                                    oGraphics.DrawString(sText, oFont, oBrush, _GridX, Height - 13);

                                    sText = GetText("@{0} = {1}",
                                              GetText("@CPK"),
                                              Misc.Text.Number.Format(_CPK, "0.000"));
                                    oGraphics.DrawString(sText, oFont, oBrush, _GridX + _GridWidth / 3, Height - 13);
                                }
                            }
                            break;
                        // SensorR draws only the control limit labels; no lines are drawn in this
                        // branch.
                        case GraphTypes.SensorR:
                            {
                                int iLowerControlLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerControlLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                int iUpperControlLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperControlLimit)
                                   / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                  * _GridHeight);

                                // Rows near the bottom are reflected about _GridHeight: when the
                                // row plus 8 reaches _GridHeight - 5, it becomes 2 * row -
                                // _GridHeight. Example: _GridHeight 200, row 190: 198 >= 195, so
                                // the row becomes 190 - 10 = 180. A row already past _GridHeight
                                // moves further down instead, e.g. 210 becomes 220.
                                if (iLowerControlLimitY + 8 >= (_GridHeight - 5))
                                {
                                    iLowerControlLimitY = iLowerControlLimitY - (_GridHeight - iLowerControlLimitY);
                                }

                                if (iUpperControlLimitY + 8 >= (_GridHeight - 5))
                                {
                                    iUpperControlLimitY = iUpperControlLimitY - (_GridHeight - iUpperControlLimitY);
                                }

                                Font oFont = ProjectFonts.SelmerixDefaultFont8;

                                int dy = iLowerControlLimitY - iUpperControlLimitY;  // calculate dy
                                if (Math.Abs(dy) < (int)oFont.Size) // if dy is small move the text down
                                {
                                    dy = (((int)oFont.Size - dy) / 2) + 1;
                                }
                                else
                                {
                                    dy = 0;
                                }

                                // Labels here start 16 pixels inside the grid's right edge, one
                                // pixel further right than in SensorXBar.
                                e.Graphics.DrawString(
                                  GetText("@UCL"), oFont, oBrush, 
                                  _GridX + _GridWidth - 16, 
                                  iUpperControlLimitY - 4 - dy);

                                if (!_SingleLimit)
                                {
                                    e.Graphics.DrawString(
                                      GetText("@LCL"), 
                                      oFont, 
                                      oBrush, 
                                      _GridX + _GridWidth - 16, 
                                      iLowerControlLimitY - 4 + dy);
                                }
                            }
                            break;
                        // SensorTrend optionally draws a trend line, then labels the reject limits
                        // without drawing lines for them.
                        case GraphTypes.SensorTrend:
                            {
                                AxisY oAxis = _GSChart.Chart.Grid.AxisY;

                                if (TrendSlopeDisplay)
                                {
                                    // The line runs from the intercept to intercept plus slope, so
                                    // the slope is shown as the change across the drawn width.
                                    // These rows use a fixed top of 4 and a height of Height - 39
                                    // instead of _GridY and _GridHeight. Example: axis 0 to 10,
                                    // Height 239, intercept 5 gives 4 + (int)(0.5 * 200) = 104.
                                    int iTrendYIntercept = 4 +  // total y offset
                                        (int)((((((AxisLinear)oAxis).MaxAxisValueUser - _TrendIntercept)
                                       / (((AxisLinear)oAxis).MaxAxisValueUser - ((AxisLinear)oAxis).MinAxisValueUser))
                                      * (Height - 39)));

                                    int iTrendYEnd = 4 +  // total y offset
                                        (int)((((((AxisLinear)oAxis).MaxAxisValueUser - (_TrendIntercept + _TrendSlope))
                                       / (((AxisLinear)oAxis).MaxAxisValueUser - ((AxisLinear)oAxis).MinAxisValueUser))
                                      * (Height - 39)));

                                    // Both trend rows are held within 0 to _GridHeight before the
                                    // line is drawn.
                                    if (iTrendYIntercept > _GridHeight)
                                    {
                                        iTrendYIntercept = _GridHeight;
                                    }

                                    if (iTrendYEnd > _GridHeight)
                                    {
                                        iTrendYEnd = _GridHeight;
                                    }

                                    if (iTrendYIntercept < 0)
                                    {
                                        iTrendYIntercept = 0;
                                    }

                                    if (iTrendYEnd < 0)
                                    {
                                        iTrendYEnd = 0;
                                    }


                                    // The blue 2-pixel line ends 30 pixels short of the grid's
                                    // right edge, like the SensorXBar limit lines.
                                    using (Pen oTrendPen = new Pen(Color.Blue, 2F))
                                    {
                                        e.Graphics.DrawLine(
                                          oTrendPen,
                                          _GridX,
                                          iTrendYIntercept,
                                          _GridX + _GridWidth - 30,
                                          iTrendYEnd);
                                    }
                                }

                                // Reject rows use the grid mapping and the same bottom-edge
                                // reflection as SensorR, with no clamping.
                                int iLowerRejectLimitY = _GridY + (int)(
                                        ((((AxisLinear)oAxis).MaxAxisValueUser - _LowerRejectLimit)
                                       / (((AxisLinear)oAxis).MaxAxisValueUser - ((AxisLinear)oAxis).MinAxisValueUser))
                                      * _GridHeight);

                                int iUpperRejectLimitY = _GridY + (int)(
                                    ((((AxisLinear)oAxis).MaxAxisValueUser - _UpperRejectLimit)
                                   / (((AxisLinear)oAxis).MaxAxisValueUser - ((AxisLinear)oAxis).MinAxisValueUser))
                                  * _GridHeight);

                                if (iLowerRejectLimitY + 8 >= (_GridHeight - 5)) // case when two values overlap
                                {
                                    iLowerRejectLimitY = iLowerRejectLimitY - (_GridHeight - iLowerRejectLimitY);
                                }

                                if (iUpperRejectLimitY + 8 >= (_GridHeight - 5))
                                {
                                    iUpperRejectLimitY = iUpperRejectLimitY - (_GridHeight - iUpperRejectLimitY);
                                }

                                Font oFont2 = ProjectFonts.SelmerixDefaultFont8;

                                int dy2 = iLowerRejectLimitY - iUpperRejectLimitY;  // calculate dy
                                if (Math.Abs(dy2) < (int)oFont2.Size) // if dy is small move the text down
                                {
                                    dy2 = (((int)oFont2.Size - dy2) / 2) + 1;
                                }
                                else
                                {
                                    dy2 = 0;
                                }

                                // These labels use Brushes.Black instead of the themed brush and
                                // start AlarmTextHeight pixels inside the grid's right edge.
                                e.Graphics.DrawString(
                                  GetText("@URL"), oFont2, Brushes.Black, _GridX + _GridWidth - AlarmTextHeight, iUpperRejectLimitY - 4 - dy2);

                                if (!_SingleLimit)
                                {
                                    e.Graphics.DrawString(
                                        GetText("@LRL"), 
                                        oFont2, 
                                        Brushes.Black, 
                                        _GridX + _GridWidth - AlarmTextHeight, 
                                        iLowerRejectLimitY - 4 + dy2);
                                }
                            }
                            break;
                        // Distribution draws the same statistics footer as SensorXBar, but copies
                        // Bitmaps.Universal_Background directly instead of through
                        // ThemesHelper.GetSixiImage and writes in black; ShowValue then draws on
                        // e.Graphics.
                        case GraphTypes.Distribution:

                            using (Graphics oGraphics = this.CreateGraphics())
                            {
                                if (Bitmaps.Universal_Background != null)
                                {
                                    oGraphics.DrawImage(
                                      Bitmaps.Universal_Background,
                                      new Rectangle(0, this.Height - 25, this.Width, 25),
                                      new Rectangle(this.Location.X + _OffsetX, this.Location.Y + _OffsetY + this.Height - 25, this.Width, 25),
                                      GraphicsUnit.Pixel
                                      );
                                }
                                string sText = GetText("@{0} = {1}",
                                                GetText("@Avg"),
                                                Misc.Text.Number.Format(_XDoubleBar, "0.000"));
                                oGraphics.DrawString(sText, ProjectFonts.SelmerixDefaultFont8, Brushes.Black, _GridX, this.Height - 25);
                                sText = GetText("@{0} = {1}",
                                          GetText("@STD"),
                                          Misc.Text.Number.Format(_Sigma, "0.000"));

                                oGraphics.DrawString(sText, ProjectFonts.SelmerixDefaultFont8, Brushes.Black, _GridX + _GridWidth / 3, this.Height - 25);
                                sText = GetText("@{0} = {1}",
                                          GetText("@Min"),
                                          Misc.Text.Number.Format(_Minimum, "0.000")) + TextHelper.ItemSeparator + TextHelper.Space
                                        + GetText("@{0} = {1}",
                                          GetText("@Max"),
                                          Misc.Text.Number.Format(_Maximum, "0.000"));

                                oGraphics.DrawString(sText, ProjectFonts.SelmerixDefaultFont8, Brushes.Black, _GridX + 2 * _GridWidth / 3, this.Height - 25);
                                sText = GetText("@{0} = {1}",
                                          GetText("@CP"),
                                          Misc.Text.Number.Format(_CP, "0.000"));

                                oGraphics.DrawString(sText, ProjectFonts.SelmerixDefaultFont8, Brushes.Black, _GridX, this.Height - 13);

                                sText = GetText("@{0} = {1}",
                                          GetText("@CPK"),
                                          Misc.Text.Number.Format(_CPK, "0.000"));
                                oGraphics.DrawString(sText, ProjectFonts.SelmerixDefaultFont8, Brushes.Black, _GridX + _GridWidth / 3, this.Height - 13);
                            }
                            ShowValue(e.Graphics);
                            break;
                        // Correlation charts only show the value text.
                        case GraphTypes.SensorCorrelation:
                            ShowValue(e.Graphics);
                            break;
                        // SensorCorrelationValue draws reject lines, optional warning lines, the
                        // value text and finally the reject labels, in that order.
                        case GraphTypes.SensorCorrelationValue:
                            {
                                int iLowerRejectLimitYx = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerRejectLimit)
                                    / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                    * _GridHeight);

                                int iUpperRejectLimitYx = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperRejectLimit)
                                    / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                    * _GridHeight);

                                // Reject rows get the bottom-edge reflection used by SensorR,
                                // without clamping to the grid.
                                if (iLowerRejectLimitYx + 8 >= (_GridHeight - 5))
                                    iLowerRejectLimitYx = iLowerRejectLimitYx - (_GridHeight - iLowerRejectLimitYx);

                                if (iUpperRejectLimitYx + 8 >= (_GridHeight - 5))
                                    iUpperRejectLimitYx = iUpperRejectLimitYx - (_GridHeight - iUpperRejectLimitYx);

                                
                                // The reject lines stop PointSize pixels short of the right edge;
                                // in single-limit mode only the upper one is drawn.
                                using (Pen oLowerRejectLimitPen = new Pen(Color.Red, 2F))
                                {
                                    if (!_SingleLimit)  // display limit at least on upper limit
                                    {
                                        e.Graphics.DrawLine(
                                            oLowerRejectLimitPen,
                                            _GridX,
                                            iLowerRejectLimitYx,
                                            _GridX + _GridWidth - PointSize,
                                            iLowerRejectLimitYx);
                                    }

                                    e.Graphics.DrawLine(
                                        oLowerRejectLimitPen,
                                        _GridX,
                                        iUpperRejectLimitYx,
                                        _GridX + _GridWidth - PointSize,
                                        iUpperRejectLimitYx);
                                }
                                

                                // Warning rows are neither clamped nor reflected before drawing.
                                int iLowerWarningLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _LowerWarningLimit)
                                    / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                    * _GridHeight);

                                int iUpperWarningLimitY = _GridY + (int)(
                                    ((((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - _UpperWarningLimit)
                                    / (((AxisLinear)_GSChart.Chart.Grid.AxisY).MaxAxisValueUser - ((AxisLinear)_GSChart.Chart.Grid.AxisY).MinAxisValueUser))
                                    * _GridHeight);
                                
                                if (WarningsOption._Enabled)
                                {
                                    // Warning lines span the full grid width, unlike the reject
                                    // lines in this branch, and follow the same _SingleLimit rule.
                                    using (Pen oLowerWarningLimitPen = new Pen(GetRGB(218, 165, 32), 2F))
                                    {
                                        if (!_SingleLimit)  // display limit at least on upper limit
                                        {
                                            e.Graphics.DrawLine(
                                                oLowerWarningLimitPen,
                                                _GridX,
                                                iLowerWarningLimitY,
                                                _GridX + _GridWidth,
                                                iLowerWarningLimitY);
                                        }
                                        e.Graphics.DrawLine(
                                            oLowerWarningLimitPen,
                                            _GridX,
                                            iUpperWarningLimitY,
                                            _GridX + _GridWidth,
                                            iUpperWarningLimitY);

                                    }
                                }
                                

                                // ShowValue runs after the lines but before the labels, so the URL
                                // and LRL text is painted over whatever it draws.
                                ShowValue(e.Graphics);

                                // display text
                                Font oFont1 = ProjectFonts.SelmerixDefaultFont8;
                                int dy = iLowerRejectLimitYx - iUpperRejectLimitYx;  // calculate dy
                                if (Math.Abs(dy) < (int)oFont1.Size) // if dy is small move the text down
                                {
                                    dy = (((int)oFont1.Size - dy) / 2) + 1;
                                }
                                else
                                {
                                    dy = 0;
                                }
                                e.Graphics.DrawString(
                                    GetText("@URL"), oFont1, oBrush, _GridX + _GridWidth + 1, iUpperRejectLimitYx - 4 - dy);

                                // The LRL label is drawn whether or not _SingleLimit is set,
                                // unlike the lower reject line above.
                                e.Graphics.DrawString(
                                    GetText("@LRL"), oFont1, oBrush, _GridX + _GridWidth + 1, iLowerRejectLimitYx - 4 + dy);
                            }
                            break;
                    }
                }
            }
            catch (Exception e123)
            {
                // ExceptionHelper.GetFullInfo returns the exception details as separate lines,
                // each written to Trace; nothing is rethrown, so the paint call returns normally.
                List<string> alText = ExceptionHelper.GetFullInfo(e123);
                foreach (string sText in alText)
                {
                    Trace.WriteLine(sText);
                }

            }            
        }
        #endregion
    }
}
