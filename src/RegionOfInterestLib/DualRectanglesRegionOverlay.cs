/*
 * Draws and edits one or two rotated ribbon rectangles on a WinForms control. Each rectangle is
 * defined by two endpoints and a width, and has handles for dragging its endpoints and width plus
 * four diamond direction markers. OrientToScreen rotates the unrotated _Region1/_Region2 data into
 * _OrientedRegion1/_OrientedRegion2. UpdateNodes turns the oriented data into corner points,
 * bounding rectangles, handle positions and diamonds, which the paint handler scales and draws.
 * Mouse-down picks the active rectangle and direction marker; moves and resizes edit the oriented
 * data, copy the change to the other rectangle under the lock or mirror settings, rotate back
 * through OrientFromScreen and recompute, and mouse-up raises the region-changed event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Selmerix.Localization;

using GUIElementsLib;

namespace RegionOfInterestLib
{
    /// <summary>
    /// Only one of the two rectangles is active at a time: region 2 when _R2IsActive is set,
    /// otherwise region 1.
    /// </summary>
    public class DualRectanglesRegionOverlay : RegionOverlay
    {
        #region Constants

        /// <summary>
        /// Direction diamond size for image boxes up to 640 pixels wide; the constructor picks the
        /// hi-res value above that width.
        /// </summary>
        public const int DEFAULT_DIRECTION_NODE_SIZE = 10;
        public const int DEFAULT_HIRES_DIRECTION_NODE_SIZE = 20;
        /// <summary>
        /// Indices into _Nodes as UpdateNodes fills it: 0 holds endpoint 1, 1 holds endpoint 2 and
        /// 2 the width handle of the active rectangle; _MaxNodes matches the three-element array
        /// and _DirectionNodes the four diamonds per rectangle.
        /// </summary>
        private const int P1Node = 0;
        private const int P2Node = 1;
        private const int WidthNode = 2;
        private const int _MaxNodes = 3;
        private const int _DirectionNodes = 4;

        #endregion // Constants

        #region Variables
        /// <summary>
        /// Maps the text keys used by GetText to localized strings; filled by SetText in the
        /// constructor.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        /// <summary>
        /// Region data in unrotated coordinates, relative to the overlay centre; OrientFromScreen
        /// writes the edited values back here after every drag step.
        /// </summary>
        private _RibbonRectangleData m_region1 = new _RibbonRectangleData();
        /// <summary>
        /// Screen-rotated version of region 1 that all drawing, hit-testing and dragging works on;
        /// OrientToScreen fills it from m_region1.
        /// </summary>
        private _RibbonRectangleData m_orientedRegion1 = new _RibbonRectangleData();
        private _RibbonRectangleData m_region2 = new _RibbonRectangleData();
        private _RibbonRectangleData m_orientedRegion2 = new _RibbonRectangleData();
        /// <summary>
        /// When false only region 1 is drawn and labelled and region 2 can't be selected, though
        /// region 2's corners and diamonds are still computed.
        /// </summary>
        private bool m_useTwoRegions;

        /// <summary>
        /// Link settings for the inactive rectangle: for each axis and for resizing, Independent
        /// skips the link, otherwise Lock applies the same change and Mirror the opposite one, with
        /// Lock winning when both are set.
        /// </summary>
        private bool m_moveVerticalIndependent;
        private bool m_moveVerticalLock;
        private bool m_moveVerticalMirror;
        private bool m_moveHorizontalIndependent;
        private bool m_moveHorizontalLock;
        private bool m_moveHorizontalMirror;
        private bool m_sizeIndependent;
        private bool m_sizeLock;
        private bool m_sizeMirror;

        /// <summary>
        /// Four diamonds per rectangle in unscaled coordinates, indexed by DirectionIndexes and
        /// rebuilt by ComputeDirectionNodePositions.
        /// </summary>
        private DiamondShape[] _R1DirectionNodes; 
        private DiamondShape[] _R2DirectionNodes;
        /// <summary>
        /// Bounding rectangles of those diamonds, used as hit areas for direction clicks.
        /// </summary>
        private Rectangle[] _R1NodesDirection;
        private Rectangle[] _R2NodesDirection;

        /// <summary>
        /// Static, so every overlay instance shares the value set by the most recently constructed
        /// one.
        /// </summary>
        protected static int _DirectionNodeSize;
        /// <summary>
        /// Index of the direction diamond under the cursor, found by CheckDirectionNodes, or -1 for
        /// none.
        /// </summary>
        private int _DirectionNode = -1;
        private int m_r1SelectedDirectionIndex;
        private int m_r2SelectedDirectionIndex;
        /// <summary>
        /// Set when a mouse-down lands on a direction diamond, so that mouse-up raises the change
        /// event; cleared there.
        /// </summary>
        private bool _IsDirectionChange;

        /// <summary>
        /// Orientation in degrees that the oriented regions were last rotated to; -1 matches no
        /// orientation and so forces OrientToScreen to rotate again.
        /// </summary>
        private double _OrientAngleUsed;
        /// <summary>
        /// True when region 2 is the active rectangle, whose handles and diamonds are shown and
        /// which drags act on.
        /// </summary>
        private bool _R2IsActive;
        /// <summary>
        /// Bounding rectangle of region 2's corners, the counterpart of _Rect for region 1.
        /// </summary>
        private Rectangle _R2Rect;
        /// <summary>
        /// Corner points in unscaled overlay coordinates; UpdateNodes replaces these objects on
        /// each call.
        /// </summary>
        private FourPointRectangle _DisplayRegion1;
        private FourPointRectangle _DisplayRegion2;
        /// <summary>
        /// True only while MouseUpHandler raises the region-changed event, so handlers can tell
        /// that the change came from dragging in the overlay.
        /// </summary>
        private bool m_changedInOverlay;
        /// <summary>
        /// Offset used to centre the drawn handle rectangles on their points.
        /// </summary>
        private int _NodeDrawSize = 8;
        #endregion //Variables
        #region Properties
        /// <summary>
        /// Replacing the data here doesn't refresh the display; call UpdateGraphicEditor afterwards
        /// so the oriented copy, nodes and drawing follow.
        /// </summary>
        public _RibbonRectangleData _Region1
        {
            get { return m_region1; }
            set { m_region1 = value; }
        }
        public _RibbonRectangleData _OrientedRegion1
        {
            get { return m_orientedRegion1; }
            set { m_orientedRegion1 = value; }
        }
        public _RibbonRectangleData _Region2
        {
            get { return m_region2; }
            set { m_region2 = value; }
        }
        public _RibbonRectangleData _OrientedRegion2
        {
            get { return m_orientedRegion2; }
            set { m_orientedRegion2 = value; }
        }
        public bool _UseTwoRegions
        {
            get { return m_useTwoRegions; }
            set { m_useTwoRegions = value; }
        }

        public bool _MoveVerticalIndependent
        {
            get { return m_moveVerticalIndependent; }
            set { m_moveVerticalIndependent = value; }
        }
        public bool _MoveVerticalLock
        {
            get { return m_moveVerticalLock; }
            set { m_moveVerticalLock = value; }
        }
        public bool _MoveVerticalMirror
        {
            get { return m_moveVerticalMirror; }
            set { m_moveVerticalMirror = value; }
        }
        public bool _MoveHorizontalIndependent
        {
            get { return m_moveHorizontalIndependent; }
            set { m_moveHorizontalIndependent = value; }
        }
        public bool _MoveHorizontalLock
        {
            get { return m_moveHorizontalLock; }
            set { m_moveHorizontalLock = value; }
        }
        public bool _MoveHorizontalMirror
        {
            get { return m_moveHorizontalMirror; }
            set { m_moveHorizontalMirror = value; }
        }
        public bool _SizeIndependent
        {
            get { return m_sizeIndependent; }
            set { m_sizeIndependent = value; }
        }
        public bool _SizeLock
        {
            get { return m_sizeLock; }
            set { m_sizeLock = value; }
        }
        public bool _SizeMirror
        {
            get { return m_sizeMirror; }
            set { m_sizeMirror = value; }
        }
        /// <summary>
        /// Index 0 to 3 matching DirectionIndexes; PaintHandler indexes the four-element diamond
        /// array with it, so a value outside that range throws while painting.
        /// </summary>
        public int _R1SelectedDirectionIndex
        {
            get { return m_r1SelectedDirectionIndex; }
            set { m_r1SelectedDirectionIndex = value; }
        }
        public int _R2SelectedDirectionIndex
        {
            get { return m_r2SelectedDirectionIndex; }
            set { m_r2SelectedDirectionIndex = value; }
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
        public bool _ChangedInOverlay
        {
            get { return m_changedInOverlay; }
            set { m_changedInOverlay = value; }
        }
        #endregion //Properties

        #region Constructors
        /// <summary>
        /// Starts with both move axes and sizing independent, the overlay inactive and region 1 as
        /// the active rectangle, and ends by building all geometry, attaching to the control and
        /// registering handlers.
        /// </summary>
        public DualRectanglesRegionOverlay(Control Control, _RibbonRectangleData Region1, _RibbonRectangleData Region2, Size UnscaledImageBoxSize) : base()
        {
            SetText();

            _MoveHorizontalIndependent = true;
            _MoveHorizontalLock = false;
            _MoveHorizontalMirror = false;
            _MoveVerticalIndependent = true;
            _MoveVerticalLock = false;
            _MoveVerticalMirror = false;
            _SizeIndependent = true;
            _SizeLock = false;
            _SizeMirror = false;

            // The overlay holds new _RibbonRectangleData instances built from the arguments, not
            // the objects the caller passed.
            _Region1 = new _RibbonRectangleData(Region1);
            _Region2 = new _RibbonRectangleData(Region2);

            // Image boxes wider than 640 pixels get the larger 20-pixel direction diamonds; node
            // handles stay 8 pixels either way.
            if (UnscaledImageBoxSize.Width <= 640)
            {
                _NodeSize = 8;
                _DirectionNodeSize = DEFAULT_DIRECTION_NODE_SIZE;
            }
            else
            {
                _NodeSize = 8;
                _DirectionNodeSize = DEFAULT_HIRES_DIRECTION_NODE_SIZE;
            }

            // With -1 stored, OrientToScreen rotates the regions for any nonzero orientation; at
            // zero it copies them directly.
            _OrientAngleUsed = -1;
            OrientToScreen();

            _Control = Control;
            InitializeScaling(_Control, UnscaledImageBoxSize);

            _Visible = true;
            _IsActive = false;
            _R2IsActive = false;

            // One diamond per DirectionIndexes value for each rectangle.
            _R1DirectionNodes = new DiamondShape[4];
            _R2DirectionNodes = new DiamondShape[4];
            for (int i = 0; i < 4; i++)
            {
                _R1DirectionNodes[i] = new DiamondShape();
                _R2DirectionNodes[i] = new DiamondShape();
            }
            
            // Only widths and heights are set here; positions come later from
            // ComputeDirectionNodePositions.
            _R1NodesDirection = new Rectangle[4];
            _R2NodesDirection = new Rectangle[4];
            for (int i = 0; i < _R1NodesDirection.Length; i++)
            {
                _R1NodesDirection[i].Width = _DirectionNodeSize;
                _R1NodesDirection[i].Height = _DirectionNodeSize;
                _R2NodesDirection[i].Width = _DirectionNodeSize;
                _R2NodesDirection[i].Height = _DirectionNodeSize;
            }
            
            // Three handles, endpoint 1, endpoint 2 and the width handle, each _NodeSize square.
            _Nodes = new Rectangle[3];
            for (int i = 0; i < _Nodes.Length; i++)
            {
                _Nodes[i].Width = _NodeSize;
                _Nodes[i].Height = _NodeSize;
            }
            
            UpdateNodes(false);
            Attach();
            RegisterHandlers();
        }
        #endregion //Constructors

        #region STR_TXT

        #region Comments
        // @Region {0} = "Region {0}"
        // @E1 = "E1"
        // @E2 = "E2"
        // @H = "H"
        #endregion

        #region SetText
                
        // use to set the code text to translated text of the corresponding language
        private void ReSetText()
        {
        }
    
        /// <summary>
        /// Clears the dictionary and registers each key that GetText looks up in this class with
        /// its localized string.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Region {0}", Str.Region_R0.Dflt);
            m_text.Add("@E1", Str.E1.Ribbon);
            m_text.Add("@E2", Str.E2.Ribbon);
            m_text.Add("@H", Str.H.Rectangle);

            ReSetText();
        }
          
        #endregion

        private String GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        private void RegisterHandlers()
        {
        }
        private void UnregisterHandlers()
        {
        }
        /// <summary>
        /// Drops this class's handlers before the base removes the overlay.
        /// </summary>
        public override void Remove()
        {
            UnregisterHandlers();
            base.Remove();
        }
        /// <summary>
        /// Call after changing _Region1 or _Region2 from outside: resetting _OrientAngleUsed makes
        /// OrientToScreen re-rotate even at an unchanged orientation, then the nodes are rebuilt
        /// and the control repainted.
        /// </summary>
        public void UpdateGraphicEditor()
        {
            _OrientAngleUsed = -1;  // regions may have changed, so orient again
            OrientToScreen();
            UpdateNodes(false);
            _Control.Invalidate();
        }
        /// <summary>
        /// Builds the four corners of a rectangle around the line from endpoint 1 to endpoint 2.
        /// Atan2(dx, dy) gives the line direction as (sin, cos), and subtracting 90 degrees turns
        /// it to the perpendicular, along which each endpoint is pushed half the width plus one
        /// pixel to each side. P1 and P2 lie on one side and P3 and P4 on the other, so drawing
        /// P1-P2-P3-P4 closes the outline.
        /// </summary>
        private void ComputeRectanglePositions(_RibbonRectangleData Region, FourPointRectangle DisplayRegion)
        {
            double Deg2Rad = System.Math.Acos(0) / 90.0;
            double deltaX;
            double deltaY;
            double angle;
            double i_Angle;
            double wdt2;

            deltaX = Region._EndPoint1X - Region._EndPoint2X;
            deltaY = Region._EndPoint1Y - Region._EndPoint2Y;
            angle = System.Math.Atan2(deltaX, deltaY);
            i_Angle = 90.0 * Deg2Rad;
            wdt2 = Region._Width / 2.0;

            // Example: endpoints (100,50) and (0,50) with width 20 give atan2(100,0) = 90 degrees,
            // minus 90 gives 0, so the offset is (0,11) and the corners are (100,61), (0,61),
            // (0,39) and (100,39), each shifted by the current centre.
            angle -= i_Angle;
            // Adding 0.5 before the int cast rounds positive offsets to the nearest pixel; the P3
            // and P4 lines subtract that same rounded offset, so both sides sit the same distance
            // from the line.
            DisplayRegion._P1.X = Region._EndPoint1X + _CurrentCenterX + (int)((Math.Sin(angle) * (wdt2 + 1) + 0.5));
            DisplayRegion._P1.Y = Region._EndPoint1Y + _CurrentCenterY + (int)((Math.Cos(angle) * (wdt2 + 1) + 0.5));
            DisplayRegion._P2.X = Region._EndPoint2X + _CurrentCenterX + (int)((Math.Sin(angle) * (wdt2 + 1) + 0.5));
            DisplayRegion._P2.Y = Region._EndPoint2Y + _CurrentCenterY + (int)((Math.Cos(angle) * (wdt2 + 1) + 0.5));
            DisplayRegion._P3.X = Region._EndPoint2X + _CurrentCenterX - (int)((Math.Sin(angle) * (wdt2 + 1)) + 0.5);
            DisplayRegion._P3.Y = Region._EndPoint2Y + _CurrentCenterY - (int)((Math.Cos(angle) * (wdt2 + 1)) + 0.5);
            DisplayRegion._P4.X = Region._EndPoint1X + _CurrentCenterX - (int)((Math.Sin(angle) * (wdt2 + 1)) + 0.5);
            DisplayRegion._P4.Y = Region._EndPoint1Y + _CurrentCenterY - (int)((Math.Cos(angle) * (wdt2 + 1)) + 0.5);

        }
        /// <summary>
        /// Places the width handle on the perpendicular through the midpoint of the endpoints, half
        /// the width away, on the P1/P2 side used by ComputeRectanglePositions. With endpoints
        /// (100,50) and (0,50) and width 20, the midpoint is (50,50) and the handle lands at
        /// (50,60) plus the centre.
        /// </summary>
        private void ComputeWidthNodePosition(_RibbonRectangleData Region, out int XPos, out int YPos)
        {
            double Deg2Rad = System.Math.Acos(0) / 90.0;
            double deltaX;
            double deltaY;
            double angle;
            double X, Y;
            double temp2;
            double i_angle;
            double wdt2;

            deltaX = Region._EndPoint1X - Region._EndPoint2X;
            deltaY = Region._EndPoint1Y - Region._EndPoint2Y;
            angle = System.Math.Atan2(deltaX, deltaY);
            i_angle = 90.0 * Deg2Rad;
            wdt2 = Region._Width / 2.0;

            angle -= i_angle;
            X = (Region._EndPoint1X + Region._EndPoint2X) / 2.0;
            Y = (Region._EndPoint1Y + Region._EndPoint2Y) / 2.0;
            temp2 = System.Math.Sin(angle) * wdt2;
            XPos = (int)((X + _CurrentCenterX + temp2) + 0.5);
            temp2 = System.Math.Cos(angle) * wdt2;
            YPos = (int)((Y + _CurrentCenterY + temp2) + 0.5);
        }
        #region DirectionIndicators

        /// <summary>
        /// Indices into the four-element diamond arrays, and the values held by the
        /// selected-direction properties.
        /// </summary>
        public enum DirectionIndexes
        {
            DI_Left = 0,
            DI_Right = 1,
            DI_Up = 2,
            DI_Down = 3
        }
        /// <summary>
        /// Builds the four diamonds of each rectangle from the oriented data. From the line angle,
        /// angle-90 and angle+90 point to either side and angle+180 points backwards. Left sits a
        /// quarter width from endpoint 1 on the angle+90 side and Right a quarter width from
        /// endpoint 2 on the angle-90 side. Up sits on the angle-90 edge beside the point a quarter
        /// of the way along, and Down on the angle+90 edge at three quarters.
        /// </summary>
        private void ComputeDirectionNodePositions()
        {
            double Deg2Rad = System.Math.Acos(0) / 90;
            double deltaX;
            double deltaY;
            double angle;
            double anglePlus;
            double angleMinus;
            double angleRotate;
            double wdt2;
            double wdt4;
            double X, Y, temp2, tempNodeSize;
            double halfWdt;
            double Node1X, Node1Y, Node2X, Node2Y, Node3X, Node3Y, Node4X, Node4Y;
            // Integer half, so a 10-pixel node gives 5 and a 20-pixel node gives 10.
            int halfNodeSize = _DirectionNodeSize / 2;
            double angle90;

            angle90 = 90.0 * Deg2Rad;

            #region Compute Display Region 1

            deltaX = _OrientedRegion1._EndPoint1X - _OrientedRegion1._EndPoint2X;
            deltaY = _OrientedRegion1._EndPoint1Y - _OrientedRegion1._EndPoint2Y;
            angle = System.Math.Atan2(deltaX, deltaY);
            anglePlus = angle + (2 * angle90);
            angleMinus = angle - angle90;
            angleRotate = angle + angle90;
            wdt2 = _OrientedRegion1._Width / 2.0;
            wdt4 = _OrientedRegion1._Width / 4.0;

            // These are the points a quarter and three quarters of the way from endpoint 1 to
            // endpoint 2, where the Up and Down diamonds attach; for endpoints (100,50) and (0,50)
            // they are (75,50) and (25,50).
            halfWdt = (_OrientedRegion1._EndPoint2X - _OrientedRegion1._EndPoint1X) / 4.0 + _OrientedRegion1._EndPoint1X;
            Node1X = halfWdt;
            halfWdt = (_OrientedRegion1._EndPoint2Y - _OrientedRegion1._EndPoint1Y) / 4.0 + _OrientedRegion1._EndPoint1Y;
            Node1Y = halfWdt;
            halfWdt = (3 * (_OrientedRegion1._EndPoint2X - _OrientedRegion1._EndPoint1X) / 4.0) + _OrientedRegion1._EndPoint1X;
            Node2X = halfWdt;
            halfWdt = (3 * (_OrientedRegion1._EndPoint2Y - _OrientedRegion1._EndPoint1Y) / 4.0) + _OrientedRegion1._EndPoint1Y;
            Node2Y = halfWdt;

            // Offsets of a diamond's points from its centre along the four directions. They depend
            // only on the angle, so all four diamonds of the rectangle share them. Example:
            // endpoints (100,50) and (0,50) give an angle of 90 degrees, and a node size of 10
            // gives offsets (0,5), (5,0), (0,-5) and (-5,0).
            tempNodeSize = System.Math.Sin(angleMinus) * halfNodeSize;
            var temp1A = tempNodeSize;
            tempNodeSize = System.Math.Cos(angleMinus) * halfNodeSize;
            var temp2B = tempNodeSize;
            tempNodeSize = System.Math.Sin(angle) * halfNodeSize;
            var temp3C = tempNodeSize;
            tempNodeSize = System.Math.Cos(angle) * halfNodeSize;
            var temp4D = tempNodeSize;
            tempNodeSize = System.Math.Sin(angleRotate) * halfNodeSize;
            var temp5E = tempNodeSize;
            tempNodeSize = System.Math.Cos(angleRotate) * halfNodeSize;
            var temp6F = tempNodeSize;
            tempNodeSize = System.Math.Sin(anglePlus) * halfNodeSize;
            var temp7G = tempNodeSize;
            tempNodeSize = System.Math.Cos(anglePlus) * halfNodeSize;
            var temp8H = tempNodeSize;

            // Node 1 calculations
            temp2 = System.Math.Sin(angleRotate) * wdt4;
            // Left: endpoint 1 moved a quarter width along angle+90; in the example with width 20
            // that direction is (0,-1), so the centre is (100,45) plus the overlay centre.
            X = _OrientedRegion1._EndPoint1X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleRotate) * wdt4;
            Y = _OrientedRegion1._EndPoint1Y + _CurrentCenterY + temp2;
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].A.X = (float)(X + temp1A);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].A.Y = (float)(Y + temp2B);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].B.X = (float)(X + temp3C);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].B.Y = (float)(Y + temp4D);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].C.X = (float)(X + temp5E);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].C.Y = (float)(Y + temp6F);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].D.X = (float)(X + temp7G);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Left].D.Y = (float)(Y + temp8H);
            // The diamond's bounding rectangle becomes its hit area for CheckDirectionNode and
            // CheckDirectionNodes.
            _R1NodesDirection[(int)DirectionIndexes.DI_Left] = _R1DirectionNodes[(int)DirectionIndexes.DI_Left].GetBoundingRectangle();

            // Node 2 calculation
            temp2 = System.Math.Sin(angleMinus) * wdt4;
            // Right: endpoint 2 moved a quarter width along angle-90, giving (0,55) in the
            // example.
            X = _OrientedRegion1._EndPoint2X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleMinus) * wdt4;
            Y = _OrientedRegion1._EndPoint2Y + _CurrentCenterY + temp2;
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].A.X = (float)(X + temp1A);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].A.Y = (float)(Y + temp2B);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].B.X = (float)(X + temp3C);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].B.Y = (float)(Y + temp4D);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].C.X = (float)(X + temp5E);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].C.Y = (float)(Y + temp6F);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].D.X = (float)(X + temp7G);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Right].D.Y = (float)(Y + temp8H);
            _R1NodesDirection[(int)DirectionIndexes.DI_Right] = _R1DirectionNodes[(int)DirectionIndexes.DI_Right].GetBoundingRectangle();

            // Node 3 calculation
            temp2 = System.Math.Sin(angleMinus) * wdt2;
            // Up: the quarter point moved half the width along angle-90, giving (75,60) in the
            // example, on the same edge as P1 and P2.
            X = Node1X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleMinus) * wdt2;
            Y = Node1Y + _CurrentCenterY + temp2;
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].A.X = (float)(X + temp1A);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].A.Y = (float)(Y + temp2B);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].B.X = (float)(X + temp3C);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].B.Y = (float)(Y + temp4D);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].C.X = (float)(X + temp5E);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].C.Y = (float)(Y + temp6F);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].D.X = (float)(X + temp7G);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Up].D.Y = (float)(Y + temp8H);
            _R1NodesDirection[(int)DirectionIndexes.DI_Up] = _R1DirectionNodes[(int)DirectionIndexes.DI_Up].GetBoundingRectangle();

            // Node 4 calculation
            temp2 = System.Math.Sin(angleRotate) * wdt2;
            // Down: the three-quarter point moved half the width along angle+90, giving (25,40) in
            // the example, on the P3/P4 edge.
            X = Node2X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleRotate) * wdt2;
            Y = Node2Y + _CurrentCenterY + temp2;
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].A.X = (float)(X + temp1A);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].A.Y = (float)(Y + temp2B);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].B.X = (float)(X + temp3C);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].B.Y = (float)(Y + temp4D);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].C.X = (float)(X + temp5E);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].C.Y = (float)(Y + temp6F);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].D.X = (float)(X + temp7G);
            _R1DirectionNodes[(int)DirectionIndexes.DI_Down].D.Y = (float)(Y + temp8H);
            _R1NodesDirection[(int)DirectionIndexes.DI_Down] = _R1DirectionNodes[(int)DirectionIndexes.DI_Down].GetBoundingRectangle();

            #endregion

            #region Compute Display Region 2

            // Same construction for region 2, reusing the locals; it runs even when only one
            // region is in use.
            deltaX = _OrientedRegion2._EndPoint1X - _OrientedRegion2._EndPoint2X;
            deltaY = _OrientedRegion2._EndPoint1Y - _OrientedRegion2._EndPoint2Y;
            angle = System.Math.Atan2(deltaX, deltaY);
            anglePlus = angle + (2 * angle90);
            angleMinus = angle - angle90;
            angleRotate = angle + angle90;
            wdt2 = _OrientedRegion2._Width / 2.0;
            wdt4 = _OrientedRegion2._Width / 4.0;

            halfWdt = (_OrientedRegion2._EndPoint2X - _OrientedRegion2._EndPoint1X) / 4.0 + _OrientedRegion2._EndPoint1X;
            Node1X = halfWdt;
            halfWdt = (_OrientedRegion2._EndPoint2Y - _OrientedRegion2._EndPoint1Y) / 4.0 + _OrientedRegion2._EndPoint1Y;
            Node1Y = halfWdt;
            halfWdt = (3 * (_OrientedRegion2._EndPoint2X - _OrientedRegion2._EndPoint1X) / 4.0) + _OrientedRegion2._EndPoint1X;
            Node2X = halfWdt;
            halfWdt = (3 * (_OrientedRegion2._EndPoint2Y - _OrientedRegion2._EndPoint1Y) / 4.0) + _OrientedRegion2._EndPoint1Y;
            Node2Y = halfWdt;

            tempNodeSize = System.Math.Sin(angleMinus) * halfNodeSize;
            temp1A = tempNodeSize;
            tempNodeSize = System.Math.Cos(angleMinus) * halfNodeSize;
            temp2B = tempNodeSize;
            tempNodeSize = System.Math.Sin(angle) * halfNodeSize;
            temp3C = tempNodeSize;
            tempNodeSize = System.Math.Cos(angle) * halfNodeSize;
            temp4D = tempNodeSize;
            tempNodeSize = System.Math.Sin(angleRotate) * halfNodeSize;
            temp5E = tempNodeSize;
            tempNodeSize = System.Math.Cos(angleRotate) * halfNodeSize;
            temp6F = tempNodeSize;
            tempNodeSize = System.Math.Sin(anglePlus) * halfNodeSize;
            temp7G = tempNodeSize;
            tempNodeSize = System.Math.Cos(anglePlus) * halfNodeSize;
            temp8H = tempNodeSize;

            // Node 1 calculations
            temp2 = System.Math.Sin(angleRotate) * wdt4;
            X = _OrientedRegion2._EndPoint1X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleRotate) * wdt4;
            Y = _OrientedRegion2._EndPoint1Y + _CurrentCenterY + temp2;
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].A.X = (float)(X + temp1A);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].A.Y = (float)(Y + temp2B);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].B.X = (float)(X + temp3C);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].B.Y = (float)(Y + temp4D);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].C.X = (float)(X + temp5E);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].C.Y = (float)(Y + temp6F);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].D.X = (float)(X + temp7G);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Left].D.Y = (float)(Y + temp8H);
            _R2NodesDirection[(int)DirectionIndexes.DI_Left] = _R2DirectionNodes[(int)DirectionIndexes.DI_Left].GetBoundingRectangle();

            // Node 2 calculation
            temp2 = System.Math.Sin(angleMinus) * wdt4;
            X = _OrientedRegion2._EndPoint2X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleMinus) * wdt4;
            Y = _OrientedRegion2._EndPoint2Y + _CurrentCenterY + temp2;
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].A.X = (float)(X + temp1A);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].A.Y = (float)(Y + temp2B);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].B.X = (float)(X + temp3C);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].B.Y = (float)(Y + temp4D);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].C.X = (float)(X + temp5E);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].C.Y = (float)(Y + temp6F);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].D.X = (float)(X + temp7G);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Right].D.Y = (float)(Y + temp8H);
            _R2NodesDirection[(int)DirectionIndexes.DI_Right] = _R2DirectionNodes[(int)DirectionIndexes.DI_Right].GetBoundingRectangle();

            // Node 3 calculation
            temp2 = System.Math.Sin(angleMinus) * wdt2;
            X = Node1X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleMinus) * wdt2;
            Y = Node1Y + _CurrentCenterY + temp2;
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].A.X = (float)(X + temp1A);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].A.Y = (float)(Y + temp2B);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].B.X = (float)(X + temp3C);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].B.Y = (float)(Y + temp4D);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].C.X = (float)(X + temp5E);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].C.Y = (float)(Y + temp6F);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].D.X = (float)(X + temp7G);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Up].D.Y = (float)(Y + temp8H);
            _R2NodesDirection[(int)DirectionIndexes.DI_Up] = _R2DirectionNodes[(int)DirectionIndexes.DI_Up].GetBoundingRectangle();

            // Node 4 calculation
            temp2 = System.Math.Sin(angleRotate) * wdt2;
            X = Node2X + _CurrentCenterX + temp2;
            temp2 = System.Math.Cos(angleRotate) * wdt2;
            Y = Node2Y + _CurrentCenterY + temp2;
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].A.X = (float)(X + temp1A);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].A.Y = (float)(Y + temp2B);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].B.X = (float)(X + temp3C);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].B.Y = (float)(Y + temp4D);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].C.X = (float)(X + temp5E);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].C.Y = (float)(Y + temp6F);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].D.X = (float)(X + temp7G);
            _R2DirectionNodes[(int)DirectionIndexes.DI_Down].D.Y = (float)(Y + temp8H);
            _R2NodesDirection[(int)DirectionIndexes.DI_Down] = _R2DirectionNodes[(int)DirectionIndexes.DI_Down].GetBoundingRectangle();

            #endregion
        }

        #endregion

        /// <summary>
        /// Converts a drag of the width handle into a change of full width. The handle sits half
        /// the width from the centre line, so the drag across the line is doubled. For a line
        /// closer to horizontal only DeltaY counts, otherwise only DeltaX, and equal extents count
        /// as vertical. The sign flips when the perpendicular points up or left, so dragging the
        /// handle away from the line always widens it.
        /// </summary>
        private int DeltaWidthChange(_RibbonRectangleData Region, int DeltaX, int DeltaY)
        {
            int Width;
            double absDiffX = System.Math.Abs(Region._EndPoint1X - Region._EndPoint2X);
            double absDiffY = System.Math.Abs(Region._EndPoint1Y - Region._EndPoint2Y);

            double Deg2Rad = System.Math.Acos(0) / 90.0;
            double RadiansToDegrees = 1.0 / Deg2Rad;
            // Same perpendicular angle as ComputeWidthNodePosition, in degrees wrapped to 0..360.
            // Example: endpoints (100,50) and (0,50) give 0 degrees, so dragging the handle down 3
            // adds 6; swapped endpoints give 180 degrees with the handle above the line, and
            // dragging it up 3 (DeltaY -3) also adds 6.
            double Angle = System.Math.Atan2(Region._EndPoint1X - Region._EndPoint2X, Region._EndPoint1Y - Region._EndPoint2Y);
            double RotatedLeftAngle = 90 * Deg2Rad;
            Angle -= RotatedLeftAngle;
            Angle *= RadiansToDegrees;

            if (Angle < 0)
                Angle += 360.0;
            
            Width = 0;
            if (absDiffX > absDiffY)
            {
                Width = DeltaY * 2;
                if ((Angle >= 135) && (Angle <= 225))
                    Width *= -1;
            }
            else
            {
                Width = DeltaX * 2;
                if ((Angle >= 225) && (Angle <= 315))
                    Width *= -1;
            }
            
            return Width;
        }
        /// <summary>
        /// Any number other than 2 selects region 1. The rectangle is in unscaled overlay
        /// coordinates and reflects the last UpdateNodes call.
        /// </summary>
        public Rectangle GetBoundingRectangle(int RegionNumber)
        {
            Rectangle Rect;
            if (RegionNumber == 2)
                Rect = _DisplayRegion2.GetBoundingRectangle();
            else
                Rect = _DisplayRegion1.GetBoundingRectangle();
            return Rect;
        }
        /// <summary>
        /// Returns the object that UpdateNodes built last; the next UpdateNodes replaces it, so a
        /// kept reference holds the geometry of that moment.
        /// </summary>
        public FourPointRectangle GetDisplayRegion(int RegionNumber)
        {
            if (RegionNumber == 2)
                return _DisplayRegion2;
            else
                return _DisplayRegion1;
        }
        /// <summary>
        /// Rebuilds all derived geometry from the oriented regions: the corners and bounding
        /// rectangles of both, the diamonds of both, and the three handles of whichever rectangle
        /// is active. RegistrationChanged isn't read here. With sizing disabled, the handles are
        /// parked at -1,-1.
        /// </summary>
        protected override void UpdateNodes(bool RegistrationChanged)
        {
            _DisplayRegion1 = new FourPointRectangle();
            ComputeRectanglePositions(_OrientedRegion1, _DisplayRegion1);
            // _Rect always belongs to region 1, whatever rectangle is active, and _R2Rect to
            // region 2; ChangeCursor and the mouse-down test choose between them.
            _Rect = _DisplayRegion1.GetBoundingRectangle();

            _DisplayRegion2 = new FourPointRectangle();
            ComputeRectanglePositions(_OrientedRegion2, _DisplayRegion2);
            _R2Rect = _DisplayRegion2.GetBoundingRectangle();

            ComputeWidthNodePosition(_R2IsActive ? _OrientedRegion2 : _OrientedRegion1, out int x, out int y);
            ComputeDirectionNodePositions();

            if (_EnableSizing)
            {
                // Handles 0 and 1 sit exactly on the active rectangle's endpoints, offset by the
                // centre.
                _Nodes[0].X = (_R2IsActive ? _OrientedRegion2 : _OrientedRegion1)._EndPoint1X + _CurrentCenterX;
                _Nodes[0].Y = (_R2IsActive ? _OrientedRegion2 : _OrientedRegion1)._EndPoint1Y + _CurrentCenterY;
                _Nodes[1].X = (_R2IsActive ? _OrientedRegion2 : _OrientedRegion1)._EndPoint2X + _CurrentCenterX;
                _Nodes[1].Y = (_R2IsActive ? _OrientedRegion2 : _OrientedRegion1)._EndPoint2Y + _CurrentCenterY;
                _Nodes[2].X = x;
                _Nodes[2].Y = y;
            }
            else
            {
                _Nodes[0].X = -1;
                _Nodes[0].Y = -1;
                _Nodes[1].X = -1;
                _Nodes[1].Y = -1;
                _Nodes[2].X = -1;
                _Nodes[2].Y = -1;
            }
        }
        /// <summary>
        /// Rotates the stored regions by _CurrentOrientation degrees into the oriented copies about
        /// the centre, using x' = x cos - y sin and y' = x sin + y cos. Width is copied unchanged.
        /// At zero the points are copied on every call. For other angles the work is skipped when
        /// _OrientAngleUsed already matches, which is why UpdateGraphicEditor resets it.
        /// </summary>
        protected override void OrientToScreen()
        {
            _OrientedRegion1._Width = _Region1._Width;
            _OrientedRegion2._Width = _Region2._Width;

            if (_CurrentOrientation == 0)
            {
                // Zero Rotation
                _OrientAngleUsed = 0;
                _OrientedRegion1._EndPoint1X = _Region1._EndPoint1X;
                _OrientedRegion1._EndPoint1Y = _Region1._EndPoint1Y;
                _OrientedRegion1._EndPoint2X = _Region1._EndPoint2X;
                _OrientedRegion1._EndPoint2Y = _Region1._EndPoint2Y;
                _OrientedRegion2._EndPoint1X = _Region2._EndPoint1X;
                _OrientedRegion2._EndPoint1Y = _Region2._EndPoint1Y;
                _OrientedRegion2._EndPoint2X = _Region2._EndPoint2X;
                _OrientedRegion2._EndPoint2Y = _Region2._EndPoint2Y;
            }
            else if (_OrientAngleUsed != _CurrentOrientation)
            {
                double RotatedRightAngle;
                double Deg2Rad = System.Math.Acos(0) / 90;
                // Example at 90 degrees: sin is 1 and cos about 0, so endpoint (10,0) becomes
                // (0,10).
                RotatedRightAngle = _CurrentOrientation * Deg2Rad;
                double SinRotAngle = System.Math.Sin(RotatedRightAngle);
                double CosRotAngle = System.Math.Cos(RotatedRightAngle);
                _OrientedRegion1._EndPoint1X = (int)(_Region1._EndPoint1X * CosRotAngle - _Region1._EndPoint1Y * SinRotAngle + 0.5);
                _OrientedRegion1._EndPoint1Y = (int)(_Region1._EndPoint1X * SinRotAngle + _Region1._EndPoint1Y * CosRotAngle + 0.5);
                _OrientedRegion1._EndPoint2X = (int)(_Region1._EndPoint2X * CosRotAngle - _Region1._EndPoint2Y * SinRotAngle + 0.5);
                _OrientedRegion1._EndPoint2Y = (int)(_Region1._EndPoint2X * SinRotAngle + _Region1._EndPoint2Y * CosRotAngle + 0.5);
                _OrientedRegion2._EndPoint1X = (int)(_Region2._EndPoint1X * CosRotAngle - _Region2._EndPoint1Y * SinRotAngle + 0.5);
                _OrientedRegion2._EndPoint1Y = (int)(_Region2._EndPoint1X * SinRotAngle + _Region2._EndPoint1Y * CosRotAngle + 0.5);
                _OrientedRegion2._EndPoint2X = (int)(_Region2._EndPoint2X * CosRotAngle - _Region2._EndPoint2Y * SinRotAngle + 0.5);
                _OrientedRegion2._EndPoint2Y = (int)(_Region2._EndPoint2X * SinRotAngle + _Region2._EndPoint2Y * CosRotAngle + 0.5);
                _OrientAngleUsed = _CurrentOrientation;
                // Only this branch rebuilds the nodes; at zero rotation that is left to the
                // caller.
                UpdateNodes(false);
            }
        }
        /// <summary>
        /// Inverse of OrientToScreen: rotates the edited oriented points by 360 minus the
        /// orientation back into the stored regions. It runs after every move or resize, so
        /// _Region1 and _Region2 match what is on screen.
        /// </summary>
        protected override void OrientFromScreen()
        {
            _Region1._Width = _OrientedRegion1._Width;
            _Region2._Width = _OrientedRegion2._Width;

            if (_CurrentOrientation == 0)
            {
                // Zero Rotation
                _Region1._EndPoint1X = _OrientedRegion1._EndPoint1X;
                _Region1._EndPoint1Y = _OrientedRegion1._EndPoint1Y;
                _Region1._EndPoint2X = _OrientedRegion1._EndPoint2X;
                _Region1._EndPoint2Y = _OrientedRegion1._EndPoint2Y;
                _Region2._EndPoint1X = _OrientedRegion2._EndPoint1X;
                _Region2._EndPoint1Y = _OrientedRegion2._EndPoint1Y;
                _Region2._EndPoint2X = _OrientedRegion2._EndPoint2X;
                _Region2._EndPoint2Y = _OrientedRegion2._EndPoint2Y;
            }
            else
            {
                double RotatedLeftAngle;
                double Deg2Rad = System.Math.Acos(0) / 90;
                // Example at 90 degrees: rotating by 270 gives sin -1 and cos about 0, so oriented
                // (0,10) goes back to (10,0).
                double TempLeftAngle = 360 - _CurrentOrientation;
                RotatedLeftAngle = TempLeftAngle * Deg2Rad;
                double SinRotAngle = System.Math.Sin(RotatedLeftAngle);
                double CosRotAngle = System.Math.Cos(RotatedLeftAngle);
                _Region1._EndPoint1X = (int)(_OrientedRegion1._EndPoint1X * CosRotAngle - _OrientedRegion1._EndPoint1Y * SinRotAngle + 0.5);
                _Region1._EndPoint1Y = (int)(_OrientedRegion1._EndPoint1X * SinRotAngle + _OrientedRegion1._EndPoint1Y * CosRotAngle + 0.5);
                _Region1._EndPoint2X = (int)(_OrientedRegion1._EndPoint2X * CosRotAngle - _OrientedRegion1._EndPoint2Y * SinRotAngle + 0.5);
                _Region1._EndPoint2Y = (int)(_OrientedRegion1._EndPoint2X * SinRotAngle + _OrientedRegion1._EndPoint2Y * CosRotAngle + 0.5);
                _Region2._EndPoint1X = (int)(_OrientedRegion2._EndPoint1X * CosRotAngle - _OrientedRegion2._EndPoint1Y * SinRotAngle + 0.5);
                _Region2._EndPoint1Y = (int)(_OrientedRegion2._EndPoint1X * SinRotAngle + _OrientedRegion2._EndPoint1Y * CosRotAngle + 0.5);
                _Region2._EndPoint2X = (int)(_OrientedRegion2._EndPoint2X * CosRotAngle - _OrientedRegion2._EndPoint2Y * SinRotAngle + 0.5);
                _Region2._EndPoint2Y = (int)(_OrientedRegion2._EndPoint2X * SinRotAngle + _OrientedRegion2._EndPoint2Y * CosRotAngle + 0.5);
            }
        }
        /// <summary>
        /// Returns a new rectangle with each corner moved SizeChange pixels farther from the corner
        /// average, along the line from that average, leaving RectRegion untouched; a negative
        /// SizeChange moves corners inward. Example: a square with corners at 10 and 20 on each
        /// axis averages to (15,15), and P1 (10,10), 7.07 away, grows to 9.07 and lands at (9,9).
        /// </summary>
        private FourPointRectangle GrowShrinkRegion(FourPointRectangle RectRegion, int SizeChange)
        {
            double deltaX;
            double deltaY;
            double Angle;
            double Length;
            FourPointRectangle tempRegion = new FourPointRectangle();

            double midPointX = (RectRegion._P1.X + RectRegion._P2.X + RectRegion._P3.X + RectRegion._P4.X) / 4.0;
            double midPointY = (RectRegion._P1.Y + RectRegion._P2.Y + RectRegion._P3.Y + RectRegion._P4.Y) / 4.0;
            
            deltaX = midPointX - RectRegion._P1.X;
            deltaY = midPointY - RectRegion._P1.Y;
            Angle = System.Math.Atan2(deltaX, deltaY);
            Length = System.Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            Length += SizeChange;
            tempRegion._P1.X = (int)(midPointX - (System.Math.Sin(Angle) * Length) + 0.5);
            tempRegion._P1.Y = (int)(midPointY - (System.Math.Cos(Angle) * Length) + 0.5);
            deltaX = midPointX - RectRegion._P2.X;
            deltaY = midPointY - RectRegion._P2.Y;
            Angle = System.Math.Atan2(deltaX, deltaY);
            Length = System.Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            Length += SizeChange;
            tempRegion._P2.X = (int)(midPointX - (System.Math.Sin(Angle) * Length) + 0.5);
            tempRegion._P2.Y = (int)(midPointY - (System.Math.Cos(Angle) * Length) + 0.5);
            deltaX = midPointX - RectRegion._P3.X;
            deltaY = midPointY - RectRegion._P3.Y;
            Angle = System.Math.Atan2(deltaX, deltaY);
            Length = System.Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            Length += SizeChange;
            tempRegion._P3.X = (int)(midPointX - (System.Math.Sin(Angle) * Length) + 0.5);
            tempRegion._P3.Y = (int)(midPointY - (System.Math.Cos(Angle) * Length) + 0.5);
            deltaX = midPointX - RectRegion._P4.X;
            deltaY = midPointY - RectRegion._P4.Y;
            Angle = System.Math.Atan2(deltaX, deltaY);
            Length = System.Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            Length += SizeChange;
            tempRegion._P4.X = (int)(midPointX - (System.Math.Sin(Angle) * Length) + 0.5);
            tempRegion._P4.Y = (int)(midPointY - (System.Math.Cos(Angle) * Length) + 0.5);

            return tempRegion;
        }
        /// <summary>
        /// Draws a closed outline through corners already scaled to the control. A three-pixel
        /// black line drawn first, under the coloured pen, gives the outline a dark border. The
        /// label is placed from the unscaled BoundingRect, scaled here, 5 pixels right of and 25
        /// above its top-left corner and clamped at 0, so it stays on the control when the
        /// rectangle touches the top or left.
        /// </summary>
        private void DisplayRegion(Graphics graphics, Pen pen, FourPointRectangle RectRegion, Rectangle BoundingRect, string LabelText, bool ShowOutlined, bool ShowCorners)
        {
            if (ShowOutlined)
            {
                using (var pen1 = new Pen(Color.Black, 3))
                {
                    graphics.DrawLine(pen1, RectRegion._P1, RectRegion._P2);
                    graphics.DrawLine(pen1, RectRegion._P2, RectRegion._P3);
                    graphics.DrawLine(pen1, RectRegion._P3, RectRegion._P4);
                    graphics.DrawLine(pen1, RectRegion._P4, RectRegion._P1);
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
            
            // An empty label skips drawing; PaintRegion passes one for region 1 when only a single
            // region is shown.
            if (LabelText != "")
            {
                float x = ScaleX(BoundingRect.Left) + 5;
                if (x < 0)
                    x = 0;
                float y = ScaleY(BoundingRect.Top) - 25;
                if (y < 0)
                    y = 0;
                PointF point = new PointF(x, y);
                graphics.DrawString(LabelText, ProjectFonts.SelmerixDefaultFont12, Brushes.DarkGoldenrod, point);
            }
        }
        /// <summary>
        /// Scales a coordinate and clamps negatives to 0, so text anchored there stays inside the
        /// control's left or top edge.
        /// </summary>
        private int ScaledXWithSafeLimits(int X)
        {
            int x = ScaleX(X);
            if (x < 0)
                x = 0;
            return x;
        }
        private int ScaledYWithSafeLimits(int Y)
        {
            int y = ScaleY(Y);
            if (y < 0)
                y = 0;
            return y;
        }
        /// <summary>
        /// Draws the E1 and E2 labels beside the two endpoints and the width label beside the width
        /// handle, all from the given oriented region. The width handle position already includes
        /// the centre offset, so it is only scaled here.
        /// </summary>
        private void LabelPoints(Graphics graphics, Pen pen, _RibbonRectangleData RectangleDef)
        {
            float x = ScaledXWithSafeLimits(RectangleDef._EndPoint1X + _CurrentCenterX) + 5;
            float y = ScaledYWithSafeLimits(RectangleDef._EndPoint1Y + _CurrentCenterY) - 5;
            PointF point = new PointF(x, y);
            graphics.DrawString(GetText("@E1"), ProjectFonts.SelmerixDefaultFont12, Brushes.DarkGoldenrod, point);
            x = ScaledXWithSafeLimits(RectangleDef._EndPoint2X + _CurrentCenterX) + 5;
            y = ScaledYWithSafeLimits(RectangleDef._EndPoint2Y + _CurrentCenterY) - 5;
            point = new PointF(x, y);
            graphics.DrawString(GetText("@E2"), ProjectFonts.SelmerixDefaultFont12, Brushes.DarkGoldenrod, point);
            
            ComputeWidthNodePosition(RectangleDef, out int scaledX, out int scaledY);
            x = ScaledXWithSafeLimits(scaledX) - 5;
            y = ScaledYWithSafeLimits(scaledY) + 5;
            point = new PointF(x, y);
            graphics.DrawString(GetText("@H"), ProjectFonts.SelmerixDefaultFont12, Brushes.DarkGoldenrod, point);
        }
        /// <summary>
        /// Runs each corner through ScaleX/ScaleY into ScaledRect, which the caller creates.
        /// </summary>
        private void ScaleRegion(FourPointRectangle ScaledRect, FourPointRectangle UnscaledRect)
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
        /// Scales and draws region 1, then region 2 when two are used. The active rectangle gets
        /// the caller's pen and the other gets the magenta pen; region 1 counts as active only when
        /// the overlay is active and region 2 is not. Endpoint and width labels are drawn on every
        /// shown rectangle while the overlay is active and sizing is enabled.
        /// </summary>
        protected override void PaintRegion(Graphics graphics, Pen pen)
        {
            FourPointRectangle ScaledRegion1 = new FourPointRectangle();
            ScaleRegion(ScaledRegion1, _DisplayRegion1);
            
            bool ShowOutlined = true;
            bool ShowCorners = false;

            using (var pinkPen = new Pen(Color.Magenta))
            {
                Pen ColoredPen;
                
                if (_IsActive && !_R2IsActive)
                    ColoredPen = pen;
                else
                    ColoredPen = pinkPen;
                string RegionLabel = _UseTwoRegions ? GetText("@Region {0}", 1) : "";
                DisplayRegion(graphics, ColoredPen, ScaledRegion1, _Rect, RegionLabel, ShowOutlined, ShowCorners);

                if (_UseTwoRegions)
                {
                    FourPointRectangle ScaledRegion2 = new FourPointRectangle();
                    ScaleRegion(ScaledRegion2, _DisplayRegion2);

                    if (_R2IsActive)
                        ColoredPen = pen;
                    else
                        ColoredPen = pinkPen;
                    DisplayRegion(graphics, ColoredPen, ScaledRegion2, _R2Rect, GetText("@Region {0}", 2), ShowOutlined, ShowCorners);
                }


                if (_IsActive && _EnableSizing)
                {
                    LabelPoints(graphics, pen, _OrientedRegion1);
                    if (_UseTwoRegions)
                        LabelPoints(graphics, pen, _OrientedRegion2);
                }
            }
        }
        #region DirectionIndicators
        /// <summary>
        /// Fills the diamond when Solid, then always outlines it, so selected markers appear filled
        /// and the others hollow.
        /// </summary>
        private void DrawDirectionIndicator(DiamondShape Direction, bool Solid, Graphics graphics, Color SelectedColor)
        {
            var points = new PointF[]{
            Direction.A,
            Direction.B,
            Direction.C,
            Direction.D
            };
            if (Solid)
            {
                using (var brush = new SolidBrush(SelectedColor))
                {
                    graphics.FillPolygon(brush, points);
                }
            }
            using (var pen = new Pen(SelectedColor))
            {
                graphics.DrawPolygon(pen, points);
            }
        }
        /// <summary>
        /// Rounds each float point to an int before scaling, using the same ScaleX/ScaleY as the
        /// outlines so the diamonds line up with them.
        /// </summary>
        private DiamondShape ScaleDiamond(DiamondShape GivenDiamond)
        {
            var DisplayDiamond = new DiamondShape();
            DisplayDiamond.A.X = ScaleX((int)(GivenDiamond.A.X + 0.5));
            DisplayDiamond.A.Y = ScaleY((int)(GivenDiamond.A.Y + 0.5));
            DisplayDiamond.B.X = ScaleX((int)(GivenDiamond.B.X + 0.5));
            DisplayDiamond.B.Y = ScaleY((int)(GivenDiamond.B.Y + 0.5));
            DisplayDiamond.C.X = ScaleX((int)(GivenDiamond.C.X + 0.5));
            DisplayDiamond.C.Y = ScaleY((int)(GivenDiamond.C.Y + 0.5));
            DisplayDiamond.D.X = ScaleX((int)(GivenDiamond.D.X + 0.5));
            DisplayDiamond.D.Y = ScaleY((int)(GivenDiamond.D.Y + 0.5));
            return DisplayDiamond;
        }
        #endregion
        /// <summary>
        /// Paints in layers: the rectangles, then the handles of the active rectangle, then hollow
        /// outlines of all four diamonds of the active rectangle when direction editing is on, then
        /// each shown rectangle's selected diamond, filled. The selected diamonds are drawn
        /// whatever _EnableDirection is.
        /// </summary>
        protected override void PaintHandler(object sender, PaintEventArgs e)
        {
            if (_Visible)
            {
                using (var pen = new Pen(_Color))
                {
                    PaintRegion(e.Graphics, pen);
                }
            }
            
            if (_Visible)
            {
                if (_IsActive || _R2IsActive)
                {
                    if (_Nodes != null && _EnableSizing)
                    {
                        using (var pen = new Pen(_NodeColor))
                        {
                            var r = new Rectangle[_Nodes.Length];
                            for (int i = 0; i < _Nodes.Length; i++)
                            {
                                // Handles are stored in unscaled coordinates; each is scaled and
                                // then shifted back by half of _NodeDrawSize so it centres on its
                                // point, which with the 8-pixel draw size is a shift of 4.
                                r[i] = new Rectangle(ScaleX(_Nodes[i].X) - _NodeDrawSize / 2, ScaleY(_Nodes[i].Y) - _NodeDrawSize / 2, _Nodes[i].Width, _Nodes[i].Height);
                            }
                            e.Graphics.DrawRectangles(pen, r);
                        }
                    }
                }
            }

            if (_EnableDirection)
            {
                using (var blue = new Pen(Color.LightBlue))
                {
                    if (_IsActive && !_R2IsActive)
                        for (int i = 0; i < _R1DirectionNodes.Length; i++)
                            DrawDirectionIndicator(ScaleDiamond(_R1DirectionNodes[i]), false, e.Graphics, _Color);

                    if (_UseTwoRegions && _R2IsActive)
                        for (int i = 0; i < _R2DirectionNodes.Length; i++)
                            DrawDirectionIndicator(ScaleDiamond(_R2DirectionNodes[i]), false, e.Graphics, _Color);
                }
            }

            if (_R1DirectionNodes != null && _R1DirectionNodes.Length == 4)
            {
                var DirectionColor = _Color;

                // Region 1's selected marker uses the overlay colour while region 1 is active and
                // magenta otherwise, matching its outline.
                if (_IsActive && !_R2IsActive)
                    DirectionColor = _Color;
                else
                    DirectionColor = Color.Magenta;
                DrawDirectionIndicator(ScaleDiamond(_R1DirectionNodes[_R1SelectedDirectionIndex]), true, e.Graphics, DirectionColor);
            }

            // Region 2's marker follows the same colour rule and is drawn only in two-region mode.
            if (_UseTwoRegions)
            {
                if (_R2DirectionNodes != null && _R2DirectionNodes.Length == 4)
                {
                    var DirectionColor = _Color;

                    if (_R2IsActive)
                        DirectionColor = _Color;
                    else
                        DirectionColor = Color.Magenta;

                    DrawDirectionIndicator(ScaleDiamond(_R2DirectionNodes[_R2SelectedDirectionIndex]), true, e.Graphics, DirectionColor);
                }
            }
        }
        /// <summary>
        /// Applies the link settings to the inactive rectangle after the active one moved by
        /// DeltaX, DeltaY. On each axis that isn't independent, Lock shifts both endpoints by the
        /// same delta and Mirror by its negative; with neither set, that axis doesn't move.
        /// Example: with horizontal mirror, dragging region 1 right by 5 moves region 2 left by 5.
        /// </summary>
        private void MoveOtherRegion(_RibbonRectangleData RectRegion, int DeltaX, int DeltaY)
        {
            if (_MoveHorizontalIndependent == false)
            {
                if (_MoveHorizontalLock)
                {
                    RectRegion._EndPoint1X += DeltaX;
                    RectRegion._EndPoint2X += DeltaX;
                }
                else if (_MoveHorizontalMirror)
                {
                    RectRegion._EndPoint1X -= DeltaX;
                    RectRegion._EndPoint2X -= DeltaX;
                }
            }
            if (_MoveVerticalIndependent) // Vertical movement is independent.
                return;
            
            // Vertical movement is dependent on,
            //     lock or mirror
            if (_MoveVerticalLock)
            {
                RectRegion._EndPoint1Y += DeltaY;
                RectRegion._EndPoint2Y += DeltaY;
            }
            else if (_MoveVerticalMirror)
            {
                RectRegion._EndPoint1Y -= DeltaY;
                RectRegion._EndPoint2Y -= DeltaY;
            }
        }
        /// <summary>
        /// Moves both endpoints of the active rectangle in screen orientation and applies the link
        /// to the other rectangle. The result is then written back to the stored regions before the
        /// nodes are rebuilt and the control repainted. The oriented copy is the one edited, so no
        /// OrientToScreen call runs during a drag.
        /// </summary>
        protected override void MoveRegion(int DeltaX, int DeltaY)
        {
            if (!_R2IsActive)
            {
                _OrientedRegion1._EndPoint1X += DeltaX;
                _OrientedRegion1._EndPoint2X += DeltaX;
                _OrientedRegion1._EndPoint1Y += DeltaY;
                _OrientedRegion1._EndPoint2Y += DeltaY;

                MoveOtherRegion(_OrientedRegion2, DeltaX, DeltaY);
            }
            else
            {
                _OrientedRegion2._EndPoint1X += DeltaX;
                _OrientedRegion2._EndPoint2X += DeltaX;
                _OrientedRegion2._EndPoint1Y += DeltaY;
                _OrientedRegion2._EndPoint2Y += DeltaY;

                MoveOtherRegion(_OrientedRegion1, DeltaX, DeltaY);
            }
            // Writing back on each step keeps _Region1 and _Region2 current during the drag, not
            // just at mouse-up.
            OrientFromScreen();
            UpdateNodes(false);
            _Control.Invalidate();
        }
        /// <summary>
        /// Copies a handle drag of the active rectangle onto the other, keyed on the handle in
        /// _Node. For endpoint handles, Lock moves the same endpoint by the same delta, and Mirror
        /// moves the opposite endpoint by the negated delta: dragging endpoint 1 by (4,0) moves the
        /// other's endpoint 2 by (-4,0). For the width handle, any non-independent setting applies
        /// a width change computed from the other rectangle's own geometry, kept at least 1.
        /// </summary>
        private void ResizeOtherRegion(_RibbonRectangleData RectRegion, int DeltaX, int DeltaY)
        {
            switch (_Node)
            {
                case 0:
                    if (_SizeIndependent)
                        break;
                    if (_SizeLock)
                    {
                        RectRegion._EndPoint1X += DeltaX;
                        RectRegion._EndPoint1Y += DeltaY;
                    }
                    else if (_SizeMirror)
                    {
                        RectRegion._EndPoint2X -= DeltaX;
                        RectRegion._EndPoint2Y -= DeltaY;
                    }
                    break;
                case 1:
                    if (_SizeIndependent)
                        break;
                    if (_SizeLock)
                    {
                        RectRegion._EndPoint2X += DeltaX;
                        RectRegion._EndPoint2Y += DeltaY;
                    }
                    else if (_SizeMirror)
                    {
                        RectRegion._EndPoint1X -= DeltaX;
                        RectRegion._EndPoint1Y -= DeltaY;
                    }
                    break;
                case 2:
                    if (_SizeIndependent)
                        break;
                    RectRegion._Width += DeltaWidthChange(RectRegion, DeltaX, DeltaY);
                    if (RectRegion._Width < 1)
                        RectRegion._Width = 1;
                    break;
            }
        }

        /// <summary>
        /// Applies a handle drag to the active rectangle: handle 0 moves endpoint 1, handle 1 moves
        /// endpoint 2, and handle 2 changes the width through DeltaWidthChange, with a floor of 1.
        /// Any other _Node leaves both rectangles unchanged. A zero delta skips the edits but still
        /// syncs the stored regions, rebuilds the nodes and repaints.
        /// </summary>
        protected override void ResizeRegion(int DeltaX, int DeltaY)
        {
            if ((DeltaX != 0) || (DeltaY != 0))
            {
                var TempOrientedRegionA = (_R2IsActive ? _OrientedRegion2 : _OrientedRegion1);
                var TempOrientedRegionB = (_R2IsActive ? _OrientedRegion1 : _OrientedRegion2);
                switch (_Node)
                {
                    case 0:
                        TempOrientedRegionA._EndPoint1X += DeltaX;
                        TempOrientedRegionA._EndPoint1Y += DeltaY;
                        break;
                    case 1:
                        TempOrientedRegionA._EndPoint2X += DeltaX;
                        TempOrientedRegionA._EndPoint2Y += DeltaY;
                        break;
                    case 2:
                        TempOrientedRegionA._Width += DeltaWidthChange(TempOrientedRegionA, DeltaX, DeltaY);
                        if (TempOrientedRegionA._Width < 1)
                            TempOrientedRegionA._Width = 1;
                        break;
                }
                ResizeOtherRegion(TempOrientedRegionB, DeltaX, DeltaY);
            }
            OrientFromScreen();
            UpdateNodes(false);
            _Control.Invalidate();
        }

        /// <summary>
        /// Ends a move, resize or direction pick and raises the region-changed event once; a click
        /// that started none of these raises nothing.
        /// </summary>
        protected override void MouseUpHandler(object sender, MouseEventArgs e)
        {
            if (_Visible)
            {
                if (_IsMove || _IsResize || _IsDirectionChange)
                {
                    _IsMove = false;
                    _IsResize = false;
                    _IsDirectionChange = false;
                    _ChangedInOverlay = true;
                    OnRegionChanged(new EventArgs());
                    _ChangedInOverlay = false;
                }
            }
        }
        /// <summary>
        /// Selects the diamond of the active rectangle that contains X, Y in unscaled coordinates.
        /// Each diamond's bounding box is grown by half the node size on every side, so a 10-by-10
        /// box at (95,40) accepts points strictly inside (90,35) to (110,55). The loop doesn't stop
        /// at a hit, so the highest matching index wins.
        /// </summary>
        private void CheckDirectionNode(int X, int Y)
        {
            if (_IsActive && !_R2IsActive)
            {
                for (int i = 0; i < _R1NodesDirection.Length; i++)
                {
                    var tempRect = new Rectangle(_R1NodesDirection[i].X, _R1NodesDirection[i].Y, _R1NodesDirection[i].Width, _R1NodesDirection[i].Height);
                    tempRect.Inflate(_DirectionNodeSize / 2, _DirectionNodeSize / 2);
                    if (X > tempRect.Left && X < tempRect.Right && Y > tempRect.Top && Y < tempRect.Bottom)
                    {
                        _R1SelectedDirectionIndex = i;
                        _IsDirectionChange = true;
                    }
                }
            }
            else if (_R2IsActive)
            {
                for (int i = 0; i < _R2NodesDirection.Length; i++)
                {
                    var tempRect = new Rectangle(_R2NodesDirection[i].X, _R2NodesDirection[i].Y, _R2NodesDirection[i].Width, _R2NodesDirection[i].Height);
                    tempRect.Inflate(_DirectionNodeSize / 2, _DirectionNodeSize / 2);
                    if (X > tempRect.Left && X < tempRect.Right && Y > tempRect.Top && Y < tempRect.Bottom)
                    {
                        _R2SelectedDirectionIndex = i;
                        _IsDirectionChange = true;
                    }
                }
            }
        }
        /// <summary>
        /// Runs on mouse-down, working in unscaled coordinates. The direction check uses the
        /// rectangle that was active before this click, since _R2IsActive is updated afterwards.
        /// While the overlay is inactive, a click inside region 2's bounding box grown by half a
        /// node size activates region 2 and the overlay in two-region mode. Any other click,
        /// including every click while the overlay is already active, clears _R2IsActive.
        /// </summary>
        protected override void SpecificMouseDownHandler(MouseEventArgs e)
        {
            if (_EnableDirection)
            {
                int _X = UnScaleX(e.X);
                int _Y = UnScaleY(e.Y);
                CheckDirectionNode(_X, _Y);
            }

            if (_Visible && !(_IsActive))
            {
                int _X = UnScaleX(e.X);
                int _Y = UnScaleY(e.Y);
                var tempRect = new Rectangle(_R2Rect.X, _R2Rect.Y, _R2Rect.Width, _R2Rect.Height);
                tempRect.Inflate(_NodeSize / 2, _NodeSize / 2);
                
                // The box test uses strict inequalities, so a point exactly on the grown edge
                // misses.
                if (_UseTwoRegions && _X > tempRect.Left && _X < tempRect.Right && _Y > tempRect.Top && _Y < tempRect.Bottom)
                {
                    _R2IsActive = true;
                    _IsActive = true;
                }
                else
                {
                    _R2IsActive = false;
                }
            }
            else
            {
                _R2IsActive = false;
            }
            
            // Moves the handles onto whichever rectangle is now active before the selection is
            // reported.
            UpdateNodes(false);
            
            // Reports 1 for region 2 and 0 for region 1; nothing is reported while the overlay
            // stays inactive.
            if (RegionSelected != null)
            {
                if (_R2IsActive)
                    RegionSelected(1);
                else if (_IsActive)
                    RegionSelected(0);
            }
        }

        /// <summary>
        /// Sets the cursor from what lies under the mouse, testing only inside the active
        /// rectangle's bounding box grown by half a node size; outside it the default cursor is
        /// used. Inside, CheckNodes sets _Node; any handle gives the move-all cursor, and otherwise
        /// the hand appears when centring is enabled. A direction diamond hit then overrides that
        /// with the cross.
        /// </summary>
        protected override void ChangeCursor(MouseEventArgs e)
        {
            int _X = UnScaleX(e.X);
            int _Y = UnScaleY(e.Y);
            
            var TempRect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
            var TempRect2 = new Rectangle(_R2Rect.X, _R2Rect.Y, _R2Rect.Width, _R2Rect.Height);
            Rectangle RectUsed;
            if (_R2IsActive)
                RectUsed = TempRect2;
            else
                RectUsed = TempRect;
            
            RectUsed.Inflate(_NodeSize / 2, _NodeSize / 2);
            if (_X > RectUsed.Left && _X < RectUsed.Right && _Y > RectUsed.Top && _Y < RectUsed.Bottom)
            {
                CheckNodes(e);
                switch (_Node)
                {
                    case 0:
                    case 1:
                        SetControlCursor(Cursors.SizeAll);
                        break;
                    case 2:
                        SetControlCursor(Cursors.SizeAll);
                        break;
                    default:
                        SetControlCursor(_EnableCenter ? Cursors.Hand : Cursors.Default);
                        break;
                }
                
                CheckDirectionNodes(e);
                switch (_DirectionNode)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        SetControlCursor(Cursors.Cross);
                        break;
                }
            }
            else
            {
                SetControlCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Finds the diamond of the active rectangle under the mouse, for the cursor. Each hit box
        /// runs from one node size before the corner of the diamond's bounding rectangle to two
        /// node sizes after it on each axis, so with size 10 and a corner at (95,40) it covers x 85
        /// to 115 and y 30 to 60, exclusive. The last match wins, and -1 means none.
        /// </summary>
        private void CheckDirectionNodes(MouseEventArgs e)
        {
            _DirectionNode = -1;
            int _X = UnScaleX(e.X);
            int _Y = UnScaleY(e.Y);

            if (_EnableDirection)
            {
                Rectangle[] DirectionNodes = _R2IsActive ? _R2NodesDirection : _R1NodesDirection;
                if (_Nodes != null)
                {
                    for (int i = 0; i < DirectionNodes.Length; i++)
                    {
                        if ((_X > DirectionNodes[i].X - _DirectionNodeSize) &&
                           (_X < DirectionNodes[i].X + (2 * _DirectionNodeSize)) &&
                           (_Y > DirectionNodes[i].Y - _DirectionNodeSize) &&
                           (_Y < DirectionNodes[i].Y + (2 * _DirectionNodeSize)))
                        {
                            _DirectionNode = i;
                        }
                    }
                }
            }
        }
    }
}
