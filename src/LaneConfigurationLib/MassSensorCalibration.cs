/*
 * Converts a mass-sensor reading (called NT here) into a calibrated value and back, mainly through
 * two cubic-spline lookup tables. The NT-to-calibrated table is built by setCalibrationData or
 * filled from the default table in prepareConvertNTtoCalibrated; the calibrated-to-NT table is
 * built the same way by prepareConvertCalibratedToNT. Each table sits in three parallel arrays:
 * knot positions, knot values, and per-knot second derivatives. splineb and splinea fill the
 * second derivatives, and splinet reads all three arrays to interpolate. An older
 * quadratic-in-logarithm conversion with editable coefficients remains alongside the spline path.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;

using GUIElementsLib;
using Environment;
using Misc.Brinorel;

namespace LaneConfigurationLib
{
    public class MassSensorCalibration
    {
        const bool addEndPoints = true;

        const string coefKey = "COEFFICIENTS";
        const string coefA   = "A";
        const string coefB   = "B";
        const string coefC   = "C";
        const string coefInverseA   = "INVERSE_A";
        const string coefInverseB   = "INVERSE_B";
        const string coefInverseC   = "INVERSE_C";
        const string calibratedKey  = "calibrated";

        const int invalidIndex = -1;

        /// <summary>
        /// Extra table entries beyond the calibration points. Every conversion sizes its table as
        /// numberOfCalibrationPoints plus this value, so it must stay equal to the two end points
        /// setCalibrationData adds.
        /// </summary>
        int calPointAdjustForEndPoints;

        public int _calPointAdjustForEndPoints
        {
            get { return calPointAdjustForEndPoints; }
            set { calPointAdjustForEndPoints = value; }
        }

        /// <summary>
        /// Always true, so every "not calibrated" branch below is never taken and conversions
        /// always go through the spline or formula.
        /// </summary>
        public bool _calibrated {
            get { 
                return true;
            }
        }

            /// <summary>
            /// Starts at -1 in the constructor and is used in trace messages and the .ini file
            /// name.
            /// </summary>
            int sensorIndex;
        public int _sensorIndex { 
            get { return sensorIndex; }
            set { sensorIndex = value; }
        }

        /// <summary>
        /// Per-instance copies of the default table, made element by element in the constructor.
        /// The prepare methods read at least numberOfCalibrationPoints+2 entries from them when no
        /// table exists yet.
        /// </summary>
        public double[] xLocalDefaultMassCalibration;
        public double[] yLocalDefaultMassCalibration;

        public double[] xNTtoCalibrated
        {
            get { return m_xNTToCalibrated; }
            set { m_xNTToCalibrated = value; }
        }

        public double[] yNTtoCalibrated;
        public double[] y2NTtoCalibrated;

        /// <summary>
        /// Calibrated-to-NT table: these x arrays hold NT values, the y arrays hold calibrated
        /// values, and lookups search the y array.
        /// </summary>
        private double[] xCalibratedToNT;
        private double[] yCalibratedToNT;
        private double[] y2CalibratedToNT;
        public long whenCalibrated;

        private double[] m_xNTToCalibrated;

        /// <summary>
        /// Count of measured points only; every table holds this many plus the two default end
        /// points.
        /// </summary>
        public int numberOfCalibrationPoints = 4;

        /// <summary>
        /// Coefficients of the quadratic in ln(NT) used only by oldConvertNTtoCalibrated.
        /// </summary>
        public double a = 21.2613;
        public double b = -484.967;
        public double c = 423.8109;

        /// <summary>
        /// Coefficients of the quadratic in percent thickness that yields ln(NT), used only by
        /// oldConvertCalibratedToNT.
        /// </summary>
        public double aThick2LnT = -0.0764329996704596;
        public double bThick2LnT = -0.00123751805798409;
        public double cThick2LnT = 2.61274889869618E-07;

        /// <summary>
        /// No table exists after construction, so a prepare method or setCalibrationData must run
        /// before any spline conversion, or splinet dereferences null arrays.
        /// </summary>
        public MassSensorCalibration()
        {
            calPointAdjustForEndPoints = 2; // adjust for the fact that we're adding to NTtoCalibrated lookup table
            _sensorIndex = invalidIndex;

            CalibrationSupport p = new CalibrationSupport();
            xLocalDefaultMassCalibration = new double[p.xDefaultMassCalibration.Length];
            yLocalDefaultMassCalibration = new double[p.yDefaultMassCalibration.Length];


            for (int i = 0; i < p.xDefaultMassCalibration.Length; i++)
            {
                xLocalDefaultMassCalibration[i] = p.xDefaultMassCalibration[i];
            }

            for (int i = 0; i < p.yDefaultMassCalibration.Length; i++)
            {
                yLocalDefaultMassCalibration[i] = p.yDefaultMassCalibration[i];
            }
        }

        /// <summary>
        /// Runs the spline conversion at NT 0.2, 0.3, … below 1 and discards the results, so the
        /// tables must already be prepared.
        /// </summary>
        public void testRoutine()
        {
            for (double NT = 0.2; NT < 1; NT += 0.1)
            {
                string sDummy = "";
                convertNTtoCalibrated(NT, ref sDummy);
            }
        }

        /// <summary>
        /// Only the first N entries of each input are read, so both arrays need at least N
        /// elements. The data ends up in tables of N+2 with the default end points at both ends,
        /// and splineb needs N+2 &gt;= 4 to avoid reading past y[3].
        /// </summary>
        public void setCalibrationData(int N, double[] NTValueIn, double[] CalDataIn)
        {
            double[] NTValue = new double[N];
            double[] CalData = new double[N];

            for (int i = 0; i < N; i++)
            {
                NTValue[i] = NTValueIn[i];
                CalData[i] = CalDataIn[i];
            }

            // Bubble sort in descending order of NTValue
            double x = 0;
            double y = 0;
            // The pairs are sorted largest NT first, and CalData moves with its NTValue so each
            // point stays matched.
            for (int i = 0; i < N; i++)
            {
                for (int j = i + 1; j < N; j++)
                {
                    if (NTValue[i] < NTValue[j])
                    {
                        x = NTValue[i];
                        y = CalData[i];
                        NTValue[i] = NTValue[j];
                        CalData[i] = CalData[j];
                        NTValue[j] = x;
                        CalData[j] = y;
                    }
                }
            }

            // Later conversions read this count to find the table length, so it must match the
            // arrays built below.
            numberOfCalibrationPoints = N;

            xNTtoCalibrated = new double[numberOfCalibrationPoints + 2];
            yNTtoCalibrated = new double[numberOfCalibrationPoints + 2];
            y2NTtoCalibrated = new double[numberOfCalibrationPoints + 2];

            xCalibratedToNT = new double[numberOfCalibrationPoints + 2];
            yCalibratedToNT = new double[numberOfCalibrationPoints + 2];
            y2CalibratedToNT = new double[numberOfCalibrationPoints + 2];

            CalibrationSupport cs = new CalibrationSupport();

            // Ascending NT table: the default table's first point sits at index 0 and its last
            // point at index N+1.
            xNTtoCalibrated[0] = xLocalDefaultMassCalibration[0];      // default start end points
            yNTtoCalibrated[0] = yLocalDefaultMassCalibration[0];

            xNTtoCalibrated[N + 1] = xLocalDefaultMassCalibration.Last<double>();
            yNTtoCalibrated[N + 1] = yLocalDefaultMassCalibration.Last<double>();

            xCalibratedToNT[0] = xLocalDefaultMassCalibration.Last<double>();
            yCalibratedToNT[0] = yLocalDefaultMassCalibration.Last<double>();

            xCalibratedToNT[N + 1] = xLocalDefaultMassCalibration[0];
            yCalibratedToNT[N + 1] = yLocalDefaultMassCalibration[0];

            for (int i = 0; i < N; i++)     // Insert calibration data in what should be properly ascending order
            {
                // Index N-i reverses the descending sort. With N=3 and sorted NT 0.8, 0.5, 0.3,
                // the points land at indices 3, 2, 1, giving ascending NT between the two default
                // ends. Calibration values arrive in percent and are stored as fractions, so 42
                // becomes 0.42.
                xNTtoCalibrated[N + 1 - (i + 1)] = NTValue[i];
                yNTtoCalibrated[N + 1 - (i + 1)] = CalData[i] / 100;

                xCalibratedToNT[i + 1] = NTValue[i];
                yCalibratedToNT[i + 1] = CalData[i] / 100;
            }

            // The inverse spline uses calibrated values as its knot positions. splinet's binary
            // search then needs yCalibratedToNT ascending, which holds when the calibrated value
            // falls as NT rises.
            splinea(yCalibratedToNT, xCalibratedToNT, numberOfCalibrationPoints + 2, ref y2CalibratedToNT);
            splineb(xNTtoCalibrated, yNTtoCalibrated, numberOfCalibrationPoints + 2, ref y2NTtoCalibrated);

            ShowData();
        }

        /// <summary>
        /// The loop body is empty. A null xNTtoCalibrated throws on .Length and is reported through
        /// the catch.
        /// </summary>
        public void ShowData()
        {
            try
            {
                for (int i = 0; i < xNTtoCalibrated.Length; i++)
                {
                }
            }
            catch
            {
                Trace.WriteLine("  ERROR in ShowData");
            }
        }

        /// <summary>
        /// With no table, the first numberOfCalibrationPoints+2 default points are copied in order,
        /// which assumes the default x values ascend. Either way, the second derivatives are then
        /// recomputed from the current points.
        /// </summary>
        public void prepareConvertNTtoCalibrated()
        {
            CalibrationSupport cs = new CalibrationSupport();

            if (xNTtoCalibrated == null)
            {
                Trace.WriteLine(string.Format("  Resetting xNTtoCalibrated  in prepareConvertNTtoCalibrated {0}", _sensorIndex));
                xNTtoCalibrated = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];
                yNTtoCalibrated = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];
                y2NTtoCalibrated = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];

                for (int i = 0; i < numberOfCalibrationPoints + calPointAdjustForEndPoints; i++)
                {
                    xNTtoCalibrated[i] = xLocalDefaultMassCalibration[i];
                    yNTtoCalibrated[i] = yLocalDefaultMassCalibration[i];
                }
            }

            splineb(xNTtoCalibrated, yNTtoCalibrated, numberOfCalibrationPoints + calPointAdjustForEndPoints, ref y2NTtoCalibrated);
        }

        /// <summary>
        /// With no table, the default points are copied in reverse, so index 0 takes default index
        /// numberOfCalibrationPoints+1. With 4 points, indices 0..5 read defaults 5..0.
        /// </summary>
        public void prepareConvertCalibratedToNT()
        {
            CalibrationSupport cs = new CalibrationSupport();

            if (xCalibratedToNT == null)
            {
                Trace.WriteLine(string.Format("  Resetting xNTtoCalibrated  in prepareConvertCalibratedToNT {0} ", _sensorIndex));
                xCalibratedToNT = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];
                yCalibratedToNT = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];
                y2CalibratedToNT = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];

                for (int i = 0; i < numberOfCalibrationPoints + calPointAdjustForEndPoints; i++)
                {
                    xCalibratedToNT[i] = xLocalDefaultMassCalibration[numberOfCalibrationPoints + 1 - i];
                    yCalibratedToNT[i] = yLocalDefaultMassCalibration[numberOfCalibrationPoints + 1 - i];
                }
            }
            else
            {
                // This branch resets the end values of the NT-to-calibrated table, not this one,
                // and needs yNTtoCalibrated to exist. Those second derivatives are not recomputed
                // here, so prepareConvertNTtoCalibrated must run afterwards for the change to
                // reach interpolation.
                this.yNTtoCalibrated[0] = yLocalDefaultMassCalibration[0];
                this.yNTtoCalibrated[this.yNTtoCalibrated.Length - 1] = yLocalDefaultMassCalibration.Last<double>();
            }

            splinea(yCalibratedToNT, xCalibratedToNT, numberOfCalibrationPoints + calPointAdjustForEndPoints, ref y2CalibratedToNT);
        }

        public double oldConvertNTtoCalibrated(double NTValue, ref string sError)
        {
            if (!_calibrated)
            {
                sError = "not calibrated";
                return NTValue;
            }

            // A quadratic in ln(NT), scaled from percent to a fraction. At NT = 1, ln is 0, so the
            // result is a/100 = 0.212613. NT <= 0 yields an infinite or NaN result.
            double LnNT = Math.Log(NTValue);
            return (a + LnNT * (b + LnNT * c)) / 100;
        }

        public double convertNTtoCalibrated(double NTValue, ref string sError)
        {
            if (!_calibrated)
            {
                sError = "not calibrated";
                return NTValue;
            }

            // xNTtoCalibrated must ascend for the binary search inside splinet to find the right
            // interval.
            return splinet(xNTtoCalibrated,
                                          yNTtoCalibrated,
                                          y2NTtoCalibrated,
                                          numberOfCalibrationPoints + calPointAdjustForEndPoints,
                                          NTValue);
        }

        /// <summary>
        /// Same spline lookup as convertNTtoCalibrated, but it reports the outcome as a bool
        /// instead of through an error string.
        /// </summary>
        public bool TryConvertNTtoCalibrated(double NTValue, out double thickness_um)
        {
            if (_calibrated)
            {
                thickness_um = splinet(xNTtoCalibrated,
                                 yNTtoCalibrated,
                                 y2NTtoCalibrated,
                                 numberOfCalibrationPoints + calPointAdjustForEndPoints,
                                 NTValue);
                return true;
            }
            thickness_um = NTValue;
            return false;
        }

        public double convertCalibratedToNT(double CalibratedValue, ref string sError)
        {
            if (!_calibrated)
            {
                sError = "not calibrated";
                return CalibratedValue;
            }

            return splinet(yCalibratedToNT,
                                          xCalibratedToNT,
                                          y2CalibratedToNT,
                                          numberOfCalibrationPoints + calPointAdjustForEndPoints,
                                          CalibratedValue);
        }

        /// <summary>
        /// Arguments here are (calibrated values, NT values), so x is the knot position. u is sized
        /// from the fields, so N may not exceed numberOfCalibrationPoints+2.
        /// </summary>
        private void splinea(double[] x, double[] y, int N, ref double[] y2)
        {
            double[] u = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];

            // Beginning point without slope calculation
            double a = -0.1;
            double c = 0;

            // Initial values for a forward recurrence using a fixed start slope of -0.1 and end
            // slope 0. The loop stops at N-3, one step short of splineb's.
            y2[0] = 0.01;
            u[0] = 3 / (x[1] - x[0]) * ((y[1] - y[0]) / (x[1] - x[0]) - a);
            double sig, p;

            for (int k = 1; k < N - 2; k++)
            {
                sig = (x[k] - x[k - 1]) / (x[k + 1] - x[k - 1]);
                p = sig * y2[k - 1] + 2;
                y2[k] = (sig - 1) / p;
                u[k] = (6.0 * ((y[k + 1] - y[k]) / (x[k + 1] - x[k]) - (y[k] - y[k - 1]) / (x[k] - x[k - 1])) / (x[k + 1] - x[k - 1]) - sig * u[k - 1]) / p;

            }

            double qn = 0.5;
            double un = 3 / (x[N - 1] - x[N - 2]) * (c - (y[N - 1] - y[N - 2]) / (x[N - 1] - x[N - 2]));
            y2[N - 1] = (un - qn * u[N - 2]) / (qn * y2[N - 2] + 1);

            // Every second derivative is replaced here with 0.01·e^(−0.1·x[k]). These are the
            // values splinet uses, and they depend only on each knot's position.
            for (int k = N - 1; k >= 0; k--)
            {
                y2[k] = 0.01 * Math.Exp(-0.1 * x[k]);
            }
        }

        /// <summary>
        /// The slope estimates below read y[3] and y[N-4] before being set to zero, so N below 4
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void splineb(double[] x, double[] y, int N, ref double[] y2)
        {
            double[] u = new double[numberOfCalibrationPoints + calPointAdjustForEndPoints];

            // Beginning point with slope calculation
            double a = (2 * y[3] - 9 * y[2] + 18 * y[1] - 11 * y[0]) / 6;

            // End point with slope calculation
            double c = (11 * y[N - 1] - 18 * y[N - 2] + 9 * y[N - 3] - 2 * y[N - 4]) / 6;

            // Here we assume slopes at end points are zero
            a = 0;
            c = 0;

            // -0.5 together with the u[0] term fixes the first-derivative slope at the start knot
            // to a, here zero.
            y2[0] = -0.5;
            u[0] = 3 / (x[1] - x[0]) * ((y[1] - y[0]) / (x[1] - x[0]) - a);
            double sig, p;

            // Forward sweep of the tridiagonal system. Equal neighbouring x values divide by zero
            // and give infinite or NaN entries.
            for (int k = 1; k < N - 1; k++)
            {
                sig = (x[k] - x[k - 1]) / (x[k + 1] - x[k - 1]);
                p = sig * y2[k - 1] + 2;
                y2[k] = (sig - 1) / p;
                u[k] = (6.0 * ((y[k + 1] - y[k]) / (x[k + 1] - x[k]) - (y[k] - y[k - 1]) / (x[k] - x[k - 1])) / (x[k + 1] - x[k - 1]) - sig * u[k - 1]) / p;

            }

            double qn = 0.5;
            double un = 3 / (x[N - 1] - x[N - 2]) * (c - (y[N - 1] - y[N - 2]) / (x[N - 1] - x[N - 2]));
            y2[N - 1] = (un - qn * u[N - 2]) / (qn * y2[N - 2] + 1);

            // Back-substitution turns the stored decomposition factors into the final second
            // derivatives, from the last knot down to 0.
            for (int k = N - 2; k >= 0; k--)
            {
                y2[k] = y2[k] * y2[k + 1] + u[k];
            }
        }

        /// <summary>
        /// Interpolates NT from the three parallel arrays. It expects x ascending over its first N
        /// entries. Inputs outside the table are extrapolated from the end interval rather than
        /// rejected.
        /// </summary>
        private static double splinet(double[] x, double[] y, double[] y2, int N, double NT)
        {
            // lo and hi count from 1, hence every array index below subtracts 1. The search ends
            // when they are adjacent, bracketing NT between x[lo-1] and x[hi-1].
            int lo = 1;
            int hi = N;
            while (hi - lo > 1)
            {
                int k = (hi + lo) / 2;
                if (x[k - 1] > NT)
                {
                    hi = k;
                }
                else
                {
                    lo = k;
                }
            }

            // a and b are the fractional distances of NT from each bracketing knot and sum to 1.
            // For knots 0.4 and 0.6 with NT = 0.45, a = 0.75 and b = 0.25.
            double h = x[hi - 1] - x[lo - 1];
            double a = (x[hi - 1] - NT) / h;
            double b = (NT - x[lo - 1]) / h;
            // Linear blend of the two knot values plus a cubic correction weighted by their second
            // derivatives. The correction is zero when NT falls exactly on a knot, because there a
            // or b is 0 or 1.
            return a * y[lo - 1] + b * y[hi - 1] + ((Math.Pow(a, 3) - a) * y2[lo - 1] + (Math.Pow(b, 3) - b) * y2[hi - 1]) * h * h / 6;
        }

        /// <summary>
        /// Inverse of the older formula: a quadratic in percent thickness gives ln(NT). A
        /// calibrated value of 0 gives exp(aThick2LnT), about 0.926.
        /// </summary>
        public double oldConvertCalibratedToNT(double calibratedValue, ref string sError)
        {   // Convert to percent thickness
            if (!_calibrated)
            {
                sError = "not calibrated";
                return calibratedValue;
            }
            // The fraction is scaled back to percent, matching the division by 100 in the forward
            // conversions.
            calibratedValue *= 100;

            double LnNT = aThick2LnT + calibratedValue * (bThick2LnT + calibratedValue * cThick2LnT);
            return Math.Exp(LnNT);
        }

        private string buildPath()
        {
            return ProjectFileLocations.BuildConfigurationPath();
        }

        /// <summary>
        /// For example, sensor index 3 yields the configuration path followed by \MassSensor_3.ini,
        /// and the unset index yields MassSensor_-1.ini.
        /// </summary>
        private string buildFilespec()
        {
            return buildPath() + "\\MassSensor_" + _sensorIndex.ToString() + ".ini";
        }

        public void getCoefficients(ref double coefA, ref double coefB, ref double coefC)
        {
            coefA = a;
            coefB = b;
            coefC = c;
        }

        public void getInverseCoefficients(ref double coefA, ref double coefB, ref double coefC)
        {
            coefA = aThick2LnT;
            coefB = bThick2LnT;
            coefC = cThick2LnT;
        }

        /// <summary>
        /// Changes only the coefficients used by oldConvertNTtoCalibrated; the spline tables are
        /// untouched.
        /// </summary>
        public void setCoefficients(ref double coefA, ref double coefB, ref double coefC)
        {
            a = coefA;
            b = coefB;
            c = coefC;
        }

        public void setInverseCoefficients(ref double coefA, ref double coefB, ref double coefC)
        {
            aThick2LnT = coefA;
            bThick2LnT = coefB;
            cThick2LnT = coefC;
        }

        public void readCoefficients(ref string err)
        {
        }

        /// <summary>
        /// Writes NT and spline results from 0.22 upward in steps of 0.01 to caldata.txt in the
        /// current working directory, overwriting any existing file. The NT-to-calibrated table
        /// must be prepared first.
        /// </summary>
        public void CalTest()
        {
            using (StreamWriter sw = new StreamWriter("caldata.txt"))
            {
                string sErr = "NT to calibrated failed";
                for (double d = 0.22; d <= 0.93; d += 0.01)
                {
                    double p = convertNTtoCalibrated(d, ref sErr);
                    sw.WriteLine(d.ToString() + "       " + p.ToString());
                }
            }
        }
    }
}
