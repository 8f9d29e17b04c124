/*
 * Grows a RectangleF in place through ref so it covers a point, handling X and Y separately and
 * keeping the opposite edge fixed.
 */
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
	public struct GraphicsUtil
	{
		public static void IncludePoint(ref RectangleF rect, PointF pointToInclude)
		{
			IncludePointX(ref rect, pointToInclude.X);
			IncludePointY(ref rect, pointToInclude.Y);
		}
		public static void IncludePointX(ref RectangleF rect, float xToInclude)
		{
			if(xToInclude < rect.X)
			{
				// Width is taken from the old Right before X moves; for example, X = 10 with Width
				// 5 and a point at 4 gives Width 11 and X 4.
				rect.Width = rect.Right - xToInclude;
				rect.X = xToInclude;
			}
			else if(xToInclude > rect.Right)
			{
				rect.Width = xToInclude - rect.X;
			}
		}
		public static void IncludePointY(ref RectangleF rect, float yToInclude)
		{
			if(yToInclude < rect.Y)
			{
				rect.Height = rect.Bottom - yToInclude;
				rect.Y = yToInclude;
			}
			else if(yToInclude > rect.Bottom)
			{
				rect.Height = yToInclude - rect.Y;
			}
		}
	}
}
