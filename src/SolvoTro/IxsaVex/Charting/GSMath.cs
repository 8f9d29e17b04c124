/*
 * Static geometry helpers for point distance and converting degrees to radians.
 */
using System;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
    public class GSMath
    {

        /// <summary>
        /// Euclidean distance computed in double: for example, (0,0) and (3,4) give 5. The method
        /// returns 0 if anything throws.
        /// </summary>
        public static double DistanceBetweenPoints(PointF pt1, PointF pt2)
        {
            double distance = 0;

            try
            {
                double width  = (double)pt2.X - (double)pt1.X;
                double height = (double)pt2.Y - (double)pt1.Y;
                distance = Math.Sqrt((double)(width*width) + (double)(height*height));
            }
            catch
            {
            }

            return distance;
        }

		// Convert degrees to radians
		public static float ConvertToRadians(float degrees) 
		{
			// For example, 180 degrees gives π, about 3.14159.
			float radians = ((float)degrees * (float)(Math.PI/180.0));
			return radians;
		}

    }
}
