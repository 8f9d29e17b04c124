/*
 * Describes a histogram by inspection type, a numeric histogram type and one color per bar, and
 * copies another instance without sharing its color array.
 */
using Misc.Intellispec;
using System.Drawing;

namespace InspectionManagerLib
{
    public struct HistogramSpecs
    {
        public InspectionClassType InspectionType;
        public int BarCount         // can be computed from BarColors
        {
            get 
            {
                // A null array counts as zero bars.
                if (BarColors == null) { return 0; }
                return BarColors.Length;
            }
        }

        public void AssignFrom(HistogramSpecs src)
        {
            InspectionType = src.InspectionType;
            HistogramType = src.HistogramType;

            // Copies into a new array because plain struct assignment would leave both instances
            // sharing one array; a null source stays null.
            if (src.BarColors != null)
            {
                BarColors = new Color[src.BarColors.Length];
                for (int i = 0; i < BarColors.Length; i++)
                {
                    BarColors[i] = src.BarColors[i];
                }
            }
            else
            {
                BarColors = null;
            }
        }

        public int HistogramType;
        public Color[] BarColors;
    }
}
