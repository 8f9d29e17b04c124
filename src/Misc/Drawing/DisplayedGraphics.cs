/*
 * Pairs a shape with a style and a Transform that rotates, scales and then offsets points; null
 * arguments fall back to an identity transform, an empty shape and a default style.
 */
namespace Misc.Drawing {

public class Transform {
   private float fX, fY;
   private float fSinAlpha;
   private float fScaling = 1.0F;
   private float fCosAlpha = 1.0F;

   public Transform() {
      }
   public void SetOrigin(float x, float y) {
      fX = x;
      fY = y;
      }
   public void SetScale(float scale) {
      fScaling = scale;
      }

   public void SetAngle(double dAlpha_deg) {
      double dAlpha = dAlpha_deg*System.Math.PI/180.0;
      fSinAlpha = (float)System.Math.Sin(dAlpha);
      fCosAlpha = (float)System.Math.Cos(dAlpha);
      }

   public ShapePoint Apply(ShapePoint pt) {
      // With angle 90 and scale 1, the point (1,0) maps to (fX, fY-1).
      float x = fX + (fCosAlpha*pt.X + fSinAlpha*pt.Y)*fScaling;
      float y = fY + (-fSinAlpha*pt.X + fCosAlpha*pt.Y)*fScaling;
      return ShapePoint.Create(pt._Type, x, y, pt._Arguments);
      }

   public float ApplyScale(float fValue) {
      return fValue*fScaling;
      }
   
   public static Transform Unit {
      get {
         // Returns a new identity transform on each call, so changing one does not change another.
         return new Transform();
         }
      }
   }

public class DisplayedGraphics {
   public readonly Transform _Transform;
   public readonly Shape _Shape;
   public readonly Style _Style;
   public DisplayedGraphics(Shape shape, Style style) : this(null, shape, style) { }
   public DisplayedGraphics(Transform tx, Shape shape, Style style) {
      _Transform= tx ?? Transform.Unit;
      _Shape= shape ?? EmptyShape.Instance;
      _Style= style ?? new Style();
      }
   public static readonly DisplayedGraphics Empty = new DisplayedGraphics(null, null, null);
   }


}
