using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Engine3D
{
	// The 3D figures of the 3D charts: boxes (Rect3D), containers of figures laid out along an
	// axis (Rect3DSingleFile and its cage, label and section kinds), stacks of strata with sloped
	// tops (StratumStack3D) and single points (Spot3DSymbol). Written from their callers (the
	// Marker3D classes, ChartType3DBase and the 3D chart types, VisualGridObject3D).
	//
	// World coordinates: X to the right, Y up, Z towards the viewer. A box has its origin at its
	// minimum corner and reaches width along X, height along Y and depth along Z, so its Front
	// surface is the one at Z + depth. Each surface is drawn by the box's owner (IRect3DRender
	// or IRect3DRenderCoop): the outside of the surfaces facing the viewer (Exterior) and, when
	// interiors are enabled, the inside of those facing away (Interior), farthest first. An owner
	// that is an IStep also gets the tick marks of each surface it draws.

	/// <summary>A box, or any solid with the box's eight vertices and six surfaces.</summary>
	public class Rect3D : Fig3D
	{
		internal float width;
		internal float height;
		internal float depth;

		// Vertices 0-3 run around the bottom (back left, back right, front right, front left),
		// 4-7 around the top in the same order.
		protected Pt3D[] vertices = new Pt3D[8];
		protected Pt3D[] verticesVrc = new Pt3D[8];
		protected PointF[] verticesView = new PointF[8];

		// The vertices of each surface, counter-clockwise seen from outside, in Surface order
		// (Bottom, Back, Right, Front, Left, Top).
		protected static readonly int[][] surfaceVertices = new int[][] {
			new int[] { 0, 1, 2, 3 },
			new int[] { 0, 4, 5, 1 },
			new int[] { 1, 5, 6, 2 },
			new int[] { 3, 2, 6, 7 },
			new int[] { 0, 3, 7, 4 },
			new int[] { 4, 7, 6, 5 } };

		protected bool[] includeExterior = new bool[] { true, true, true, true, true, true };
		protected bool[] includeInterior = new bool[] { true, true, true, true, true, true };
		protected bool interiorsEnabled = false;
		protected bool[] facing = new bool[6];
		protected float[] surfaceDistance = new float[6];
		protected Transform3D transformer;
		protected bool[] sharedEdges = new bool[12];

		public Rect3D(object owner, Pt3D originPoint, float width, float height, float depth) : base(owner, originPoint)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public override float GetWidth() { return width; }
		public override float GetHeight() { return height; }
		public override float GetDepth() { return depth; }

		public virtual void IncludeSurface(Surface surface, bool bInclude)
		{
			includeExterior[(int)surface] = bInclude;
			includeInterior[(int)surface] = bInclude;
		}

		public virtual void IncludeSurface(Surface surface, Side side, bool bInclude)
		{
			if (Side.Exterior == side)
				includeExterior[(int)surface] = bInclude;
			else
				includeInterior[(int)surface] = bInclude;
		}

		public virtual void IncludeSurfaces(Side side, bool bInclude)
		{
			for (int i = 0; i < 6; i++)
				IncludeSurface((Surface)i, side, bInclude);
		}

		public bool IsSurfaceIncluded(Surface surface, Side side)
		{
			return Side.Exterior == side ? includeExterior[(int)surface] : includeInterior[(int)surface];
		}

		public virtual void EnableInteriors(bool bEnable)
		{
			interiorsEnabled = bEnable;
		}

		/// <summary>Marks an edge as shared with a neighbouring figure.</summary>
		public void SetSharedEdge(Edge edge, bool bIsShared)
		{
			sharedEdges[(int)edge] = bIsShared;
		}

		public override void FlipXY()
		{
			float x = originPoint.X;
			originPoint.X = originPoint.Y;
			originPoint.Y = x;
			float w = width;
			width = height;
			height = w;
		}

		/// <summary>
		/// Turns a vertical figure into a horizontal one: X (categories) runs down from the top
		/// of an extent of xExtentAdj, and Y (values) runs to the right.
		/// </summary>
		public override void FlipXYWithXDown(float xExtentAdj)
		{
			float x = originPoint.X;
			originPoint.X = originPoint.Y;
			originPoint.Y = xExtentAdj - x - width;
			float w = width;
			width = height;
			height = w;
		}

		public override void Translate(ref Pt3D ptTranslation)
		{
			originPoint.Translate(ref ptTranslation);
		}

		/// <summary>The eight vertices of the solid in world coordinates.</summary>
		protected virtual void BuildVertices()
		{
			float x0 = originPoint.X, y0 = originPoint.Y, z0 = originPoint.Z;
			float x1 = x0 + width, y1 = y0 + height, z1 = z0 + depth;
			vertices[0] = new Pt3D(x0, y0, z0);
			vertices[1] = new Pt3D(x1, y0, z0);
			vertices[2] = new Pt3D(x1, y0, z1);
			vertices[3] = new Pt3D(x0, y0, z1);
			vertices[4] = new Pt3D(x0, y1, z0);
			vertices[5] = new Pt3D(x1, y1, z0);
			vertices[6] = new Pt3D(x1, y1, z1);
			vertices[7] = new Pt3D(x0, y1, z1);
		}

		/// <summary>
		/// Projects the vertices and finds, for each surface, whether it faces the viewer and how
		/// far it is from the centre of projection.
		/// </summary>
		public override void ResolveTransform(Transform3D transformer)
		{
			this.transformer = transformer;
			BuildVertices();
			for (int i = 0; i < 8; i++)
			{
				transformer.TransformWC3DToVRC3D(ref vertices[i], out verticesVrc[i]);
				transformer.TransformVRC3DToVRC2d(ref verticesVrc[i], out verticesView[i]);
			}
			for (int s = 0; s < 6; s++)
			{
				int[] v = surfaceVertices[s];
				Pt3D normal = Normal(v);
				Pt3D toSurface = transformer.ProjectionVector(ref verticesVrc[v[0]]);
				facing[s] = Pt3D.DotProduct(normal, toSurface) < 0f;
				float distance = 0f;
				for (int k = 0; k < v.Length; k++)
					distance += transformer.ProjectionDistanceSquared(ref verticesVrc[v[k]]);
				surfaceDistance[s] = distance / v.Length;
			}
		}

		/// <summary>
		/// The outward normal of a surface in view coordinates; the first vertex pair that is not
		/// degenerate is used, so a surface with a collapsed edge still gets one.
		/// </summary>
		private Pt3D Normal(int[] v)
		{
			for (int k = 0; k < v.Length; k++)
			{
				Pt3D a = Pt3D.Subtract(ref verticesVrc[v[(k + 1) % v.Length]], ref verticesVrc[v[k]]);
				Pt3D b = Pt3D.Subtract(ref verticesVrc[v[(k + 2) % v.Length]], ref verticesVrc[v[k]]);
				Pt3D n;
				Pt3D.CrossProduct(a, b, out n);
				if (n.X != 0f || n.Y != 0f || n.Z != 0f)
					return n;
			}
			return new Pt3D(0f, 0f, 0f);
		}

		public override float CalculateDistanceSquaredCopMinimum(Transform3D transformer)
		{
			float max = 0f;
			for (int i = 0; i < 8; i++)
			{
				Pt3D vrc;
				transformer.TransformWC3DToVRC3D(ref vertices[i], out vrc);
				max = Math.Max(max, transformer.ProjectionDistanceSquared(ref vrc));
			}
			return max;
		}

		protected PointF[] SurfacePoints(int surface)
		{
			int[] v = surfaceVertices[surface];
			PointF[] points = new PointF[v.Length];
			for (int k = 0; k < v.Length; k++)
				points[k] = verticesView[v[k]];
			return points;
		}

		/// <summary>The surfaces to draw on a side, farthest first.</summary>
		protected int[] OrderedSurfaces(Side side)
		{
			ArrayList list = new ArrayList();
			for (int s = 0; s < 6; s++)
			{
				bool draw = Side.Exterior == side ? (facing[s] && includeExterior[s])
					: (!facing[s] && interiorsEnabled && includeInterior[s]);
				if (draw)
					list.Add(s);
			}
			int[] order = (int[])list.ToArray(typeof(int));
			Array.Sort(order, delegate (int a, int b) { return surfaceDistance[b].CompareTo(surfaceDistance[a]); });
			return order;
		}

		/// <summary>The bounding rectangle of the projected solid.</summary>
		protected RectangleF ViewBounds()
		{
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
			foreach (PointF p in verticesView)
			{
				minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
				maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
			}
			return RectangleF.FromLTRB(minX, minY, maxX, maxY);
		}

		public override void Render(Graphics g)
		{
			if (transformer == null)
				return;
			RenderSide(g, Side.Interior);
			RenderSide(g, Side.Exterior);
		}

		protected void RenderSide(Graphics g, Side side)
		{
			IRect3DRender render = owner as IRect3DRender;
			IRect3DRenderCoop renderCoop = owner as IRect3DRenderCoop;
			IStep stepper = owner as IStep;
			RectangleF bounds = ViewBounds();
			foreach (int s in OrderedSurfaces(side))
			{
				PointF[] points = SurfacePoints(s);
				Surface surface = (Surface)s;
				if (renderCoop != null)
					renderCoop.RenderSurfaceFill(g, ref bounds, points, surface, side);
				else if (render != null)
					render.RenderSurfaceFill(g, points, surface, side);
				if (render != null)
					render.RenderSurfaceLines(g, points, surface, side);
				if (stepper != null)
				{
					StepRules[] stepRules = stepper.GetStepRules(surface, side, s);
					if (stepRules != null)
						RenderSurfaceDecorationDriver(g, surface, side, transformer, stepRules);
				}
			}
			if (Side.Exterior == side)
			{
				foreach (int s in OrderedSurfaces(side))
				{
					if (renderCoop != null)
						renderCoop.RenderMarkerLabel(g, ref bounds, SurfacePoints(s), (Surface)s, side);
					else if (render != null)
						render.RenderMarkerLabel(g, SurfacePoints(s), (Surface)s, side);
				}
			}
		}

		public override void WriteImageMap(object appContext)
		{
			IRect3DRender render = owner as IRect3DRender;
			if (render == null || transformer == null)
				return;
			foreach (int s in OrderedSurfaces(Side.Exterior))
				render.WriteImageMap(appContext, SurfacePoints(s));
		}

		/// <summary>The nearest drawn surface under the point.</summary>
		public override HitResult3D HitTest(ref PointF ptTest)
		{
			if (transformer == null)
				return null;
			int[] order = OrderedSurfaces(Side.Exterior);
			for (int i = order.Length - 1; i >= 0; i--)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddPolygon(SurfacePoints(order[i]));
					if (path.IsVisible(ptTest))
						return new HitResult3D(this, owner, owner, (Surface)order[i], Side.Exterior);
				}
			}
			return null;
		}
	}

	/// <summary>
	/// A box that holds other figures: they are drawn after its own surfaces, farthest first.
	/// Sections of it can be made along its axis.
	/// </summary>
	public class Rect3DSingleFile : Rect3D
	{
		internal ArrayList listChildren = new ArrayList();
		protected AxisOrientation axisOrient;

		public Rect3DSingleFile(object owner, Pt3D originPoint, float width, float height, float depth, AxisOrientation axisOrient)
			: base(owner, originPoint, width, height, depth)
		{
			this.axisOrient = axisOrient;
		}

		public Rect3DSingleFile(object owner, AxisOrientation axisOrient)
			: this(owner, new Pt3D(0f, 0f, 0f), 0f, 0f, 0f, axisOrient)
		{
		}

		public void Add(Fig3D child)
		{
			listChildren.Add(child);
		}

		/// <summary>Adds a figure placed relative to this one's origin, except along axisIgnore.</summary>
		public void AddRelative(Rect3D child, AxisOrientation axisIgnore)
		{
			Pt3D offset = originPoint;
			switch (axisIgnore)
			{
				case AxisOrientation.xAxis: offset.X = 0f; break;
				case AxisOrientation.yAxis: offset.Y = 0f; break;
				case AxisOrientation.zAxis: offset.Z = 0f; break;
			}
			child.Translate(ref offset);
			listChildren.Add(child);
		}

		/// <summary>Adds a figure and grows this box to hold it.</summary>
		public void AddEncompass(Fig3D child)
		{
			Pt3D o = child.GetOrigin();
			if (listChildren.Count == 0 && width == 0f && height == 0f && depth == 0f)
			{
				originPoint = o;
				width = child.GetWidth();
				height = child.GetHeight();
				depth = child.GetDepth();
			}
			else
			{
				float x1 = Math.Max(originPoint.X + width, o.X + child.GetWidth());
				float y1 = Math.Max(originPoint.Y + height, o.Y + child.GetHeight());
				float z1 = Math.Max(originPoint.Z + depth, o.Z + child.GetDepth());
				originPoint = new Pt3D(Math.Min(originPoint.X, o.X), Math.Min(originPoint.Y, o.Y), Math.Min(originPoint.Z, o.Z));
				width = x1 - originPoint.X;
				height = y1 - originPoint.Y;
				depth = z1 - originPoint.Z;
			}
			listChildren.Add(child);
		}

		/// <summary>
		/// The nth of totalSections equal slices of this box along its axis, as a new container
		/// held by this one.
		/// </summary>
		public Rect3DSingleFile CreateSubordindateSection(object owner, int nthSection, int totalSections, AxisOrientation axisOrient)
		{
			Rect3DSingleFile section = new Rect3DSingleFile(owner, axisOrient);
			PlaceSection(section, nthSection, totalSections);
			return section;
		}

		public Rect3DSingleFileStratumStackCoop CreateSubordindateSection(object owner, int nthSection, int totalSections,
			AxisOrientation axisOrient, int totalStrata)
		{
			Rect3DSingleFileStratumStackCoop section = new Rect3DSingleFileStratumStackCoop(owner, axisOrient, totalStrata);
			PlaceSection(section, nthSection, totalSections);
			return section;
		}

		private void PlaceSection(Rect3DSingleFile section, int nthSection, int totalSections)
		{
			int total = Math.Max(1, totalSections);
			section.originPoint = originPoint;
			section.width = width;
			section.height = height;
			section.depth = depth;
			switch (axisOrient)
			{
				case AxisOrientation.xAxis:
					section.width = width / total;
					section.originPoint.X += section.width * nthSection;
					break;
				case AxisOrientation.yAxis:
					section.height = height / total;
					section.originPoint.Y += section.height * nthSection;
					break;
				default:
					section.depth = depth / total;
					section.originPoint.Z += section.depth * nthSection;
					break;
			}
			section.IncludeSurfaces(Side.Exterior, false);
			section.IncludeSurfaces(Side.Interior, false);
			listChildren.Add(section);
		}

		public override void FlipXY()
		{
			base.FlipXY();
			foreach (Fig3D child in listChildren)
				child.FlipXY();
		}

		public override void FlipXYWithXDown(float xExtentAdj)
		{
			base.FlipXYWithXDown(xExtentAdj);
			foreach (Fig3D child in listChildren)
				child.FlipXYWithXDown(xExtentAdj);
		}

		public override void Translate(ref Pt3D ptTranslation)
		{
			base.Translate(ref ptTranslation);
			foreach (Fig3D child in listChildren)
				child.Translate(ref ptTranslation);
		}

		/// <summary>Resolves this box and every figure it holds, and orders them farthest first.</summary>
		public override void ResolveTransform(Transform3D transformer)
		{
			base.ResolveTransform(transformer);
			foreach (Fig3D child in listChildren)
			{
				child.ResolveTransform(transformer);
				child.TrackDistanceSquaredCop(child.CalculateDistanceSquaredCopMinimum(transformer));
			}
			listChildren.Sort();
		}

		public override float CalculateDistanceSquaredCopMinimum(Transform3D transformer)
		{
			float max = base.CalculateDistanceSquaredCopMinimum(transformer);
			foreach (Fig3D child in listChildren)
				max = Math.Max(max, child.CalculateDistanceSquaredCopMinimum(transformer));
			return max;
		}

		public override void Render(Graphics g)
		{
			if (transformer == null)
				return;
			RenderSide(g, Side.Interior);
			RenderSide(g, Side.Exterior);
			foreach (Fig3D child in listChildren)
				child.Render(g);
		}

		public override void WriteImageMap(object appContext)
		{
			base.WriteImageMap(appContext);
			foreach (Fig3D child in listChildren)
				child.WriteImageMap(appContext);
		}

		/// <summary>The nearest figure under the point, then this box.</summary>
		public override HitResult3D HitTest(ref PointF ptTest)
		{
			for (int i = listChildren.Count - 1; i >= 0; i--)
			{
				HitResult3D hit = ((Fig3D)listChildren[i]).HitTest(ref ptTest);
				if (hit != null)
					return hit;
			}
			return base.HitTest(ref ptTest);
		}
	}

	/// <summary>The inside of the 3D cage, wrapped by the cage walls (its hugger).</summary>
	public class Rect3DHugged : Rect3DSingleFile
	{
		internal Rect3DHugger hugger;

		public Rect3DHugged(object owner, Pt3D originPoint, float width, float height, float depth, AxisOrientation axisOrient)
			: base(owner, originPoint, width, height, depth, axisOrient)
		{
		}

		/// <summary>Puts this inside the cage walls, which draw it after themselves.</summary>
		public void SetHugger(Rect3DHugger rectHugger)
		{
			hugger = rectHugger;
			rectHugger.Add(this);
		}
	}

	/// <summary>
	/// The walls of the 3D cage: the inner box grown by the wall thickness (in pixels, turned
	/// into world units by the axes' scale), holding the figures inside.
	/// </summary>
	public class Rect3DHugger : Rect3DSingleFile
	{
		private Pt3D ptThickness;

		public Rect3DHugger(object owner, Rect3D inner, float thickness, ref Pt3D ptScale)
			: base(owner, inner.GetOrigin(), inner.GetWidth(), inner.GetHeight(), inner.GetDepth(), AxisOrientation.xAxis)
		{
			ptThickness = new Pt3D(
				ptScale.X != 0f ? thickness / ptScale.X : thickness,
				ptScale.Y != 0f ? thickness / ptScale.Y : thickness,
				ptScale.Z != 0f ? thickness / ptScale.Z : thickness);
			originPoint = new Pt3D(originPoint.X - ptThickness.X, originPoint.Y - ptThickness.Y, originPoint.Z - ptThickness.Z);
			width += 2f * ptThickness.X;
			height += 2f * ptThickness.Y;
			depth += 2f * ptThickness.Z;
			// The walls are seen from inside: the far walls show, the near ones are open.
			IncludeSurfaces(Side.Exterior, false);
			EnableInteriors(true);
		}

		public void GetThickness(out Pt3D ptThickness)
		{
			ptThickness = this.ptThickness;
		}
	}

	/// <summary>A box whose owner draws steps (tick marks, axis labels) along it.</summary>
	public class Rect3DStepper : Rect3D
	{
		public Rect3DStepper(object owner, Pt3D originPoint, float width, float height, float depth)
			: base(owner, originPoint, width, height, depth)
		{
		}
	}

	/// <summary>A box that holds the axis label hosts placed at one of its vertical edges.</summary>
	public class Rect3DClosestVertex : Rect3DSingleFile
	{
		public Rect3DClosestVertex(object owner, Pt3D originPoint, float width, float height, float depth)
			: base(owner, originPoint, width, height, depth, AxisOrientation.xAxis)
		{
			IncludeSurfaces(Side.Exterior, false);
			IncludeSurfaces(Side.Interior, false);
		}
	}

	/// <summary>
	/// One stratum of a stack: its owner draws it, and its top is the four top vertices (back
	/// left, back right, front right, front left). Its bottom is the top of the stratum below.
	/// </summary>
	public class StratumInfo
	{
		internal object owner;
		internal int stratumID = -1;
		public Pt3D VertexLog0;
		public Pt3D VertexLog1;
		public Pt3D VertexLog2;
		public Pt3D VertexLog3;
	}

	/// <summary>
	/// A stack of strata on a box's footprint, each from the top of the one below: flat, sloped
	/// along an axis, or with a height at each top corner.
	/// </summary>
	public class StratumStack3D : Rect3D
	{
		internal ArrayList listStratumInfo = new ArrayList();
		protected ArrayList strata = new ArrayList();   // the strata's solids, built on ResolveTransform

		public StratumStack3D(Pt3D originPoint, float width, float height, float depth)
			: base(null, originPoint, width, height, depth)
		{
		}

		private Pt3D[] CurrentTop()
		{
			if (listStratumInfo.Count == 0)
			{
				float x0 = originPoint.X, y0 = originPoint.Y, z0 = originPoint.Z;
				return new Pt3D[] { new Pt3D(x0, y0, z0), new Pt3D(x0 + width, y0, z0),
					new Pt3D(x0 + width, y0, z0 + depth), new Pt3D(x0, y0, z0 + depth) };
			}
			StratumInfo last = (StratumInfo)listStratumInfo[listStratumInfo.Count - 1];
			return new Pt3D[] { last.VertexLog0, last.VertexLog1, last.VertexLog2, last.VertexLog3 };
		}

		protected StratumInfo AddStratumTop(object owner, float height0, float height1, float height2, float height3)
		{
			Pt3D[] top = CurrentTop();
			StratumInfo info = new StratumInfo();
			info.owner = owner;
			info.VertexLog0 = new Pt3D(top[0].X, top[0].Y + height0, top[0].Z);
			info.VertexLog1 = new Pt3D(top[1].X, top[1].Y + height1, top[1].Z);
			info.VertexLog2 = new Pt3D(top[2].X, top[2].Y + height2, top[2].Z);
			info.VertexLog3 = new Pt3D(top[3].X, top[3].Y + height3, top[3].Z);
			listStratumInfo.Add(info);
			this.height = Math.Max(this.height, Math.Max(Math.Max(info.VertexLog0.Y, info.VertexLog1.Y),
				Math.Max(info.VertexLog2.Y, info.VertexLog3.Y)) - originPoint.Y);
			return info;
		}

		public void AddStratum(object owner, float height)
		{
			AddStratumTop(owner, height, height, height, height);
		}

		/// <summary>A stratum whose top rises from heightA to heightB along the axis.</summary>
		public void AddStratum(object owner, float heightA, float heightB, AxisOrientation axisOrientation)
		{
			if (AxisOrientation.zAxis == axisOrientation)
				AddStratumTop(owner, heightA, heightA, heightB, heightB);
			else
				AddStratumTop(owner, heightA, heightB, heightB, heightA);
		}

		public void AddStratum(object owner, float heightA, float heightB, float heightC, float heightD)
		{
			AddStratumTop(owner, heightA, heightB, heightC, heightD);
		}

		public int GetLogicalStrataCount()
		{
			return listStratumInfo.Count;
		}

		public override void FlipXY()
		{
			base.FlipXY();
			foreach (StratumInfo info in listStratumInfo)
			{
				Flip(ref info.VertexLog0); Flip(ref info.VertexLog1); Flip(ref info.VertexLog2); Flip(ref info.VertexLog3);
			}
		}

		private static void Flip(ref Pt3D p)
		{
			float x = p.X;
			p.X = p.Y;
			p.Y = x;
		}

		public override void FlipXYWithXDown(float xExtentAdj)
		{
			base.FlipXYWithXDown(xExtentAdj);
			foreach (StratumInfo info in listStratumInfo)
			{
				FlipDown(ref info.VertexLog0, xExtentAdj); FlipDown(ref info.VertexLog1, xExtentAdj);
				FlipDown(ref info.VertexLog2, xExtentAdj); FlipDown(ref info.VertexLog3, xExtentAdj);
			}
		}

		private static void FlipDown(ref Pt3D p, float xExtentAdj)
		{
			float x = p.X;
			p.X = p.Y;
			p.Y = xExtentAdj - x;
		}

		public override void Translate(ref Pt3D ptTranslation)
		{
			base.Translate(ref ptTranslation);
			foreach (StratumInfo info in listStratumInfo)
			{
				info.VertexLog0.Translate(ref ptTranslation); info.VertexLog1.Translate(ref ptTranslation);
				info.VertexLog2.Translate(ref ptTranslation); info.VertexLog3.Translate(ref ptTranslation);
			}
		}

		/// <summary>Builds a solid per stratum, with this stack's surface switches, and resolves it.</summary>
		public override void ResolveTransform(Transform3D transformer)
		{
			base.ResolveTransform(transformer);
			strata.Clear();
			Pt3D[] bottom = null;
			foreach (StratumInfo info in listStratumInfo)
			{
				if (bottom == null)
					bottom = new Pt3D[] { new Pt3D(originPoint.X, originPoint.Y, originPoint.Z),
						new Pt3D(originPoint.X + width, originPoint.Y, originPoint.Z),
						new Pt3D(originPoint.X + width, originPoint.Y, originPoint.Z + depth),
						new Pt3D(originPoint.X, originPoint.Y, originPoint.Z + depth) };
				Pt3D[] top = new Pt3D[] { info.VertexLog0, info.VertexLog1, info.VertexLog2, info.VertexLog3 };
				StratumSolid solid = new StratumSolid(info.owner, bottom, top);
				for (int s = 0; s < 6; s++)
				{
					solid.IncludeSurface((Surface)s, Side.Exterior, includeExterior[s]);
					solid.IncludeSurface((Surface)s, Side.Interior, includeInterior[s]);
				}
				solid.EnableInteriors(interiorsEnabled);
				solid.ResolveTransform(transformer);
				strata.Add(solid);
				bottom = top;
			}
		}

		public override void Render(Graphics g)
		{
			foreach (StratumSolid solid in strata)
				solid.Render(g);
		}

		public override void WriteImageMap(object appContext)
		{
			foreach (StratumSolid solid in strata)
				solid.WriteImageMap(appContext);
		}

		public override HitResult3D HitTest(ref PointF ptTest)
		{
			for (int i = strata.Count - 1; i >= 0; i--)
			{
				HitResult3D hit = ((StratumSolid)strata[i]).HitTest(ref ptTest);
				if (hit != null)
					return hit;
			}
			return null;
		}

		/// <summary>A stratum's solid: a box with given bottom and top vertices.</summary>
		protected class StratumSolid : Rect3D
		{
			private Pt3D[] bottom;
			private Pt3D[] top;

			public StratumSolid(object owner, Pt3D[] bottom, Pt3D[] top) : base(owner, bottom[0], 0f, 0f, 0f)
			{
				this.bottom = bottom;
				this.top = top;
			}

			protected override void BuildVertices()
			{
				for (int i = 0; i < 4; i++)
				{
					vertices[i] = bottom[i];
					vertices[i + 4] = top[i];
				}
			}
		}
	}

	/// <summary>
	/// A stratum stack whose strata are drawn together with the strata of the same number in the
	/// other stacks of its container (area ribbons), so a fill spreads over the whole ribbon.
	/// </summary>
	public class StratumStack3DCoop : StratumStack3D
	{
		private Rect3DSingleFileStratumStackCoop container;

		public StratumStack3DCoop(Pt3D originPoint, float width, float height, float depth, Rect3DSingleFileStratumStackCoop containerSFCoop)
			: base(originPoint, width, height, depth)
		{
			container = containerSFCoop;
		}

		public void AddStratum(object owner, float height, int stratumID)
		{
			AddStratum(owner, height, height, AxisOrientation.xAxis, stratumID);
		}

		public void AddStratum(object owner, float heightA, float heightB, AxisOrientation axisOrientation, int stratumID)
		{
			base.AddStratum(owner, heightA, heightB, axisOrientation);
			((StratumInfo)listStratumInfo[listStratumInfo.Count - 1]).stratumID = stratumID;
		}

		public void AddStratum(object owner, float heightA, float heightB, float heightC, float heightD, int stratumID)
		{
			AddStratumTop(owner, heightA, heightB, heightC, heightD).stratumID = stratumID;
		}
	}

	/// <summary>
	/// The container of the cooperating stratum stacks of one series: it draws them stratum by
	/// stratum (the bottom strata of all stacks first).
	/// </summary>
	public class Rect3DSingleFileStratumStackCoop : Rect3DSingleFile
	{
		private int totalStrata;

		public Rect3DSingleFileStratumStackCoop(object owner, Pt3D originPoint, float width, float height, float depth,
			AxisOrientation axisOrient, int totalStrata)
			: base(owner, originPoint, width, height, depth, axisOrient)
		{
			this.totalStrata = totalStrata;
		}

		public Rect3DSingleFileStratumStackCoop(object owner, AxisOrientation axisOrient, int totalStrata)
			: base(owner, axisOrient)
		{
			this.totalStrata = totalStrata;
		}

		public int GetTotalStrata()
		{
			return totalStrata;
		}
	}

	/// <summary>
	/// A single point of a 3D scatter chart. Its owner (an ISpot3D) draws it at its projected
	/// point; the point before it (for connecting lines) and the foot of its stick on the floor
	/// (Y = 0) are projected with it.
	/// </summary>
	public class Spot3DSymbol : Fig3D
	{
		private Pt3D originPrior;
		private PointF pointView;
		private PointF pointPriorView = new PointF(float.NaN, float.NaN);
		private PointF pointStickEndView;

		public Spot3DSymbol(object owner, Pt3D originPoint, Pt3D originPrior) : base(owner, originPoint)
		{
			this.originPrior = originPrior;
		}

		public PointF GetPointSymbolView() { return pointView; }
		public PointF GetPointSymbolPriorView() { return pointPriorView; }
		public PointF GetPointStickEndView() { return pointStickEndView; }

		public override void FlipXY()
		{
			float x = originPoint.X; originPoint.X = originPoint.Y; originPoint.Y = x;
			x = originPrior.X; originPrior.X = originPrior.Y; originPrior.Y = x;
		}

		public override void FlipXYWithXDown(float xExtentAdj)
		{
			float x = originPoint.X; originPoint.X = originPoint.Y; originPoint.Y = xExtentAdj - x;
			x = originPrior.X; originPrior.X = originPrior.Y; originPrior.Y = xExtentAdj - x;
		}

		public override void Translate(ref Pt3D ptTranslation)
		{
			originPoint.Translate(ref ptTranslation);
			originPrior.Translate(ref ptTranslation);
		}

		public override void ResolveTransform(Transform3D transformer)
		{
			transformer.TransformWC3DToVRC2d(ref originPoint, out pointView);
			if (originPrior.IsEmpty())
				pointPriorView = new PointF(float.NaN, float.NaN);
			else
				transformer.TransformWC3DToVRC2d(ref originPrior, out pointPriorView);
			Pt3D foot = new Pt3D(originPoint.X, 0f, originPoint.Z);
			transformer.TransformWC3DToVRC2d(ref foot, out pointStickEndView);
		}

		public override float CalculateDistanceSquaredCopMinimum(Transform3D transformer)
		{
			Pt3D vrc;
			transformer.TransformWC3DToVRC3D(ref originPoint, out vrc);
			return transformer.ProjectionDistanceSquared(ref vrc);
		}

		public override void Render(Graphics g)
		{
			ISpot3D spot = owner as ISpot3D;
			if (spot != null)
				spot.Render(g, ref pointView);
		}

		public override void WriteImageMap(object appContext)
		{
			ISpot3D spot = owner as ISpot3D;
			if (spot != null)
				spot.WriteImageMap(appContext, ref pointView);
		}

		public override HitResult3D HitTest(ref PointF ptTest)
		{
			ISpot3D spot = owner as ISpot3D;
			return spot == null ? null : spot.HitTest(ref pointView, ref ptTest);
		}
	}

	/// <summary>
	/// The steps of a cage surface's tick marks: from FirstPoint (value ValFirst) to CutoffPoint
	/// along AxisOrientationStep every Interval, with minor steps every MinorInterval, each
	/// drawn towards the point ParallelOffset away along AxisOrientationParallel.
	/// </summary>
	public class StepRules
	{
		public AxisOrientation AxisOrientationStep;
		public AxisOrientation AxisOrientationParallel;
		public Pt3D FirstPoint;
		public Pt3D CutoffPoint;
		public double ValFirst;
		public float Interval;
		public float MinorInterval;
		public int MinorTicks;
		public bool MinorGridLinesOn;
		public float ParallelOffset;
	}
}
