/*
 * Provides an interactive region drawn over a WinForms control, in one of three forms: a closed
 * polygon, an open ribbon of set width, or a closed ribbon loop. Mouse presses build the shape
 * node by node; afterwards they move, rotate or reshape it and add or delete nodes, while the
 * paint handler draws the outline, ribbon edges, hints, rotated copies and a mirror line. Each
 * node is held twice: _PolygonNodes stores offsets from the region centre with orientation and
 * adaptive offset removed, and _Nodes stores the unscaled image positions that are drawn and
 * hit-tested. UpdateNodes derives _Nodes from _PolygonNodes using _CurrentCenterX/Y,
 * _CurrentOrientation and AdaptiveModeOffset, and OrientFromScreen runs the inverse after each
 * direct edit of _Nodes. A press snapshots node positions so drags are applied from that snapshot,
 * and while the left button is flagged down UpdateNodes leaves _Nodes alone.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Misc.Text;
using Selmerix.Localization;

namespace RegionOfInterestLib
{
    /// <summary>
    /// Summary description for PolygonRegionOverlay.
    /// </summary>
    public class PolygonRegionOverlay : RegionOverlay
    {
        /// <summary>
        /// Pen width in pixels for the highlighted outline of the selected polygon copy and for the
        /// mirror line.
        /// </summary>
        private const int m_iLineWidthSelectedPolygon = 3;
        /// <summary>
        /// Set by Init to acos(0)/90, which is pi/180, so multiplying degrees by it gives radians.
        /// </summary>
        double RadiansPerDegree;

        /// <summary>
        /// Full, three-quarter, half and quarter turns in radians, filled by Init. They wrap angles
        /// and sort the ribbon end bearing into quarters in FindClosestNodes, and all compare
        /// against the radian angles that GetAngle returns.
        /// </summary>
        double ThreeSixtyRad;
        double TwoSeventyRad;
        double OneEightyRad;
        double NinetyRad;

        /// <summary>
        /// The two edge polylines of the ribbon, one point per usable node, in unscaled image
        /// coordinates. CalculateRibbon replaces both arrays on each successful call, and
        /// PaintRegion draws them whenever the draw mode is not a plain polygon.
        /// </summary>
        private Point[] _RibbonPoints1;
        private Point[] _RibbonPoints2;
        /// <summary>
        /// Orientation last applied by OrientToScreen; _Nodes is rebuilt only when
        /// _CurrentOrientation differs from this value.
        /// </summary>
        private double m_fLastOrientation;
        /// <summary>
        /// Turns on extra drawing of node indices and coordinates, a mouse position readout, drag
        /// angle text and trace output of the node lists while the left button is held.
        /// </summary>
        private bool m_bDiagnostics = false;

        /// <summary>
        /// Sample point on the outline that FindClosestNodes last judged nearest to the cursor;
        /// drawn as a black line to the cursor when the diagnostic text flag is set.
        /// </summary>
        private Point m_pntDiag;
        private bool m_bDiagnosticsText = false;

        /// <summary>
        /// Image size from SetImageSize. ComputeMirrorEndpoints uses the larger side as the
        /// half-length of the mirror line, so the line reaches past the image in both directions.
        /// </summary>
        private int _ImageSizeX;
        private int _ImageSizeY;
        /// <summary>
        /// Half the unscaled image-box size, set in the constructor. It is the pivot for
        /// RotateRegionAroundCenter and the reference point that UpdateNodes and ResetOffset hand
        /// to GetAngle together with each stored offset.
        /// </summary>
        private int _ControlCenterX;
        private int _ControlCenterY;

        private int m_polygonSelected;


        /// <summary>
        /// Until this is called both sizes are 0, and the mirror line collapses to a single point
        /// at its shifted centre.
        /// </summary>
        public void SetImageSize(int X, int Y)
        {
            _ImageSizeX = X;
            _ImageSizeY = Y;
        }

        /// <summary>
        /// Index of the multi-poly copy last chosen by a press, 0 being the original shape. The
        /// setter raises RegionSelected with the new index whenever a handler is attached, even if
        /// the value did not change.
        /// </summary>
        public int _PolygonSelected
        {
            get { return m_polygonSelected; }
            set 
            { 
                m_polygonSelected = value;

                if (RegionSelected != null)
                {
                    RegionSelected(m_polygonSelected);
                }
            }
        }


        /// <summary>
        /// Node offsets from the region centre with orientation and adaptive offset removed, each a
        /// rectangle of _NodeSize whose corner is moved back by half that size. It stays null until
        /// a first node exists, and GetNode and NodeCount read this array.
        /// </summary>
        protected Rectangle[] _PolygonNodes;
        #region PolygonAdaptive

        /// <summary>
        /// Radial distance added to each node's radius when UpdateNodes derives _Nodes from
        /// _PolygonNodes, and subtracted again by OrientFromScreen. Positive values push the drawn
        /// shape outward from the centre, negative values pull it in.
        /// </summary>
        private double m_fAdaptiveModeOffset;
        #endregion

        /// <summary>
        /// Creates an empty overlay in build mode, so the first presses add nodes. The centre of
        /// the unscaled box becomes the pivot for rotate-around-centre dragging.
        /// </summary>
        public PolygonRegionOverlay(Control control, Size unscaledImageBoxSize)
        {
            InitializeScaling(control, unscaledImageBoxSize);

            _ControlCenterX = unscaledImageBoxSize.Width / 2;
            _ControlCenterY = unscaledImageBoxSize.Height / 2;

            if (unscaledImageBoxSize.Width <= 640)
            {
                _NodeDrawSize = 8;
            }
            else
            {
                _NodeDrawSize = 8;
            }
            // With a node size of zero, the half-size terms added and subtracted throughout the
            // class are zero, so a node rectangle's X, Y is the node point itself.
            _NodeSize = 0;
            
            Init(control);
        }

        /// <summary>
        /// Creates an overlay already holding a shape and skips build mode. Init resets to building
        /// and clears both node arrays, so Set must run after it. Set then loads the nodes and ends
        /// building, and the region is marked active with Move editing.
        /// </summary>
        public PolygonRegionOverlay(Control control, Point[] nodes, Size unscaledImageBoxSize)
        {
            InitializeScaling(control, unscaledImageBoxSize);

            _ControlCenterX = unscaledImageBoxSize.Width / 2;
            _ControlCenterY = unscaledImageBoxSize.Height / 2;

            if (unscaledImageBoxSize.Width <= 640)
            {
                _NodeDrawSize = 8;
            }
            else
            {
                _NodeDrawSize = 8;
            }
            _NodeSize = 0;

            Init(control);

            Set(nodes);

            _IsActive = true;
            EditMode = PolyEditMode.enMove;
        }

        /// <summary>
        /// Replaces the shape with the given points, which are taken in the stored form: offsets
        /// from the region centre. Each point is appended to _PolygonNodes, and only the last
        /// append rebuilds _Nodes and grows the bounding rectangle, so n points cost one
        /// UpdateNodes call. A null list returns the overlay to empty build mode. An empty list
        /// leaves _PolygonNodes null yet still ends build mode.
        /// </summary>
        public void Set(IList<Point> Nodes)
        {
            // Cleared first so the appends start a new array instead of extending the previous
            // shape.
            _PolygonNodes = null;
            if (Nodes != null)
            {
                for (int i = 0; i < Nodes.Count; i++)
                {
                    bool bUpdate = i == Nodes.Count - 1;
                    AddNewPolygonNode(Nodes[i].X, Nodes[i].Y, bUpdate);
                }
                _IsBuildMode = false;
                _IsMove = true;
            }
            else
            {
                _Nodes = null;
                _Rect = new Rectangle(0, 0, 0, 0);
                _IsBuildMode = true;
                _IsActive = false;
            }
            _Control.Invalidate();
        }

        /// <summary>
        /// Grows _PolygonNodes by one by copying into a new array one longer, then stores the point
        /// shifted back by half the node size. The first node also seeds _Rect at the point. When
        /// bRefresh is set, _Nodes is rebuilt from the offsets and _Rect grows to include the new
        /// node.
        /// </summary>
        private void AddNewPolygonNode(int X, int Y, bool bRefresh)
        {
            int count;
            Rectangle[] myNodes;
            int i;
            if (_PolygonNodes != null)
            {
                count = _PolygonNodes.Length;
                myNodes = _PolygonNodes;

                _PolygonNodes = new Rectangle[count + 1];

                for (i = 0; i < count; i++)
                {
                    _PolygonNodes[i] = myNodes[i];
                }
            }
            else
            {
                _PolygonNodes = new Rectangle[1];
                // initialize it with the first point
                _Rect = new Rectangle(X, Y, 0, 0);
            }

            int nIndex = _PolygonNodes.Length - 1;
            _PolygonNodes[nIndex].X = X - RegionOverlay._NodeSize / 2;
            _PolygonNodes[nIndex].Y = Y - RegionOverlay._NodeSize / 2;
            _PolygonNodes[nIndex].Width = _NodeSize;
            _PolygonNodes[nIndex].Height = _NodeSize;

            if (bRefresh)
            {
                UpdateNodes(false);
                UpdateBoundingRect(nIndex);
            }
        }

        /// <summary>
        /// Number of stored nodes; 0 before the first node exists.
        /// </summary>
        public int NodeCount
        {
            get
            {
                if (_PolygonNodes != null)
                {
                    return _PolygonNodes.Length;
                }
                else
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// Setting the offset rebuilds _Nodes at once with the registration flag, which also resets
        /// and regrows _Rect and refreshes the ribbon. The next press folds the value into
        /// _PolygonNodes through ResetOffset.
        /// </summary>
        public double AdaptiveModeOffset
        {
            get { return m_fAdaptiveModeOffset; }
            set {
                m_fAdaptiveModeOffset = value;
                UpdateNodes(true);
            }
        }

        /// <summary>
        /// Returns the stored offset of a node from the region centre, before orientation and
        /// adaptive offset, by undoing the half-node-size shift. Index must lie in 0..NodeCount-1;
        /// GetNodeY and GetNode read the same way.
        /// </summary>
        public int GetNodeX(int Index)
        {
            return _PolygonNodes[Index].X + _NodeSize / 2;
        }

        public int GetNodeY(int Index)
        {
            return _PolygonNodes[Index].Y + _NodeSize / 2;
        }
        public Point GetNode(int Index)
        {
            int x = GetNodeX(Index);
            int y = GetNodeY(Index);
            return new Point(x, y);
        }

        /// <summary>
        /// Changing the mode repaints the control, so hints, highlights and the add-mode preview
        /// follow the new mode at once.
        /// </summary>
        public PolyEditMode EditMode
        {
            get {
                return _EditMode;
            }
            set
            {
                _EditMode = value;
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Copy index used when painting: 0 highlights the original shape, and k highlights the
        /// copy rotated by k steps. It has its own backing field, and presses in this class change
        /// _PolygonSelected rather than this value.
        /// </summary>
        public int _PolygonSelection
        {
            get { return m_iPolygonSelection; }
            set {
                m_iPolygonSelection = value;
                _Control.Invalidate();
            }
        }

        public bool BuildingPoly
        {
            get { return _IsBuildMode; }
        }

        /// <summary>
        /// True once the node count reaches the minimum: 3 for polygon and loop, 2 for ribbon, as
        /// set by UpdateRibbonMode. In build mode _PolygonNodes tracks _Nodes because AddNewNode
        /// calls OrientFromScreen.
        /// </summary>
        public bool ReadyToClose
        {
            get {
                if (_PolygonNodes == null)
                {
                    return false;
                }
                return _PolygonNodes.Length >= m_MinimumNodes; 
            }
        }

        /// <summary>
        /// Ends build mode. The region leaves the active state, the hovered node index is reset,
        /// move behaviour is enabled and listeners are told the region changed. Outside build mode
        /// the call does nothing, so a second close cannot raise a second event.
        /// </summary>
        public void ClosePolygon()
        {
            if (_IsBuildMode)
            {
                _IsActive = false;
                _Node = 0;
                _IsBuildMode = false;
                _IsMove = true;

                OnRegionChanged(new System.EventArgs());
                _Control.Invalidate();
            }
        }

        /// <summary>
        /// Maps the message keys used by PaintRegion to localized entries.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        /// <summary>
        /// Fills the dictionary with the two title keys and three hint keys. It runs from Init, and
        /// the Clear call first means a repeat call does not add the keys twice.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@New Polygon", Selmerix.Localization.Str.New_Polygon.State);
            m_text.Add("@New Ribbon", Selmerix.Localization.Str.New_Ribbon.State);

            m_text.Add("@Click to add points.", Selmerix.Localization.Str.Click_to_add_points_.Dflt);
            m_text.Add("@Add at least 3 points.", Selmerix.Localization.Str.Add_at_least_3_points_.Dflt);
            m_text.Add("@Add at least 2 points.", Selmerix.Localization.Str.Add_at_least_2_points_.Dflt);

            ReSetText();
        }

        private void ReSetText()
        {
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Setup shared by both constructors. It builds the angle constants, resets to an empty
        /// shape in build mode and hooks the control through Attach. It then sets the starting
        /// cursor by passing a mouse event with no button at 0,0.
        /// </summary>
        private void Init(Control control)
        {
            SetText();

            // acos(0) is pi/2, so this is pi/180; NinetyRad therefore becomes pi/2 and
            // ThreeSixtyRad 2pi.
            RadiansPerDegree = System.Math.Acos(0) / 90.0;
            ThreeSixtyRad = 360.0 * RadiansPerDegree;
            TwoSeventyRad = 270.0 * RadiansPerDegree;
            OneEightyRad = 180.0 * RadiansPerDegree;
            NinetyRad = 90.0 * RadiansPerDegree;

            // Stored before EditMode is assigned below, because the EditMode setter invalidates
            // _Control.
            _Control = control;
            _Visible = true;
            _Nodes = null;
            _PolygonNodes = null;
            _Rect = new Rectangle(0, 0, 0, 0);
            _IsBuildMode = true;
            _IsActive = false;
            EditMode = PolyEditMode.enMove;
            _BuildPoint = new Point(0,0);
            Attach();

            ChangeCursor(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
        }

        /// <summary>
        /// Appends a node at unscaled point X, Y to the end of _Nodes, then rebuilds _PolygonNodes
        /// from the on-image positions with OrientFromScreen and grows _Rect to include the node.
        /// The old length is read from _PolygonNodes, so this relies on both arrays having the same
        /// length, which OrientFromScreen restores after each edit.
        /// </summary>
        private void AddNewNode(int X, int Y)
        {
            int count;
            Rectangle[] myNodes;
            int i;
            if (_Nodes != null)
            {
                count = _PolygonNodes.Length;
                myNodes = _Nodes;

                _Nodes = new Rectangle[count + 1];

                for (i = 0; i < count; i++)
                {
                    _Nodes[i] = myNodes[i];
                }
            }
            else
            {
                _Nodes = new Rectangle[1];
                // initialize it with the first point
                _Rect = new Rectangle(X, Y, 0, 0);
            }

            int nIndex = _Nodes.Length - 1;
            _Nodes[nIndex].X = X - _NodeSize / 2;
            _Nodes[nIndex].Y = Y - _NodeSize / 2;
            _Nodes[nIndex].Width = _NodeSize;
            _Nodes[nIndex].Height = _NodeSize;

            OrientFromScreen();
            UpdateBoundingRect(nIndex);
        }

        /// <summary>
        /// Deletes one node from _PolygonNodes, but only while more than the minimum remain (more
        /// than 3 for polygon and loop, more than 2 for ribbon); otherwise the shape is untouched.
        /// Either way _Nodes is then rebuilt. Example: nodes A,B,C,D with DeleteNode 1 become
        /// A,C,D.
        /// </summary>
        private void RemoveNode(int DeleteNode)
        {
            if (_PolygonNodes.Length > m_MinimumNodes)
            {
                int count = _PolygonNodes.Length;
                Rectangle[] oldNodes = _PolygonNodes;
                _PolygonNodes = new Rectangle[count - 1];

                int nOut = 0;
                for (int i = 0; i < count; i++)
                {
                    if (i != DeleteNode)
                    {
                        _PolygonNodes[nOut++] = oldNodes[i];
                    }
                }
            }
            UpdateNodes(false);
        }
        
        /// <summary>
        /// If no stored nodes remain, the overlay returns to empty build mode with editing off. In
        /// every case it repaints and raises RegionChanged, so listeners read the current shape
        /// again.
        /// </summary>
        public void ImplementUndo()
        {
            if(_PolygonNodes == null)
            {
                _Visible = true;
                _Nodes = null;
                _Rect = new Rectangle(0, 0, 0, 0);
                _IsBuildMode = true;
                _IsActive = false;
                EditMode = PolyEditMode.enNone;
                _BuildPoint = new Point(0,0);
            }
            _Control.Invalidate();
            OnRegionChanged(new System.EventArgs());
        }

        /// <summary>
        /// Baseline and latest values from the rotation and grow/shrink inputs; only the difference
        /// between successive values is applied to the shape.
        /// </summary>
        double m_previousRotateAngle;
        double m_currentRotateAngle;
        int m_previousGrowShrink;
        int m_currentGrowShrink;

        /// <summary>
        /// Sets the rotation baseline without moving the shape, so the next UpdateRotationAngle
        /// rotates only by the change from this value.
        /// </summary>
        public void SetRotationAngle(double Angle)
        {
            m_previousRotateAngle = Angle;
            m_currentRotateAngle  = Angle;  
        }
        /// <summary>
        /// Rotates the shape about its centroid by the change since the last call and returns
        /// whether anything moved. Example: after SetRotationAngle(10), UpdateRotationAngle(25)
        /// rotates by 15 degrees and stores 25, and a second call with 25 returns false. The exact
        /// double comparison means any change, however small, triggers a rotation.
        /// </summary>
        public bool UpdateRotationAngle(double Angle)
        {
            bool bChanged = false;
            m_currentRotateAngle = Angle;
            if(m_currentRotateAngle != m_previousRotateAngle)
            {
                bChanged = true;
                double Delta = m_currentRotateAngle - m_previousRotateAngle;
                RotateRegion(Delta);
                m_previousRotateAngle = m_currentRotateAngle;
            }   
            return bChanged;
        }

        /// <summary>
        /// Sets the grow/shrink baseline without changing the shape, so the next UpdateGrowShrink
        /// applies only the difference from this value.
        /// </summary>
        public void SetGrowShrink(int GrowShrink)
        {
            m_previousGrowShrink = GrowShrink;
            m_currentGrowShrink  = GrowShrink;
        }
        /// <summary>
        /// Grows or shrinks the shape by the change since the last call and returns whether it
        /// changed. Example: after SetGrowShrink(5), UpdateGrowShrink(2) moves every node 3 units
        /// toward the centroid and stores 2.
        /// </summary>
        public bool UpdateGrowShrink(int GrowShrink)
        {
            bool bChanged = false;
            m_currentGrowShrink = GrowShrink;
            if(m_currentGrowShrink != m_previousGrowShrink)
            {
                bChanged = true;
                int Delta = m_currentGrowShrink - m_previousGrowShrink;
                GrowShrinkRegion(Delta);
                m_previousGrowShrink = m_currentGrowShrink;
            }   
            return bChanged;
        }


        #region Ribbon

        /// <summary>
        /// Full distance between the two ribbon edges in unscaled units; each edge lies half of it
        /// from the node path.
        /// </summary>
        int m_iRibbonWidth;
        PolyDrawMode m_polyMode = PolyDrawMode.enPolygon;

        /// <summary>
        /// Polygon is a closed outline, ribbon an open path drawn as two parallel edges, and loop a
        /// ribbon whose ends join.
        /// </summary>
        public enum PolyDrawMode
        {
            enPolygon = 0,
            enRibbon = 1,
            enLoop = 2,
        }
        /// <summary>
        /// Stores width and mode and recomputes both ribbon edges, closed only for loop. It then
        /// sets the node minimum, 2 for ribbon and 3 otherwise. The edges are recomputed even in
        /// polygon mode, where they are not drawn.
        /// </summary>
        public void UpdateRibbonMode(PolyDrawMode polyMode, int iWidth)
        {
            m_iRibbonWidth = iWidth;
            if (m_polyMode != polyMode)
            {
                m_polyMode = polyMode;
            }
            CalculateRibbon(m_polyMode == PolyDrawMode.enLoop);

            switch (m_polyMode)
            {
                case PolyDrawMode.enRibbon:
                    m_MinimumNodes = 2;
                    break;
                case PolyDrawMode.enPolygon:
                case PolyDrawMode.enLoop:
                default:
                    m_MinimumNodes = 3;
                    break;
            }

            _Control.Invalidate();
        }

        #endregion

        #region Mirror polygon

        /// <summary>
        /// Mirror line settings: whether it is drawn, its angle in degrees and its sideways shift.
        /// ComputeMirrorEndpoints reads them at paint time, and the update methods below do not
        /// repaint.
        /// </summary>
        private bool _MirrorPolyEnabled;
        private double _MirrorPolygonAngle;
        private int _MirrorPolygonOffset;

        public void UpdateMirrorPolyEnabled(bool bEnabled)
        {
            _MirrorPolyEnabled = bEnabled;
        }
        public void UpdateMirrorPolygonAngle(double Angle)
        {
            _MirrorPolygonAngle = Angle;
        }
        public void UpdateMirrorPolygonOffset(int Offset)
        {
            _MirrorPolygonOffset = Offset;
        }

        /// <summary>
        /// Computes the two ends of the mirror line in unscaled coordinates. The line runs along
        /// the mirror angle through the region centre, moved sideways by half the offset, and
        /// extends the larger image side in both directions. Angle 0 gives a vertical line: with
        /// offset 40 its centre lies 20 to the right of the region centre, and the ends lie L above
        /// and below it. Angle 90 gives a horizontal line.
        /// </summary>
        private void ComputeMirrorEndpoints(out int XStart, out int YStart, out int XEnd, out int YEnd)
        {
            double RadiansPerDegree = System.Math.Acos(0) / 90.0;
            double L = System.Math.Max(_ImageSizeX, _ImageSizeY);

            double dx, dy;

            double c = _MirrorPolygonAngle;
            double r = RadiansPerDegree * c;//just to plot it

            double d = _MirrorPolygonAngle + 90.0;
            double r2 = RadiansPerDegree * d;

            dx = dy = 0;
            dx = System.Math.Cos(r2) * (_MirrorPolygonOffset / 2.0);
            dy = System.Math.Sin(r2) * (_MirrorPolygonOffset / 2.0);

            int cx = System.Convert.ToInt32(_CurrentCenterX + dy);
            int cy = System.Convert.ToInt32(_CurrentCenterY - dx);

            dx = dy = 0;
            dx = System.Math.Cos(r) * (L);
            dy = System.Math.Sin(r) * (L);
            XStart = System.Convert.ToInt32(cx + dy);
            YStart = System.Convert.ToInt32(cy - dx);

            XEnd = System.Convert.ToInt32(cx - dy);
            YEnd = System.Convert.ToInt32(cy + dx);
        }
        #endregion

        #region Multi Poly

        /// <summary>
        /// Number of shapes, the original included, spaced at equal angles around the region
        /// centre; copies appear only when the count exceeds 1 and multi-poly is enabled.
        /// </summary>
        private bool _MultiPolyEnabled;
        private int _MultiPolyCount;
        public void UpdateMultiPolyEnabled(bool bEnabled)
        {
            _MultiPolyEnabled = bEnabled;
        }
        public void UpdateMultiPolyCount(int iCount)
        {
            _MultiPolyCount = iCount;
        }

        #endregion

        /// <summary>
        /// Draws the overlay in control pixels, converting each unscaled point with ScaleX/ScaleY.
        /// With two or more nodes, or while building, it draws hints, node squares, the outline,
        /// ribbon edges, copies, the mirror line and editing highlights. A single finished node is
        /// drawn as one square, and an empty shape shows only the click hint. An olive line from
        /// the region centre to node 0 follows whenever nodes exist.
        /// </summary>
        protected override void PaintRegion(Graphics graphics, Pen pen)
        {
            Pen pen2 = new Pen(m_colorSelectedPolygon, m_iLineWidthSelectedPolygon);

            if (_Nodes != null)
            {
                if (_Nodes.Length > 1 || _IsBuildMode)
                {
                    #region Draw Nodes

                    // While building, a red hint names the shape kind and the node minimum; loop
                    // uses the ribbon title with the three-node message.
                    if (_IsBuildMode)
                    {
                        switch (m_polyMode)
                        {
                            case PolyDrawMode.enRibbon:
                                ShowBuildMode(graphics, Selmerix.Localization.TextHelper.ToUpper( GetText("@New Ribbon")) + " (" + GetText ("@Add at least 2 points.")+ ")");
                                break;
                            case PolyDrawMode.enLoop:
                                ShowBuildMode(graphics, Selmerix.Localization.TextHelper.ToUpper(GetText( "@New Ribbon")) + " (" + GetText("@Add at least 3 points.") + ")");
                                break;
                            case PolyDrawMode.enPolygon:
                            default:
                                ShowBuildMode(graphics, Selmerix.Localization.TextHelper.ToUpper(GetText("@New Polygon")) + " ("+ GetText("@Add at least 3 points.")+")");
                                break;
                        }

                        // Squares are centred on the scaled point by backing off half the draw
                        // size. Example: a node at screen point 100,50 with draw size 8 gives a
                        // square from 96,46 to 104,54.
                        Rectangle[] myDrawingNodes = new Rectangle[_Nodes.Length];
                        for (int i = 0; i < _Nodes.Length; i++)
                        {
                            myDrawingNodes[i].X = ScaleX(_Nodes[i].X) - _NodeDrawSize / 2;
                            myDrawingNodes[i].Y = ScaleY(_Nodes[i].Y) - _NodeDrawSize / 2;
                            myDrawingNodes[i].Width = _NodeDrawSize;
                            myDrawingNodes[i].Height = _NodeDrawSize;
                        }
                        graphics.DrawRectangles(pen, myDrawingNodes);
                        myDrawingNodes = null;
                    }
                    else
                    {
                        for (int i = 0; i < _Nodes.Length; i++)
                        {
                            Rectangle myDrawNode;
                            myDrawNode = new Rectangle(ScaleX(_Nodes[i].X) - _NodeDrawSize / 2,
                               ScaleY(_Nodes[i].Y) - _NodeDrawSize / 2,
                               _NodeDrawSize,
                               _NodeDrawSize);
                            graphics.DrawRectangle(Pens.Yellow, myDrawNode);
                        }
                    }
                    #endregion

                    #region Draw polygon
                    // add the build or wrap around point
                    Point[] myNodes = new Point[_Nodes.Length + 1];
                    for (int i = 0; i < _Nodes.Length; i++)
                    {
                        myNodes[i] = new Point(_Nodes[i].X, _Nodes[i].Y);
                    }
                    if (_IsBuildMode)
                    {
                        myNodes[_Nodes.Length] = new Point(_BuildPoint.X, _BuildPoint.Y);
                    }
                    else
                    {
                        // wrap from last to first to close the loop
                        myNodes[_Nodes.Length] = new Point(_Nodes[0].X, _Nodes[0].Y);
                    }

                    // Ribbon is an open path, so the extra final point (closing edge or rubber
                    // band) is dropped; loop and polygon keep it. Example: 4 ribbon nodes draw 4
                    // points, while 4 polygon nodes draw 5.
                    int nTotalPts = (m_polyMode == PolyDrawMode.enRibbon) ? myNodes.Length - 1 : myNodes.Length;

                    Point[] pts = new Point[nTotalPts];
                    for (int i = 0; i < nTotalPts; i++)
                    {
                        pts[i] = new Point(ScaleX(myNodes[i].X), ScaleY(myNodes[i].Y));
                    }

                    // The rotated copies are drawn first, so the original outline drawn next lies
                    // over them.
                    if (m_polyMode == PolyDrawMode.enPolygon &&  this._MultiPolyEnabled && _MultiPolyCount > 1)
                    {
                        //MultiPoly draws all the multi polys except poly#1 whcih is the first d
                        PlotMultiPoly(graphics, pts, false);
                    }

                    // Every mode but enNone counts as active, so the outline below is skipped only
                    // for ribbon or loop shapes with editing off.
                    bool bActive = EditMode == PolyEditMode.enAdd || EditMode == PolyEditMode.enDelete || EditMode == PolyEditMode.enMove;

                    #region Draw the polygon selected
                    if (
                        bActive ||
                        m_polyMode == PolyDrawMode.enPolygon 
                        )
                    {

                        // DrawLines needs at least two points, hence the length check.
                        if (pts.Length > 1)
                        {
                            Pen p1 = null;
                            // With several copies, the original is drawn wide in the selection
                            // colour when selection 0 is chosen and thin magenta otherwise. A
                            // single shape uses the colour of the pen passed in.
                            if (this._MultiPolyEnabled && _MultiPolyCount > 1)
                            {
                                if (_PolygonSelection == 0)
                                {
                                    p1 = new Pen(m_colorSelectedPolygon, m_iLineWidthSelectedPolygon);
                                }
                                else
                                {
                                    p1 = new Pen(Color.Magenta);
                                }
                            }
                            else
                            {
                                p1 = new Pen(pen.Color);
                            }
                            graphics.DrawLines(p1, pts);
                            p1.Dispose();
                        }
                    }
                    #endregion

                    pts = null;



                    // Ribbon and loop edges are recomputed from _Nodes on every paint, so any node
                    // change shows without a separate refresh.
                    if (m_polyMode != PolyDrawMode.enPolygon)
                    {
                        CalculateRibbon(m_polyMode == PolyDrawMode.enLoop);

                        if (_RibbonPoints1 != null)
                        {
                            Pen p1 = null;
                            Point[] gPts1 = new Point[_RibbonPoints1.Length];
                            Point[] gPts2 = new Point[_RibbonPoints2.Length];

                            if (this._MultiPolyEnabled && _MultiPolyCount > 1)
                            {
                                if (_PolygonSelection == 0)
                                {
                                    p1 = new Pen(m_colorSelectedPolygon, m_iLineWidthSelectedPolygon);
                                }
                                else
                                {
                                    p1 = new Pen(Color.Magenta);
                                }
                            }
                            else
                            {
                                p1 = new Pen(pen.Color);
                            }

                            // Loop edges close only once building ends; while building, both ends
                            // stay open like a ribbon.
                            bool bClose = m_polyMode == PolyDrawMode.enLoop && !_IsBuildMode;
                            for (int i = 0; i < _RibbonPoints1.Length; i++)
                            {
                                gPts1[i] = new Point(ScaleX(_RibbonPoints1[i].X), ScaleY(_RibbonPoints1[i].Y));
                            }
                            graphics.DrawLines(p1, gPts1);
                            if (bClose)
                            {
                                graphics.DrawLine(p1, gPts1[0], gPts1[gPts1.Length - 1]);
                            }

                            for (int i = 0; i < _RibbonPoints2.Length; i++)
                            {
                                gPts2[i] = new Point(ScaleX(_RibbonPoints2[i].X), ScaleY(_RibbonPoints2[i].Y));
                            }
                            graphics.DrawLines(p1, gPts2);
                            if (bClose)
                            {
                                graphics.DrawLine(p1, gPts2[0], gPts2[gPts2.Length - 1]);
                            }
                            // Each ribbon edge is copied around the centre separately, so every
                            // copy appears as a pair of edges.
                            if(_MultiPolyEnabled && _MultiPolyCount > 1)
                            {
                                PlotMultiPoly(graphics, gPts1, bClose);
                                PlotMultiPoly(graphics, gPts2, bClose);
                            }
                            p1.Dispose();
                        }

                        // show the mouse tracking in magenta
                        if (_IsBuildMode)
                        {
                            // The segment runs from the last placed node to the cursor, previewing
                            // where the next press adds a node.
                            Point P2 = new Point(ScaleX(_BuildPoint.X), ScaleY(_BuildPoint.Y));
                            graphics.DrawLine(Pens.Magenta,
                                new Point(ScaleX(_Nodes[_Nodes.Length - 1].X) + RegionOverlay._NodeSize / 2,
                                ScaleY(_Nodes[_Nodes.Length - 1].Y) + RegionOverlay._NodeSize / 2), new Point(P2.X, P2.Y));
                        }

                        #region Mirror
                        // The mirror line is drawn only inside this ribbon and loop branch, so a
                        // plain polygon does not show it. The finally block disposes the pen even
                        // if drawing throws.
                        if (_MirrorPolyEnabled)
                        {
                            Pen p1 = new Pen(Color.DarkGoldenrod, m_iLineWidthSelectedPolygon);
                            try
                            {
                                int XS = 0, YS = 0, XE = 0, YE = 0;
                                ComputeMirrorEndpoints(out XS, out YS, out XE, out YE);
                                Point P0 = new Point(ScaleX(XS), ScaleY(YS));
                                Point P1 = new Point(ScaleX(XE), ScaleY(YE));
                                graphics.DrawLine(p1, P0, P1);
                            }
                            finally
                            {
                                if (p1 != null)
                                {
                                    p1.Dispose();
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion 
                    #region Nodes
                    // Hover highlighting runs only after building ends, in delete or move mode.
                    if (!_IsBuildMode)
                    {
                        if (EditMode == PolyEditMode.enDelete || EditMode == PolyEditMode.enMove)
                        {
                            #region nodes
                            bool bMinimumPolyNodes = false;
                            // In delete mode at the minimum node count no node can be removed, so
                            // no node is highlighted.
                            if (EditMode == PolyEditMode.enDelete && _Nodes.Length <= m_MinimumNodes)
                            {
                                bMinimumPolyNodes = true;
                            }

                            // Highlighting is skipped while dragging. The last unscaled mouse
                            // point is scaled back into a mouse event because CheckPolyNodes
                            // unscales its input itself.
                            if (!m_bLeftMouseIsDown && !bMinimumPolyNodes)
                            {
                                MouseEventArgs MEA = new System.Windows.Forms.MouseEventArgs(MouseButtons.None, 0, 
                                    ScaleX(_LastX), ScaleY(_LastY), 0);
                                CheckPolyNodes(MEA);

                                Pen p1 = new Pen(this.EditMode == PolyEditMode.enDelete ? Color.Red : Color.Cyan);
                                #region implement delete per poly node

                                try
                                {
                                    // A hovered node gets a red square in delete mode or a cyan
                                    // one in move mode. Otherwise, in move mode with the cursor
                                    // inside the nodes' bounding box, each node is outlined when
                                    // centre dragging is enabled.
                                    if (_Node >= 0)
                                    {
                                        //when delete mode is activated and the mouse is hovering
                                        //over this node, then the node is highlighted in red
                                        Rectangle myDrawNode = new Rectangle(
                                            ScaleX(_Nodes[_Node].X) - _NodeDrawSize / 2,
                                            ScaleY(_Nodes[_Node].Y) - _NodeDrawSize / 2,
                                            _NodeDrawSize,
                                            _NodeDrawSize);

                                        graphics.DrawRectangle(p1, myDrawNode);
                                    }
                                    else if (InPolyArea() && this.EditMode == PolyEditMode.enMove)
                                    {
                                        for (int i = 0; i < _Nodes.Length; i++)
                                        {
                                            Rectangle myDrawNode = new Rectangle(
                                            ScaleX(_Nodes[i].X) - _NodeDrawSize / 2,
                                            ScaleY(_Nodes[i].Y) - _NodeDrawSize / 2,
                                            _NodeDrawSize,
                                            _NodeDrawSize);

                                            if (_EnableCenter)
                                            {
                                                graphics.DrawRectangle(p1, myDrawNode);
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (p1 != null)
                                    {
                                        p1.Dispose();
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region Add
                    // Add-mode preview: finds the outline segment nearest the cursor and marks
                    // where a press would put the new node.
                    if (EditMode == PolyEditMode.enAdd && !_IsBuildMode)
                    {
                        int nNode1 = -1;
                        int nNode2 = -1;
                        bool bExtend = false;
                        int iLastNode = _PolygonNodes.Length - 1;

                        FindClosestNodes(_BuildPoint.X, _BuildPoint.Y, ref nNode1, ref nNode2, ref bExtend);
                        // When both ends coincide, the closing segment between node 0 and the last
                        // node is shown instead.
                        if (m_polyMode == PolyDrawMode.enLoop)
                        {
                            if (nNode1 == nNode2)
                            {
                                nNode1 = 0;
                                nNode2 = iLastNode;
                            }
                        }
                        if (nNode1 >= 0 && nNode2 >= 0)
                        {
                            Rectangle myNode1 = new Rectangle(
                                ScaleX(_Nodes[nNode1].X),
                                ScaleY(_Nodes[nNode1].Y),
                                _NodeDrawSize,
                                _NodeDrawSize);
                            Rectangle myNode2 = new Rectangle(
                                ScaleX(_Nodes[nNode2].X),
                                ScaleY(_Nodes[nNode2].Y),
                                _NodeDrawSize,
                                _NodeDrawSize);
                            Rectangle myDrawNode1 = new Rectangle(
                             ScaleX(_Nodes[nNode1].X) - _NodeDrawSize / 2,
                             ScaleY(_Nodes[nNode1].Y) - _NodeDrawSize / 2,
                             _NodeDrawSize,
                             _NodeDrawSize);
                            Rectangle myDrawNode2 = new Rectangle(
                                ScaleX(_Nodes[nNode2].X) - _NodeDrawSize / 2,
                                ScaleY(_Nodes[nNode2].Y) - _NodeDrawSize / 2,
                                _NodeDrawSize,
                                _NodeDrawSize);

                            //when add mode is on, and mouse hovers over a segment 
                            //of a polygon... two diagnal lines appear showing the segment
                            //which is actived for editing... also, the mouse location is marked
                            //by a cyan dot.
                            graphics.DrawRectangle(Pens.Cyan, myDrawNode1);
                            graphics.DrawRectangle(Pens.Cyan, myDrawNode2);

                            // In ribbon mode a point past an end extends the path, so a single
                            // magenta line runs from that end node, node 0 or the last, to the
                            // cursor. Otherwise two cyan lines show the cursor splitting the
                            // segment.
                            if (bExtend &&  m_polyMode == PolyDrawMode.enRibbon)
                            {
                                int n = (nNode1 == 0 || nNode2 == 0) ? 0 : _PolygonNodes.Length - 1;
                                myNode1 = new Rectangle(
                                ScaleX(_Nodes[n].X),
                                ScaleY(_Nodes[n].Y),
                                _Nodes[n].Width,
                                _Nodes[n].Height);


                                Point P2 = new Point(ScaleX(_BuildPoint.X), ScaleY(_BuildPoint.Y));
                                graphics.DrawLine(Pens.Magenta, new Point(myNode1.X, myNode1.Y), new Point(P2.X, P2.Y));
                                graphics.DrawRectangle(Pens.Magenta, P2.X - _NodeDrawSize / 2, P2.Y - _NodeDrawSize / 2, _NodeDrawSize, _NodeDrawSize);
                            }
                            else
                            {

                                Point P2 = new Point(ScaleX(_BuildPoint.X), ScaleY(_BuildPoint.Y));

                                graphics.DrawLine(Pens.Cyan, new Point(myNode1.X, myNode1.Y), new Point(P2.X, P2.Y));
                                graphics.DrawLine(Pens.Cyan, new Point(myNode2.X, myNode2.Y), new Point(P2.X, P2.Y));
                                graphics.DrawRectangle(Pens.Cyan, P2.X - _NodeDrawSize / 2, P2.Y - _NodeDrawSize / 2, _NodeDrawSize, _NodeDrawSize);

                                if (m_bDiagnosticsText)
                                {
                                    graphics.DrawLine(Pens.Black, new Point(ScaleX(m_pntDiag.X), ScaleY(m_pntDiag.Y)), new Point(P2.X, P2.Y));
                                }
                            }

                            // Diagnostic overlay: each node gets an index label, then small blue
                            // markers for the stored offsets, shifted by half the control size,
                            // and yellow markers for the on-image nodes.
                            if (m_bDiagnostics)
                            {
                                for (int i = 0; i < _PolygonNodes.Length; i++)
                                {
                                    using (var f = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixNonProportionalFontFamily, 10))
                                    {
                                        string s = Misc.Text.Number.Format(i);
                                        SizeF sz = graphics.MeasureString(s, f);
                                        Size sz2 = new Size((int)sz.Width, (int)sz.Height);

                                        Point p = new Point(ScaleX(_Nodes[i].X), ScaleY(_Nodes[i].Y));
                                        graphics.DrawRectangle(Pens.White, p.X, p.Y, _NodeDrawSize / 2, _NodeDrawSize / 2);
                                        p.Offset(10, 10);
                                        graphics.FillRectangle(Brushes.White, new Rectangle(p, sz2));
                                        graphics.DrawString(s, f, Brushes.Black, p);
                                    }
                                }

                                using (var f = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixNonProportionalFontFamily, 9))
                                {
                                    for (int i = 0; i < _PolygonNodes.Length; i++)
                                    {
                                        string s = TextHelper.CreateList(new int[] { _PolygonNodes[i].X + _Control.Width / 2, _PolygonNodes[i].Y + _Control.Height / 2 });
                                        SizeF sz = graphics.MeasureString(s, f);
                                        Size sz2 = new Size((int)sz.Width, (int)sz.Height);

                                        Point p = new Point(ScaleX(_PolygonNodes[i].X) + _Control.Width / 2, ScaleY(_PolygonNodes[i].Y) + _Control.Height / 2);

                                        graphics.DrawRectangle(Pens.Blue, new Rectangle(p, new Size(3, 3)));
                                        graphics.FillRectangle(Brushes.Blue, new Rectangle(p, new Size(3, 3)));
                                        p = new Point(ScaleX(_Nodes[i].X), ScaleY(_Nodes[i].Y));
                                        graphics.DrawRectangle(Pens.Yellow, new Rectangle(p, new Size(4, 4)));
                                        graphics.FillRectangle(Brushes.Yellow, new Rectangle(p, new Size(4, 4)));
                                        p.Offset(5, 5);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Draw node

                    // A single finished node has no outline, so only its square is drawn, with its
                    // corner at the node rather than centred.
                    Rectangle myDrawingNode;
                    // the bounding rect

                    myDrawingNode = new Rectangle(
                        ScaleX(_Nodes[0].X),
                        ScaleY(_Nodes[0].Y),
                        _NodeDrawSize,
                        _NodeDrawSize);

                    graphics.DrawRectangle(pen, myDrawingNode);
                    #endregion
                }
            }
            else
            {
                // No nodes yet, so only the click hint is shown; ribbon and loop share the ribbon
                // title.
                switch (m_polyMode)
                {
                    case PolyDrawMode.enRibbon:
                    case PolyDrawMode.enLoop:
                        ShowBuildMode(graphics, Selmerix.Localization.TextHelper.ToUpper(GetText("@New Ribbon")) + " (" + GetText("@Click to add points.") + ")");
                        break;
                    case PolyDrawMode.enPolygon:
                    default:
                        ShowBuildMode(graphics, Selmerix.Localization.TextHelper.ToUpper(GetText("@New Polygon")) + " (" + GetText("@Click to add points.") + ")");
                        break;
                }
            }

            // An olive spoke from the region centre to node 0 marks both the centre and the first
            // node.
            if (_Nodes != null)
            {
                graphics.DrawLine(Pens.Olive,
                    new Point(ScaleX(_CurrentCenterX), ScaleY(_CurrentCenterY)),
                    new Point(ScaleX(_Nodes[0].X + _NodeSize / 2), ScaleY(_Nodes[0].Y + _NodeSize / 2)));
            }

            #region Mouse position diagnostics
            // Bottom-right readout of the last mouse position, both absolute and relative to the
            // region centre, plus an orange square at the control centre.
            if (m_bDiagnostics)
            {
                string str = string.Format("({0}, {1})   ({2}, {3})", _LastX_, _LastY_, _LastX_ - _CurrentCenterX, _LastY_ - _CurrentCenterY);
                using (var f = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixNonProportionalFontFamily, 10))
                {
                    SizeF sz = graphics.MeasureString(str, f);
                    Size sz2 = new Size((int)sz.Width, (int)sz.Height);
                    Point pnt = new Point(_Control.Width - sz2.Width, _Control.Height - sz2.Height);
                    graphics.FillRectangle(Brushes.Black, new Rectangle(pnt, sz2));
                    graphics.DrawString(str, f, Brushes.Yellow, pnt);
                }

                if (_Nodes != null)
                {
                    Rectangle rect2 = new Rectangle(_Control.Width / 2 - (_Nodes[0].Width / 2), _Control.Height / 2 - (_Nodes[0].Width / 2), _Nodes[0].Width, _Nodes[0].Height);
                    graphics.DrawRectangle(Pens.Orange, rect2);
                }
            }
            #endregion 

            #region display node numbers
            if (m_bDiagnosticsText)
            {
                for (int i = 0; i < _Nodes.Length; i++)
                {
                    DrawText(Misc.Text.Number.Format(i),
                       graphics,
                        ScaleX(_Nodes[i].X) + 8,
                        ScaleY(_Nodes[i].Y) + 8);
                }
            }
            #endregion

            pen2.Dispose();
        }

        /// <summary>
        /// Hints are drawn in red at a fixed 20,20 pixel position in control coordinates,
        /// unaffected by scaling.
        /// </summary>
        private void ShowBuildMode(Graphics graphics, string sMessage)
        {
            graphics.DrawString(sMessage, GUIElementsLib.ProjectFonts.SelmerixNonBoldFont12, Brushes.Red, new Point(20, 20));
        }
        /// <summary>
        /// Tests the last mouse point against the nodes' bounding box: r and t collect the smallest
        /// X and Y, l and b the largest, and a point on an edge counts as inside. Points in box
        /// corners or concave notches outside the outline also pass. Example: nodes 10,10, 50,10
        /// and 30,40 accept 45,35, which lies outside the triangle.
        /// </summary>
        private bool InPolyArea()
        {
            if (_Nodes == null)
            {
                return false;
            }

            // this is a simple bounding box test...
            int r = int.MaxValue;
            int t = int.MaxValue;
            int l = 0;
            int b = 0;
            for (int i = 0; i < _Nodes.Length; i++)
            {
                if (r > _Nodes[i].X)
                {
                    r = _Nodes[i].X;
                }
                if (t > _Nodes[i].Y)
                {
                    t = _Nodes[i].Y;
                }
                if (l < _Nodes[i].X)
                {
                    l = _Nodes[i].X;
                }
                if (b < _Nodes[i].Y)
                {
                    b = _Nodes[i].Y;
                }
            }

            if (_LastX > l || _LastX < r)
            {
                return false;
            }
            if (_LastY > b || _LastY < t)
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Translates every node by the drag delta measured from the press snapshot, not from the
        /// previous move, so rounding does not build up and dragging back restores the shape
        /// exactly. _Rect is seeded again at node 0 and grown over all nodes, then the offsets are
        /// rebuilt. A snapshot shorter than _Nodes leaves the nodes in place, though
        /// OrientFromScreen still runs.
        /// </summary>
        protected override void MoveRegion(int DeltaX, int DeltaY)
        {
            if (!_EnableCenter)
            {
                return; // so not to screw up the avg color or whatever... don't adjust the poly.
            }

            if (_Nodes != null && 
                m_MouseDownPolyPoints != null && m_MouseDownPolyPoints.Length >= _Nodes.Length)
            {
                for (int i = 0; i < _Nodes.Length; i++)
                {
                    _Nodes[i].X = m_MouseDownPolyPoints[i].X + DeltaX;
                    _Nodes[i].Y = m_MouseDownPolyPoints[i].Y + DeltaY;
                    if (i == 0)
                    {
                        _Rect = new Rectangle(_Nodes[0].X + _NodeSize / 2, _Nodes[0].Y + _NodeSize / 2, 0, 0);
                    }
                    UpdateBoundingRect(i);
                }
            }
            OrientFromScreen();
        }

        /// <summary>
        /// Shoelace sums over the closed node loop, pairing each node with its predecessor. Area
        /// comes back positive whatever the winding, and the moments change sign with it, so
        /// XMoment/Area and YMoment/Area give the centroid. Example: square 0,0 10,0 10,10 0,10
        /// sums to 200, giving area 100 and both moments 500, so the centroid is 5,5. The sums use
        /// node rectangle corners, which equal the points when the node size is zero.
        /// </summary>
        private void FindPolyMoments(out double Area, out double XMoment, out double YMoment)
        {
            //The Center of Area and the Center of Mass of a Polynomial

            //This can be a quick reference to derive formula to find area and 
            //the center's x and y position, but you need to understand the mathematical
            //formula behind it...

            //A quick web search can give you more information...

            // http://en.wikipedia.org/wiki/Centroid

            if (_Nodes.Length == 0)
            {
                Area = 0;
                XMoment = 0;
                YMoment = 0;
                return;
            }

            double xi, xi1, yi, yi1, ai;
            double area, x_moment, y_moment;

            // Starting with the last node as predecessor makes the loop include the closing edge
            // back to node 0.
            xi1 = _Nodes[_Nodes.Length - 1].X;
            yi1 = _Nodes[_Nodes.Length - 1].Y;

            area = x_moment = y_moment = 0;

            for (int i = 0; i < _Nodes.Length; i++)
            {
                xi = _Nodes[i].X;
                yi = _Nodes[i].Y;

                ai = xi1 * yi - xi * yi1;
                area += ai;
                x_moment += (xi1 + xi) * ai;
                y_moment += (yi1 + yi) * ai;
                xi1 = xi;
                yi1 = yi;
            }

            // The two windings give sums of opposite sign; negating area and moments together
            // leaves the centroid ratio unchanged.
            if (area >= 0)
            {
                Area = area / 2.0;
                XMoment = x_moment / 6.0;
                YMoment = y_moment / 6.0;
            }
            else
            {
                Area = -area / 2.0;
                XMoment = -x_moment / 6.0;
                YMoment = -y_moment / 6.0;
            }
        }

        /// <summary>
        /// Rotates every node about the polygon centroid by RotateAngle degrees, rounding to whole
        /// units. A positive angle turns the shape clockwise on screen, because Y grows downward. A
        /// zero-area shape keeps the pivot at 0,0. Example: with centroid 5,5 and angle 90, a node
        /// at 5,0 (image angle 90) goes to angle 0, which is 10,5. _Nodes must not be null.
        /// </summary>
        private void RotateRegion(double RotateAngle)
        {
            if (_Nodes.Length == 0)
            {
                return;
            }
            double RadiansPerDegree = System.Math.Acos(0) / 90.0;
            double DegreesPerRadian = 1.0 / RadiansPerDegree;

            double fArea, fXMoment, fYMoment;

            FindPolyMoments(out fArea, out fXMoment, out fYMoment);

            double fX = 0;
            double fY = 0;

            if (fArea != 0)
            {
                fX = fXMoment / fArea;
                fY = fYMoment / fArea;
            }

          for (int i = 0; i < _Nodes.Length; i++)
          {
              double dx = fX - _Nodes[i].X;
              double dy = fY - _Nodes[i].Y;
              double Radius =  System.Math.Sqrt(dx * dx + dy * dy);
              double RadiansNodeAngle =  System.Math.Atan2(dy, dx);
              // Atan2 here measures from node toward centroid. Convert2ImageAngle turns that into
              // the direction from centroid to node with Y pointing up, so a node straight above
              // the centroid gives 90.
              double DegreesNodeAngle = Convert2ImageAngle(RadiansNodeAngle * DegreesPerRadian);
             

              double DegreesRotatedNodeAngle = DegreesNodeAngle - RotateAngle;
              double RadiansRotatedNodeAngle = DegreesRotatedNodeAngle * RadiansPerDegree;
              double RotatedX = System.Math.Cos(RadiansRotatedNodeAngle) * Radius;
              double RotatedY = System.Math.Sin(RadiansRotatedNodeAngle) * Radius;
              _Nodes[i].X  = System.Convert.ToInt32(fX + RotatedX);
              // Y is subtracted because image angles count upward while screen Y grows downward.
              _Nodes[i].Y = System.Convert.ToInt32(fY - RotatedY);
              UpdateBoundingRect(i);
          }

          OrientFromScreen();
        }

        /// <summary>
        /// Moves every node straight away from the centroid (positive) or toward it (negative) by
        /// GrowShrink units, keeping each node's direction. A radius never drops below 1, so
        /// shrinking cannot collapse the shape or push a node through the centre. Example: a node
        /// 10 from the centroid with GrowShrink -15 ends 1 away.
        /// </summary>
        private void GrowShrinkRegion(int GrowShrink)
        {
            if (_Nodes.Length == 0)
            {
                return;
            }

            double RadiansPerDegree = System.Math.Acos(0) / 90.0;
            double DegreesPerRadian = 1.0 / RadiansPerDegree;

            double fArea, fXMoment, fYMoment;

            FindPolyMoments(out fArea, out fXMoment, out fYMoment);

            double fX = 0;
            double fY = 0;

            if (fArea != 0)
            {
                fX = fXMoment / fArea;
                fY = fYMoment / fArea;
            }

            for (int i = 0; i < _Nodes.Length; i++)
            {
                double dx = fX - _Nodes[i].X;
                double dy = fY - _Nodes[i].Y;
                double Radius = System.Math.Sqrt(dx * dx + dy * dy);
                double NewRadius = Radius + GrowShrink;
                double RadiansNodeAngle = System.Math.Atan2(dy, dx);


                double DegreesNodeAngle = Convert2ImageAngle(RadiansNodeAngle * DegreesPerRadian);


                // Back to radians for Cos and Sin; the round trip through image degrees only
                // changes the angle convention, so the node keeps its direction.
                RadiansNodeAngle = DegreesNodeAngle * RadiansPerDegree;
                if (NewRadius < 1)
                {
                    NewRadius = 1;
                }

                double GrownX = System.Math.Cos(RadiansNodeAngle) * NewRadius;
                double GrownY = System.Math.Sin(RadiansNodeAngle) * NewRadius;
                _Nodes[i].X = System.Convert.ToInt32(fX + GrownX);
                _Nodes[i].Y = System.Convert.ToInt32(fY - GrownY);
                UpdateBoundingRect(i);
            }

            OrientFromScreen();
        }

        /// <summary>
        /// Turns a standard atan2 angle in degrees, taken from node toward pivot, into the
        /// direction from pivot to node with Y up. It computes 540 minus the angle and wraps the
        /// result into 0..360. Example: 45 becomes 135, and 180 becomes 360, which stays because
        /// only values above 360 are reduced.
        /// </summary>
        private double Convert2ImageAngle(double Angle)
        {
            double rot = Angle;
            rot = 540.0 - Angle;
            while (rot > 360.0)
            {
                rot -= 360.0;
            }

            while (rot < 0.0)
            {
                rot += 360.0;
            }
            return rot;
        }

        /// <summary>
        /// Drag handler used when rotate-around-centre is enabled; the pivot is the box centre from
        /// the constructor, not the region centre. The angle is the change in image bearing of node
        /// 0 between its snapshot and the snapshot plus the drag delta, so node 0 swings to the
        /// bearing of its dragged position at an unchanged radius. Every snapshot point turns by
        /// that angle, so repeated moves do not compound.
        /// </summary>
        private void RotateRegionAroundCenter(int DeltaX, int DeltaY)
        {
            double RadiansPerDegree = System.Math.Acos(0) / 90.0;
            double DegreesPerRadian = 1.0 / RadiansPerDegree;

            double AngleTotal = 0;
           
            if (m_MouseDownPolyPoints != null && m_MouseDownPolyPoints.Length > 0)
            {
                double myY = _ControlCenterY - (m_MouseDownPolyPoints[0].Y);
                double myX = _ControlCenterX - (m_MouseDownPolyPoints[0].X);
                double RadiansNodeAngle = System.Math.Atan2(myY, myX);
                double DegreesAntAngl = Convert2ImageAngle(RadiansNodeAngle * DegreesPerRadian);

                myY = _ControlCenterY - (m_MouseDownPolyPoints[0].Y + DeltaY);
                myX = _ControlCenterX - (m_MouseDownPolyPoints[0].X + DeltaX);
                RadiansNodeAngle = System.Math.Atan2(myY, myX);

                double DegreesAnt = Convert2ImageAngle(RadiansNodeAngle * DegreesPerRadian);
                AngleTotal = DegreesAnt - DegreesAntAngl;
            }
            
            // Diagnostic readout of the drag delta and angle, drawn straight onto the control
            // outside the paint cycle.
            if (m_bDiagnostics)
            {
                System.Drawing.Graphics g = _Control.CreateGraphics();
                string sMessage = 
                    string.Format("DX,DY = ({0}, {1}), Delta Angle = {2:#0.##}", DeltaX, DeltaY, AngleTotal);
                using (var myFont = new System.Drawing.Font(GUIElementsLib.ProjectFonts.SelmerixNonProportionalFontFamily, 10))
                {
                    SizeF sz = g.MeasureString(sMessage, myFont);
                    Size sz2 = new Size((int)sz.Width, (int)sz.Height);
                    Point pnt = new Point(_Control.Width - sz2.Width, _Control.Height - sz2.Height);
                    g.FillRectangle(Brushes.Black, new Rectangle(pnt, sz2));
                    g.DrawString(sMessage, myFont, Brushes.Yellow, pnt);
                }
            }

            if (_Nodes != null && 
                m_MouseDownPolyPoints != null && m_MouseDownPolyPoints.Length >= _Nodes.Length)
            {
                // Each node is rebuilt from its snapshot position, so every move starts again from
                // the shape at the time of the press.
                for (int i = 0; i < m_MouseDownPolyPoints.Length; i++)
                {
                    double dx = _ControlCenterX - m_MouseDownPolyPoints[i].X;
                    double dy = _ControlCenterY - m_MouseDownPolyPoints[i].Y;
                    double Radius = System.Math.Sqrt(dx * dx + dy * dy);
                    double RadiansNodeAngle = System.Math.Atan2(dy, dx);

                    double DegreesNodeAngle = Convert2ImageAngle(RadiansNodeAngle * DegreesPerRadian);


                    double DegreesRotatedNodeAngle = DegreesNodeAngle + AngleTotal;
                    double RadiansRotatedNodeAngle = DegreesRotatedNodeAngle * RadiansPerDegree;
                    double RotatedX = System.Math.Cos(RadiansRotatedNodeAngle) * Radius;
                    double RotatedY = System.Math.Sin(RadiansRotatedNodeAngle) * Radius;
                    _Nodes[i].X = System.Convert.ToInt32(_ControlCenterX + RotatedX);
                    _Nodes[i].Y = System.Convert.ToInt32(_ControlCenterY - RotatedY);
                    UpdateBoundingRect(i);
                }
            }
            OrientFromScreen();
        }
        /// <summary>
        /// Drags one node: the node grabbed at the press moves by the delta from its snapshot
        /// position, the others stay, and the offsets are rebuilt. The caller uses this only when
        /// _NodeDown is not -1.
        /// </summary>
        protected override void ResizeRegion(int DeltaX, int DeltaY)
        {
            if (_Nodes != null &&
                m_MouseDownPolyPoints != null && m_MouseDownPolyPoints.Length >= _Nodes.Length)
            {
                _Nodes[_NodeDown].X = m_MouseDownPolyPoints[_NodeDown].X + DeltaX;
                _Nodes[_NodeDown].Y = m_MouseDownPolyPoints[_NodeDown].Y + DeltaY;
                OrientFromScreen();
                UpdateBoundingRect(_NodeDown);
            }
        }

        /// <summary>
        /// Runs after each mouse move. It records the unscaled cursor in _LastX_ and _LastY_ for
        /// the diagnostic readout and tracks the left button. In build or add mode it moves
        /// _BuildPoint to the cursor and repaints, so the rubber band and add preview follow the
        /// mouse.
        /// </summary>
        protected override void SpecificMouseMoveHandler(MouseEventArgs e)
        {
            _LastX_ = UnScaleX(e.X);
            _LastY_ = UnScaleY(e.Y);

            // Refreshed on every move, so a button released outside the control is seen at the
            // next move.
            m_bLeftMouseIsDown = (e.Button == MouseButtons.Left);
            if (_IsBuildMode || EditMode == PolyEditMode.enAdd )
            {
                _BuildPoint.X = UnScaleX(e.X);
                _BuildPoint.Y = UnScaleY(e.Y);

                _Control.Invalidate();
            }

            if (m_bDiagnostics)
            {

                if (e.Button == MouseButtons.Left)
                {
                    if (_PolygonNodes != null && _PolygonNodes.Length > 0)
                    {
                        TraceLine("ScalingFactorX = " + ScalingFactorX);
                        TraceLine("_PolygonNodes + 4\t_Nodes - Center");
                        for (int i = 0; i < _PolygonNodes.Length; i++)
                        {
                              TraceLine("({0}, {1})\t\t ({2}, {3})",
                                  _PolygonNodes[i].X + 4,
                                  _PolygonNodes[i].Y + 4,
                                  _Nodes[i].X + 4 - _CurrentCenterX,
                                  _Nodes[i].Y + 4 - _CurrentCenterY);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Move mode with the left button dragging: the delta from the press point moves or rotates
        /// the whole shape when no node was grabbed, or moves only the grabbed node. With no button
        /// held it just updates the last position, repaints for hover highlights and updates the
        /// cursor. Delete mode tracks the position for its red highlight. The specific handler runs
        /// at the end of every call.
        /// </summary>
        protected override void MouseMoveHandler(object sender, MouseEventArgs e)
        {

            Control myControl = (Control)sender;

            m_bLeftMouseIsDown = (e.Button == MouseButtons.Left);
            if (EditMode == PolyEditMode.enMove)
            {
                if (e.Button == MouseButtons.Left && (_IsActive || m_bLeftMouseIsDown))
                {
                    int DeltaX, DeltaY;

                    DeltaX = UnScaleX(e.X) - m_pntMouseDown.X;
                    DeltaY = UnScaleY(e.Y) - m_pntMouseDown.Y;

                    // _NodeDown is -1 when the press did not land within the hit radius of a node.
                    if (_NodeDown == -1)
                    {
                        _IsMove = true;
                        if (!_EnableRotateAroundCenter)
                        {
                            MoveRegion(DeltaX, DeltaY);
                        }
                        else
                        {
                            RotateRegionAroundCenter(DeltaX ,DeltaY);
                        }
                    }
                    else
                    {
                        _IsResize = true;
                        ResizeRegion(DeltaX, DeltaY);
                    }

                    _LastX = UnScaleX(e.X);
                    _LastY = UnScaleY(e.Y);

                    myControl.Invalidate();
                }
                else if (e.Button == MouseButtons.None)
                {
                    _LastX = UnScaleX(e.X);
                    _LastY = UnScaleY(e.Y);
                    _Control.Invalidate();
                    ChangeCursor(e);
                }
            }
            else if (EditMode == PolyEditMode.enDelete)
            {
                _LastX = UnScaleX(e.X);
                _LastY = UnScaleY(e.Y);
                _Control.Invalidate();
            }

            SpecificMouseMoveHandler(e);
        }

        /// <summary>
        /// Skips all drawing while hidden; the base-colour pen is disposed after each paint.
        /// </summary>
        protected override void PaintHandler(object sender, PaintEventArgs e)
        {
            if (!_Visible)
            {
                return;
            }
            using (Pen pen = new Pen(RegionOverlay._Color))
            {
                PaintRegion(e.Graphics, pen);
            }
        }

        /// <summary>
        /// Reports whether a node centre, taken relative to the region centre, equals x, y exactly;
        /// a press on such a spot adds no second node there.
        /// </summary>
        private bool NodeExists(int x, int y)
        {
            bool bAdded = false;
            if (_Nodes != null)
            {
                for (int i = 0; i < _Nodes.Length; i++)
                {
                    if (_Nodes[i].X - _CurrentCenterX + RegionOverlay._NodeSize / 2 == x
                        && _Nodes[i].Y - _CurrentCenterY + RegionOverlay._NodeSize / 2 == y)
                    {
                        bAdded = true;
                    }
                }
            }

            return bAdded;
        }
        /// <summary>
        /// Handles a press. With the left button it hit-tests nodes, decides whether the press lies
        /// inside the padded bounding box, remembers the grabbed node and picks a multi-poly copy.
        /// It then folds any adaptive offset into the stored shape and records the press point. By
        /// state, building adds a node or closes on node 0, add mode puts a node near the nearest
        /// segment, delete mode removes the node under the cursor, and move mode snapshots the
        /// nodes for the drag.
        /// </summary>
        protected override void SpecificMouseDownHandler(MouseEventArgs e)
        {
            int X = UnScaleX(e.X);

            int Y = UnScaleY(e.Y);

            
            if (e.Button == MouseButtons.Left)
            {

                _LastX = X;
                _LastY = Y;
                CheckPolyNodes(e);
                
                // The box is padded by half the draw size so a press right on an edge node still
                // counts, since the comparisons below are strict.
                Rectangle myRect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
                myRect.Inflate(_NodeDrawSize / 2, _NodeDrawSize / 2);

                if (X > myRect.Left && X < myRect.Right && Y > myRect.Top && Y < myRect.Bottom)
                {
                    _IsActive = true;
                }
                else
                {
                    _IsActive = false;
                }
                // _NodeDown stays fixed for the whole drag, while _Node changes with each hover
                // test.
                _NodeDown = _Node; 

                ChangeCursor(e);
                _Control.Invalidate();

                MouseDownSelectedRegion(null, e.X, e.Y );
            }

            //record the baseline for the region
            if (AdaptiveModeOffset != 0)
            {
                // Bakes the offset into the stored nodes and sets it to 0, so later edits start
                // from the shape as shown.
                ResetOffset();
            }

            m_bLeftMouseIsDown = (e.Button == MouseButtons.Left);

            m_pntMouseDown = new System.Drawing.Point(X, Y);

            SetControlCursor(Cursors.WaitCursor);

            // add a node to the poly if needed...
            if (_IsBuildMode)
            {
                _IsActive = false;
                // Closing needs the press within the hit radius of node 0 and enough nodes. A
                // press on a spot that already holds a node adds nothing.
                if (_Node == 0 && ReadyToClose)
                {
                    ClosePolygon();
                }
                else if (!NodeExists(X - _CurrentCenterX, Y - _CurrentCenterY))
                {
                    AddNewNode(X, Y);
                }
            }
            else if (EditMode == PolyEditMode.enAdd)
            {
                int nNode1 = 0, nNode2 = 0;

                bool bExtend = false;

                int Point1_x = _BuildPoint.X;
                int Point1_y = _BuildPoint.Y;
                if (!NodeExists(Point1_x, Point1_y))
                {

                    int nLastNodeIndex = _PolygonNodes.Length - 1;
                    FindClosestNodes(Point1_x, Point1_y, ref nNode1, ref nNode2, ref bExtend);

                    // Ordering the pair lets the checks below recognise the closing segment as 0
                    // and last, in whichever order FindClosestNodes returned it.
                    if (nNode1 > nNode2)
                    {
                        int nTemp = nNode1;
                        nNode1 = nNode2;
                        nNode2 = nTemp;
                    }
                    if(m_polyMode == PolyDrawMode.enRibbon || m_polyMode == PolyDrawMode.enLoop)
                    {              
                        if (bExtend)
                        {

                            // A 0,0 pair marks extension past node 0: InsertNodeBetweenNodes with
                            // both indices 0 puts the new node at index 0 and shifts the rest up.
                            // Any other extension appends after the last node.
                            if (nNode1 == 0 && nNode2 == 0)
                            {
                                InsertNodeBetweenNodes(Point1_x, Point1_y, nNode1, nNode2);
                            }
                            else
                            {
                                AddNewNode(Point1_x, Point1_y);
                            }
                        }
                        else
                        {
                            if (nNode1 == nLastNodeIndex && nNode2 == nLastNodeIndex - 1)
                            {
                                nNode1 = nLastNodeIndex - 1;
                                nNode2 = nLastNodeIndex;
                            }
                            // The closing segment between the last node and node 0 is handled by
                            // appending, since a new last node lies between the old last node and
                            // node 0 in the loop order.
                            if (nNode1 == 0 && nNode2 == nLastNodeIndex)
                            {
                                AddNewNode(Point1_x, Point1_y);
                            }
                            else
                            {
                                // Otherwise the node goes in at index nNode2; for example pair 1,2
                                // on nodes A,B,C,D gives A,B,new,C,D.
                                InsertNodeBetweenNodes(Point1_x, Point1_y, nNode1, nNode2);
                            }
                        }
                    }
                    else if (nNode1 == 0 && nNode2 == nLastNodeIndex)
                    {
                        AddNewNode(Point1_x, Point1_y);//override 
                    }
                    else
                    {
                        InsertNodeBetweenNodes(Point1_x, Point1_y, nNode1, nNode2);
                    }

                    _IsResize = true;
                    _Control.Invalidate();
                    OnRegionChanged(new System.EventArgs());
                }
            }
            else if (EditMode == PolyEditMode.enDelete)
            {
                // Deletion works only above the minimum count, and the node is hit-tested again at
                // the press position.
                if (_Nodes.Length > m_MinimumNodes)
                {
                    CheckPolyNodes(e);
                    if (_Node >= 0)
                    {
                        // The left-button flag is cleared during removal because UpdateNodes does
                        // nothing while it is set. It is restored afterwards so the mouse-up
                        // handler still sees the press.
                        bool SaveUp = m_bLeftMouseIsDown;
                        m_bLeftMouseIsDown = false;//balance up down
                        RemoveNode(_Node);
                        m_bLeftMouseIsDown = SaveUp;
                    }
                }
            }
            else if (EditMode == PolyEditMode.enMove)
            {
                SetControlCursor(Cursors.SizeAll);
                // Snapshot of node positions at the press; MoveRegion, ResizeRegion and
                // RotateRegionAroundCenter measure the drag from it.
                BaselinePoly();
                _IsActive = true;
            }

            if (EditMode != PolyEditMode.enMove)
            {
                SetControlCursor(Cursors.WaitCursor);
                UpdateNodes(false);
                ChangeCursor(e);
            }
        }

        /// <summary>
        /// Copies the on-image node positions into m_MouseDownPolyPoints. The array is sized from
        /// _PolygonNodes, which matches _Nodes after OrientFromScreen, and the old snapshot is kept
        /// when no shape exists.
        /// </summary>
        private void BaselinePoly()
        {
            if (_PolygonNodes != null)
            {
                m_MouseDownPolyPoints = new Point[_PolygonNodes.Length];
                for (int i = 0; i < _PolygonNodes.Length; i++)
                {
                    m_MouseDownPolyPoints[i] = new Point(_Nodes[i].X, _Nodes[i].Y);
                }
            }
        }
        protected override void RightClickHandler(MouseEventArgs e)
        {
        }

        /// <summary>
        /// After a left press on an active, finished shape, raises RegionChanged once, so listeners
        /// read the shape when the drag ends rather than on every move. The flag is cleared first,
        /// which lets UpdateNodes run again.
        /// </summary>
        protected override void MouseUpHandler(object sender, MouseEventArgs e)
        {
            bool bLeftMouseDown = m_bLeftMouseIsDown;
            m_bLeftMouseIsDown = false;
            if (_IsActive && !_IsBuildMode)
            {
                if (bLeftMouseDown)
                {
                    SetControlCursor(Cursors.WaitCursor);
                    OnRegionChanged(new System.EventArgs());
                    ChangeCursor(e);
                }
            }
        }

        /// <summary>
        /// Folds AdaptiveModeOffset into _PolygonNodes by pushing each stored offset out along its
        /// own direction, then sets the offset to 0, whose setter rebuilds _Nodes. Apart from
        /// rounding, the drawn shape stays put while the stored form now includes the offset.
        /// Example: offset 5 turns stored point 30,40 (radius 50) into 33,44 (radius 55).
        /// </summary>
        private void ResetOffset()
        {
            if (_PolygonNodes != null)
            {
                if (_PolygonNodes.Length > 0)
                {

                    double Angle = 0.0;
                    double Radius = 0.0;

                    for (int i = 0; i < _PolygonNodes.Length; i++)
                    {
                        GetAngle(
                            new System.Drawing.Point(_ControlCenterX, _ControlCenterY),
                            new System.Drawing.Point(_PolygonNodes[i].X + _ControlCenterX, _PolygonNodes[i].Y + _ControlCenterY),
                            ref Angle, ref Radius);


                        double dx = System.Math.Cos(Angle) * (Radius + AdaptiveModeOffset);
                        double dy = System.Math.Sin(Angle) * (Radius + AdaptiveModeOffset);

                        _PolygonNodes[i] = new Rectangle(
                            System.Convert.ToInt32(dx), System.Convert.ToInt32(dy),
                            RegionOverlay._NodeSize, RegionOverlay._NodeSize);

                    }

                    AdaptiveModeOffset = 0;
                }
            }
        }

        protected override void MouseLeaveHandler(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds _Nodes from _PolygonNodes. Each offset is moved to the region centre and, when
        /// orientation is positive or an adaptive offset is set, rotated by _CurrentOrientation and
        /// pushed out by the offset along its direction. With RegistrationChanged, _Rect is reset
        /// and grown over each node and the ribbon is refreshed. Example: offset 10,0 with centre
        /// 320,240 and orientation 90 becomes 320,250, turned clockwise on screen; OrientFromScreen
        /// maps it back to 10,0.
        /// </summary>
        protected override void UpdateNodes(bool RegistrationChanged)
        {

            if (m_bLeftMouseIsDown)
            {
                return; // don't change the center...
            }

            double Angle = 0.0;
            double Radius = 0.0;


            if (_PolygonNodes != null)
            {
                int iPolySize = _PolygonNodes.Length;

                if (RegistrationChanged)
                { //bounding rect wasnt updated nor was the _current
                    _Rect = new Rectangle(0, 0, 0, 0);
                }

                _Nodes = new Rectangle[iPolySize];

                // Orientation is kept in degrees and converted here, because GetAngle works in
                // radians.
                double RotateTo = _CurrentOrientation * RadiansPerDegree;

                for (int i = 0; i < iPolySize; i++)
                {
                    _Nodes[i] = _PolygonNodes[i];
                    _Nodes[i].X += _CurrentCenterX - _NodeSize / 2;
                    _Nodes[i].Y += _CurrentCenterY - _NodeSize / 2;
                    if (_CurrentOrientation > 0 || AdaptiveModeOffset != 0)
                    {
                        GetAngle(
                            new System.Drawing.Point(_ControlCenterX, _ControlCenterY),
                            new System.Drawing.Point(_PolygonNodes[i].X + _ControlCenterX, _PolygonNodes[i].Y + _ControlCenterY),
                            ref Angle, ref Radius);

                        double OldAngle = Angle + RotateTo;
                        while (OldAngle > ThreeSixtyRad)
                            OldAngle -= ThreeSixtyRad;

                        double dx = _CurrentCenterX + System.Math.Cos(OldAngle) * (Radius + AdaptiveModeOffset);
                        double dy = _CurrentCenterY + System.Math.Sin(OldAngle) * (Radius + AdaptiveModeOffset);

                        _Nodes[i] = new Rectangle(
                            System.Convert.ToInt32(dx) - _NodeSize / 2, System.Convert.ToInt32(dy) - _NodeSize / 2,
                            _Nodes[0].Width, _Nodes[0].Height);

                    }
                    if (RegistrationChanged)
                    {
                        UpdateBoundingRect(i);
                    }
                }

                if (RegistrationChanged)
                {
                    if (
                        m_polyMode == PolyDrawMode.enLoop ||
                        m_polyMode == PolyDrawMode.enRibbon
                        )
                    {
                        this.UpdateRibbonMode(m_polyMode, m_iRibbonWidth);
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds _Nodes only when orientation has actually changed, so repeated calls at the
        /// same orientation do nothing.
        /// </summary>
        protected override void OrientToScreen()
        {
            if (_CurrentOrientation != m_fLastOrientation)
            {
                m_fLastOrientation = _CurrentOrientation;
                UpdateNodes(true);
            }
        }
        /// <summary>
        /// Inverse of UpdateNodes. It measures each node centre from the region centre as angle and
        /// radius, removes the current orientation and adaptive offset, and stores the results in a
        /// new _PolygonNodes array of the same length. Ribbon edges are recomputed in ribbon and
        /// loop modes. Every method here that changes _Nodes directly ends by calling this, so the
        /// stored shape follows the screen.
        /// </summary>
        protected override void OrientFromScreen()
        {
            if (_Nodes != null)
            {
                int iOriginalPolySize = _Nodes.Length;
                _PolygonNodes = new Rectangle[iOriginalPolySize];

                double RotationFrom = _CurrentOrientation * RadiansPerDegree;

                for (int i = 0; i < _Nodes.Length; i++)
                {
                    int x = _Nodes[i].X + _NodeSize / 2;
                    int y = _Nodes[i].Y + _NodeSize / 2;

                    double Angle = 0.0;
                    double Radius = 0.0;

                    GetAngle(new System.Drawing.Point(_CurrentCenterX, _CurrentCenterY),
                        new System.Drawing.Point(x, y),
                        ref Angle, ref Radius);

                    // Subtracting the orientation can go below zero, so full turns are added to
                    // keep the angle within 0..2pi.
                    double MyAngle = Angle - RotationFrom;
                    while (MyAngle < 0.0)
                    {
                        MyAngle += ThreeSixtyRad;
                    }

                    // Subtracting the offset undoes the push from UpdateNodes; when the radius is
                    // smaller than the offset, the point lands on the opposite side of the centre.
                    double dx = System.Math.Cos(MyAngle) * (Radius - AdaptiveModeOffset);
                    double dy = System.Math.Sin(MyAngle) * (Radius - AdaptiveModeOffset);

                    _PolygonNodes[i] = new Rectangle(
                        System.Convert.ToInt32(dx), System.Convert.ToInt32(dy),
                        _Nodes[0].Width, _Nodes[0].Height);
                }

                if (
                    m_polyMode == PolyDrawMode.enLoop ||
                    m_polyMode == PolyDrawMode.enRibbon
                    )
                {
                    this.UpdateRibbonMode(m_polyMode, m_iRibbonWidth);
                }
            }
        }

        /// <summary>
        /// Picks the cursor from the edit mode: the default cursor with editing off and a cross for
        /// add and delete. In move mode a press shows size-all when active or no-entry otherwise.
        /// Without a press it shows size-all over a node, a hand inside the nodes' box when centre
        /// dragging is enabled, and an arrow elsewhere.
        /// </summary>
        protected override void ChangeCursor(MouseEventArgs e)
        {
            int X, Y;

            X = UnScaleX(e.X);
            Y = UnScaleY(e.Y);
            if (!_IsActive)
                SetControlCursor(Cursors.Default);

            if (EditMode == PolyEditMode.enNone)
            {
                SetControlCursor(Cursors.Default);
                return;
            }
            else if (EditMode == PolyEditMode.enDelete || EditMode == PolyEditMode.enAdd)//add or delete
            {
                SetControlCursor(Cursors.Cross);
                return;
            }
            else if (EditMode == PolyEditMode.enMove)
            {
                if (m_bLeftMouseIsDown)
                {
                    if (_IsActive)
                    {
                        SetControlCursor(Cursors.SizeAll);
                    }
                    else
                    {
                        SetControlCursor(Cursors.No);
                    }
                }
                else // on mouse up handles setting the node again...
                {
                    ///NOTE: if you mouse down on a node... let up... its on a fixed node
                    /// but when you mouse over the center or node-less nodes its a arrow
                    /// unless you are actually changing a node...
                    CheckPolyNodes(e);
                    // No node within the hit radius, so the hand cursor signals a whole-shape
                    // drag, but only when centre dragging is enabled.
                    if (_Node == -1)
                    {
                        if (_EnableCenter && InPolyArea())
                        {
                            SetControlCursor(Cursors.Hand);
                        }
                        else
                        {
                            SetControlCursor(Cursors.Arrow);
                        }

                        // if the mouse is over a node and then moves away...
                        if (_LastMoveOverNode >= 0)
                        {
                            using (Pen pen = new Pen(RegionOverlay._NodeColor))
                            {
                                Graphics graphics = _Control.CreateGraphics();
                                Rectangle myDrawingNode = new Rectangle(ScaleX(_Nodes[_LastMoveOverNode].X), ScaleY(_Nodes[_LastMoveOverNode].Y), _NodeDrawSize, _NodeDrawSize);
                                graphics.DrawRectangle(pen, myDrawingNode);
                            }
                            _LastMoveOverNode = -1;
                        }
                    }
                    else
                    {
                        SetControlCursor(Cursors.SizeAll);
                    }
                }
            }
            else
            {
               Rectangle myRect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
               myRect.Inflate(_NodeDrawSize / 2, _NodeDrawSize / 2);

               if (X > myRect.Left && X < myRect.Right && Y > myRect.Top && Y < myRect.Bottom)
                {
                    CheckPolyNodes(e);
                    if (_Node == -1)
                    {
                        if (m_bLeftMouseIsDown)
                        {
                            SetControlCursor(Cursors.SizeAll);
                        }
                        else
                        {
                            SetControlCursor(Cursors.Hand);
                        }
                    }
                    else
                    {
                        SetControlCursor(Cursors.Hand);
                    }
                }
                else
                {
                    SetControlCursor(Cursors.Default);
                }
            }
        }

        /// <summary>
        /// Grows _Rect just enough to contain the centre of node index: it moves the left or top
        /// edge out while keeping the opposite edge, and never shrinks. Example: _Rect at 10,10
        /// with size 0 and a node at 5,20 give X 5, width 5, Y 10, height 10.
        /// </summary>
        private void UpdateBoundingRect(int index)
        {
            if (_Nodes[index].X + (_NodeSize / 2) < _Rect.Left)
            {
                int Delta = _Rect.Left - (_Nodes[index].X + (_NodeSize / 2));
                _Rect.X = _Nodes[index].X + (_NodeSize / 2);
                _Rect.Width += Delta;
            }
            if (_Nodes[index].X + (_NodeSize / 2) > _Rect.Right)
            {
                _Rect.Width = _Nodes[index].X + (_NodeSize / 2) - _Rect.Left;
            }
            if (_Nodes[index].Y + (_NodeSize / 2) < _Rect.Top)
            {
                int Delta = _Rect.Top - (_Nodes[index].Y + (_NodeSize / 2));
                _Rect.Y = _Nodes[index].Y + (_NodeSize / 2);
                _Rect.Height += Delta;
            }
            if (_Nodes[index].Y + (_NodeSize / 2) > _Rect.Bottom)
            {
                _Rect.Height = _Nodes[index].Y + (_NodeSize / 2) - _Rect.Top;
            }
        }
        //use this bool for if its a dif polyshape
        private void InsertNewNode(int x, int y, ref int Node1, ref int Node2, bool bInsert)
        {
            bool bFound = false;
            int minSegment = 0;
            int minSegmentLength = 65535;

            Node1 = -1;
            Node2 = -1;

            for (int i = 0; i < _Nodes.Length; i++)
            {
                bool bX, bY;

                int j;
                if (i == _Nodes.Length - 1)
                {
                    j = 0;
                }
                else
                {
                    j = i + 1;
                }

                if (_Nodes[i].X < _Nodes[j].X)
                {
                    bX = (x > _Nodes[i].X && x < _Nodes[j].X);
                }
                else
                {
                    bX = (x < _Nodes[i].X && x > _Nodes[j].X);
                }

                if (_Nodes[i].Y < _Nodes[j].Y)
                {
                    bY = (y > _Nodes[i].Y && y < _Nodes[j].Y);
                }
                else
                {
                    bY = (y < _Nodes[i].Y && y > _Nodes[j].Y);
                }

                if (bX)
                {
                    if (bY)
                    {
                        bFound = true;
                        int myPerpX, myPerpY, myLength;

                        if (_Nodes[i].X == _Nodes[j].X)
                        {
                            myPerpY = y;
                        }
                        else
                        {
                            myPerpY = _Nodes[i].Y + (x - _Nodes[i].X) *
                                (_Nodes[j].Y - _Nodes[i].Y) /
                                (_Nodes[j].X - _Nodes[i].X);
                        }

                        if (_Nodes[i].Y == _Nodes[j].Y)
                        {
                            myPerpX = x;
                        }
                        else
                        {
                            myPerpX = _Nodes[i].X + (y - _Nodes[i].Y) *
                                (_Nodes[j].X - _Nodes[i].X) /
                                (_Nodes[j].Y - _Nodes[i].Y);
                        }

                        if ((x - myPerpX) * (x - myPerpX) < (y - myPerpY) * (y - myPerpY))
                        {
                            myLength = (int)System.Math.Sqrt((x - myPerpX) * (x - myPerpX));
                        }
                        else
                        {
                            myLength = (int)System.Math.Sqrt((y - myPerpY) * (y - myPerpY));
                        }

                        if (myLength < minSegmentLength)
                        {
                            minSegment = i;
                            minSegmentLength = myLength;
                        }
                    }
                }
            }

            if (bFound)
            {
                if (minSegment == _Nodes.Length - 1)
                {
                    if (!bInsert)
                    {
                        Node1 = 0;
                        Node2 = 1;
                    }
                    else
                    {
                        AddNewNode(x, y);
                    }
                }
                else
                {
                    if (!bInsert)
                    {
                        Node1 = minSegment;
                        Node2 = minSegment + 1;
                    }
                    else
                    {
                        InsertNodeBetweenNodes(x, y,
                            minSegment, minSegment + 1);
                    }
                }
            }
            else
            {
                int myX, myY;
                int shortestLength = 65535;
                int shortestIndex = 0;
                int i, myLength;

                for (i = 0; i < _Nodes.Length; i++)
                {
                    myX = x - (_Nodes[i].X + _NodeSize / 2);
                    myY = y - (_Nodes[i].Y + _NodeSize / 2);
                    myLength = (int)System.Math.Sqrt((myX * myX) + (myY * myY));
                    if (myLength < shortestLength)
                    {
                        shortestLength = myLength;
                        shortestIndex = i;
                    }
                }

                int endNodeIndex;
                if (shortestIndex == 0)
                {
                    endNodeIndex = _Nodes.Length - 1;
                }
                else
                {
                    endNodeIndex = shortestIndex - 1;
                }

                myX = x - (_Nodes[endNodeIndex].X + _NodeSize / 2);
                myY = y - (_Nodes[endNodeIndex].Y + _NodeSize / 2);

                int firstLineLength = (int)System.Math.Sqrt((myX * myX) + (myY * myY));

                int beginNodeIndex;
                if (shortestIndex == _Nodes.Length - 1)
                {
                    beginNodeIndex = 0;
                }
                else
                {
                    beginNodeIndex = shortestIndex + 1;
                }

                myX = x - (_Nodes[beginNodeIndex].X + _NodeSize / 2);
                myY = y - (_Nodes[beginNodeIndex].Y + _NodeSize / 2);

                int secondLineLength = (int)System.Math.Sqrt((myX * myX) + (myY * myY));

                if (!bInsert)
                {
                    if (firstLineLength < secondLineLength)
                    {
                        if (shortestIndex == 0)
                        {
                            Node1 = 0;
                            Node2 = 1;
                        }
                        else
                        {
                            Node1 = endNodeIndex;
                            Node2 = shortestIndex;
                        }
                    }
                    else if (shortestIndex == _Nodes.Length - 1)
                    {
                        Node1 = 0;
                        Node2 = _Nodes.Length - 1;
                    }
                    else
                    {
                        Node1 = shortestIndex;
                        Node2 = beginNodeIndex;
                    }
                }
                else
                {
                    if (firstLineLength < secondLineLength)
                    {
                        if (shortestIndex == 0)
                        {
                            AddNewNode(x, y);
                        }
                        else
                        {
                            InsertNodeBetweenNodes(x, y, endNodeIndex, shortestIndex);
                        }
                    }
                    else if (shortestIndex == _Nodes.Length - 1)
                    {
                        AddNewNode(x, y);
                    }
                    else
                    {
                        InsertNodeBetweenNodes(x, y, shortestIndex, beginNodeIndex);
                    }
                }

            }
            if (bInsert)
            {
                OrientFromScreen();
            }
        }

        /// <summary>
        /// Finds the outline segment nearest an unscaled point. Every segment, including the
        /// closing one from the last node back to node 0, is sampled about once per unit of length,
        /// and the segment owning the nearest sample wins, the earliest on ties. In ribbon mode the
        /// pair is then adjusted for the open ends, and bExtend reports whether the point lies past
        /// an end, so that a new node extends the path instead of splitting a segment.
        /// </summary>
        private void FindClosestNodes(int UnscaledMouseX, int UnscaledMouseY, ref int Node1, ref int Node2, ref bool bExtend)
        {
            Node1 = 0;
            Node2 = 0;

            double mouseX = UnscaledMouseX;
            double mouseY = UnscaledMouseY;

            List<NodePoint> myPoints = new List<NodePoint>();

            for (int i = 0; i < _Nodes.Length; i++)
            {
                int j;
                if (i != _Nodes.Length - 1)
                    j = i + 1;
                else
                    j = 0;



                double x1 = System.Convert.ToDouble(_Nodes[i].X);
                double x2 = System.Convert.ToDouble(_Nodes[j].X);
                double DeltaX = x2 - x1;
                double y1 = System.Convert.ToDouble(_Nodes[i].Y);
                double y2 = System.Convert.ToDouble(_Nodes[j].Y);
                double DeltaY = y2 - y1;

                // The segment length in whole units sets the number of samples; a zero-length
                // segment still gets one sample at its start.
                int NumPix = System.Convert.ToInt16(System.Math.Sqrt((DeltaX * DeltaX) + (DeltaY * DeltaY)));
                if (NumPix == 0)
                {
                    NumPix = 1;
                }

                //stepping through the LINE over the pixels and solving the node number
                //for the closest node
                for (double myNode = 0; myNode < NumPix; myNode++)
                {
                    // Sample k of n lies k/n of the way along, so the end node is left to the next
                    // segment's first sample. Example: 0,0 to 4,0 samples 0, 1, 2 and 3.
                    int x = System.Convert.ToInt16(x1 + ((DeltaX * myNode) / NumPix));
                    int y = System.Convert.ToInt16(y1 + ((DeltaY * myNode) / NumPix));
                    NodePoint myPoint = new NodePoint(i, j, new System.Drawing.Point(x, y));
                    myPoints.Add(myPoint);
                }
            }

            #region NodesWalk
            int[] myMeasures = new int[myPoints.Count];
            for (int i = 0; i < myPoints.Count; i++)
            {
                double x = myPoints[i].pnt.X;
                double y = myPoints[i].pnt.Y;
                // Distance from the point to each sample, truncated to a whole number.
                myMeasures[i] = (int)System.Math.Sqrt((System.Math.Abs(mouseX) - System.Math.Abs(x))
                    * (System.Math.Abs(mouseX) - System.Math.Abs(x)) + (System.Math.Abs(mouseY) - System.Math.Abs(y))
                    * (System.Math.Abs(mouseY) - System.Math.Abs(y)));
            }

            // The start value exceeds the expected distances, and the strict less-than keeps the
            // first of equally near samples.
            int Nearest = 9999;

            bool bFirstTime = false;
            int iFirstPt = 0;
            for (int i = 0; i < myPoints.Count; i++)
            {
                // first node goes from the last node to node "0" so we always favor the 
                // second found instance to close the loop in ribbon loop mode
                if (!bFirstTime)
                {
                    // iFirstPt marks where the closing segment's samples begin; its first sample
                    // lies on the last node.
                    if (myPoints[i]._Node1 == _Nodes.Length - 1)
                    {
                        bFirstTime = true;
                        iFirstPt = i;
                    }
                }

                if (myMeasures[i] < Nearest)
                {
                    Node1 = myPoints[i]._Node1;
                    Node2 = myPoints[i]._Node2;
                    m_pntDiag = myPoints[i].pnt;
                    Nearest = myMeasures[i];
                }
            }

            bool bRibbon = m_polyMode == PolyDrawMode.enRibbon;
            // The ribbon does not draw its closing segment, so a hit there is reassigned to an
            // end. The distance to the last node (first closing sample) is compared with the
            // distance to node 0 (very first sample). If the last node is at least as near, the
            // pair becomes last and last-1; otherwise it stays last and 0.
            if (bRibbon)
            {
                int iFirst = myMeasures[iFirstPt];
                int iZero = myMeasures[0];
                if (Node1 == 0)
                {
                    Node2 = 1;
                }
                else if (Node1 == _PolygonNodes.Length - 1)
                {
                    // use the measured distance from node 0 and node last instead of the numeric comparison
                    Node2 = iFirst <= iZero ? _PolygonNodes.Length - 2 : 0;
                }
            }
            #endregion

            bExtend = false; // default, insert in between nodes
            if (bRibbon)
            {
                // Only segments touching an end node are tested for extension. n is that end node
                // and m its neighbour, and the bearing from the end to the point is compared with
                // the bearing from the end to its neighbour.
                if (Node1 == 0 ||
                    Node2 == 0 ||
                    Node1 == _Nodes.Length - 1 ||
                    Node2 == _Nodes.Length - 1)
                {
                    double Angle1 = 0.0;
                    double Angle2 = 0.0;


                    int n = (Node1 != 0 && Node2 != 0) ? _Nodes.Length - 1 : 0;
                    double Radius = 0.0;
                    GetAngle(
                        new System.Drawing.Point(_Nodes[n].X, _Nodes[n].Y),
                        new System.Drawing.Point(UnscaledMouseX, UnscaledMouseY),
                        ref Angle1, ref Radius);

                    double Radius1 = 0.0;
                    int m = n != 0 ? _Nodes.Length - 2 : 1;
                    GetAngle(
                        new System.Drawing.Point(_Nodes[n].X, _Nodes[n].Y),
                        new System.Drawing.Point(_Nodes[m].X, _Nodes[m].Y),
                        ref Angle2, ref Radius1);

                    // The full turns added to both cancel, so fDiff is the absolute difference of
                    // the two bearings, between 0 and 2pi.
                    double fDiff = System.Math.Abs((Angle1 + ThreeSixtyRad) - (Angle2 + ThreeSixtyRad));

                    //The angle 1 is made as a reference to 0-360 degree;
                    if (Angle2 < NinetyRad)//1st/4
                    {
                        // The point counts as past the end when its bearing differs from the
                        // neighbour's by more than a quarter turn. Example: neighbour straight
                        // right (0) and point straight left (180) differ by 180, so extend. A
                        // point at 300 lies just across 0 from the neighbour, and the check below
                        // rejects it, since 300 is not under 270.
                        bExtend = (fDiff > NinetyRad && fDiff < TwoSeventyRad);
                        if (Angle1 > TwoSeventyRad)
                        {
                            bExtend = (fDiff < TwoSeventyRad);
                        }
                    }
                    else if (Angle2 < OneEightyRad)//2nd/4
                    {
                        bExtend = (fDiff > NinetyRad && fDiff < TwoSeventyRad);
                    }
                    else if (Angle2 < TwoSeventyRad)//3rd/4
                    {
                        // In this quarter only the lower bound applies, so any difference above a
                        // quarter turn extends.
                        bExtend = (fDiff > NinetyRad);
                    }
                    else//4th/4
                    {
                        bExtend = (fDiff > NinetyRad && fDiff < TwoSeventyRad);
                    }

                    // Extension at node 0 is reported as 0,0, and at the far end as the last two
                    // nodes.
                    if (bExtend)
                    {
                        if (Node1 == 0 || Node2 == 0)
                        {
                            Node1 = 0;
                            Node2 = 0;
                        }
                        else
                        {
                            Node1 = _PolygonNodes.Length - 2;
                            Node2 = _PolygonNodes.Length - 1;
                        }
                    }
                    else if (Node1 == 0 || Node2 == 0)
                    {
                        // A hit on the closing segment that was not judged past either end is
                        // still treated as an extension.
                        if (Node1 == _Nodes.Length - 1 ||
                            Node2 == _Nodes.Length - 1)
                        {
                            bExtend = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts a node at x, y at index node2 after ordering the pair, shifting node2 and later
        /// nodes up by one; node1 serves only the ordering. Example: pair 2,1 on A,B,C gives
        /// A,B,new,C, and both indices 0 put the node first. The offsets are then rebuilt and _Rect
        /// grown.
        /// </summary>
        private void InsertNodeBetweenNodes(int x, int y, int node1, int node2)
        {
            int myNodes;
            if (node1 > node2)
            { //make sure node1 is smaller
                myNodes = node2;
                node2 = node1;
                node1 = myNodes;
            }

            //this is to save the old node structure...
            myNodes = _Nodes.Length;
            Rectangle[] oldNodes = _Nodes;
            _Nodes = new Rectangle[myNodes + 1];

            //replace the old nodes into the new nodes... before the new node
            //and after the new node...
            for (int i = 0; i < myNodes; i++)
            {
                // Entries below node2 keep their place; the rest move up one, leaving slot node2
                // free for the new node.
                if (i < node2)
                {
                    _Nodes[i] = oldNodes[i];
                }
                else
                {
                    _Nodes[i + 1] = oldNodes[i];
                }
            }

            // add the newly calculated node...
            _Nodes[node2].X = x - _NodeSize / 2;
            _Nodes[node2].Y = y - _NodeSize / 2;
            _Nodes[node2].Width = _NodeSize;
            _Nodes[node2].Height = _NodeSize;

            OrientFromScreen();

            UpdateBoundingRect(node2);
        }

        /// <summary>
        /// Builds the two ribbon edges by offsetting each node centre half the width to either side
        /// along a normal. Interior nodes use the normalised average of incoming and outgoing
        /// directions, so the edges meet in mitred corners. Open ends use the perpendicular of
        /// their single segment, and with bClose the ends blend with the closing segment. Returns
        /// false for fewer than two nodes or after a handled exception. Example: nodes 0,0 and
        /// 100,0 with width 20 give edges along y -10 and y 10.
        /// </summary>
        private bool CalculateRibbon(bool bClose)
        {
            bool bRes = true;
            if (_Nodes == null || _Nodes.Length < 2)
            {
                return false;
            }
            try
            {
                _RibbonPoints1 = new Point[_Nodes.Length];
                _RibbonPoints2 = new Point[_Nodes.Length];

                double nx, ny;

                double dx = 0;
                double dy = 0;
                double dxy = 0;

                // For a loop, the closing segment's direction serves as the previous direction, so
                // node 0 is mitred between the closing and first segments. A zero-length closing
                // segment sets dxy to 0, and node 0 then uses the plain perpendicular.
                if (bClose)
                {
                    int iLast = _Nodes.Length - 1;
                    dx = _Nodes[0].X - _Nodes[iLast].X;
                    dy = _Nodes[0].Y - _Nodes[iLast].Y;
                    dxy = System.Math.Sqrt(dx * dx + dy * dy);
                    if (dxy > .01)
                    {
                        dx /= dxy;
                        dy /= dxy;
                    }
                    else
                    {
                        dxy = 0;
                    }
                }

                double cx = _Nodes[0].X + _NodeSize / 2;
                double cy = _Nodes[0].Y + _NodeSize / 2;

                double dx_a = 0;
                double dy_a = 0;

                int iOut = 0;
                // Each pass emits the point for the current start node cx, cy, then advances to
                // node i. A node within 0.01 of the previous one is skipped and emits nothing.
                for (int i = 1; i < _Nodes.Length; i++)
                {
                    double nx2 = _Nodes[i].X + _NodeSize / 2;
                    double ny2 = _Nodes[i].Y + _NodeSize / 2;

                    // compute the normal for this segment in pixel space...
                    double dx_b = (nx2 - cx);
                    double dy_b = (ny2 - cy);
                    double d = System.Math.Sqrt(dx_b * dx_b + dy_b * dy_b);
                    if (d > .01)
                    {
                        dx_b /= d;
                        dy_b /= d;
                        if (dxy > .01)
                        {
                            // Normal of the averaged direction, since (-dy, dx) turns a direction
                            // a quarter turn. If the two directions nearly cancel, as on a full
                            // reversal, the segment direction itself is used instead.
                            nx = -.5 * (dy + dy_b);
                            ny = .5 * (dx + dx_b);
                            double d2 = System.Math.Sqrt(nx * nx + ny * ny);
                            if (d2 > .01)
                            {
                                nx /= d2;
                                ny /= d2;
                            }
                            else
                            {
                                nx = dx_b;
                                ny = dy_b;
                            }
                        }
                        else
                        {
                            // No usable previous direction, so the normal is the perpendicular of
                            // this segment alone; direction 1,0 gives normal 0,1.
                            nx = -dy_b;
                            ny = dx_b;
                        }

                        // Edge 1 lies at minus half the width along the normal and edge 2 at plus;
                        // with Y down, edge 1 is above a left-to-right segment.
                        _RibbonPoints1[iOut].X = NINT(cx - .5 * nx * m_iRibbonWidth);
                        _RibbonPoints1[iOut].Y = NINT(cy - .5 * ny * m_iRibbonWidth);
                        _RibbonPoints2[iOut].X = NINT(cx + .5 * nx * m_iRibbonWidth);
                        _RibbonPoints2[iOut].Y = NINT(cy + .5 * ny * m_iRibbonWidth);

                        if (iOut == 0)
                        {
                            // dx_a keeps the closing direction for use at the final node; for an
                            // open ribbon it stays 0 and is not read.
                            dx_a = dx;
                            dy_a = dy;
                        }
                        iOut++;
                        dxy = d;
                        dx = dx_b;
                        dy = dy_b;
                        cx = nx2;
                        cy = ny2;
                    }
                }

                // Final node: in a loop it is mitred between the last segment and the closing
                // segment; in an open ribbon it uses the perpendicular of the last segment.
                if (bClose)
                {
                    if (dxy > .01)
                    {
                        nx = -.5 * (dy + dy_a);
                        ny = .5 * (dx + dx_a);
                        double d = System.Math.Sqrt(nx * nx + ny * ny);
                        if (d > .01)
                        {
                            nx /= d;
                            ny /= d;
                        }
                        else
                        {
                            nx = dx_a;
                            ny = dy_a;
                        }
                    }
                    else
                    {
                        nx = -dy_a;
                        ny = dx_a;
                    }
                }
                else
                {
                    nx = -dy;
                    ny = dx;
                }

                _RibbonPoints1[iOut].X = NINT(cx - .5 * nx * m_iRibbonWidth);
                _RibbonPoints1[iOut].Y = NINT(cy - .5 * ny * m_iRibbonWidth);
                _RibbonPoints2[iOut].X = NINT(cx + .5 * nx * m_iRibbonWidth);
                _RibbonPoints2[iOut].Y = NINT(cy + .5 * ny * m_iRibbonWidth);

                iOut++;
            }
            catch (System.Exception ex)
            {
                // The shared handler decides whether to rethrow; if it does not, the method
                // returns false and the edge arrays may be only partly filled.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Rounds half up with Floor(x + 0.5) and clamps to the Int32 range before converting, so
        /// very large values saturate instead of overflowing. Examples: 2.5 gives 3 and -2.5 gives
        /// -2.
        /// </summary>
        private int NINT(double x)
        {
            double xx = System.Math.Floor(x + .5);

            if (xx < -2147483648.0) { xx = -2147483648.0; }
            if (xx > 2147483647.0) { xx = 2147483647.0; }

            return System.Convert.ToInt32(xx);
        }

        #region Node editing

        /// <summary>
        /// Sets _Node to the index of the node whose centre is nearest the unscaled mouse point, or
        /// to -1 when there are no nodes or the nearest is too far. Distances are truncated to
        /// whole units, and ties keep the lower index. Exceptions go to the shared handler, which
        /// decides whether to rethrow.
        /// </summary>
        protected void CheckPolyNodes(MouseEventArgs e)
        {
            try
            {
                // presumed no node hit yet
                _Node = -1;

                int MouseX = UnScaleX(e.X);
                int MouseY = UnScaleY(e.Y);

                if (_Nodes != null)
                {
                    int myX, myY;

                    int shortestLength = 65535;// put this number in because it was drawing nodes after

                    for (int i = 0; i < _Nodes.Length; i++)
                    {
                        myX = MouseX - (_Nodes[i].X + _NodeSize / 2);
                        myY = MouseY - (_Nodes[i].Y + _NodeSize / 2);

                        int myLength = (int)System.Math.Sqrt((myX * myX) + (myY * myY));

                        if (myLength < shortestLength)
                        {
                            shortestLength = myLength;
                            _Node = i;
                        }
                    }

                    // The hit radius is the draw size plus 4, applied in unscaled units. Example:
                    // with draw size 8, a node 12.9 away still hits (truncated to 12), while one
                    // 13 away does not.
                    if (shortestLength > (_NodeDrawSize + 4))
                    {
                        _Node = -1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion

        /// <summary>
        /// Draws the rotated copies of a scaled point list. Each point's bearing and radius about
        /// the scaled region centre are found once, and copy k, for k from 1 to count-1, adds k
        /// times a full turn divided by the count. Example: count 4 gives copies at 90, 180 and 270
        /// degrees. Close adds the edge from the last point to the first, and nothing is drawn
        /// while building.
        /// </summary>
        private void PlotMultiPoly(System.Drawing.Graphics g, 
                    System.Drawing.Point[] polyFirst, bool Close)
        {
            if (_IsBuildMode)
            {
                return;
            }

            int CenterX = ScaleX(_CurrentCenterX);
            int CenterY = ScaleY(_CurrentCenterY);

            using (Pen pen = new Pen(m_colorSelectedPolygon, m_iLineWidthSelectedPolygon))
            {
                if (_MultiPolyCount > 1)
                {
                    double dAngleStep = ThreeSixtyRad / System.Convert.ToDouble(_MultiPolyCount);

                    double[] Angle = new double[polyFirst.Length];
                    double[] Radius = new double[polyFirst.Length];
                    int n;
                    for (n = 0; n < polyFirst.Length; n++)
                    {
                        GetAngle(
                                new System.Drawing.Point(CenterX, CenterY),
                                polyFirst[n],
                            ref Angle[n], ref Radius[n]);
                    }

                    double Angle2 = 0;
                    for (int i = 0; i < _MultiPolyCount - 1; i++)
                    {
                        Angle2 += dAngleStep;

                        System.Drawing.Point[] polyDriver = new Point[polyFirst.Length];


                        for (n = 0; n < polyFirst.Length; n++)
                        {
                            double AngleDriver = Angle[n] + Angle2;

                            while (AngleDriver > ThreeSixtyRad)
                                AngleDriver -= ThreeSixtyRad;

                            double dx = CenterX + System.Math.Cos(Angle[n] + Angle2) * (Radius[n]);
                            double dy = CenterY + System.Math.Sin(Angle[n] + Angle2) * (Radius[n]);

                            polyDriver[n] = new Point(
                                System.Convert.ToInt32(dx), System.Convert.ToInt32(dy));

                        }

                        // Loop index i is rotation step i+1, so this copy is drawn wide in the
                        // selection colour when _PolygonSelection equals i+1 and thin magenta
                        // otherwise.
                        g.DrawLines((i == _PolygonSelection - 1 ? pen : Pens.Magenta), polyDriver);
                        if (Close)
                        {
                            if (i == _PolygonSelection - 1)
                            {
                                g.DrawLine(pen,
                                    polyDriver[0], polyDriver[polyDriver.Length - 1]);
                            }
                            else
                            {
                                g.DrawLine(Pens.Magenta,
                                    polyDriver[0], polyDriver[polyDriver.Length - 1]);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Chooses the multi-poly copy under a press at screen point MouseX, MouseY. It rebuilds
        /// the original outline in screen pixels and computes its bounding box and the box of each
        /// rotated copy, placed as PlotMultiPoly places them. The first box containing the point is
        /// selected, 0 being the original, so overlapping boxes favour the lower index. A miss
        /// leaves the selection unchanged, and a non-null Graphics also draws the copies.
        /// </summary>
        private void MouseDownSelectedRegion(System.Drawing.Graphics g, int MouseX, int MouseY)
        {
            if (_IsBuildMode)
            {
                return;
            }
            if (!this._MultiPolyEnabled || _MultiPolyCount <= 1)
            {
                return;
            }

            Rectangle[] Bounds = new Rectangle[_MultiPolyCount];

            System.Drawing.Point[] myNodes;
            int nIndex;
            myNodes = new System.Drawing.Point[_Nodes.Length + 1];
            for (nIndex = 0; nIndex < _Nodes.Length; nIndex++)
            {
                myNodes[nIndex] = new Point(_Nodes[nIndex].X, _Nodes[nIndex].Y);
            }
            myNodes[_Nodes.Length] = new Point(_Nodes[0].X, _Nodes[0].Y);

            // Ribbon shapes drop the closing point, matching what PaintRegion draws.
            int nTotalPts = (m_polyMode == PolyDrawMode.enRibbon) ? myNodes.Length - 1 : myNodes.Length;

            Point[] pts = new Point[nTotalPts];
            for (nIndex = 0; nIndex < nTotalPts; nIndex++)
            {
                pts[nIndex] = new Point(ScaleX(myNodes[nIndex].X), ScaleY(myNodes[nIndex].Y));
            }


            // Same grow-only box rule as UpdateBoundingRect, started at the first point.
            Bounds[0] = new Rectangle(pts[0].X, pts[0].Y, 0, 0);
            for (int i = 1; i < pts.Length; i++)
            {
                if (pts[i].X < Bounds[0].Left)
                {
                    int Delta = Bounds[0].Left - pts[i].X;
                    Bounds[0].X = pts[i].X;
                    Bounds[0].Width += Delta;
                }
                if (pts[i].X > Bounds[0].Right)
                {
                    Bounds[0].Width = pts[i].X - Bounds[0].Left;
                }
                if (pts[i].Y < Bounds[0].Top)
                {
                    int Delta = Bounds[0].Top - pts[i].Y;
                    Bounds[0].Y = pts[i].Y;
                    Bounds[0].Height += Delta;
                }
                if (pts[i].Y > Bounds[0].Bottom)
                {
                    Bounds[0].Height = pts[i].Y - Bounds[0].Top;
                }
            }
            int CenterX = ScaleX(_CurrentCenterX);
            int CenterY = ScaleY(_CurrentCenterY);

            double dAngleStep = ThreeSixtyRad / System.Convert.ToDouble(_MultiPolyCount);

            double[] Angle = new double[pts.Length];
            double[] Radius = new double[pts.Length];
            int n;
            for (n = 0; n < pts.Length; n++)
            {
                GetAngle(
                        new System.Drawing.Point(CenterX, CenterY),
                        pts[n],
                    ref Angle[n], ref Radius[n]);
            }

            double Angle2 = 0;
            for (int i = 0; i < _MultiPolyCount - 1; i++)
            {
                Angle2 += dAngleStep;

                System.Drawing.Point[] polyDriver = new Point[pts.Length];


                for (n = 0; n < pts.Length; n++)
                {
                    double AngleDriver = Angle[n] + Angle2;

                    while (AngleDriver > ThreeSixtyRad)
                        AngleDriver -= ThreeSixtyRad;

                    double dx = CenterX + System.Math.Cos(Angle[n] + Angle2) * (Radius[n]);
                    double dy = CenterY + System.Math.Sin(Angle[n] + Angle2) * (Radius[n]);

                    polyDriver[n] = new Point(
                        System.Convert.ToInt32(dx), System.Convert.ToInt32(dy));

                }
                int iDriver = i + 1;
                Bounds[iDriver] = new Rectangle(polyDriver[0].X, polyDriver[0].Y, 0, 0);
                for (int iii = 1; iii < pts.Length; iii++)
                {
                    if (polyDriver[iii].X < Bounds[iDriver].Left)
                    {
                        int Delta = Bounds[iDriver].Left - polyDriver[iii].X;
                        Bounds[iDriver].X = polyDriver[iii].X;
                        Bounds[iDriver].Width += Delta;
                    }
                    if (polyDriver[iii].X > Bounds[iDriver].Right)
                    {
                        Bounds[iDriver].Width = polyDriver[iii].X - Bounds[iDriver].Left;
                    }
                    if (polyDriver[iii].Y < Bounds[iDriver].Top)
                    {
                        int Delta = Bounds[iDriver].Top - polyDriver[iii].Y;
                        Bounds[iDriver].Y = polyDriver[iii].Y;
                        Bounds[iDriver].Height += Delta;
                    }
                    if (polyDriver[iii].Y > Bounds[iDriver].Bottom)
                    {
                        Bounds[iDriver].Height = polyDriver[iii].Y - Bounds[iDriver].Top;
                    }
                    if (g != null)
                    {
                        using (System.Drawing.Pen p1 = new Pen(System.Drawing.Color.BlueViolet, 3))
                        {
                            g.DrawLines(p1, polyDriver);
                        }
                    }
                }
            }

            bool bFound = false;
            // The loop stops at the first box that contains the point.
            for (int i = 0; !bFound && i < _MultiPolyCount; i++)
            {
                if (MouseX >= Bounds[i].Left && MouseX <= Bounds[i].Right &&
                    MouseY >= Bounds[i].Top && MouseY <= Bounds[i].Bottom)
                {
                    bFound = true;
                    // Assigning through the property raises RegionSelected with the chosen index.
                    _PolygonSelected = i;
                }
            }
        }

        private Rectangle MakeRect(Point pnt)
        {
            return new Rectangle(pnt.X - 4, pnt.Y - 4, 8, 8);
        }

        /// <summary>
        /// Returns the bearing and distance of pntTwo from pntCenter. The bearing is in radians
        /// from 0 up to 2pi, measured from +X toward +Y, which is clockwise on screen. Asin gives
        /// -pi/2..pi/2; the left half becomes pi minus that, and the upper-right quarter gets a
        /// full turn added. Examples: 10,0 gives 0, 0,10 gives pi/2, -10,0 gives pi and 10,-10
        /// gives 7pi/4. A point straight up comes out of Asin as -pi/2 and is changed to 3pi/2
        /// below. Coincident points give 0 and 0.
        /// </summary>
        private void GetAngle(
            System.Drawing.Point pntCenter, System.Drawing.Point pntTwo,
            ref double fAngle, ref double fRadius)
        {
            //This is very handy for general tasks...
            // for plotting points on virtual circles 
            //for drawing anything in 360 degrees

            // RotateOnPoint from Earth's coordinates to Zero Degree Point's Coordinates

            // Reference Center is at 0,0 (all math works better at 0,0)

            double Angle = 0;
            double Radius = 0;

            double ax = pntTwo.X - pntCenter.X;
            double ay = pntTwo.Y - pntCenter.Y;

            if (ax == 0 && ay == 0)
            {
                Radius = 0;
            }
            else
            {
                Radius = System.Math.Sqrt(ax * ax + ay * ay);
            }

            if (Radius == 0)
            {
                Angle = 0;
            }
            else
            {
                Angle = System.Math.Asin(ay / Radius);
            }

            if (ax < 0)
            {
                Angle = (OneEightyRad) - Angle;
            }

            if (ax > 0 && ay < 0)
            {
                Angle = ThreeSixtyRad + Angle;
            }

            // this fixed some imprecision in the physcial hardware (adjusts the polygon
            // so that it is 270 degrees instead of being staggered back and forth from 
            // 270 degrees when the ROI is not modified...
            if (System.Math.Abs(Angle + NinetyRad) < .01)
            {
                Angle = TwoSeventyRad;
            }

            fAngle = Angle;
            fRadius = Radius;
        }




        /// <summary>
        /// enNone disables editing. The other three choose what a left press does once building
        /// ends: delete the hovered node, put a node near the nearest segment, or drag the shape or
        /// a single node.
        /// </summary>
        public enum PolyEditMode
        {
            enNone = 0,
            enDelete = 1,
            enAdd = 2,
            enMove = 3,
        }

        /// <summary>
        /// True from construction or reset until the shape is closed or loaded; while true, presses
        /// add nodes and the rubber band follows _BuildPoint.
        /// </summary>
        private bool _IsBuildMode;
        /// <summary>
        /// Unscaled cursor position tracked while building or in add mode; it is the free end of
        /// the rubber band and the point where add mode puts the new node.
        /// </summary>
        private Point _BuildPoint;
        private PolyEditMode _EditMode;
        private int m_iPolygonSelection;

        /// <summary>
        /// Node square size in screen pixels; CheckPolyNodes also uses it for the hit radius, this
        /// value plus 4.
        /// </summary>
        private int _NodeDrawSize = 8;

        private int _LastMoveOverNode = -1;
        private Color m_colorSelectedPolygon = Color.Yellow;

        /// <summary>
        /// Fewest nodes the shape may have: 3, or 2 in ribbon mode through UpdateRibbonMode.
        /// Closing needs at least this many, and deletion stops at it.
        /// </summary>
        private int m_MinimumNodes = 3;

        /// <summary>
        /// Unscaled press position; drag deltas in MouseMoveHandler are measured from it.
        /// </summary>
        private Point m_pntMouseDown;
        /// <summary>
        /// Node positions captured at the press by BaselinePoly; every drag transform starts from
        /// these.
        /// </summary>
        private Point[] m_MouseDownPolyPoints;
        /// <summary>
        /// Whether the left button is held, tracked from mouse events. While it is true UpdateNodes
        /// does nothing, so stored offsets cannot overwrite the nodes during a drag.
        /// </summary>
        private bool m_bLeftMouseIsDown = false;
    }
}
