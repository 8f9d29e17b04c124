/*
 * A label host that wraps a Rect3DStepper box and draws the tick labels of one chart axis.
 * GetStepRules works only for the front surface. It reads the axis's label decor rules and builds
 * a single step line along the box edge. It projects the line's ends and sets the axis label
 * alignment from the line's slope and its angle to the axis rectangle centre. ProcessStep then
 * gets a step value and a projected point, formats the label text through the chosen axis and
 * draws it with that alignment. The render methods only draw faces and outlines when debug
 * rectangles are on, and all geometry calls go to rect3D.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using SolvoTro.IxsaVex.Engine3D;
using SolvoTro.GSNet.Charting;
using SolvoTro.GSNet.Engine3D;

namespace SolvoTro.IxsaVex.Charting 
{
    //******************************************************************
    public class Marker3DLabelHost : Marker3DFig, IRect3DRender, IStep 
    {
        /// <summary>
        /// Holds the box geometry behind OriginPoint, Width, Height and Depth and every transform
        /// call. It stays null after the protected constructor, so those members throw
        /// NullReferenceException until a subclass sets it.
        /// </summary>
        internal Rect3DStepper   rect3D;
 
        public Pt3D OriginPoint
        {get{ return rect3D.GetOrigin();}}

        public float Width
            { get { return rect3D.GetWidth(); } }

        public float Height
            { get { return rect3D.GetHeight(); } }

        public float Depth
            { get { return rect3D.GetDepth(); } }

        /// <summary>
        /// Supplies the three axes, their decor rules, the flip state, the grid and the projection
        /// helpers used by GetStepRules and ProcessStep.
        /// </summary>
        internal ChartGenerationContext ctx;
        /// <summary>
        /// Chooses which axis this host labels, in both GetStepRules and ProcessStep.
        /// </summary>
        internal AxisOrientation        axisOrientation;

        /// <summary>
        /// Both flags are off by default. They turn on translucent face fills with outlines, and
        /// red dots at each step point.
        /// </summary>
        internal bool bDoDebugRects    = false;
        internal bool bDoDebugHotSpots = false;

        public Marker3DLabelHost( Pt3D originPoint, float width, float height, float depth, 
                                  ChartGenerationContext ctx, AxisOrientation axisOrientation ) : base( null, -1 )
        {
            this.rect3D = null;
            this.rect3D = new Rect3DStepper( this, originPoint, width, height, depth );
            this.rect3D.EnableInteriors(true);
            
            this.ctx             = ctx;
            this.axisOrientation = axisOrientation;
        }
        protected Marker3DLabelHost( )
        {
            rect3D = null;
        }
        /// <summary>
        /// Exposes the inner stepper as a Rect3D. The result is null for a host built with the
        /// protected constructor.
        /// </summary>
        public static explicit operator Rect3D( Marker3DLabelHost marker3DLabelHost )
        { return marker3DLabelHost.rect3D; }

        public void IncludeSurface( Surface surface, bool bInclude )
        {
            rect3D.IncludeSurface( surface, bInclude );
        }
        public void EnableInteriors ( bool bEnable )
        {
            rect3D.EnableInteriors( bEnable );
        }
        public void Translate( ref Pt3D ptTranslation )
        {
            rect3D.Translate( ref ptTranslation );
        }
        /// <summary>
        /// Draws only in debug mode. The front face is filled translucent yellow and the other
        /// faces translucent light blue, both at alpha 100 of 255.
        /// </summary>
        public virtual void RenderSurfaceFill( Graphics g, PointF[] points, Surface surface, Side side )
        {
            if( bDoDebugRects )
            {
                Brush b = new SolidBrush( (surface == Surface.Front) ? 
                                           Color.FromArgb(100, Color.Yellow) : 
                                           Color.FromArgb(100, Color.LightBlue) );
                g.FillPolygon( b, points );

                b.Dispose();
            }
        }
        /// <summary>
        /// Outlines each face with a 1-pixel black pen, but only in debug mode.
        /// </summary>
        public virtual void RenderSurfaceLines( Graphics g, PointF[] points, Surface surface, Side side )
        {
            if( bDoDebugRects )
            {
                Pen p = new Pen( Color.Black, 1 );
                g.DrawPolygon( p, points );

                p.Dispose();
            }
        }
        /// <summary>
        /// Draws nothing here, because labels are drawn per step in ProcessStep.
        /// </summary>
        public virtual void RenderMarkerLabel( Graphics g, PointF[] points, Surface surface, Side side )
        {
            // ignore
        }
        public virtual void FlipXY( )
        {
            rect3D.FlipXY();
        }
        public virtual void FlipXYWithXDown(float xExtentAdj)
        {
            rect3D.FlipXYWithXDown(xExtentAdj);
        }
        public void ResolveTransform( Transform3D transformer )
        {
            rect3D.ResolveTransform( transformer );
        }
        // IStep members
        public StepRules[] GetStepRules ( SolvoTro.IxsaVex.Engine3D.Surface surface, Side side, int surfaceMostTowards )
        {
            // Stays null for any surface other than Front. It also stays null when the chosen
            // axis's label decor is off or the orientation is not x, y or z.
            StepRules[] stepRules = null;
            if( surface == Surface.Front ) 
            {
                Axis3DLinear axis = null;
                Pt3D labelPositionPt = new Pt3D( float.NaN, float.NaN, float.NaN );
                AxisDecorRules axisDecorRules;
                //--------------------------------------------------
                switch( axisOrientation )
                {
                    case AxisOrientation.xAxis :
                        // When IsFlipXYWithXDown is set, x-oriented labels take their text and
                        // alignment from the Y axis object, while the decor rules still come from
                        // X3D.
                        if (ctx.IsFlipXYWithXDown)
                        {
                            axis = ctx.YAxis3D;
                        }
                        else
                        {
                            axis = ctx.XAxis3D;
                        }
                        AxisDecorRules axisX3DDecorRules = ctx.GetDecorRules( AxisTypes.X3D, DecorType.Label );
                        axisDecorRules = axisX3DDecorRules;
                        if( axisX3DDecorRules.DoDecor )
                        {
                            stepRules = new StepRules[1];
                            stepRules[0].AxisOrientationStep = AxisOrientation.xAxis;
                            // ValFirst is the data value of the first step. FirstPoint and
                            // CutoffPoint below are its positions in box space.
                            stepRules[0].ValFirst            = axisX3DDecorRules.FirstDataPoint;
                            //  start location matching plot area:
                            stepRules[0].FirstPoint = new Pt3D( OriginPoint );   
                            // The X step line starts at the decor's First value and runs at height
                            // Y+Height and depth Z+Depth of the box.
                            stepRules[0].FirstPoint.X = (float)axisX3DDecorRules.First;    // start location of step increments
                            stepRules[0].FirstPoint.Y = OriginPoint.Y + Height;
                            stepRules[0].FirstPoint.Z = OriginPoint.Z + Depth;
                            //
                            stepRules[0].CutoffPoint          = new Pt3D( stepRules[0].FirstPoint);
                            stepRules[0].CutoffPoint.X        = (float)axisX3DDecorRules.Cutoff;
                            stepRules[0].Interval             = (float)axisX3DDecorRules.Interval;
                            stepRules[0].AxisOrientationParallel = AxisOrientation.xAxis;
                            stepRules[0].ParallelOffset          = 0;// no offset - it's along the axis of growth

                            labelPositionPt = stepRules[0].FirstPoint;
                            // The label anchor is the midpoint of the step line. For example, with
                            // First 0 and Cutoff 10 it sits at X 5.
                            labelPositionPt.X = (stepRules[0].FirstPoint.X + stepRules[0].CutoffPoint.X) / 2;
                        }
                        break;

                    case AxisOrientation.yAxis :
                        // This mirrors the x case: when the plot is flipped, y-oriented labels use
                        // the X axis object.
                        if (ctx.IsFlipXYWithXDown)
                        {
                            axis = ctx.XAxis3D;
                        }
                        else
                        {
                            axis = ctx.YAxis3D;
                        }
                        AxisDecorRules axisY3DDecorRules = ctx.GetDecorRules( AxisTypes.Y3D, DecorType.Label );
                        axisDecorRules = axisY3DDecorRules;
                        if( axisY3DDecorRules.DoDecor )
                        {
                            stepRules = new StepRules[1];
                            stepRules[0].AxisOrientationStep = AxisOrientation.yAxis;
                            stepRules[0].ValFirst            = axisY3DDecorRules.FirstDataPoint;
                            float onFlipXYWithXDownMinusHP = 0;
                            if (ctx.IsFlipXYWithXDown)
                            {
                                // When flipped, the line is shifted so that its cutoff lands at Y
                                // 0.5. For example, with First 0 and Cutoff 4, the shift is 3.5,
                                // the first Y is -3.5 and the cutoff Y is 0.5. The span length of
                                // 4 is kept.
                                onFlipXYWithXDownMinusHP = (float)axisY3DDecorRules.Cutoff - 0.5f;
                            }
                            float yFirstAdjP = (float)axisY3DDecorRules.First - onFlipXYWithXDownMinusHP;
                            //  start location matching plot area:
                            stepRules[0].FirstPoint = new Pt3D( OriginPoint );   
                            stepRules[0].FirstPoint.X = OriginPoint.X + Width;  // start location of step increments
                            stepRules[0].FirstPoint.Y = yFirstAdjP;
                            stepRules[0].FirstPoint.Z = OriginPoint.Z + Depth;
                            //
                            stepRules[0].CutoffPoint          = new Pt3D( stepRules[0].FirstPoint);
                            stepRules[0].CutoffPoint.Y        = (float)axisY3DDecorRules.Cutoff;
                            // The shift is skipped when it is zero, which happens when Cutoff is
                            // exactly 0.5 and would change nothing anyway.
                            if (ctx.IsFlipXYWithXDown && onFlipXYWithXDownMinusHP != 0)
                            {
                                stepRules[0].CutoffPoint.Y -= onFlipXYWithXDownMinusHP;
                            }
                            stepRules[0].Interval             = (float)axisY3DDecorRules.Interval;
                            stepRules[0].AxisOrientationParallel = AxisOrientation.yAxis;
                            stepRules[0].ParallelOffset          = 0;// no offset - it's along the axis of growth

                            labelPositionPt = stepRules[0].FirstPoint;
                            labelPositionPt.Y = (stepRules[0].FirstPoint.Y + stepRules[0].CutoffPoint.Y) / 2;
                        }
                        break;

                    case AxisOrientation.zAxis : 
                        axis = ctx.ZAxis3D;
                        AxisDecorRules axisZ3DDecorRules = ctx.GetDecorRules( AxisTypes.Z3D, DecorType.Label );
                        axisDecorRules = axisZ3DDecorRules;
                        if( axisZ3DDecorRules.DoDecor )
                        {
                            stepRules = new StepRules[1];
                            stepRules[0].AxisOrientationStep = AxisOrientation.zAxis;
                            stepRules[0].ValFirst            = axisZ3DDecorRules.FirstDataPoint;
                            //  start location matching plot area:
                            stepRules[0].FirstPoint = new Pt3D( OriginPoint );
                            // The Z step line runs from First to Cutoff at the box's X+Width and
                            // Y+Height edge.
                            stepRules[0].FirstPoint.X = OriginPoint.X + Width;
                            stepRules[0].FirstPoint.Y = OriginPoint.Y + Height;
                            stepRules[0].FirstPoint.Z = (float)axisZ3DDecorRules.First;    // start location of step increments
                            //
                            stepRules[0].CutoffPoint          = new Pt3D( stepRules[0].FirstPoint);
                            stepRules[0].CutoffPoint.Z        = (float)axisZ3DDecorRules.Cutoff;
                            stepRules[0].Interval             = (float)axisZ3DDecorRules.Interval;
                            stepRules[0].AxisOrientationParallel = AxisOrientation.zAxis;
                            stepRules[0].ParallelOffset          = 0;// no offset - it's along the axis of growth

                            labelPositionPt = stepRules[0].FirstPoint;
                            labelPositionPt.Z = (stepRules[0].FirstPoint.Z + stepRules[0].CutoffPoint.Z) / 2;
                        }
                        break;

                    default :
                        // Decor-off rules leave stepRules null, so the projection and alignment
                        // block below is skipped.
                        axisDecorRules = new AxisDecorRules( false, false, 0, 0, 0, 0 );
                        break;
                }//END switch( axisOrientation )
                 
                // axisDecorRules is the rule set of the branch taken. When DoDecor is true, that
                // branch has already allocated stepRules[0] and set axis.
                if( axisDecorRules.DoDecor )
                {
                    Pt3D  ptStartPoint  = new Pt3D( stepRules[0].FirstPoint );
                    Pt3D  ptEndPoint    = new Pt3D( stepRules[0].CutoffPoint );
                    // The endpoints are passed by ref, and whatever the helper leaves in them is
                    // written back into FirstPoint and CutoffPoint with Assignment.
                    float slopeBetProjPts = ctx.GetSlopeBetweenProjectedPoints( ref ptStartPoint, ref ptEndPoint );
                    stepRules[0].FirstPoint.Assignment( ptStartPoint );
                    stepRules[0].CutoffPoint.Assignment( ptEndPoint );

                    Rectangle axisRect = ctx.Grid.GetAxisRectangle();
                    // The centre uses integer halves of the Rectangle. For example, Left 10 and
                    // Width 101 give an X of 10 + 50 = 60.
                    PointF referencePoint = new PointF( axisRect.Left + axisRect.Width / 2, axisRect.Top + axisRect.Height / 2 );// from the center of rear axis
                    float angleBetProjPts = ctx.GetAngleBetweenProjectedPoints( ref referencePoint, ref labelPositionPt );
                    // The label position is chosen from the line's screen slope and the angle from
                    // the centre to the label anchor. Storing it on the axis label properties
                    // makes the DrawString calls in ProcessStep use it.
                    TextPainter.LabelPosition labelPosition = ctx.GetAlignmentForPerimeterText( slopeBetProjPts, angleBetProjPts );
                    axis.LabelProperties.AutoSetAlignment( labelPosition );
                }//END if( axisDecorRules.DoDecor )
            }//END if ( surface == ...

            return stepRules;
        }// END method: GetStepRules
        public void ProcessStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, 
                                 double valStep, ref PointF ptStep, ref PointF ptStepParallel)
        {
            // Marks each step point with a dot of radius 2 when hot-spot debugging is on.
            if( bDoDebugHotSpots )
                RenderDebugDot( g, ref ptStep, 2 );

            // Assuming defaulted properties
            Axis3DLinear axis = null;
            double valOffset = valStep;
            // The axis is chosen as in GetStepRules. axisOrientation must be x, y or z here, or
            // axis stays null before GetAxisType is called.
            switch( axisOrientation )
            {
                case AxisOrientation.xAxis :
                    if (ctx.IsFlipXYWithXDown)
                    {
                        axis = ctx.YAxis3D;
                    }
                    else
                    {
                        axis = ctx.XAxis3D;
                    }
                    break;

                case AxisOrientation.yAxis :
                    if (ctx.IsFlipXYWithXDown)
                    {
                        axis = ctx.XAxis3D;
                    }
                    else
                    {
                        axis = ctx.YAxis3D;
                    }
                    break;

                case AxisOrientation.zAxis :
                    axis = ctx.ZAxis3D;
                    break;
            }//END switch( axisOrientation )

            //
            string stepLabel = null;
            // An X3D axis in mode 0 truncates the step value to an int and maps it through
            // GetSortedDataPoint before labelling. For example, 2.7 becomes index 2. Other axes
            // and modes label the double value directly.
            if( AxisTypes.X3D == axis.GetAxisType() && 0 == (int)axis.AxisMode ) // if axis type is X3D and in Standard mode 
            {
                int dataPoint = ((Axis3DX)axis).GetSortedDataPoint((int)valOffset);
                stepLabel = axis.GetLabel( dataPoint );// e.g. valOffset = 1 returns 10.5 for sorted mode, returns 2002 for standard mode
            }
            else
            {
                stepLabel = axis.GetLabel( valOffset );// e.g. valOffset = 1 returns 10.5 for sorted mode, returns 2002 for standard mode
            }
            //
            axis.LabelProperties.DrawString( g, stepLabel, ptStep );
        }
        /// <summary>
        /// Minor steps draw nothing for this host.
        /// </summary>
        public void ProcessMinorStep( Graphics g, Surface surface, Side side, AxisOrientation axisOrientationStep, double valStep, ref PointF ptStep, ref PointF ptStepParallel)
        {
            // not used for MarkerLabelHost
        }
        /// <summary>
        /// Draws a red disc with a 1-pixel black rim centred on the point. Its diameter is twice
        /// the radius, so radius 2 gives a 4×4 box starting at (X-2, Y-2).
        /// </summary>
        public void RenderDebugDot( Graphics g, ref PointF ptSpot, float radius )
        {
            Pen p = new Pen(  Color.Black, 1 );
            //--------------------------------------------------
            Brush b = new SolidBrush( Color.Red );
            float xyOffset = radius * 2;
            g.FillEllipse( b, ptSpot.X - radius, ptSpot.Y - radius, xyOffset, xyOffset );
            g.DrawEllipse( p, ptSpot.X - radius, ptSpot.Y - radius, xyOffset, xyOffset );
            b.Dispose();
            p.Dispose();
        }
        /// <summary>
        /// Adds no image map entries for this host.
        /// </summary>
        public virtual void WriteImageMap( object appContext, PointF[] points )
        {
        }
    }//END Class: Marker3DLabelHost
    //************************************************************
}//END Namespace
