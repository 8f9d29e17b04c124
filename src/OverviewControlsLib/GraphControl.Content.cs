/*
 * Sizes a chart's axes, styles its series and draws its legend from the data the control holds,
 * and also handles printing and mouse clicks on the chart. UpdateContent is the entry point: it
 * picks a Y-axis range, a label format and limit lines for the current _GraphType. It then calls
 * UpdateDataSeries, which clears the chart, re-adds each enabled series and styles it through
 * ConfigureSeriesDrawing before recalculating margins and layout. Printing attaches page and end
 * handlers to a temporary PrintDocument. The mouse handler turns chart clicks into bar
 * double-click, grid-click, right-click and alarm-level events, using the _IsTracking flag across
 * clicks.
 */
namespace OverviewControlsLib
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using SolvoTro.GSNet.Charting;
    using SolvoTro.IxsaVex.SeriesData;
    using SolvoTro.IxsaVex.Charting;
	using Misc.Exceptions;
	using PopupDialogLib;
	using Selmerix.Localization;

    public partial class GraphControl : TransPanel
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>  Update data .. should be called to re-load data and display it correctly. </summary>
        ////////////////////////////////////////////////////////////////////////////////////////////////////////

        public void UpdateContent()
        {
            // Each branch computes the Y-axis minimum and maximum for one graph type and writes
            // them to the chart as user limits; most also copy the maximum into
            // _YAxisLabelGenerator. A graph type with no branch keeps the previous limits. Trend
            // branches also refresh the X-axis limits and clear the skipped-label count. Sensor
            // branches that show limits move the chart's limit lines. Call this after the data,
            // series enables or graph type change.
            double dAxisMin;
            double dAxisMax;
            double dMaxValue;
            double dMinValue;
            double dStandardDeviation;
            if (_GSChart.Chart == null) return;  // no chart without the chart control's licence
            switch (_GraphType)
            {
                case GraphTypes.TrendDefectPercent:
                    // A percent axis needs only the largest value across the series, which
                    // FindDefectPercentAxisLimits pads into the axis range.
                    FindDefectPercentAxisLimits(FindMultiSeriesMax(), PointSize, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.TrendDefectCount:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    FindValueAxisLimits(dMinValue, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    // A count axis spanning fewer than five units is widened upward to five:
                    // limits 0 and 3 become 0 and 5, while 2 and 9 are left alone.
                    if (dAxisMax - dAxisMin < 5)
                    {
                        dAxisMax = dAxisMin + 5;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.TrendDefectCost:
                // Cost and plain value trends use the padded limits from FindValueAxisLimits as
                // they come, with no minimum span.
                case GraphTypes.TrendValue:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    FindValueAxisLimits(dMinValue, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.TrendDualAxis:
                    // Dual-axis charts set two axes. AxisYPrime comes from the series chosen by
                    // the argument 8, with its range widened by 10% each way before padding, so
                    // values 50 to 200 are passed on as 45 and 220. AxisY comes from the percent
                    // maximum of the primary-axis series.
                    FindSingleSeriesMinMax(8, out dMinValue, out dMaxValue);
                    FindValueAxisLimits(dMinValue * 0.9f, dMaxValue * 1.1f, PointSize, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisYPrime.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisYPrime.MaxAxisValueUser = dAxisMax;
                    double dPercentAxisMax;
                    double dPercentAxisMin;
                    var percentMax = FindMultiSeriesMax(DualAxisSelection.Primary);
                    FindDefectPercentAxisLimits(percentMax, PointSize, out dPercentAxisMin, out dPercentAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dPercentAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dPercentAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dPercentAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.TrendMean:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    var storedRange = dMaxValue - dMinValue;
                    // The mean axis is padded by a fifth of the data range on each side and
                    // clamped at zero from below. Values 10 to 20 give an axis of 8 to 22. Values
                    // 2 to 20 give 0 to 23.6, because 2 − 3.6 is negative. When all values are
                    // equal the range is zero and both limits are the same.
                    dAxisMin = dMinValue - storedRange*0.2;
                    dAxisMax = dMaxValue + storedRange*0.2;
                    if (dAxisMin < 0)
                    {
                        dAxisMin = 0;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.TrendSTD:
                case GraphTypes.TrendCPK:
                    // The second output of FindMultiSeriesMinMax, the largest series value, lands
                    // in dStandardDeviation and gets 10% headroom. The lower limit from
                    // FindValueAxisLimits is then overwritten so the axis starts at zero.
                    FindMultiSeriesMinMax(out dMinValue, out dStandardDeviation);
                    FindValueAxisLimits(dMinValue, dStandardDeviation * 1.1, PointSize, out dAxisMin, out dAxisMax);
                    dAxisMin = 0;
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    SetTrendXAxisLimits();
                    _TrendXAxisLabelGenerator.SetSkipped(0);
                    break;
                case GraphTypes.HorizontalBarPercent:
                    // Multi-bar charts size the percent axis from FindCombinedMax, single-bar
                    // charts from the largest single value. Horizontal bar branches set the X-axis
                    // label format and skip instead of _YAxisLabelGenerator.AxisMaximum.
                    if (_IsMultiBar)
                    {
                        FindDefectPercentAxisLimits(FindCombinedMax(), PointSize, out dAxisMin, out dAxisMax);
                    }
                    else
                    {
                        FindDefectPercentAxisLimits(FindMultiSeriesMax(), PointSize, out dAxisMin, out dAxisMax);
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _XAxisLabelGenerator.Format = FindHorizontalBarAxisFormat(dAxisMax);
                    _XAxisLabelGenerator.SetSkip(PointSize);
                    break;
                case GraphTypes.HorizontalBarCount:
                    if (_IsMultiBar)
                    {
                        FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                        FindValueAxisLimits(dMinValue, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    }
                    else
                    {
                        // A single-bar count chart widens the data range by 20% each way before
                        // padding, so 10 to 50 is passed on as 8 to 60. Multi-bar charts pass the
                        // range unchanged.
                        FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                        FindValueAxisLimits(dMinValue * 0.8, dMaxValue * 1.2, PointSize, out dAxisMin, out dAxisMax);
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _XAxisLabelGenerator.SetSkip(PointSize);
                    break;
                case GraphTypes.VerticalBarMean:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    // A zero reject limit counts as unset. When the data minimum is exactly zero,
                    // a set lower reject limit replaces it outright, even if the limit is higher;
                    // otherwise the smaller of the two is kept. A set upper reject limit can only
                    // raise the maximum.
                    if (_LowerRejectLimit != 0)
                    {
                        if (dMinValue == 0)
                        {
                            dMinValue = _LowerRejectLimit;
                        }
                        else
                        {
                            dMinValue = Math.Min(_LowerRejectLimit, dMinValue);
                        }
                    }
                    if (_UpperRejectLimit != 0)
                    {
                        dMaxValue = Math.Max(_UpperRejectLimit, dMaxValue);
                    }
                    // Example: data 5 to 15 with reject limits 3 and 20 gives a minimum of 3, a
                    // maximum of 20, a range of 17 and an axis of −0.4 to 23.4.
                    storedRange = dMaxValue - dMinValue;
                    dAxisMin = dMinValue - storedRange * 0.2;
                    dAxisMax = dMaxValue + storedRange * 0.2;
                    // The X axis is pinned left when best fit is requested or when the padded
                    // minimum is negative, as in the −0.4 example. Otherwise its position is
                    // Variable.
                    if(true == _UseBestFitOnYaxis)
                    {
                        _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    }
                    else if (dAxisMin < 0)
                    {
                        _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    }
                    else
                    {
                        _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Variable;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    break;
                case GraphTypes.VerticalBarSTD:
                case GraphTypes.VerticalBarCPK:
                    FindMultiSeriesMinMax(out dMinValue, out dStandardDeviation);
                    // Matches the trend STD/CPK branch, except that a fixed 8 is passed where
                    // other branches pass PointSize.
                    FindValueAxisLimits(dMinValue, dStandardDeviation * 1.1, 8, out dAxisMin, out dAxisMax);
                    dAxisMin = 0;
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    break;
                case GraphTypes.VerticalBarPercent:
                    // Vertical percent bars pass a fixed 5 where other branches pass PointSize.
                    // The axis minimum is never above zero, and the label format comes from
                    // FindVerticalBarAxisFormat applied to the axis maximum.
                    FindDefectPercentAxisLimits(FindMultiSeriesMax(), 5, out dAxisMin, out dAxisMax);
                    if (dAxisMin > 0)
                    {
                        dAxisMin = 0;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    _YAxisLabelGenerator.Format = FindVerticalBarAxisFormat(dAxisMax);
                    break;
                case GraphTypes.VerticalBarCount:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    FindValueAxisLimits(dMinValue, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    // Counts start at zero unless the padded minimum is already negative, in which
                    // case it is kept.
                    if (dAxisMin > 0)
                    {
                        dAxisMin = 0;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    break;
                case GraphTypes.SensorXBar:
                    // The X-bar axis must contain the data, both reject limits and both control
                    // limits. Each limit outside the data range stretches it before
                    // FindTrendValueAxisLimits pads it, so data 9.8 to 10.2 with limits of 10.5
                    // and 11 above gets a maximum of 11. Zero limits are not skipped here, so a
                    // lower limit of 0 pulls positive data down to 0.
                    FindSingleSeriesMinMax(7, out dMinValue, out dMaxValue);
                    if (_UpperRejectLimit > dMaxValue)
                    {
                        dMaxValue = _UpperRejectLimit;
                    }
                    if (_UpperControlLimit > dMaxValue)
                    {
                        dMaxValue = _UpperControlLimit;

                    }
                    if (_LowerRejectLimit < dMinValue)
                    {
                        dMinValue = _LowerRejectLimit;
                    }
                    if (_LowerControlLimit < dMinValue)
                    {
                        dMinValue = _LowerControlLimit;
                    }
                    FindTrendValueAxisLimits(dMinValue, dMaxValue, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    // The control limits, not the reject limits, are drawn as the low and high
                    // limit lines.
                    _GSChart.Chart.Grid.LimitLines.LowValue = _LowerControlLimit;
                    _GSChart.Chart.Grid.LimitLines.HighValue = _UpperControlLimit;
                    break;
                case GraphTypes.SensorR:
                    // The range chart stretches only for the control limits, which it also draws
                    // as limit lines.
                    FindSingleSeriesMinMax(7, out dMinValue, out dMaxValue);
                    if (_UpperControlLimit > dMaxValue)
                    {
                        dMaxValue = _UpperControlLimit;
                    }
                    if (_LowerControlLimit < dMinValue)
                    {
                        dMinValue = _LowerControlLimit;
                    }
                    FindTrendValueAxisLimits(dMinValue, dMaxValue, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    _GSChart.Chart.Grid.LimitLines.LowValue = _LowerControlLimit;
                    _GSChart.Chart.Grid.LimitLines.HighValue = _UpperControlLimit;
                    break;
                case GraphTypes.SensorS:
                    FindSingleSeriesMinMax(7, out dMinValue, out dMaxValue);
                    // The S chart passes 0 as the minimum, so the data minimum has no effect on
                    // the axis.
                    FindValueAxisLimits(0, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    // One decimal place is added for each tenfold drop in the axis maximum, so
                    // small maxima still show nonzero digits. A maximum of 0.05 uses "0.000", 0.9
                    // uses "0.00" and 3 uses "0.0".
                    if (dAxisMax <= .00125)
                    {
                        _YAxisLabelGenerator.Format = "0.00000";
                    }
                    else if (dAxisMax <= .0125)
                    {
                        _YAxisLabelGenerator.Format = "0.0000";
                    }
                    else if (dAxisMax <= .125)
                    {
                        _YAxisLabelGenerator.Format = "0.000";
                    }
                    else if (dAxisMax <= 1.25)
                    {
                        _YAxisLabelGenerator.Format = "0.00";
                    }
                    else
                    {
                        _YAxisLabelGenerator.Format = "0.0";
                    }
                    break;
                case GraphTypes.SensorTrend:
                    // Trend charts stretch only for the reject limits, which become the limit
                    // lines. When _SingleLimit is set, the low line gets a fixed value instead of
                    // the lower reject limit.
                    FindSingleSeriesMinMax(7, out dMinValue, out dMaxValue);
                    if (_UpperRejectLimit > dMaxValue)
                    {
                        dMaxValue = _UpperRejectLimit;
                    }
                    if (_LowerRejectLimit < dMinValue)
                    {
                        dMinValue = _LowerRejectLimit;
                    }
                    FindTrendValueAxisLimits(dMinValue, dMaxValue, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    _GSChart.Chart.Grid.LimitLines.LowValue = _SingleLimit ? -3000f : _LowerRejectLimit;
                    _GSChart.Chart.Grid.LimitLines.HighValue = _UpperRejectLimit;
                    break;
                case GraphTypes.SensorCorrelation:
                case GraphTypes.SensorCorrelationValue:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    // Value correlation takes the reject limits into account; plain correlation
                    // ignores them.
                    if(_GraphType == GraphTypes.SensorCorrelationValue)
                    {
                        // A zero lower reject limit starts the axis at zero whatever the data
                        // holds.
                        if(_LowerRejectLimit == 0)
                        {
                            dMinValue = 0;
                        }
                        if (_LowerRejectLimit != 0)
                        {
                            // With a data minimum of zero, Math.Max takes a positive limit and
                            // keeps zero for a negative one. Otherwise the smaller value wins.
                            if (dMinValue == 0)
                            {
                                dMinValue = Math.Max(_LowerRejectLimit, dMinValue);
                            }
                            else
                            {
                                dMinValue = Math.Min(_LowerRejectLimit, dMinValue);
                            }
                        }
                        if (_UpperRejectLimit != 0)
                        {
                            dMaxValue = Math.Max(_UpperRejectLimit, dMaxValue);
                        }
                        // Example: reject limits 2 and 12 with data 4 to 10 give a minimum of 2, a
                        // maximum of 12, extra room of 2 and an axis of 0 to 14. A minimum at or
                        // below zero is not lowered further.
                        double storedRange2 = dMaxValue - dMinValue;
                        double extraRoom = storedRange2 * 0.2;
                        if (dMinValue > 0)
                        {
                            dMinValue -= extraRoom;
                        }
                        dMaxValue += extraRoom;
                    }
                    else
                    {
                        // Plain correlation always starts at zero and adds 25% headroom, so a
                        // maximum of 8 gives an axis top of 10.
                        dMinValue = 0;
                        dMaxValue = dMaxValue * 1.25;
                    }
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dMinValue;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dMaxValue;
                    _YAxisLabelGenerator.AxisMaximum = dMaxValue;
			        // This is the same tenfold decimal ladder as the S chart, applied to the final
			        // maximum.
			        if(dMaxValue <= .00125)
			        {
				        _YAxisLabelGenerator.Format = "0.00000";
			        }
			        else if (dMaxValue <= .0125)
			        {
				        _YAxisLabelGenerator.Format = "0.0000";
			        }
			        else if (dMaxValue <= .125)
			        {
				        _YAxisLabelGenerator.Format = "0.000";
			        }
			        else if (dMaxValue <= 1.25)
			        {
				        _YAxisLabelGenerator.Format = "0.00";
			        }
			        else 
			        {
				        _YAxisLabelGenerator.Format = "0.0";
			        }
                    // When the vertical label equals GetText("@Defects"), labels become whole
                    // numbers. A small maximum is also rounded up to 5 or 10 on the chart axis, so
                    // 6.25 becomes 10, while _YAxisLabelGenerator.AxisMaximum keeps the unrounded
                    // value.
                    if (VerticalAxisLabel == GetText("@Defects"))
                    {
                        _YAxisLabelGenerator.Format = "0";
                        if (dMaxValue < 5)
                        {
                            _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = 5;
                        }
                        else if (dMaxValue < 10)
                        {
                            _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = 10;
                        }
                    }
                    break;
                case GraphTypes.Distribution:
                    FindMultiSeriesMinMax(out dMinValue, out dMaxValue);
                    FindValueAxisLimits(dMinValue, dMaxValue, PointSize, out dAxisMin, out dAxisMax);
                    _GSChart.Chart.Grid.AxisY.MinAxisValueUser = dAxisMin;
                    _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = dAxisMax;
                    // For a top below 5, the axis top is truncated to a whole number and gets one
                    // major tick per unit. A top of 4.6 becomes 4 with 4 major ticks, while the
                    // label generator keeps 4.6.
                    if (dAxisMax < 5)
                    {
                        _GSChart.Chart.Grid.AxisY.MajorTickCount = (int)dAxisMax;
                        _GSChart.Chart.Grid.AxisY.MaxAxisValueUser = (int)dAxisMax;
                    }
                    _YAxisLabelGenerator.AxisMaximum = dAxisMax;
                    break;
            }
            // Series are rebuilt after the limits are set, for every graph type, including types
            // with no branch above.
            UpdateDataSeries();
            // Both flags are evaluated because & does not short-circuit. While the legend is not
            // yet filled in, it is drawn at once on a temporary Graphics, which is disposed right
            // after.
            if (_ShowLegend & !_LegendIsFilledIn)
            {
                var gr = CreateGraphics();
                PaintLegend(gr);
                gr.Dispose();
            }
        }

        /// <summary>
        /// Prints the chart through a new PrintDocument using the default printer settings;
        /// Event_PrintPage draws each page. Any exception goes first to DefaultExceptionHandler,
        /// and is rethrown when that returns true. Otherwise the message is shown in an error box
        /// and Print returns normally.
        /// </summary>
        public void Print()
		{
			try
			{
				using (var printerDocument = new PrintDocument())
				{
					printerDocument.PrintPage += Event_PrintPage;
					printerDocument.EndPrint += Event_PrintEnd;
					// PrintDocument.Print runs the whole job before returning, so EndPrint has
					// already fired when the using block disposes the document.
					printerDocument.Print();
				}
			}
			catch(Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
				PMessageBox.Show(Msg.F(Str.Message_R0_.Dflt, (Literal)ex.Message),
					Msg.F(Str.Printer_Error.Dflt),
					MessageBoxIcon.Error);
			}
        }

        /// <summary>
        /// Runs at the end of the job and detaches both handlers that Print attached, so the
        /// document no longer refers back to this control. Failures here go through the same
        /// DefaultExceptionHandler check without a message box.
        /// </summary>
        private void Event_PrintEnd(object sender, PrintEventArgs e)
        {
			try
			{
				var printerDocument = (PrintDocument)sender;
				printerDocument.PrintPage -= Event_PrintPage;
				printerDocument.EndPrint -= Event_PrintEnd;
			}
			catch(Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
        }

        /// <summary>
        /// Rebuilds the chart's series list from scratch. Slots 0 to MaxSeriesPlus − 1 are scanned
        /// and only enabled ones are added, so the drawing index from AddSeries can differ from the
        /// slot index. ConfigureSeriesDrawing gets both: the slot picks colours and shapes, and the
        /// drawing index finds the SeriesDrawing.
        /// </summary>
        private void UpdateDataSeries()
        {
            _GSChart.Chart.RemoveAllSeries();
            for (int dataSeriesIndex = 0; dataSeriesIndex < MaxSeriesPlus; dataSeriesIndex++)
            {
                if (_SeriesEnable[dataSeriesIndex])
                {
                    int dataSeriesDrawingIndex = _GSChart.Chart.AddSeries(_DataSeries[dataSeriesIndex]);
                    ConfigureSeriesDrawing(dataSeriesIndex, dataSeriesDrawingIndex);
                    // Only mean bars and value correlation attach _MarkerCondition to each added
                    // drawing.
                    if (_GraphType == GraphTypes.VerticalBarMean || _GraphType == GraphTypes.SensorCorrelationValue)
                    {
                        _GSChart.Chart.GetSeriesDrawing(dataSeriesDrawingIndex).AddMarkerCondition(_MarkerCondition);
                    }
                }
            }
            // Horizontal bar charts skip UpdateMargins. Every type then reconciles marker
            // conditions and recalculates the layout, in that order.
            if (_GraphType != GraphTypes.HorizontalBarCount && _GraphType != GraphTypes.HorizontalBarPercent)
            {
                UpdateMargins();
            }
            _GSChart.Chart.ReconcileMarkerConditions();
            _GSChart.Chart.RecalcLayout();
            
        }

        /// <summary>
        /// Styles one series drawing for the current graph type. SeriesIndex is the control's data
        /// slot and chooses colour and symbol shape. DrawingIndex is the chart's position for the
        /// same series. Graph types not listed leave the drawing as the chart created it.
        /// </summary>
        private void ConfigureSeriesDrawing(int SeriesIndex, int DrawingIndex)
        {
            // Configure the series appearance
            var sd = (SeriesDrawing)_GSChart.Chart.SeriesDrawingList[DrawingIndex];
            switch (_GraphType)
            {
                case GraphTypes.TrendDefectPercent:
                case GraphTypes.TrendDefectCount:
                case GraphTypes.TrendDefectCost:
                case GraphTypes.TrendDualAxis:
                case GraphTypes.TrendValue:
                case GraphTypes.TrendMean:
                case GraphTypes.TrendSTD:
                case GraphTypes.TrendCPK:
                case GraphTypes.SensorXBar:
                case GraphTypes.SensorR:
                case GraphTypes.SensorS:
                case GraphTypes.SensorTrend:
                    // Slots 0 to 8 become lines of thickness 2 with size-8 symbols. The shape
                    // cycles circle, square, diamond, triangle across slots 0 to 7. Higher slots
                    // become filled areas with no symbols or outline.
                    if (SeriesIndex <= 8)
                    {
                        sd.MarkerType = MarkerType.Line;
                        sd.MarkerLine.Color = GetSeriesColor(SeriesIndex);
                        sd.MarkerLine.Thickness = 2;
                        sd.SymbolsOn = true;
                        sd.Symbol.Background.Color = GetSeriesColor(SeriesIndex);
                        sd.Symbol.Size = 8;
                        sd.MarkerOutlineEnabled = true;
                        switch(SeriesIndex)
                        {
                            case 0:
                                sd.Symbol.Shape = SymbolShape.Circle;
                                break;
                            case 1:
                                sd.Symbol.Shape = SymbolShape.Square;
                                break;
                            case 2:
                                sd.Symbol.Shape = SymbolShape.Diamond;
                                break;
                            case 3:
                                sd.Symbol.Shape = SymbolShape.Triangle;
                                break;
                            case 4:
                                sd.Symbol.Shape = SymbolShape.Circle;
                                break;
                            case 5:
                                sd.Symbol.Shape = SymbolShape.Square;
                                break;
                            case 6:
                                sd.Symbol.Shape = SymbolShape.Diamond;
                                break;
                            case 7:
                                sd.Symbol.Shape = SymbolShape.Triangle;
                                break;
                            // Slot 8 overrides the line styling applied above: black line and fill
                            // at transparency 100, symbol size 1 and symbols turned off.
                            case 8:
                                sd.Symbol.Shape = SymbolShape.Circle;
                                sd.MarkerType = MarkerType.Line;
                                sd.MarkerLine.Color = Color.Black;
                                sd.MarkerLine.Transparency = 100;
                                sd.MarkerFill.Color = Color.Black;
                                sd.MarkerFill.Transparency = 100;
                                sd.Symbol.Size = 1;
                                sd.SymbolsOn = false;
                                break;
                        }
                    }
                    else
                    {
                        sd.MarkerType = MarkerType.Area;
                        sd.MarkerFill.Color = GetSeriesColor(SeriesIndex);
                        sd.SymbolsOn = false;
                        sd.MarkerOutlineEnabled = false;
                    }
                    // Every enabled trend or sensor series overwrites AxisMin in turn, so the last
                    // enabled slot in loop order decides it. That slot must hold at least one axis
                    // value.
                    _XAxisLabelGenerator.AxisMin = _SeriesAxisValues[SeriesIndex][0];    // The first point must be the X-axis min
                    break;
                case GraphTypes.HorizontalBarPercent:
                case GraphTypes.HorizontalBarCount:
                    sd.MarkerType = MarkerType.Area;
                    // Bar charts request their colour with the second argument true; line and
                    // correlation charts use the single-argument form.
                    sd.MarkerFill.Color = GetSeriesColor(SeriesIndex, true);
                    sd.SymbolsOn = false;
                    sd.MarkerOutlineEnabled = false;
                    break;
                case GraphTypes.VerticalBarPercent:
                case GraphTypes.VerticalBarMean:
                case GraphTypes.VerticalBarSTD:
                case GraphTypes.VerticalBarCPK:
                case GraphTypes.VerticalBarCount:
                case GraphTypes.Distribution:
                    sd.MarkerType = MarkerType.Area;
                    sd.MarkerFill.Color = GetSeriesColor(SeriesIndex, true);
                    sd.SymbolsOn = false;
                    sd.MarkerOutlineEnabled = false;
                    break;
                case GraphTypes.SensorCorrelation:
                    sd.MarkerType = MarkerType.Area;
                    sd.MarkerFill.Color = GetSeriesColor(SeriesIndex);
                    sd.SymbolsOn = false;
                    sd.MarkerOutlineEnabled = false;
                    break;
                case GraphTypes.SensorCorrelationValue:
                    sd.MarkerType = MarkerType.Area;
                    sd.MarkerFill.Color = GetSeriesColor(SeriesIndex);
                    sd.SymbolsOn = false;
                    sd.MarkerOutlineEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Recomputes the control's layout through ChangeSize, then invalidates so OnPaint redraws
        /// the legend at the new size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ChangeSize();
            Invalidate();
        }

        /// <summary>
        /// Paints only the legend, and only when _ShowLegend is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_ShowLegend)
            {
                PaintLegend(e.Graphics);
            }
        }

        /// <summary>
        /// Handles clicks reported by the chart. The left button covers double-clicks on tagged
        /// bars, alarm-line tracking and grid selection; the right button raises RightClick.
        /// Nothing happens while the control is disabled. Exceptions go through
        /// DefaultExceptionHandler and are rethrown when it returns true.
        /// </summary>
        private void Event_MouseClickChartEvent(object sender, ChartMouseEventArgs e)
        {
            try
            {
                if (Enabled)
                {
                    if (e.MouseButtons == MouseButtons.Left)
                    {
                        if (e.ButtonClicks == 2)
                        {
                            // BarDoubleClick carries the bar's tag and is raised only when
                            // _dictBarTags holds that bar and a handler is attached. The
                            // double-click still falls through to the up/down handling below.
                            int bar = GetSelectedBar(e);
                            if (_dictBarTags.ContainsKey(bar) && BarDoubleClick != null)
                                BarDoubleClick.Invoke(this, new BarClickEventArgs(_dictBarTags[bar]));
                        }

                        // Tracking starts on a release inside the alarm band and ends on the next
                        // push, which raises AlarmLevelChanged. A release that starts tracking does not change
                        // _SelectedBar.
                        if (e.ButtonState == SolvoTro.IxsaVex.Charting.ButtonState.Up)
                        {
                            // Check if the user selected one of the alarm levels
                            if (_ShowAlarmLevel)
                            {
                                // Turns _AlarmLevel into a pixel row by scaling its distance below
                                // the axis top onto the grid height. With an axis of 0 to 100, an
                                // alarm of 75, _GridY 20 and _GridHeight 200, the row is 20 +
                                // 25/100·200 = 70. A release whose Y lies strictly between 61 and
                                // 79 then hits the line.
                                var alarmLine = _GridY + (int)((_GSChart.Chart.Grid.AxisY.MaxAxisValueUser - _AlarmLevel)/(_GSChart.Chart.Grid.AxisY.MaxAxisValueUser - _GSChart.Chart.Grid.AxisY.MinAxisValueUser)*_GridHeight);
                                if (e.ChartPoint.Y > alarmLine - 9)
                                {
                                    if (e.ChartPoint.Y < alarmLine + 9)
                                    {
                                        // Tracking starts only when _AllowMovingLimits is set;
                                        // otherwise a release on the line counts as an ordinary
                                        // grid click.
                                        if (_AllowMovingLimits)
                                        {
                                            _IsTracking = true;
                                        }
                                    }
                                }
                            }
                            if (!_IsTracking)
                            {
                                // An ordinary release selects the bar under the pointer and raises
                                // GridClick if a handler is attached.
                                _SelectedBar = GetSelectedBar(e);
                                if (GridClick != null)
                                {
                                    GridClick(this, new EventArgs());
                                }
                            }
                        }
                        else if (e.ButtonState == SolvoTro.IxsaVex.Charting.ButtonState.Down)
                        {
                            // The push after a tracked release ends tracking and raises
                            // AlarmLevelChanged. A push while not tracking does nothing.
                            if (_IsTracking)
                            {
                                _IsTracking = false;
                                if (AlarmLevelChanged != null)
                                {
                                    AlarmLevelChanged(this, new EventArgs());
                                }
                            }
                        }
                    }
                    else if (e.MouseButtons == MouseButtons.Right)
                    {
                        // A right click raises RightClick wherever it lands on the chart.
                        if (RightClick != null)
                        {
                            RightClick(this, new EventArgs());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
				if (DefaultExceptionHandler.Handle(ex))
					throw;
            }
        }
    }
}
