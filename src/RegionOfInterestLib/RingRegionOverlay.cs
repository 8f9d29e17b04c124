using System;
using System.Drawing;
using System.Windows.Forms;
using LimitsLib.Constraints2;

namespace RegionOfInterestLib
{
	/// <summary>
	/// Summary description for RingRegionOverlay.
	/// </summary>
	public class RingRegionOverlay : RegionOverlay
	{
		#region Local variables 
		/// <summary>
		/// Indices into _Nodes. The four sizing handles come first and the four angle handles
		/// follow, and PaintHandler relies on that order when it splits the array at SizeNodes.
		/// </summary>
		private const int North = 0;
		private const int East = 1;
		private const int South = 2;
		private const int West = 3;
		private const int StartAngleInner = 4;
		private const int StartAngleOuter = 5;
		private const int StopAngleInner = 6;
		private const int StopAngleOuter = 7;
		private const int DefinedNodes = 8;
		private const int SizeNodes = 4;
		private const int AngleNodes = DefinedNodes - SizeNodes;
	
		/// <summary>
		/// Once the AdaptiveModeOffset setter sets this, nothing in this class clears it, so
		/// MoveRegion stays disabled from then on.
		/// </summary>
		private bool m_bInAdaptiveMode = false;	
		private short m_iAdaptiveModeOffset = 0;
		private enum AngleDirection { BeforeClosest, CurrentClosest, AfterClosest };

		private Scalar m_xOffset;							// constrained x-center
		private Scalar m_yOffset;							// constrained y-center
		private int m_orientedXOffset;						// orient x-center
		private int m_orientedYOffset;						// orient y-center

		private double _OrientAngleUsed = -1;
					
		private Scalar m_innerRadius;						// constrained inner radius
		private Scalar m_thickness;							// constrained ring thickness
		private Scalar m_startAngle;						// constrained start angle
		private Scalar m_stopAngle;							// constrained stop angle

		private bool m_arcsEnabled;							// are ROI arcs enabled?
		private int m_arcsSegmentCount;						// number of arc segments - up to 360
		private int m_arcToDisplay;							// index of the arc to display
		private int m_arcsSelected;							// current index of the arc selected

		private bool _InnerIsActive;						// Determines if the inner radius is the radius being actively changed, or the outer radius.
		private Rectangle _InnerRect = new Rectangle();		//Current rectangle representing the inner radius

		private bool disposed = false;						// to detect redundant calls
		#endregion

		#region public properties
		/// <summary>
		/// Setting this, even to zero, switches the overlay into adaptive mode, rebuilds the
		/// handles and marks the overlay active.
		/// </summary>
		public short AdaptiveModeOffset		//One millimeter separate outer and inner radius in Adaptive mode to avoid overlayed handles
		{
			get
			{
				return m_iAdaptiveModeOffset;
			}
			set
			{
				m_bInAdaptiveMode = true;
				m_iAdaptiveModeOffset = value;
				UpdateNodes(true);
				_Control.Invalidate();
				_IsActive = true;
			}
		}

		/// <summary>
		/// Reads the projected value of the constraint and writes the raw value, so a read straight
		/// after a write can return a different, constrained number.
		/// </summary>
		public int _XOffset
		{
			get { return (int) m_xOffset._PValue; }
			set { m_xOffset._Value = value; }
		}

		public int _YOffset
		{
			get { return (int) m_yOffset._PValue; }
			set { m_yOffset._Value = value; }
		}

		public int _OrientedXOffset
		{
			get { return this.m_orientedXOffset; }
			set { this.m_orientedXOffset = value; }
		}

		public int _OrientedYOffset
		{
			get { return this.m_orientedYOffset; }
			set { this.m_orientedYOffset = value; }
		}

		/// <summary>
		/// Each write rebuilds the handles, because the handle positions depend on both radii.
		/// </summary>
		public int _InnerRadius
		{
			get { return (int) m_innerRadius._PValue; }
			set
			{
				m_innerRadius._Value = value;
				UpdateNodes(false);
			}
		}

		/// <summary>
		/// The outer radius is not stored; it is always inner radius plus thickness, so resizing
		/// the outer ring means changing the thickness.
		/// </summary>
		public int _OuterRadius
		{
			get { return _InnerRadius + _Thickness; }
		}

		public int _Thickness
		{
			get { return (int) m_thickness._PValue; }
			set
			{
				m_thickness._Value = value;
				UpdateNodes(false);
			}
		}

		/// <summary>
		/// The value is clamped to decimal range before it is stored in the constraint.
		/// </summary>
		public double _StartAngle
		{
			get { return (double) m_startAngle._PValue; }
			set { m_startAngle._Value = Misc.Math.Math.ClampToDecimal(value); }
		}

		public double _StopAngle
		{
			get { return (double) m_stopAngle._PValue; }
			set { m_stopAngle._Value = Misc.Math.Math.ClampToDecimal(value); }
		}

		public bool _ArcsEnabled
		{
			get { return m_arcsEnabled; }
			set { m_arcsEnabled = value; }
		}

		public int _ArcSegmentCount
		{
			get { return this.m_arcsSegmentCount; }
			set { this.m_arcsSegmentCount = value; }
		}

		public int _ArcToDisplay
		{
			get { return this.m_arcToDisplay; }
			set
			{
				this.m_arcToDisplay = value;
				_Control.Invalidate();
			}
		}

		/// <summary>
		/// Setting this raises RegionSelected on every write, even when the index does not change.
		/// </summary>
		public int _ArcSelected
		{
			get { return this.m_arcsSelected; }
			set
			{
				this.m_arcsSelected = value;
				if (RegionSelected != null)
				{ 
					RegionSelected(this.m_arcsSelected);
				}
			}
		}
		
		/// <summary>
		/// Each read can re-run the rotation, and through it UpdateNodes, when the image
		/// orientation has changed since the last read.
		/// </summary>
		private int _CenterX
		{
			get 
			{
				this.OrientToScreen();
				return this._CurrentCenterX + this._OrientedXOffset;
			}
			
		}

		private int _CenterY
		{
			get 
			{
				this.OrientToScreen();
				return _CurrentCenterY + this._OrientedYOffset;
			}
		}		
		#endregion

		public RingRegionOverlay(Control control,
			Scalar xOffset, Scalar yOffset,
			Scalar innerRadius, Scalar thickness,
			Scalar startAngle, Scalar stopAngle,
			Size unscaledImageBoxSize)
		{
			_Control = control;
			this.InitializeScaling(_Control, unscaledImageBoxSize);

			// The node size is a static on the base class, so this value applies to every overlay,
			// not just this one.
			RegionOverlay._NodeSize = 8;		//Override node size.

			m_xOffset = xOffset;				//original unscaled values used within the reposition routines
			m_yOffset = yOffset;
			m_innerRadius = innerRadius;
			m_thickness = thickness;
			m_startAngle = startAngle;
			m_stopAngle = stopAngle;			
			// Starting at -1 makes the first OrientToScreen call rotate the offsets even when the
			// orientation is unchanged.
			_OrientAngleUsed = -1;				// initial angle used is -1 to force an orientation translate

			this.OrientToScreen();				// update the orientation prior to region display
			_Visible = true;
			_IsActive = false;
			_InnerIsActive = false;				// This sets the selected active state to the Outer ring radius.
			// The nodes must exist before UpdateNodes runs, because it writes into all eight
			// entries.
			_Nodes = new Rectangle[DefinedNodes];
			for (int i = 0; i < _Nodes.Length; i++)
			{
				_Nodes[i].Width = RegionOverlay._NodeSize;
				_Nodes[i].Height = RegionOverlay._NodeSize;
			}

			UpdateNodes(false);

			// Handlers are registered last, so a constraint change during construction does not
			// reach a half-built overlay.
			this.Attach();
			this.RegisterHandlers();
		}

		/// <summary>
		/// Register for event when a projectable property is changed.
		/// </summary>
		private void RegisterHandlers()
		{									// register a trap for variable changes
			m_xOffset._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
			m_yOffset._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
			m_innerRadius._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
			m_thickness._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
			m_startAngle._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
			m_stopAngle._ProjectedValueChanged +=
				new EventHandler(Event_ConstrainedValueChanged);
		}

		/// <summary>
		/// Each removal uses a new delegate over the same method, which removes the handler that
		/// RegisterHandlers added.
		/// </summary>
		private void UnRegisterHandlers()
		{
			m_xOffset._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
			m_yOffset._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
			m_innerRadius._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
			m_thickness._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
			m_startAngle._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
			m_stopAngle._ProjectedValueChanged -=
				new EventHandler(Event_ConstrainedValueChanged);
		}

		/// <summary>
		/// Remove the controller from the next cycle.
		/// </summary>
		public override void Remove()
		{
			UnRegisterHandlers();
			base.Remove();
		}

		/// <summary>
		/// Any projected change to a constraint moves the handles and repaints the control.
		/// </summary>
		private void Event_ConstrainedValueChanged(object sender, EventArgs e)
		{
			this.UpdateNodes(false);

			this._Control.Invalidate();
		}

		protected override void UpdateNodes(bool RegistrationChanged)
		{
			// The sizing handles follow whichever ring is being edited, pushed out by the adaptive
			// offset.
			int iOuterRadius = _InnerIsActive ? _InnerRadius : _OuterRadius;
			iOuterRadius += this.AdaptiveModeOffset;

			int cx = this._CenterX;	//Get the updated scaled coordinates
			int cy = this._CenterY;

			if (_EnableSizing)
			{
				_Nodes[North].X = cx - RegionOverlay._NodeSize / 2;
				_Nodes[North].Y = cy - iOuterRadius - RegionOverlay._NodeSize / 2;

				_Nodes[East].X = cx + iOuterRadius - RegionOverlay._NodeSize / 2;
				_Nodes[East].Y = cy - RegionOverlay._NodeSize / 2;

				_Nodes[South].X = cx - RegionOverlay._NodeSize / 2;
				_Nodes[South].Y = cy + iOuterRadius - RegionOverlay._NodeSize / 2;

				_Nodes[West].X = cx - iOuterRadius - RegionOverlay._NodeSize / 2;
				_Nodes[West].Y = cy - RegionOverlay._NodeSize / 2;
			}
			else
			{							//Don't place sizing handles if we can't sizing the overlay anyway
				// A position of -1 keeps the sizing handles out of the drawn area when sizing is
				// off.
				_Nodes[North].X = -1;
				_Nodes[North].Y = -1;

				_Nodes[East].X = -1;
				_Nodes[East].Y = -1;

				_Nodes[South].X = -1;
				_Nodes[South].Y = -1;

				_Nodes[West].X = -1;
				_Nodes[West].Y = -1;
			}

			UpdateAngleNodes();

			// These rectangles use the true radii without the adaptive offset. Hit testing and arc
			// drawing read them.
			_Rect = new Rectangle(
				cx - _OuterRadius,
				cy - _OuterRadius,
				2 * _OuterRadius,
				2 * _OuterRadius);

			//Set the inner radius rectangle.
			_InnerRect = new Rectangle(
				cx - _InnerRadius,
				cy - _InnerRadius,
				2 * _InnerRadius,
				2 * _InnerRadius);
	}

		protected override void PaintHandler(object sender, PaintEventArgs e)
		{
			// draw region
			if (_Visible)
			{
				using (Pen pen = new Pen(RegionOverlay._Color))
				{
					this.PaintRegion(e.Graphics, pen);
				}
			}

			// draw node rectangle
			if (_Visible && _IsActive && _Nodes != null && _EnableSizing)
			{
				using (Pen pen = new Pen(RegionOverlay._NodeColor))
				{
					// Sizing node rectangles
					Rectangle[] rects = new Rectangle[SizeNodes];
					for (int i = 0; i < SizeNodes; i++)
					{
						// Only the position is scaled; the width and height keep the fixed node
						// size in screen pixels.
						rects[i].X = this.ScaleX(_Nodes[i].X);
						rects[i].Y = this.ScaleY(_Nodes[i].Y);
						rects[i].Width = _Nodes[i].Width;
						rects[i].Height = _Nodes[i].Height;
					}
					e.Graphics.DrawRectangles(pen, rects);
				}

				// Angular node rectangles
				using (Pen pen = new Pen(Color.Blue))
				{
					Rectangle[] rects = new Rectangle[AngleNodes];
					for (int nodeIdx = 0; nodeIdx < AngleNodes; nodeIdx++)
					{
						int i = nodeIdx + SizeNodes;

						rects[nodeIdx].X = this.ScaleX(_Nodes[i].X);
						rects[nodeIdx].Y = this.ScaleY(_Nodes[i].Y);
						rects[nodeIdx].Width = _Nodes[i].Width;
						rects[nodeIdx].Height = _Nodes[i].Height;
					}
					e.Graphics.DrawRectangles(pen, rects);
				}
			}
		}

		/// <summary>
		/// Convert from logical to screen offsets.
		/// </summary>
		/// <remarks>
		/// Rotates the logical offset values to screen coordinates.
		/// </remarks>
		protected override void OrientToScreen()
		{
			// At zero rotation the offsets are copied on every call; the cache below is not used.
			if (_CurrentOrientation == 0.0)
			{
				_OrientAngleUsed = 0;
				this._OrientedXOffset = this._XOffset;
				this._OrientedYOffset = this._YOffset;

				return;					//trivial case vertical orientation - no need to translate
			}

			// This caches the last angle used. _OrientAngleUsed is set before UpdateNodes runs, so
			// the _CenterX reads inside it do not rotate again.
			if (_OrientAngleUsed != _CurrentOrientation)
			{							//check if we need to translate coordinates
				double theta;
				// Acos(0) / 90 is (pi/2) / 90, which is pi/180.
				double deg2rad = Math.Acos(0.0) / 90;
				theta = _CurrentOrientation * deg2rad;

				// This is a standard 2-D rotation by theta. Adding 0.5 before the int cast rounds
				// the result.
				this._OrientedXOffset = (int) 
					((this._XOffset*Math.Cos(theta)-
					this._YOffset*Math.Sin(theta))+0.5);
				this._OrientedYOffset = (int) 
					(this._XOffset*Math.Sin(theta)+
					this._YOffset*Math.Cos(theta)+0.5);

				_OrientAngleUsed = _CurrentOrientation;
				UpdateNodes(false);
			}
		}

		/// <summary>
		/// Convert from screen to logical offsets.
		/// </summary>
		protected override void OrientFromScreen()
		{
			int new_XOffset, new_YOffset;

			if (_CurrentOrientation == 0.0)
			{
				new_XOffset = this._OrientedXOffset;
				new_YOffset = this._OrientedYOffset;
			}	//trivial case vertical orientation - no need to translate
			else							//transformation is inverse clockwise 90-deg, therefore no one-to-one calculations
			{
				double theta;
				double deg2rad = Math.Acos(0.0) / 90;
				// Rotating by 360 minus the orientation undoes the screen rotation. For example,
				// 90 becomes 270.
				double invAngle = (_CurrentOrientation * (-1)) + 360;
				theta = invAngle * deg2rad;

				new_XOffset = (int) 
					((this._OrientedXOffset*Math.Cos(theta)-
					this._OrientedYOffset*Math.Sin(theta))+0.5);
				new_YOffset = (int) 
					(this._OrientedXOffset*Math.Sin(theta)+
					this._OrientedYOffset*Math.Cos(theta)+0.5);
			}

			// Writing back into the constraints can clamp these values, and the clamped result is
			// what _XOffset returns.
			this._XOffset = new_XOffset;
			this._YOffset = new_YOffset;
		}

		/// <summary>
		/// Select a sensor ROI
		/// </summary>
		/// <param name="MouseX">Mouse X coordinate</param>
		/// <param name="MouseY">Mouse Y coordinate</param>
		private void SelectRegion(int MouseX, int MouseY)
		{
			// Here deg2rad works out to 180/pi, so Angle is in degrees in the range -180 to 180.
			double rad2deg = Math.Acos(0.0) / 90;
			double deg2rad = 1 / rad2deg;
			double xDelta = _CenterX - MouseX;
			double yDelta = _CenterY - MouseY;
			double Angle = Math.Atan2(xDelta, yDelta) * deg2rad;
			// Dividing by zero arc segments gives infinity here. The loop below does not run in
			// that case.
			double fDegreeInc = 360.0 / _ArcSegmentCount;
			
			double iDistance = Math.Sqrt(xDelta * xDelta + yDelta * yDelta);

			// A click counts as on the ring if it is within 5 pixels of the inner or outer circle,
			// or anywhere between them.
			if (iDistance >= _InnerRadius - 5 && iDistance <= _OuterRadius + 5)
			{
				// This maps the Atan2 result onto 0 to 360. For example, 90 becomes 270, and -90
				// becomes 90.
				if (Angle > 0)
					{
					Angle = 360 - Angle;
				}
				else
				{
					Angle = Angle * -1;
				}
				
				// Get the angle
				if (m_arcsEnabled)
				{
					// Every segment is tested. When segments overlap, the highest matching index
					// wins, and each match raises RegionSelected again.
					for (int iIndex = 0; iIndex < _ArcSegmentCount; iIndex ++)
					{
						double iOffset = fDegreeInc * iIndex;
						double iAngularStart = _StartAngle + iOffset;
						double iAngularStop = _StopAngle + iOffset;

						double fOrientStartAngle = OrientAngle(iAngularStart);
						double fOrientStopAngle = OrientAngle(iAngularStop);

						// The segment wraps through zero, for example from 350 to 10, so it is
						// tested as two ranges.
						if (fOrientStartAngle > fOrientStopAngle)  //Cross the zero degree
						{
							if (Angle >= fOrientStartAngle && Angle <= 360) _ArcSelected = iIndex;
							if (Angle >= 0 && Angle <= fOrientStopAngle) _ArcSelected = iIndex;
						}
						else
						{
							if (Angle >= fOrientStartAngle && Angle <= fOrientStopAngle) _ArcSelected = iIndex;
						}
					}
				}
				else
				{
					_ArcSelected = 0;
				}
			}		
		}

		/// <summary>
		/// Update the angle handles.
		/// </summary>
		private void UpdateAngleNodes()
		{
			if (!(_ArcsEnabled && _EnableSizing))
			{
				// A position of -50 keeps the angle handles off the drawn area when arcs or sizing
				// are off.
				_Nodes[StartAngleInner].X = -50;	//If we are not enabling arcs..return without update
				_Nodes[StartAngleInner].Y = -50;

				_Nodes[StartAngleOuter].X = -50;
				_Nodes[StartAngleOuter].Y = -50;

				_Nodes[StopAngleInner].X = -50;
				_Nodes[StopAngleInner].Y = -50;

				_Nodes[StopAngleOuter].X = -50;
				_Nodes[StopAngleOuter].Y = -50;

				return;
			}

			int cx = this._CenterX;	// use scaled coordinates
			int cy = this._CenterY;

			double dAngle;		// local angle variable used to convert from orientation
			double deg2rad = Math.Acos(0.0) / 90;

			// convert from the system angular reference (towards positive x-axis)
			// to compass convention (towards north)
			double iAngleFromStart = (360 + 180) - OrientAngle(_StartAngle);
			double iAngleFromEnd = (360 + 180) - OrientAngle(_StopAngle);

			// Make sure the angles are end at 360.
			int inodeNudge = RegionOverlay._NodeSize / 2;

			// One subtraction is enough, because OrientAngle returns a value from 0 to 360, so
			// this sum lies from 180 to 540.
			if (iAngleFromStart > 360) iAngleFromStart -= 360;
			if (iAngleFromEnd > 360) iAngleFromEnd -= 360;

			//Start angle nodes (arc)
			dAngle = iAngleFromStart * deg2rad;
			_Nodes[StartAngleInner].X = (int) (cx + Math.Sin(dAngle) * this._InnerRadius + 0.5) - inodeNudge;
			_Nodes[StartAngleInner].Y = (int) (cy + Math.Cos(dAngle) * this._InnerRadius + 0.5) - inodeNudge;
			
			_Nodes[StartAngleOuter].X = (int) (cx + Math.Sin(dAngle) * this._OuterRadius + 0.5)-inodeNudge;
			_Nodes[StartAngleOuter].Y = (int) (cy + Math.Cos(dAngle) * this._OuterRadius + 0.5)-inodeNudge;

			//Stop angle nodes (arc)
			dAngle = iAngleFromEnd * deg2rad;
			_Nodes[StopAngleInner].X = (int) (cx + Math.Sin(dAngle) * this._InnerRadius + 0.5)-inodeNudge;
			_Nodes[StopAngleInner].Y = (int) (cy + Math.Cos(dAngle) * this._InnerRadius + 0.5)-inodeNudge;

			_Nodes[StopAngleOuter].X = (int) (cx + Math.Sin(dAngle) * this._OuterRadius + 0.5)-inodeNudge;
			_Nodes[StopAngleOuter].Y = (int) (cy + Math.Cos(dAngle) * this._OuterRadius + 0.5)-inodeNudge;
		}

		private double P2PDistance(double P1X, double P1Y, double P2X, double P2Y)
		{
			double P1toP2distance = 0;
			double xDsq = Math.Abs(P1X - P2X);
			double yDsq = Math.Abs(P1Y - P2Y);
			P1toP2distance = Math.Sqrt(xDsq * xDsq + yDsq * yDsq);
			return P1toP2distance;
		}

		private double OrientAngle(double Angle)
		{
			Angle = Angle + this._CurrentOrientation;
			return	MakeAngleSafe(Angle);
		}

		private double UnorientAngle(double Angle)
		{
			Angle = Angle - this._CurrentOrientation;
			return MakeAngleSafe(Angle);
		}

		/// <summary>
		/// Only one wrap is corrected, so the result lands in 0 to 360 only for inputs above -360
		/// and up to 720.
		/// </summary>
		private double MakeAngleSafe(double Angle)
		{
			// Make sure the angle is nonnegative.  
			// Less code than the formerly used
			// Mod operator. Plus the mod operator in vb.net
			// returns negative angles.
			if (Angle > 360) Angle = Angle - 360;
			
			if(Angle < 0)Angle = Angle + 360;
			return Angle;

		}

		/// <summary>
		/// This walks the angle in 0.1 degree steps toward the point (XPos + DeltaX, YPos + DeltaY)
		/// on the chosen circle. It returns the angle, truncated to one decimal place, where the
		/// distance to that point stops falling.
		/// </summary>
		private double GetNearestAngle(bool InnerPoint, double CurrentAngle, int XPos, int YPos, int DeltaX, int DeltaY)
		{
			double NAngle = CurrentAngle;
			double tNAngle = CurrentAngle;
			double dAngle;
			double deg2rad = Math.Acos(0.0) / 90;
			double compassAngle;

			const double minAngleChange = 0.1;
			double Angle2Use = minAngleChange;
			int	ix0 = this._CenterX;	// use scaled coordinates
			int	iy0 = this._CenterY;

			int iRadius = this._InnerRadius;

			bool found = false;

			double ptX = XPos + DeltaX;	//Use the mouse delta and current node point to find desired location
			double ptY = YPos + DeltaY;

			double ptX2 = 0;
			double ptY2 = 0;

			double distance = 0;
			double currentDistance = 0;

			AngleDirection Direction = AngleDirection.CurrentClosest;

			// When the mouse has not moved, the current angle is returned unchanged.
			if (DeltaX == 0 && DeltaY == 0)
			{
				found = true;
			}

			if (!found)
			{
				if (InnerPoint)
				{
					iRadius = _InnerRadius;
				}
				else
				{
					iRadius = _OuterRadius;
				}

				//Compute the distance of the current point and its two neighbours to ptxy
				//use closest point
				//if different point select direction and step the angle minus/plus .1 degrees

				//Current angle calcs.
				compassAngle = (450+90) - MakeAngleSafe(CurrentAngle);
				dAngle = compassAngle * deg2rad;
				ptX2 = ix0 + Math.Sin(dAngle) * iRadius;
				ptY2 = iy0 + Math.Cos(dAngle) * iRadius;
				currentDistance = P2PDistance(ptX, ptY, ptX2, ptY2);

				//FINDING the MINUS point here
				compassAngle = (450+90) - MakeAngleSafe(CurrentAngle - minAngleChange);
				dAngle = compassAngle * deg2rad;
				ptX2 = ix0 + Math.Sin(dAngle) * iRadius;
				ptY2 = iy0 + Math.Cos(dAngle) * iRadius;
				double minusDistance = P2PDistance(ptX, ptY, ptX2, ptY2);

				//FINDING the PLUS point here
				compassAngle = (450+90) - MakeAngleSafe(CurrentAngle + minAngleChange);
				dAngle = compassAngle * deg2rad;
				ptX2 = ix0 + Math.Sin(dAngle) * iRadius;
				ptY2 = iy0 + Math.Cos(dAngle) * iRadius;
				double plusDistance = P2PDistance(ptX, ptY, ptX2, ptY2);

				// The current angle wins ties. A step is taken only when a neighbour is strictly
				// closer.
				if (currentDistance <= minusDistance && currentDistance <= plusDistance)
				{
					Direction = AngleDirection.CurrentClosest;
					found = true;
				}

				if (minusDistance < currentDistance && minusDistance <= plusDistance)
				{
					Direction = AngleDirection.BeforeClosest;
					distance = minusDistance;
					NAngle = MakeAngleSafe(CurrentAngle - minAngleChange);
					Angle2Use = -minAngleChange;
				}

				if (plusDistance < currentDistance && plusDistance <= minusDistance)
				{
					Direction = AngleDirection.AfterClosest;
					distance = plusDistance;
					NAngle = MakeAngleSafe(CurrentAngle + minAngleChange);
					Angle2Use = minAngleChange;
				}
			}

			if (!found)
			{
				switch (Direction)
				{
					case AngleDirection.BeforeClosest:
					case AngleDirection.AfterClosest:
						int iCount = 0;
						//Keep stepping the angle in the chosen direction until it converges.

						while(!found)
						{
							//INCREMENT OR DECREMENT TO START OF CONVERGENCE
							NAngle = NAngle + Angle2Use;
							compassAngle = (450+90) - MakeAngleSafe(NAngle);
							dAngle = compassAngle * deg2rad;
							ptX2 = ix0 + Math.Sin(dAngle) * iRadius;
							ptY2 = iy0 + Math.Cos(dAngle) * iRadius;
							currentDistance = P2PDistance(ptX, ptY, ptX2, ptY2);

							if (currentDistance >= distance)
							{
								double DiffX = Math.Abs(ptX - ptX2);
								double DiffY = Math.Abs(ptY - ptY2);
								if (DiffX > .5 || DiffY > .5)
								{
									found = true;
									NAngle = NAngle - Angle2Use;
								}
								else
								{
									iCount = iCount + 1;
								}
							}
							distance = currentDistance;
						}

						// The int cast truncates toward zero, so 12.37 becomes 12.3 and -0.05
						// becomes 0.
						NAngle = ((int) (NAngle * 10)) / 10.0;
						tNAngle = MakeAngleSafe(NAngle);
						break;
					default:
						break;
				}

			}
			return tNAngle;
		}

		/// <summary>
		/// Show the center position on the image.
		/// </summary>
		private void ShowCenterRegion(Graphics graphics)
		{
		}

		protected override void PaintRegion(Graphics graphics, Pen pen)
		{
			// A negative centre means the offsets put the ring off the image, so nothing is drawn.
			if ((this._CenterX<0)||(this._CenterY<0)) return; 
														//don't draw the ROI if wrong coordinates
			int ix0 = this.ScaleX(this._CenterX);			//use scaled screen coordinates
			int iy0 = this.ScaleY(this._CenterY);
			// Both radii include the adaptive offset, but the arc rectangles r and r2 below do
			// not.
			int	iOuter = this.ScaleX(_OuterRadius + this.AdaptiveModeOffset);
			int iInner = this.ScaleX(_InnerRadius + this.AdaptiveModeOffset);

			if (!_Visible)
			{
				return;
			}

			this.ShowCenterRegion(graphics);

			// Paint outer and inner rings:
			Pen cpen;
			if (this._ArcsEnabled)
			{
				// Each call creates a new pen, disposed once the rings are drawn.
				cpen = new Pen(Color.LightBlue);
			}
			else
			{
				cpen = pen;
			}
			graphics.DrawEllipse(cpen, ix0-iOuter, iy0-iOuter,2*iOuter,2*iOuter);
			graphics.DrawEllipse(cpen, ix0-iInner, iy0-iInner,2*iInner,2*iInner);
			if (cpen != pen) cpen.Dispose();
			
			Point inner, outer;
			// Draw the arc:
			double rad2deg;
			if (this._ArcsEnabled)
			{
				// angular span of each segment:
				double fDegreeInc = 360.0 / _ArcSegmentCount;

				// for each segment draw the boundaries:
				for (int i = 0; i < _ArcSegmentCount; i ++)
				{
					Pen cpen2;
					if (i == this._ArcToDisplay)
					{
						cpen2 = pen;		//Restore to "Active" color when called as current
					}
					else
					{
						cpen2 = new Pen(Color.Magenta);
					}

					Pen npen;
					// Segment 0's boundary lines are drawn blue while sizing is on, so its dragged
					// edges can be told apart.
					if (i == 0 && _EnableSizing)
					{
						npen = new Pen(Color.Blue);	
					}
					else
					{
						npen = cpen2;	//Stay Magenta if not the current
					}
					double iOffset = fDegreeInc * i;
					double iAngularStart = _StartAngle + iOffset;	//NOTE: not using the local copy m_startAngle
										
					// Note start angle is "from east" coordinate way to match other systems.
					// compensate the arc drawing function so we can use 0-angle as North.
					float offset = (float) (this.OrientAngle(iAngularStart));
					// DrawArc measures angles clockwise from the x-axis, so 90 is subtracted to
					// match the angle convention used here.
					offset -= 90;
					if (offset< 0) offset += 360;
					float angle;
					// figure out the scan angle:
					if (_StartAngle < _StopAngle)
					{
						angle = (float)_StopAngle - (float)(_StartAngle);
					}
					else
					{
						angle = (float)_StopAngle + 360 - (float)_StartAngle;
					}

					Rectangle r = new Rectangle
						(new System.Drawing.Point(ScaleX(_Rect.X), ScaleY(_Rect.Y)),
						new System.Drawing.Size(ScaleX(_Rect.Width), ScaleY(_Rect.Height)));

					Rectangle r2 = new Rectangle
						(new System.Drawing.Point(ScaleX(_InnerRect.X), ScaleY(_InnerRect.Y)),
						new System.Drawing.Size(ScaleX(_InnerRect.Width), ScaleY(_InnerRect.Height)));

					// draw outer arc segments		
					graphics.DrawArc(cpen2, r, offset, angle);

					// draw inner arc segments		
					graphics.DrawArc(cpen2, r2, offset, angle);

					// draw lines between segments (start)
					double dAngle;
					int ssx, ssy;
					rad2deg = Math.Acos(0.0) / 90;
					
					double iAngleFromStart = (450 + 90) - this.OrientAngle(iAngularStart);
					// The stop line is placed at start plus sweep, not at _StopAngle, so it stays
					// in line with the drawn arc.
					double iAngleFromEnd = (450 + 90) - this.OrientAngle(iAngularStart + angle);

					if (iAngleFromStart > 360) iAngleFromStart -= 360;
					if (iAngleFromEnd > 360) iAngleFromEnd -= 360;
					
					dAngle = iAngleFromStart * rad2deg;
					ssx = (int)(ix0 + Math.Sin(dAngle) * iInner + 0.5);
					ssy = (int)(iy0 + Math.Cos(dAngle) * iInner + 0.5);
					inner = new Point(ssx,ssy);
					ssx = (int)(ix0 + Math.Sin(dAngle) * iOuter + 0.5);
					ssy = (int)(iy0 + Math.Cos(dAngle) * iOuter + 0.5);
					outer = new Point(ssx,ssy);
					graphics.DrawLine(npen, inner, outer);	//It's important to use Blue pen on the first segment

					// draw lines between segments (stop)
					dAngle = iAngleFromEnd * rad2deg;
					ssx = (int)(ix0 + Math.Sin(dAngle) * iInner + 0.5);
					ssy = (int)(iy0 + Math.Cos(dAngle) * iInner + 0.5);
					inner = new Point(ssx,ssy);
					ssx = (int)(ix0 + Math.Sin(dAngle) * iOuter + 0.5);
					ssy = (int)(iy0 + Math.Cos(dAngle) * iOuter + 0.5);
					outer = new Point(ssx,ssy);
					graphics.DrawLine(npen, inner, outer);

					if (npen != cpen2) npen.Dispose();
					if (cpen2 != pen) cpen2.Dispose();
				}
			}
		}

		protected override void  MoveRegion(int delta_x, int delta_y)
		{
			// In adaptive mode the centre cannot be dragged.
			if (!this.m_bInAdaptiveMode)
			{
				// The drag delta is applied in screen orientation and then rotated back into the
				// logical offsets.
				_OrientedXOffset += delta_x;		//work with oriented/scaled values
				_OrientedYOffset += delta_y;
				OrientFromScreen();
				UpdateNodes(false);
			}		
		}

		protected override void ResizeRegion(int delta_x, int delta_y)
		{
			int iInnerRadius = _InnerRadius;
			int iOuterRadius = _OuterRadius;
			bool Angles = false;
			double Angle2Use;

			int pt0 = RegionOverlay._NodeSize / 2;

			//Inner start angle node
			if (_Node == StartAngleInner)
			{
				Angles = true;
				// The handle's top-left corner plus half the node size gives its centre.
				// GetNearestAngle works on oriented angles, so the result is unoriented before it
				// is stored.
				Angle2Use = (GetNearestAngle(true, OrientAngle(_StartAngle),_Nodes[StartAngleInner].X + pt0, _Nodes[StartAngleInner].Y + pt0, delta_x, delta_y));
				Angle2Use  = UnorientAngle(Angle2Use);
				_StartAngle = Angle2Use;
			}

			//Outer start angle node
			if (_Node == StartAngleOuter)
			{
				Angles = true;
				Angle2Use = (GetNearestAngle(false, OrientAngle(_StartAngle), _Nodes[StartAngleOuter].X + pt0, _Nodes[StartAngleOuter].Y + pt0, delta_x, delta_y));
				Angle2Use  = UnorientAngle(Angle2Use);
				_StartAngle = Angle2Use;
			}

			//Inner stop angle node
			if (_Node == StopAngleInner)
			{
				Angles = true;
				Angle2Use = (GetNearestAngle(true, OrientAngle(_StopAngle), _Nodes[StopAngleInner].X + pt0, _Nodes[StopAngleInner].Y + pt0, delta_x, delta_y));
				Angle2Use  = UnorientAngle(Angle2Use);
				_StopAngle  = Angle2Use;
			}

			//Outer stop angle node
			if (_Node == StopAngleOuter)
			{
				Angles = true;
				Angle2Use = (GetNearestAngle(false, OrientAngle(_StopAngle),_Nodes[StopAngleOuter].X + pt0, _Nodes[StopAngleOuter].Y + pt0, delta_x, delta_y));
				Angle2Use  = UnorientAngle(Angle2Use);
				_StopAngle  = Angle2Use;
			}

			//Inner Radius if the inner ring is active
			if (_InnerIsActive)
			{
				// use North handle (currently same as South)
				if (_Node == North && iInnerRadius - delta_y > 0 && iInnerRadius - delta_y < iOuterRadius)
				{
					iInnerRadius-= delta_y;
				}
				if (_Node == South && iInnerRadius + delta_y > 0 && iInnerRadius + delta_y < iOuterRadius)
				{
					iInnerRadius+= delta_y ;
				}
				if (_Node == West && iInnerRadius - delta_x > 0 && iInnerRadius - delta_x < iOuterRadius)
				{
					iInnerRadius-= delta_x;
				}
				if (_Node == East && iInnerRadius + delta_x > 0 && iInnerRadius + delta_x < iOuterRadius)
				{
					iInnerRadius+= delta_x;
				}
			}
			else //Outer Radius if the outer ring is active
			{
				// use North handle (currently same as South)
				if (_Node == North && iOuterRadius - delta_y > iInnerRadius)
				{
					iOuterRadius -= delta_y;
				}
				if (_Node == South && iOuterRadius + delta_y > iInnerRadius)
				{
					iOuterRadius += delta_y;
				}
				if (_Node == West && iOuterRadius - delta_x > iInnerRadius)
				{
					iOuterRadius -= delta_x;
				}
				if (_Node == East && iOuterRadius + delta_x > iInnerRadius)
				{
					iOuterRadius += delta_x;
				}
			}

			// While an angle is being dragged, the radii are left alone. Thickness is written
			// before the inner radius so that both are derived from the same local values.
			if (!Angles)
			{
				_Thickness = iOuterRadius - iInnerRadius;
				_InnerRadius = iInnerRadius;
			}
			UpdateNodes(false);


		}

		public void ResetCenter()
		{
			// Only the displayed centre and offsets are reset; the radii and angles are kept.
			this._CurrentCenterX = 0;	//Reset current values since these are just a display.
			this._CurrentCenterY = 0;

			this._XOffset = 0;
			this._YOffset = 0;
			_OrientAngleUsed = -1;			// force re-orientation
			this.UpdateNodes(false);
			_Control.Invalidate();
		}

		protected override void SpecialButtonDownHandler(MouseEventArgs e)
		{
			this._XOffset = 0;		//Reset center if requested.
			this._YOffset = 0;
			_OrientAngleUsed = -1;			// force re-orientation

			OrientToScreen();

			this.UpdateNodes(false);
			base.SpecialButtonDownHandler(e);
		}

		protected override void SpecificMouseDownHandler(MouseEventArgs e)
		{
			if (!_Visible) return;
			// Any click while an adaptive offset is set folds that offset into the inner radius,
			// clears it, and raises RegionChanged.
			if (AdaptiveModeOffset != 0)
			{
				ResetOffset();
				OnRegionChanged(new System.EventArgs()); 
				this.UpdateNodes(true);
				_IsActive = true;
			}


			if (_IsActive)
			{
				//Determine if the user has clicked the inner radius or the outer.
				int xPos = this.UnScaleX(e.X) - this.AdaptiveModeOffset;
				int yPos = this.UnScaleY(e.Y) - this.AdaptiveModeOffset;

				Rectangle nRect = new Rectangle(_InnerRect.X,_InnerRect.Y,_InnerRect.Width,_InnerRect.Height);
				nRect.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

				// A click inside the inner circle, widened by half a node, selects the inner ring;
				// any other click selects the outer ring.
				if (xPos > nRect.Left && xPos < nRect.Right && yPos > nRect.Top && yPos < nRect.Bottom)
				{
					_InnerIsActive = true;
				}
				else
				{	
					_InnerIsActive = false;
				}


				SelectRegion(this.UnScaleX(e.X), this.UnScaleY(e.Y));
				UpdateNodes(false);
			}
		}

		private void ResetOffset()
		{
			// The offset is added to the inner radius before it is cleared, so the inner ring
			// stays where it was drawn.
			this._InnerRadius+= AdaptiveModeOffset;
			AdaptiveModeOffset = 0;
		}

		protected override void SpecificMouseMoveHandler(MouseEventArgs e)
		{
			base.SpecificMouseMoveHandler(e);
			if (_IsSpecialActive)
			{
				SetControlCursor(Cursors.Cross);
			}
			else
			{
				if (!_IsActive)
				{
					SetControlCursor(Cursors.Default);
				}
			}
		}

		protected override void ChangeCursor(MouseEventArgs e)
		{	//Overridden to account for the more complex ROI overlay
			int xPos = this.UnScaleX(e.X);
			int yPos = this.UnScaleY(e.Y);
			bool FoundIt = false;

			//If it's on the ring...change the cursor to Cross
			Rectangle nRect = new Rectangle(_Rect.X,_Rect.Y,_Rect.Width,_Rect.Height);
			nRect.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

			// Node checks run only inside the ring's bounding box, widened by half a node. Outside
			// that box the cursor becomes Hand.
			if (xPos > nRect.Left && xPos < nRect.Right && yPos > nRect.Top && yPos < nRect.Bottom)
			{
				CheckNodes(e);

				switch (_Node)
				{
					case North:
					case South:
						if (_EnableSizing)
						{
							FoundIt = true;
							SetControlCursor(Cursors.SizeNS);
						}
						break;
					case East:
					case West:
						if (_EnableSizing)
						{
							FoundIt = true;
							SetControlCursor(Cursors.SizeWE);
						}
						break;
					case StartAngleInner:
					case StartAngleOuter:
					case StopAngleInner:
					case StopAngleOuter:
						if (_ArcsEnabled)
						{
							FoundIt = true;
							SetControlCursor(Cursors.Hand);
						}
						break;
					default:
						if (_EnableCenter)
						{
							FoundIt = true;
							SetControlCursor(Cursors.SizeAll);
						}
						break;
				}
			}

			//if not found and not on the ring then...Hand
			if (!FoundIt)
			{
				SetControlCursor(Cursors.Hand);
			}
		}

		#region IDisposable Support
		// this code added to correctly implement the disposable pattern.
		protected override void Dispose(bool disposing)
		{
			// Extra Dispose calls are ignored. Remove runs only on an explicit dispose, which also
			// unregisters the constraint handlers.
			if (!this.disposed)
			{
				if (disposing)
				{
					this.Remove();
				}
				// dispose-only, i.e. non-finalizable logic
				this.disposed = true;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
