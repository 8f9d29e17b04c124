using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Class that is used to handle calculations in 2D space across different quadrants.
	/// </summary>
	public class CartesianSpace
	{
		/// <summary>
		/// Determine in which quadrant a point falls based on given world origin point.
		/// </summary>
		/// <param name="worldOrigin">Point that represents the origin (0,0) of world space.
		/// <param name="worldPoint">The point which we wish to determine in which
		/// quadrant it falls.
		public static CartesianQuadrant FindQuadrant( PointF worldOrigin, PointF worldPoint ) 
		{
			// Quadrant
			CartesianQuadrant quad = CartesianQuadrant.QuadrantI;
			
			// Check for the origin point
			if (Math.Round(worldPoint.X, 3) == Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) == Math.Round(worldOrigin.Y, 3))
			{
				// Coordinates are compared after rounding to three decimals, so points within
				// about 0.0005 of the origin or an axis count as on it.
				quad = CartesianQuadrant.OriginPoint;
			}
			
			// Check along Y-axis for a match
			else if(Math.Round(worldPoint.X, 3) == Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) > Math.Round(worldOrigin.Y, 3))
			{
				// Negative Y-axis
				quad = CartesianQuadrant.NegativeYAxisLine;
			}
			else if (Math.Round(worldPoint.X, 3) == Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) < Math.Round(worldOrigin.Y, 3))
			{
				// Positive Y-axis
				quad = CartesianQuadrant.PositiveYAxisLine;
			}
			// Check along X-axis for a match
			else if (Math.Round(worldPoint.X, 3) > Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) == Math.Round(worldOrigin.Y, 3))
			{
				// Positive X-axis
				quad = CartesianQuadrant.PositiveXAxisLine;
			}
			else if (Math.Round(worldPoint.X, 3) < Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) == Math.Round(worldOrigin.Y, 3))
			{
				// Negative X-axis
				quad = CartesianQuadrant.NegativeXAxisLine;
			}
			
			// Check if does not fall along an axis
			else if (Math.Round(worldPoint.X, 3) > Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) < Math.Round(worldOrigin.Y, 3))
			{
				// Quadrant I
				quad = CartesianQuadrant.QuadrantI;
			}
			else if (Math.Round(worldPoint.X, 3)< Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) < Math.Round(worldOrigin.Y, 3))
			{
				// Quadrant II
				quad = CartesianQuadrant.QuadrantII;
			}
			else if (Math.Round(worldPoint.X, 3) < Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) > Math.Round(worldOrigin.Y, 3))
			{
				// Quadrant III
				quad = CartesianQuadrant.QuadrantIII;
			}
			else if (Math.Round(worldPoint.X, 3) > Math.Round(worldOrigin.X, 3) && Math.Round(worldPoint.Y, 3) > Math.Round(worldOrigin.Y, 3))
			{
				// Quadrant IV
				quad = CartesianQuadrant.QuadrantIV;
			}

			// A coordinate that is NaN fails every comparison and falls through to the initial
			// QuadrantI.
			return quad;
		}

		/// <summary>
		/// Find a point along a line with specified property values.
		/// </summary>
		/// <param name="angle">Angle (slope) of the line.
		/// <param name="x1">Starting X-coordinate.
		/// <param name="y1">Starting Y-coordinate.
		/// <param name="L">Specify the distance from the starting points to along the line.
		/// <param name="worldOrigin">Point that represents the origin (0,0) of world space.
		public static PointF FindPointOnLine(float angle, float x1, float y1, float L, PointF worldOrigin)
		{
			// Setup
			PointF P	= worldOrigin;
			// The origin is the result if an exception is swallowed before P is reassigned.
			PointF P1	= new PointF(x1, y1);;

			// Process
			try
			{
				// Determine quadrant location
				CartesianQuadrant quad = CartesianQuadrant.QuadrantI;
				quad = FindQuadrant(worldOrigin, P1);

				// Check for orthogonal angle and use axis quadrant regardless of the way the points were laid out
				float degreeDelta = 0.5F;
				// Within half a degree of 0, 90, 180, 270 or 360, the angle overrides the quadrant
				// found from the points, so near-axis lines move straight along the axis and avoid
				// tan near its poles. Angles outside 0 to 360, such as -90, are not snapped.
				if ((360.0F - degreeDelta) <= angle && angle <= (360.0F + degreeDelta) || (0.0F - degreeDelta) <= angle && angle <= (0.0F + degreeDelta))
				{
					// Positive X-axis
					quad = CartesianQuadrant.PositiveXAxisLine;
				}
				else if ((90.0F - degreeDelta) <= angle && angle <= (90.0F + degreeDelta))
				{
					// Positive Y-axis
					quad = CartesianQuadrant.PositiveYAxisLine;
				}
				else if ((180.0F - degreeDelta) <= angle && angle <= (180.0F + degreeDelta))
				{
					// Negative X-axis
					quad = CartesianQuadrant.NegativeXAxisLine;
				}
				else if ((270.0F - degreeDelta) <= angle && angle <= (270.0F + degreeDelta))
				{
					// Negative Y-axis
					quad = CartesianQuadrant.NegativeYAxisLine;
				}
							
				// Calc angle already computed
				float radAngle = (angle * (float)Math.PI) / 180.0F;

				// The angle is turned into a slope here; the quadrant chooses the direction along
				// the line, since the slope alone cannot tell the two ends apart.
				float m = (float) Math.Tan(radAngle);
				bool usePlusInQuadratic = true;
				// The caller always asks for the alternate sign rules. QuadrantI and II start with
				// the minus root, III and IV with the plus root.
				bool useOtherMethod = true;
				switch (quad)
				{
					case CartesianQuadrant.QuadrantI:
						usePlusInQuadratic = false;
						P = FindPointOnLine(m, x1, y1, L, quad, usePlusInQuadratic, useOtherMethod);
						break;

					case CartesianQuadrant.QuadrantII:
						usePlusInQuadratic = false;
						P = FindPointOnLine(m, x1, y1, L, quad, usePlusInQuadratic, useOtherMethod);
						break;

					case CartesianQuadrant.QuadrantIII:
						usePlusInQuadratic = true;
						P = FindPointOnLine(m, x1, y1, L, quad, usePlusInQuadratic, useOtherMethod);
						break;

					case CartesianQuadrant.QuadrantIV:
						usePlusInQuadratic = true;
						P = FindPointOnLine(m, x1, y1, L, quad, usePlusInQuadratic, useOtherMethod);
						break;

					// Positive Y is upward on screen, so moving along it subtracts L from Y.
					case CartesianQuadrant.PositiveYAxisLine:
						P = new PointF(x1, y1);
						P.Y -= L;
						break;

					case CartesianQuadrant.NegativeYAxisLine:
						P = new PointF(x1, y1);
						P.Y += L;
						break;

					case CartesianQuadrant.PositiveXAxisLine:
						P = new PointF(x1, y1);
						P.X += L;
						break;

					case CartesianQuadrant.NegativeXAxisLine:
						P = new PointF(x1, y1);
						P.X -= L;
						break;

					// A start point on the origin has no direction, so the start point is returned
					// unmoved.
					case CartesianQuadrant.OriginPoint:
						P = new PointF(x1, y1);
						break;
				}
			}
			catch (Exception e)
			{
			}

			return P;
		}

		/// <summary>
		/// Find a point along a line with specified slope from a specified point.
		/// </summary>
		/// <param name="m">Slope of line
		/// <param name="x1">Starting X-coordinate.
		/// <param name="y1">Starting Y-coordinate.
		/// <param name="L">Specify the distance from the starting points to along the line.
		/// <param name="quad">Determine in which quadrant the point falls.
		/// <param name="usePlusInQuadratic">Use plus, minus or zero (0) in quadratic formula.
		public static PointF FindPointOnLine(float m, float x1, float y1, float L, CartesianQuadrant quad, bool usePlusInQuadratic) 
		{
			// Defaults to the original sign rules (useOtherMethod false).
			return FindPointOnLine(m, x1, y1, L, quad, usePlusInQuadratic, false);
		}

		/// <summary>
		/// Find a point along a line with specified slope from a specified point.
		/// </summary>
		/// <param name="m">Slope of line
		/// <param name="x1">Starting X-coordinate.
		/// <param name="y1">Starting Y-coordinate.
		/// <param name="L">Specify the distance from the starting points to along the line.
		/// <param name="quad">Determine in which quadrant the point falls.
		/// <param name="usePlusInQuadratic">Use plus, minus or zero (0) in quadratic formula.
		/// <param name="useOtherMethod">Use another method for obtaining desired X/Y values.
		public static PointF FindPointOnLine(float m, float x1, float y1, float L, CartesianQuadrant quad, bool usePlusInQuadratic, bool useOtherMethod) 
		{
			// Setup
			PointF P1 = new PointF(x1, y1);
			
			// Process
			try
			{
				// Axis cases step straight along the axis without solving, using the same screen-Y
				// convention as the angle-based overload.
				switch (quad)
				{
					case CartesianQuadrant.PositiveYAxisLine:
						P1 = new PointF(x1, y1);
						P1.Y -= L;
						return P1;
						
					case CartesianQuadrant.NegativeYAxisLine:
						P1 = new PointF(x1, y1);
						P1.Y += L;
						return P1;
						
					case CartesianQuadrant.PositiveXAxisLine:
						P1 = new PointF(x1, y1);
						P1.X += L;
						return P1;
						
					case CartesianQuadrant.NegativeXAxisLine:
						P1 = new PointF(x1, y1);
						P1.X -= L;
						return P1;

					// Quadrants
					default:
						if (useOtherMethod)
						{
							// Negate opposite sign basically
							if(Math.Round(L, 3) < Math.Round(0.0F, 3)) 
							{
								if (usePlusInQuadratic)
								{
									usePlusInQuadratic = false;
								}
								else
								{
									usePlusInQuadratic = true;
								}
							}

							// Invert Y-coordinate
							if (quad == CartesianQuadrant.QuadrantII || quad == CartesianQuadrant.QuadrantIV)
							{
								// Invert opposites side of Y-axis
								y1 = -y1;
								
								// Negate as well since getting into something unreal in the space I defined in my mind	
								if (usePlusInQuadratic)
								{
									usePlusInQuadratic = false;
								}
								else
								{
									usePlusInQuadratic = true;
								}
							}
						}
						else
						{
							// Invert Y-coordinate
							if (quad == CartesianQuadrant.QuadrantI || quad == CartesianQuadrant.QuadrantIII)
							{
								// Invert opposites side of Y-axis
								y1 = -y1;
							}
							
							// Return specified length along a line at a point with known slope
							if (quad == CartesianQuadrant.QuadrantI || quad == CartesianQuadrant.QuadrantII)
							{
								if (usePlusInQuadratic)
								{
									usePlusInQuadratic = false;
								}
								else
								{
									usePlusInQuadratic = true;
								}
							}
						}
						
						// Setup
						float x2 = 0.0F;
						float y2 = 0.0F;
							
						// Solve for known X
						float intercept = y1 - m * x1;
						float a1 =  -1 - m*m;
						float b1 =   2 * x1  +  (2 * y1) * m  -  2 * m * intercept;
						float c1 = 2*y1*intercept  -  x1*x1  -  y1*y1  -  intercept*intercept  +  L*L;
						x2 = QuadEquation(a1, b1, c1, usePlusInQuadratic);
						
						// Solve for known Y
						float a2 = 1;
						float b2 = -2 * y1;
						float c2 = x1 * x1 - L * L - 2 * x1 * x2 + x2 * x2 + y1 * y1;
						y2 = QuadEquation(a2, b2, c2, usePlusInQuadratic);
						
						// Invert opposites side of Y-axis
						if (useOtherMethod)
						{
							if (quad == CartesianQuadrant.QuadrantII || quad == CartesianQuadrant.QuadrantIV)
							{
								// Invert opposites side of Y-axis
								y2 = -y2;
							}							
						}
						else
						{
							if (quad == CartesianQuadrant.QuadrantI || quad == CartesianQuadrant.QuadrantIII)
							{
								// Invert opposites side of Y-axis
								y2 = -y2;
							}
						}
						
						// Store
						P1.X = x2;
						P1.Y = y2;
						break;
				}
			}
			catch (Exception e)
			{
			}

			// Returns the start point if an exception is swallowed before the solved values are
			// stored.
			return P1;
		}

		/// <summary>
		/// Solve the quadratic equation for the roots of a quadratic equation.
		/// </summary>
		public static float QuadEquation(float qa, float qb, float qc, bool usePlusInQuadratic)
		{
			// setup
			float qx = 0.0F;
			
			// Compute discriminant
			float qd = qb*qb - 4 * qa * qc;
	 			
			// Take the square root
			float qe = (float) Math.Sqrt(qd);
	 			
			// Now compute X1
			try 
			{
	 			// Use plus or minus sign in the addition of two numerators
				if (usePlusInQuadratic)
				{
					qx = ((-1.0F * qb) + qe) / (2.0F * qa);
				}
				else
				{
					qx = ((-1.0F * qb) - qe) / (2.0F * qa);
				}
			} 
			catch (Exception e) 
			{
				qx = float.NaN;
			}

			// A NaN result retries with the other sign. When the NaN comes from the square root,
			// both signs are NaN and NaN is returned.
			if (float.IsNaN(qx))
			{
				// Now compute X1 in opposite quadrant
				try 
				{
					// Use plus or minus sign in the addition of two numerators
					if (usePlusInQuadratic)
					{
						qx = ((-1.0F * qb) - qe) / (2.0F * qa);
					}
					else
					{
						qx = ((-1.0F * qb) + qe) / (2.0F * qa);
					}
				} 
				catch (Exception e) 
				{
					qx = 0.0F;
				}
			}
			
			// Return value
			return qx;
		}
	}
}
