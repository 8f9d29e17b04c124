/*
 * Draws and edits two nested rectangles on a Windows Forms control: an outer frame and an inner
 * rectangle centered inside it. Position and sizes live in six Scalar objects, with the corner
 * stored relative to the base class's current center. UpdateNodes turns the scalars into unscaled
 * image-space rectangles plus eight drag nodes on whichever rectangle is active, and the paint
 * code scales these to the screen. Mouse-down picks the inner or outer rectangle, ResizeRegion
 * reshapes it through the Adjust helpers and commits only when every helper accepts, and mouse-up
 * calls OnRegionChanged. Any change event from a Scalar rebuilds the nodes and repaints, and
 * Remove drops those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LimitsLib;
using LimitsLib.Constraints2;


namespace RegionOfInterestLib
{
    public class RectangleRegionOverlay : RegionOverlay
    {
        /// <summary>
        /// Node indices run clockwise from the top-left corner. UpdateNodes fills _Nodes in this
        /// order, and ResizeRegion and ChangeCursor switch on _Node against these values, so all
        /// three must stay in step.
        /// </summary>
        private const int NorthWest = 0;
        private const int North = 1;
        private const int NorthEast = 2;
        private const int East = 3;
        private const int SouthEast = 4;
        private const int South = 5;
        private const int SouthWest = 6;
        private const int West = 7;
        /// <summary>
        /// Sizes the _Nodes array, one entry per index above.
        /// </summary>
        private const int _MaxNodes = 8;

        /// <summary>
        /// The corner offsets are relative to _CurrentCenterX/_CurrentCenterY, not absolute. The
        /// Rect setter subtracts the center and UpdateNodes adds it back: with a center X of 320, a
        /// Rect.X of 300 is stored as -20.
        /// </summary>
        private Scalar m_cornerXOffset;
        private Scalar m_cornerYOffset;
        /// <summary>
        /// Widths and heights are in unscaled image pixels; PaintRegion scales them to the screen
        /// and the mouse handlers unscale mouse positions to match.
        /// </summary>
        private Scalar m_outerWidth;
        private Scalar m_outerHeight;
        private Scalar m_innerWidth;
        private Scalar m_innerHeight;

        /// <summary>
        /// Each int property below reads the Scalar's _PValue but writes its _Value. Code that
        /// writes a property and then reads it gets whatever _PValue reports.
        /// </summary>
        public int _CornerXOffset
        {
            get { return (int)m_cornerXOffset._PValue; }
            set { m_cornerXOffset._Value = value; }
        }


        public int _CornerYOffset
        {
            get { return (int)m_cornerYOffset._PValue; }
            set { m_cornerYOffset._Value = value; }
        }


        public int _OuterWidth
        {
            get { return (int)m_outerWidth._PValue; }
            set { m_outerWidth._Value = value; }
        }


        public int _OuterHeight
        {
            get { return (int)m_outerHeight._PValue; }
            set { m_outerHeight._Value = value; }
        }


        public int _InnerWidth
        {
            get { return (int)m_innerWidth._PValue; }
            set { m_innerWidth._Value = value; }
        }


        public int _InnerHeight
        {
            get { return (int)m_innerHeight._PValue; }
            set { m_innerHeight._Value = value; }
        }

        /// <summary>
        /// The getter returns the _Rect cached by the last UpdateNodes call. The setter changes
        /// only the outer rectangle; the inner width and height keep their values and the inner
        /// rectangle is re-centered in the new frame.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return _Rect;
            }
            set
            {
                _CornerXOffset = value.X - _CurrentCenterX;
                _CornerYOffset = value.Y - _CurrentCenterY;
                _OuterWidth = value.Width;
                _OuterHeight = value.Height;
                // The nodes are rebuilt before Invalidate so the repaint draws the new geometry.
                UpdateNodes(false);
                _Control.Invalidate();
            }
        }

        private double _OrientAngleUsed;
        /// <summary>
        /// Set to true by MouseUpHandler only for the duration of its OnRegionChanged call, so a
        /// listener reading it during that event sees true.
        /// </summary>
        bool m_changedInRectRegionOverlay;
        /// <summary>
        /// Chooses which rectangle carries the drag nodes and which one ResizeRegion reshapes.
        /// SpecificMouseDownHandler sets it from where the user clicks.
        /// </summary>
        private bool _InnerIsActive;
        /// <summary>
        /// The absolute inner rectangle cached by UpdateNodes. It is used for painting and for the
        /// inner hit test.
        /// </summary>
        private Rectangle _InnerRect;

        public bool _ChangedInRectRegionOverlay
        {
            get { return m_changedInRectRegionOverlay; }
            set { m_changedInRectRegionOverlay = value; }
        }

        /// <summary>
        /// Steps run in an order that matters: _Control and _Nodes are set up and UpdateNodes has
        /// run before RegisterHandlers. The event handler uses both, so a Scalar change can't reach
        /// it before they exist.
        /// </summary>
        public RectangleRegionOverlay(Control control,
                                      Scalar cornerXOffset,
                                      Scalar cornerYOffset,
                                      Scalar outerWidth,
                                      Scalar outerHeight,
                                      Scalar innerWidth,
                                      Scalar innerHeight,
                                      Size unscaledImageBoxSize)
        {
            m_cornerXOffset = cornerXOffset;
            m_cornerYOffset = cornerYOffset;
            m_outerHeight = outerHeight;
            m_outerWidth = outerWidth;
            m_innerHeight = innerHeight;
            m_innerWidth = innerWidth;

            // _NodeSize is set through the base type name, so this value applies to every
            // RegionOverlay, not just this instance.
            RegionOverlay._NodeSize = 8;

            _OrientAngleUsed = -1.0;
            OrientToScreen();
            _Control = control;

            // InitializeScaling receives the control assigned on the line above, so that
            // assignment must come first.
            InitializeScaling(_Control, unscaledImageBoxSize);
            _Visible = true;
            _IsActive = false;
            _InnerIsActive = false;

            // Each node gets a fixed width and height here. UpdateNodes changes only X and Y, so
            // these sizes persist.
            _Nodes = new Rectangle[_MaxNodes];
            for (int i = 0; i < _Nodes.Length; i++)
            {
                _Nodes[i].Width = RegionOverlay._NodeSize;
                _Nodes[i].Height = RegionOverlay._NodeSize;
            }

            UpdateNodes(false);
            Attach();

            RegisterHandlers();
        }

        /// <summary>
        /// PaintHandler subtracts half of this from each scaled node position to center the drawn
        /// square on the node point. The square's width and height come from _Nodes, which uses
        /// _NodeSize.
        /// </summary>
        int _NodeDrawSize = 8; //the width and height of the node in pixels. A node is a red drag square.

        /// <summary>
        /// All six scalars share one handler, so a change to any of them rebuilds the rectangles
        /// and nodes and repaints the control.
        /// </summary>
        private void RegisterHandlers()
        {
            m_cornerXOffset._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

            m_cornerYOffset._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

            m_outerHeight._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

            m_outerWidth._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

            m_innerHeight._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

            m_innerWidth._ProjectedValueChanged +=
                new EventHandler(Event_ConstrainedValueChanged);

        }

        /// <summary>
        /// Each removal builds a new delegate, which still detaches the original subscription
        /// because delegates compare equal by target and method.
        /// </summary>
        private void UnregisterHandlers()
        {
            m_cornerXOffset._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);

            m_cornerYOffset._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);

            m_outerHeight._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);

            m_outerWidth._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);

            m_innerHeight._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);

            m_innerWidth._ProjectedValueChanged -=
                new EventHandler(Event_ConstrainedValueChanged);
        }

        /// <summary>
        /// The subscriptions are dropped before base.Remove, so later Scalar changes no longer call
        /// UpdateNodes or invalidate this overlay's control.
        /// </summary>
        public override void Remove()
        {
            UnregisterHandlers();

            base.Remove();
        }

        /// <summary>
        /// The handler ignores the sender and rebuilds everything, because any of the six values
        /// can move both rectangles.
        /// </summary>
        void Event_ConstrainedValueChanged(object sender, EventArgs e)
        {
            UpdateNodes(false);
            _Control.Invalidate();
        }

        /// <summary>
        /// Centers the inner rectangle in the outer one using half of each size difference, with
        /// integer division. For example, an outer width of 100 and an inner width of 61 give 39 /
        /// 2 = 19. If the inner size exceeds the outer size, the offset is negative.
        /// </summary>
        private void ComputeInnerOffsets(out int DeltaX, out int DeltaY)
        {
            int sx_i = _OuterWidth - _InnerWidth;
            int sy_i = _OuterHeight - _InnerHeight;
            DeltaX = sx_i / 2;
            DeltaY = sy_i / 2;
        }

        /// <summary>
        /// RegistrationChanged is not used. The absolute outer rectangle is offset plus center; the
        /// inner rectangle is that corner plus the centering offsets. For example, center
        /// (320,240), offset (-50,-40), outer 100x80 and inner 60x40 give an outer rectangle at
        /// (270,200) and an inner one at (290,220).
        /// </summary>
        protected override void UpdateNodes(bool RegistrationChanged)
        {
            // Because this is zero, nodes sit exactly on the corners and edge midpoints.
            // PaintHandler centers the drawn squares.
            int NodeRegWidth = 0;
            int DeltaX;
            int DeltaY;
            ComputeInnerOffsets(out DeltaX, out DeltaY);

            _Rect = new Rectangle(_CornerXOffset + _CurrentCenterX,
                                 _CornerYOffset + _CurrentCenterY,
                                 _OuterWidth,
                                 _OuterHeight);
            _InnerRect = new Rectangle(_CornerXOffset + _CurrentCenterX + DeltaX,
                                      _CornerYOffset + _CurrentCenterY + DeltaY,
                                      _InnerWidth,
                                      _InnerHeight);

            // Nodes follow the active rectangle, so ResizeRegion and the cursor logic work on the
            // nodes the user sees.
            Rectangle UsedRect = _InnerIsActive ? _InnerRect : _Rect;

            //the drag nodes
            //NW
            _Nodes[0].X = UsedRect.Left - NodeRegWidth;
            _Nodes[0].Y = UsedRect.Top - NodeRegWidth;

            //N
            _Nodes[1].X = ((UsedRect.Left + UsedRect.Right) / 2) - NodeRegWidth;
            ;
            _Nodes[1].Y = UsedRect.Top - NodeRegWidth;

            //NE
            _Nodes[2].X = UsedRect.Right - NodeRegWidth;
            _Nodes[2].Y = UsedRect.Top - NodeRegWidth;

            //E
            _Nodes[3].X = UsedRect.Right - NodeRegWidth;
            // Midpoints use integer division: Top 10 and Bottom 31 give 20.
            _Nodes[3].Y = ((UsedRect.Top + UsedRect.Bottom) / 2) - NodeRegWidth;
            ;

            //SE
            _Nodes[4].X = UsedRect.Right - NodeRegWidth;
            _Nodes[4].Y = UsedRect.Bottom - NodeRegWidth;

            //S
            _Nodes[5].X = ((UsedRect.Left + UsedRect.Right) / 2) - NodeRegWidth;
            ;
            _Nodes[5].Y = UsedRect.Bottom - NodeRegWidth;
            ;

            //SW
            _Nodes[6].X = UsedRect.Left - NodeRegWidth;
            _Nodes[6].Y = UsedRect.Bottom - NodeRegWidth;

            //W
            _Nodes[7].X = UsedRect.Left - NodeRegWidth;
            _Nodes[7].Y = ((UsedRect.Top + UsedRect.Bottom) / 2) - NodeRegWidth;
            ;
        }

        /// <summary>
        /// Both orientation hooks are empty, so this overlay applies no orientation transform.
        /// </summary>
        protected override void OrientToScreen()
        {
        }

        protected override void OrientFromScreen()
        {
        }

        /// <summary>
        /// Both rectangles are drawn with the same pen. Positions and sizes are mapped from image
        /// space to screen space through ScaleX and ScaleY.
        /// </summary>
        protected override void PaintRegion(Graphics graphics, Pen pen)
        {
            Rectangle Rect = new Rectangle(ScaleX(_Rect.X),
                                                   ScaleY(_Rect.Y),
                                                   ScaleX(_Rect.Width),
                                                   ScaleY(_Rect.Height));

            Rectangle InnerRect = new Rectangle(ScaleX(_InnerRect.X),
                                           ScaleY(_InnerRect.Y),
                                           ScaleX(_InnerRect.Width),
                                           ScaleY(_InnerRect.Height));

            graphics.DrawRectangle(pen, Rect);
            graphics.DrawRectangle(pen, InnerRect);
        }

        protected override void PaintHandler(object sender, PaintEventArgs e)
        {
            // The region itself is drawn whenever the overlay is visible. The nodes are drawn only
            // while it is also active.
            if (_Visible)
            {
                using (Pen usePen = new Pen(_Color))
                {
                    PaintRegion(e.Graphics, usePen);
                }
            }

            //region nodes are the red squares at the 8 outer corners
            if (_Visible && _IsActive && _Nodes != null) //if this region control is currently being manipulated by the user
            {
                using (Pen nodePen = new Pen(_NodeColor))
                {
                    Rectangle[] drawNodes = new Rectangle[_Nodes.Length];
                    for (int i = 0; i < _Nodes.Length; i++)
                    {
                        // Node positions are scaled but their sizes are not, so the squares keep a
                        // constant screen size at any zoom. At a scale of 2, a node at X 50 draws
                        // at 100 - 4 = 96 with a width of 8.
                        drawNodes[i] = new Rectangle(ScaleX(_Nodes[i].X) - this._NodeDrawSize / 2,
                                                            ScaleY(_Nodes[i].Y) - this._NodeDrawSize / 2,
                                                            _Nodes[i].Width,
                                                            _Nodes[i].Height);
                    }
                    e.Graphics.DrawRectangles(nodePen, drawNodes);
                }
            }
        }

        /// <summary>
        /// Moving changes only the corner offsets. Both sizes stay the same, and the inner
        /// rectangle follows because its position is derived from the corner.
        /// </summary>
        protected override void MoveRegion(int delta_x, int delta_y)
        {
            int NewXOffset = _CornerXOffset + delta_x;
            int NewYOffset = _CornerYOffset + delta_y;
            _CornerXOffset = NewXOffset;
            _CornerYOffset = NewYOffset;
            UpdateNodes(false);
        }


        /// <summary>
        /// Rounds an odd delta away from zero to the next even number: 3 becomes 4, -3 becomes -4,
        /// and 0 or 2 stay as they are. Inner-rectangle resizes use it so each size change is even.
        /// ComputeInnerOffsets halves the difference, so each side then moves by a whole pixel. For
        /// example, outer 100 and inner 60 grown by 4 gives an offset of 18 instead of 20.
        /// </summary>
        private int DeltaAdjustment(int Delta)
        {
            int Adjustment = Delta;

            if (Delta > 0)
            {
                if ((Delta % 2) != 0)
                    Adjustment = Delta + 1;
            }
            else
            {
                if ((Delta % 2) != 0)
                    Adjustment = Delta - 1;
            }

            return (Adjustment);
        }

        /// <summary>
        /// The offset helpers always return 1 and do no range checking; they exist so the
        /// acceptance counts in ResizeRegion line up.
        /// </summary>
        private int AdjustXOffset(int DeltaX, out int NewXOffset)
        {
            int Adjusted = 1;
            NewXOffset = _CornerXOffset + DeltaX;

            return (Adjusted);
        }

        private int AdjustYOffset(int DeltaY, out int NewYOffset)
        {
            int Adjusted = 1;
            NewYOffset = _CornerYOffset + DeltaY;

            return (Adjusted);
        }

        /// <summary>
        /// Accepts (returns 1) only when the new outer size is at least 2. When it is rejected,
        /// NewOuterWidth still holds the rejected value, but ResizeRegion discards it because the
        /// count falls short.
        /// </summary>
        private int AdjustOuterWidth(int DeltaWidth,
                                    out int NewOuterWidth, out int NewInnerWidth)
        {
            int Adjusted = 0;
            NewOuterWidth = _OuterWidth;
            NewInnerWidth = _InnerWidth;
            NewOuterWidth = _OuterWidth + DeltaWidth;
            if (NewOuterWidth >= 2)
            {
                Adjusted = 1;
                // When the outer width would come within 1 of the inner width, the inner width is
                // pulled in to outer - 2. For example, outer 50, inner 40 and a delta of -12 give
                // an outer of 38, which is no more than 41, so the inner becomes 36. An outer of 2
                // forces an inner of 1.
                if (NewOuterWidth <= (_InnerWidth + 1))
                {
                    if (NewOuterWidth == 2)
                        NewInnerWidth = 1;
                    else
                        NewInnerWidth = (NewOuterWidth - 2);
                }
            }
            return (Adjusted);
        }

        private int AdjustOuterHeight(int DeltaHeight,
                                     out int NewOuterHeight, out int NewInnerHeight)
        {
            int Adjusted = 0;
            NewOuterHeight = _OuterHeight;
            NewInnerHeight = _InnerHeight;
            NewOuterHeight = _OuterHeight + DeltaHeight;
            if (NewOuterHeight >= 2)
            {
                Adjusted = 1;
                if (NewOuterHeight <= (_InnerHeight + 1))
                {
                    if (NewOuterHeight == 2)
                        NewInnerHeight = 1;
                    else
                        NewInnerHeight = (NewOuterHeight - 2);
                }
            }
            return (Adjusted);
        }

        /// <summary>
        /// This mirrors AdjustOuterWidth from the inner side. It accepts a new inner size of at
        /// least 1 and pushes the outer size out when the inner would come within 1 of it.
        /// </summary>
        private int AdjustInnerWidth(int DeltaWidth,
                                    out int NewInnerWidth, out int NewOuterWidth)
        {
            int Adjusted = 0;
            NewInnerWidth = _InnerWidth;
            NewOuterWidth = _OuterWidth;
            NewInnerWidth = _InnerWidth + DeltaWidth;
            if (NewInnerWidth >= 1)
            {
                Adjusted = 1;
                // For example, outer 50, inner 45 and a delta of 4 give an inner of 49, which is
                // at least 49, so the outer becomes 51.
                if (NewInnerWidth >= (_OuterWidth - 1))
                {
                    if (NewInnerWidth == 1)
                        NewOuterWidth = 2;
                    else
                        NewOuterWidth = (NewInnerWidth + 2);
                }
            }

            if (_InnerWidth == 1)
                Adjusted = 1;

            return (Adjusted);
        }

        private int AdjustInnerHeight(int DeltaHeight,
                                     out int NewInnerHeight, out int NewOuterHeight)
        {
            int Adjusted = 0;
            NewInnerHeight = _InnerHeight;
            NewOuterHeight = _OuterHeight;
            NewInnerHeight = _InnerHeight + DeltaHeight;
            if (NewInnerHeight >= 1)
            {
                Adjusted = 1;
                if (NewInnerHeight >= (_OuterHeight - 1))
                {
                    if (NewInnerHeight == 1)
                        NewOuterHeight = 2;
                    else
                        NewOuterHeight = (NewInnerHeight + 2);
                }
            }

            if (_InnerHeight == 1)
                Adjusted = 1;

            return (Adjusted);
        }


        /// <summary>
        /// The dragged node (_Node) and _InnerIsActive choose which helpers run. Each helper
        /// returns 1 when it accepts, and the new values are committed only when the sum equals the
        /// number of calls in that branch. Otherwise the region stays as it was.
        /// </summary>
        protected override void ResizeRegion(int DeltaX, int DeltaY)
        {
            int NewXOffset = _CornerXOffset, NewYOffset = _CornerYOffset;
            int NewOuterWidth = _OuterWidth, NewOuterHeight = _OuterHeight;
            int NewInnerWidth = _InnerWidth, NewInnerHeight = _InnerHeight;

            // The rounded deltas are used only by the inner-rectangle branches. Outer-rectangle
            // branches use the raw deltas.
            int AdjustedDeltaX = DeltaAdjustment(DeltaX);
            int AdjustedDeltaY = DeltaAdjustment(DeltaY);

            int NewX, NewY;
            bool RegionResized = false;

            // With no movement the switch is skipped, and only UpdateNodes runs.
            if (DeltaX != 0 || DeltaY != 0)
            {
                int SetupAdjusted = 0;

                // A _Node value outside 0 to 7 matches no case, so nothing is committed.
                switch (_Node)
                {
                    case NorthWest:
                        // Inner corners use whichever rounded delta is larger in magnitude and
                        // apply it to both inner width and height, so they grow equally. Dragging
                        // up or left (negative deltas) grows the inner rectangle here.
                        if (_InnerIsActive)
                        {
                            if (Math.Abs(AdjustedDeltaX) >=
                                Math.Abs(AdjustedDeltaY))
                                NewX = AdjustedDeltaX;
                            else
                                NewX = AdjustedDeltaY;

                            SetupAdjusted +=
                                AdjustInnerWidth(-NewX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(-NewX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // The outer NW branch moves the corner by the raw delta and resizes
                            // the opposite way, so the right and bottom edges stay put. For
                            // example, offset -50, width 100 and DeltaX -5 give an offset of -55
                            // and a width of 105, and the right edge stays at 50. NewY only
                            // receives the outer size from the inner helpers and is discarded, so
                            // the outer size from AdjustOuterWidth/AdjustOuterHeight stands. The
                            // inner size changes by the same delta, which keeps the band between
                            // the rectangles constant.
                            SetupAdjusted +=
                                AdjustXOffset(DeltaX,
                                             out NewXOffset);

                            SetupAdjusted +=
                                AdjustYOffset(DeltaY,
                                             out NewYOffset);

                            SetupAdjusted +=
                                AdjustOuterWidth(-DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(-DeltaX,
                                                out NewInnerWidth, out NewY);
                            SetupAdjusted +=
                                AdjustOuterHeight(-DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(-DeltaY,
                                                 out NewInnerHeight, out NewY);

                            // All six calls must accept. The two offset calls always do, so this
                            // tests the four size limits.
                            if (SetupAdjusted == 6)
                                RegionResized = true;
                        }

                        break;

                    case North:
                        if (_InnerIsActive)
                        {
                            // Inner edges apply the same rounded delta to both dimensions, so the
                            // inner rectangle grows evenly around the outer center.
                            SetupAdjusted +=
                                AdjustInnerHeight(-AdjustedDeltaY,
                                                 out NewInnerHeight, out NewOuterHeight);
                            SetupAdjusted +=
                                AdjustInnerWidth(-AdjustedDeltaY,
                                                out NewInnerWidth, out NewOuterWidth);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // Only the top edge moves: the Y offset and the height change in
                            // opposite directions.
                            SetupAdjusted +=
                                AdjustYOffset(DeltaY,
                                             out NewYOffset);
                            SetupAdjusted +=
                                AdjustOuterHeight(-DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(-DeltaY,
                                                 out NewInnerHeight, out NewY);

                            if (SetupAdjusted == 3)
                                RegionResized = true;
                        }
                        break;

                    case NorthEast:
                        if (_InnerIsActive)
                        {
                            // The sign is flipped for X so that dragging right or up grows the
                            // inner rectangle. For example, deltas 3 and -1 round to 4 and -2;
                            // since 4 is larger in magnitude, NewX is -4 and both inner sizes grow
                            // by 4.
                            if (Math.Abs(AdjustedDeltaX) >=
                                Math.Abs(AdjustedDeltaY))
                                NewX = -AdjustedDeltaX;
                            else
                                NewX = AdjustedDeltaY;

                            SetupAdjusted +=
                                AdjustInnerWidth(-NewX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(-NewX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // The right edge grows with DeltaX without an X offset; the top edge
                            // moves as in the North case. The five calls must all accept.
                            SetupAdjusted +=
                                AdjustYOffset(DeltaY,
                                             out NewYOffset);
                            SetupAdjusted +=
                                AdjustOuterWidth(DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(DeltaX,
                                                out NewInnerWidth, out NewY);
                            SetupAdjusted +=
                                AdjustOuterHeight(-DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(-DeltaY,
                                                 out NewInnerHeight, out NewY);

                            if (SetupAdjusted == 5)
                                RegionResized = true;
                        }
                        break;

                    case West:
                        if (_InnerIsActive)
                        {
                            // Dragging the left inner edge left (negative X) grows the inner
                            // rectangle.
                            SetupAdjusted +=
                                AdjustInnerWidth(-AdjustedDeltaX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(-AdjustedDeltaX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // Only the left edge moves: the X offset and the width change in
                            // opposite directions.
                            SetupAdjusted +=
                                AdjustXOffset(DeltaX,
                                             out NewXOffset);
                            SetupAdjusted +=
                                AdjustOuterWidth(-DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(-DeltaX,
                                                out NewInnerWidth, out NewY);

                            if (SetupAdjusted == 3)
                                RegionResized = true;
                        }
                        break;

                    case East:
                        if (_InnerIsActive)
                        {
                            // Dragging the right inner edge right grows the inner rectangle.
                            SetupAdjusted +=
                                AdjustInnerWidth(AdjustedDeltaX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(AdjustedDeltaX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // Width-only change with no offset, so the left edge stays fixed.
                            SetupAdjusted +=
                                AdjustOuterWidth(DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(DeltaX,
                                                out NewInnerWidth, out NewY);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        break;

                    case SouthWest:
                        if (_InnerIsActive)
                        {
                            // The sign is flipped for X so that dragging left or down grows the
                            // inner rectangle, matching the positive NewX passed below.
                            if (Math.Abs(AdjustedDeltaX) >=
                                Math.Abs(AdjustedDeltaY))
                                NewX = -AdjustedDeltaX;
                            else
                                NewX = AdjustedDeltaY;

                            SetupAdjusted +=
                                AdjustInnerWidth(NewX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(NewX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // The left edge moves with an X offset, and the bottom edge grows with
                            // DeltaY without a Y offset.
                            SetupAdjusted +=
                                AdjustXOffset(DeltaX,
                                             out NewXOffset);
                            SetupAdjusted +=
                                AdjustOuterWidth(-DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(-DeltaX,
                                                out NewInnerWidth, out NewY);
                            SetupAdjusted +=
                                AdjustOuterHeight(DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(DeltaY,
                                                 out NewInnerHeight, out NewY);

                            if (SetupAdjusted == 5)
                                RegionResized = true;
                        }

                        break;

                    case South:
                        if (_InnerIsActive)
                        {
                            // Dragging the bottom inner edge down grows the inner rectangle.
                            SetupAdjusted +=
                                AdjustInnerHeight(AdjustedDeltaY,
                                                 out NewInnerHeight, out NewOuterHeight);
                            SetupAdjusted +=
                                AdjustInnerWidth(AdjustedDeltaY,
                                                out NewInnerWidth, out NewOuterWidth);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // Height-only change with no offset, so the top edge stays fixed.
                            SetupAdjusted +=
                                AdjustOuterHeight(DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(DeltaY,
                                                 out NewInnerHeight, out NewY);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        break;

                    case SouthEast:
                        if (_InnerIsActive)
                        {
                            // Dragging right or down grows the inner rectangle. No sign flip is
                            // needed at this corner.
                            if (Math.Abs(AdjustedDeltaX) >=
                                Math.Abs(AdjustedDeltaY))
                                NewX = AdjustedDeltaX;
                            else
                                NewX = AdjustedDeltaY;

                            SetupAdjusted +=
                                AdjustInnerWidth(NewX,
                                                out NewInnerWidth, out NewOuterWidth);
                            SetupAdjusted +=
                                AdjustInnerHeight(NewX,
                                                 out NewInnerHeight, out NewOuterHeight);

                            if (SetupAdjusted == 2)
                                RegionResized = true;
                        }
                        else
                        {
                            // No offsets change, so the top-left corner stays fixed. The four size
                            // calls must all accept.
                            SetupAdjusted +=
                                AdjustOuterWidth(DeltaX,
                                                out NewOuterWidth, out NewInnerWidth);
                            SetupAdjusted +=
                                AdjustInnerWidth(DeltaX,
                                                out NewInnerWidth, out NewY);
                            SetupAdjusted +=
                                AdjustOuterHeight(DeltaY,
                                                 out NewOuterHeight, out NewInnerHeight);
                            SetupAdjusted +=
                                AdjustInnerHeight(DeltaY,
                                                 out NewInnerHeight, out NewY);

                            if (SetupAdjusted == 4)
                                RegionResized = true;
                        }

                        break;
                }

                if (RegionResized == true)
                {
                    // These are the total gaps between outer and inner on each axis. The step
                    // below grows the inner dimension on the axis with the larger gap until both
                    // gaps match. For example, outer 100x80 and inner 60x50 give gaps of 40 and
                    // 30, so the inner width becomes 70 and both gaps become 30.
                    int DeltaWidth = NewOuterWidth - NewInnerWidth;
                    int DeltaHeight = NewOuterHeight - NewInnerHeight;

                    //enforce aspect ratio = 1.0
                    if (DeltaWidth != DeltaHeight)
                    {
                        int ScaledDelta;
                        if (DeltaWidth > DeltaHeight)
                        {
                            ScaledDelta = DeltaWidth - DeltaHeight;
                            NewInnerWidth = NewInnerWidth + ScaledDelta;
                        }
                        else
                        {
                            ScaledDelta = DeltaHeight - DeltaWidth;
                            NewInnerHeight = NewInnerHeight + ScaledDelta;
                        }
                    }

                    // All six values are written back even if only some changed, and the offsets
                    // keep their old values in branches that did not compute new ones.
                    _CornerXOffset = NewXOffset;
                    _CornerYOffset = NewYOffset;
                    _OuterWidth = NewOuterWidth;
                    _OuterHeight = NewOuterHeight;
                    _InnerWidth = NewInnerWidth;
                    _InnerHeight = NewInnerHeight;
                }
            }

            // The nodes are rebuilt whether or not the resize was accepted.
            UpdateNodes(false);
        }

        /// <summary>
        /// Releasing the mouse after a move or resize clears both flags, then reports the change
        /// once.
        /// </summary>
        protected override void MouseUpHandler(object sender, MouseEventArgs e)
        {
            if (_Visible)
            {
                if (_IsMove || _IsResize)
                {
                    _IsMove = false;
                    _IsResize = false;

                    //region has changed so notify RegionChanged event listeners
                    _ChangedInRectRegionOverlay = true;
                    // The flag is raised around this call only, so it reads false outside the
                    // notification.
                    OnRegionChanged(new EventArgs());
                    _ChangedInRectRegionOverlay = false;
                }
            }
        }

        /// <summary>
        /// The mouse position is converted to image coordinates and tested against the inner
        /// rectangle grown by half a node on every side, using strict bounds. For example, an inner
        /// rectangle at X 20 with width 40 accepts X values from 17 to 63. A hit activates the
        /// inner rectangle; any other click activates the outer one. UpdateNodes then moves the
        /// nodes to the chosen rectangle.
        /// </summary>
        protected override void SpecificMouseDownHandler(MouseEventArgs e)
        {
            if (_Visible && _IsActive)
            {
                int ScaledX = UnScaleX(e.X), ScaledY = UnScaleY(e.Y);

                Rectangle ValidRect = new Rectangle(_InnerRect.X,
                                      _InnerRect.Y,
                                      _InnerRect.Width,
                                      _InnerRect.Height);
                ValidRect.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);

                if (ScaledX > ValidRect.Left &&
                    ScaledX < ValidRect.Right &&
                    ScaledY > ValidRect.Top &&
                    ScaledY < ValidRect.Bottom)
                    _InnerIsActive = true;
                else
                    _InnerIsActive = false;

                UpdateNodes(false);
            }
        }

        /// <summary>
        /// The hit test uses the outer rectangle grown by half a node, so nodes on its border still
        /// count. Inside that area, CheckNodes runs and the switch reads _Node to pick a resize
        /// cursor whose diagonal or axis matches the node.
        /// </summary>
        protected override void ChangeCursor(MouseEventArgs e)
        {
            int ScaledX = UnScaleX(e.X);
            int ScaledY = UnScaleY(e.Y);
            Rectangle ValidRect = new Rectangle(_Rect.X,
                           _Rect.Y,
                           _Rect.Width,
                           _Rect.Height);
            ValidRect.Inflate(RegionOverlay._NodeSize / 2, RegionOverlay._NodeSize / 2);
            if (ScaledX > ValidRect.Left &&
                ScaledX < ValidRect.Right &&
                ScaledY > ValidRect.Top &&
                ScaledY < ValidRect.Bottom)
            {
                CheckNodes(e);

                switch (_Node)
                {
                    case NorthWest:
                    case SouthEast:
                        SetControlCursor(Cursors.SizeNWSE);
                        break;
                    case North:
                    case South:
                        SetControlCursor(Cursors.SizeNS);
                        break;
                    case NorthEast:
                    case SouthWest:
                        SetControlCursor(Cursors.SizeNESW);
                        break;
                    case West:
                    case East:
                        SetControlCursor(Cursors.SizeWE);
                        break;
                    // When no node matches, the cursor is SizeAll if _EnableCenter is set and
                    // Default otherwise.
                    default:
                        SetControlCursor(_EnableCenter ? Cursors.SizeAll : Cursors.Default);
                        break;
                }
            }
            else
            {
                SetControlCursor(Cursors.Default);
            }
        }
    }
}
