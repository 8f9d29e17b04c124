/*
 * Makes x-axis tick labels for a chart, labelling only every n-th tick counted from the axis
 * minimum, with n chosen from the point count by SetSkip.
 */
using Misc.Text;
using SolvoTro.GSNet.Charting;

using SolvoTro.IxsaVex.Charting;

namespace PopupDialogLib
{
    class XAxisLabelGenerator : IAxisLabelGenerator
    {
        string _Format;
        int    _NumberOfPoints;
        int    _Skip;
        double _AxisMin;

        public virtual string GenerateLabel(double TickValue)
        {
            int tickIndex = (int)(TickValue - _AxisMin);

            // Ticks at or below zero and ticks not a multiple of _Skip from the minimum get an
            // empty label: with minimum 0 and skip 2, ticks 2 and 4 are labelled, 1 and 3 are not.
            if (TickValue > 0 && ((tickIndex % _Skip) == 0))
            {
                return Misc.Text.Number.Format(TickValue, _Format);
            }

            return string.Empty;
        }

        public XAxisLabelGenerator()
        {
            _Skip = 1;
            _AxisMin = 0;
        }

        public double AxisMin
        {
            set
            {
                _AxisMin = value;
            }
        }

        public void SetSkip(int NumberOfPoints)
        {
            _Skip = 1;

            // Skip 4 above 45 points, 3 for 31 to 45, 2 for 16 to 30, else 1.
            if (NumberOfPoints > 45)
            {
                _Skip = 4;
            }
            else if (NumberOfPoints > 30)
            {
                _Skip = 3;
            }
            else if (NumberOfPoints > 15)
            {
                _Skip = 2;
            }

            _NumberOfPoints = NumberOfPoints;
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
