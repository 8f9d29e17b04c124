using System.Drawing;
using System.Drawing.Drawing2D;

namespace SolvoTro.IxsaVex.Widgets
{
	/// <summary>
	/// The construction of a linear needle and its shapes. Each shape has its point at the
	/// needle point next to the scale and reaches Width away from the scale on the needle's side,
	/// Height across; the label goes at the far end. Written from the needle's callers
	/// (NeedleList, SliderNeedle, GenerateNeedlePath, PaintLabel).
	/// </summary>
	public partial class LinearNeedle
	{
		public LinearNeedle() : this("needle")
		{
		}

		public LinearNeedle(string needleName) : base(needleName)
		{
			propNeedlePosition = NeedlePosition.Inside;
			propNeedleType = NeedleType.Arrow;
			propWidth = 30;
			propHeight = 15;
		}

		/// <summary>
		/// The shape's outline from the needle point outward: offsets along the needle (away
		/// from the scale) and across it, turned to the needle's side.
		/// </summary>
		private void AddShape(GraphicsPath path, PointF point, NeedleLocation location, PointF[] alongAcross)
		{
			PointF[] points = new PointF[alongAcross.Length];
			for (int i = 0; i < alongAcross.Length; i++)
				points[i] = ToDevice(point, location, alongAcross[i].X, alongAcross[i].Y);
			path.AddPolygon(points);
			labelPoint = ToDevice(point, location, propWidth, 0f);
		}

		private static PointF ToDevice(PointF point, NeedleLocation location, float along, float across)
		{
			switch (location)
			{
				case NeedleLocation.Right: return new PointF(point.X + along, point.Y + across);
				case NeedleLocation.Top: return new PointF(point.X + across, point.Y - along);
				case NeedleLocation.Bottom: return new PointF(point.X + across, point.Y + along);
				default: return new PointF(point.X - along, point.Y + across);
			}
		}

		/// <summary>A triangle pointing at the scale.</summary>
		private void CreateArrowPath(GraphicsPath path, PointF point, NeedleLocation location)
		{
			float half = propHeight / 2f;
			AddShape(path, point, location, new PointF[] {
				new PointF(0f, 0f), new PointF(propWidth, -half), new PointF(propWidth, half) });
		}

		/// <summary>A bar starting at the scale.</summary>
		private void CreateBarPath(GraphicsPath path, PointF point, NeedleLocation location)
		{
			float half = propHeight / 2f;
			AddShape(path, point, location, new PointF[] {
				new PointF(0f, -half), new PointF(propWidth, -half), new PointF(propWidth, half), new PointF(0f, half) });
		}

		/// <summary>A bar whose end at the scale is a point.</summary>
		private void CreateNotchPath(GraphicsPath path, PointF point, NeedleLocation location)
		{
			float half = propHeight / 2f;
			AddShape(path, point, location, new PointF[] {
				new PointF(0f, 0f), new PointF(half, -half), new PointF(propWidth, -half),
				new PointF(propWidth, half), new PointF(half, half) });
		}
	}
}
