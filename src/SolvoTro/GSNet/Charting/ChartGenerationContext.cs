using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using  SolvoTro.GSNet.Engine3D;
using  SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.IxsaVex.Engine3D;

//------------------------------------------------------------
// This file contains the class to encapsulate the
// context with which a chart is generated.
//------------------------------------------------------------

namespace SolvoTro.GSNet.Charting {
	/// <summary>
	/// ChartGenerationContext encapsulates statistical members needed by all
	/// charts after reconciliation of series and axis data to their various sizes.
	/// </summary>
	public class ChartGenerationContext {
		Grid							propGrid;
  		SeriesDrawingCollection			propSeriesDrawingList;
		Hashtable						propAxisMap;
		int								propStartDataPoint;
		int								propEndDataPoint;
		Axis3DX							propXAxis3D;			// references data in propAxisMap
		Axis3DY							propYAxis3D;			// references data in propAxisMap
		Axis3DZ							propZAxis3D;			// references data in propAxisMap
		float							propXExtent;
		float							propXExtentMin;
		float							propXExtentMax;
		float							propYExtent;
		float							propYExtentMin;
		float							propYExtentMax;
		float							propZExtent;
		float							propZExtentMin;
		float							propZExtentMax;
		int								propReconciledSeriesCount;
		/// <summary>
		/// The transformer is shared per context and only set through SetTransformer, so the
		/// projection helpers below need it set before they run.
		/// </summary>
		Transform3D						propTransformer		= null;		// this is an instance member to avoid allocations (restricted to 1 thread chart gen)
		// is a flag to support Y down 2D Cartesian charts (the normal X down 2D Carts just use their prime axes)
		bool							propIsFlipXYWithXDown;

		/// <summary>
		/// Constructor caches a number of typical items used in chart generation that are derived from 
		/// arguments and properties of the owner grid object. 
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="seriesDrawingList"></param>
		/// <param name="axisMap"></param>
		/// <param name="startDataPoint"></param>
		/// <param name="endDataPoint"></param>
		public ChartGenerationContext(Grid grid, SeriesDrawingCollection seriesDrawingList, Hashtable axisMap,
									  int startDataPoint, int endDataPoint) {

			propGrid				= grid;
			propSeriesDrawingList	= seriesDrawingList;
			propAxisMap				= axisMap;
			propStartDataPoint		= startDataPoint;
			propEndDataPoint		= endDataPoint;

			// All three 3D axes must be present in the map and of the cast type; a missing key
			// yields null and the next line throws.
			propXAxis3D				= (Axis3DX)axisMap[AxisTypes.X3D];
			propXExtentMin			= (float)propXAxis3D.GetActiveMinValue();
			propXExtentMax			= (float)propXAxis3D.GetActiveMaxValue();
			propXExtent				= propXExtentMax-propXExtentMin;

			propYAxis3D				= (Axis3DY)axisMap[AxisTypes.Y3D];
			propYExtentMin			= (float)propYAxis3D.GetActiveMinValue();
			propYExtentMax			= (float)propYAxis3D.GetActiveMaxValue();
			propYExtent				= propYExtentMax-propYExtentMin;
			
			propZAxis3D				= (Axis3DZ) axisMap[AxisTypes.Z3D];
			propZExtentMin			= (float) propZAxis3D.GetActiveMinValue();
			propZExtentMax			= (float) propZAxis3D.GetActiveMaxValue();
			propZExtent				= propZExtentMax-propZExtentMin;

			// guard against an empty extent on any axis
			if (propXExtentMin==propXExtentMax) {
				propXExtentMax++;
				propXExtent	= propXExtentMax-propXExtentMin;
			}

			if (propYExtentMin==propYExtentMax) {
				propYExtentMax++;
				propYExtent	= propYExtentMax-propYExtentMin;
			}

			if (propZExtentMin==propZExtentMax) {
				propZExtentMax++;
				propZExtent	= propZExtentMax-propZExtentMin;
			}

			// Counted once here, so series reconciled after construction are not reflected.
			propReconciledSeriesCount = propSeriesDrawingList.GetReconciledSeriesCount();

			propIsFlipXYWithXDown		= false;
		}

		public Grid Grid {
			get {return propGrid;}
		}

		public SeriesDrawingCollection SeriesDrawingList {
			get {return propSeriesDrawingList;}
		}

		public Hashtable AxisMap {
			get {return propAxisMap;}
		}

		public int StartDataPoint {
			get {return propStartDataPoint;}
		}

		public int EndDataPoint {
			get {return propEndDataPoint;}
		}

		public Axis3DX XAxis3D {
			get {return propXAxis3D;}
		}

		public Axis3DY YAxis3D {
			get {return propYAxis3D;}
		}

		public Axis3DZ ZAxis3D {
			get {return propZAxis3D;}
		}

		public float XExtent {
			get {return propXExtent;}
		}

		public float XExtentMin {
			get {return propXExtentMin;}
		}

		public float XExtentMax {
			get {return propXExtentMax;}
		}

		public float YExtent {
			get {return propYExtent;}
		}

		public float YExtentMin {
			get {return propYExtentMin;}
		}

		public float YExtentMax {
			get {return propYExtentMax;}
		}

		public float ZExtent {
			get {return propZExtent;}
		}

		public float ZExtentMin {
			get {return propZExtentMin;}
		}

		public float ZExtentMax {
			get {return propZExtentMax;}
		}

		public int ReconciledSeriesCount {
			get {return propReconciledSeriesCount;}
		}

		/// <summary>
		/// The flip flag (currently just for 2D Linear Cartesian) is to accomodate Y axis down.  THe prime axes swap to accomplish this.
		/// </summary>
		public bool IsFlipXYWithXDown {
			get {return propIsFlipXYWithXDown;}
			set {propIsFlipXYWithXDown	= value;}
		}

		public Transform3D Transformer {
			get {return propTransformer;}
		}

		/// <summary>
		/// Allows creating factory to set Transform3D instance into context created by Grid prior to series generation.
		/// </summary>
		/// <param name="transformer"></param>
		internal void SetTransformer(Transform3D transformer) {
			propTransformer	= transformer;
		}

		/// <summary>
		/// Permits many generators access to axis/orientation specific decor rules without requiring that logic to be hard-wired
		/// into the each included series marker plugin. The logic is kept in this class so that it can be shared if new
		/// components are added later. It mirrors Grid.cs logic (see GetDecorRules there for rest of logic).
		/// </summary>
		/// <param name="axisType"></param>
		/// <param name="decorType"></param>
		/// <returns></returns>
		internal AxisDecorRules GetDecorRules(AxisTypes axisType, DecorType decorType) {
			// Only X3D and Y3D swap when flipped; Z3D and every other type are looked up
			// unchanged.
			AxisTypes	tmpType = axisType;

			// if X is down, then similar to PairLinearScaler the prime axes are swapped (assumes this is a 2D Cartesian)
			if (IsFlipXYWithXDown) {
				if (AxisTypes.X3D==axisType) {
					tmpType	= AxisTypes.Y3D;
				}
				else if (AxisTypes.Y3D==axisType) {
					tmpType	= AxisTypes.X3D;
				}
			}

			// The looked-up axis must be an AxisLinear, otherwise the cast throws.
			AxisDecorRules		decorRules = ((AxisLinear)AxisMap[tmpType]).GetDecorRules(decorType);

			// last guy in cutoff range should be adjusted similar to PairLinearScaler logic
			if (IsFlipXYWithXDown) {
				// For the flipped Y axis the decor runs backwards: it starts at the last tick not
				// past the cutoff and steps down to the old first tick.
				if (AxisTypes.Y3D==axisType && decorRules.DoDecor) {
					double		firstTmp;

					// Walks to the last tick at or below the cutoff; for example first 0, interval
					// 10 and cutoff 35 ends at 30.
					for (firstTmp=decorRules.First; (firstTmp+decorRules.Interval)<=decorRules.Cutoff;) {
						firstTmp += decorRules.Interval;
					}
					decorRules.Cutoff	= decorRules.First;
					decorRules.First	= firstTmp;
					decorRules.Interval	= -decorRules.Interval;
					
					decorRules.MinorInterval	= -decorRules.MinorInterval;
					// With one tick, first equals cutoff, so the cutoff is pulled half a unit
					// lower so the reversed loop still emits that tick.
					if (decorRules.Cutoff==decorRules.First) {
						decorRules.Cutoff	-= 0.5;
					}
				}
			}

			return decorRules;
		}

		/// <summary>
		/// Returns the owner Grid object axis specific grid line properties for this axis type. Note that for more complex
		/// Axis styles (eg Y3D) this can return null indicating no grid lines. Further support for these needs to be added
		/// in the Axis render code for both individual axes and in compounding.
		/// </summary>
		/// <param name="axisType"></param>
		/// <returns></returns>
		internal Line GetAxisGridLine(AxisTypes axisType) {
			// Same X/Y swap as GetDecorRules so grid lines follow the flipped prime axes.
			AxisTypes	tmpType = axisType;

			// if X is down, then similar to PairLinearScaler the prime axes are swapped (assumes this is a 2D Cartesian)
			if (IsFlipXYWithXDown) {
				if (AxisTypes.X3D==axisType) {
					tmpType	= AxisTypes.Y3D;
				}
				else if (AxisTypes.Y3D==axisType) {
					tmpType	= AxisTypes.X3D;
				}
			}

			return ((AxisLinear)AxisMap[tmpType]).GridLineProperties;
		}

		/// <summary>
		/// Returns the owner Grid object axis specific MINOR grid line properties for axis of any type.
		/// </summary>
		/// <param name="axisType"></param>
		/// <returns></returns>
		internal Line GetAxisMinorGridLine(AxisTypes axisType) {
			// Same X/Y swap as GetDecorRules so minor grid lines follow the flipped prime axes.
			AxisTypes	tmpType = axisType;

			// if X is down, then similar to PairLinearScaler the prime axes are swapped (assumes this is a 2D Cartesian)
			if (IsFlipXYWithXDown) {
				if (AxisTypes.X3D==axisType) {
					tmpType	= AxisTypes.Y3D;
				}
				else if (AxisTypes.Y3D==axisType) {
					tmpType	= AxisTypes.X3D;
				}
			}

			return ((AxisLinear)AxisMap[tmpType]).MinorGridLineProperties;
		}

		/// <summary>
		/// This is a call-back to allow marker specific code to get the angle between two projected
		/// world points. Mainly used in setting perimeter/implicated axis marker text position.
		/// </summary>
		/// <param name="ptStart3D"></param>
		/// <param name="ptEnd2d"></param>
		/// <returns></returns>
		internal float GetAngleBetweenProjectedPoints(ref Pt3D ptStart3D, ref PointF ptEnd2d) {
			PointF		ptStart2d;

			// Only the start point is projected; the end point is already in 2D view coordinates.
			Transformer.TransformWC3DToVRC2d(ref ptStart3D, out ptStart2d);
			float tmpAngle	= GetAngleBetweenPoints(ref ptStart2d, ref ptEnd2d);
			return tmpAngle;
		}

		/// <summary>
		/// This is a call-back to allow marker specific code to get the angle between two projected
		/// world points. Mainly used in setting perimeter/implicated axis marker text position.
		/// </summary>
		/// <param name="ptStart2d"></param>
		/// <param name="ptEnd3D"></param>
		/// <returns></returns>
		internal float GetAngleBetweenProjectedPoints(ref PointF ptStart2d, ref Pt3D ptEnd3D) {
			PointF		ptEnd2d;

			// Only the end point is projected; the start point is already in 2D view coordinates.
			Transformer.TransformWC3DToVRC2d(ref ptEnd3D, out ptEnd2d);
			float tmpAngle	= GetAngleBetweenPoints(ref ptStart2d, ref ptEnd2d);
			return tmpAngle;
		}

		/// <summary>
		/// This is a call-back to allow marker specific code to get the angle between two projected
		/// world points. Mainly used in setting perimeter/implicated axis marker text position.
		/// </summary>
		/// <param name="ptStart3D"></param>
		/// <param name="ptEnd3D"></param>
		/// <returns></returns>
		internal float GetAngleBetweenProjectedPoints(ref Pt3D ptStart3D, ref Pt3D ptEnd3D) {
			PointF		ptStart2d;
			PointF		ptEnd2d;

			Transformer.TransformWC3DToVRC2d(ref ptStart3D, out ptStart2d);
			Transformer.TransformWC3DToVRC2d(ref ptEnd3D,	out ptEnd2d);

			float tmpAngle	= GetAngleBetweenPoints(ref ptStart2d, ref ptEnd2d);
			return tmpAngle;
		}

		/// <summary>
		/// The angle in a planular sense between two points... 0 to 360 degrees. This covers top right, bottom right, bottom left, 
		/// and top left quadrants. For example in icon space, you can use this to figure a directions increments from one touched
		/// icon to the next icon. 
		/// </summary>
		/// <param name="ptStart2d"></param>
		/// <param name="ptEnd2d"></param>
		/// <returns></returns>
		internal float GetAngleBetweenPoints(ref PointF ptStart2d, ref PointF ptEnd2d) {
			float		deltaX	= ptEnd2d.X - ptStart2d.X;
			// Screen Y grows downward, so the sign is flipped to make angles counter-clockwise
			// from the right; for example a point straight above gives deltaY positive and 90
			// degrees.
			float		deltaY	= -(ptEnd2d.Y - ptStart2d.Y);			// flipping the Y's sign is for up positive, screen coordinates are down positive
			float		angle	= float.NaN;

			// A vertical pair avoids dividing by zero; identical points, with deltaY also 0, come
			// out as 270.
			if (0==deltaX) {											// divide by 0... set 90 or 270 degrees flags
				if (deltaY>0) {
					angle	= 90f;
				}
				else {
					angle	= 270f;
				}
			}
			else {
				// Atan only spans -90..90, so the quadrant is restored below from the signs of
				// deltaX and deltaY.
				angle	= (float) (Math.Atan(deltaY/deltaX) * 180 / Math.PI);

				// A positive atan with negative deltaY means both deltas are negative, so the
				// direction is down-left and gains 180.
				if (angle>0f) {											// in the top right or bottom left quadrants (7 and 3)
					if (deltaY<0f) {									// there are touched(clicked) in top right quadrant (7)
						angle	+= 180f;
					}
				}
				else if (angle<=0 && deltaX<0f) {
					angle	+= 180f;									// there are touched (clicked) in the bottom left quadrant (3)
				}
				
				// Remaining negatives are down-right and are wrapped into 270..360, so the result
				// always lies in 0..360.
				if (angle<0f && 0f!=angle) {							// all negative angles in top left or bottom right quads are
					angle	+= 360;										// deemed to lie in quad 1 or 5 with correct angle of 360 less.
				}
			}

			return angle;
		}

		/// <summary>
		/// This is a call-back to allow marker specific code to get the slope between two projected
		/// world points. Mainly used in setting perimeter/implicated axis marker text position.
		/// </summary>
		/// <param name="ptStart3D"></param>
		/// <param name="ptEnd3D"></param>
		/// <returns></returns>
		internal float GetSlopeBetweenProjectedPoints(ref Pt3D ptStart3D, ref Pt3D ptEnd3D) {
			PointF		ptStart2d;
			PointF		ptEnd2d;

			Transformer.TransformWC3DToVRC2d(ref ptStart3D, out ptStart2d);
			Transformer.TransformWC3DToVRC2d(ref ptEnd3D,	out ptEnd2d);

			float	rise	= ptEnd2d.Y-ptStart2d.Y;
			float	run		= ptEnd2d.X-ptStart2d.X;
			float	slope	= 0f;

			// A vertical pair reports float.MaxValue instead of dividing by zero, so callers
			// testing the magnitude treat it as steep.
			if (0==run) {
				slope	= float.MaxValue;
			}
			else {
				slope	= rise/run;
			}

			return slope;
		}

		/// <summary>
		/// Returns the label position for perimeter text placed at the given angle.
		/// </summary>
		/// <param name="angleDegrees"></param>
		/// <returns></returns>
		internal TextPainter.LabelPosition GetAlignmentForPerimeterText(float angleDegrees) {
			TextPainter.LabelPosition alignment;

			// Each 90 degree sector centred on a compass direction maps to one side; 45, 135, 225
			// and 315 fall into the lower sector.
			if (angleDegrees>315f)
				alignment = TextPainter.LabelPosition.Right;
			else if (angleDegrees>225f)
				alignment = TextPainter.LabelPosition.Bottom;
			else if (angleDegrees>135f)
				alignment = TextPainter.LabelPosition.Left;
			else if (angleDegrees>45f)
				alignment = TextPainter.LabelPosition.Top;
			else
				alignment = TextPainter.LabelPosition.Right;

			return alignment;
		}


		/// <summary>
		/// Returns the label position for perimeter text, taking the slope of the host axis into account.
		/// </summary>
		/// <param name="slopeHost"></param>
		/// <param name="angleDegrees"></param>
		/// <returns></returns>
		internal TextPainter.LabelPosition GetAlignmentForPerimeterText(float slopeHost, float angleDegrees) {
			TextPainter.LabelPosition alignment;

			// A slope steeper than 1 counts as crossing the host axis, so only left or right is
			// chosen; otherwise only top or bottom.
			if (Math.Abs(slopeHost)>1f) {				// if PERPENDICULAR to the axis
				if (90f<=angleDegrees && angleDegrees<270f)					// if in left quadrants
					alignment = TextPainter.LabelPosition.Left;
				else														// else right quads
					alignment = TextPainter.LabelPosition.Right;
			}
			else {														// else ON the axis
				if (0f<=angleDegrees && angleDegrees<180f)					// if in top quadrants
					alignment = TextPainter.LabelPosition.Top;
				else														// else in bottom quads
					alignment = TextPainter.LabelPosition.Bottom;
			}

			return alignment;
		}
	}
}
