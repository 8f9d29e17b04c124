/*
 * A form whose window shape and background come from a Misc.GUI.BorderMaker, built from the form's
 * border width, corner radius and back color. Changing any of the three rebuilds the maker and
 * refreshes the form. The window region is set from the maker on load, on size changes once the
 * handle exists, and at the end of a resize. That resize may come from WinForms or from an outside
 * caller through IBeginEndResize. While a resize is under way, a Suspender blocks Refresh and
 * background painting and records each blocked call. Print Screen key releases are passed on with
 * their modifiers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using Utility;
using ImageLib;


namespace PopupDialogLib
{
    /// <summary>
    /// Because unfortunately windows.form is derived from componet I'm forced to call IDispose():
    ///      base.Dispose(disposing);
    /// I don't know if this would be necessary other wise.
    /// </summary>
    public class PForm : FormBase, Misc.GUI.IBeginEndResize
    {
        public PForm()
        {
            // Built before anything else, because the Refresh and paint overrides read it on every
            // call; it is given Refresh as its action.
            m_suspendRefresh = new Misc.UtilityClasses.Suspender(new Action(Refresh));
            // Gives OnLoad and OnPaintBackground a maker before any property setter runs.
            CreateBorderMaker();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // KeyPreview sends key events to the form before the focused child, so OnKeyUp sees
            // Print Screen wherever the focus is.
            this.KeyPreview = true; // this allows for accepting snap shocks 12-13-13
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ResumeLayout(false);

        }

        int m_borderWidth = 5;
        /// <summary>
        /// Each setter refreshes the drawing but does not reset the region; the new shape only
        /// applies at the next load, size change or resize end.
        /// </summary>
        public int _BorderWidth { get { return m_borderWidth; } set { m_borderWidth = value; UpdateBorderMaker(); } }

        int m_borderCornerRadius = 5;
        public int _BorderCornerRadius { get { return m_borderCornerRadius; } set { m_borderCornerRadius = value; UpdateBorderMaker(); } }

        Color m_borderBackColor = GUIElementsLib.ProjectColors.LightBlueBackFadeColor; // bkgrd color on window
        public Color _BorderBackColor { get { return m_borderBackColor; } set { m_borderBackColor = value; UpdateBorderMaker(); } }
        
        private void UpdateBorderMaker()
        {
            CreateBorderMaker();
            this.Refresh();
        }

        readonly Misc.UtilityClasses.Suspender m_suspendRefresh;
        Misc.GUI.BorderMaker m_borderMaker;
         
        void CreateBorderMaker()
        {
            // Only width, radius and back color come from the form; the other colors are fixed.
            m_borderMaker = new Misc.GUI.BorderMaker(this._BorderWidth, this._BorderCornerRadius, this._BorderBackColor, Color.White, Color.Black, Color.Empty); // no use for border back color in this case
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The path is disposed once the Region has been built from it; the form keeps only the
            // Region.
            using (GraphicsPath baseShape = this.m_borderMaker.GetBounds(new Rectangle(Point.Empty, this.Size)))
            {
                this.Region = new Region(baseShape);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Size changes made before the handle exists are skipped; OnLoad sets the first
            // region.
            if (this.Created)
            {
                using (GraphicsPath baseShape = this.m_borderMaker.GetBounds(new Rectangle(Point.Empty, this.Size)))
                {
                    this.Region = new Region(baseShape);
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Snapshot)
            {
                // The modifiers go along, so the receiver can tell plain Print Screen from its key
                // combinations.
                Misc.Computer.Computer.NotifyPrintScreenRequest(e.Modifiers);
                e.SuppressKeyPress = true;
            }

            base.OnKeyUp(e);
        }

        #region ------------------ Suspend Refresh --------------------
        protected override void OnResizeBegin(EventArgs e)
        {
            // Suspension starts before the base call, so a repaint raised by the resize start is
            // already blocked.
            SuspendPaintBackground();
            base.OnResizeBegin(e);
        }
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // The region is set from the final size before painting resumes, so the first repaint
            // draws the new shape.
            using (GraphicsPath baseShape = this.m_borderMaker.GetBounds(new Rectangle(Point.Empty, this.Size)))
            {
                this.Region = new Region(baseShape);
            }

            ResumePaintBackground();
        }
        // External MoveResize uses this
		void Misc.GUI.IBeginEndResize.BeginResize()
		{
			SuspendPaintBackground();
		}
		void Misc.GUI.IBeginEndResize.EndResize()
		{
            // Same order as OnResizeEnd: the region first, then painting resumes.
            using (GraphicsPath baseShape = this.m_borderMaker.GetBounds(new Rectangle(Point.Empty, this.Size)))
            {
                this.Region = new Region(baseShape);
            }

			ResumePaintBackground();
		}
		private void SuspendPaintBackground()
		{
			m_suspendRefresh.Suspend();
		}
		private void ResumePaintBackground()
		{
			m_suspendRefresh.Resume();
		}
		public override void Refresh()
		{
			// A blocked call is only recorded through MarkHit, so the Suspender knows that a
			// refresh was missed.
			if(m_suspendRefresh.Suspended)
			{
				m_suspendRefresh.MarkHit();
				return;
			}

			base.Refresh();
		}

        // used to change window shape to a transparent window
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
			// Blocked the same way as Refresh, so no background is redrawn at each size step of a
			// resize.
			if(m_suspendRefresh.Suspended)
			{
				m_suspendRefresh.MarkHit();
				return;
			}

            // The full window rectangle, not the client area, is passed to the maker, so the
            // background matches the region set from this.Size.
            m_borderMaker.DrawBackground(e.Graphics, new Rectangle(0, 0, this.Width, this.Height));
        }
        #endregion

        /// <summary>
        /// Because base.Dispose(disposing) derives from component, I'm forced to call IDispose():
        ///  if(m_borderMaker!=null) m_borderMaker.Dispose();
        ///  This design guideline would suggest IDispose() shouldn't be called from within finalizer:
        ///      http://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        ///      But because I have no finalizer != to null, I believe this is perfectly safe.
        /// </summary>
        /// <param name="disposing"></param>

        bool disposed;
        IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The flag keeps a repeated Dispose from disposing components and the border maker
            // twice; base.Dispose is still called every time.
            if (!disposed)
            {
                if (disposing)
                {
                    // dispose managed resources
                    if (components != null)
                        components.Dispose();

                    // Only disposed when disposing is true, because other managed objects may
                    // already have been finalized otherwise.
                    if (m_borderMaker != null)
                        m_borderMaker.Dispose();
                }
                // free native resources
                disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
