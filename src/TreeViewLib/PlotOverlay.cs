/*
 * Plots a series of integer samples as a cyan polyline over a WinForms control. Red lines mark the
 * error limits, yellow lines the warning limits, and white lines the axes. attachTo subscribes to
 * the control's Paint event and holds the control only through a weak reference. setData copies
 * the samples, using their indices as x values, and then runs scaleData. scaleData builds the two
 * value-to-pixel transforms from the control's bounds. target_Paint reads those transforms and the
 * stored limits on each repaint.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Misc.Diagnostics;
using Misc.Exceptions;

namespace TreeViewLib {
	/// <summary>
	/// Draws visual data on a control
	/// </summary>
	class PlotOverlay {
		/// <summary>
		/// Maps a value to a pixel coordinate as (v - offs) * scale, so offs is the value that
		/// lands at pixel 0.
		/// </summary>
		class Transform {
			readonly double scale;
			readonly double offs;
			public Transform(double scale, double offs) {
				this.scale = scale;
				this.offs = offs;
			}
			public double apply(double v) {
				return (v - offs) * scale;
			}
		}
		/// <summary>
		/// Held weakly so this overlay does not keep the control alive; Target reads back null once
		/// the control is collected.
		/// </summary>
		WeakReference wr_target;
		Control Target {
			get {
				if(wr_target != null && wr_target.IsAlive)
					return (Control)wr_target.Target;
				else
					return null;
			}
			set {
				wr_target = new WeakReference(value);
			}
		}
		Rectangle DisplayRect {
			get {
				var c = Target;
				// Falls back to a 1x1 rectangle when no control is attached.
				return c == null ? new Rectangle(0, 0, 1, 1) : new Rectangle(c.Left, c.Top, c.Width, c.Height);
			}
		}
		PaintEventHandler paintHandler;

		PlotDataInfo plotInfo;

		double[] xValues, yValues;

		Transform tx_x_to_img, tx_y_to_img;

		public PlotOverlay() {}

		public void detachFrom(Control target) {
			ArgumentCheck.FailOnNullR(0, target);
			var t = Target;
			// Detaching a control that is not the current one does nothing; the current control
			// keeps its handler.
			if(t != null && !object.ReferenceEquals(t, target))
				return;
			if(t != null)
				t.Paint -= paintHandler;
			wr_target = null;
		}
		public void attachTo(Control target) {
			ArgumentCheck.FailOnNullR(0, target);
			var t = Target;
			// Attaching the same control twice is a no-op, so its Paint handler is never added
			// twice.
			if(object.ReferenceEquals(t, target))
				return;
			if(t != null)
				throw new InvalidStateException("A different object is already attached. Call detachFrom first.");
			Target = target;
			paintHandler = target_Paint;
			target.Paint += paintHandler;
		}

		double? minError;
		double? minWarning;
		double? maxWarning;
		double? maxError;
		void setLimits(double? minError, double? minWarning, double? maxWarning, double? maxError) {
			this.minError = minError;
			this.minWarning = minWarning;
			this.maxError = maxError;
			this.maxWarning = maxWarning;
		}

		public void setData(int[] yValues, PlotDataInfo plotInfo, double? minError, double? minWarning, double? maxWarning, double? maxError) {
			unsafe {
				// Pins the managed array so the pointer overload can read it without the garbage
				// collector moving it.
				fixed(int* pYValues = yValues) {
					setData(pYValues, yValues.Length, plotInfo, minError, minWarning, maxWarning, maxError);
				}
			}
		}
		public unsafe void setData(int* pYValues, int n, PlotDataInfo plotInfo, double? minError, double? minWarning, double? maxWarning, double? maxError) {
			this.plotInfo = plotInfo;
			xValues = new double[n];
			yValues = new double[n];
			// With invertYAxis, samples and limits are negated together, so the limits stay
			// aligned with the flipped data; a null limit stays null through the multiplication.
			double sign = plotInfo.invertYAxis ? -1 : 1;
			for(int i = 0; i < n; i++) {
				xValues[i] = i;
				yValues[i] = sign * pYValues[i];
			}
			double yFlip = sign;
			setLimits(minError * yFlip, minWarning * yFlip, maxWarning * yFlip, maxError * yFlip);
			scaleData();
		}

		void scaleData() {
			var fitX = plotInfo.scaleModeX == PlotDataInfo.ScaleMode.ValueRange;
			var fitY = plotInfo.scaleModeY == PlotDataInfo.ScaleMode.ValueRange;
			var xMin = fitX ? xValues.Min() : plotInfo.xMin;
			var xMax = fitX ? xValues.Max() : plotInfo.xMax;
			var yMin = fitY ? yValues.Min() : plotInfo.yMin;
			var yMax = fitY ? yValues.Max() : plotInfo.yMax;
			var dr = DisplayRect;
			double b = dr.Bottom, t = dr.Top, l = dr.Left, r = dr.Right;
			// scale and offset for points
			double dVx = xMax - xMin;
			double dVy = yMax - yMin;
			double dSx = r - l;
			// Top minus bottom is negative because screen y grows downward.
			double dSy = t - b;
			// don't divide by anything close to zero
			double epsilon = 1e-100;
			// A range that is effectively zero, such as a single sample, returns early and leaves
			// the previous transforms in place, or null if none were built.
			if(Math.Abs(dSx * epsilon) >= Math.Abs(dVx))
				return;
			if(Math.Abs(dSy * epsilon) >= Math.Abs(dVy))
				return;
			var scaleX = dSx / dVx;
			var scaleY = dSy / dVy;
			// Example: 10 samples and a control 200 wide at Left 0 give dVx = 9 and scaleX ≈ 22.2,
			// so index 0 maps to 0 and index 9 maps to 200.
			tx_x_to_img = scaleX > 0 ? new Transform(scaleX, xMin) : new Transform(-scaleX, xMax);
			// Screen y grows downward (dSy < 0), so y keeps a negative scale from the larger bound:
			// the larger value is drawn at the top and the smaller at the bottom, in either order.
			tx_y_to_img = scaleY < 0 ? new Transform(scaleY, yMax) : new Transform(-scaleY, yMin);
		}

		/// <summary>
		/// Repaints without data or transforms are skipped; each pair of neighbouring samples
		/// becomes one segment, so at least two samples are needed for the polyline to appear.
		/// </summary>
		void target_Paint(object sender, PaintEventArgs e) {
			if(xValues == null || xValues.Length == 0)
				return;
			if(yValues == null || yValues.Length == 0)
				return;
			var c = Target;
			var xTransform = tx_x_to_img;
			var yTransform = tx_y_to_img;
			if(xTransform == null || yTransform == null)
				return;
			for(int i = 0; i < yValues.Length - 1; i++) {
				var x1 = xTransform.apply(xValues[i]);
				var x2 = xTransform.apply(xValues[i + 1]);
				var y1 = yTransform.apply(yValues[i]);
				var y2 = yTransform.apply(yValues[i + 1]);
				e.Graphics.DrawLine(Pens.Cyan, new Point((int)x1, (int)y1), new Point((int)x2, (int)y2));
			}
			// Limit and x-axis lines span only the horizontal extent of the data, from the first
			// sample to the last.
			int xAxisLeft = (int)xTransform.apply(xValues[0]);
			int xAxisRight = (int)xTransform.apply(xValues[xValues.Length - 1]);
			if(minError != null) {
				int y = (int)yTransform.apply(minError.Value);
				e.Graphics.DrawLine(Pens.Red, new Point(xAxisLeft, y), new Point(xAxisRight, y));
			}
			if(maxError != null) {
				int y = (int)yTransform.apply(maxError.Value);
				e.Graphics.DrawLine(Pens.Red, new Point(xAxisLeft, y), new Point(xAxisRight, y));
			}
			if(minWarning != null) {
				int y = (int)yTransform.apply(minWarning.Value);
				e.Graphics.DrawLine(Pens.Yellow, new Point(xAxisLeft, y), new Point(xAxisRight, y));
			}
			if(maxWarning != null) {
				int y = (int)yTransform.apply(maxWarning.Value);
				e.Graphics.DrawLine(Pens.Yellow, new Point(xAxisLeft, y), new Point(xAxisRight, y));
			}
			if(plotInfo.showXAxis) {
				int y = (int)yTransform.apply(0);
				e.Graphics.DrawLine(Pens.White, new Point(xAxisLeft, y), new Point(xAxisRight, y));
			}
			if(plotInfo.showYAxis) {
				int x = (int)xTransform.apply(0);
				e.Graphics.DrawLine(Pens.White, new Point(x, (int)yTransform.apply(plotInfo.yMin)), new Point(x, (int)yTransform.apply(plotInfo.yMax)));
			}
		}
	}
}
