using System.Drawing;
using System.Windows.Forms;
using RegionOfInterestLib;
using Xunit;

namespace Intellispec.Tests
{
    // The editor controls place their grab markers when they paint, then hit-test the mouse
    // against them; these give them one paint and a press, a drag and a release.
    public class CircleEditorBox : CircleEditorControl
    {
        public void Paint() { using (var bmp = new Bitmap(Width, Height)) using (var g = Graphics.FromImage(bmp)) OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        public void Drag(Point from, Point to)
        {
            Paint();
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }
    }

    public class RectangleEditorBox : RectangleEditorControl
    {
        public void Paint() { using (var bmp = new Bitmap(Width, Height)) using (var g = Graphics.FromImage(bmp)) OnPaint(new PaintEventArgs(g, ClientRectangle)); }
        public void Drag(Point from, Point to)
        {
            Paint();
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }
    }

    public class RegionEditorControlTests
    {
        [Fact]
        public void CircleEditor_HoldsItsMarkers_MovesTheCenterAndSizesTheRadius()
        {
            using (var editor = new CircleEditorBox())
            {
                // A control as large as the image: control and image pixels are the same.
                editor.ExpectedImageSize = editor.Size;
                editor.DisplayImage = new Bitmap(320, 240);
                editor.CenterX = 100; editor.CenterY = 100; editor.Radius = 50;

                // Away from every marker: nothing changes.
                editor.Drag(new Point(220, 200), new Point(240, 210));
                Assert.Equal(new PointF(100, 100), new PointF(editor.CenterX, editor.CenterY));
                Assert.Equal(50, editor.Radius);

                // On the center marker: the center follows the mouse.
                editor.Drag(new Point(105, 95), new Point(130, 110));
                Assert.Equal(new PointF(130, 110), new PointF(editor.CenterX, editor.CenterY));
                Assert.Equal(50, editor.Radius);

                // On the right radius marker: the radius reaches the mouse.
                editor.Drag(new Point(180, 110), new Point(190, 110));
                Assert.Equal(60, editor.Radius);
                Assert.Equal(new PointF(130, 110), new PointF(editor.CenterX, editor.CenterY));
            }
        }

        [Fact]
        public void RectangleEditor_HoldsItsMarkers_MovesTheRectangle()
        {
            using (var editor = new RectangleEditorBox())
            {
                editor.ExpectedImageSize = editor.Size;
                editor.DisplayImage = new Bitmap(320, 240);
                editor.RectangleTopLeftX = 100; editor.RectangleTopLeftY = 80;
                editor.RectangleWidth = 100; editor.RectangleHeight = 60;
                int changes = 0;
                editor._RegionChangedEvent += (s, e) => changes++;

                // Away from every marker: nothing changes.
                editor.Drag(new Point(20, 220), new Point(40, 230));
                Assert.Equal(new RectangleF(100, 80, 100, 60), Bounds(editor));

                // On the center marker: the rectangle is centered on the mouse.
                editor.Drag(new Point(150, 110), new Point(170, 120));
                Assert.Equal(new RectangleF(120, 90, 100, 60), Bounds(editor));
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void RectangleEditor_WiderThanTheImage_MovesTheRectangleWhereTheImageShowsIt()
        {
            using (var editor = new RectangleEditorBox())
            {
                // The image is drawn at the control's height (scale 1 here) and so fills only
                // 320 of the 400 pixels: region and image pixels are still the same.
                editor.Size = new Size(400, 240);
                editor.DisplayImage = new Bitmap(320, 240);
                editor.RectangleTopLeftX = 100; editor.RectangleTopLeftY = 80;
                editor.RectangleWidth = 100; editor.RectangleHeight = 60;

                // On the center marker, drawn over the image at (150,110).
                editor.Drag(new Point(150, 110), new Point(170, 120));
                Assert.Equal(new RectangleF(120, 90, 100, 60), Bounds(editor));
            }
        }

        static RectangleF Bounds(RectangleEditorControl editor)
        {
            return new RectangleF(editor.RectangleTopLeftX, editor.RectangleTopLeftY, editor.RectangleWidth, editor.RectangleHeight);
        }
    }
}
