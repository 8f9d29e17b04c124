/*
 * Supplies the vertical form of PTransScrollbarBase. It fixes the mode to vertical, looks up the
 * top and bottom arrow images from IconPool through PoolIcon properties, adds switches for showing
 * either button, and draws the caption rotated at the centre of the slide area. The image,
 * visibility and rotation setters all end in Refresh. While any button, slide area or the thumb is
 * pressed, OnPaint adds a thick line at the value position. ShowPreviewLabels spreads the given
 * labels evenly to the right of the slide area, with evenly spaced values from Minimum to Maximum.
 */
using IntellispecResources;

namespace PopupDialogLib
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;

    using Misc.Exceptions;
    using Misc.Text;
    using Misc.Enumerations;
    using ImageLib;
    using GUIElementsLib;
    using Misc.GUI;

    public class PTransVScrollbar : PTransScrollbarBase
    {
        public PTransVScrollbar()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the component container and sets one pixel of right padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // PTransVScrollbar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PTransVScrollbar";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.ResumeLayout(false);

        }

        #region -- Properties --

        private System.ComponentModel.IContainer components;
        private bool m_showTopButton = true;
        private bool m_showBottomButton = true;
        private PoolIcon m_imageTopButton = PoolIcon.ArrowUp;
        private PoolIcon m_imageTopButtonPressed = PoolIcon.ArrowUpPressed;
        private PoolIcon m_imageTopButtonDisabled = PoolIcon.ArrowUpDisabled;
        private PoolIcon m_imageBottomButton = PoolIcon.ArrowDown;
        private PoolIcon m_imageBottomButtonPressed = PoolIcon.ArrowDownPressed;
        private PoolIcon m_imageBottomButtonDisabled = PoolIcon.ArrowDownDisabled;

        /// <summary>
        /// Zero-initialised, so it starts as CW90, which matches the DefaultValue attribute.
        /// </summary>
        private TextRotation m_textRotation;

        [DefaultValue(TextRotation.CW90)]
        [Description("Sets whether the text is rotated left or right.")]
        public TextRotation _TextRotation
        {
            get
            {
                return m_textRotation;
            }
            set
            {
                // change is worked out before the field is written, so a repaint happens only when
                // the rotation actually differs.
                bool changed = _TextRotation != value;
                m_textRotation = value;
                if (changed) OnTextRotationChanged();
            }
        }

        /// <summary>
        /// Fixed for this class; the base class is told it is always vertical.
        /// </summary>
        protected override Mode _Mode
        {
            get { return Mode.Vertical; }
        }

        /// <summary>
        /// The disabled state takes precedence, so a disabled control gets the disabled image
        /// whatever isPressed says. Otherwise the pressed flag picks between the normal and pressed
        /// image for the requested end.
        /// </summary>
        protected override Image GetButtonImage(TopOrBottom where, bool isPressed)
        {
            //------ Button Disabled -------
            if (!this.Enabled)
            {
                Image img;
                if (where == TopOrBottom.Top)
                {
                    img = IconPool.getImage(_ImageTopButtonDisabled);
                }
                else
                {
                    img = IconPool.getImage(_ImageBottomButtonDisabled);
                }
                return img;
            }

            //------ Button Enabled -------
            if (where == TopOrBottom.Bottom)
            {
                if (!isPressed)
                {
                    return IconPool.getImage(_ImageBottomButton);
                }
                else
                {
                    return IconPool.getImage(_ImageBottomButtonPressed);
                }
            }
            else
            {
                if (!isPressed)
                {
                    return IconPool.getImage(_ImageTopButton);
                }
                else
                {
                    return IconPool.getImage(_ImageTopButtonPressed);
                }
            }
        }

        //------------- Top Button --------------
        [DefaultValue(true)]
        public bool _ShowTopButton
        {
            get { return m_showTopButton; }
            set
            {
                // Compared against the old value first, so OnShowButtonChanged fires only on a
                // real change; the bottom setter does the same.
                bool changed = value != _ShowTopButton;
                m_showTopButton = value;
                if (changed)
                {
                    OnShowButtonChanged(TopOrBottom.Top);
                }
            }
        }

        /// <summary>
        /// Passes the designer-facing switch through to the base class.
        /// </summary>
        protected override bool ShowTopButton
        {
            get { return _ShowTopButton; }
        }

        //------------ Bottom Button --------------
        [DefaultValue(true)]
        public bool _ShowBottomButton
        {
            get { return m_showBottomButton; }
            set
            {
                bool changed = value != _ShowBottomButton;
                m_showBottomButton = value;
                if (changed)
                {
                    OnShowButtonChanged(TopOrBottom.Bottom);
                }
            }
        }

        protected override bool ShowBottomButton
        {
            get { return _ShowBottomButton; }
        }
        #endregion // -- Properties --

        #region -- Top Up Button --
        [DefaultValue(PoolIcon.ArrowUp)]
        public PoolIcon _ImageTopButton
        {
            get { return m_imageTopButton; }
            set
            {
                // Every image setter repaints, even when the value is unchanged.
                m_imageTopButton = value;
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowUpPressed)]
        public PoolIcon _ImageTopButtonPressed
        {
            get { return m_imageTopButtonPressed; }
            set
            {
                m_imageTopButtonPressed = value;
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowUpDisabled)]
        public PoolIcon _ImageTopButtonDisabled
        {
            get { return m_imageTopButtonDisabled; }
            set
            {
                m_imageTopButtonDisabled = value;
                Refresh();
            }
        }
        #endregion // -- Top Up Button --

        #region -- Bottom Down Button --
        [DefaultValue(PoolIcon.ArrowDown)]
        public PoolIcon _ImageBottomButton
        {
            get { return m_imageBottomButton; }
            set
            {
                m_imageBottomButton = value;
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowDownPressed)]
        public PoolIcon _ImageBottomButtonPressed
        {
            get { return m_imageBottomButtonPressed; }
            set
            {
                m_imageBottomButtonPressed = value;
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowDownDisabled)]
        public PoolIcon _ImageBottomButtonDisabled
        {
            get { return m_imageBottomButtonDisabled; }
            set
            {
                m_imageBottomButtonDisabled = value;
                Refresh();
            }
        }
        #endregion // -- Bottom Down Button --

        #region -- Callbacks --
        /// <summary>
        /// Called when one of the IsShownover properties was changed.
        /// </summary>
        protected virtual void OnShowButtonChanged(TopOrBottom which)
        {
            // Overridable hook; the default just repaints the whole control.
            Refresh();
        }

        /// <summary>
        /// Called when the _TextRotation-property is changed.
        /// </summary>
        protected virtual void OnTextRotationChanged()
        {
            Refresh();
        }
        #endregion // -- Callbacks --

        /// <summary>
        /// Draws only when Text is non-empty. The origin is moved to a corner chosen so that, after
        /// rotation, the measured text box is centred on the slide area.
        /// </summary>
        protected override void PaintText(Graphics g)
        {
            if (!string.IsNullOrEmpty(this.Text))
            {
                //-------------------------
                // Draw the text rotated at the center of the slide area
                //-------------------------
                PointF slideCenter;
                GraphicsState state;
                SizeF textSize;

                Rectangle slideRect = SlideRectangle;
                slideCenter = new PointF(
                    slideRect.Left + slideRect.Width / 2,
                    slideRect.Top + slideRect.Height / 2);

                // Save and Restore keep the translation and rotation from affecting later painting
                // with the same Graphics.
                state = g.Save();
                textSize = g.MeasureString(this.Text, this.Font);

                // For CW90 the text runs downward and its height extends to the left of the
                // origin, so the origin sits half a height right of the centre and half a width
                // above it. Example: text 40 by 12 at centre (50, 100) gives origin (56, 80).
                if (_TextRotation == TextRotation.CW90)
                {
                    g.TranslateTransform(slideCenter.X + textSize.Height / 2, slideCenter.Y - textSize.Width / 2);
                    g.RotateTransform(90);
                }
                else // CCW90
                {
                    // The mirror case: the text runs upward with its height extending to the
                    // right, so the same example gives origin (44, 120).
                    g.TranslateTransform(slideCenter.X - textSize.Height / 2, slideCenter.Y + textSize.Width / 2);
                    g.RotateTransform(-90);
                }

                g.DrawString(this.Text, this.Font, Brushes.Black, 0, 0);
                g.Restore(state);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // While m_suspendPaint is suspended, MarkHit is called and all painting is skipped.
            if (m_suspendPaint.Suspended)
            {
                m_suspendPaint.MarkHit();
                return;
            }
            base.OnPaint(e);

            //-------------------------
            // Draw virtual thumb button
            //-------------------------
            bool isActive =
                IsTopButtonPressed
                || IsTopSlideAreaPressed
                || IsThumbButtonPressed
                || IsBottomSlideAreaPressed
                || IsBottomButtonPressed;

            // Drawn over the base painting only while some part of the scrollbar is pressed.
            if (isActive)
            {
                // Example: SlideRectangle Top 20, Height 200 and ValueAlpha 0.25 put the line at y
                // 70.
                int yVirtual = SlideRectangle.Top + (int)Math.Round(ValueAlpha * SlideRectangle.Height);
                using (Pen p = new Pen(Color.Black, 6))
                {
                    e.Graphics.DrawLine(p, SlideRectangle.Left, yVirtual, SlideRectangle.Right, yVirtual);
                }
            }
        }

        /// <summary>
        /// Places each label at an evenly spaced point of the slide area and gives it the value at
        /// the same fraction of Minimum..Maximum, with the top getting Minimum. Example: five
        /// labels, Top 0, Bottom 200 and range 0..100 give y 0, 50, 100, 150, 200 and texts 0, 25,
        /// 50, 75, 100. An empty array leaves the loops nothing to do.
        /// </summary>
        protected override void ShowPreviewLabels(Label[] labels)
        {
            // Not showing the Labels on top of the own the scale bar.  
            foreach (Label lbl in labels)
            {
                lbl.Parent = this.ParentForm;
            }

            int PIXELS = labels.Length;

            int[] ypix = new int[PIXELS];
            int[] yvalues = new int[PIXELS];

            {
                int ypixMin = SlideRectangle.Top;
                int ypixMax = SlideRectangle.Bottom;
                int fragMin = Minimum;
                int fragMax = Maximum;
                for (int i = 0; i < ypix.Length; i++)
                {
                    double alpha = (double)i / (double)(ypix.Length - 1);
                    ypix[i] = (int)Math.Round(ypixMin + alpha * (ypixMax - ypixMin));
                    yvalues[i] = (int)Math.Round(fragMin + alpha * (fragMax - fragMin));
                }

                for (int i = 0; i < labels.Length; i++)
                {
                    // Custom text wins, and Number.Format is the fallback when the request returns
                    // null.
                    string txt = RequestCustomRangeLabelText(yvalues[i]);
                    if (txt == null) txt = Number.Format(yvalues[i]);
                    labels[i].Text = txt;
                }

                Form frm = this.FindForm();
                // Labels start at the slide area's right edge, whereas the scale bar's range
                // labels sit to the left of its attached scrollbar.
                int x = SlideRectangle.Right;
                for (int i = 0; i < labels.Length; i++)
                {
                    Point pt = new Point(x, ypix[i]);
                    Point ptScreen = this.PointToScreen(pt);
                    Point pt2;
                    if (frm != null)
                    {
                        pt2 = frm.PointToClient(ptScreen);
                    }
                    else
                    {
                        pt2 = ptScreen;
                    }

                    // Keeps a label from running past the form's width. With form width 800, label
                    // width 60 and X 770, maxX is 740, diffX is -30 and X becomes 740. Without a
                    // form no clamp is applied.
                    int maxX = (frm != null ? frm.Width : 0) - labels[i].Width;
                    int diffX = maxX - pt2.X;
                    if (frm != null && diffX < 0)
                    {
                        pt2.X = pt2.X + diffX;
                    }

                    labels[i].Location = pt2;
                    labels[i].Visible = true;
                    // Raised so each label sits above sibling controls on its new parent.
                    labels[i].BringToFront();
                }
            }
        }

        #region -- Enums --

        /// <summary>
        /// Determines whether the text is rotated left or right.
        /// </summary>
        public enum TextRotation
        {
            /// <summary>
            /// A quarter turn clockwise: PaintText draws the text reading from top to bottom.
            /// </summary>
            CW90,

            /// <summary>
            /// A quarter turn counter-clockwise: the text reads from bottom to top.
            /// </summary>
            CCW90
        }
        #endregion
    }
}
