using System;
using System.Drawing;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// The construction and layout of an angular scale: the scale circle is the largest one
	/// centred inside the device's margins. Written from the device's callers (Meter,
	/// CalculateLayout, PaintScaleDevice).
	/// </summary>
	public abstract partial class AngularScaleDevice
	{
		protected AngularScaleDevice(string deviceName) : base(deviceName)
		{
			CommonConstructor();
		}

		/// <summary>The scale circle: its centre (Origin), radius and bounding square.</summary>
		protected void CalculateScaleRect()
		{
			float width = Size.Width - MarginLeft - MarginRight;
			float height = Size.Height - MarginTop - MarginBottom;
			radiusToScale = Math.Max(0f, Math.Min(width, height) / 2f);
			originWorldPoint = new PointF(MarginLeft + width / 2f, MarginTop + height / 2f);
			scaleRect = new RectangleF(originWorldPoint.X - radiusToScale, originWorldPoint.Y - radiusToScale,
				2f * radiusToScale, 2f * radiusToScale);
		}

		/// <summary>With AutoSize the scale follows the device's current size.</summary>
		protected void AutoReSize()
		{
			CalculateScaleRect();
		}
	}
}
