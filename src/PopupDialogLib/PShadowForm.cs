/*
 * A borderless popup form with rounded corners that draws its whole surface by copying from a
 * cached GDI background bitmap sized to the form. The bitmap is rebuilt lazily whenever it is
 * missing or the form size no longer matches, and it is freed on border change and on dispose. The
 * form also logs when it is shown and closed, and keeps a static count of open modal instances. It
 * routes closing through a check that knows whether Close or DialogResult was used explicitly.
 * Painting can be suspended and resumed, and any paint request blocked while suspended is replayed
 * on resume.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using Misc.Intellispec;
using Misc.GUI;
using Misc.Diagnostics;
using Misc.UtilityClasses;
using Selmerix.Localization;

namespace PopupDialogLib
{
    [DefaultEvent(null)]
    public class PShadowForm : Form, IBackground
    {
        #region Member Variables

        /// <summary>
        /// GDI bitmap handle owned by this form. IntPtr.Zero means no background is cached, and
        /// RemoveBackground is the only place that frees it.
        /// </summary>
        private IntPtr m_hBackgroundBitmap;
        /// <summary>
        /// Shared by every instance. It changes only inside LogOpenClose's logging branch, so it is
        /// incremented and decremented only when the entry assembly name matches there.
        /// </summary>
        static int m_sCtrModalInstances;
        /// <summary>
        /// Picks the corner radius (10 when set, otherwise 20) and is also passed to the
        /// raised-edge drawing.
        /// </summary>
        bool m_SmallBorder;

        private readonly bool m_isDesignTime;

        #endregion
        #region Properties

        /// <summary>
        /// Stays false in processes whose entry assembly is not matched in LogOpenClose, because
        /// the counter is never updated there.
        /// </summary>
        public static bool ModalInstanceOpen
        {
            get { return m_sCtrModalInstances > 0; }
        }
        #endregion

        public PShadowForm()
        {
            m_isDesignTime = Misc.Diagnostics.RuntimeUtils.IsDesignTime();
            // Resuming paint runs Refresh, so painting blocked while suspended happens as soon as
            // paint resumes.
            m_suspendPaint = new Suspender(new Action(this.Refresh));

            // All drawing is done by OnPaint blitting the cached bitmap. Opaque, together with the
            // empty OnPaintBackground, means the background is never erased first.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.AllPaintingInWmPaint,
                true);
            AutoScaleMode = AutoScaleMode.None;
            this.Font = this.Font;
            FormBorderStyle = FormBorderStyle.None;

            DoubleBuffered = true;

            m_hBackgroundBitmap = IntPtr.Zero;

            // Lets the form see key events before the focused child does, so OnKeyUp can catch
            // PrintScreen anywhere in the dialog.
            KeyPreview = true;

            if (Misc.GUI.ThemesHelper.Is6i)
            {
                this.BackgroundImage = Properties.Resources.KeyboardBackgroundBitmap;
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            }
        }

        #region new AutoScaleMode
        /// <summary>
        /// The setter discards the incoming value, so designers or callers cannot change scaling
        /// away from None.
        /// </summary>
        [DefaultValue(AutoScaleMode.None)]
        public new AutoScaleMode AutoScaleMode
        {
            get
            {
                return base.AutoScaleMode;
            }
            set
            {
                // Ignore value and hard-code it at value None.
                base.AutoScaleMode = AutoScaleMode.None;
            }
        }

        #endregion

        /// <summary>
        /// Size at which m_hBackgroundBitmap was built; comparing it with Size detects a stale
        /// bitmap.
        /// </summary>
        Size m_szBackgroundSize = Size.Empty;

        private readonly Suspender m_suspendPaint;

        [DefaultValue(false)]
        public bool _SmallBorder
        {
            get { return m_SmallBorder; }
            set
            {
                // Rebuilding the background only on a real change avoids a needless synchronous
                // Refresh.
                var borderChanged = !(this._SmallBorder == value);
                m_SmallBorder = value;
                if (borderChanged) OnBorderSizeChanged();
            }
        }

        protected bool _IsDesignTime
        {
            get { return m_isDesignTime; }
        }

        /// <summary>
        /// Suspend and Resume are meant to be paired. The virtual hooks run after the Suspender has
        /// changed state.
        /// </summary>
        public void SuspendPaint()
        {
            this.m_suspendPaint.Suspend();
            this.OnSuspendPaint();
        }
        public void ResumePaint()
        {
            this.m_suspendPaint.Resume();
            this.OnResumePaint();
        }

        protected virtual void OnSuspendPaint() { }
        protected virtual void OnResumePaint() { }

        /// <summary>
        /// PrintScreen is forwarded for handling elsewhere, and the key press is suppressed.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Snapshot)
            {
                Misc.Computer.Computer.NotifyPrintScreenRequest(e.Modifiers);
                e.SuppressKeyPress = true;
            }
            base.OnKeyUp(e);
        }

        private void LogOpenClose(bool open)
        {
            if (!this.DesignMode)
            {
                var entryAssemblyName = Assembly.GetEntryAssembly().GetName().Name;
                // Only log dialog opens/closes on System_Overview or Lane_GUI
                var shouldLogDialogEvent =
                    entryAssemblyName.StartsWith("Lane_GUI") || entryAssemblyName.StartsWith("System_Overview");
                if (shouldLogDialogEvent)
                {
                    var type = this.GetType().Name;
                    var name = this.Name;
                    // For example, type FooDialog named bar gives "FooDialog (bar)". When the name
                    // equals the type name, only the type name is used.
                    if (name != type) type = type + " (" + (name ?? "null") + ")";

                    if (open)
                    {
                        // Generate trace for diagnosing which stack-trace opens each dialog. 
                        var stopWatch = new Stopwatch();
                        stopWatch.Start();
                        var id = "";
                        // The returned id is appended as " TraceID[n]" so the log line can be
                        // matched to the recorded stack trace. The trace line reports how long the
                        // recording took.
                        var idNo = StackTraceMapper.DefaultInstance().RecordStackTrace(2);
                        id = " TraceID[" + idNo + "]";
                        type += id;
                        TraceLine("StackTrace, elapsed: " + stopWatch.ElapsedMilliseconds);
                    }

                    // Only modal dialogs touch the modal counter, so it rises on Shown and falls
                    // on Closed for the same form.
                    if (Modal)
                    {
                        if (open)
                        {
                            Logging.Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Modal dialog opens: {0}", type));
                            m_sCtrModalInstances++;
                        }
                        else
                        {
                            Logging.Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Modal dialog returns: {0}", type));
                            m_sCtrModalInstances--;
                        }
                    }
                    else
                    {
                        if (open)
                            Logging.Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Dialog opens: {0}", type));
                        else
                            Logging.Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Dialog returns: {0}", type));
                    }
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            LogOpenClose(true);
            base.OnShown(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            LogOpenClose(false);
            base.OnClosed(e);
        }

        /// <summary>
        /// Tells CheckAllowFormClosing whether the close came from an explicit Close or a
        /// DialogResult assignment rather than from some other source.
        /// </summary>
        bool m_closeCalled;

        /// <summary>
        /// This hides base Close. Only calls made through a PShadowForm-typed reference set the
        /// flag; a call through a Form reference does not.
        /// </summary>
        public new void Close()
        {
            m_closeCalled = true;
            base.Close();
        }

        /// <summary>
        /// On a modal form, assigning DialogResult closes it, so it is treated like an explicit
        /// Close.
        /// </summary>
        public new DialogResult DialogResult
        {
            get
            {
                return base.DialogResult;
            }
            set
            {
                if (Modal) m_closeCalled = true;
                base.DialogResult = value;
            }
        }

        /// <summary>
        /// OnFormClosing is sealed, so subclasses override this instead. The default raises the
        /// FormClosing event through the base class.
        /// </summary>
        protected virtual void OnFormClosing2(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }

        private bool m_formClosingCalledOnce;
        /// <summary>
        /// CheckAllowFormClosing may cancel first. If it does not, OnFormClosing2 runs only on the
        /// first uncancelled pass of a close cycle. A pass that OnFormClosing2 cancels leaves the
        /// flag clear, so the hook runs again on the next attempt. OnFormClosed resets the flag for
        /// the next show.
        /// </summary>
        protected sealed override void OnFormClosing(FormClosingEventArgs e)
        {
            Utility.GuiUtility.CheckAllowFormClosing(this, m_closeCalled, e);
            if (!e.Cancel)
            {
                if (!m_formClosingCalledOnce) OnFormClosing2(e);
                if (!e.Cancel) m_formClosingCalledOnce = true;
            }
        }
        protected sealed override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_formClosingCalledOnce = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Builds the window region from the client rectangle with radius 10 or 20. The path is
        /// disposed once the region has been made from it.
        /// </summary>
        protected virtual Region NewRegion()
        {
            using (GraphicsPath path = RoundedRectangles.CreateBorder(ClientRectangle, m_SmallBorder ? 10 : 20))
            {
                return new Region(path);
            }
        }

        /// <summary>
        /// The region is rebuilt on every resize. Invalidate forces a repaint, which in turn
        /// rebuilds the background at the new size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            Region = NewRegion();
            base.OnSizeChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Receives the memory DC with the background bitmap selected, after the blit. Anything
        /// drawn here changes the cached bitmap and appears on screen only on later blits.
        /// </summary>
        protected virtual void OnAdditionalPaint(IntPtr hDC)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Records the blocked paint so that ResumePaint's Refresh repaints it.
            if (m_suspendPaint.Suspended)
            {
                m_suspendPaint.MarkHit();
                return;
            }
            EnsureCorrectSizeBackgroundCreated();
            IntPtr hDC = e.Graphics.GetHdc();
            // Source and destination offsets are the same because the bitmap has the form's size,
            // so only the clip rectangle is copied. The old object is selected back before
            // DeleteDC.
            IntPtr hdcSrc = GDI.CreateCompatibleDC(hDC);

            IntPtr hBmpOld = GDI.SelectObject(hdcSrc, m_hBackgroundBitmap);
            GDI.BitBlt(hDC,
                e.ClipRectangle.Left,
                e.ClipRectangle.Top,
                e.ClipRectangle.Width,
                e.ClipRectangle.Height,
                hdcSrc,
                e.ClipRectangle.Left,
                e.ClipRectangle.Top,
                GDI.TernaryRasterOperations.SRCCOPY);

            OnAdditionalPaint(hdcSrc);
            GDI.SelectObject(hdcSrc, hBmpOld);

            GDI.DeleteDC(hdcSrc);

            e.Graphics.ReleaseHdc();
        }

        /// <summary>
        /// Returns early when a bitmap exists at the current size; otherwise it frees the old one
        /// and draws a new one.
        /// </summary>
        void EnsureCorrectSizeBackgroundCreated()
        {
            if (m_hBackgroundBitmap != IntPtr.Zero &&
                m_szBackgroundSize == this.Size) return;
            RemoveBackground();

            var bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                if (Misc.GUI.ThemesHelper.Is6i)
                {
                    // The themed image is scaled to exactly Width by Height before drawing.
                    var newBackgroundBitmap = Properties.Resources.PelbezoBackground1;
                    using (var actualBackground = new Bitmap(newBackgroundBitmap, new Size(this.Width, this.Height)))
                        g.DrawImage(actualBackground, 0, 0);
                }
                else
                {
                    using (var brush = new LinearGradientBrush(
                        new Rectangle(0, 0, this.Width, this.Height),
                        GUIElementsLib.ProjectColors.LightBlueBackFadeColor,
                        GUIElementsLib.ProjectColors.LightBlueBackColor,
                        LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));
                    }
                }
            }

            // GetObject fills the BITMAP struct so that its bmBits pointer can be handed to
            // AddEdge, which draws the raised edge into the bitmap's pixels.
            GDI.BITMAP bitmap = new GDI.BITMAP();
            m_hBackgroundBitmap = bmp.GetHbitmap();
            m_szBackgroundSize = bmp.Size;

            GDI.GetObject(m_hBackgroundBitmap, GDI.BITMAP._SizeOf, ref bitmap);

            if (!Misc.GUI.ThemesHelper.Is6i)
                RaisedEdge.Instance().AddEdge(bitmap.bmBits, Width, Height, m_SmallBorder);
        }


        /// <summary>
        /// Left empty on purpose so no erase happens; OnPaint covers the clip area from the bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The returned handle stays owned by this form. It is deleted on a resize rebuild, a
        /// border change or dispose, so callers must not keep it.
        /// </summary>
        IntPtr IBackground.GetBackgroundBitmap()
        {
            EnsureCorrectSizeBackgroundCreated();
            return m_hBackgroundBitmap;
        }

        /// <summary>
        /// Clearing the size as well guarantees that the next EnsureCorrectSizeBackgroundCreated
        /// rebuilds.
        /// </summary>
        void RemoveBackground()
        {
            if (m_hBackgroundBitmap != IntPtr.Zero)
                GDI.DeleteObject(m_hBackgroundBitmap);
            m_hBackgroundBitmap = IntPtr.Zero;
            m_szBackgroundSize = Size.Empty;
        }

        protected void ForceNewBackground()
        {
            RemoveBackground();
        }

        /// <summary>
        /// Drops the bitmap and repaints synchronously, so the new border setting takes effect
        /// immediately.
        /// </summary>
        void OnBorderSizeChanged()
        {
            ForceNewBackground();
            this.Refresh();
        }

        protected virtual void Cleanup() { }

        private bool m_cleanupDone;
        /// <summary>
        /// Guarantees the virtual Cleanup runs at most once, even if disposal is repeated.
        /// </summary>
        void Cleanup_()
        {
            if (!m_cleanupDone)
            {
                Cleanup();
                m_cleanupDone = true;
            }
        }

        protected bool disposed;

        /// <summary>
        /// The bitmap handle is freed only on the first call, while base.Dispose runs on every
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                Cleanup_();
                RemoveBackground();
                disposed = true;
            }
            base.Dispose(disposing);
        }

        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags._PopupDialogLib, fmt, args);
        }
        static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags._FORCED, fmt, args);
        }
        /// <summary>
        /// Writes when the flags are enabled, and always when _FORCED is passed.
        /// </summary>
        static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags._FORCED)
                DebugOut.TraceLine("Dialog", fmt, args);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PShadowForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PShadowForm";
            this.ResumeLayout(false);

        }
    }
}
