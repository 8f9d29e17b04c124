/*
 * A display box that shows either a number or plain text in a child label over a two-colour
 * gradient background with a raised edge. SetValue and SetNonNumericText switch the mode and set
 * the text together. Changes to mode, font, padding, alignment, rendering hint or the widest
 * number string all lead to UpdateAlignment, which recomputes the label's padding and alignment.
 * In numeric mode the padding is sized from the measured width of _WidestNumberString, so values
 * are laid out in a slot as wide as that string. The gradient and edge are painted into the
 * background DC in OnAdditionalPaint.
 */
namespace PopupDialogLib {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Net.Sockets;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel;


    [ToolboxItem(true)]
    public class PTransDataBoxV2 : ucTransControlBase {
        private System.ComponentModel.IContainer components;
        private PTransLabelV2 lblText;

        /// <summary>
        /// Gradient end colours: upper at the top-left vertex, lower at the bottom-right.
        /// </summary>
        private Color m_upperColor = Color.FromArgb(214, 230, 240);
        private Color m_lowerColor = Color.FromArgb(177, 198, 230);
        private ContentAlignment m_numberTextAlign = ContentAlignment.MiddleRight;
        private ContentAlignment m_textTextAlign = ContentAlignment.MiddleCenter;
        private string m_widestNumberString = "0";
        private int m_cornerSize_pix = 20;


        public PTransDataBoxV2() {
            InitializeComponent();

            // Matches the default m_cornerSize_pix of 20, which OnCornerSizeChanged otherwise
            // keeps in step.
            _RoundedBackgroundRectangleCornerSize_pix = 20;
        }

        /// <summary>
        /// Set numeric value. Handles switching to numeric mode for you.
        /// </summary>
        public void SetValue(int value) {
            this.lblText.BeginUpdate();
            // Numeric mode is set before the text, so the alignment change runs before the new
            // text is assigned.
            this._IsNumber = true;
            // The integer is formatted by the shared number formatter rather than ToString.
            this.Text = Misc.Text.Number.Format(value);
            this.lblText.EndUpdate();
        }

        /// <summary>
        /// Set non-numeric text. Handles switching out of numeric mode for you.
        /// </summary>
        public void SetNonNumericText(string text) {
            this.lblText.BeginUpdate();
            this._IsNumber = false;
            this.Text = text;
            this.lblText.EndUpdate();
        }

        /// <summary>
        /// In numeric mode, equal left and right padding is computed from the widest number string.
        /// In text mode, the padding is cleared and the text alignment is applied.
        /// </summary>
        private void UpdateAlignment() {
            if(this._IsNumber) {
                RectangleF sizeInfo;
                using(Graphics g = this.CreateGraphics()) {
                    sizeInfo = Misc.GUI.LayoutHelper.MeasureTextAsNumberF(g, 
                        this._WidestNumberString, this.lblText.Font, this._NumberTextAlign);
                }
                int width = (int) sizeInfo.Width;
                Padding pad = this.lblText.Padding;
                int ourWidth = this.lblText.Width;
                // For example, a label 182 wide and a measured width of 60 give margins of 61 on
                // each side. A string wider than the label clamps the margin to 0.
                int margin = (ourWidth - width) / 2;
                if(margin < 0) {
                    margin = 0;
                }
                pad.Left = margin;
                pad.Right = margin;
                this.lblText.BeginUpdate();
                this.lblText.Padding = pad;
                this.lblText.TextAlign = this._NumberTextAlign;
                this.lblText.EndUpdate();
                return;
            }
            else {
                this.lblText.BeginUpdate();
                this.lblText.Padding = new Padding(0);
                this.lblText.TextAlign = this._TextTextAlign;
                this.lblText.EndUpdate();
            }
        }

        [Browsable(false)]
        public ContentAlignment _NumberTextAlign {
            get {
                return this.m_numberTextAlign;
            }
            set {
                // The change handler only runs when the value really differs, so setting the same
                // alignment again does not redo the layout.
                bool changed = this._NumberTextAlign != value;
                this.m_numberTextAlign = value;
                if(changed) {
                    this.OnNumberTextAlignChanged();
                }
            }
        }

        public ContentAlignment _TextTextAlign {
            get {
                return this.m_textTextAlign;
            }
            set {
                bool changed = this._TextTextAlign != value;
                this.m_textTextAlign = value;
                if(changed) {
                    this.OnTextTextAlignChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text {
            get {
                return this.lblText.Text;
            }
            set {
                this.lblText.Text = value;
                base.Text = value;
            }
        }

        // pass through to our label
        public bool _PinTextLayout {
            get {
                return this.lblText._PinTextLayout;
            }
            set {
                this.lblText._PinTextLayout = value;
            }
        }

        // This affects border padding; thus wants us to run
        // our code.
        public bool _IsNumber {
            get {
                return this.lblText._IsNumber;
            }
            set {
                // The flag is stored on the label itself. UpdateAlignment runs only when it
                // actually flips.
                bool changed = this._IsNumber != value;
                this.lblText._IsNumber = value;
                if(changed) {
                    this.OnIsNumberChanged();
                }
            }
        }

        // only matters if _IsNumber == true
        public string _WidestNumberString {
            get {
                return this.m_widestNumberString;
            }
            set {
                // Null is stored as an empty string, so the measurement in UpdateAlignment never
                // gets null.
                value = value ?? "";
                bool changed = this._WidestNumberString != value;
                this.m_widestNumberString = value;
                if(changed) {
                    this.OnWidestNumberStringChanged();
                }
            }
        }

        public float _LineSkip_em {
            get {
                return this.lblText._LineSkip_em;
            }
            set {
                this.lblText._LineSkip_em = value;
            }
        }

        protected override bool _StartNewBackgroundLevel {
            get {
            return true;
            }
        }

        public int _CornerSize_pix {
            get {
                return this.m_cornerSize_pix;
            }
            set {
                // Only two corner sizes exist: any value below 15 becomes 10 and anything else
                // becomes 20. For example, 12 gives 10 and 16 gives 20.
                if(value < 15) {
                    value = 10;
                }
                else {
                    value = 20;
                }
                bool changed = (this._CornerSize_pix != value);
                this.m_cornerSize_pix = value;
                if(changed) {
                    this.OnCornerSizeChanged();
                }
            }
        }

        //////////////////////////////////////////////////////////////////////
        #region Overrides
        // make like our label where we can adjust padding automatically:
        protected override void OnPaddingChanged(EventArgs e) {
            this.UpdateAlignment();
        }

        private void OnIsNumberChanged() {
            this.UpdateAlignment();
        }

        private void OnWidestNumberStringChanged() {
            this.UpdateAlignment();
        }

        protected override void OnFontChanged(EventArgs e) {
            this.UpdateAlignment();
        }

        protected override void OnTextRenderingHintChanged() {
            this.UpdateAlignment();
        }

        private void OnTextTextAlignChanged() {
            this.UpdateAlignment();
        }

        private void OnNumberTextAlignChanged() {
            this.UpdateAlignment();
        }

        protected override void OnParentVisibleChanged(EventArgs e) {
            base.OnParentVisibleChanged(e);
            // Refresh repaints right away, so the box is drawn as soon as its parent's visibility
            // changes.
            this.Refresh();
        }

        // note: _hDC is our DC
        protected override void OnAdditionalPaint(BackgroundPainter.AdditionalPaintInfo info) {
            // Two vertices span the whole control, from (0,0) in the upper colour to
            // (Width,Height) in the lower colour.
            Misc.GUI.GDI.TRIVERTEX[] vertex = new Misc.GUI.GDI.TRIVERTEX[2] {
                new Misc.GUI.GDI.TRIVERTEX(0,0,m_upperColor),
                new Misc.GUI.GDI.TRIVERTEX(this.Width, this.Height,m_lowerColor)
            };
            Misc.GUI.GDI.GRADIENT_RECT[] gRect = new Misc.GUI.GDI.GRADIENT_RECT[] { 
                new Misc.GUI.GDI.GRADIENT_RECT(0,1)
            };
            // Fills the background DC with the gradient, using vertex 0 as the upper-left corner
            // and vertex 1 as the lower-right.
            Misc.GUI.GDI.GdiGradientFill(info._hDC, vertex, 2, gRect, 1, 1);

            IntPtr currentBitmap = Misc.GUI.GDI.GetCurrentObject(info._hDC, 
                                           Misc.GUI.GDI.OBJECT_TYPE.OBJ_BITMAP);
            // When the DC has no bitmap selected, the method returns before the edge and before
            // the base paint.
            if(currentBitmap == IntPtr.Zero) {
                return;
            }

            Misc.GUI.GDI.BITMAP bitmap = new Misc.GUI.GDI.BITMAP();
            // The bitmap's description, including its bmBits pixel pointer, is read so the edge
            // can be drawn straight into its pixels.
            Misc.GUI.GDI.GetObject(currentBitmap, Misc.GUI.GDI.BITMAP._SizeOf, ref bitmap);
            // The raised edge is added over the gradient, with rounding set by the current corner
            // size.
            RaisedEdge.Instance().AddEdge(bitmap.bmBits, this.Width, this.Height, this._CornerSize_pix);

            base.OnAdditionalPaint(info);

        }

        private void OnCornerSizeChanged() {
            // dupe them for now
            this._RoundedBackgroundRectangleCornerSize_pix 
                = this._CornerSize_pix;
        }

        #endregion Overrides
        //////////////////////////////////////////////////////////////////////


        //////////////////////////////////////////////////////////////////////
        #region Public API
        public void SetGradientColors(Color upperColor, Color lowerColor) {
            // Only the fields are stored; the new colours appear the next time the background is
            // painted.
            this.m_upperColor = upperColor;
            this.m_lowerColor = lowerColor;
        }
        #endregion Public API
        //////////////////////////////////////////////////////////////////////

        //////////////////////////////////////////////////////////////////////
        #region Utility Methods
        void TraceLine(string fmt, params object[] args) {
            // Debug output is tagged with the runtime type name, so subclasses report under their
            // own names.
            Misc.Intellispec.DebugOut.TraceLine(this.GetType().Name, fmt, args);
        }
        #endregion Utility Methods
        //////////////////////////////////////////////////////////////////////

        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is anchored on all four sides at (5,5) with size 182x112 inside a 192x122
        /// control, so it keeps a 5-pixel border when the box is resized. It also starts in numeric
        /// mode.
        /// </summary>
        private void InitializeComponent() {
            this.lblText = new PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblText)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText._AutoAdjustFontSize = true;
            this.lblText._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblText._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblText._IsNumber = true;
            this.lblText._LineSkip_em = 0.1F;
            this.lblText._MinFontSize_points = 8F;
            this.lblText._PinTextLayout = false;
            this.lblText._ShowBorderOutline = ShowMode.DontShow;
            this.lblText._ShowText = ShowMode.DesignerAndRuntime;
            this.lblText._ShowTextOutline = ShowMode.DontShow;
            this.lblText._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblText._UseEqualVerticalSpacing = false;
            this.lblText.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.lblText.Font = new Font("Arial Unicode MS", 48F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new Point(5, 5);
            this.lblText.Margin = new Padding(1);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(182, 112);
            this.lblText.TabIndex = 9;
            this.lblText.TabStop = false;
            this.lblText.Text = "lblText";
            this.lblText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PTransDataBoxV2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lblText);
            this.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(5);
            this.Name = "PTransDataBoxV2";
            this.Size = new Size(192, 122);
            ((System.ComponentModel.ISupportInitialize)(this.lblText)).EndInit();
            this.ResumeLayout(false);
        }
    }


















}
