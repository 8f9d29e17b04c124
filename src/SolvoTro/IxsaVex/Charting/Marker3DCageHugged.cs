/*
 * Draws the chart cage walls and their grid lines as a 3D marker built on a Rect3DHugged box.
 * Faces are filled with the cage wall backgrounds and outlined with the cage outline from the
 * generation context, not with series colours. As an IStep, GetStepRules tells the stepping code
 * which axis grid lines to lay across each exterior wall. ProcessStep and ProcessMinorStep then
 * draw each step as a two-point line with that axis's major or minor grid line. SetHugger links
 * the box to the hugger box built around it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker3DCageHugged : Marker3DSingleFile, IStep
	{
		ChartGenerationContext ctx = null;
		/// <summary>
		/// The base chain runs through the protected constructors, which leave rect3D null and,
		/// unlike the public Marker3DSingleFile constructors, switch off no surfaces. This
		/// constructor installs the hugged box and keeps ctx for all later drawing.
		/// </summary>
		public Marker3DCageHugged( Pt3D originPoint, float width, float height, float depth, AxisOrientation axisOrient, ref ChartGenerationContext ctx ) 
		{
			rect3D = new Rect3DHugged( this, originPoint, width, height, depth, axisOrient );
			this.ctx = ctx;
		}
		public override void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side )
		{
			CageWall  cageWall = ctx.Grid.Cage.GetCageWall( surface );
			// The Side picks the exterior or interior wall background; the series fill is not
			// consulted.
			if ( Side.Exterior == side )
				cageWall.ExteriorBackground.FillPolygon( g, points, false );
			else
				cageWall.InteriorBackground.FillPolygon( g, points, false );
		}
		public override void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side )
		{
			ctx.Grid.Cage.Outline.PaintPolygon( g, points );
		}
		protected void RenderSurfaceGridLines( Graphics g, PointF[] points, Surface surface, Side side, Line line )
		{
			line.PaintPolygon( g, points );
		}
		/// <summary>
		/// Only the exterior Front, Back and Left walls get rules; every other surface or side
		/// returns null, and idEdge is not used. Each of those walls drops one axis (Y on Front, X
		/// on Left, Z on Back), so a rule array has at most two entries, one per remaining axis
		/// whose grid lines are on.
		/// </summary>
		public StepRules[] GetStepRules( Surface surface, Side side, int idEdge )
		{
			StepRules[] stepRules = null;

			if ( Side.Exterior == side )
			{
				if ( Surface.Front == surface || Surface.Back == surface || Surface.Left == surface )
				{
					int cntDecor = 0;
					AxisDecorRules axisDecorRulesX = ctx.GetDecorRules( AxisTypes.X3D, DecorType.GridLine );
					if( Surface.Left == surface ) axisDecorRulesX.DoDecor = false;	// X axis on left
					if ( axisDecorRulesX.DoDecor ) ++cntDecor;
					AxisDecorRules axisDecorRulesY = ctx.GetDecorRules( AxisTypes.Y3D, DecorType.GridLine );
					if( Surface.Front == surface ) axisDecorRulesY.DoDecor = false;	// Y axis on front
					if ( axisDecorRulesY.DoDecor ) ++cntDecor;
					AxisDecorRules axisDecorRulesZ = ctx.GetDecorRules( AxisTypes.Z3D, DecorType.GridLine );
					if( Surface.Back == surface ) axisDecorRulesZ.DoDecor = false;	// Z axis on back
					if ( axisDecorRulesZ.DoDecor ) ++cntDecor;
					
					// The array is sized from the count above and filled in X, Y, Z order, so i
					// only advances for axes that are on. Example: Front with all grid lines on
					// gives length 2, with the X rule at 0 and the Z rule at 1.
					stepRules = new StepRules[ cntDecor ];
					int i = 0;

					// Render AxisType.X3D decor
					if ( axisDecorRulesX.DoDecor )
					{
						stepRules[i].AxisOrientationStep = AxisOrientation.xAxis;
						stepRules[i].ValFirst = axisDecorRulesX.FirstDataPoint;
						stepRules[i].FirstPoint = new Pt3D( (float)axisDecorRulesX.First, rect3D.GetOrigin().Y, rect3D.GetOrigin().Z );
						Pt3D ptCutoff = new Pt3D( stepRules[i].FirstPoint );
						ptCutoff.X = (float)axisDecorRulesX.Cutoff;
						stepRules[i].CutoffPoint = ptCutoff;
						stepRules[i].Interval = (float)axisDecorRulesX.Interval;
						// Each line starts on this wall and runs along the other in-plane axis for
						// the cage's full extent in that direction, reaching the opposite cage
						// surface.
						stepRules[i].AxisOrientationParallel = Surface.Front == surface ? AxisOrientation.zAxis : AxisOrientation.yAxis;
						stepRules[i].MinorInterval = (float)axisDecorRulesX.MinorInterval;
						stepRules[i].MinorTicks = axisDecorRulesX.MinorTicks;
						stepRules[i].MinorGridLinesOn = axisDecorRulesX.MinorGridLinesOn;
						stepRules[i++].ParallelOffset = (Surface.Front == surface ? rect3D.GetDepth() : rect3D.GetHeight() );		// render along oppositve cage surface
					}

					// Render AxisType.Y3D decor
					if ( axisDecorRulesY.DoDecor )
					{
						stepRules[i].AxisOrientationStep = AxisOrientation.yAxis;
						stepRules[i].ValFirst = axisDecorRulesY.FirstDataPoint;
						float minor=0.0f;
						// When X is flipped downward, the Y range is shifted back by the cutoff so
						// that it ends at zero. Example: First 2 and Cutoff 10 give FirstPoint.Y
						// -8 and CutoffPoint.Y 0; a zero cutoff leaves both unchanged.
						if( ctx.IsFlipXYWithXDown )
							minor = (float)axisDecorRulesY.Cutoff;
						float firstY = (float)axisDecorRulesY.First - minor;
						stepRules[i].FirstPoint = new Pt3D( rect3D.GetOrigin().X, firstY, rect3D.GetOrigin().Z );
						Pt3D ptCutoff = new Pt3D( stepRules[i].FirstPoint );
						ptCutoff.Y = (float)axisDecorRulesY.Cutoff;
						if( ctx.IsFlipXYWithXDown && minor != 0.0f )
							ptCutoff.Y -= minor;
						stepRules[i].CutoffPoint = ptCutoff;
						stepRules[i].Interval = (float)axisDecorRulesY.Interval;
						stepRules[i].AxisOrientationParallel = Surface.Left == surface ? AxisOrientation.zAxis : AxisOrientation.xAxis;
						stepRules[i].MinorInterval = (float)axisDecorRulesY.MinorInterval;
						stepRules[i].MinorTicks = axisDecorRulesY.MinorTicks;
						stepRules[i].MinorGridLinesOn = axisDecorRulesY.MinorGridLinesOn;
						stepRules[i++].ParallelOffset = (Surface.Left == surface ? rect3D.GetDepth() : rect3D.GetWidth() );	// render along oppositve cage surface
					}

					// Render AxisType.Z3D decor
					if ( axisDecorRulesZ.DoDecor )
					{
						stepRules[i].AxisOrientationStep = AxisOrientation.zAxis;
						stepRules[i].ValFirst = axisDecorRulesZ.FirstDataPoint;
						stepRules[i].FirstPoint = new Pt3D( rect3D.GetOrigin().X, rect3D.GetOrigin().Y, (float)axisDecorRulesZ.First );
						Pt3D ptCutoff = new Pt3D( stepRules[i].FirstPoint );
						ptCutoff.Z = (float)axisDecorRulesZ.Cutoff;
						stepRules[i].CutoffPoint = ptCutoff;
						stepRules[i].Interval = (float)axisDecorRulesZ.Interval;
						stepRules[i].AxisOrientationParallel = Surface.Left == surface ? AxisOrientation.yAxis : AxisOrientation.xAxis;
						stepRules[i].MinorInterval = (float)axisDecorRulesZ.MinorInterval;
						stepRules[i].MinorTicks = axisDecorRulesZ.MinorTicks;
						stepRules[i].MinorGridLinesOn = axisDecorRulesZ.MinorGridLinesOn;
						stepRules[i++].ParallelOffset = (Surface.Left == surface ? rect3D.GetHeight() : rect3D.GetWidth() );	// render along oppositve cage surface
					}
				}
			}
			return stepRules;
		}
		public void ProcessStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel )
		{
			// The step point and its partner across the wall form one segment, drawn with the
			// major grid line of the stepping axis.
			PointF[] pts = new PointF[2];
			pts[0] = ptStep;
			pts[1] = ptStepParallel;
			Line gridLine = null;
			switch( axisOrientationStep )
			{
				case AxisOrientation.xAxis:
					gridLine = ctx.GetAxisGridLine( AxisTypes.X3D );
					break;
				case AxisOrientation.yAxis:
					gridLine = ctx.GetAxisGridLine( AxisTypes.Y3D );
					break;
				case AxisOrientation.zAxis:
					gridLine = ctx.GetAxisGridLine( AxisTypes.Z3D );
					break;
			}
			RenderSurfaceGridLines( g, pts, surface, side, gridLine );
		}
		public void ProcessMinorStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel )
		{
			// Same as ProcessStep, but using the axis's minor grid line style.
			PointF[] pts = new PointF[2];
			pts[0] = ptStep;
			pts[1] = ptStepParallel;
			Line gridLine = null;
			switch( axisOrientationStep )
			{
				case AxisOrientation.xAxis:
					gridLine = ctx.GetAxisMinorGridLine( AxisTypes.X3D );
					break;
				case AxisOrientation.yAxis:
					gridLine = ctx.GetAxisMinorGridLine( AxisTypes.Y3D );
					break;
				case AxisOrientation.zAxis:
					gridLine = ctx.GetAxisMinorGridLine( AxisTypes.Z3D );
					break;
			}
			RenderSurfaceGridLines( g, pts, surface, side, gridLine );
		}
		/// <summary>
		/// The constructor installs a Rect3DHugged, which this cast relies on.
		/// </summary>
		public void SetHugger( Rect3DHugger rectHugger )
		{
			((Rect3DHugged)rect3D).SetHugger( rectHugger );
		}
	}	
}
