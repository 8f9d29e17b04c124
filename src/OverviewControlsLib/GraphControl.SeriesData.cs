/*
 * Keeps trend samples in per-series circular buffers and copies windows of them into the arrays
 * bound to the chart series. It also sizes the left margin from measured label text, registers the
 * localized strings, applies horizontal-bar formatting and refreshes a permission flag.
 * SetTrendDataValue fills _TrendDataValues and advances the shared _LastTrendPoint.
 * UpdateTrendSeries then sizes and binds _SeriesDataValues/_SeriesAxisValues and loads the newest
 * _PointCount points, and ScrollTrendChart rewrites those same bound arrays from another start
 * point. SetSeriesDataSize followed by SetSeriesDataValue fills the bound arrays directly,
 * bypassing the trend buffers. Most data methods hard-code 9 series and do nothing while
 * SourceSensorIsEnabled is false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using ImageLib;

using IntellispecResources;
using PopupDialogLib;
using GUIElementsLib;
using Misc;
using PermissionsLib;
using Selmerix.Localization;

using SolvoTro.GSNet;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.SeriesData;
using WelsaRia;
using Misc.Drawing;

namespace OverviewControlsLib
{
    public partial class GraphControl : TransPanel
    {
        /// <summary>
        /// Sizes the left margin from the wider of the formatted active min and max Y values, plus
        /// 7, plus the height of the vertical axis label, with a floor of 20. Example: widths 30.4
        /// and 42.1 with a label height of 14.8 give 63.9, truncated to 63. If the old margin is
        /// 60, the difference of 3 is not above 5, so nothing changes. Changes of 5 pixels or less
        /// are ignored.
        /// </summary>
        private void UpdateMargin_LeftVAxis()
        {
            //attempt to soley change left margin based on text

            string sMax = _YAxisLabelGenerator.GetFormattedTestValue(((AxisLinear)_GSChart.Chart.Grid.AxisY).GetActiveMaxValue());
            string sMin = _YAxisLabelGenerator.GetFormattedTestValue(((AxisLinear)_GSChart.Chart.Grid.AxisY).GetActiveMinValue());
            string sVerticalAxixLabel = VerticalAxisLabel;

            float vAxisTextWidth;
            float yLabelHeight;
            // The Graphics comes from the chart's window handle so measurements use its device
            // context, and the using block disposes it.
            using (Graphics oGraphics = Graphics.FromHwnd(_GSChart.Handle))
            {
                var font = _YAxisLabel.TextFormat.Font;
                var widthMin =  oGraphics.MeasureString(sMin, font).Width;
                var widthMax =  oGraphics.MeasureString(sMax, font).Width;
                // Only the wider of the two extreme values matters, since every tick label falls
                // between them.
                vAxisTextWidth = (widthMin > widthMax) ? widthMin : widthMax;
                yLabelHeight = oGraphics.MeasureString(sVerticalAxixLabel, font).Height;
            }
            // The cast truncates toward zero, so fractional pixels are dropped.
            int nNewLeftMargin = (int)(vAxisTextWidth + 7.0f + yLabelHeight);
            int nMinLeftMargin = 20;
            if (nNewLeftMargin < nMinLeftMargin)
                nNewLeftMargin = nMinLeftMargin;

            int nOldLeftMargin = _GSChart.Chart.Grid.MarginAxisLeft;
            // The absolute difference is compared, so both growth and shrinkage must exceed 5
            // pixels to apply.
            int delta = nNewLeftMargin - nOldLeftMargin;
            if (delta < 0)
                delta = -delta;
            if (delta > 5)
            {
                _GSChart.Chart.Grid.MarginAxisLeft = nNewLeftMargin;
                // _GridX is kept equal to the applied margin, so it only changes together with the
                // margin.
                _GridX = _GSChart.Chart.Grid.MarginAxisLeft;
            }
        }

        private void UpdateMargins()
        {
            // Only the left margin is recalculated here.
            UpdateMargin_LeftVAxis();
        }

        private void SetText()
        {
            // Clearing first lets the method be called again without duplicate keys. Each "@" key
            // maps to a resource entry that GetText looks up.
            m_text.Clear();
            m_text.Add("@{0} = {1}", Str.R0_eq_R1.NameValue);
            m_text.Add("@Part Count (x1000)", Str.Part_Count_x1000_.Dflt);
            m_text.Add("@Time (minutes)", Str.Time_minutes_.Dflt);
            m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
            m_text.Add("@Defects", Str.Defects.Dflt);
            m_text.Add("@Samples", Str.Samples.Dflt);
            m_text.Add("@Alarm level {0:F3}%", Str.Alarm_level_R0_percent_.Dflt);
            m_text.Add("@Parts", Str.Parts.Dflt);
            m_text.Add("@Avg", Str.Avg.Dflt);
            m_text.Add("@STD", Str.STD.Dflt);
            m_text.Add("@Min", Str.Min.Dflt);
            m_text.Add("@Max", Str.Max.Dflt);
            m_text.Add("@CP", Str.CP.Dflt);
            m_text.Add("@CPK", Str.CPK.Dflt);
            m_text.Add("@UCL", Str.UCL.Dflt);
            m_text.Add("@LCL", Str.LCL.Dflt);
            m_text.Add("@URL", Str.URL.Dflt);
            m_text.Add("@LRL", Str.LRL.Dflt);
            m_text.Add("@Inspection Mean", Str.Inspection_Mean.Statistics);
            m_text.Add("@Inspection STD", Str.Inspection_STD.Statistics);
            m_text.Add("@Inspection CPK", Str.Inspection_CPK.Statistics);
            m_text.Add("@Time Stamp", Str.Time_Stamp.Dflt);
            // ReSetText reapplies formatting so the freshly loaded strings appear in the chart
            // labels.
            ReSetText();
            this.Invalidate();
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Looks up the key registered in SetText and formats it with the given arguments.
            return m_text.GetText(sKeyFormat, args);
        }

        private string GetText(string sKeyFormat, string arg0, string arg1)
        {
            // Wraps two plain strings as Literal arguments, e.g. for the "@{0} = {1}" key.
            return m_text.GetText(sKeyFormat, (ArgBase)(Literal)arg0, (ArgBase)(Literal)arg1);
        }

        private void ReSetText()
        {
            // When called off the UI thread, the work is queued with BeginInvoke and this call
            // returns at once; the queued call then passes this check on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(ReSetText));
                return;
            }
            UpdateFormat(8);
            this.Invalidate();
        }

        public void SetMenu(PPopupMenu Menu)
        {
            _GSChart.ContextMenuStrip = Menu;
            // WinForms prefers ContextMenu over ContextMenuStrip, so clearing it lets the strip
            // appear.
            _GSChart.ContextMenu = null;
        }

        public void ClearData()
        {
            // Disables the first 9 series and rewinds the newest-point marker. The trend buffers
            // keep their old values until overwritten.
            const int MAX_SERIES = 9; // Must match the number in GraphData()
            for (int i = 0; i < MAX_SERIES; i++)
                _SeriesEnable[i] = false;
            _LastTrendPoint = 0;
        }

        public void SetTrendSeriesParameters(int SeriesIndex, float AxisIncrement)
        {
            // Out-of-range indexes are ignored. The increment scales sample indexes into axis
            // values in UpdateTrendSeries and ScrollTrendChart.
            if (SeriesIndex >= 0 && SeriesIndex < _TrendAxisIncrement.Length)
                _TrendAxisIncrement[SeriesIndex] = AxisIncrement; // In 1/60 (second)
        }

        public void SetTrendSeriesAxisIncrement(int SeriesIndex, float AxisIncrement)
        {
            // Same effect as SetTrendSeriesParameters.
            SetTrendSeriesParameters(SeriesIndex, AxisIncrement);
        }

        public void SeriesEmptyEnableAll(bool enable)
        {
            for (int i = 0; i < _SeriesEmptyEnable.Length; ++i)
                _SeriesEmptyEnable[i] = enable;
        }

        public void SeriesEmptyEnable(int SeriesIndex, bool enable)
        {
            // Out-of-range indexes are ignored silently.
            if (SeriesIndex >= 0 && SeriesIndex < _SeriesEmptyEnable.Length)
                _SeriesEmptyEnable[SeriesIndex] = enable;
        }

        public void LastDataResetTime(DateTime origin)
        {
            _TrendXAxisLabelGenerator.LastDataResetTime = origin; // For Graph Chart - LastResetTimeStamp & LastReset in Data
        }

        /// <summary>
        /// Index is an ever-growing sample number. It is stored at Index % MaxDataSize, so sample
        /// MaxDataSize + 3 overwrites slot 3. _LastTrendPoint is shared by all series and only
        /// moves forward, so an older index does not pull it back.
        /// </summary>
        public void SetTrendDataValue(int SeriesIndex, int Index, float DataValue /* In 1/60 (second) */)
        {
            if (!SourceSensorIsEnabled) return;
            const int MaxSeries = 9;
            if (SeriesIndex >= 0 && SeriesIndex < MaxSeries && Index >= 0)
            {   // Circular buffer
                _TrendDataValues[SeriesIndex][Index % MaxDataSize] = DataValue;
                if (Index > _LastTrendPoint)
                    _LastTrendPoint = Index;
            }
        }

        /// <summary>
        /// Binds a series to the newest window of at most _PointCount samples ending at
        /// _LastTrendPoint. Example: _PointCount 100 and _LastTrendPoint 250 give Index 151 and
        /// Count 100, loading samples 151..250. With _LastTrendPoint 40 the window is 0..40 and
        /// Count is 41.
        /// </summary>
        public void UpdateTrendSeries(int SeriesIndex)
        {
            if (!SourceSensorIsEnabled) return;
            const int MaxSeries = 9;
            if (SeriesIndex >= 0 && SeriesIndex < MaxSeries)
            {
                int Index;
                int i = 0;

                int Count = 0;
                if (_LastTrendPoint >= _PointCount)
                {
                    Index = _LastTrendPoint - _PointCount + 1;
                    Count = _PointCount;
                }
                else
                {
                    Index = 0;
                    Count = _LastTrendPoint + 1;
                }

                // Count is zero when _PointCount is zero, and then the series is left untouched.
                if (Count > 0)
                {
                    _SeriesEnable[SeriesIndex] = true;
                    _SeriesIsAxisPrime[SeriesIndex] = false; // linear graph charts, not pareto or sensor graph chart

                    //check if eneough array length to accomadate all data and adjust accordingly
                    if (Count != _SeriesDataValues[SeriesIndex].Length) 
                    {
                        // Arrays are reallocated only when the window length changes. The
                        // providers below are rebound on every call, so a new array always reaches
                        // the chart.
                        _SeriesDataValues[SeriesIndex] = new double[Count];
                        _SeriesAxisValues[SeriesIndex] = new double[Count];
                    }

                    ArrayDataProvider lArrayDataProvider = new ArrayDataProvider(_SeriesDataValues[SeriesIndex]);
                    ArrayDataProvider lArrayDataProviderDate = new ArrayDataProvider(_SeriesAxisValues[SeriesIndex]);

                    _DataSeries[SeriesIndex].BindComponent(SeriesComponent.Y, lArrayDataProvider, string.Empty);
                    _DataSeries[SeriesIndex].BindComponent(SeriesComponent.X, lArrayDataProviderDate, string.Empty);

                    // Minimum is one increment, matching the first sample's x value, and Maximum
                    // lies _PointCount - 1 increments beyond that. Example: increment 30 on a Time
                    // axis gives Minimum 0.5 and Maximum 99 * 30 / 60 + _Minimum = 49.5 + _Minimum
                    // for 100 points. Other axis types divide by 1000 instead of 60.
                    if (_HorizontalAxisType == HorizontalAxisTypes.Time)
                    {
                        Minimum = _TrendAxisIncrement[SeriesIndex] / 60.0f;
                        Maximum = (_PointCount - 1) * _TrendAxisIncrement[SeriesIndex] / 60.0f + _Minimum;
                    }
                    else // Rev, Temp, Pressure
                    {
                        Minimum = _TrendAxisIncrement[SeriesIndex] / 1000.0f;
                        Maximum = (_PointCount - 1) * _TrendAxisIncrement[SeriesIndex] / 1000.0f + _Minimum;
                    }

                    // Load chart queue
                    while (Index <= _LastTrendPoint)
                    {
                        // The same modulo as in SetTrendDataValue locates the sample in the
                        // circular buffer.
                        _SeriesDataValues[SeriesIndex][i] = _TrendDataValues[SeriesIndex][Index % MaxDataSize];

                        if (_HorizontalAxisType == HorizontalAxisTypes.Time)
                        {
                            // Sample Index gets x value (Index + 1) * increment / 60. Example:
                            // Index 151 with increment 30 gives 76.
                            _SeriesAxisValues[SeriesIndex][i] = (Index + 1) * _TrendAxisIncrement[SeriesIndex] / 60.0f;
                        }
                        else // Rev, Temp, Pressure
                        {
                            _SeriesAxisValues[SeriesIndex][i] = (Index + 1) * _TrendAxisIncrement[SeriesIndex] / 1000.0f;
                        }
                        Index++;
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Refills every enabled series in place from a new start index without rebinding or
        /// changing Minimum and Maximum. With ShowLatest the start is _LastTrendPoint -
        /// _PointCount. For example, 250 - 100 = 150; otherwise the start is Position.
        /// </summary>
        public void ScrollTrendChart(int Position, bool ShowLatest)
        {
            if (!SourceSensorIsEnabled) return;
            const int MAX_SERIES = 9;
            for (int SeriesIndex = 0; SeriesIndex < MAX_SERIES; SeriesIndex++)
            {
                if (_SeriesEnable[SeriesIndex])
                {
                    int Index;
                    if (ShowLatest)
                        Index = _LastTrendPoint - _PointCount;
                    else
                        Index = Position;
                    // A negative start, e.g. when fewer than _PointCount samples exist, is clamped
                    // to the first sample.
                    if (Index < 0)
                        Index = 0;

                    // This writes up to _PointCount entries into every enabled series, limited by
                    // the length of the series arrays as sized by UpdateTrendSeries or
                    // SetSeriesDataSize.
                    for (int i = 0; i < _PointCount && i < _SeriesDataValues[SeriesIndex].Length; i++)
                    {
                        // The array length bound in the loop stops a window shorter than
                        // _PointCount from overrunning. The buffer index wraps through
                        // MaxDataSize.
                        _SeriesDataValues[SeriesIndex][i] = _TrendDataValues[SeriesIndex][Index % MaxDataSize];
                        if (_HorizontalAxisType == HorizontalAxisTypes.Time)
                            _SeriesAxisValues[SeriesIndex][i] = (Index + 1) * _TrendAxisIncrement[SeriesIndex] / 60.0f;
                        else // Rev, Temp, Pressure
                            _SeriesAxisValues[SeriesIndex][i] = (Index + 1) * _TrendAxisIncrement[SeriesIndex] / 1000.0f;
                        Index++;
                    }
                }
            }
        }

        public void SetSeriesIsAxisPrime(int SeriesIndex, bool isAxisPrime)
        {
            // Out-of-range indexes are ignored.
            if (SeriesIndex >= 0 && SeriesIndex < _SeriesIsAxisPrime.Length)
                _SeriesIsAxisPrime[SeriesIndex] = isAxisPrime;
        }

        /// <summary>
        /// Prepares a series for direct filling through SetSeriesDataValue. It enables the series,
        /// marks it non-prime, resizes its arrays only if Size differs, rebinds them and zeroes
        /// them. Zeroing matters because reused arrays keep earlier values. Sizes of zero or less
        /// are ignored.
        /// </summary>
        public void SetSeriesDataSize(int SeriesIndex, int Size)
        {
            const int MAX_SERIES = 9;
            if (SeriesIndex >= 0 && SeriesIndex < MAX_SERIES && Size > 0)
            {
                _SeriesEnable[SeriesIndex] = true;
                _SeriesIsAxisPrime[SeriesIndex] = false; // linear graph charts, not pareto or sensor graph chart

                if (Size != _SeriesDataValues[SeriesIndex].Length)
                {
                    _SeriesDataValues[SeriesIndex] = new double[Size];
                    _SeriesAxisValues[SeriesIndex] = new double[Size];
                }

                ArrayDataProvider lArrayDataProvider = new ArrayDataProvider(_SeriesDataValues[SeriesIndex]);
                ArrayDataProvider lArrayDataProviderDate = new ArrayDataProvider(_SeriesAxisValues[SeriesIndex]);

                _DataSeries[SeriesIndex].BindComponent(SeriesComponent.Y, lArrayDataProvider, string.Empty);
                _DataSeries[SeriesIndex].BindComponent(SeriesComponent.X, lArrayDataProviderDate, string.Empty);

                for (int i = 0; i < Size; i++)
                {
                    _SeriesDataValues[SeriesIndex][i] = 0.0;
                    _SeriesAxisValues[SeriesIndex][i] = 0.0;
                }
            }
        }

        public void SetSeriesDataValue(int SeriesIndex, int Index, float DataValue, float AxisValue)
        {
            if (!SourceSensorIsEnabled) return;
            const int MAX_SERIES = 9;
            // The bounds check uses the array length set by SetSeriesDataSize or
            // UpdateTrendSeries. The series index is checked first, so the array lookup never sees
            // an invalid series.
            if (SeriesIndex >= 0 && SeriesIndex < MAX_SERIES && Index >= 0 && Index < _SeriesDataValues[SeriesIndex].Length)
            {   
                _SeriesDataValues[SeriesIndex][Index] = DataValue;
                _SeriesAxisValues[SeriesIndex][Index] = AxisValue;
            }
        }

        #region PermissionsChanged

        private void Event_PermissionsChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePermissions();
            }
            catch (Exception ex)
            {
                // Exceptions go to the default handler and propagate only when it returns true.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void UpdatePermissions()
        {
            // The flag holds whether the current user may move control limits.
            _AllowMovingLimits = Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, Permission.Moving_Control_Limits);
        }

        #endregion

        //Sets default chart values
        private void UpdateFormat_SetDefaults()
        {
            //Axis Y Label Vertical Axis
            _YAxisLabel.OffsetTopBottom = 0;

            //Axis X Tick Y offset
            _GSChart.Chart.Grid.AxisX.LabelOffset = 1;

            //grid location
            _GSChart.Chart.Grid.Location = Point.Empty;

            //grid left
            _GSChart.Chart.Grid.MarginAxisLeft = m_minLeftMargin;

            //grid bottom
            _GSChart.Chart.Grid.MarginAxisBottom = 35;
            //grid right
            _GSChart.Chart.Grid.MarginAxisRight = 50;

            // One font is applied to the chart and to both axes' titles and tick labels, so all
            // text measures alike in UpdateMargin_LeftVAxis.
            Font mAxisLabels = GUIElementsLib.ProjectFonts.SelmerixDefaultFont10;

            //set fonts in chart
            _GSChart.Font = mAxisLabels;
            //axix label
            _XAxisLabel.TextFormat.Font = mAxisLabels;
            //axix tick label
            _GSChart.Chart.Grid.AxisX.LabelProperties.Font = mAxisLabels; 
            //axix label
            _YAxisLabel.TextFormat.Font = mAxisLabels; ;
            //axix tick label
            _GSChart.Chart.Grid.AxisY.LabelProperties.Font = mAxisLabels;

            // The bar label length depends on the display. Inspections allow 20 characters and
            // Pareto 8, and both use 0 when labels sit on top of bars. Every other display uses 8.
            switch (_GraphDisplay)
            {
                case GraphDisplayed.SensorInspections:
                    _BarLabelGenerator._MaximumDisplayLength = _CategoryLabelsOnTopOfBar ? 0 : 20;
                    break;

                case GraphDisplayed.SensorPareto:
                    _BarLabelGenerator._MaximumDisplayLength = _CategoryLabelsOnTopOfBar ? 0 : 8;
                    break;

                default:
                    _BarLabelGenerator._MaximumDisplayLength = 8;
                    break;
            }
        }

        /// <summary>
        /// Lays the chart out as horizontal bars. AxisX becomes a category axis of
        /// m_GraphDisplayCount bars named by _BarLabelGenerator. AxisY becomes a zero-origin linear
        /// value axis labelled by _XAxisLabelGenerator. The method ends by pushing the data through
        /// UpdateDataSeries.
        /// </summary>
        private void UpdateFormat_HBarCommon()
        {
            //sets y label properties (verticle label)
            BorderLabel yAxisLabel = _YAxisLabel;
            TextPainter xAxisHorizontalLabels = _GSChart.Chart.Grid.AxisX.LabelProperties;

            //sets x label properties (horizontal label)
            BorderLabel xAxisLabel = _XAxisLabel;
            TextPainter yAxisVerticalLabels = _GSChart.Chart.Grid.AxisY.LabelProperties;

            //sets the object that sets the values of the labels on the axis
            var xLabelGenerator = _XAxisLabelGenerator;

            //sets the label on the bars
            _BarLabelGenerator._MaximumDisplayLength = 0;

            // The two branches differ only in bar gap: 25 for multi-bar and 50 otherwise.
            if (_IsMultiBar)
            {
                ((AxisLinear)_GSChart.Chart.Grid.AxisX).MajorTickCount = m_GraphDisplayCount;
                ((AxisLinear)_GSChart.Chart.Grid.AxisX).MaxAxisValueUser = m_GraphDisplayCount;
                // PointCount follows the bar count and later drives the bar label skip.
                PointCount = m_GraphDisplayCount;
                _GSChart.Chart.Grid.AxisX.BarGap = 25;
                _GSChart.Chart.ChartType = ChartType.Bar2DHorizontal;
            }
            else
            {
                ((AxisLinear)_GSChart.Chart.Grid.AxisX).MajorTickCount = m_GraphDisplayCount;
                ((AxisLinear)_GSChart.Chart.Grid.AxisX).MaxAxisValueUser = m_GraphDisplayCount;
                PointCount = m_GraphDisplayCount;
                _GSChart.Chart.Grid.AxisX.BarGap = 50;
                _GSChart.Chart.ChartType = ChartType.Bar2DHorizontal;
            }

            _GSChart.Chart.Grid.MarginAxisBottom = 50;
            _GSChart.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;

            // Limit lines are drawn in low-line mode for bar charts.
            _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.LowLine;

            //settings for horizontal axis
            ((AxisLinear)_GSChart.Chart.Grid.AxisX).MinAxisValueUser = 0;
            _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
            //if you set this it will force axis to draw in between values ; automatically drawm on values provided
            ((AxisLinear)_GSChart.Chart.Grid.AxisX).AxisScale = AxisScaleType.ZeroOrigin; 
            //set the axis position; order and could be force at value = 0
            _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category; 
            ((AxisLinear)_GSChart.Chart.Grid.AxisX).TickSize = 0;
            //bar names come from the bar label generator
            _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
            _GSChart.Chart.Grid.AxisX.MaxDisplayedLabelChars = 0;
            ((AxisLinear)_GSChart.Chart.Grid.AxisX).TickMode = _CategoryLabelsOnTopOfBar ? TickMode.OnStartAtZero : TickMode.Off;

            //settings for vertical axis
            ((AxisLinear)_GSChart.Chart.Grid.AxisY).MajorTickCount = PointSize;
            _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
            _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.ValueLinear;
            ((AxisLinear)_GSChart.Chart.Grid.AxisY).AxisScale = AxisScaleType.ZeroOrigin; 
            //sets a custom label generator for the axis values
            _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = xLabelGenerator;
            _GSChart.Chart.Grid.AxisY.MaxDisplayedLabelChars = 0;

            // All four text painters use ClearType grid fitting so axis and tick text render
            // alike.
            yAxisVerticalLabels.TextRenderingMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            xAxisLabel.TextFormat.TextRenderingMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            xAxisHorizontalLabels.TextRenderingMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            yAxisLabel.TextFormat.TextRenderingMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            yAxisVerticalLabels.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
            xAxisLabel.TextFormat.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
            yAxisLabel.TextFormat.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
            xAxisHorizontalLabels.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;

            // A fixed left margin replaces the measured one used for other layouts.
            _GSChart.Chart.Grid.MarginAxisLeft = 30;
            yAxisLabel.OffsetTopBottom = 0;
            //setting lable offset so we line up the top of bar with the lable above it
            _GSChart.Chart.Grid.AxisX.LabelOffset = -3;
            // Near alignment starts each bar label at the left edge.
            xAxisHorizontalLabels.Color = Color.Black;
            xAxisHorizontalLabels.HorizontalAlignment = StringAlignment.Near;

            //this mostly controls spacing of the bars and the bar lable along
            _BarLabelGenerator.SetSkip(PointCount);
            // The value-axis skip uses PointSize, the same count given to AxisY's MajorTickCount.
            xLabelGenerator.SetSkip(PointSize);
            // Runs after all axis settings so the series are built against the final layout.
            UpdateDataSeries();
        }

        private bool RunningMinimumVersionForTimeStamp()
        {
            // The comparison is strict, so version V5_3 itself counts as older.
            return Misc.Intellispec.SeriesVersion.Version > Misc.Intellispec.SeriesVersion.V5_3;
        }

        private string GetXAxisTimeBasedText()
        {
            // Older versions label the time axis in minutes; newer ones use the time stamp text.
            if (!RunningMinimumVersionForTimeStamp())
                return GetText("@Time (minutes)");
            return GetText("@Time Stamp");
        }

        private string GetXAxisFormat()
        {
            // Older versions, and newer ones on a Time axis, use the plain numeric format "0".
            // Only newer non-Time axes get the "M/d HH:mm" date format.
            if (!RunningMinimumVersionForTimeStamp())
                return "0";
            if (_HorizontalAxisType != HorizontalAxisTypes.Time)
                return "M/d HH:mm";
            return "0";
        }
    }
}
