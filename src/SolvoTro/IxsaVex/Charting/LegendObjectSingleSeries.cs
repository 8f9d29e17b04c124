/*
 * Supplies a legend entry for one data point, named by the primary axis label at that point's
 * index.
 */
using System;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
   public class LegendObjectSingleSeries : LegendObject
   {
        private AxisBase primaryAxis;

       public LegendObjectSingleSeries(Legend newLegend, SeriesDrawing newSeriesDrawing, ChartTypeBase chartTypeHelper, int newDatapointIndex, AxisBase axis) 
           : base(newLegend, newSeriesDrawing, chartTypeHelper, newDatapointIndex) 
       {
            this.primaryAxis = axis;
       }

        public override String GetName()
        {
            string name = "";

            int savedMaxChars = this.primaryAxis.propMaxDisplayedLabelChars;
            this.primaryAxis.propMaxDisplayedLabelChars = 0; // force it to display the name regardless of whether it is off
            name = this.primaryAxis.GetLabel(this.datapointIndex);
            // Restoring the saved limit keeps the temporary zero from changing how the axis itself
            // shows its labels afterwards.
            this.primaryAxis.propMaxDisplayedLabelChars = savedMaxChars;

            return name;
        }
   }
}
