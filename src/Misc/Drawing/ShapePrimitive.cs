/*
 * Three shapes built from ShapePoint commands: an arrow along the positive x axis, a coordinate
 * frame made of two such arrows with text labels, and a circle. Each Apply maps points through the
 * shape's own _Transform and then through the given one, and returns a new shape of the same kind
 * holding the mapped points.
 */
using OC = System.Diagnostics.Contracts;
using System.Drawing;

namespace Misc.Drawing {
public class Arrow: Shape {
   public Arrow(float fShaftLength, ArrowPoint point): this(GetPoints_(fShaftLength, point)) {
      }
   protected Arrow(ShapePoint[] points): base(points, new Shape[0]) {
      }
   /// <summary>
   /// Example: shaft 50, fLateralOffset 0, fSideOffset 0, fLength 8 and fWidth 6 give the shaft
   /// (0,0)-(50,0), the tip (50,0) and wings at (42,3) and (42,-3). Each wing is its own
   /// MoveTo/LineTo pair starting from the tip.
   /// </summary>
   private static ShapePoint[] GetPoints_(float fShaftLength, ArrowPoint point) {
      var pt0 = new PointF(0,0);
      var ptEndShaft = new PointF(fShaftLength, 0);
      var ptTip = new PointF(fShaftLength + point.fLateralOffset, -point.fSideOffset);
      var ptLeftArrowWing = new PointF(ptTip.X-point.fLength, ptTip.Y + point.fWidth/2.0F);
      var ptRightArrowWing = new PointF(ptTip.X-point.fLength, ptTip.Y - point.fWidth/2.0F);
      return new ShapePoint[] {
                                                              ShapePoint.Create(ShapePoint.Type.MoveTo,pt0),
                                                              ShapePoint.Create(ShapePoint.Type.LineTo,ptEndShaft),
                                                              ShapePoint.Create(ShapePoint.Type.MoveTo,ptTip),
                                                              ShapePoint.Create(ShapePoint.Type.LineTo,ptLeftArrowWing),
                                                              ShapePoint.Create(ShapePoint.Type.MoveTo,ptTip),
                                                              ShapePoint.Create(ShapePoint.Type.LineTo, ptRightArrowWing),
                                                              };
      }

   public override Shape Apply(Transform tx) {
      // Apply to set of points in this shape.
      var ptsTx = new ShapePoint[GetNumberOfPoints()];
      var ptsIn = GetPoints();
      for( int i = 0 ; i < ptsTx.Length ; i++ ) {
         ptsTx[i] = tx.Apply(_Transform.Apply((ptsIn[i])));
         }
      return new Arrow(ptsTx);
      }
   }

public class CoordinateFrame: Shape {
   public CoordinateFrame(float fShaftLength, ArrowPoint arrowPoint, string labelA, string labelB) :
      base(GetPoints_(fShaftLength, arrowPoint, labelA, labelB), GetSubShapes(fShaftLength, arrowPoint)) {
      }
   protected CoordinateFrame(ShapePoint[] points, Shape[] shapes) :
      base(points, shapes) {
      }
   /// <summary>
   /// The labels sit at the arrow tips: labelA starts at (fShaftLength, 0), and labelB is centered
   /// with its top at (0, fShaftLength). Argument 1 of each holds the font size 10.
   /// </summary>
   private static ShapePoint[] GetPoints_(float fShaftLength, ArrowPoint arrowPoint, string labelA, string labelB) {
      float fFontSize = 10.0F;
      return new ShapePoint[] {
                                 new TextPoint(fShaftLength, 0, labelA, fFontSize, TextPoint.Alignment.CenterLeft),
                                 new TextPoint(0, fShaftLength, labelB, fFontSize, TextPoint.Alignment.TopCenter),
                              };
      }

   private static Shape[] GetSubShapes(float fShaftLength, ArrowPoint arrowPoint) {
      var arrowX = new Arrow(fShaftLength, arrowPoint);
      var arrowY = new Arrow(fShaftLength, arrowPoint);
      // An angle of -90 gives sin -1 and cos 0 in Transform.Apply, so the tip (50,0) maps to
      // (0,50). The second arrow therefore points along +y, where labelB sits.
      arrowY._Transform.SetAngle(-90.0);
      return new Shape[] {arrowX, arrowY};
      }
   public override Shape Apply(Transform tx) {
      var shapes = GetShapes();
      var shapesTx = new Shape[shapes.Length];
      for( int i = 0 ; i < shapes.Length ; i++ ) {
         // Each sub-shape is mapped through this frame's _Transform and then through tx.
         shapesTx[i] = shapes[i].Apply(_Transform).Apply(tx);
         }

      var pts = GetPoints();
      var ptsTx= new ShapePoint[pts.Length];
      for( int i = 0 ; i < pts.Length ; i++ ) {
         ptsTx[i] = tx.Apply(_Transform.Apply(pts[i]));
         // Font size is argument 1 and is multiplied by both scalings, because Transform.Apply
         // moves only the anchor point: size 10 with scales 2 and 1.5 becomes 30.
         float fFontSize = (float)pts[i]._Arguments[1];
         fFontSize = tx.ApplyScale(_Transform.ApplyScale(fFontSize));
         ptsTx[i]._Arguments[1] = fFontSize;
         }
      return new CoordinateFrame(ptsTx, shapesTx);
      }
   }

public class Circle: Shape {
   /// <summary>
   /// The radius is argument 0 of the single point.
   /// </summary>
   public float _Radius {
      get {
         return (float)this.GetPoints()[0]._Arguments[0];
         }
      }
   public Circle(float fRadius): base(GetPoints_(fRadius), new Shape[0]) {
      }
   protected Circle(ShapePoint[] points): base(points, new Shape[0]) {
      }
   private static ShapePoint[] GetPoints_(float fRadius) {
      var ptCenter = ShapePoint.Create(ShapePoint.Type.Circle, 0, 0, fRadius);
      return new[] {ptCenter};
      }

   /// <summary>
   /// The radius scales with both transforms, while rotation and offset move only the center:
   /// radius 5 with its own scale 2 and tx scale 3 becomes 30.
   /// </summary>
   public override Shape Apply(Transform tx) {
      ShapePoint ptCenter = this.GetPoints()[0];
      float fRadiusOriginal = (float)ptCenter._Arguments[0];

      ptCenter = _Transform.Apply(ptCenter);
      float fRadiusThis = _Transform.ApplyScale(fRadiusOriginal);

      ptCenter = tx.Apply(ptCenter);
      ptCenter._Arguments[0] = tx.ApplyScale(fRadiusThis);

      return new Circle(new[] {ptCenter});
      }
   }

} // end namespace
