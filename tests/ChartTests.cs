/*
 * Tests of the charting library. One test paints two series into a bitmap and finds each by its
 * colour. Several round-trip chart templates and part templates through XML: whole, with ignore
 * flags, without defaults, and across a comma and a point culture. Paints and font sizing that
 * might never end run on a thread or task with a timeout, so a hang fails the test instead of
 * stalling the run. Smaller checks cover text alignment, annotation lists, series drawing colours,
 * line transparency, widget flags and the angular axis. Every culture test restores the thread's
 * culture in a finally block.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Widgets;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Widgets;
using Xunit;

namespace Intellispec.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Builds a chart with two five-point series bound on Y only, one rising from 1 to 5 and
        /// one falling from 5 to 1. Their marker lines are red and blue: MeanRow finds each series
        /// by that colour, and TemplateKeepsTheSeriesDrawings checks that index 1 comes back blue.
        /// </summary>
        private static Chart TwoSeriesChart()
        {
            Chart chart = new Chart();
            Series rising = new Series("rising");
            rising.BindComponent(SeriesComponent.Y, new ArrayDataProvider(new double[] { 1, 2, 3, 4, 5 }), "");
            Series falling = new Series("falling");
            falling.BindComponent(SeriesComponent.Y, new ArrayDataProvider(new double[] { 5, 4, 3, 2, 1 }), "");
            chart.AddSeries(rising);
            chart.AddSeries(falling);
            chart.GetSeriesDrawing(0).MarkerLine.Color = Color.Red;
            chart.GetSeriesDrawing(1).MarkerLine.Color = Color.Blue;
            return chart;
        }

        // The mean height (pixel row) of the pixels of a colour in a band of columns.
        private static double MeanRow(Bitmap bitmap, int fromX, int toX, bool red)
        {
            double sum = 0;
            int count = 0;
            for (int x = fromX; x < toX; x++)
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color p = bitmap.GetPixel(x, y);
                    // A pixel counts as red when R > 200 with G and B < 80, and as blue when B >
                    // 200 with R and G < 80, so neither the white background nor the other series
                    // is matched.
                    bool match = red ? (p.R > 200 && p.G < 80 && p.B < 80) : (p.B > 200 && p.R < 80 && p.G < 80);
                    if (match) { sum += y; count++; }
                }
            // With no match the mean would be 0 / 0 = NaN, which compares false both ways and
            // would make the caller's assert fail without saying why; this assert names the empty
            // band instead.
            Assert.True(count > 0, "no pixels of the series colour in columns " + fromX + "-" + toX);
            return sum / count;
        }

        [Fact]
        public void DrawsTwoSeriesIntoABitmapWhereTheDataPutsThem()
        {
            Chart chart = TwoSeriesChart();
            using (Bitmap bitmap = new Bitmap(chart.Size.Width, chart.Size.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Clearing to white gives a known background, which the colour tests in
                    // MeanRow reject.
                    g.Clear(Color.White);
                    chart.Paint(new PaintEventArgs(g, new Rectangle(Point.Empty, chart.Size)), false);
                }

                // Inside the plot, left of the legend: the rising series is high on the right and
                // low on the left, the falling one the other way round.
                int left = chart.Grid.Location.X + 50, right = chart.Legend.Location.X - 20;
                // Bitmap rows grow downward, so a larger mean row is lower on screen. The rising
                // series (1 at the left, 5 at the right) must sit lower in the left 50-pixel band
                // than in the right one; the falling series is the reverse.
                Assert.True(MeanRow(bitmap, left, left + 50, true) > MeanRow(bitmap, right - 50, right, true));
                Assert.True(MeanRow(bitmap, left, left + 50, false) < MeanRow(bitmap, right - 50, right, false));
            }
        }

        [Fact]
        public void TemplateWrittenToXmlReadsBackIntoANewChart()
        {
            Chart chart = TwoSeriesChart();
            chart.ChartType = ChartType.Bar2D;
            chart.ChartTitle.Text = "Rejects per hour";
            chart.Grid.Location = new Point(33, 44);
            chart.Legend.BoxSize = new Size(15, 11);
            // Flipping a fresh chart's setting makes sure the copy can only match by reading it,
            // not by keeping its own default.
            chart.Grid.AxisY.GridLinesOn = !new Chart().Grid.AxisY.GridLinesOn;

            MemoryStream stream = new MemoryStream();
            chart.WriteAllChartProperties(stream);
            Chart copy = new Chart();
            // The copy reads a new stream over the written bytes, because the writing stream's
            // position is left at its end.
            copy.ReadAllChartProperties(new MemoryStream(stream.ToArray()));

            Assert.Equal(ChartType.Bar2D, copy.ChartType);
            Assert.Equal("Rejects per hour", copy.ChartTitle.Text);
            Assert.Equal(new Point(33, 44), copy.Grid.Location);
            Assert.Equal(new Size(15, 11), copy.Legend.BoxSize);
            Assert.Equal(chart.Grid.AxisY.GridLinesOn, copy.Grid.AxisY.GridLinesOn);
        }

        [Fact]
        public void TemplateFlagsKeepIgnoredGroupsOfTheChartReadingTheTemplate()
        {
            Chart chart = new Chart();
            chart.ChartType = ChartType.Bar2D;
            chart.ChartTitle.Text = "From the template";
            MemoryStream stream = new MemoryStream();
            chart.WriteAllChartProperties(stream);

            // Starts from every group of properties, then ignores only the type and the title. The
            // copy must keep its own values for both, while the rest of the template still reads.
            TemplateFlags flags = Chart.GetAllChartPropertyFlags();
            flags.IgnoreChartType = true;
            flags.IgnoreChartTitle = true;
            Chart copy = new Chart();
            copy.ReadChartProperties(new MemoryStream(stream.ToArray()), flags);

            // The copy keeps its own chart type, which the test expects to be Line2D for a new
            // Chart.
            Assert.Equal(ChartType.Line2D, copy.ChartType);
            Assert.NotEqual("From the template", copy.ChartTitle.Text);
        }

        [Fact]
        public void AutoRoundAxisWithATickCountPaintsDataWhoseFirstValueIsMissing()
        {
            // A table column that starts with NaN gives the Y axis a NaN range; rounding it to
            // five ticks must still let the chart be laid out and painted.
            Thread paint = new Thread(() =>
            {
                DataTable table = new DataTable();
                table.Columns.Add("y", typeof(double));
                // The NaN first row is the missing value the test is about.
                foreach (double y in new double[] { double.NaN, 1, 2 })
                    table.Rows.Add(y);
                Chart chart = new Chart();
                Series series = new Series("gaps");
                series.BindComponent(SeriesComponent.Y, new DataViewDataProvider(table.DefaultView), "y");
                chart.AddSeries(series);
                // Asking for five major ticks makes the axis round its range, which here is the
                // NaN range from the first row.
                chart.Grid.AxisY.MajorTickCount = 5;
                using (Bitmap bitmap = new Bitmap(chart.Size.Width, chart.Size.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                    chart.Paint(new PaintEventArgs(g, new Rectangle(Point.Empty, chart.Size)), false);
            });
            // A background thread cannot keep the test process alive if the paint never ends;
            // Join's 60-second limit turns such a hang into a failed assert.
            paint.IsBackground = true;
            paint.Start();
            Assert.True(paint.Join(TimeSpan.FromSeconds(60)), "the chart's paint did not end");
        }

        [Fact]
        public void VisibleRightCageWallAndTitleTrimmingReadBackFromATemplateWithoutDefaults()
        {
            // The right wall is hidden when a cage is made, so showing it is not a default; nor is
            // trimming text by character, which a text starts without.
            Chart chart = new Chart();
            chart.Grid.Cage.WallRight.IsVisible = true;
            chart.ChartTitle.TextFormat.TextTrimmingMode = StringTrimming.Character;
            TemplateFlags flags = Chart.GetAllChartPropertyFlags();
            // The same flags, with IgnoreDefaults set, are used to write and to read. These two
            // values differ from a new chart's, so the copy must end up with them.
            flags.IgnoreDefaults = true;
            MemoryStream stream = new MemoryStream();
            chart.WriteChartProperties(stream, flags);
            Chart copy = new Chart();
            copy.ReadChartProperties(new MemoryStream(stream.ToArray()), flags);

            Assert.True(copy.Grid.Cage.WallRight.IsVisible);
            Assert.Equal(StringTrimming.Character, copy.ChartTitle.TextFormat.TextTrimmingMode);
        }

        [Fact]
        public void TitleFontSizeWrittenUnderACommaCultureReadsBackUnderAnother()
        {
            // The thread's culture is saved so that the finally block can restore it for the tests
            // that run after this one.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Chart chart = new Chart();
                chart.ChartTitle.TextFormat.Font = new Font("Arial", 8.5f);
                MemoryStream stream = new MemoryStream();
                // Under de-DE the number format's decimal separator is a comma, so 8.5 formatted
                // by culture reads "8,5". Reading under en-US, where the separator is a point,
                // passes only if both sides use the same culture-independent form.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                chart.WriteAllChartProperties(stream);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Chart copy = new Chart();
                copy.ReadAllChartProperties(new MemoryStream(stream.ToArray()));
                Assert.Equal(8.5f, copy.ChartTitle.TextFormat.FontEmSize);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MeterZoneBoundsReadBackUnderTheWritingCultureAndAnother()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                MeterZone zone = new MeterZone();
                zone.ValueStart = 12.5;
                zone.ValueEnd = 40.25;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // The zone writes to an XmlElement and reads straight from it, with no stream
                // between. The same node is read once under the writing culture and once under
                // en-US.
                XmlElement node = zone.WriteProperties(new XmlDocument(), new TemplateFlags(), "meterZone");
                MeterZone sameCulture = new MeterZone();
                sameCulture.ReadProperties(node, new TemplateFlags());
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                MeterZone otherCulture = new MeterZone();
                otherCulture.ReadProperties(node, new TemplateFlags());

                // 12.5 and 40.25 are exact binary fractions, so exact equality is a fair test once
                // parsing is right.
                Assert.Equal(12.5, sameCulture.ValueStart);
                Assert.Equal(40.25, sameCulture.ValueEnd);
                Assert.Equal(12.5, otherCulture.ValueStart);
                Assert.Equal(40.25, otherCulture.ValueEnd);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LayoutSizeReadsBackUnderAnotherCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Type layoutType = typeof(Chart).Assembly.GetType("SolvoTro.IxsaVex.Charting.Layout");
                // The true argument lets Activator use a non-public parameterless constructor. The
                // type is looked up by its full name in the chart's assembly.
                object layout = Activator.CreateInstance(layoutType, true);
                layoutType.GetProperty("Width").SetValue(layout, 12.5f);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // Layout's WriteProperties takes a document and a node name, with no template
                // flags, unlike MeterZone's.
                object node = layoutType.GetMethod("WriteProperties").Invoke(layout, new object[] { new XmlDocument(), "layout" });
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                object copy = Activator.CreateInstance(layoutType, true);
                layoutType.GetMethod("ReadProperties").Invoke(copy, new[] { node });
                Assert.Equal(12.5f, layoutType.GetProperty("Width").GetValue(copy));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AutoAlignmentTakesANegativeAngleAsItsPositiveEquivalent()
        {
            TextPainter painter = new TextPainter();
            // A turn of -90 degrees is the same turn as 270. The asserts expect AutoSetAlignment
            // to give the alignments it would give for that positive angle.
            painter.RotateAngle = -90;
            painter.AutoSetAlignment(TextPainter.LabelPosition.Bottom);
            Assert.Equal(StringAlignment.Far, painter.HorizontalAlignment);
            Assert.Equal(StringAlignment.Center, painter.VerticalAlignment);
        }

        [Fact]
        public void TemplateKeepsTheSeriesDrawings()
        {
            Chart chart = TwoSeriesChart();
            MemoryStream stream = new MemoryStream();
            // WriteTemplate, unlike WriteAllChartProperties in the tests above, is expected to
            // carry the series drawings, so the copy must have both.
            chart.WriteTemplate(stream, Chart.GetAllChartPropertyFlags());
            Chart copy = new Chart();
            copy.ReadTemplate(new MemoryStream(stream.ToArray()), Chart.GetAllChartPropertyFlags());
            Assert.Equal(2, copy.SeriesDrawingList.Count);
            // Colours are compared by ToArgb, because System.Drawing's Color equality also
            // compares the known-colour name: Color.Blue would not equal a colour built from the
            // same ARGB value.
            Assert.Equal(Color.Blue.ToArgb(), copy.SeriesDrawingList.GetSeriesDrawing(1).MarkerLine.Color.ToArgb());
        }

        [Fact]
        public void TemplateThatCannotBeWrittenReportsIt()
        {
            Chart chart = TwoSeriesChart();
            // A random folder name under the temp path that is never created, so writing a file
            // inside it must fail.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.ThrowsAny<Exception>(() => chart.WriteTemplate(Path.Combine(folder, "chart.xml"), Chart.GetAllChartPropertyFlags()));
            // A MemoryStream made over an array with writable false refuses writes. The test
            // accepts any exception type from either path, as long as the failure is reported.
            Assert.ThrowsAny<Exception>(() => chart.WriteTemplate(new MemoryStream(new byte[0], false), Chart.GetAllChartPropertyFlags()));
        }

        [Fact]
        public void FontSizingForTextStartingWithALineBreakReturns()
        {
            Chart chart = new Chart();
            using (Bitmap bitmap = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font("Arial", 10))
            {
                // The sizing runs on a task so that a loop on the leading line break cannot hang
                // the test: Wait returns false after 20 seconds and the assert fails.
                Task<float> sizing = Task.Run(() => chart.ChartTitle.GenerateFontSizeForRect(g, new Rectangle(0, 0, 200, 100), font, System.Environment.NewLine + "Rejects"));
                Assert.True(sizing.Wait(20000), "font sizing did not return");
            }
        }

        [Fact]
        public void ChartControlWithoutItsLicenceFileHasNoChart()
        {
            // The control's licence check stays in force: with no licence file beside the
            // assembly it keeps no chart and paints only its unlicensed notice.
            using (GalriRexChart control = new GalriRexChart())
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                control.Size = new Size(200, 100);
                Assert.Null(control.Chart);
                // Drawing only has to finish without throwing; the bitmap's pixels are not
                // checked.
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 100));
            }
        }

        [Fact]
        public void AnnotationListWithoutConsumerReplacesAndRemovesByIndex()
        {
            // The collection is made on its own, not taken from a chart. SetAnnotationAt replaces
            // index 0 rather than inserting, so removing that one index empties it.
            AnnotationCollection list = new AnnotationCollection();
            list.Add(new Annotation("first"));
            Annotation second = new Annotation("second");
            list.SetAnnotationAt(0, second);
            Assert.Same(second, list.GetAnnotation(0));
            list.RemoveAnnotation(0);
            Assert.Empty(list);
        }

        [Fact]
        public void SeriesDrawingOutsideAChartGivesItsMarkerLineColour()
        {
            SeriesDrawing drawing = new SeriesDrawing();
            drawing.MarkerLine.Color = Color.Green;
            // The drawing belongs to no chart, yet its primary marker colour must still come from
            // its own marker line.
            Assert.Equal(Color.Green.ToArgb(), drawing.GetMarkersPrimaryColor().ToArgb());
        }

        [Fact]
        public void LineMadeWithATransparencyIsThatTransparent()
        {
            Line line = new Line(Color.Red, 2f, 50, DashStyle.Dash);
            // The expected alpha matches 50 read as a percentage of transparency: 255 × 0.5 =
            // 127.5, cut to 127.
            Assert.Equal(127, line.Color.A);
        }

        [Fact]
        public void WidgetTemplateFlagsWrittenToXmlKeepTheChartFlags()
        {
            TemplateWidgetFlags flags = new TemplateWidgetFlags();
            // Both flags are flipped from a new instance's values, so the copy can match them only
            // by reading the XML.
            flags.IgnoreChartType = !flags.IgnoreChartType;
            flags.IgnoreDevices = !flags.IgnoreDevices;
            TemplateWidgetFlags copy = new TemplateWidgetFlags();
            copy.ReadProperties(flags.WriteProperties(new XmlDocument(), "flags"));
            Assert.Equal(flags.IgnoreChartType, copy.IgnoreChartType);
            Assert.Equal(flags.IgnoreDevices, copy.IgnoreDevices);
        }

        [Fact]
        public void AngularAxisGivesTheAngleUnderThePoint()
        {
            // A circle of radius 100 around (100, 100); (150, 50) lies 45 degrees above the right.
            AxisAngular axis = new AxisAngular();
            // A 200 by 200 square gives the centre (100, 100) and radius 100. The point (150, 50)
            // is 50 right of it and 50 up, since screen y grows downward, so its angle is
            // atan2(50, 50) = π/4. Equality is checked to 3 decimals.
            axis.SetWorldExtents(new Rectangle(0, 0, 200, 200));
            axis.AngularUnits = AngularUnits.Radians;
            Assert.Equal(Math.PI / 4, axis.TransformToValue(new Point(150, 50)), 3);

            // Starting at the top and turning counter-clockwise, that point is 315 degrees round.
            axis.AngularUnits = AngularUnits.Degrees;
            axis.StartPosition = PolarAxisPositionType.Top;
            // The top lies at 90 degrees and the point at 45, so turning counter-clockwise from
            // the top reaches it after (45 − 90) mod 360 = 315 degrees.
            Assert.Equal(315, axis.TransformToValue(new Point(150, 50)), 3);
        }
    }
}
