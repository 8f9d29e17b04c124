using System.Reflection;
using OverviewControlsLib;
using Xunit;

namespace Intellispec.Tests
{
    public class GraphControlTests
    {
        // UpdateContent sets the chart's Y axis from the values of the series, by the graph type.
        [Theory]
        // Rounded out to whole steps, bars growing from zero: 3..47 gives 0..50.
        [InlineData(GraphControl.GraphTypes.VerticalBarCount, new double[] { 3, 20, 47 }, 0, 50)]
        // A count axis spans at least 5: 0..2 gives 0..5.
        [InlineData(GraphControl.GraphTypes.TrendDefectCount, new double[] { 0, 1, 2 }, 0, 5)]
        // The mean trend keeps 20% of the range free on each side: 10..20 gives 8..22.
        [InlineData(GraphControl.GraphTypes.TrendMean, new double[] { 10, 15, 20 }, 8, 22)]
        // Percent bars run from zero to the maximum rounded in 5 steps: 37 gives 0..40.
        [InlineData(GraphControl.GraphTypes.VerticalBarPercent, new double[] { 5, 37 }, 0, 40)]
        public void GraphControl_ScalesItsAxisToItsSeries(GraphControl.GraphTypes type, double[] values, double min, double max)
        {
            using (var graph = new GraphControl())
            {
                graph.SourceSensorIsEnabled = true;
                graph.GraphType = type;
                graph.PointCount = values.Length;
                graph.SetSeriesDataSize(0, values.Length);
                for (int i = 0; i < values.Length; i++)
                {
                    graph.SetSeriesDataValue(0, i, (float)values[i], i + 1);
                }
                graph.UpdateContent();

                dynamic chart = typeof(GraphControl).GetField("_GSChart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graph);
                Assert.Equal(min, (double)chart.Chart.Grid.AxisY.MinAxisValueUser, 6);
                Assert.Equal(max, (double)chart.Chart.Grid.AxisY.MaxAxisValueUser, 6);
            }
        }
    }
}
