/*
 * Provides a Windows Forms control that shows an image scaled to its height and lets the user drag
 * a rectangular region over it with a centre marker and edge or corner markers. The region is
 * stored as a top-left point, width and height in expected-image units, and ExpectedImageSize sets
 * the factor that maps those units to control pixels; assigning DisplayImage resets that size to
 * the image's own. Each paint rebuilds the marker rectangles from the region, MouseDown hit-tests
 * those last-painted rectangles to choose what is grabbed, and MouseMove converts the pointer back
 * to region units and rewrites the region properties. MouseUp or MouseLeave ends the drag through
 * MoveComplete, which clears the grab flags and raises _RegionChangedEvent.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace RegionOfInterestLib
{
    public partial class RectangleEditorControl : UserControl
    {
        #region Fields

        #region Private Fields

        /// <summary>
        /// Array length for the marker arrays: four edge-midpoint markers at indices 0 to 3, then
        /// four corner markers at 4 to 7.
        /// </summary>
        const int MAX_GRAB_MARKERS = 8;
        /// <summary>
        /// Count used when corner markers are off; because the edge markers come first, limiting
        /// loops to the first four skips every corner.
        /// </summary>
        const int MAX_GRAB_MIDDLES_ONLY = 4;
        
        /// <summary>
        /// Locked only around the region update in MouseMove.
        /// </summary>
        object _syncObject = new object();

        /// <summary>
        /// Read only when DisplayImage is assigned, so changing it does not re-rotate an image
        /// already shown.
        /// </summary>
        ImageRotation _rotateDisplayImage;

        Image _displayImage;
        bool _viewOnly;
        /// <summary>
        /// True from a MouseDown that hit any marker until MoveComplete; MouseMove does nothing
        /// while it is false.
        /// </summary>
        bool _mouseMoveActive;
        /// <summary>
        /// Set when the centre marker is grabbed; the drag then moves the whole region instead of
        /// resizing it.
        /// </summary>
        bool _centerMoveActive;
        bool _allowRegionMovement = true;
        bool _allowCornerMarkers = true;

        /// <summary>
        /// Pointer position in control pixels, first at MouseDown and then after each move, so
        /// repeated events at the same spot are ignored.
        /// </summary>
        Point _moveStartPoint = new Point(0, 0);
        /// <summary>
        /// One grab flag per marker, same indices as _rectangleGrabMarker; several can be true
        /// together when markers overlap under the pointer.
        /// </summary>
        bool[] _rectangleSizeActive = new bool[MAX_GRAB_MARKERS];
        /// <summary>
        /// Number of markers that drawing, hit-testing and flag resets visit; AllowCornerMarkers
        /// switches it between 8 and 4.
        /// </summary>
        int _rectangleMarkersDefined = MAX_GRAB_MARKERS;

        /// <summary>
        /// Hit rectangles in control pixels, rebuilt on each paint; a click can only grab what was
        /// last drawn.
        /// </summary>
        Rectangle _centerGrabMarker = new Rectangle();
        Rectangle[] _rectangleGrabMarker = new Rectangle[MAX_GRAB_MARKERS];

        /// <summary>
        /// Factors from region units to control pixels, set by ComputeImageScaling; X always equals
        /// Y.
        /// </summary>
        double _scaleX = 1;
        double _scaleY = 1;

        /// <summary>
        /// Marker side length in pixels; the half value centres a marker on its anchor point and is
        /// kept in step by GrabMarkerSize.
        /// </summary>
        int _grabMarkerSize = 20;
        int _halfGrabMarkerSize = 10;

        PointF _imageCenter = new PointF(0, 0);

        // fields to handle the rectangle definition.
        float _rectangleTopLeftX = 100;
        /// <summary>
        /// Region geometry is in expected-image units, not control pixels; the defaults give a 50
        /// by 50 square at (100, 100).
        /// </summary>
        float _rectangleTopLeftY = 100;
        float _rectangleWidth = 50;
        float _rectangleHeight = 50;
        #endregion

        #region Default Fields

        /// <summary>
        /// Height of this size divides the control height to give the scale; the 640 by 480 default
        /// applies until an image or an explicit size is set.
        /// </summary>
        private Size _expectedImageSize = new Size(640, 480);

        #endregion

        #endregion

        #region Constructor

        // Constructor.
        public RectangleEditorControl()
        {
            // Wires the paint and mouse handlers and turns on double buffering so redraws during a
            // drag do not flicker.
            InitializeComponent();

            _mouseMoveActive = false;

            _centerMoveActive = false;

            // Runs over all eight flags here since corner markers start enabled.
            for (int i = 0; i < _rectangleMarkersDefined; i++)
            {
                _rectangleSizeActive[i] = false;
            }
        }

        #endregion

        #region Properties

        #region rotation assist

        /// <summary>
        /// Category and Description set how the property appears in the designer's property grid.
        /// </summary>
        [Category("Selmerix - Image Controls"),
         Description("Image Rotation - Allow the image to be rotated to present the image better for viewing.")]
        public ImageRotation RotateDisplayImage
        {
            get { return this._rotateDisplayImage; }
            set
            {
                _rotateDisplayImage = value;

                // Only a repaint happens here; the rotation takes effect on the next image
                // assigned.
                this.Invalidate();
            }
        }

        // these two functions are used by the paint routine.
        int GetImageHeight()
        {
            // Off the UI thread, the call is marshalled to the UI thread and blocks for the
            // result. The image must be non-null; Paint checks that before calling.
            if (this.InvokeRequired == true)
            {
                return (int)this.Invoke(
                    (Func<int>)(
                        () =>
                        {
                            return GetImageHeight();
                        }
                    )
                );
            }
            else
            {
                return _displayImage.Height;
            }
        }

        // these two functions are used by the paint routine.
        int GetImageWidth()
        {
            // Mirrors GetImageHeight for the width, with the same thread handling and the same
            // need for a non-null image.
            if (this.InvokeRequired == true)
            {
                return (int)this.Invoke(
                    (Func<int>)(
                        () =>
                        {
                            return GetImageWidth();
                        }
                    )
                );
            }
            else
            {
                return _displayImage.Width;
            }
        }

        /// <summary>
        /// set the property or invoke as required.
        /// </summary>
        /// <param name="image"></param>
        void SetImage(Image image)
        {
            // Any exception from the marshalled call, the dispose or the rescale is caught and
            // ignored, so callers of DisplayImage never see it.
            try
            {
                if (this.InvokeRequired == true)
                {
                    // Re-enters SetImage on the UI thread and waits for it to finish before
                    // returning.
                    this.Invoke((Action<Image>)SetImage, image);
                }
                else
                {
                    // we do not dispose of the original image.

                    if (image != null)
                    {
                        // The image shown before is disposed, so a caller must not keep using an
                        // image it handed in earlier once a new one is set.
                        if (_displayImage != null)
                        {
                            _displayImage.Dispose();
                        }

                        // Setting ExpectedImageSize to the image's own size makes region
                        // coordinates image pixels; a 480-high image in a 240-high control gives a
                        // scale of 0.5.
                        _displayImage = image;
                        // adjust the scale factors.
                        ExpectedImageSize = new Size(_displayImage.Width, _displayImage.Height);
                    }
                    else
                    {
                        // With no image, the expected size becomes the control size, so the scale
                        // is 1 and region units equal control pixels.
                        _displayImage = image;
                        // adjust the scale factors.
                        ExpectedImageSize = new Size(this.Size.Width, this.Size.Height); 
                    }
                }
                    
            }
            catch
            {
                //nothing we can do here.
            } 

        }

        [Category("Selmerix - Image Controls"),
         Description("Image - NOT USED by the designer.  Used by the application to display camera images.")]
        public Image DisplayImage
        {
            get { return this._displayImage; }
            set
            {
                // RotateFlip changes the passed image in place. The 90 and 270 cases swap its
                // width and height, and SetImage then reads the rotated dimensions for the new
                // expected size.
                if (value != null)
                {
                    switch (_rotateDisplayImage)
                    {
                        case ImageRotation.IR_Clockwise_90:
                            value.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case ImageRotation.IR_Clockwise_180:
                            value.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case ImageRotation.IR_Clockwise_270:
                            value.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case ImageRotation.IR_None:
                            break;
                    }
                }

                // Rotation happens before SetImage, so the scale is computed from the image as it
                // will be drawn.
                SetImage(value);
                
                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("View Only - When we are just using this to view an image we set this to true.")]
        public bool ViewOnly
        {
            get { return this._viewOnly; }
            set
            {
                // When true, Paint draws only the image and MouseDown ignores clicks, so the
                // region cannot be changed.
                this._viewOnly = value;

                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("Allow Region Movement - Allows the region to be moved or keeps it locked in place.")]
        public bool AllowRegionMovement
        {
            get { return this._allowRegionMovement; }
            set
            {
                // When false, the centre marker is neither drawn nor hit-tested, leaving only
                // resizing.
                this._allowRegionMovement = value;

                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
        Description("Allow Corner Markers - When true we allow the user to adjust the rectangle with corner markers as well as middle markers.")]
        public bool AllowCornerMarkers
        {
            get { return this._allowCornerMarkers; }
            set
            {
                this._allowCornerMarkers = value;

                // Changing the count means drawing, hit-testing and flag resets from now on visit
                // only the first four markers, the edge midpoints.
                if (this._allowCornerMarkers == true)
                {
                    this._rectangleMarkersDefined = MAX_GRAB_MARKERS;
                }
                else
                {
                    this._rectangleMarkersDefined = MAX_GRAB_MIDDLES_ONLY;
                }

                this.Invalidate();
            }
        }
        
        [Category("Selmerix - Image Controls"),
         Description("Grab Marker Size - How large to draw the grab markers.")]
        public int GrabMarkerSize
        {
            get { return this._grabMarkerSize; }
            set
            {
                this._grabMarkerSize = value;
                // Integer division: a size of 21 gives 10, so the marker spans 10 pixels before
                // its anchor point and 11 from it.
                this._halfGrabMarkerSize = _grabMarkerSize / 2;
                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("Image Center Point - The center of the image, used to re-center the circle with the click of a button..")]
        public PointF ImageCenter
        {
            get { return this._imageCenter; }
            set
            {
                // Stored and returned with a repaint; no other code in this control reads it.
                this._imageCenter = value;
                this.Invalidate();
            }
        }

        #endregion

        #region processing rectangle properties
        
        [Category("Selmerix - Image Controls"),
         Description("Rectangle Top Left X - Where we place the top left X corner of the rectangle region.")]
        public float RectangleTopLeftX
        {
            get { return this._rectangleTopLeftX; }
            set
            {
                // Each region setter triggers a repaint, so MouseMove updates show immediately.
                _rectangleTopLeftX = value;
                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("Rectangle Top Left Y - Where we place the top left Y corner of the rectangle region.")]
        public float RectangleTopLeftY
        {
            get { return this._rectangleTopLeftY; }
            set
            {
                _rectangleTopLeftY = value;
                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("Rectangle Width - Define the width of the region.")]
        public float RectangleWidth
        {
            get { return this._rectangleWidth; }
            set
            {
                this._rectangleWidth = value;
                this.Invalidate();
            }
        }

        [Category("Selmerix - Image Controls"),
         Description("Rectangle Height - Define the height of the region.")]
        public float RectangleHeight
        {
            get { return this._rectangleHeight; }
            set
            {
                this._rectangleHeight = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Compute the relative scale factors.
        /// </summary>
        void ComputeImageScaling()
        {
            // Both values are doubles, so a zero expected height yields an infinite scale
            // rather than an exception. The image keeps its aspect ratio when drawn, so X uses
            // the same factor as Y.
            _scaleY = this.Size.Height / (double)ExpectedImageSize.Height;
            // Example: a control 240 high with an expected height of 480 gives 0.5 for both
            // factors.
            _scaleX = _scaleY;
        }

        /// <summary>
        /// Let us know what image size we use to define our item locations.
        /// </summary>
        [Category("Selmerix - Image Controls"),
         Description("Expected Image Size - Define the standard image size for this image display.")]
        public Size ExpectedImageSize
        {
            get { return this._expectedImageSize; }
            set
            {
                this._expectedImageSize = value;

                // Assigning a new expected size rescales at once; Paint also recomputes the scale
                // so a resized control is picked up.
                ComputeImageScaling(); // this scales

                this.Invalidate();
            }
        }

        #endregion

        #region Drawing/Rendering

        /// <summary>
        /// Draws the image, then the region, then its markers, and stores the marker rectangles
        /// that the next MouseDown hit-tests. With no image nothing is drawn, so no marker exists
        /// to grab.
        /// </summary>
        private void RectangleEditorControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Recomputed on every paint because the control height may have changed since the last
            // one.
            ComputeImageScaling();

            // can we display our image?
            if (_displayImage != null)
            {
                double displayScale = 1;

                // The image is fitted to the client height with its aspect ratio kept: a 640 by
                // 480 image in a 240-high client gives 0.5 and is drawn 320 by 240 from the
                // top-left corner; anything wider than the control is clipped.
                displayScale = this.ClientSize.Height / (double)GetImageHeight();

                // note this to use later for drawing the region.
                int imageHeight = (int)(GetImageHeight() * displayScale);
                int imageWidth  = (int)(GetImageWidth() * displayScale);

                // display the image.
                g.DrawImage(_displayImage, new Rectangle(0, 0, imageWidth, imageHeight) );

                // if we are not doing just a viewing of the image.
                if (ViewOnly == false)
                {
                    // Pens are created per paint and disposed by the using blocks once drawing
                    // ends.
                    using (Pen rectangleBorderPen = new Pen(Color.Cyan, 1))
                    {
                        // inside, display the rectangle . 
                        float rectangleX = RectangleTopLeftX * (float)_scaleX;
                        float rectangleY = RectangleTopLeftY * (float)_scaleY;
                        // Region units become control pixels here: at scale 0.5 a left edge at 100
                        // and width 50 become 50 and 25.
                        float rectangleWidth = RectangleWidth * (float)_scaleX;
                        float rectangleWidth2 = rectangleWidth / 2f;
                        float rectangleHeight = RectangleHeight * (float)_scaleY;
                        float rectangleHeight2 = rectangleHeight / 2f;

                        // draw a rectangle.
                        g.DrawRectangle(rectangleBorderPen, rectangleX, rectangleY, rectangleWidth, rectangleHeight);

                        // can be disabled with property.
                        using (Pen grabMarkerPen = new Pen(Color.Yellow, 2),
                             grabMarkerActivePen = new Pen(Color.Blue, 3))
                        {
                            // Rectangle needs integers, so positions are rounded; Math.Round
                            // rounds halves to even, so a centre at 62.5 becomes 62.
                            int x = (int)Math.Round(rectangleX);
                            int y = (int)Math.Round(rectangleY);
                            int x2 = (int)Math.Round(rectangleX + rectangleWidth2);
                            int y2 = (int)Math.Round(rectangleY + rectangleHeight2);
                            int width = (int)Math.Round(rectangleWidth);
                            int height = (int)Math.Round(rectangleHeight);

                            // The centre marker is rebuilt only while movement is allowed;
                            // MouseDown also checks the same property, so an older rectangle is
                            // never grabbed.
                            if (AllowRegionMovement == true)
                            {
                                _centerGrabMarker = new Rectangle(
                                    x2 - _halfGrabMarkerSize,
                                    y2 - _halfGrabMarkerSize,
                                    _grabMarkerSize,
                                    _grabMarkerSize);

                                if (_centerMoveActive == true)
                                {
                                    g.DrawRectangle(grabMarkerActivePen, _centerGrabMarker);
                                }
                                else
                                {
                                    g.DrawRectangle(grabMarkerPen, _centerGrabMarker);
                                }
                            }

                            // Edge markers sit at the side midpoints: 0 top, 1 left, 2 right, 3
                            // bottom. MouseMove relies on this index order.
                            _rectangleGrabMarker[0] = new Rectangle(
                                x2 - _halfGrabMarkerSize,
                                y - _halfGrabMarkerSize,
                                _grabMarkerSize,
                                _grabMarkerSize);

                            _rectangleGrabMarker[1] = new Rectangle(
                                x - _halfGrabMarkerSize,
                                y2 - _halfGrabMarkerSize,
                                _grabMarkerSize,
                                _grabMarkerSize);

                            _rectangleGrabMarker[2] = new Rectangle(
                                x + width - _halfGrabMarkerSize,
                                y2 - _halfGrabMarkerSize,
                                _grabMarkerSize,
                                _grabMarkerSize);

                            _rectangleGrabMarker[3] = new Rectangle(
                                x2 - _halfGrabMarkerSize,
                                y + height - _halfGrabMarkerSize,
                                _grabMarkerSize,
                                _grabMarkerSize);

                            // Corner markers are 4 top-left, 5 top-right, 6 bottom-left and 7
                            // bottom-right; with corners off they are neither rebuilt nor visited.
                            if (AllowCornerMarkers == true)
                            {
                                _rectangleGrabMarker[4] = new Rectangle(
                                    x - _halfGrabMarkerSize,
                                    y - _halfGrabMarkerSize,
                                    _grabMarkerSize,
                                    _grabMarkerSize);

                                _rectangleGrabMarker[5] = new Rectangle(
                                    x + width - _halfGrabMarkerSize,
                                    y - _halfGrabMarkerSize,
                                    _grabMarkerSize,
                                    _grabMarkerSize);

                                _rectangleGrabMarker[6] = new Rectangle(
                                    x - _halfGrabMarkerSize,
                                    y + height - _halfGrabMarkerSize,
                                    _grabMarkerSize,
                                    _grabMarkerSize);

                                _rectangleGrabMarker[7] = new Rectangle(
                                    x + width - _halfGrabMarkerSize,
                                    y + height - _halfGrabMarkerSize,
                                    _grabMarkerSize,
                                    _grabMarkerSize);
                            }

                            // Grabbed markers are drawn with the thicker blue pen so the user sees
                            // what the drag will change.
                            for (int i = 0; i < _rectangleMarkersDefined; i++)
                            {
                                if (_rectangleSizeActive[i] == true)
                                {
                                    g.DrawRectangle(grabMarkerActivePen, _rectangleGrabMarker[i]);
                                }
                                else
                                {
                                    g.DrawRectangle(grabMarkerPen, _rectangleGrabMarker[i]);
                                }
                            }
                        }
                    } // pen rectangle border.
                } // view only.
            } // image not empty
        }

        #endregion

        #region Text/Mouse Handlers

        /// <summary>
        /// Starts a drag: clears every grab flag, records the pointer, then marks each marker whose
        /// last-painted rectangle holds it, centre and edge or corner alike.
        /// </summary>
        private void RectangleEditorControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Without an image, or when view only, no marker can be grabbed, and the click is ignored.
            if (_displayImage != null && !ViewOnly)
            {
                // detect if we are repainting.
                bool paintNeeded = _mouseMoveActive;

                _mouseMoveActive = false;

                _centerMoveActive = false;

                for (int i = 0; i < _rectangleMarkersDefined; i++)
                {
                    _rectangleSizeActive[i] = false;
                }

                _moveStartPoint.X = e.X;
                _moveStartPoint.Y = e.Y;

                if (AllowRegionMovement == true && _centerGrabMarker.Contains(_moveStartPoint) == true)
                {
                    _centerMoveActive = true;
                    _mouseMoveActive = true;
                }

                // Every hit marker is flagged, not just the first, so overlapping markers on a
                // small region are all dragged together.
                for (int i = 0; i < _rectangleMarkersDefined; i++)
                {
                    if (_rectangleGrabMarker[i].Contains(_moveStartPoint) == true)
                    {
                        _rectangleSizeActive[i] = true;
                        _mouseMoveActive = true;
                    }
                }

                // Repaints only when the grabbed state changed, such as a click that hit a marker
                // after none was active.
                if (paintNeeded != _mouseMoveActive)
                {
                    this.Invalidate();
                }
            } // end if we have a valid image.
        }

        /// <summary>
        /// Releasing the button ends any drag and raises the change event, then repaints so active
        /// markers return to yellow.
        /// </summary>
        private void RectangleEditorControl_MouseUp(object sender, MouseEventArgs e)
        {
            MoveComplete();
            this.Invalidate();
        }

        /// <summary>
        /// Applies the drag: the pointer is converted to region units and every grabbed marker,
        /// plus the centre if grabbed, pulls the region toward it.
        /// </summary>
        private void RectangleEditorControl_MouseMove(object sender, MouseEventArgs e)
        {
            // this flag will only be TRUE with a mouse down event.
            if (_mouseMoveActive == true &&
                (e.X != _moveStartPoint.X || e.Y != _moveStartPoint.Y))
            {
                // lock the region values until we have resolved this.
                lock (_syncObject)
                {
                    // Storing the new position here means the next event is compared against it,
                    // not against the MouseDown point.
                    _moveStartPoint.X = e.X;
                    _moveStartPoint.Y = e.Y;

                    // Dividing by the scale maps control pixels to region units: at scale 0.5 a
                    // pointer at (60, 40) becomes (120, 80).
                    PointF pointF = new PointF(
                        _moveStartPoint.X / (float)_scaleX,
                        _moveStartPoint.Y / (float)_scaleY);

                    double deltaX = 0;
                    double deltaY = 0;

                    // These two values hold the region's current centre in region units, not half
                    // of its size.
                    double halfRectangleWidth = RectangleTopLeftX + (RectangleWidth / 2);
                    double halfRectangleHeight = RectangleTopLeftY + (RectangleHeight / 2);

                    if (_centerMoveActive == true)
                    {
                        // The delta is centre minus pointer, so subtracting it puts the centre on
                        // the pointer. Example: region at 100 with width 50 has centre 125; a
                        // pointer at 130.4 gives -5.4, rounded to -5, moving the left edge to 105.
                        deltaX = halfRectangleWidth - pointF.X;
                        deltaY = halfRectangleHeight - pointF.Y;

                        // move the center point.
                        RectangleTopLeftX -= (int)Math.Round(deltaX);
                        RectangleTopLeftY -= (int)Math.Round(deltaY);

                        this.Invalidate();
                    }


                    // Grabbed markers are applied in index order, and each later case reads the
                    // geometry already changed by earlier ones.
                    for (int i = 0; i < _rectangleMarkersDefined; i++)
                    {
                        if (_rectangleSizeActive[i] == true)
                        {
                            switch (i)
                            {
                                case 0: // top middle horizontal rectangle marker.
                                    // The top edge moves to the pointer and the height grows by
                                    // the same amount, so the bottom stays put: top 100, height 50
                                    // and a pointer at 90 give top 90 and height 60, bottom still
                                    // 150.
                                    deltaY = RectangleTopLeftY - pointF.Y;

                                    RectangleTopLeftY -= (float)deltaY;
                                    RectangleHeight += (float)deltaY;
                                    break;

                                case 1: // left middle vertical rectangle marker.
                                    // Same as the top marker on the X axis: the left edge moves to
                                    // the pointer and the width compensates, keeping the right
                                    // edge fixed.
                                    deltaX = RectangleTopLeftX - pointF.X;

                                    RectangleTopLeftX -= (float)deltaX;
                                    RectangleWidth += (float)deltaX;
                                    break;

                                case 2: // right middle vertical rectangle marker.
                                    // Only the width changes, so the right edge lands on the
                                    // pointer while the left edge stays: left 100, width 50 and a
                                    // pointer at 170 give width 70.
                                    deltaX = (RectangleTopLeftX + RectangleWidth) - pointF.X;

                                    RectangleWidth -= (float)deltaX;
                                    break;

                                case 3: // bottom middle horizontal rectangle marker.
                                    // Only the height changes, moving the bottom edge to the
                                    // pointer with the top fixed.
                                    deltaY = (RectangleTopLeftY + RectangleHeight) - pointF.Y;

                                    RectangleHeight -= (float)deltaY;
                                    break;

                                case 4: // top left corner marker.
                                    // Corner cases combine the two matching edge rules, so the
                                    // opposite corner stays fixed.
                                    deltaX = RectangleTopLeftX - pointF.X;

                                    RectangleTopLeftX -= (float)deltaX;
                                    RectangleWidth += (float)deltaX;

                                    deltaY = RectangleTopLeftY - pointF.Y;

                                    RectangleTopLeftY -= (float)deltaY;
                                    RectangleHeight += (float)deltaY;
                                    break;

                                case 5: // top right corner marker.
                                    deltaX = (RectangleTopLeftX + RectangleWidth) - pointF.X;

                                    RectangleWidth -= (float)deltaX;

                                    deltaY = RectangleTopLeftY - pointF.Y;

                                    RectangleTopLeftY -= (float)deltaY;
                                    RectangleHeight += (float)deltaY;
                                    break;

                                case 6: // bottom left corner marker.
                                    deltaX = RectangleTopLeftX - pointF.X;

                                    RectangleTopLeftX -= (float)deltaX;
                                    RectangleWidth += (float)deltaX;

                                    deltaY = (RectangleTopLeftY + RectangleHeight) - pointF.Y;

                                    RectangleHeight -= (float)deltaY;
                                    break;

                                case 7: // bottom right corner marker.
                                    deltaX = (RectangleTopLeftX + RectangleWidth) - pointF.X;

                                    RectangleWidth -= (float)deltaX;

                                    deltaY = (RectangleTopLeftY + RectangleHeight) - pointF.Y;

                                    RectangleHeight -= (float)deltaY;
                                    break;
                            }

                            this.Invalidate();
                        }
                    }
                } // lock.
            }
        }

        #endregion

        #region Event Handlers

        // event sent out to the world to let them know that the region has been moved.
        [Category("Selmerix - Image Controls"),
         Description("Region Moved Event - Handler to invoke when the region has been changed..")]
        public event EventHandler<EventArgs> _RegionChangedEvent;

        /// <summary>
        /// Ends a drag by clearing every grab flag and raises _RegionChangedEvent each time it
        /// runs, even when no marker was dragged or the region did not change.
        /// </summary>
        void MoveComplete()
        {
            _mouseMoveActive = false;

            _centerMoveActive = false;

            // Clears only the flags inside the current marker count.
            for (int i = 0; i < _rectangleMarkersDefined; i++)
            {
                _rectangleSizeActive[i] = false;
            }

            // Subscribers receive this control as sender and read the region through its
            // properties.
            if (_RegionChangedEvent != null)
            {
                _RegionChangedEvent(this, new EventArgs());
            } // if we have an event to be sent.
        } // MoveComplete().

        /// <summary>
        /// Leaving the control ends a drag the same way as releasing the button, so a drag never
        /// continues after the pointer returns.
        /// </summary>
        private void RectangleEditorControl_MouseLeave(object sender, EventArgs e)
        {
            // Debug.WriteLine is compiled only into builds with the DEBUG symbol.
            Debug.WriteLine(string.Format("RectangleEditorControl::RectangleEditorControl_MouseLeave()."));

            MoveComplete();
            this.Invalidate();
        }

        #endregion

        /// <summary>
        /// Clockwise turns that DisplayImage applies to each new image before it is shown.
        /// </summary>
        public enum ImageRotation { IR_None, IR_Clockwise_90, IR_Clockwise_180, IR_Clockwise_270 };

    } // end class.
} // end namespace.
