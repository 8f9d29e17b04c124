/*
 * Models drawing primitives as points and shapes as trees. Each point carries an operation kind
 * and an untyped argument array. The Create factories send the Text kind to TextPoint, whose typed
 * accessors read that array by index. Shape keeps its own points plus sub-shapes. It flattens the
 * tree by sizing a buffer with GetNumberOfPoints and filling it with copies through GetPoints.
 * Subclasses supply Apply, and EmptyShape returns itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Intellispec;

namespace Misc.Drawing
{
  public class ShapePoint
  {
    public enum Type
    {
      LineTo,
      MoveTo,
      Circle,
      Text
    }

    public readonly Type _Type;
    public readonly PointF _EndPoint;
    public readonly object[] _Arguments;

    public float X { get { return _EndPoint.X; } }
    public float Y { get { return _EndPoint.Y; } }

    protected ShapePoint(Type type, float x, float y, params object[] args)
    { _Type = type; _EndPoint = new PointF(x, y); _Arguments = args; }
    public static ShapePoint Create(Type type, PointF p, params object[] args)
    { return Create(type, p.X, p.Y, args); }
    /// <summary>
    /// For Text, args pass through unchecked. TextPoint's accessors then cast args[0] to string,
    /// args[1] to float and args[2] to Alignment, so other contents fail when read.
    /// </summary>
    public static ShapePoint Create(Type type, float fX, float fY, params object[] args)
    {
      if (type == Type.Text)
        return new TextPoint(false, fX, fY, args);
      else
        return new ShapePoint(type, fX, fY, args);
    }

    /// <summary>
    /// Only the array is new; its elements are the same references. Because the copy goes through
    /// Create, a copied Text point comes back as a TextPoint.
    /// </summary>
    public static ShapePoint Create(ShapePoint src)
    {
      object[] argsCopy = new object[src._Arguments.Length];
      for (int i = 0; i < argsCopy.Length; i++)
        argsCopy[i] = src._Arguments[i];
      return Create(src._Type, src.X, src.Y, argsCopy);
    }

    public override String ToString()
    {
      return _Type + "(" + X + ", " + Y + ")";
    }
  }

  public class TextPoint : ShapePoint
  {
    public enum Alignment
    {
      Center,
      TopLeft,
      CenterLeft,
      TopCenter
    }

    /// <summary>
    /// Stores text, size and alignment in the index order the accessors below read.
    /// </summary>
    public TextPoint(float fX, float fY, String sText, float fTextSize, Alignment alignment)
      : base(Type.Text, fX, fY, sText, fTextSize, alignment)
    {
    }

    /// <summary>
    /// The bool only tells this overload apart from the typed one; the args are stored as given.
    /// </summary>
    public TextPoint(bool ignored, float fX, float fY, params object[] args)
      : base(Type.Text, fX, fY, args)
    {
    }

    public String _Text { get { return (string)_Arguments[0]; } }
    public float  _TextSize { get { return (float)_Arguments[1];  } }
    public Alignment _Alignment { get { return (Alignment)_Arguments[2]; } }
  }

  public class Style
  {
    public float       _fLineWidth = 0;
    public Color       _Color = Color.Black;
    public Color       _TextColor = Color.Black;
    public Font        _Font = SystemFonts.DefaultFont;

    public Style() { }
  }

  public abstract class Shape
  {
    ShapePoint[] m_points = new ShapePoint[0];
    Shape[] m_shapes;

    public Transform _Transform
    {
      get { return m_transform; }
      // Assigning null stores a fresh Transform, so the getter never returns null.
      set
      {
        m_transform = value == null ? new Transform() : value;
      }
    }

    private Transform m_transform = new Transform();

    protected Shape(ShapePoint[] points, params Shape[] shapes)
    {
      m_points = points;
      m_shapes = shapes;
    }

    protected ShapePoint[] GetPoints() { return m_points; }
    protected Shape[] GetShapes() { return m_shapes; }

    /// <summary>
    /// Number of ShapePoint-s in this shape and all sub-shapes.
    /// </summary>
    public int GetNumberOfPoints()
    {
      // Example: 2 own points plus sub-shapes holding 3 and 1 points gives 6.
      int nPoints = m_points.Length;
      for (int i = 0; i < m_shapes.Length; i++)
        nPoints += m_shapes[i].GetNumberOfPoints();
      return nPoints;
    }

    /// <summary>
    /// Copies depth-first: own points first, then each sub-shape in order. ofs counts the copies
    /// made, and once it reaches the buffer length further points are silently skipped.
    /// </summary>
    public void GetPoints(ShapePoint[] points, ref int ofs)
    {
      int i;
      for (i = 0; i < m_points.Length; i++)
        if (ofs < points.Length)
          points[ofs++] = ShapePoint.Create(m_points[i]);
      for (i = 0; i < m_shapes.Length; i++)
        m_shapes[i].GetPoints(points, ref ofs);
    }

    /// <summary>
    /// Size the buffer with GetNumberOfPoints to receive every point.
    /// </summary>
    public void GetPoints(ShapePoint[] points) { int ofs = 0; GetPoints(points, ref ofs); }

    // Get list of ShapePoint-s corresponding to this shape, after applying the transform
    // passed in. Use the current transform to compute points as well.
    abstract public Shape Apply(Transform tx);
  }

  public class EmptyShape : Shape
  {
    private EmptyShape()
      : base(new ShapePoint[0], new Shape[0]) { }

    /// <summary>
    /// The shared instance has no points, so any transform leaves it unchanged.
    /// </summary>
    public override Shape Apply(Transform tx) { return this; }
    
    public static readonly EmptyShape Instance = new EmptyShape();
  }
}
