/*
 * Wraps the inner cage box in a Rect3DHugger of a given thickness, as a marker whose faces are
 * drawn with the cage wall backgrounds and the cage outline. Child figures are added to the hugger
 * box through Add. As an IStep, it supplies major tick rules for three fixed exterior edges, one
 * per axis. It draws every tick, major or minor, as a segment in the cage outline pen.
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
	public class Marker3DCageHugger : Marker3DBar, IStep
	{
		ChartGenerationContext ctx;
		Rect3D rect3DInner = null;      // effective bounds of inside cage
		/// <summary>
		/// Runs the protected Marker3DBar constructor, so rect3D starts null; the hugger box built
		/// from the inner bounds replaces it, and rect3DInner is kept for placing ticks.
		/// </summary>
		public Marker3DCageHugger( ref ChartGenerationContext ctx, Rect3D rect3DInner, float thickness, ref Pt3D ptScale )
		{
			this.ctx = ctx;
			this.rect3DInner = rect3DInner;
			rect3D = new Rect3DHugger( this, rect3DInner, thickness, ref ptScale );
		}
		/// <summary>
		/// Valid only because the constructor installs a Rect3DHugger.
		/// </summary>
		public Rect3DHugger GetRect3DHugger()
		{
			return (Rect3DHugger) rect3D;
		}
		public void Add( Fig3D child )
		{
			((Rect3DHugger)rect3D).Add( child );
		}
		public override void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side )
		{
			CageWall  cageWall = ctx.Grid.Cage.GetCageWall( surface );
			if ( Side.Exterior == side )
				cageWall.ExteriorBackground.FillPolygon( g, points, false );
			else
				cageWall.InteriorBackground.FillPolygon( g, points, false );
		}
		public override void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side )
		{
			ctx.Grid.Cage.Outline.PaintPolygon( g, points );
		}
		/// <summary>
		/// Only three (surface, side, edge) combinations give a single major tick rule, and only
		/// when that axis's MajorTick decor is on; anything else returns null. Each tick starts on
		/// a face of the inner box and runs the hugger's thickness in the negative direction of its
		/// parallel axis.
		/// </summary>
		public StepRules[] GetStepRules( Surface surface, Side side, int idEdge )
		{
			StepRules[] stepRules = null;

			if ( Surface.Front == surface && Side.Exterior == side && 2 == idEdge )			// X axis bottom plane
			{
				AxisDecorRules axisDecorRules = ctx.GetDecorRules( AxisTypes.X3D, DecorType.MajorTick );
				if ( axisDecorRules.DoDecor )
				{
					stepRules = new StepRules[1];
					stepRules[0].AxisOrientationStep = AxisOrientation.xAxis;
					stepRules[0].ValFirst = axisDecorRules.FirstDataPoint;
					// Example: an inner origin of (0,0,0) with depth 5 and a Y thickness of 0.5
					// puts the first X tick at (First, 0, 5), with each tick running 0.5 toward
					// negative Y.
					stepRules[0].FirstPoint = new Pt3D( (float)axisDecorRules.First, rect3DInner.GetOrigin().Y, rect3DInner.GetOrigin().Z + rect3DInner.GetDepth() );
					Pt3D ptCutoff = new Pt3D( stepRules[0].FirstPoint );
					ptCutoff.X = (float)axisDecorRules.Cutoff;
					stepRules[0].CutoffPoint = ptCutoff;
					Pt3D ptThickness;
					((Rect3DHugger)rect3D).GetThickness( out ptThickness );
					stepRules[0].Interval = (float)axisDecorRules.Interval;
					stepRules[0].AxisOrientationParallel = AxisOrientation.yAxis;
					stepRules[0].ParallelOffset = -ptThickness.Y;
					stepRules[0].MinorInterval = (float)axisDecorRules.MinorInterval;
					stepRules[0].MinorTicks = axisDecorRules.MinorTicks;
					stepRules[0].MinorGridLinesOn = axisDecorRules.MinorGridLinesOn;
				}
			}
			else if ( Surface.Front == surface && Side.Exterior == side && 7 == idEdge )		// Y axis left plane
			{
				AxisDecorRules axisDecorRules = ctx.GetDecorRules( AxisTypes.Y3D, DecorType.MajorTick );
				if ( axisDecorRules.DoDecor )
				{
					stepRules = new StepRules[1];
					stepRules[0].AxisOrientationStep = AxisOrientation.yAxis;
					stepRules[0].ValFirst = axisDecorRules.FirstDataPoint;
					stepRules[0].FirstPoint = new Pt3D( rect3DInner.GetOrigin().X, (float)axisDecorRules.First, rect3DInner.GetOrigin().Z + rect3DInner.GetDepth() );
					Pt3D ptCutoff = new Pt3D( stepRules[0].FirstPoint );
					ptCutoff.Y = (float)axisDecorRules.Cutoff;
					stepRules[0].CutoffPoint = ptCutoff;
					Pt3D ptThickness;
					((Rect3DHugger)rect3D).GetThickness( out ptThickness );
					stepRules[0].Interval = (float)axisDecorRules.Interval;
					stepRules[0].AxisOrientationParallel = AxisOrientation.xAxis;
					stepRules[0].ParallelOffset = -ptThickness.X;
					stepRules[0].MinorInterval = (float)axisDecorRules.MinorInterval;
					stepRules[0].MinorTicks = axisDecorRules.MinorTicks;
					stepRules[0].MinorGridLinesOn = axisDecorRules.MinorGridLinesOn;
				}
			}
			else if ( Surface.Right == surface && Side.Exterior == side && 1 == idEdge )	// Z axis bottom plane
			{
				AxisDecorRules axisDecorRules = ctx.GetDecorRules( AxisTypes.Z3D, DecorType.MajorTick );
				if ( axisDecorRules.DoDecor )
				{
					stepRules = new StepRules[1];
					stepRules[0].AxisOrientationStep = AxisOrientation.zAxis;
					stepRules[0].ValFirst = axisDecorRules.FirstDataPoint;
					// Z ticks sit at X equal to the inner origin X plus the inner width, matching
					// the Right surface this rule is for.
					stepRules[0].FirstPoint = new Pt3D( rect3DInner.GetOrigin().X + rect3DInner.GetWidth(), rect3DInner.GetOrigin().Y, (float)axisDecorRules.First );
					Pt3D ptCutoff = new Pt3D( stepRules[0].FirstPoint );
					ptCutoff.Z = (float)axisDecorRules.Cutoff;
					stepRules[0].CutoffPoint = ptCutoff;
					Pt3D ptThickness;
					((Rect3DHugger)rect3D).GetThickness( out ptThickness );
					stepRules[0].Interval = (float)axisDecorRules.Interval;
					stepRules[0].AxisOrientationParallel = AxisOrientation.yAxis;
					stepRules[0].ParallelOffset = -ptThickness.Y;
					stepRules[0].MinorInterval = (float)axisDecorRules.MinorInterval;
					stepRules[0].MinorTicks = axisDecorRules.MinorTicks;
					stepRules[0].MinorGridLinesOn = axisDecorRules.MinorGridLinesOn;
				}
			}
			return stepRules;
		}
		public void ProcessStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel )
		{
			PointF[] pts = new PointF[2];
			pts[0] = ptStep;
			pts[1] = ptStepParallel;
			// Ticks use the cage outline pen via RenderSurfaceLines, not an axis grid line.
			RenderSurfaceLines( g, pts, surface, side );
		}
		public void ProcessMinorStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel )
		{
			// Minor ticks are drawn exactly like major ticks.
			this.ProcessStep( g, surface, side, axisOrientationStep, valStep, ref ptStep, ref ptStepParallel );
		}
	}	
}
