/*
 * Makes y-axis tick labels for a chart, formatting each tick value but putting the axis label text
 * in place of the tick equal to the maximum.
 */
using Misc.Text;
using SolvoTro.GSNet.Charting;

using SolvoTro.IxsaVex.Charting;

namespace PopupDialogLib
{
    class YAxisLabelGenerator : IAxisLabelGenerator
    {
        double _AxisMaximum;
        string _AxisLabel;
        string _Format;

        public virtual string GenerateLabel(double TickValue)
        {
            // Exact double equality, so the maximum must match the tick value exactly; with the
            // defaults, a tick at 0 gets the empty label.
            if (TickValue == _AxisMaximum)
            {
                return _AxisLabel;
            }

            return Misc.Text.Number.Format(TickValue, _Format);
        }

        public YAxisLabelGenerator()
        {
            _AxisMaximum = 0;
            _AxisLabel = "";
            _Format = "0";
        }

        public double AxisMaximum
        {
            set
            {
                _AxisMaximum = value;
            }
        }

        public string AxisLabel
        {
            set
            {
                _AxisLabel = value;
            }
        }

        public string Format
        {
            set
            {
                _Format = value;
            }
        }
    }
}
