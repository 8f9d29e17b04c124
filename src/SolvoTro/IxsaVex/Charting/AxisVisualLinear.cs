using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Draws a straight linear axis with its optional origin line and tick marks.
	/// </summary>
	public partial class AxisVisualLinear : AxisVisualBase
	{
		internal RectangleF hitTestRect;
		internal PointF startPoint;
		internal PointF endPoint;

		internal PointF originLineStartPoint;
		internal PointF originLineEndPoint;
		internal bool originLineOn = false;
		
		/// <summary>
		/// A pixel shift applied through AdjustOffset by the constructors that take one.
		/// </summary>
		internal int offset = 0;
		internal bool axisLineVisible = true;
		
		public AxisVisualLinear(AxisBase axis, PointF startPoint,
			PointF endPoint, RectangleF rectHitTest):base(axis)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.hitTestRect = rectHitTest;
		
		}

		public AxisVisualLinear(AxisBase axis, PointF startPoint,
			PointF endPoint, RectangleF rectHitTest,int offset):base(axis)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.hitTestRect = rectHitTest;
			this.offset = offset;
		
			// AdjustOffset is run after the points are stored, because it works on them.
			AdjustOffset();
		}

		public AxisVisualLinear(AxisBase axis, PointF startPoint,
			PointF endPoint, RectangleF rectHitTest,int offset,bool axisLineVisible):base(axis)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			this.hitTestRect = rectHitTest;
			this.offset = offset;
			this.axisLineVisible = axisLineVisible;
		
			AdjustOffset();
		}

		/// <summary>
		/// Moves the axis line and its hit rectangle offset pixels away from the grid, outward on
		/// the axis' side: down for a bottom axis, up for a top one, left for a left axis and
		/// right for a right one. A variable position stays where it is.
		/// </summary>
		private void AdjustOffset()
		{
			if (offset == 0)
				return;

			float dx = 0f;
			float dy = 0f;
			switch (((Axis2DLinear)axis).AxisPosition)
			{
				case AxisPositionType.Bottom: dy = offset; break;
				case AxisPositionType.Top: dy = -offset; break;
				case AxisPositionType.Left: dx = -offset; break;
				case AxisPositionType.Right: dx = offset; break;
			}
			startPoint = new PointF(startPoint.X + dx, startPoint.Y + dy);
			endPoint = new PointF(endPoint.X + dx, endPoint.Y + dy);
			hitTestRect.Offset(dx, dy);
		}

		public void DisplayOriginLine (PointF startPoint, PointF endPoint)
		{
			originLineOn = true;
			originLineStartPoint = startPoint;
			originLineEndPoint = endPoint;
		}
		

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				Graphics g = e.Graphics;
				base.Paint(e);
				Line line = new Line(axis.Color,(float)axis.LineWidth);

				//enable anti aliasing
				SmoothingMode oldSmoothMode = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;

				if(this.axisLineVisible)
					line.PaintLine(g,startPoint,endPoint);
			
				//Draw OriginLine of the axis
				if (originLineOn)
				{
					((Axis2DLinear)axis).OriginLine.PaintLine(e,originLineStartPoint,originLineEndPoint);
				}

				// Tick drawing is handed to AxisVisualTicks, which takes the same end points and
				// line.
				AxisVisualTicks axisVisualTicks = new AxisVisualTicks(axis,startPoint,endPoint,e,line);
				axisVisualTicks.DrawTickMarks();

				g.SmoothingMode = oldSmoothMode;

			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// A hit reports the axis object and its type as the sender, so mouse handlers receive the
		/// axis rather than this visual.
		/// </summary>
		public override bool IsPointInObject(Point p, ChartMouseEventArgs chartArgs)
		{
			bool bVal = base.IsPointInObject(p);

			if(bVal)
			{
				chartArgs.Sender = axis;
				chartArgs.SenderType = axis.GetType();
			}

			return bVal;
		}
	}

	public class AxisVisual2DX : AxisVisualLinear
	{

		public AxisVisual2DX(AxisBase axis, PointF startPoint,
			PointF endPoint, RectangleF rectHitTest)
			:base(axis, startPoint, endPoint, rectHitTest)
		{}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch(Exception) 
			{
			}
		}
	}

} //namespace
