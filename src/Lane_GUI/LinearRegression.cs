/*
 * Fits y = a + b·x by least squares over the first n points of two integer arrays, returning
 * intercept a, slope b and, in r, the squared correlation coefficient through ref parameters. The
 * inputs and the fitted line are written to the Mass trace.
 */
using System;

using Misc;
using Misc.Exceptions;
using Misc.Intellispec;

namespace Lane_GUI
{
    /// <summary>
    /// Methods for linear regression
    /// </summary>
    public class LinearRegression
    {
        public void RegressionLin(int[] xArr, int[] yArr, int n,
                                  ref double a, ref double b, ref double r)
        {
            MassTrace.TraceLine("RegressionLin");

            string msg = "";
            for (int i = 0; i < n; i++)
            {
                msg += string.Format("{0}, ", xArr[i].ToString());
            }
            MassTrace.TraceLine("   X values = {0}", msg);
            msg = "";
            for (int i = 0; i < n; i++)
            {
                msg += string.Format("{0}, ", yArr[i].ToString());
            }
            MassTrace.TraceLine("   Y values = {0}\r\n", msg);

            // Sums are kept in double so products of large ints don't overflow. Example: x =
            // {1,2,3}, y = {2,4,6} gives sumX 6, sumY 12, sumXY 28, sumX² 14, sumY² 56, hence b =
            // (84−72)/6 = 2, a = 0 and r = 12/12 = 1.
            double sumX = 0;
            double sumY = 0;
            double sumXY = 0;
            double sumX_Sqrd = 0;
            double sumY_Sqrd = 0;
            double nDouble = n;
            double xVal, yVal;

            double divCalc, sqrRotCalc;


            for (int index = 0; index < n; ++index)
            {
                xVal = xArr[index];
                yVal = yArr[index];

                sumX += xVal;
                sumY += yVal;
                sumXY += (xVal * yVal);
                sumX_Sqrd += (xVal * xVal);
                sumY_Sqrd += (yVal * yVal);
            }

            divCalc = (nDouble * sumX_Sqrd) - (sumX * sumX);
            // If all x values are equal, the denominator is zero, so the slope defaults to 1 and a
            // becomes mean(y) − mean(x).
            if (divCalc == 0)
                b = 1;
            else
                b = ((nDouble * sumXY) - (sumX * sumY)) / divCalc;

            a = (sumY - (b * sumX)) / nDouble;

            sqrRotCalc = (((nDouble * sumX_Sqrd) - (sumX * sumX)) *
                         ((nDouble * sumY_Sqrd) - (sumY * sumY)));
            divCalc = Math.Sqrt(sqrRotCalc);

            // If either x or y is constant, the product is zero and r is reported as 1.
            if (divCalc == 0)
                r = 1;
            else
            {
                r = ((nDouble * sumXY) - (sumX * sumY)) / Math.Sqrt(sqrRotCalc);
                r = r * r;
            }

            MassTrace.TraceLine("y = A + B*x : y = {0:#0.00#} + {1:#0.00#} * x;   r = {2:#0.00#}", a, b, r);
        }
    } // end of LinearRegression class
} // end of Lane_GUI namespace
