// Added: Lane_GUI_SPC.ScaleGraphData, which UpdateSPCChart calls and no file of the first commit declares;
// written from its callers and ScaleLimitsOfSensorGraph beside it: the RT process sends the SPC data in retro
// values, the graph shows them in the measurement's scale values. Spreads (sigma, slope) take only the scale
// factor of the conversion; counts and the dimensionless CP and CPK stay as they are.
using InspectionManagerLib;
using static RemoteClassLib.StatisticsCommands;

namespace Lane_GUI
{
    internal partial class Lane_GUI_SPC
    {
        private static float ToScale(SPCMeasurement measurement, float retroValue)
        {
            return (float)measurement.ConvertRetroValueToScaleValueF(retroValue);
        }

        private static float SpreadToScale(SPCMeasurement measurement, float retroSpread)
        {
            return ToScale(measurement, retroSpread) - ToScale(measurement, 0f);
        }

        private static unsafe void ScaleSeries(ref SPCGraphSeriesData series, SPCMeasurement measurement)
        {
            fixed (float* values = series.DataValue)
            {
                for (int i = 0; i < series.DataSize && i < SPCGraphSeriesData.MaxPoints; i++)
                    values[i] = ToScale(measurement, values[i]);
            }
        }

        private void ScaleGraphData(ref SPCGraphData graphData, int SensorIndex, SPCMeasurement measurement)
        {
            if (!measurement.IsDefined) return;
            ScaleSeries(ref graphData.Data, measurement);
            graphData.LowerControlLimit = ToScale(measurement, graphData.LowerControlLimit);
            graphData.UpperControlLimit = ToScale(measurement, graphData.UpperControlLimit);
            graphData.XDoubleBar = ToScale(measurement, graphData.XDoubleBar);
            graphData.Minimum = ToScale(measurement, graphData.Minimum);
            graphData.Maximum = ToScale(measurement, graphData.Maximum);
            graphData.Sigma = SpreadToScale(measurement, graphData.Sigma);
        }

        private void ScaleGraphData(ref SPCTrendGraphData graphData, int SensorIndex, SPCMeasurement measurement)
        {
            if (!measurement.IsDefined) return;
            ScaleSeries(ref graphData.Data, measurement);
            graphData.Intercept = ToScale(measurement, graphData.Intercept);
            graphData.Slope = SpreadToScale(measurement, graphData.Slope);
        }

        private unsafe void ScaleGraphData(ref DistributionGraphData graphData, int numberOfBins, int SensorIndex, SPCMeasurement measurement)
        {
            if (!measurement.IsDefined) return;
            fixed (float* binValues = graphData.BinValue)
            {
                for (int i = 0; i < numberOfBins && i < DistributionGraphData.Bins; i++)
                    binValues[i] = ToScale(measurement, binValues[i]);
            }
            graphData.XDoubleBar = ToScale(measurement, graphData.XDoubleBar);
            graphData.Minimum = ToScale(measurement, graphData.Minimum);
            graphData.Maximum = ToScale(measurement, graphData.Maximum);
            graphData.Sigma = SpreadToScale(measurement, graphData.Sigma);
        }

        private void ScaleGraphData(ref CorrelationGraphData graphData, SPCMeasurement measurement)
        {
            if (!measurement.IsDefined) return;
            ScaleSeries(ref graphData.Data, measurement);
        }
    }
}
