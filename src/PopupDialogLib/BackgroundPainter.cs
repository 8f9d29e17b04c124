using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using GUIElementsLib;
using Misc.Diagnostics;

namespace PopupDialogLib
{
    /// <summary>
    /// Paints a control's background in one of three ways. It draws its own gradient when there is
    /// no IBackground parent, starts a new level copied from the parent, or copies the shared
    /// bitmap at the control's offset. It owns m_hBackgroundBitmap and m_hExplicitBackground and
    /// deletes them in Dispose.
    /// </summary>
    public class BackgroundPainter : IDisposable
    {
        #region Static
        private static int prevID = -1;
        private static int NextID()
        {
            return ++prevID;
        }
        #endregion

        public class AdditionalPaintInfo
        {
            public readonly IntPtr _hDC;
            public readonly bool _IsNewBackground;

            public AdditionalPaintInfo(IntPtr hDC, bool isNewBackground)
            {
                _hDC = hDC;
                _IsNewBackground = isNewBackground;
            }
        }

        public int _XOffsBackground { get { return m_xOffsBackground; } }
        public int _YOffsBackground { get { return m_yOffsBackground; } }

        public bool _IsExplicitBackground
        {
            get
            {
                // The parent's property applies the same test. The result is therefore true if any
                // control up an unbroken IBackgroundEx chain holds an explicit background.
                IBackgroundEx parent = m_controlPainted.Parent as IBackgroundEx;
                bool isParentExplicitBackground = parent != null && parent._IsExplicitBackground;
                bool isThisExplicitBackground = m_hExplicitBackground != IntPtr.Zero;
                return isParentExplicitBackground || isThisExplicitBackground;
            }
        }
        public bool _IsThisExplicitBackground { get { return m_hExplicitBackground != IntPtr.Zero; } }

        /// <summary>
        /// Compared with the current bitmap handle to set isNewBackground. It starts at zero, so
        /// the first paint with a real bitmap counts as new.
        /// </summary>
        private long m_lastBackgroundValue = new IntPtr(0).ToInt64();
        private IntPtr m_hBackgroundBitmap = IntPtr.Zero;
        private readonly Control m_controlPainted;
        private bool m_IsPainted;
        private Size m_lastSize;

        private int m_xOffsBackground;
        private int m_yOffsBackground;

        private IntPtr m_hExplicitBackground = IntPtr.Zero;
        public bool _StartNewBackgroundLevel
        {
            get { return m_startNewBackgroundLevel; }
            set { m_startNewBackgroundLevel = value; }
        }
        private bool m_startNewBackgroundLevel;

        public BackgroundPainter(Control controlPainted)
        {
            m_ID = NextID();

            ArgumentCheck.FailOnNullR(0, controlPainted);

            m_controlPainted = controlPainted;

            m_controlPainted.SizeChanged += new EventHandler(Event_ControlPainted_SizeChanged);
        }

        void Event_ControlPainted_SizeChanged(object sender, EventArgs e)
        {
            // After a resize the old bitmap is deleted, so Paint allocates a new one at the new
            // size.
            if (m_IsPainted)
            {
                // Discard the old bitmap.
                if (m_hBackgroundBitmap != IntPtr.Zero)
                {
                    GDI.DeleteObject(m_hBackgroundBitmap);
                    m_hBackgroundBitmap = IntPtr.Zero;
                }

                m_IsPainted = false;
            }
        }

        /// <summary>
        /// We have to find the offset of the background that tells us where
        /// in 'our parent' this control being painted lies. There are two 
        /// ways to find this out. One, get the offset of our background, and take
        /// that to be the background of our parent. Add (to this) the offsets of
        /// all the controls between us and the parent that has an explicit background.
        /// 
        /// This works unless our parent is not an explicit background.
        /// 
        /// The second way is to just add the offsets of all the controls between us
        /// and the control with the explicit background.
        /// 
        /// The second way is more general and definitely preferred. The second way
        /// has a potential problem if IBackground is used and the bitmap is not
        /// a new allocated bitmap, but is the parent's allocated bitmap. In this case
        /// The offsets will be double-counted.
        /// </summary>
        public Point GetEffectiveOffset()
        {
            Control control = m_controlPainted;
            Point ptOffset = new Point(0, 0);

            if (!_IsThisExplicitBackground)
            {
                Control parent = control.Parent;

                #region Find new parent, get its background 
                {
                    Control controlNewParent = parent;
                    IntPtr hBackgroundBitmap = GetHBackgroundBitmap();
                    IntPtr hNewParentsBackgroundBitmap = hBackgroundBitmap;

                    // Climbs while each ancestor is an IBackground returning the same bitmap
                    // handle. controlNewParent ends as the highest ancestor that owns or shares
                    // that bitmap.
                    for (
                        Control control2 = parent;
                        control2 != null;
                        control2 = control2.Parent)
                    {
                        IBackground ibg = control2 as IBackground;

                        if (ibg == null)
                        {
                            break;
                        }

                        hNewParentsBackgroundBitmap = ibg.GetBackgroundBitmap();

                        if (hNewParentsBackgroundBitmap != hBackgroundBitmap)
                        {
                            break;
                        }

                        controlNewParent = control2;
                    }

                    // Adds the locations of the controls below controlNewParent. For example, a
                    // control at (5,5) in a panel at (10,20), where the form holding both shares
                    // the bitmap, gets (10,20) + (5,5) = (15,25), plus any form offset.
                    for (
                        Control controlBetween = parent;
                        controlBetween != null && !Object.ReferenceEquals(controlBetween, controlNewParent);
                        controlBetween = controlBetween.Parent)
                    {
                        ptOffset.Offset(controlBetween.Location);
                    }

                    // Adds where controlNewParent itself lies inside the bitmap it draws from.
                    if (controlNewParent is IBackgroundEx)
                    {
                        IBackgroundEx bgNewParent = (IBackgroundEx)controlNewParent;
                        ptOffset.Offset(bgNewParent._XOffsBackground, bgNewParent._YOffsBackground);
                    }
                }
                #endregion
            }
            else
            {
                ptOffset.Offset(_XOffsBackground, _YOffsBackground);
            }

            return new Point(
                ptOffset.X + control.Location.X,
                ptOffset.Y + control.Location.Y);
        }

        /// <summary>
        /// If we have a parent that is an IBackgroundPainter, 
        /// inherit its bitmap, otherwise,
        /// paint our background from our
        /// own allocated bitmap or a bitmap that we increment the reference
        /// count for.
        /// </summary>
        public IntPtr GetHBackgroundBitmap()
        {
            // The priority is: explicit background, then our own bitmap for a new level, then the
            // parent's bitmap, then our own.
            if (_IsThisExplicitBackground)
            {
                return m_hExplicitBackground;
            }
            if (_StartNewBackgroundLevel)
            {
                return m_hBackgroundBitmap;
            }

            IBackground parent = m_controlPainted.Parent as IBackground;

            if (parent != null)
            {
                return parent.GetBackgroundBitmap();
            }

            return m_hBackgroundBitmap;
        }

        public void Paint(Graphics g, Action<AdditionalPaintInfo> OnAdditionalPaint)
        {
            Control controlPainted = m_controlPainted;
            IBackground iParent = m_controlPainted.Parent as IBackground;
            IntPtr hBackgroundBitmap = GetHBackgroundBitmap();
            Point ptEffectiveOffset = GetEffectiveOffset();
            IntPtr hDC = g.GetHdc();

            int nWidth = controlPainted.Width;
            int nHeight = controlPainted.Height;

            // A control with no IBackground parent and no explicit background is the root. It
            // paints the gradient itself.
            bool bLastControl = iParent == null;

            if(_IsExplicitBackground)
            {
                bLastControl = false;
            }

            // Reallocates when no bitmap exists or the size changed. The old handle is deleted
            // only when it exists and the size differs.
            if (bLastControl || _StartNewBackgroundLevel)
            {
                // Reallocate if necessary.
                if (m_hBackgroundBitmap == IntPtr.Zero ||
                    m_lastSize != controlPainted.Size)
                {
                    // Discard the old bitmap.
                    if (m_lastSize != controlPainted.Size &&
                        m_hBackgroundBitmap != IntPtr.Zero)
                    {
                        GDI.DeleteObject(m_hBackgroundBitmap);
                        m_hBackgroundBitmap = IntPtr.Zero;
                    }

                    m_hBackgroundBitmap = GDI.CreateCompatibleBitmap(hDC, nWidth, nHeight);
                    m_lastSize = controlPainted.Size;
                }

                hBackgroundBitmap = m_hBackgroundBitmap;
            }

            long lBackgroundValue = hBackgroundBitmap.ToInt64();
            // True when the bitmap handle differs from the previous paint. The callback receives
            // this flag.
            bool isNewBackground =
                !(lBackgroundValue == m_lastBackgroundValue);

            if (bLastControl)
            {
                GDI.SelectObject(hDC, hBackgroundBitmap);

                // Fill in with gradient.
                GDI.TRIVERTEX[] vertices = new GDI.TRIVERTEX[2] {
                    new GDI.TRIVERTEX(0,
                        0,
                        ProjectColors.LightBlueBackFadeColor),
                    new GDI.TRIVERTEX(nWidth, 
                        nHeight,
                        ProjectColors.LightBlueBackColor)
                };

                GDI.GRADIENT_RECT[] grid = new GDI.GRADIENT_RECT[] { 
                    new GDI.GRADIENT_RECT(0, 1) };

                // Vertical fill between vertex 0 at the top-left and vertex 1 at the bottom-right.
                // It runs from LightBlueBackFadeColor at the top to LightBlueBackColor at the
                // bottom.
                GDI.GdiGradientFill(hDC, vertices, 2U, grid,
                    (uint)grid.Length, (uint)GDI.GradientFillModes.GRADIENT_FILL_RECT_V);

                if (OnAdditionalPaint != null)
                {
                    OnAdditionalPaint(new AdditionalPaintInfo(hDC, isNewBackground));
                }
            }
            else if (_StartNewBackgroundLevel)
            {
                // The parent's DC is made before our background is selected into the paint DC
                // (under Mono a new DC made from the paint DC ends that selection).
                IntPtr hParentBgDC = GDI.CreateCompatibleDC(hDC);

                // Select our background into the background DC.
                GDI.SelectObject(hDC, hBackgroundBitmap);

                IntPtr hParentBackground =
                    iParent != null ? iParent.GetBackgroundBitmap() : IntPtr.Zero;

                // If the parent has no bitmap, the new level is not filled from the parent before
                // the callback.
                if (hParentBackground != IntPtr.Zero)
                {
                    IntPtr hPrevParentBg = GDI.SelectObject(hParentBgDC, hParentBackground);
                    GDI.BitBlt(hDC, 0, 0, nWidth, nHeight, hParentBgDC,
                        ptEffectiveOffset.X,
                        ptEffectiveOffset.Y,
                        GDI.TernaryRasterOperations.SRCCOPY);
                    GDI.SelectObject(hParentBgDC, hPrevParentBg);
                }
                GDI.DeleteDC(hParentBgDC);

                if(OnAdditionalPaint != null)
                {
                    OnAdditionalPaint(new AdditionalPaintInfo(hDC, isNewBackground));
                }
            }
            else
            {
                // Copy the parent background to our control.
                IntPtr hParentDC = GDI.CreateCompatibleDC(hDC);

                // Select the Bitmap into the DC.
                IntPtr hParentBitmap = hBackgroundBitmap;
                // BitBlt needs a source DC, so the shared bitmap is selected into a temporary
                // memory DC.
                IntPtr hPrev = GDI.SelectObject(hParentDC, hParentBitmap);

                GDI.BitBlt(hDC, 0, 0, nWidth, nHeight, hParentDC, 
                    ptEffectiveOffset.X,
                    ptEffectiveOffset.Y,
                    GDI.TernaryRasterOperations.SRCCOPY);

                if (OnAdditionalPaint != null)
                {
                    OnAdditionalPaint(new AdditionalPaintInfo(hDC, isNewBackground));
                }

                // Restores the previous object before deleting the DC. The shared bitmap belongs
                // to another painter and is not deleted here.
                GDI.SelectObject(hParentDC, hPrev);
                GDI.DeleteDC(hParentDC);
            }

            // Releases the HDC taken from g. Every GDI call on hDC, including the callback, must
            // come before this line.
            g.ReleaseHdc();

            m_IsPainted = true;
            // Stored so the next paint can detect a changed background handle.
            m_lastBackgroundValue = hBackgroundBitmap.ToInt64();
        }


        #region IDisposable Members
        /// <summary>
        /// Touches only GDI handles, so it also runs from the finalizer when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (m_hBackgroundBitmap != IntPtr.Zero)
                {
                    GDI.DeleteObject(m_hBackgroundBitmap);
                    m_hBackgroundBitmap = IntPtr.Zero;
                }

                if (m_hExplicitBackground != IntPtr.Zero)
                {
                    GDI.DeleteObject(m_hExplicitBackground);
                    m_hExplicitBackground = IntPtr.Zero;
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BackgroundPainter()
        {
            Dispose(false);
        }
        #endregion

        private bool disposed;
        private readonly int m_ID;
    }
}
