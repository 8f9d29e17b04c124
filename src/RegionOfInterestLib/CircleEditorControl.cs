/*
 * Draws an image scaled to the control's height and overlays an editable circle, or a ring with an
 * inner circle, whose center and radii are kept in image coordinates. Paint converts those values
 * to control pixels with the scale factors and stores the grab-marker rectangles it draws.
 * MouseDown hit-tests those stored rectangles to choose what is being dragged. MouseMove converts
 * the mouse back to image coordinates and updates the center or a radius, and MouseUp or
 * MouseLeave ends the drag and raises the region-changed event. Markers can only be grabbed after
 * a paint that had an image and ViewOnly off, because that paint fills in the rectangles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace RegionOfInterestLib
{
    /// <summary>
    /// User control that owns the displayed image once it is set and holds the circle geometry in
    /// image coordinates, not in control pixels.
    /// </summary>
    public class CircleEditorControl : UserControl
    {
        /// <summary>
        /// Lock taken only in MouseMove, around the update of the move point and the region values.
        /// </summary>
        private object _syncObject = new Object();
        /// <summary>
        /// One marker per side of a circle, stored in the order left, top, right, bottom.
        /// </summary>
        const int MAX_GRAB_MARKERS = 4;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When false, the center marker is neither drawn nor hit-tested, so dragging can change
        /// only the radii.
        /// </summary>
        bool _allowRegionMovement = true;


        /// <summary>
        /// Last mouse position in control pixels; MouseDown sets it and each accepted move
        /// overwrites it, so repeated events at the same spot are ignored.
        /// </summary>
        Point _MoveStartPoint = new Point(0, 0);

        /// <summary>
        /// Location of our center grab marker.
        /// </summary>
        Rectangle _CenterGrabMarker = new Rectangle();
        /// <summary>
        /// Location of our radius grab markers (one per side).
        /// </summary>
        Rectangle[] _CircleRadiusGrabMarker = new Rectangle[MAX_GRAB_MARKERS];
        /// <summary>
        /// Location of our inner radius grab markers (one per side).
        /// </summary>
        Rectangle[] _CircleInnerRadiusGrabMarker = new Rectangle[MAX_GRAB_MARKERS];

        /// <summary>
        /// Our horizontal scaling factor, the ClientSize.Height over the ExpectedImageSize.Height, as the image is drawn scaled by height; 
        /// we need to scale all points we have to the range of the control;  we prefer our control to 
        /// be using a higher or lower resolution image?  
        /// We always scale the available image display size to a standard image size
        /// and then convert the standardized points back to the needed displayed points.
        /// </summary>
        double _ScaleX = 1.0;
        /// <summary>
        /// Our vertical scaling factor between the Size.Height and the ExpectedImageSize.Height.
        /// </summary>
        double _ScaleY = 1.0;

        /// <summary>
        /// Side length of each grab marker in control pixels; the GrabMarkerSize setter keeps it
        /// paired with the half size below.
        /// </summary>
        int _GrabMarkerSize = 20;

        /// <summary>
        /// Half the marker size, used to center a marker on its point; integer division makes an
        /// odd size of 7 give 3.
        /// </summary>
        int _HalfGrabMarkerSize = (20 / 2);


        #region Active Move Variables
        /// <summary>
        /// True while a drag is in progress: set on MouseDown when any marker is hit, and cleared
        /// by MoveComplete.
        /// </summary>
        bool _MouseMoveActive = false;

        /// <summary>
        /// Drag target flags. More than one can be true if marker rectangles overlap, for example
        /// when the radius is tiny, and MouseMove then applies each active one.
        /// </summary>
        bool _CenterOffsetActive = false;

        bool _RadiusActive = false;

        bool _InnerRadiusActive = false;
        #endregion Active Move Variables

        #region Image Center Point

        /// <summary>
        /// Variable storage for the center of the image, used to restore the default location of the region.
        /// </summary>
        PointF _imageCenter = new PointF(0, 0);

        #endregion Image Center Point

        #region Circle Information Points

        /// <summary>
        /// Our center X coordinate.
        /// </summary>
        float _centerX = 100f;
        /// <summary>
        /// Our center Y coordinate.
        /// </summary>
        float _centerY = 100f;

        /// <summary>
        /// Outer radius in image pixels; Paint draws a circle whose diameter is twice this value
        /// times the scale.
        /// </summary>
        float _radius = 20f;

        /// <summary>
        /// Inner radius in image pixels; drawn and editable only while the region is a ring.
        /// </summary>
        float _innerRadius = 1f;
        #endregion Circle Information Points


        /// <summary>
        /// Ring mode adds the inner circle and its four markers to painting and hit-testing.
        /// </summary>
        bool _isRingRegion = false;


        /// <summary>
        /// Reference size for image coordinates; its setter recomputes the scale factors. SetImage
        /// replaces it with each new image's size.
        /// </summary>
        Size _ExpectedImageSize = new Size(640, 480);

        /// <summary>
        /// Event handler that allows the requestor to be notified that the region changed, so they can update the UI.
        /// </summary>
        [Category("Selmerix - Image Controls"),
        Description("Region Moved Event - Handler to invoke when the region has been changed..")]
        public event EventHandler<EventArgs> _RegionChangedEvent;

        /// <summary>
        /// InitializeComponent wires the paint and mouse handlers, so no other setup is needed
        /// before use.
        /// </summary>
        public CircleEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "CircleEditorControl";
            this.Size = new System.Drawing.Size(320, 240);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CircleEditorControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CircleEditorControl_MouseDown);
            this.MouseLeave += new System.EventHandler(this.CircleEditorControl_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CircleEditorControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CircleEditorControl_MouseUp);
            this.ResumeLayout(false);
        }

        #region Designer Controls 

        /// <summary>
        /// Allow the image to be rotated to present the image better for viewing.
        /// </summary>
        public enum ImageRotation
        {
            IR_None = 0,
            IR_Clockwise_90,
            IR_Clockwise_180,
            IR_Clockwise_270
        }

        ImageRotation _rotateDisplayImage = ImageRotation.IR_None;

        [Category("Selmerix - Image Controls"),
        Description("Image Rotation - Allow the image to be rotated to present the image better for viewing.")]
        public ImageRotation RotateDisplayImage
        {
            get { return _rotateDisplayImage; }
            set
            {
                // Only images assigned later are rotated; the image already shown is left as it
                // is.
                _rotateDisplayImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Get the display image height value, thread safe.
        /// </summary>
        /// <returns></returns>
        private int GetImageHeight()
        {
            if (InvokeRequired)
            {
                // Marshals to the UI thread and waits; the call there takes the else branch.
                // Reading Height when no image is set throws, so callers check for an image first,
                // as Paint does.
                return (int)Invoke(new Func<int>(() => { return GetImageHeight(); }));
            }
            else
            {
                return _displayImage.Height;
            }
        }

        /// <summary>
        /// Get the display image width value, thread safe.
        /// </summary>
        /// <returns></returns>
        private int GetImageWidth()
        {
            if (InvokeRequired)
            {
                // Same marshalling as GetImageHeight, and it needs an image to be set in the same
                // way.
                return (int)Invoke(new Func<int>(() => { return GetImageWidth(); }));
            }
            else
            {
                return _displayImage.Width;
            }
        }

        /// <summary>
        /// Set a new image; use this instead of accessing and setting _displayImage directly.
        /// </summary>
        /// <param name="image"></param>
        private void SetImage(System.Drawing.Image image)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Runs the swap on the UI thread, and Invoke blocks the caller until it
                    // finishes, so the caller may be any thread.
                    Invoke(new Action<Image>(SetImage), image);
                }
                else
                {
                    if (image != null)
                    {
                        // The control takes ownership of the new image, and the image it replaces
                        // is disposed.
                        if (_displayImage != null)
                        {
                            _displayImage.Dispose();
                        }
                        _displayImage = image;
                        // Image coordinates become the image's own pixels, so a 640x480 image
                        // makes positions range over 0..640 by 0..480.
                        ExpectedImageSize = new System.Drawing.Size(_displayImage.Width, _displayImage.Height);
                    }
                    else
                    {
                        // With no image, the expected size falls back to the control's current
                        // size.
                        _displayImage = image;
                        ExpectedImageSize = new System.Drawing.Size(this.Size.Width, this.Size.Height);
                    }
                }
            }
            catch { }
        }

        Image _displayImage = null;

        [Category("Selmerix - Image Controls"),
        Description("Image - NOT USED by the designer.  Used by the application to display camera images.")]
        public Image DisplayImage
        {
            get
            {
                return _displayImage;
            }
            set
            {
                // Rotation changes the given image in place, before SetImage shows it, so
                // ExpectedImageSize is taken from the image's dimensions after rotating.
                if (value != null)
                {
                    // Rotation is applied here rather than in Paint, so the image is rotated once,
                    // when it is assigned.
                    switch (_rotateDisplayImage)
                    {
                        case ImageRotation.IR_Clockwise_90:
                            // RotateFlip changes the caller's image object itself. For 90 and 270
                            // degrees width and height swap, so a 640x480 frame becomes 480x640
                            // before SetImage reads its size.
                            value.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case ImageRotation.IR_Clockwise_180:
                            value.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case ImageRotation.IR_Clockwise_270:
                            value.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case ImageRotation.IR_None:
                            // Don't rotate the image.
                            break;

                        default:
                            // unhandled rotation.
                            break;
                    }
                }
                // SetImage does the swap and size update, on the UI thread if needed.
                SetImage(value);
                Invalidate();
            }
        }

        /// <summary>
        /// In view-only mode Paint draws just the image, and MouseDown ignores clicks.
        /// </summary>
        bool _viewOnly = false;

        [Category("Selmerix - Image Controls"),
        Description("View Only - When we are just using this to view an image we set this to true.")]
        public bool ViewOnly
        {
            get
            {
                return _viewOnly;
            }
            set
            {
                _viewOnly = value;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Allow Region Movement - Allows the region to be moved or keeps it locked in place.")]
        public bool AllowRegionMovement
        {
            get
            {
                return _allowRegionMovement;
            }
            set
            {
                // Redraws so the center marker appears or disappears at once.
                _allowRegionMovement = value;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Grab Marker Size - How large to draw the grab markers.")]
        public int GrabMarkerSize
        {
            get { return _GrabMarkerSize; }

            set
            {
                _GrabMarkerSize = value;
                // Integer halving, so 21 gives 10 and the marker is offset by one pixel.
                _HalfGrabMarkerSize = _GrabMarkerSize / 2;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Image Center Point - The center of the image, used to re-center the circle with the click of a button..")]
        public PointF ImageCenter
        {
            get
            {
                return _imageCenter;
            }
            set
            {
                // Used only by CenterRegion; nothing in this control fills it from the image.
                _imageCenter = value;
                Invalidate();
            }
        }


        [Category("Selmerix - Image Controls"),
            Description("Is Ring Region - When enabled we also display a inner radius that can be adjusted.")]
        public bool IsRingRegion
        {
            get
            {
                return _isRingRegion;
            }
            set
            {
                // No Invalidate is issued here, so the change shows at the next repaint.
                _isRingRegion = value;
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Center X - Where we place the horizontal center of the circle region.")]
        public float CenterX
        {
            get
            {
                return _centerX;
            }
            set
            {
                // Value is in image coordinates; Paint multiplies it by the scale to place the
                // circle.
                _centerX = value;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Center Y - Where we place the vertical center of the circle region.")]
        public float CenterY
        {
            get
            {
                return _centerY;
            }
            set
            {
                _centerY = value;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Radius - Define the outer location of the region.")]
        public float Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                // Value is in image pixels; dragging sets whole numbers, and assigning it directly
                // may give fractions.
                _radius = value;
                Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Inner Radius - Define the inner location of the region.")]
        public float InnerRadius
        {
            get
            {
                return _innerRadius;
            }
            set
            {
                _innerRadius = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Our standard image scaling; width and height.
        /// </summary>
        private void ComputeImageScaling()
        {
            // Both scales are the control height divided by the expected image height, matching
            // how the image is drawn, so a 240-high control showing a 480-high image gives 0.5.
            // It is recomputed when ExpectedImageSize is set and at each paint.
            _ScaleX = ClientSize.Height / (double)ExpectedImageSize.Height;
            // One factor for both axes keeps the circle round on screen. A zero expected height
            // makes the double division give infinity rather than throw.
            _ScaleY = ClientSize.Height / (double)ExpectedImageSize.Height;
        }

        [Category("Selmerix - Image Controls"),
        Description("Expected Image Size - Define the standard image size for this image display.")]
        public Size ExpectedImageSize
        {
            get
            {
                return _ExpectedImageSize;
            }
            set
            {
                _ExpectedImageSize = value;
                // Scale is recomputed as soon as the reference size changes, so coordinate
                // conversion during a drag uses the new factor.
                ComputeImageScaling();
                Invalidate();
            }
        }
        #endregion Designer Controls

        /// <summary>
        /// Center the region on the image (moved to the control).
        /// </summary>
        public void CenterRegion()
        {
            // Each property setter already invalidates; this copies the stored image center into
            // the circle center.
            CenterX = ImageCenter.X;
            CenterY = ImageCenter.Y;

            Invalidate();
        }

        /// <summary>
        /// Paint on the window; use our standard helper functions to convert to appropriate points for the scaled sizes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CircleEditorControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Recomputing here lets a resized control pick up the new height without a resize
            // handler.
            ComputeImageScaling();

            #region Draw Display Image
            if (_displayImage != null)
            {
                // Image is drawn at the top left with its height filling the client height and its
                // width in proportion. A 640x480 image in a 320x240 control gives 0.5 and a
                // 320x240 destination; a wider control leaves space on the right.
                double scaleDisplay = 1.0;

                // Compute the screen scaling based on the height.
                scaleDisplay = ClientSize.Height / (double)GetImageHeight();
                // Calculate the actual image height based on the display scaling value.
                var destHeight = (int)(GetImageHeight() * scaleDisplay);
                // Calculate the actual image width based on the display scaling value.
                var destWidth = (int)(GetImageWidth() * scaleDisplay);

                g.DrawImage(_displayImage,
                new Rectangle(0, 0, destWidth, destHeight));
            }
            #endregion Draw Display Image

            // Marker rectangles are refreshed only in this branch, so hit-testing uses whatever it
            // last computed.
            if (_displayImage != null && !ViewOnly)
            {
                #region Draw Circle Radius Regions
                Pen newPen = new Pen(Color.Cyan, 1.0f);

                // Convert to control pixels. Example: center (320,240) and radius 50 at scale 0.5
                // give newX 160, newY 120, width 50, half width 25, and an ellipse box of
                // (135,95,50,50).
                float newX = ((float)CenterX) * (float)_ScaleX;
                float newY = ((float)CenterY) * (float)_ScaleY;
                float newWidth = ((float)(Radius * 2) * (float)_ScaleX);
                float newHalfWidth = newWidth / 2.0f;

                // Inner circle uses the same conversion, centered on the same point.
                float newInnerWidth = ((float)(InnerRadius * 2) * (float)_ScaleX);
                float newInnerHalfWidth = newInnerWidth / 2.0f;

                RectangleF r = new RectangleF(newX - newHalfWidth, newY - newHalfWidth, newWidth, newWidth);
                g.DrawEllipse(newPen, r);

                if (IsRingRegion)
                {
                    RectangleF innerRectangle = new RectangleF(newX - newInnerHalfWidth, newY - newInnerHalfWidth, newInnerWidth, newInnerWidth);
                    g.DrawEllipse(newPen, innerRectangle);
                }

                newPen.Dispose();
                #endregion Draw Circle Radius Regions


                // Yellow 2-pixel pen for idle markers; the blue 3-pixel pen below marks the ones
                // being dragged.
                Pen gdiPen = new Pen(Color.Yellow, 2.0f);

                #region Circle Radius Grab Markers

                // Make things easier for us to draw;  use integer values.
                float newIntX = (float)Math.Round(newX);
                // Whole-pixel positions keep the integer marker rectangles aligned with the drawn
                // circle.
                float newIntY = (float)Math.Round(newY);
                float newIntWidth = (float)Math.Round(newWidth);
                float newIntHalfWidth = (float)Math.Round(newHalfWidth);
                float newIntInnerWidth = (float)Math.Round(newInnerWidth);
                float newIntInnerHalfWidth = (float)Math.Round(newInnerHalfWidth);

                Pen drawGrabPen = new Pen(Color.Blue, 3.0f);


                if (AllowRegionMovement)
                {
                    // Center marker is centered on the circle center; with the example above and
                    // size 20 it is (150,110,20,20).
                    _CenterGrabMarker = new Rectangle((int)newIntX - _HalfGrabMarkerSize, (int)newIntY - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                    // Draw our direction grab markers.
                    if (_CenterOffsetActive)
                    {
                        g.DrawRectangle(drawGrabPen, _CenterGrabMarker);
                    }
                    else
                    {
                        g.DrawRectangle(gdiPen, _CenterGrabMarker);
                    }
                }

                // Markers sit on the circle's left, top, right and bottom edges. In the example
                // the left marker starts at x = 160 - 25 - 10 = 125, y = 110.
                _CircleRadiusGrabMarker[0] = new Rectangle((int)newIntX - (int)Math.Round(newIntHalfWidth) - _HalfGrabMarkerSize, (int)newIntY - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                _CircleRadiusGrabMarker[1] = new Rectangle((int)newIntX - _HalfGrabMarkerSize, (int)newIntY - (int)Math.Round(newIntHalfWidth) - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                _CircleRadiusGrabMarker[2] = new Rectangle((int)newIntX + (int)Math.Round(newIntHalfWidth) - _HalfGrabMarkerSize, (int)newIntY - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                _CircleRadiusGrabMarker[3] = new Rectangle((int)newIntX - _HalfGrabMarkerSize, (int)newIntY + (int)Math.Round(newIntHalfWidth) - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);

                // Draw our direction grab markers.
                if (_RadiusActive)
                {
                    g.DrawRectangle(drawGrabPen, _CircleRadiusGrabMarker[0]);
                    g.DrawRectangle(drawGrabPen, _CircleRadiusGrabMarker[1]);
                    g.DrawRectangle(drawGrabPen, _CircleRadiusGrabMarker[2]);
                    g.DrawRectangle(drawGrabPen, _CircleRadiusGrabMarker[3]);
                }
                else
                {
                    g.DrawRectangle(gdiPen, _CircleRadiusGrabMarker[0]);
                    g.DrawRectangle(gdiPen, _CircleRadiusGrabMarker[1]);
                    g.DrawRectangle(gdiPen, _CircleRadiusGrabMarker[2]);
                    g.DrawRectangle(gdiPen, _CircleRadiusGrabMarker[3]);
                }

                #endregion Circle Radius Grab Markers
                #region Circle Inner Radius Grab Markers

                if (_isRingRegion)
                {
                    // Same four positions on the inner circle. When not a ring these rectangles
                    // keep older values, but MouseDown only tests them in ring mode.
                    _CircleInnerRadiusGrabMarker[0] = new Rectangle((int)newIntX - (int)Math.Round(newIntInnerHalfWidth) - _HalfGrabMarkerSize, (int)newIntY - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                    _CircleInnerRadiusGrabMarker[1] = new Rectangle((int)newIntX - _HalfGrabMarkerSize, (int)newIntY - (int)Math.Round(newIntInnerHalfWidth) - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                    _CircleInnerRadiusGrabMarker[2] = new Rectangle((int)newIntX + (int)Math.Round(newIntInnerHalfWidth) - _HalfGrabMarkerSize, (int)newIntY - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);
                    _CircleInnerRadiusGrabMarker[3] = new Rectangle((int)newIntX - _HalfGrabMarkerSize, (int)newIntY + (int)Math.Round(newIntInnerHalfWidth) - _HalfGrabMarkerSize, _GrabMarkerSize, _GrabMarkerSize);

                    // Draw our direction grab markers.
                    if (_InnerRadiusActive)
                    {
                        g.DrawRectangle(drawGrabPen, _CircleInnerRadiusGrabMarker[0]);
                        g.DrawRectangle(drawGrabPen, _CircleInnerRadiusGrabMarker[1]);
                        g.DrawRectangle(drawGrabPen, _CircleInnerRadiusGrabMarker[2]);
                        g.DrawRectangle(drawGrabPen, _CircleInnerRadiusGrabMarker[3]);
                    }
                    else
                    {
                        g.DrawRectangle(gdiPen, _CircleInnerRadiusGrabMarker[0]);
                        g.DrawRectangle(gdiPen, _CircleInnerRadiusGrabMarker[1]);
                        g.DrawRectangle(gdiPen, _CircleInnerRadiusGrabMarker[2]);
                        g.DrawRectangle(gdiPen, _CircleInnerRadiusGrabMarker[3]);
                    }
                }
                #endregion Circle Inner Radius Grab Markers
                gdiPen.Dispose();
            }
        }

        #region Move Events 

        /// <summary>
        /// Selects the drag target by hit-testing the rectangles from the last paint; no drag
        /// starts without an image or in view-only mode.
        /// </summary>
        private void CircleEditorControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (_displayImage != null && !ViewOnly)
            {
                // Previous state is kept so the control repaints only when the drag state changes.
                bool lastMouseMoveState = _MouseMoveActive;
                // Every press starts with all targets cleared, so a press on empty space cancels
                // any earlier selection.
                _MouseMoveActive = false;
                _CenterOffsetActive = false;
                _RadiusActive = false;
                _InnerRadiusActive = false;
                _MoveStartPoint.X = e.X;
                _MoveStartPoint.Y = e.Y;

                // Tests are not exclusive; a point inside overlapping markers activates each of
                // them.
                if (AllowRegionMovement &&
                    _CenterGrabMarker.Contains(_MoveStartPoint))
                {
                    _CenterOffsetActive = true;
                    _MouseMoveActive = true;
                }

                for (int curCorner = 0; curCorner < MAX_GRAB_MARKERS; curCorner++)
                {
                    if (_CircleRadiusGrabMarker[curCorner].Contains(_MoveStartPoint))
                    {
                        _RadiusActive = true;
                        _MouseMoveActive = true;
                    }
                }

                for (int curCorner = 0; curCorner < MAX_GRAB_MARKERS; curCorner++)
                {
                    if (_isRingRegion && _CircleInnerRadiusGrabMarker[curCorner].Contains(_MoveStartPoint))
                    {
                        _InnerRadiusActive = true;
                        _MouseMoveActive = true;
                    }
                }

                // Repaint so the selected markers switch to the blue pen.
                if (lastMouseMoveState != _MouseMoveActive)
                {
                    Invalidate();
                }

                string tmpStr = string.Format("CircleEditorControl::CircleEditorControl_MouseDown() " +
                    "_MouseMoveActive = {0}, _CenterOffsetActive = {1}, _OuterRadiusActive = {2}, _InnerRadiusActive = {3}.",
                    _MouseMoveActive.ToString(), _CenterOffsetActive.ToString(), _RadiusActive.ToString(), _InnerRadiusActive.ToString());
            }
        }

        private void CircleEditorControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag and raises the change event, even when nothing was moved.
            MoveComplete();
            this.Invalidate();
        }

        private void CircleEditorControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are ignored unless MouseDown hit a marker.
            if (_MouseMoveActive)
            {
                // Skips events whose position equals the last accepted one.
                if (e.X != _MoveStartPoint.X || e.Y != _MoveStartPoint.Y)
                {
                    lock (_syncObject)
                    {
                        _MoveStartPoint.X = e.X;
                        _MoveStartPoint.Y = e.Y;

                        // Divides by the scale to return to image coordinates; at 0.5 the mouse at
                        // (185,120) becomes (370,240).
                        var curMousePoint = new PointF(_MoveStartPoint.X / (float)_ScaleX, _MoveStartPoint.Y / (float)_ScaleY);

                        // Compute the differences for radius changes.
                        double width = CenterX - curMousePoint.X;
                        double height = CenterY - curMousePoint.Y;

                        if (_CenterOffsetActive)
                        {
                            // Center snaps to whole image pixels under the mouse.
                            CenterX = (int)Math.Round(curMousePoint.X);
                            CenterY = (int)Math.Round(curMousePoint.Y);
                            Invalidate();
                        }

                        if (_RadiusActive)
                        {
                            // Allow wide skew, within reason.
                            double newRadius = Math.Sqrt((width * width) + (height * height));
                            Radius = (int)Math.Round(newRadius);
                            Invalidate();
                        }

                        if (_InnerRadiusActive)
                        {
                            // Allow wide skew, within reason.
                            double newInnerRadius = Math.Sqrt((width * width) + (height * height));
                            // Inner radius is measured in the same way, from the center to the
                            // mouse.
                            InnerRadius = (int)Math.Round(newInnerRadius);
                            Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears all drag flags and then notifies listeners; called on every mouse up and mouse
        /// leave.
        /// </summary>
        void MoveComplete()
        {
            _MouseMoveActive = false;
            _CenterOffsetActive = false;
            _RadiusActive = false;
            _InnerRadiusActive = false;

            // Copying the delegate keeps the null check and the call on the same delegate even if
            // a handler is removed in between.
            var localEvent = _RegionChangedEvent;
            if (localEvent != null)
            {
                localEvent.Invoke(this, new EventArgs());
            }
        }

        private void CircleEditorControl_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends the drag, so dragging past the edge stops editing and also
            // raises the change event.
            MoveComplete();
            Invalidate();
        }

        #endregion Move Events 
    }

}
