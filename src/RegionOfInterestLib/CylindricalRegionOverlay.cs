#define TRACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using GUIElementsLib;
using System.Drawing;
using System.ComponentModel;

namespace RegionOfInterestLib
{
	/// <summary>
	/// 3-bar/2 axis version of parallelapiped instrument.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Axis of length is between points P1 and P2 in endpoint arrays.
	/// Width is in width array.  Node (0) is for P1, node(1) is for P2,
	/// node(2) for width.
	/// </para>
	/// <para>
	/// Parallelapiped is a narrow rectangle along a raiod to the screen center.
	/// It is oriented so it is along the circumference of a circle on the screen,
	/// and one end is measuring J1-J2 distances, the other is measuring diameter.
	/// </para>
	/// </remarks>
	public class CylindricalRegionOverlay : RegionOverlay
	{
		/// <summary>
		/// Cartesian coordinates for endpoint 1
		/// </summary>
		private const int P1Node = 0;
		/// <summary>
		/// Cartesian coordinates for endpoint 2
		/// </summary>
		private const int P2Node = 1;
		/// <summary>
		/// Cartesian coordinates for perpendicular axis endpoint 2
		/// </summary>
		private const int WidthNode = 2;

		/// <summary>Number of nodes</summary>
		private const int _MaxNodes = 3;
		/// <summary>Number of nodes for moving</summary>
		private const int _DirectionNodes = 4;	// this or less number for direction nodes

		private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		/// <summary>
		/// Holds graphic editor coordinates relative to frame edges, before orienting by _Orientation
		/// information.  Derived from unorientedregion_ on move and resize.
		/// </summary>
		private _RibbonRectangleData m_region = new _RibbonRectangleData();

		/// <summary>
		/// Holds graphic editor coordinates after orienting by _Orientation, used for display and updating nodes, based on region
		/// </summary>
		private _RibbonRectangleData m_orientedRegion = new _RibbonRectangleData();

		/// <summary>Angle used in last orientaion.</summary>
		private double _OrientAngleUsed;

		/// <summary>Display coordinates, relative to screen center</summary>
		private FourPointRectangle _DisplayRegion;

		/// <summary>
		/// Scaled radial line endpoints, relative to screen center.
		/// Computed from oriented values.
		/// </summary>
		public _RibbonRectangleData _Region
		{
			get { return m_region; }
			set { m_region = value; }
		}
		/// <summary>Oriented region</summary>
		public _RibbonRectangleData _OrientedRegion
		{
			get { return m_orientedRegion; }
			set { m_orientedRegion = value; }
		}
		public Rectangle Rect
		{
			get { return _Rect; }
			set
			{
				_Rect = value;
				UpdateNodes(false);
				_Control.Invalidate();
			}
		}

		private bool m_changedInOverlay;
		/// <summary>Indicates region changed</summary>
		public bool _ChangedInOverlay
		{
			get { return m_changedInOverlay; }
			set { m_changedInOverlay = value; }
		}

		private int _NodeDrawSize = 8;			// just split the difference

		/// <summary>
		/// Display of regions on screen.
		/// </summary>
		public CylindricalRegionOverlay(Control Control,	/// Control to overlay
			_RibbonRectangleData Region,				/// Parms
			Size UnscaledImageBoxSize)					/// Unscaled image box size
		{
			SetText();
			_Region = new _RibbonRectangleData(Region);
			
			// Do not set the following nodesize anywhere else for this overlay
			if (UnscaledImageBoxSize.Width <= 640)
				RegionOverlay._NodeSize = 8;
			else
				RegionOverlay._NodeSize = 8;

			_OrientAngleUsed = -1;			// initialize so screen created in orientation

			// Get oriented Graphic Editor coordinates
			OrientToScreen();

			_Control = Control;
			InitializeScaling(_Control, UnscaledImageBoxSize);

			_Visible = true;
			_IsActive = false;

			// Node rectangles
			_Nodes = new Rectangle[_MaxNodes];
			for (int Node = 0; Node < _Nodes.Length; Node++)
			{
				_Nodes[Node].Width = RegionOverlay._NodeSize;
				_Nodes[Node].Height = RegionOverlay._NodeSize;
			}

			UpdateNodes(false);

			Attach();
			RegisterHandlers();
		}
		private void SetText()
		{
            m_text.Clear();
			m_text.Add("@Region {0}", Selmerix.Localization.Str.Region_R0.Dflt);
			m_text.Add("@E1", Selmerix.Localization.Str.E1.Ribbon);
			m_text.Add("@E2", Selmerix.Localization.Str.E2.Ribbon);
			m_text.Add("@H", Selmerix.Localization.Str.H.Rectangle);
			ReSetText();
		}
		private void ReSetText()
		{
		}
		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}
		private void RegisterHandlers()
		{

		}
		private void UnregisterHandlers()
		{

		}
		public override void Remove()
		{
			UnregisterHandlers();
			base.Remove();
		}


		public void UpdateGraphicEditor()
		{
			_OrientAngleUsed = -1;			// region may have changed, so orient again
			OrientToScreen();

			UpdateNodes(false);
			_Control.Invalidate();						// show updates
		}


		/// <summary>
		/// Computes screen rectangle from supplied region.
		/// </summary>
		/// <remarks>
		/// The direction from axis line endpoint 1 to axis line endpoint 2 is found, and the screen coordinates computed by
		/// adding and subtracting the scaled width from the perpendicular direction.
		/// </remarks>
		private void ComputeRectanglePositions(_RibbonRectangleData Region, FourPointRectangle DisplayRegion)
		{
			double DegToRad = Math.Acos(0) / 90;
			// Direction runs from endpoint 2 toward endpoint 1, and Atan2 takes (dX, dY), so the
			// angle is measured from the +Y axis and Sin gives the X part, Cos the Y part.
			// Subtracting 90 degrees below turns it into the perpendicular, so the four corners
			// sit HalfWidth + 1 to either side of the axis line.
			double dX = Region._EndPoint1X - Region._EndPoint2X;					// P2 directions
			double dY = Region._EndPoint1Y - Region._EndPoint2Y;
			double Angle = Math.Atan2(dX, dY);
			double fAngle = (90) * DegToRad;										// perpendicular angle
			double HalfWidth = Region._Width / 2.0;									// great if odd

			Angle -= fAngle;

			// Each corner is offset by HalfWidth + 1, so the drawn rectangle is one pixel wider on
			// each side than _Width. With _Width 10 and a horizontal axis, the long edges sit 6
			// pixels from the axis, not 5.
			DisplayRegion._P1.X = Region._EndPoint1X + _CurrentCenterX + (int)(Math.Sin(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P1.Y = Region._EndPoint1Y + _CurrentCenterY + (int)(Math.Cos(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P2.X = Region._EndPoint2X + _CurrentCenterX + (int)(Math.Sin(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P2.Y = Region._EndPoint2Y + _CurrentCenterY + (int)(Math.Cos(Angle) * (HalfWidth + 1) + .5);

			// P3 and P4 mirror P2 and P1 on the opposite side of the axis, so the corners run P1,
			// P2, P3, P4 around the rectangle and DisplayRegion can join them in that order.
			DisplayRegion._P3.X = Region._EndPoint2X + _CurrentCenterX - (int)(Math.Sin(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P3.Y = Region._EndPoint2Y + _CurrentCenterY - (int)(Math.Cos(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P4.X = Region._EndPoint1X + _CurrentCenterX - (int)(Math.Sin(Angle) * (HalfWidth + 1) + .5);
			DisplayRegion._P4.Y = Region._EndPoint1Y + _CurrentCenterY - (int)(Math.Cos(Angle) * (HalfWidth + 1)  + .5);
		}

		/// <summary>
		/// Computes screen position of width node.
		/// </summary>
		private void ComputeWidthNodePosition(
			_RibbonRectangleData Region, out int XPos, out int YPos)
		{
			double DegToRad = Math.Acos(0) / 90;
			double dX = Region._EndPoint1X - Region._EndPoint2X;					// P2 directions
			double dY = Region._EndPoint1Y - Region._EndPoint2Y;
			double LengthTextX, LengthTextY;
			double Angle = Math.Atan2(dX, dY);
			double fAngle = (90) * DegToRad;										// perpendicular angle
			double HalfWidth = Region._Width / 2.0;									// great if odd

			Angle -= fAngle;

			// The width node sits at the midpoint of the axis, pushed out by HalfWidth along the
			// same perpendicular as P1 and P2. It therefore lands one pixel inside the drawn edge.
			// For endpoints (0,0) and (100,0) with width 20, it is at (50, -10) before the center
			// offset is added.
			LengthTextX = (Region._EndPoint1X + Region._EndPoint2X) / 2.0;
			LengthTextY = (Region._EndPoint1Y + Region._EndPoint2Y) / 2.0;				// length text

			XPos = (int)( LengthTextX + _CurrentCenterX + Math.Sin(Angle) * (HalfWidth) + .5);
			YPos = (int)( LengthTextY + _CurrentCenterY + Math.Cos(Angle) * (HalfWidth) + .5);
		}

		/// <returns>Change in width, since DeltaX/DeltaY are positive in both directions, this
		/// routine computes the angle by taking </returns>
		private int DeltaWidthChange(_RibbonRectangleData Region,
			int DeltaX, int DeltaY)
		{
			int 	WidthChange = 0;

			// The dominant axis picks which mouse component drives the width. A mostly horizontal
			// axis uses DeltaY, and a mostly vertical one uses DeltaX. The doubling is there
			// because the edge moves by half the width change, so it tracks the mouse one to one.
			double dX = Math.Abs(Region._EndPoint1X - Region._EndPoint2X);
			double dY = Math.Abs(Region._EndPoint1Y - Region._EndPoint2Y);

			double DegToRad = Math.Acos(0) / 90;
			double RadToDeg = 1.0 / DegToRad;
			double Direction = Math.Atan2(Region._EndPoint1X - Region._EndPoint2X, Region._EndPoint1Y - Region._EndPoint2Y);
			double fAngle = (90) * DegToRad;						// perpendicular angle

			// Direction is turned into the perpendicular in degrees within 0..360. The sign flip
			// for the 135..225 and 225..315 bands makes dragging outward from the axis grow the
			// width whichever side of the axis the node is on.
			Direction -= fAngle;
			Direction *= RadToDeg;
			if (Direction < 0)
				Direction += 360;

			if (dX > dY)
			{
				WidthChange = DeltaY * 2;					// + and - will make node length go in correct direction
				if (Direction >= 135 && Direction <= 225)
					WidthChange *= -1;
			}
			else
			{
				WidthChange = DeltaX * 2;
				if (Direction >= 225 && Direction <= 315)
					WidthChange *= -1;
			}

			return WidthChange;
		}

		/// <summary>
		/// Computes display coordinates from graphic editor coordinates.
		/// </summary>
		/// <param name="RegistrationChanged">True if the registration information
		/// has changed, so the nodes might need resizing. </param>

		protected override void UpdateNodes(bool RegistrationChanged)
		{
			// A fresh FourPointRectangle is built on every call, so PaintRegion never sees corners
			// half updated from an earlier call.
			_DisplayRegion = new FourPointRectangle();

			ComputeRectanglePositions(_OrientedRegion, _DisplayRegion);			// convert to cartesian coordinates
			// _Rect is the axis-aligned box around the rotated corners, in unscaled coordinates.
			// ChangeCursor uses it to hit-test, and DisplayRegion uses it to place the label.
			_Rect = _DisplayRegion.GetBoundingRectangle();

			int xPos, yPos;
			ComputeWidthNodePosition(_OrientedRegion, out xPos, out yPos);

			if (_EnableSizing)
			{
				_Nodes[P1Node].X = _OrientedRegion._EndPoint1X + _CurrentCenterX;
				_Nodes[P1Node].Y = _OrientedRegion._EndPoint1Y + _CurrentCenterY;
				_Nodes[P2Node].X = _OrientedRegion._EndPoint2X + _CurrentCenterX;
				_Nodes[P2Node].Y = _OrientedRegion._EndPoint2Y + _CurrentCenterY;
				_Nodes[WidthNode].X = xPos;
				_Nodes[WidthNode].Y = yPos;
			}
			else
			{
				// With sizing disabled the nodes are parked at -1, so they are neither drawn nor
				// positioned on the region. PaintHandler also skips them when _EnableSizing is
				// false.
				_Nodes[P1Node].X = -1;	// invisible nodes
				_Nodes[P1Node].Y = -1;
				_Nodes[P2Node].X = -1;   
				_Nodes[P2Node].Y = -1;
				_Nodes[WidthNode].X = -1;
				_Nodes[WidthNode].Y = -1;

			}
		}

		/// <summary>
		/// Copies Graphic editor coordinates to oriented graphic editor coordinates each time the Graphic Editor coordinates are changed, or the angle changes.
		/// </summary>
		protected override void OrientToScreen()
		{
			// Width does not depend on the angle, so it is copied whatever the orientation.
			_OrientedRegion._Width = _Region._Width;

			if (_CurrentOrientation == 0)
			{
				_OrientAngleUsed = 0;
				_OrientedRegion._EndPoint1X = _Region._EndPoint1X;
				_OrientedRegion._EndPoint1Y = _Region._EndPoint1Y;
				_OrientedRegion._EndPoint2X = _Region._EndPoint2X;
				_OrientedRegion._EndPoint2Y = _Region._EndPoint2Y;
			}
			else
			{
				// The rotation is recomputed only when the orientation has changed since the last
				// call. Because the constructor sets _OrientAngleUsed to -1, the first non-zero
				// orientation always rotates. At orientation 0 the endpoints are copied every
				// time.
				if (_OrientAngleUsed != _CurrentOrientation)
				{
					double fAngle;
					double DegToRad = Math.Acos(0) / 90;
					fAngle = _CurrentOrientation * DegToRad;
					double Sin = Math.Sin(fAngle);
					double Cos = Math.Cos(fAngle);


					// This is the standard rotation by _CurrentOrientation degrees about the
					// screen center. The + 0.5 before truncation rounds only non-negative values
					// to the nearest integer. Negative results round toward zero, so a round trip
					// through OrientFromScreen can drift a pixel.
					_OrientedRegion._EndPoint1X = (int)(_Region._EndPoint1X * Cos - _Region._EndPoint1Y * Sin + 0.5);
					_OrientedRegion._EndPoint1Y = (int)(_Region._EndPoint1X * Sin + _Region._EndPoint1Y * Cos + 0.5);
					_OrientedRegion._EndPoint2X = (int)(_Region._EndPoint2X * Cos - _Region._EndPoint2Y * Sin + 0.5);
					_OrientedRegion._EndPoint2Y = (int)(_Region._EndPoint2X * Sin + _Region._EndPoint2Y * Cos + 0.5);

					_OrientAngleUsed = _CurrentOrientation;
					UpdateNodes(false);
				}
			}
		}

		/// <summary>Copies Oriented Graphic editor coordinates to graphic editor coordinates after move/resize</summary>
		protected override void OrientFromScreen()
		{
			_Region._Width = _OrientedRegion._Width;

			if (_CurrentOrientation == 0)
			{
				_Region._EndPoint1X = _OrientedRegion._EndPoint1X;
				_Region._EndPoint1Y = _OrientedRegion._EndPoint1Y;
				_Region._EndPoint2X = _OrientedRegion._EndPoint2X;
				_Region._EndPoint2Y = _OrientedRegion._EndPoint2Y;
			}
			else
			{
				double fAngle;
				double DegToRad = Math.Acos(0) / 90;
				// Rotating by 360 - orientation undoes the rotation in OrientToScreen. For
				// example, an orientation of 30 rotates back by 330 degrees, which is the same as
				// -30.
				double AngleOpp = -_CurrentOrientation + 360;
				fAngle = AngleOpp * DegToRad;			// Angle was -orientation, so +orientation
				double Sin = Math.Sin(fAngle);
				double Cos = Math.Cos(fAngle);


				_Region._EndPoint1X = (int)(_OrientedRegion._EndPoint1X * Cos - _OrientedRegion._EndPoint1Y * Sin + 0.5);
				_Region._EndPoint1Y = (int)(_OrientedRegion._EndPoint1X * Sin + _OrientedRegion._EndPoint1Y * Cos + 0.5);
				_Region._EndPoint2X = (int)(_OrientedRegion._EndPoint2X * Cos - _OrientedRegion._EndPoint2Y * Sin + 0.5);
				_Region._EndPoint2Y = (int)(_OrientedRegion._EndPoint2X * Sin + _OrientedRegion._EndPoint2Y * Cos + 0.5);
			}
		}

		/// <summary>
		/// Resizes rectangle region to be larger or smaller by mouse wheel.
		/// </summary>
		/// <param name="RectRegion">Contains rectangle to change size, which is
		/// provided as an output by this routine.</param>
		/// <param name="SizeChange">Number of pixels to move out from or move closer 
		/// to center.</param>
		/// <returns>Resized rectangle RectRegion.</returns>
		private FourPointRectangle GrowShrinkRegion(FourPointRectangle RectRegion,
			int SizeChange)
		{
			double dX, dY, Angle, Length;
			FourPointRectangle NewRegion = new FourPointRectangle();

			// Compute the region center
			// This assumes the X coordinates moves left to right, as in cartesian coords.
			// This is due to the center being calculated by addition without considering
			// which increasing coordinate is the lower or higher.
			// However, the increment valuse (SizeChange) either subtract or add
			// correctly regardless of which is left or right.
			//
			// Since this is only y-axis dependant, it is left alone, but
			// noted here, in case it needs to be changed.
			double CenterX = (RectRegion._P1.X + RectRegion._P2.X +
				RectRegion._P3.X + RectRegion._P4.X) / 4.0;

			double CenterY = (RectRegion._P1.Y + RectRegion._P2.Y +
				RectRegion._P3.Y + RectRegion._P4.Y) / 4.0;

			// Update coordinates of P1
			dX = CenterX - RectRegion._P1.X;
			dY = CenterY - RectRegion._P1.Y;
			Angle = Math.Atan2(dX, dY);
			Length = Math.Sqrt(dX*dX + dY*dY);

			// Each corner is pushed SizeChange units further out along its own line from the
			// center. A negative SizeChange pulls it in, and if SizeChange is below minus the
			// corner distance, the corner crosses over to the other side.
			Length += SizeChange;
			NewRegion._P1.X = (int)(CenterX - Math.Sin(Angle) * Length + 0.5);
			NewRegion._P1.Y = (int)(CenterY - Math.Cos(Angle) * Length + 0.5);

			// Update coordinates of P2
			dX = CenterX - RectRegion._P2.X;
			dY = CenterY - RectRegion._P2.Y;
			Angle = Math.Atan2(dX, dY);
			Length = Math.Sqrt(dX*dX + dY*dY);

			Length += SizeChange;
			NewRegion._P2.X = (int)(CenterX - Math.Sin(Angle) * Length + 0.5);
			NewRegion._P2.Y = (int)(CenterY - Math.Cos(Angle) * Length + 0.5);

			// Update coordinates of P3
			dX = CenterX - RectRegion._P3.X;
			dY = CenterY - RectRegion._P3.Y;
			Angle = Math.Atan2(dX, dY);
			Length = Math.Sqrt(dX*dX + dY*dY);

			Length += SizeChange;
			NewRegion._P3.X = (int)(CenterX - Math.Sin(Angle) * Length + 0.5);
			NewRegion._P3.Y = (int)(CenterY - Math.Cos(Angle) * Length + 0.5);

			// Update coordinates of P4
			dX = CenterX - RectRegion._P4.X;
			dY = CenterY - RectRegion._P4.Y;
			Angle = Math.Atan2(dX, dY);
			Length = Math.Sqrt(dX*dX + dY*dY);

			Length += SizeChange;
			NewRegion._P4.X = (int)(CenterX - Math.Sin(Angle) * Length + 0.5);
			NewRegion._P4.Y = (int)(CenterY - Math.Cos(Angle) * Length + 0.5);

			return NewRegion;
		}

		/// <summary>
		/// Display a region.
		/// </summary>
		private void DisplayRegion(Graphics graphics,	/// Object to display in
			Pen pen,									/// Pen to display in
			FourPointRectangle RectRegion,				/// Region to show
			Rectangle BoundingRect,						/// Bounding rectangle
			string LabelText,							/// Text for rectangle region
			bool ShowOutlined,							/// True to darken the edges
			bool ShowCorners)							/// True to show corners
		{
			try
			{
				// Darken the edges by drawing them first with a wide black pen
				if (ShowOutlined)
				{
					using (Pen boldPen = new Pen(Color.Black, 3.0f))
					{
						graphics.DrawLine(boldPen, RectRegion._P1, RectRegion._P2);
						graphics.DrawLine(boldPen, RectRegion._P2, RectRegion._P3);
						graphics.DrawLine(boldPen, RectRegion._P3, RectRegion._P4);
						graphics.DrawLine(boldPen, RectRegion._P4, RectRegion._P1);
					}
				}

				graphics.DrawLine(pen, RectRegion._P1, RectRegion._P2);
				graphics.DrawLine(pen, RectRegion._P2, RectRegion._P3);
				graphics.DrawLine(pen, RectRegion._P3, RectRegion._P4);
				graphics.DrawLine(pen, RectRegion._P4, RectRegion._P1);

				if (ShowCorners)
				{
					graphics.DrawRectangle(Pens.Magenta, RectRegion._P1.X, RectRegion._P1.Y, 2, 2);
					graphics.DrawRectangle(Pens.Magenta, RectRegion._P2.X, RectRegion._P2.Y, 2, 2);
					graphics.DrawRectangle(Pens.Magenta, RectRegion._P3.X, RectRegion._P3.Y, 2, 2);
					graphics.DrawRectangle(Pens.Magenta, RectRegion._P4.X, RectRegion._P4.Y, 2, 2);
				}

				// Display the label text
				float StartX = ScaleX(BoundingRect.Left) + 5;
				if (StartX < 0)
					StartX = 0;

				float StartY = ScaleY(BoundingRect.Top) - 25;   // -10, -10 too high for p1 and p2
				if (StartY < 0)
					StartY = 0;

				PointF StartPoint = new PointF(StartX, StartY);
				graphics.DrawString(LabelText, ProjectFonts.SelmerixDefaultFont12,
					Brushes.DarkGoldenrod, StartPoint);
			}
			catch (Exception ex)
			{
				// Drawing failures are logged together with the inputs and then rethrown, so the
				// paint error still reaches the caller.
				Trace.WriteLine(ex.Message);
				Trace.WriteLine("RectRegion: " + RectRegion);
				Trace.WriteLine("BoundingRect: " + BoundingRect);
				Trace.WriteLine("LabelText: " + (LabelText != null ? "'" + LabelText + "'" : "null"));
				Trace.WriteLine("ShowOutlined: " + ShowOutlined);
				Trace.WriteLine("ShowCorners: " + ShowCorners);
				throw;
			}
		}
		/// <summary>
		/// Computes scaled coordinate.
		/// </summary>
		/// <remarks>
		/// Computes scaled coordinate; however, if it's too small, set it to zero.
		/// </remarks>
		/// <param name="X">Coordinate to scale</param>
		/// <returns>Scaled coordinate</returns>
		private int ScaledXWithSafeLimits(int X)
		{
			int ScaledX = ScaleX(X);

			// Make sure scaled X is not too small
			if (ScaledX < 0)
				ScaledX = 0;

			return ScaledX;
		}
		/// <summary>
		/// Computes scaled coordinates.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Computes the scaled coordinate; however, if it's too small, set it to zero.
		/// </para>
		/// </remarks>
		/// <param name="Y">Coordinate to scale</param>
		/// <returns>Scaled coordinate</returns>
		private int ScaledYWithSafeLimits(int Y)
		{
			int ScaledY = ScaleY(Y);

			// Make sure scaled Y is not too small
			if (ScaledY < 0)
				ScaledY = 0;

			return ScaledY;
		}
		/// <summary>
		/// Label points with length 1, 2, and width.
		/// </summary>
		/// <param name="graphics">Graphics object to show on.</param>
		/// <param name="pen">Pen to use.</param>
		private void LabelPoints(Graphics graphics, Pen pen, _RibbonRectangleData RectangleDef)
		{
			// LabelPoints is passed _Region, the unoriented coordinates, while the nodes are
			// placed from _OrientedRegion. The labels therefore line up with the nodes only when
			// the orientation is 0.
			float StartX = ScaledXWithSafeLimits(RectangleDef._EndPoint1X +
				_CurrentCenterX) + 5;
			float StartY = ScaledYWithSafeLimits(RectangleDef._EndPoint1Y +
				_CurrentCenterY) - 5;

			PointF StartPoint = new PointF(StartX, StartY);
			graphics.DrawString(GetText("@E1"), ProjectFonts.SelmerixDefaultFont12,
				Brushes.DarkGoldenrod, StartPoint);

			StartX = ScaledXWithSafeLimits(RectangleDef._EndPoint2X +
				_CurrentCenterX) + 5;
			StartY = ScaledYWithSafeLimits(RectangleDef._EndPoint2Y +
				_CurrentCenterY) - 5;

			StartPoint = new PointF(StartX, StartY);
			graphics.DrawString(GetText("@E2"),ProjectFonts.SelmerixDefaultFont12,
				Brushes.DarkGoldenrod, StartPoint);

			int xPos, yPos;
			ComputeWidthNodePosition(RectangleDef, out xPos, out yPos);

			StartX = ScaledXWithSafeLimits(xPos) - 5;
			StartY = ScaledYWithSafeLimits(yPos) + 5;

			StartPoint = new PointF(StartX, StartY);
			graphics.DrawString(GetText("@H"), ProjectFonts.SelmerixDefaultFont12,
				Brushes.DarkGoldenrod, StartPoint);
		}
		/// <summary>
		/// Creates scaled region from unscaled region.
		/// </summary>
		/// <param name="ScaledRect">Unscaled region to pass in, and scaled to pass back
		/// out</param>
		/// <param name="UnscaledRect">Coordinates to scale from</param>
		private void ScaleRegion(FourPointRectangle ScaledRect,
			FourPointRectangle UnscaledRect)
		{
			ScaledRect._P1.X = ScaleX(UnscaledRect._P1.X);
			ScaledRect._P1.Y = ScaleY(UnscaledRect._P1.Y);
			ScaledRect._P2.X = ScaleX(UnscaledRect._P2.X);
			ScaledRect._P2.Y = ScaleY(UnscaledRect._P2.Y);
			ScaledRect._P3.X = ScaleX(UnscaledRect._P3.X);
			ScaledRect._P3.Y = ScaleY(UnscaledRect._P3.Y);
			ScaledRect._P4.X = ScaleX(UnscaledRect._P4.X);
			ScaledRect._P4.Y = ScaleY(UnscaledRect._P4.Y);
		}

		/// <summary>
		/// Draw the region.
		/// </summary>
		/// <param name="graphics">Window to draw with.</param>
		/// <param name="pen">Pen to use.</param>
		protected override void PaintRegion(Graphics graphics, Pen pen)
		{
			FourPointRectangle ScaledRect = new FourPointRectangle();

			// Create scaled region
			ScaleRegion(ScaledRect, _DisplayRegion);

			// Corners are always shown. The outline depends only on _IsActive, and the values set
			// here are overwritten in both branches.
			bool ShowOutlined = true;
			bool ShowCorners = true;

			// Determine if target should have emphasis box
			if (_IsActive)
			{
				ShowOutlined = true;
				using (Pen blackPen = new Pen(pen.Color))
				{
					DisplayRegion(graphics, blackPen,
						ScaledRect, _Rect,
						GetText("@Region {0}", 1),	// Drawing R0 - R3 to be consistent
						ShowOutlined, ShowCorners);
				}
			}
			else
			{
				ShowOutlined = false;
				DisplayRegion(graphics, Pens.Magenta,
					ScaledRect, _Rect,
					GetText("@Region {0}", 1),		// Drawing R0 - R3 to be consistent
					ShowOutlined, ShowCorners);
			}

			// Label up the region being measured
			if (_IsActive && _EnableSizing)
				LabelPoints(graphics, pen, _Region);
		}

		/// <summary>
		/// Call when the target overlay needs to be drawn on the screen.
		/// </summary>
		/// <param name="sender">Control on which overlay is to be drawn.</param>
		/// <param name="e">States which part of the control is to be drawn.</param>
		protected override void PaintHandler(Object sender, PaintEventArgs e)
		{
			// Draw varying region if visible
			if (_Visible)
			{
				using (Pen ThePen = new Pen(RegionOverlay._Color))
				{
					PaintRegion(e.Graphics, ThePen);
				}
			}
			// Draw Handles (scaled)
			if (_Visible && _IsActive && _Nodes != null && _EnableSizing)
			{
				using (Pen pen = new Pen(RegionOverlay._NodeColor))
				{
					Rectangle[] scaled_nodes = new Rectangle[_Nodes.Length];

					for (int ii = 0; ii < _Nodes.Length; ii++)
					{
						// The handle is centered using _NodeDrawSize, but its size comes from the
						// node rectangle's own Width and Height, which are
						// RegionOverlay._NodeSize. The two are both 8, so the handle is centered.
						scaled_nodes[ii] = new Rectangle(
							(ScaleX(_Nodes[ii].X)) - _NodeDrawSize / 2,
							(ScaleY(_Nodes[ii].Y)) - _NodeDrawSize / 2,
							_Nodes[ii].Width, _Nodes[ii].Height);
					}

					// Need this extra Rectangle since the way I
					// have it drawn, it just looks like lines
					e.Graphics.DrawRectangles(pen, scaled_nodes);
				}
			}
		}

		/// <summary>
		/// Move a region on the screen by a certain amount in each direction.
		/// </summary>
		/// <param name="DeltaX">Number of pixels to move in X direction.</param>
		/// <param name="DeltaY">Number of pixels to move in Y direction.</param>
		protected override void MoveRegion(int DeltaX, int DeltaY)
		{
			// Move the region
			_OrientedRegion._EndPoint1X += DeltaX;
			_OrientedRegion._EndPoint2X += DeltaX;
			_OrientedRegion._EndPoint1Y += DeltaY;
			_OrientedRegion._EndPoint2Y += DeltaY;

			OrientFromScreen();

			UpdateNodes(false);
			_Control.Invalidate();
		}

		/// <summary>
		/// Resizes region from the selected node and shows the update.
		/// </summary>
		/// <param name="DeltaX">Number of pixels to move in X direction.</param>
		/// <param name="DeltaY">Number of pixels to move in Y direction.</param>
		protected override void ResizeRegion(int DeltaX, int DeltaY)
		{
			if (DeltaX != 0 || DeltaY != 0)
			{
				// Do resizing from nodes
				switch (_Node)
				{
					case P1Node:
						_OrientedRegion._EndPoint1X += DeltaX;
						_OrientedRegion._EndPoint1Y += DeltaY;
						break;

					case P2Node:
						_OrientedRegion._EndPoint2X += DeltaX;
						_OrientedRegion._EndPoint2Y += DeltaY;
						break;

					case WidthNode:
						// Width is clamped to at least 1, so dragging the width node past the axis
						// cannot make the width zero or negative.
						_OrientedRegion._Width += DeltaWidthChange(_OrientedRegion, DeltaX, DeltaY);
						if (_OrientedRegion._Width < 1)
							_OrientedRegion._Width = 1;
						break;

					default:
						break;	// No update if not a resizing node
				}
			}
			// This runs even when both deltas are zero, so a zero-length drag still round-trips
			// through the orientation and redraws.
			OrientFromScreen();
			UpdateNodes(false);
			_Control.Invalidate();						// show updates
		}

		/// <summary>
		/// Handler called when the mouse buttons are released.
		/// </summary>
		/// <param name="sender">Control firing the events.</param>
		/// <param name="e">Provides information on the event.</param>
		protected override void
			MouseUpHandler(Object sender, MouseEventArgs e)
		{
			// This event should only happen if the mouse was pressed
			if (_Visible)
			{
				// Clean up any states we've been in
				if (_IsMove || _IsResize)
				{
					_IsMove = false;
					_IsResize = false;
					// The flag is true only while RegionChanged handlers run, so a handler can
					// tell a change made here from one the host made through _Region or Rect.
					_ChangedInOverlay = true;
					OnRegionChanged(new EventArgs());
					_ChangedInOverlay = false;
				}
			}
		}

		/// <summary>
		/// Check specific render condition.
		/// </summary>
		/// <param name="e">Mouse arguments.</param>
		protected override void SpecificMouseDownHandler(MouseEventArgs e)
		{
			UpdateNodes(false);

			// The index is always 0 because this overlay holds a single region.
			if (RegionSelected != null && _IsActive)
				RegionSelected(0);
		}

		/// <summary>
		/// Update the cursor depending on the mouse position.
		/// </summary>
		/// <param name="e">Mouse arguments.</param>
		protected override void ChangeCursor(MouseEventArgs e)
		{
			// Get the unscaled coordinates
			int mouseX = UnScaleX(e.X);
			int mouseY = UnScaleY(e.Y);

			// Grow the rectangle by half the width/height of the
			// handles, so we can "hover" over the handle.
			Rectangle grown = new Rectangle(
				_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
			// The hit box is grown by half a node on each side, so handles that sit on or just
			// outside the bounding box can still be grabbed.
			grown.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

			// See if the cursor is inside that grown rectangle
			if (mouseX > grown.Left && mouseX < grown.Right &&
				mouseY > grown.Top && mouseY < grown.Bottom)
			{
				// Check nodes
				CheckNodes(e);

				// Mouse cursor is within the region
				switch (_Node)
				{
					case P1Node:
					case P2Node:
						SetControlCursor(Cursors.SizeAll);
						break;

					case WidthNode:
						SetControlCursor(Cursors.SizeAll);
						break;

					default:
						SetControlCursor(_EnableCenter ? Cursors.Hand : Cursors.Default);
						break;
				}
			}
			else
			{
				// Mouse cursor is outside the region
				SetControlCursor(Cursors.Default);
			}
		}
	}
}
