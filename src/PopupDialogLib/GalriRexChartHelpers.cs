/*
 * Paints X-axis labels onto bars in 2D bar charts and computes the pixel rectangle each bar
 * covers, for both vertical and horizontal bar charts. The label painters work out each bar's box
 * through the box calculators, word-wrap the axis label to fit using LabelInfo, and draw it with
 * the axis label font. The box calculators check the chart type first and throw on a mismatch, so
 * each painter only works with its own orientation. The overloads that take only a chart run the
 * per-series painter once for each series drawing.
 */
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.SeriesData;

namespace PopupDialogLib {
    using System;

    using SolvoTro.GSNet;
    using SolvoTro.GSNet.Charting;

    using System.Drawing.Drawing2D;
    using GDIMatrix = System.Drawing.Drawing2D.Matrix;
    using GDIGraphics = System.Drawing.Graphics;
    using GDIBitmap = System.Drawing.Bitmap;
    using GDIBrush = System.Drawing.Brush;
    using GDIBrushes = System.Drawing.Brushes;
    using GDIRectangle = System.Drawing.Rectangle;
    using GDIPen = System.Drawing.Pen;
    using GDIPens = System.Drawing.Pens;
using GDIFont = System.Drawing.Font;
using GDIRectangleF = System.Drawing.RectangleF;
using GDISize = System.Drawing.Size;
using GDISizeF = System.Drawing.SizeF;
using System.Windows.Forms;

    public static class GalriRexChartHelpers {
        /// <summary>
        /// Paint the X axis labels centred on the bars; a label is rotated
        /// vertically if the bar box is taller than it is wide.
        /// </summary>
        public static void PaintVerticalBarLabels(Chart chart, Series series,
                                                  PaintEventArgs e, LabelInfo labelInfo) {
            // The loop runs over the X count, but the box calculators bounds-check against the Y
            // count; any index past the Y count gets an empty box of height 0 and is skipped.
            int itemIndex = series.DataPointCount(SeriesComponent.X);


            // This is the full-height box of item 0 (not the filled part), used as the template
            // that is shifted to every later item.
            GDIRectangle barBox = CalculateVerticalBarBox(chart, series, 0, false);

            SolvoTro.GSNet.Charting.Grid grid = chart.Grid;
            AxisX axisX = grid.AxisX;
            // This hint is set on the shared Graphics and is not restored afterwards, so later
            // drawing in the same paint also uses it.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            for (int i = 0; i < itemIndex; i++) {
                double value = series.GetValue(SeriesComponent.X, i);
                string label = axisX.GetLabel(value);
                GDIRectangle barfilledRectangle = CalculateVerticalBarBox(chart, series, i, true);
                // Bars with no label, or whose filled part has no height, get no label.
                if (string.IsNullOrEmpty(label) || barfilledRectangle.Height <= 0) { 
                    continue;
                }


                GDIRectangle labelRectangle = barBox;
                // Item i's label box is item 0's box moved right by i interval spans. For example,
                // with IntervalSpan 40 the box for item 3 sits 120 pixels to the right.
                labelRectangle.Offset((int)(i * axisX.IntervalSpan), 0);
                float x = labelRectangle.Left + (labelRectangle.Width / 2f);
                float y = labelRectangle.Top + (labelRectangle.Height / 2f);
                // When the box is taller than it is wide, width and height are swapped before
                // wrapping, so the text wraps along the long side and is then rotated to fit.
                bool swap = labelRectangle.Width < labelRectangle.Height;
                GDISize size = swap ? new GDISize(labelRectangle.Height, labelRectangle.Width) : labelRectangle.Size;
                GDISizeF real;
                string wrappedLabel = labelInfo.GetWrappedLabel(label, size, e.Graphics, chart.Grid.AxisX.LabelProperties.Font, out real);
                
                // The translate and rotate only apply to this label, because the saved state is
                // restored after drawing.
                GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(x, y);
                if (swap) {
                    // GDI+ treats positive angles as clockwise, so -90 turns the text to read from
                    // bottom to top.
                    e.Graphics.RotateTransform(-90f);
                }
                // Drawing at minus half the measured size centres the wrapped text on the
                // translated origin, which is the middle of the box.
                e.Graphics.DrawString(wrappedLabel, (GDIFont)axisX.LabelProperties.Font, GDIBrushes.Black, -1 * real.Width / 2, -1 * real.Height / 2);
                e.Graphics.Restore(state);
                
            }
        }
        
        /// <summary>
        /// Horizontal counterpart of the vertical painter: labels are not rotated and start just
        /// inside each bar's filled part.
        /// </summary>
        public static void PaintHorizontalBarLabels(Chart chart, Series series, 
                                                  PaintEventArgs e, LabelInfo labelInfo) {
            int itemIndex = series.DataPointCount(SeriesComponent.X);
           
            Grid grid = chart.Grid;
            AxisX axisX = grid.AxisX;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Item 0's full box gives only the wrap bounds here; label positions come from each
            // bar's own filled box.
            GDIRectangle barBox = CalculateHorizontalBarBox(chart, series, 0, false);

            for (int i = 0; i < itemIndex; i++) { 
                double value = series.GetValue(SeriesComponent.X, i);
                string label = axisX.GetLabel(value);
                GDIRectangle barfilledRectangle = CalculateHorizontalBarBox(chart, series, i, true);
                // For horizontal bars the filled length is the width, so a bar of width 0 or less
                // gets no label.
                if (string.IsNullOrEmpty(label) || barfilledRectangle.Width <= 0) {
                    continue;
                }
                // The text starts 3 pixels in from the bar's left edge and is centred vertically
                // by subtracting half the measured height.
                float x = barfilledRectangle.Left + 3;
                float y = barfilledRectangle.Top + (barfilledRectangle.Height / 2f);
                GDISizeF real;
                string wrappedLabel = labelInfo.GetWrappedLabel(label, barBox.Size, e.Graphics, chart.Grid.AxisX.LabelProperties.Font, out real);
                e.Graphics.DrawString(wrappedLabel, (GDIFont)axisX.LabelProperties.Font, GDIBrushes.Black, x, y - (real.Height /2));

            }
        }
        /// <summary>
        /// Paints labels for every series in the chart, in series order.
        /// </summary>
        public static void PaintVerticalBarLabels(Chart chart,
                                                  PaintEventArgs e, LabelInfo labelInfo) {

            int seriesCount = chart.GetSeriesCount();
            for (int i = 0; i < seriesCount; i++) {
                PaintVerticalBarLabels(chart, chart.GetSeriesDrawing(i).GetSeries(), e, labelInfo);
            }
        }

        public static void PaintHorizontalBarLabels(Chart chart,
                                                  PaintEventArgs e, LabelInfo labelInfo) {
            int seriesCount = chart.GetSeriesCount();
            for (int i = 0; i < seriesCount; i++) {
                PaintHorizontalBarLabels(chart, chart.GetSeriesDrawing(i).GetSeries(), e, labelInfo);
            }

        }

        /// <summary>
        /// Draws a black outline around the filled box of every bar in every series, so the
        /// computed geometry can be checked against the painted bars.
        /// </summary>
        public static void ShowHorizontalBarBoxes(Chart chart,
                                           PaintEventArgs e) {
            int seriesCount = chart.GetSeriesCount();
            for (int i = 0; i < seriesCount; i++) {
                Series series = chart.GetSeriesDrawing(i).GetSeries();

                int itemIndex = series.DataPointCount(SeriesComponent.X);

                for (int j = 0; j < itemIndex; j++) {
                    GDIRectangle barBox = CalculateHorizontalBarBox(chart, series, j, true);
                    e.Graphics.DrawRectangle(GDIPens.Black, barBox);
                }
            }
        }
        
        public static void ShowVerticalBarBoxes(Chart chart,
                                           PaintEventArgs e) {
            int seriesCount = chart.GetSeriesCount();
            for (int i = 0; i < seriesCount; i++) {
                Series series = chart.GetSeriesDrawing(i).GetSeries();

                int itemIndex = series.DataPointCount(SeriesComponent.X);

                for(int j=0; j<itemIndex; j++) {
                    GDIRectangle barBox = CalculateVerticalBarBox(chart, series, j, true);

                    e.Graphics.DrawRectangle(GDIPens.Black, barBox);
                }
            }
        }


        /// <summary>
        /// Returns a bar's screen rectangle. If calculateFilledRectangle is false it is the full
        /// box across the Y axis's active range; if true it ends at the item's Y value. An index
        /// outside the Y data range returns an empty rectangle.
        /// </summary>
        public static GDIRectangle CalculateVerticalBarBox(Chart chart, Series series, int itemIndex, bool calculateFilledRectangle) {
            // Any chart type other than Bar2D throws.
            if (chart.ChartType != ChartType.Bar2D) {
                throw new InvalidOperationException("This method can only be used with a vertical bar chart; chart type attempted:" + chart.ChartType);
            }
            if (itemIndex < 0 || itemIndex >= series.DataPointCount(SeriesComponent.Y)) {
                return GDIRectangle.Empty;
            }
            Grid grid = chart.Grid;
            AxisX axisX = grid.AxisX;
            AxisY axisY = grid.AxisY;
            axisX.CalculateIntervalSpan();
            // BarGap is a percentage of the interval. For example, BarGap 20 and IntervalSpan 50
            // give (100-20)*50/100 = 40 pixels.
            double width = (100 - axisX.BarGap) * axisX.IntervalSpan / 100;
            double maxValue = axisY.GetActiveMaxValue();
            double minValue = axisY.GetActiveMinValue();
            if (calculateFilledRectangle) {
                double y = series.GetValue(SeriesComponent.Y, itemIndex);
                // Only a value in [min, max) shortens the bar. A value at or above max, or below
                // min, leaves the full-height box.
                if ((y >= minValue) && (y < maxValue)) {
                    maxValue = y;
                }
            }
            int barTop = (int)axisY.TransformPoint(maxValue);
            int barBottom = (int)axisY.TransformPoint(minValue);
            // The two transformed ends are swapped if needed so that barTop holds the larger pixel
            // value and the height below stays zero or positive.
            if (barBottom > barTop) {
                int temp = barTop;
                barTop = barBottom;
                barBottom = temp;
            }
            int gridTop = grid.Rectangle.Top;
            int gridLeft = grid.Rectangle.Left + 1;
            double x = series.GetValue(SeriesComponent.X, itemIndex);
            int transformedX = (int)axisX.TransformPoint(x);
            // The bar is centred on its transformed X. For example, transformedX 100, gridLeft 11
            // and width 40 give a left edge of 91.
            GDIRectangle fillRect = new GDIRectangle((int)(transformedX + gridLeft - width / 2.0), barBottom + gridTop, (int)width, barTop - barBottom);
            return fillRect;

        }

        /// <summary>
        /// Same calculation as the vertical version with the axes exchanged: the Y range runs along
        /// the screen's X and the item's X position along the screen's Y.
        /// </summary>
        public static GDIRectangle CalculateHorizontalBarBox(Chart chart, Series series, int itemIndex, bool calculateFilledRectangle) {
            // Any chart type other than Bar2DHorizontal throws.
            if (chart.ChartType != ChartType.Bar2DHorizontal) {
                throw new InvalidOperationException("This method can only be used with a vertical bar chart; chart type attempted:" + chart.ChartType);
            }
            if (itemIndex < 0 || itemIndex >= series.DataPointCount(SeriesComponent.Y)) {
                return GDIRectangle.Empty;
            }
            Grid grid = chart.Grid;
            AxisX axisX = grid.AxisX;
            AxisY axisY = grid.AxisY;
            axisX.CalculateIntervalSpan();
            double width = (100 - axisX.BarGap) * axisX.IntervalSpan / 100;
            double maxValue = axisY.GetActiveMaxValue();
            double minValue = axisY.GetActiveMinValue();
            if (calculateFilledRectangle) {
                double y = series.GetValue(SeriesComponent.Y, itemIndex);
                if ((y >= minValue) && (y < maxValue)) {
                    maxValue = y;
                }
            }
            int barTop = (int)axisY.TransformPoint(maxValue);
            int barBottom = (int)axisY.TransformPoint(minValue);
            if (barBottom > barTop) {
                int temp = barTop;
                barTop = barBottom;
                barBottom = temp;
            }
            int gridTop = grid.Rectangle.Top;
            int gridLeft = grid.Rectangle.Left + 1;
            double x = series.GetValue(SeriesComponent.X, itemIndex);
            int transformedX = (int)axisX.TransformPoint(x);

            var h = barTop - barBottom;
            var w = (int)width;
            // Despite its name, t is the rectangle's X: the bar starts at the grid's left edge
            // plus the transformed lower end of the Y range.
            var t = barBottom + gridLeft;
            // l is the rectangle's Y, centring the bar's thickness on the item's transformed X
            // position, offset by the grid's top.
            var l = (int)(transformedX + gridTop - width / 2.0);

            // The filled length h becomes the width and the bar thickness w becomes the height.
            return new GDIRectangle(t, l, h, w);
        }

        /// <summary>
        /// Simple stuff to help calling code figure out rough label bounds
        /// </summary>
        public class LabelInfo {
            /// <summary>
            /// Word-wrap the label to the width of the bounds and measure the result.
            /// </summary>
            public string GetWrappedLabel(string sLabel, GDISize bounds, GDIGraphics g, GDIFont font, out GDISizeF wrappedSize) {

                // Only the bounds' width limits the wrapping; the height is not checked, so the
                // result can be taller than the bounds.
                string sWrappedText = Misc.GUI.LayoutHelper.WordWrapV2(g, sLabel, font, bounds.Width);

                // The wrapped text is measured, not the original, so callers centre the lines that
                // are actually drawn.
                wrappedSize = g.MeasureString(sWrappedText, font);
                return sWrappedText;
            }
        }
    }
}
