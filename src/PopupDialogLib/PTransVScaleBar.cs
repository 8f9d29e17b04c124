/*
 * Turns a vertical scrollbar into a zoom control for another scrollbar. Its position sets the
 * width of a window onto a full range, and each press or release writes that window into the
 * attached scrollbar's Minimum and Maximum. While it is pressed, it takes over the attached
 * scrollbar's custom paint to draw lines linking the full range, the window and the value, and
 * five labels on the form show those numbers. ScaleValue, GetVirtualScale and GetScalePositions
 * derive the window and its pixel positions from FullScaleMin and FullScaleMax, and both the paint
 * handler and ShowLabels use those results.
 */
using PopupDialogLib.Properties;

namespace PopupDialogLib
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Misc.Exceptions;
    using GUIElementsLib;
    using Misc.GUI;
    using Misc.Text;

    /// <summary>
    /// A vertical scrollbar whose value determines the visible range (scale)
    /// of the scrollbar that it is attached to.  While it is pressed, labels
    /// of the full range, the current sub range and the current value of the
    /// attached scrollbar are displayed next to it.
    /// </summary>
    public class PTransVScaleBar : PTransVScrollbar, ISupportInitialize
    {
        /// <summary>
        /// Indexes both m_lblsRange and the label text array, ordered from the top of the attached
        /// slide area to its bottom; the label array length is taken from the count of these
        /// values.
        /// </summary>
        private enum PreviewPoint : int
        {
            FullScaleMin,
            SubScaleMin,
            Value,
            SubScaleMax,
            FullScaleMax
        }

        #region -- Properties --
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The full range starts as 0..100 until it is set or widened by an attached scrollbar.
        /// </summary>
        private int m_fullScaleMax = 100;
        private PTransScrollbarBase m_scaledScrollbar;
        private int m_fullScaleMin;        // Cache of m_scaledScrollbar.Miminum
        /// <summary>
        /// Style source copied onto each range label in EndInit.
        /// </summary>
        private Label m_lblStyleTemplate = new Label();
        /// <summary>
        /// One label per PreviewPoint; they are created hidden in the constructor and moved onto
        /// the form each time they are shown.
        /// </summary>
        private Label[] m_lblsRange = new Label[Enum.GetValues(typeof(PreviewPoint)).Length];
        /// <summary>
        /// True only while this bar is pressed and a scrollbar is attached; it gates the custom
        /// paint, the labels and the refreshes on value or range changes.
        /// </summary>
        private bool m_showScaleFeedback;
        /// <summary>
        /// Makes the label disposal in Dispose run at most once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The labels must exist before InitializeComponent, because its EndInit call styles and
        /// hides every entry of m_lblsRange.
        /// </summary>
        public PTransVScaleBar()
        {
            for (int i = 0; i < this.m_lblsRange.Length; i++)
            {
                Label lbl = new Label();
                lbl.Visible = false;
                m_lblsRange[i] = lbl;
            }
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PTransVScaleBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PTransVScaleBar";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #region ISupportInitialize Members

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// Applies the style template to every range label and hides them. InitializeComponent
        /// calls it, so it runs during construction with whatever template is current then.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            foreach (Label lbl in this.m_lblsRange)
            {
                Misc.GUI.ControlHelper.ApplyControlTemplate2(this._StyleTemplate, lbl);
            }
            HideLabels();
        }

        #endregion

        /// <summary>
        /// When the reference differs, assigning moves the CustomPaint subscription from the
        /// previous scrollbar to the new one, and null leaves none. OnScaledScrollbarChanged runs
        /// only on such a change, so the full range can grow to cover the new scrollbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sets the scrollbar that is scaled by this scale bar.")]
        public PTransScrollbarBase _ScaledScrollbar
        {
            get
            {
                return this.m_scaledScrollbar;
            }
            set
            {
                bool changed = !(object.ReferenceEquals(this.m_scaledScrollbar, value));
                if (changed && this.m_scaledScrollbar != null)
                {
                    this.m_scaledScrollbar.CustomPaint -= Event_ScaledScrollbar_CustomPaint;
                }
                this.m_scaledScrollbar = value;
                if (this.m_scaledScrollbar != null)
                {
                    this.m_scaledScrollbar.CustomPaint += Event_ScaledScrollbar_CustomPaint;
                }
                if (changed)
                {
                    OnScaledScrollbarChanged();
                }
            }
        }

        /// <summary>
        /// Refreshing the attached scrollbar makes it repaint, which raises CustomPaint, so the
        /// funnel lines are drawn or dropped according to m_showScaleFeedback; the labels follow
        /// the same flag.
        /// </summary>
        private void RefreshAttached()
        {
            if (this._ScaledScrollbar != null)
            {
                _ScaledScrollbar.Refresh();
            }

            if (this.m_showScaleFeedback)
            {
                ShowLabels();
            }
            else
            {
                HideLabels();
            }
        }

        /// <summary>
        /// Runs on both press and release. Feedback is switched first, and then the window from
        /// GetVirtualScale is written into the attached scrollbar's range, so the window chosen
        /// while dragging takes effect when the bar is released.
        /// </summary>
        protected override void OnIsPressedChanged(Button which, SlideArea whichArea, bool isPressed)
        {
            // Feedback needs an attached scrollbar, so pressing with none attached shows nothing.
            this.m_showScaleFeedback = (isPressed && this._ScaledScrollbar != null);
            RefreshAttached();

            if (_ScaledScrollbar != null)
            {
                int min, max;
                GetVirtualScale(out min, out max);

                // Value is read before Minimum and Maximum change and is assigned back afterwards.
                int value = _ScaledScrollbar.Value;
                _ScaledScrollbar.Minimum = min;
                _ScaledScrollbar.Maximum = max;
                _ScaledScrollbar.Value = value;
            }

            base.OnIsPressedChanged(which, whichArea, isPressed);
        }

        /// <summary>
        /// The window width depends on this bar's Value, so the feedback is redrawn on every change
        /// while pressed; the attached range itself changes only in OnIsPressedChanged.
        /// </summary>
        protected override void OnValueChanged()
        {
            base.OnValueChanged();
            if (this.m_showScaleFeedback)
            {
                RefreshAttached();
            }
        }

        /// <summary>
        /// Only widens the full range so it covers the attached scrollbar's Minimum and Maximum,
        /// and never narrows it. Example: full range 0..100 and attached 10..250 give 0..250, and
        /// OnFullScaleChanged fires. The fields are written directly, so the property setters'
        /// events do not also run.
        /// </summary>
        protected virtual void OnScaledScrollbarChanged()
        {
            if (this.m_scaledScrollbar != null)
            {
                int tempFullScaleMin = this.FullScaleMin;
                int tempFullScaleMax = this.FullScaleMax;
                if (this.m_fullScaleMax < this._ScaledScrollbar.Maximum)
                {
                    m_fullScaleMax = this._ScaledScrollbar.Maximum;
                }
                if (this.m_fullScaleMin > this._ScaledScrollbar.Minimum)
                {
                    m_fullScaleMin = this._ScaledScrollbar.Minimum;
                }
                // Compares the effective getter values, so a stored maximum below the minimum
                // counts as no change.
                bool changed = !(tempFullScaleMin == FullScaleMin) || !(tempFullScaleMax == FullScaleMax);
                if (changed)
                {
                    OnFullScaleChanged();
                }
            }
        }

        /// <summary>
        /// Redraws only while feedback is shown; otherwise the new range is just used at the next
        /// press.
        /// </summary>
        private void OnFullScaleChanged()
        {
            if (this.m_showScaleFeedback)
            {
                RefreshAttached();
            }
        }

        /// <summary>
        /// The setter raises OnFullScaleChanged when either effective bound changes, because moving
        /// the minimum can also change what FullScaleMax reports.
        /// </summary>
        public int FullScaleMin
        {
            get
            {
                return this.m_fullScaleMin;
            }
            set
            {
                int tempFullScaleMin = FullScaleMin;
                int tempFullScaleMax = FullScaleMax;
                this.m_fullScaleMin = value;
                bool changed = !(tempFullScaleMin == FullScaleMin)
                    || !(tempFullScaleMax == FullScaleMax);
                if (changed)
                {
                    OnFullScaleChanged();
                }
            }
        }

        /// <summary>
        /// Never reports less than FullScaleMin. With FullScaleMin 50 and a stored maximum of 40 it
        /// returns 50, and setting the maximum to 45 then changes nothing visible and raises no
        /// event.
        /// </summary>
        public int FullScaleMax
        {
            get
            {
                if (this.m_fullScaleMax < this.FullScaleMin)
                {
                    return this.FullScaleMin;
                }
                return this.m_fullScaleMax;
            }
            set
            {
                int tempFullScaleMin = FullScaleMin;
                int tempFullScaleMax = FullScaleMax;
                this.m_fullScaleMax = value;
                bool changed = !(tempFullScaleMin == FullScaleMin) || !(tempFullScaleMax == FullScaleMax);
                if (changed)
                {
                    OnFullScaleChanged();
                }
            }
        }

        /// <summary>
        /// The labels take on the template in EndInit; this setter itself does not restyle them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Set the styles for the scale labels that will be displayed on the scaled scroll bar while this scale bar is active.")]
        public Label _StyleTemplate
        {
            get { return this.m_lblStyleTemplate; }
            set { this.m_lblStyleTemplate = value; }
        }

        /// <summary>
        /// Hides the inherited preview template from designer serialization and the property grid
        /// while still forwarding to the base value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Label _PreviewStyleTemplate
        {
            get { return base._PreviewStyleTemplate; }
            set { base._PreviewStyleTemplate = value; }
        }

        #endregion // -- Properties --

        /// <summary>
        /// Maps this bar's position to a window width on an exponential curve, in units of this
        /// bar's own Minimum..Maximum. value is 1 at Minimum and 0 at Maximum, and scale runs from
        /// 0 to 1 but stays small over most of the range. Example with 0..100: Value 0 gives 100
        /// and Value 100 gives 0. Value 50 gives value 0.5, 2^3.162 ≈ 8.95, scale ≈ 6.95/1022 ≈
        /// 0.0068 and a result of 1.
        /// </summary>
        public int ScaleValue
        {
            get
            {
                int min = Minimum;
                int max = Maximum;
                double value = (double)(Maximum - Value) / (double)(Maximum - Minimum);
                const double C = 2; // any number greater than 1
                double scale = (Math.Pow(C, Math.Pow(10, value)) - C) / (Math.Pow(C, 10) - C);
                double scaleValue = min + scale * (max - min);
                return (int)Math.Round(scaleValue);
            }
        }

        /// <summary>
        /// Centres a window of ScaleValue width on the attached Value inside the full range.
        /// Example, full range 0..100 and width 40: Value 10 gives -10..30, shifted to 0..40; Value
        /// 90 gives 70..110, cut to 70..100. An odd width ends one smaller because scale / 2
        /// truncates on both sides. With no attached scrollbar the full range is returned.
        /// </summary>
        private void GetVirtualScale(out int min, out int max)
        {
            min = FullScaleMin; max = FullScaleMax;
            if (_ScaledScrollbar == null)
            {
                return;
            }
            int scale = ScaleValue;
            min = _ScaledScrollbar.Value - scale / 2;
            int add = 0;
            if (min < FullScaleMin)
            {
                // add carries the part cut off below FullScaleMin over to the top end; an overflow
                // above FullScaleMax is only cut, not carried down.
                add = FullScaleMin - min;
                min = FullScaleMin;
            }
            max = _ScaledScrollbar.Value + scale / 2 + add;
            if (max > FullScaleMax)
            {
                max = FullScaleMax;
            }
        }

        /// <summary>
        /// Maps the window bounds and the attached Value to y pixels by their fraction of the full
        /// range, with the full minimum at the top of the attached slide rectangle and the full
        /// maximum at its bottom. Example: full range 0..100, slide Top 10 and Bottom 210, and
        /// window min 20 give alpha 0.2 and y 50. Results are truncated to int.
        /// </summary>
        private void GetScalePositions(
            PTransScrollbarBase scaledScrollbar,
            out int yPixFullScaleMin, out int yPixSubScaleMin,
            out int yPixValue,
            out int yPixSubScaleMax, out int yPixFullScaleMax)
        {
            int min, max;
            GetVirtualScale(out min, out max);
            int value = scaledScrollbar.Value;

            Rectangle sliderRect = scaledScrollbar.SlideRectangle;
            yPixFullScaleMin = sliderRect.Top;
            yPixFullScaleMax = sliderRect.Bottom;

            int diffFullScale = FullScaleMax - FullScaleMin;
            // A full range of zero width is treated as 1 to avoid dividing by zero.
            if (diffFullScale == 0)
            {
                diffFullScale = 1;
            }

            double alpha;

            alpha = (double)(min - FullScaleMin) / (double)diffFullScale;
            yPixSubScaleMin = (int)(yPixFullScaleMin + alpha * (yPixFullScaleMax - yPixFullScaleMin));

            alpha = (double)(value - FullScaleMin) / (double)diffFullScale;
            yPixValue = (int)(yPixFullScaleMin + alpha * (yPixFullScaleMax - yPixFullScaleMin));

            alpha = (double)(max - FullScaleMin) / (double)diffFullScale;
            yPixSubScaleMax = (int)(yPixFullScaleMin + alpha * (yPixFullScaleMax - yPixFullScaleMin));
        }

        /// <summary>
        /// Called when the attached PScrollbar wants to be painted.
        /// </summary>
        private void Event_ScaledScrollbar_CustomPaint(object sender, CustomPaintEventArgs e)
        {
            try
            {
                // When feedback is off, e.Handled is left untouched and nothing is drawn here.
                if (m_showScaleFeedback)
                {
                    e.Handled = true; // Do not draw the scroll bar itself
                    e.PaintBorder();

                    int yPixFullScaleMin, yPixFullScaleMax,
                        yPixValue, yPixSubScaleMin, yPixSubScaleMax;

                    GetScalePositions(
                        e.Owner, out yPixFullScaleMin, out yPixSubScaleMin,
                        out yPixValue, out yPixSubScaleMax, out yPixFullScaleMax);

                    // The lines form a funnel. Thin lines run from the full-range ends at the left
                    // edge to the window ends at the middle, wide black ticks mark the window ends
                    // on the right half, and a wide green line across the whole width marks the
                    // value.
                    Rectangle r = e.Owner.SlideRectangle;
                    int xLeft = r.Left;
                    int xMid = r.Left + r.Width / 2;
                    int xRight = r.Right;

                    using (Pen penBlackWide = new Pen(Color.Black, 4))
                    {
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        e.Graphics.DrawLine(Pens.Black, xLeft, yPixFullScaleMin, xMid, yPixSubScaleMin);
                        e.Graphics.DrawLine(penBlackWide, xMid, yPixSubScaleMin, xRight, yPixSubScaleMin);
                        using (Pen penGreenWide = new Pen(ProjectColors.DarkGreenBackColor, 4))
                        {
                            e.Graphics.DrawLine(penGreenWide, xLeft, yPixValue, xRight, yPixValue);
                        }
                        e.Graphics.DrawLine(penBlackWide, xMid, yPixSubScaleMax, xRight, yPixSubScaleMax);
                        e.Graphics.DrawLine(Pens.Black, xLeft, yPixFullScaleMax, xMid, yPixSubScaleMax);
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler's result decides whether the exception is rethrown; otherwise the
                // paint failure is swallowed.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Fills and places the five range labels to the left of the attached scrollbar. x is minus
        /// each label's width in the attached scrollbar's coordinates, so each label's right edge
        /// meets that scrollbar's left edge. RequestCustomRangeLabelText supplies the text, and
        /// Number.Format is used when it returns null.
        /// </summary>
        private void ShowLabels()
        {
            int subScaleMin, subScaleMax;
            PTransScrollbarBase attachedScrollbar = _ScaledScrollbar;
            GetVirtualScale(out subScaleMin, out subScaleMax);

            // Not showing the Labels on top of the own the scale bar.  
            foreach (Label lbl in m_lblsRange)
            {
                lbl.Parent = this.ParentForm;
            }

            string[] as_ranges = new string[m_lblsRange.Length];
            as_ranges[(int)PreviewPoint.FullScaleMin] = this.RequestCustomRangeLabelText(FullScaleMin);
            as_ranges[(int)PreviewPoint.SubScaleMin] = this.RequestCustomRangeLabelText(subScaleMin);
            as_ranges[(int)PreviewPoint.Value] = RequestCustomRangeLabelText(attachedScrollbar.Value);
            as_ranges[(int)PreviewPoint.SubScaleMax] = RequestCustomRangeLabelText(subScaleMax);
            as_ranges[(int)PreviewPoint.FullScaleMax] = RequestCustomRangeLabelText(FullScaleMax);

            if (as_ranges[(int)PreviewPoint.FullScaleMin] == null)
            {
                as_ranges[(int)PreviewPoint.FullScaleMin] = Number.Format(FullScaleMin);
            }
            if (as_ranges[(int)PreviewPoint.SubScaleMin] == null)
            {
                as_ranges[(int)PreviewPoint.SubScaleMin] = Number.Format(subScaleMin);
            }
            if (as_ranges[(int)PreviewPoint.Value] == null)
            {
                as_ranges[(int)PreviewPoint.Value] = Number.Format(attachedScrollbar.Value);
            }
            if (as_ranges[(int)PreviewPoint.SubScaleMax] == null)
            {
                as_ranges[(int)PreviewPoint.SubScaleMax] = Number.Format(subScaleMax);
            }
            if (as_ranges[(int)PreviewPoint.FullScaleMax] == null)
            {
                as_ranges[(int)PreviewPoint.FullScaleMax] = Number.Format(FullScaleMax);
            }

            for (int i = 0; i < m_lblsRange.Length; i++)
            {
                m_lblsRange[i].Text = as_ranges[i];
            }

            int yPixFullScaleMin, yPixSubScaleMin, yPixValue, yPixSubScaleMax, yPixFullScaleMax;
            GetScalePositions(attachedScrollbar, out yPixFullScaleMin, out yPixSubScaleMin, out yPixValue, out yPixSubScaleMax, out yPixFullScaleMax);

            Point[] pts = new Point[] {
                new Point(-m_lblsRange[(int)PreviewPoint.FullScaleMin].Width, yPixFullScaleMin),
                new Point(-m_lblsRange[(int)PreviewPoint.SubScaleMin].Width, yPixSubScaleMin),
                new Point(-m_lblsRange[(int)PreviewPoint.Value].Width, yPixValue),
                new Point(-m_lblsRange[(int)PreviewPoint.SubScaleMax].Width, yPixSubScaleMax),
                new Point(-m_lblsRange[(int)PreviewPoint.FullScaleMax].Width, yPixFullScaleMax)
            };

            // The overlap fixes run in this order: window labels are first pushed inside the
            // full-range labels and then kept clear of the value label, so the value label wins
            // where they conflict. Example: a full-min label at y 10 with height 20 and a
            // window-min label at 15 moves the window-min label to 30.
            if (pts[(int)PreviewPoint.SubScaleMin].Y < pts[(int)PreviewPoint.FullScaleMin].Y + m_lblsRange[(int)PreviewPoint.FullScaleMin].Height)
            {
                pts[(int)PreviewPoint.SubScaleMin].Y = pts[(int)PreviewPoint.FullScaleMin].Y + m_lblsRange[(int)PreviewPoint.FullScaleMin].Height;
            }
            if (pts[(int)PreviewPoint.SubScaleMax].Y + m_lblsRange[(int)PreviewPoint.SubScaleMax].Height > pts[(int)PreviewPoint.FullScaleMax].Y)
            {
                pts[(int)PreviewPoint.SubScaleMax].Y = pts[(int)PreviewPoint.FullScaleMax].Y - m_lblsRange[(int)PreviewPoint.SubScaleMax].Height;
            }
            if (pts[(int)PreviewPoint.SubScaleMin].Y + m_lblsRange[(int)PreviewPoint.SubScaleMin].Height > pts[(int)PreviewPoint.Value].Y)
            {
                pts[(int)PreviewPoint.SubScaleMin].Y = pts[(int)PreviewPoint.Value].Y - m_lblsRange[(int)PreviewPoint.SubScaleMin].Height;
            }
            if (pts[(int)PreviewPoint.SubScaleMax].Y < pts[(int)PreviewPoint.Value].Y + m_lblsRange[(int)PreviewPoint.Value].Height)
            {
                pts[(int)PreviewPoint.SubScaleMax].Y = pts[(int)PreviewPoint.Value].Y + m_lblsRange[(int)PreviewPoint.Value].Height;
            }

            // Converts the points from attached scrollbar coordinates to form client coordinates
            // by way of screen coordinates; without a form they stay in scrollbar coordinates.
            Form frm = this.FindForm();

            if (frm != null && _ScaledScrollbar != null)
            {
                // Prepare translation to screen:
                pts[(int)PreviewPoint.FullScaleMin] = _ScaledScrollbar.PointToScreen(pts[(int)PreviewPoint.FullScaleMin]);
                pts[(int)PreviewPoint.FullScaleMin] = frm.PointToClient(pts[(int)PreviewPoint.FullScaleMin]);

                pts[(int)PreviewPoint.SubScaleMin] = _ScaledScrollbar.PointToScreen(pts[(int)PreviewPoint.SubScaleMin]);
                pts[(int)PreviewPoint.SubScaleMin] = frm.PointToClient(pts[(int)PreviewPoint.SubScaleMin]);

                pts[(int)PreviewPoint.Value] = _ScaledScrollbar.PointToScreen(pts[(int)PreviewPoint.Value]);
                pts[(int)PreviewPoint.Value] = frm.PointToClient(pts[(int)PreviewPoint.Value]);

                pts[(int)PreviewPoint.SubScaleMax] = _ScaledScrollbar.PointToScreen(pts[(int)PreviewPoint.SubScaleMax]);
                pts[(int)PreviewPoint.SubScaleMax] = frm.PointToClient(pts[(int)PreviewPoint.SubScaleMax]);

                pts[(int)PreviewPoint.FullScaleMax] = _ScaledScrollbar.PointToScreen(pts[(int)PreviewPoint.FullScaleMax]);
                pts[(int)PreviewPoint.FullScaleMax] = frm.PointToClient(pts[(int)PreviewPoint.FullScaleMax]);
            }
            m_lblsRange[(int)PreviewPoint.FullScaleMin].Location = pts[(int)PreviewPoint.FullScaleMin];
            m_lblsRange[(int)PreviewPoint.SubScaleMin].Location = pts[(int)PreviewPoint.SubScaleMin];
            m_lblsRange[(int)PreviewPoint.Value].Location = pts[(int)PreviewPoint.Value];
            m_lblsRange[(int)PreviewPoint.SubScaleMax].Location = pts[(int)PreviewPoint.SubScaleMax];
            m_lblsRange[(int)PreviewPoint.FullScaleMax].Location = pts[(int)PreviewPoint.FullScaleMax];

            foreach (Label lbl in m_lblsRange)
            {
                lbl.Visible = true;
            }

            // Each BringToFront puts that label on top, so the window maximum, called last, ends
            // frontmost and the value label lowest of the five.
            m_lblsRange[(int)PreviewPoint.Value].BringToFront();
            m_lblsRange[(int)PreviewPoint.FullScaleMin].BringToFront();
            m_lblsRange[(int)PreviewPoint.FullScaleMax].BringToFront();
            m_lblsRange[(int)PreviewPoint.SubScaleMin].BringToFront();
            m_lblsRange[(int)PreviewPoint.SubScaleMax].BringToFront();
        }

        /// <summary>
        /// Only hides the labels; they keep their parent and text until the next ShowLabels.
        /// </summary>
        private void HideLabels()
        {
            foreach (Label lbl in this.m_lblsRange)
            {
                lbl.Visible = false;
            }
        }

        #region IDisposable Members
        /// <summary>
        /// The flag makes the label disposal run only once even if Dispose is called again, and the
        /// base class is still called every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    foreach (Label lbl in m_lblsRange)
                    {
                        if (lbl != null)
                        {
                            lbl.Dispose();
                        }
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
