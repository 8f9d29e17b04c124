/*
 * Summarizes one row of a two-dimensional reading buffer in a single pass: the constructor scans
 * the first readingsToTake columns of row bufferIndex, tracking minimum, maximum, sum and sum of
 * squares, then derives mean and population variance, which getters expose alongside a separately
 * set thickness.
 */
using System;

namespace LaneConfigurationLib
{
    public class SensorStatistics
    {
        private double Average, Variance, Minimum, Maximum, TotalWeight, NominalStandardThickness;
        private int Count;

        public void setThickness(double thickness) { NominalStandardThickness = thickness; }
        public double getThickness() { return NominalStandardThickness; }
        public double getAverage() { return Average; }
        public double getVariance() { return Variance; }
        public double getMinimum() { return Minimum; }
        public double getMaximum() { return Maximum; }
        public double getTotalWeight() { return TotalWeight; }
        public int getCount() { return Count; }
        public SensorStatistics(int[,] sensorReadings, int bufferIndex, int readingsToTake)
        {
            double totalWeight = 0, totalWeightSquared = 0;
            for (int readingIndex = 0; readingIndex < readingsToTake; readingIndex++)
            {
                // The first reading seeds minimum and maximum so later comparisons have a
                // baseline; with no readings both stay 0.
                if (readingIndex == 0)
                {
                    Minimum = sensorReadings[bufferIndex, readingIndex];
                    Maximum = sensorReadings[bufferIndex, readingIndex];
                }
                else
                {
                    if (sensorReadings[bufferIndex, readingIndex] < Minimum) { Minimum = sensorReadings[bufferIndex, readingIndex]; }
                    if (sensorReadings[bufferIndex, readingIndex] > Maximum) { Maximum = sensorReadings[bufferIndex, readingIndex]; }
                }
                totalWeight += sensorReadings[bufferIndex, readingIndex];
                totalWeightSquared += Math.Pow(sensorReadings[bufferIndex, readingIndex], 2.0);
                Count++;

            }
            TotalWeight = totalWeight;
            // With no readings, Average and Variance stay 0 rather than dividing by zero.
            if (Count == 0) { return; }
            Average = totalWeight / Count;
            // Population variance as mean of squares minus squared mean; readings 2 and 4 give
            // 20/2 - 3² = 1.
            Variance = totalWeightSquared / Count - Math.Pow(totalWeight / Count, 2.0);
        }


    }
}
