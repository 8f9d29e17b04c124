/*
 * Fits a straight line through two (setting, reading) points and uses it both ways: to predict a
 * reading from a setting, and to find the setting needed for a target reading.
 */
namespace Lane_GUI
{
    public class zoneProfile
    {
        const int DataPointCount = 2;
        int[] settings = new int[2];
        int[] readings = new int[2];
        bool[] dataPointsEntered = new bool[2];

        /// <summary>
        /// Filled by the regression and used as intercept a and slope b, so reading = setting * b +
        /// a.
        /// </summary>
        double a;
        double b;
        double r;

        public void addDataPoint(int whichPoint, int setting, int reading)
        {

            // Indexes of 2 or more are ignored. The line is fitted only once both points are
            // entered, and re-entering a point fits it again.
            if (whichPoint < settings.Length)
            {
                settings[whichPoint] = setting;
                readings[whichPoint] = reading;
                dataPointsEntered[whichPoint] = true;

                //calculate if enough points
                bool points = true;

                for (int i = 0; i < DataPointCount; i++)
                {
                    if (dataPointsEntered[i] == false)
                        points = false;
                }

                if (points)
                {
                    LinearRegression lr = new LinearRegression();
                    lr.RegressionLin(settings, readings, DataPointCount, ref a, ref b, ref r);
                    frmMassLighting.TraceLine("a = {0}, b = {1}, r = {2}", a, b, r);
                }
            }
        }

        public int SettingForTargetOutput(int target)
        {
            int setting = 0;
            if (dataPointsEntered[0] && dataPointsEntered[1])
            {
                // Example: a = 10, b = 2 and target 50 give (50 - 10) / 2 = 20. The cast truncates
                // toward zero.
                setting = (int)((target - a) / b);
            }

            return setting;
        }

        public int CalculateResults(int setting)
        {
            int reading = 0;

            // Before a fit, a and b are 0, so this returns 0.
            reading = (int)(setting * b + a);

            return reading;
        }
    }
}
