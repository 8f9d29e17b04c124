/*
 * Lets a control on a form act as a drag handle that resizes the whole form from one edge or
 * corner, or moves it. The constructor hooks the control's mouse events. MouseDown records the
 * screen point, the form's bounds and its size limits. MouseMove turns the drag delta into a
 * proposed frame, clamps it and draws it as a reversible outline. MouseUp erases that outline and
 * applies it as the form's bounds, so the form itself changes only on release. A form implementing
 * IBeginEndResize gets BeginResize on press and EndResize on release.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI {
    public class ResizeHandle {
        /// <summary>
        /// Which edge or corner the handle drags; Move shifts the form without resizing it. LEFT
        /// and RIGHT have the same values as Left and Right, so every switch below treats them
        /// identically.
        /// </summary>
        public enum Mode {
            Left, Right, Top, Bottom,
            TopLeft, TopRight, BottomLeft, BottomRight,
            Move,
            LEFT = Left, RIGHT = Right,
        }

        readonly private Control m_grabHandle;
        readonly private Color m_frameColor;
        readonly private Mode m_mode;

        /// <summary>
        /// m_isMouseDown is set between press and release. m_isMoving is set once an outline has
        /// been drawn, so one is on screen and must be erased before the next is drawn or the
        /// bounds are applied.
        /// </summary>
        private bool m_isMouseDown;
        private bool m_isMoving;
        private Point m_screenLocationOnMouseDown;
        private Rectangle m_formBoundsOnMouseDown;
        /// <summary>
        /// Size limits are copied at press time. A zero maximum component leaves that dimension
        /// unbounded in the clamp below.
        /// </summary>
        private Size m_formMinSize;
        private Size m_formMaxSize;
        /// <summary>
        /// Last rectangle drawn with DrawReversibleFrame. Drawing the same rectangle again erases
        /// it, so while m_isMoving is set this must hold exactly what is on screen.
        /// </summary>
        private Rectangle m_prevFrame;

        public ResizeHandle(Control handle, Color frameColor, Mode mode) {
            m_grabHandle = handle;
            m_frameColor = frameColor;
            m_mode = mode;

            m_grabHandle.MouseDown += new MouseEventHandler(Handle_MouseDown);
            m_grabHandle.MouseUp += new MouseEventHandler(Handle_MouseUp);
            m_grabHandle.MouseMove += new MouseEventHandler(Handle_MouseMove);

            // Move has no case here, so a Move handle keeps whatever cursor the control already
            // has.
            switch (mode) {
                case Mode.Left:
                case Mode.Right:
                    m_grabHandle.Cursor = Cursors.SizeWE;
                    break;

                case Mode.Top:
                case Mode.Bottom:
                    m_grabHandle.Cursor = Cursors.SizeNS;
                    break;

                case Mode.TopLeft:
                case Mode.BottomRight:
                    m_grabHandle.Cursor = Cursors.SizeNWSE;
                    break;

                case Mode.TopRight:
                case Mode.BottomLeft:
                    m_grabHandle.Cursor = Cursors.SizeNESW;
                    break;
            }

            // The handle must already be on a form when constructed, because the FindForm result
            // is used without a null check. Setting MinimumSize to the current size keeps later
            // drags from shrinking the form below its size at construction.
            var form = m_grabHandle.FindForm();
            form.MinimumSize = form.Size;
        }

        /// <summary>
        /// A subclass can return true to refuse a drag. The press then sets no state, so the
        /// following MouseMove and MouseUp do nothing.
        /// </summary>
        protected virtual bool IgnoreMouseDown() { return false; }

        void Handle_MouseDown(object sender, MouseEventArgs e) {
            if (IgnoreMouseDown()) return;
            m_isMouseDown = true;

            // Screen coordinates put the delta in the same space as the outline, because
            // DrawReversibleFrame takes screen coordinates.
            m_screenLocationOnMouseDown = ((Control)sender).PointToScreen(e.Location);
            Form form = m_grabHandle.FindForm();
            var beginEndRezise = form as IBeginEndResize;
            if (beginEndRezise != null) {
                beginEndRezise.BeginResize();
            }

            // These bounds stay fixed for the whole drag. Each MouseMove derives its frame from
            // them plus the total delta since the press, not from the previous move.
            m_formBoundsOnMouseDown = form.Bounds;
            m_formMinSize = form.MinimumSize;
            m_formMaxSize = form.MaximumSize;

            // Seeded with the current bounds but not drawn. It is only applied if a move happens,
            // because m_isMoving stays false until then.
            m_prevFrame = form.Bounds;
        }

        void Handle_MouseMove(object sender, MouseEventArgs e) {
            if (!m_isMouseDown)
                return;

            var control = (Control)sender;
            Point screenLocation = control.PointToScreen(e.Location);

            var screenDelta = new Point(
                screenLocation.X - m_screenLocationOnMouseDown.X,
                screenLocation.Y - m_screenLocationOnMouseDown.Y
            );

            Point location;
            Size size;

            // Edges under the cursor follow the delta. A dragged left or top edge moves the
            // location and changes the size by the opposite amount, so the far edge stays put.
            // Example: bounds X=100, W=300 and a left drag of +50 give X=150, W=250, with the
            // right edge still at 400.
            switch (m_mode) {
                case Mode.Left:
                    location = new Point(
                        m_formBoundsOnMouseDown.X + screenDelta.X,
                        m_formBoundsOnMouseDown.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width - screenDelta.X,
                        m_formBoundsOnMouseDown.Height
                    );
                    break;

                case Mode.Right:
                    location = new Point(
                        m_formBoundsOnMouseDown.X,
                        m_formBoundsOnMouseDown.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width + screenDelta.X,
                        m_formBoundsOnMouseDown.Height
                    );
                    break;

                case Mode.Top:
                    location = new Point(
                        m_formBoundsOnMouseDown.X,
                        m_formBoundsOnMouseDown.Y + screenDelta.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width,
                        m_formBoundsOnMouseDown.Height - screenDelta.Y
                    );
                    break;

                case Mode.Bottom:
                    location = new Point(
                        m_formBoundsOnMouseDown.X,
                        m_formBoundsOnMouseDown.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width,
                        m_formBoundsOnMouseDown.Height + screenDelta.Y
                    );
                    break;

                case Mode.TopLeft:
                    location = new Point(
                        m_formBoundsOnMouseDown.X + screenDelta.X,
                        m_formBoundsOnMouseDown.Y + screenDelta.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width - screenDelta.X,
                        m_formBoundsOnMouseDown.Height - screenDelta.Y
                    );
                    break;


                case Mode.TopRight:
                    location = new Point(
                        m_formBoundsOnMouseDown.X,
                        m_formBoundsOnMouseDown.Y + screenDelta.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width + screenDelta.X,
                        m_formBoundsOnMouseDown.Height - screenDelta.Y
                    );
                    break;


                case Mode.BottomLeft:
                    location = new Point(
                        m_formBoundsOnMouseDown.X + screenDelta.X,
                        m_formBoundsOnMouseDown.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width - screenDelta.X,
                        m_formBoundsOnMouseDown.Height + screenDelta.Y
                    );
                    break;


                case Mode.BottomRight:
                    location = new Point(
                        m_formBoundsOnMouseDown.X,
                        m_formBoundsOnMouseDown.Y
                    );
                    size = new Size(
                        m_formBoundsOnMouseDown.Width + screenDelta.X,
                        m_formBoundsOnMouseDown.Height + screenDelta.Y
                    );
                    break;

                case Mode.Move:
                    location = new Point(
                        m_formBoundsOnMouseDown.X + screenDelta.X,
                        m_formBoundsOnMouseDown.Y + screenDelta.Y
                    );
                    size = m_formBoundsOnMouseDown.Size;
                    break;

                default:
                    location = m_formBoundsOnMouseDown.Location;
                    size = m_formBoundsOnMouseDown.Size;
                    break;
            }

            // Min is checked before max on each axis, so when a nonzero maximum is below the
            // minimum, the maximum wins.
            var confinedSize = size;

            if (size.Width < m_formMinSize.Width) {
                confinedSize.Width = m_formMinSize.Width;
            }
            if (m_formMaxSize.Width > 0 && size.Width > m_formMaxSize.Width) {
                confinedSize.Width = m_formMaxSize.Width;
            }

            if (size.Height < m_formMinSize.Height) {
                confinedSize.Height = m_formMinSize.Height;
            }
            if (m_formMaxSize.Height > 0 && size.Height > m_formMaxSize.Height) {
                confinedSize.Height = m_formMaxSize.Height;
            }

            // When clamping changed the size, a dragged left or top edge is shifted back by the
            // difference so the opposite edge stays anchored. Example: X=100, W=300, min width 200
            // and a drag of +150 give X=250, W=150. Clamped to 200, X becomes 250+150-200=200 and
            // the right edge stays at 400. Right, Bottom, BottomRight and Move keep their
            // location, since their anchor is the top-left.
            switch (m_mode) {
                case Mode.Left:
                case Mode.BottomLeft:
                    location.X = location.X + size.Width - confinedSize.Width;
                    break;

                case Mode.Top:
                case Mode.TopRight:
                    location.Y = location.Y + size.Height - confinedSize.Height;
                    break;

                case Mode.TopLeft:
                    location.X = location.X + size.Width - confinedSize.Width;
                    location.Y = location.Y + size.Height - confinedSize.Height;
                    break;

                case Mode.BottomRight:
                    break;
            }

            size = confinedSize;

            var newFrame = new Rectangle(location, size);

            // The previous outline is erased only if one was actually drawn. The seeded
            // m_prevFrame was never drawn, so "erasing" it would instead leave it on screen.
            if (m_isMoving) {
                ControlPaint.DrawReversibleFrame(m_prevFrame, m_frameColor, FrameStyle.Thick);
            }
            ControlPaint.DrawReversibleFrame(newFrame, m_frameColor, FrameStyle.Thick);
            m_prevFrame = newFrame;
            m_isMoving = true;
        }

        void Handle_MouseUp(object sender, MouseEventArgs e) {
            bool wasMouseDown = m_isMouseDown;
            m_isMouseDown = false;

            if (m_isMoving) {
                // The outline must be erased before the bounds change. The last drawn frame then
                // becomes the form's bounds.
                ControlPaint.DrawReversibleFrame(m_prevFrame, m_frameColor, FrameStyle.Thick);
                Form form = m_grabHandle.FindForm();
                form.Bounds = m_prevFrame;
                var beginEndRezise = form as IBeginEndResize;
                if (beginEndRezise != null) {
                    beginEndRezise.EndResize();
                }
                m_grabHandle.Update();
            } else if (wasMouseDown) {
                var beginEndRezise = m_grabHandle.FindForm() as IBeginEndResize;
                if (beginEndRezise != null) {
                    beginEndRezise.EndResize();
                }
            }

            m_isMoving = false;
        }
    }
}
