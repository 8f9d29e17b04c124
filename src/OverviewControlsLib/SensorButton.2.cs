/*
 * A tile for one sensor: its name across the top, a thumbnail frame holding either a picture box
 * or a MassPictureBox chosen at construction, and on the right a defects caption and count above a
 * defect-percent caption and value. FindLayout places and sizes these four text items whenever the
 * texts are reloaded. PaintText draws each item only while its needs-redraw flag is set, then
 * clears that flag. OnPaint sets every flag and draws everything, whereas SetStatistics redraws
 * changed numbers at once, first covering the old digits with the matching slice of the background
 * bitmap. ThumbnailRepaint is raised after each paint.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using Selmerix.Localization;

namespace OverviewControlsLib;

public class SensorButton : TransPanel
{
    /// <summary>
    /// One positioned text item: FindLayout fills its position, font size and measured size, and
    /// Draw renders _Text in white at (_X, _Y) with a font created for each call.
    /// </summary>
    private class PaintItemInfo
    {
        public float _X;

        public float _Y;

        public float _FontSize;

        public string _Text;

        public SizeF _szMeasuredText;

        public float _Height => _szMeasuredText.Height;

        public float _Width => _szMeasuredText.Width;

        public void Draw(Graphics g, FontStyle style)
        {
            using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontSize, style))
            {
                g.DrawString(_Text, font, Brushes.White, _X, _Y);
            }
        }

        public void Measure(Graphics g, string text, FontStyle style)
        {
            using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, _FontSize, style))
            {
                _szMeasuredText = g.MeasureString(text, font);
                // Five pixels are cut from the measured height so that stacked items sit closer;
                // FindLayout trims captions the same way, and PaintText's erase rectangle is built
                // from these heights.
                _szMeasuredText.Height -= 5;
            }
        }
    }

    private string m_sensorName = "";

    private int m_totalDefects;

    /// <summary>
    /// Set by _TotalDefects only when the value changes, and cleared by PaintText once the number
    /// is drawn.
    /// </summary>
    private bool m_totalDefectsNeedsRedraw;

    private readonly PaintItemInfo m_infoCaptionDefects = new PaintItemInfo();

    private readonly PaintItemInfo m_infoValueDefects = new PaintItemInfo();

    private float m_defectPercent;

    private bool m_defectPercentNeedsRedraw;

    private readonly PaintItemInfo m_infoCaptionDefectPercent = new PaintItemInfo();

    private readonly PaintItemInfo m_infoValueDefectPercent = new PaintItemInfo();

    private EventHandler ThumbnailRepaintEvent;

    /// <summary>
    /// This flag and the two caption flags below are set by OnPaint and ReSetText and cleared once
    /// their item is drawn; SetStatistics never sets them.
    /// </summary>
    private bool m_sensorNameNeedsRedraw;

    private bool m_defectPercentCaptionNeedsRedraw;

    private bool m_totalDefectsCaptionNeedsRedraw;

    /// <summary>
    /// PaintText uses this to erase old numbers; it is set from the same bitmap that OnPaint draws
    /// as the full background.
    /// </summary>
    private Bitmap _BackgroundBitmap;

    private PaintlessPanel _ThumbnailBorderPanel;

    private PaintlessPictureBox _ThumbnailImagePictureBox;

    private MassPictureBox _MassDisplay;

    private readonly StrDict m_text = new StrDict();

    private readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();

    public event EventHandler ThumbnailRepaint
    {
        add
        {
            ThumbnailRepaintEvent = (EventHandler) Delegate.Combine(ThumbnailRepaintEvent, value);
        }
        remove
        {
            ThumbnailRepaintEvent = (EventHandler) Delegate.Remove(ThumbnailRepaintEvent, value);
        }
    }

    /// <summary>
    /// The setter raises the redraw flag only on a real change and never lowers it, so an earlier
    /// change that has not been painted stays pending.
    /// </summary>
    private int _TotalDefects
    {
        get
        {
            return m_totalDefects;
        }
        set
        {
            bool bChanged = (_TotalDefects != value);

            m_totalDefects = value;

            if (bChanged)
            {
                m_totalDefectsNeedsRedraw = true;
            }
        }
    }

    private bool _TotalDefectsNeedsRedraw
    {
        get
        {
            return m_totalDefectsNeedsRedraw;
        }
        set
        {
            m_totalDefectsNeedsRedraw = value;
        }
    }

    private float _DefectPercent
    {
        get
        {
            return m_defectPercent;
        }
        set
        {
            bool bChanged = (_DefectPercent != value);

            m_defectPercent = value;

            if (bChanged)
            {
                m_defectPercentNeedsRedraw = true;
            }
        }
    }

    private bool _DefectPercentNeedsRedraw
    {
        get
        {
            return m_defectPercentNeedsRedraw;
        }
        set
        {
            m_defectPercentNeedsRedraw = value;
        }
    }

    public string SensorName
    {
        get
        {
            return m_sensorName;
        }
        set
        {
            // Null is stored as an empty string, so SensorName never returns null.
            if (value == null)
                value = "";

            bool bChanged = !string.Equals(value, SensorName);

            m_sensorName = value;

            if (bChanged)
            {
                m_sensorNameNeedsRedraw = true;
            }
        }
    }

    public override Cursor Cursor
    {
        get
        {
            return Misc.GUI.PCursors.Clickable();
        }
    }

    public SensorButton() : this(false)
    {
    }

    /// <summary>
    /// isMassSensor decides which of the two thumbnail children is visible; both stay inside the
    /// border panel.
    /// </summary>
    public SensorButton(bool isMassSensor) : base()
    {
        ForeColor                     =   Color.White;
        _TotalDefects                 =   0;
        _DefectPercent                =   0;
        _BackgroundBitmap             =   OverviewBitmaps.SensorButton;
        _ThumbnailBorderPanel         =   new PaintlessPanel();
        // The border panel at (8, 45), sized 124x94, holds a 120x90 image at (2, 2), which leaves
        // a two-pixel frame on every side; the mass display shares that location and size.
        _ThumbnailBorderPanel.Location = new Point(8, 45);
        _ThumbnailBorderPanel.Size     = new Size(124, 94);
        // Clicks on the frame and on either child are passed to this control's own OnMouseClick.
        _ThumbnailBorderPanel.MouseClick += Child_MouseClick;
        _ThumbnailImagePictureBox     =   new PaintlessPictureBox();
        _MassDisplay                  =   new MassPictureBox();
        _MassDisplay.drawBackground   =   true;
        _ThumbnailImagePictureBox.Location = new Point(2, 2);
        _MassDisplay.Location              = _ThumbnailImagePictureBox.Location;
        _ThumbnailImagePictureBox.Size     = new Size(120, 90);
        _MassDisplay.Size                  = _ThumbnailImagePictureBox.Size;
        _ThumbnailImagePictureBox.MouseClick += Child_MouseClick;
        _MassDisplay.MouseClick              += Child_MouseClick;
        _ThumbnailBorderPanel.Controls.Add(_ThumbnailImagePictureBox);
        _ThumbnailBorderPanel.Controls.Add(_MassDisplay);
        _ThumbnailImagePictureBox.Visible = !isMassSensor;
        _MassDisplay.Visible              = isMassSensor;
        Controls.Add(_ThumbnailBorderPanel);
        Size = new Size(131, 157);
        // SetText runs FindLayout, so the text positions exist before the first paint.
        SetText();
        m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
    }

    public void SetMassImageData(double uReject, double lReject, double uWarning, double lWarning, double massValue, Msg units, MassPictureBox.dataFormat displayFormat)
    {
        _MassDisplay.warningLimitHigh = uWarning;
        _MassDisplay.warningLimitLow  = lWarning;
        _MassDisplay.failLimitHigh    = uReject;
        _MassDisplay.failLimitLow     = lReject;
        _MassDisplay.value            = massValue;
        // The warning display follows the global WarningsOption setting, not a parameter; Refresh
        // then repaints the mass display immediately.
        _MassDisplay.showWarning      = WarningsOption._Enabled;
        _MassDisplay.ArrowState       = MassPictureBox.arrowState.linear;
        _MassDisplay.DataFormat       = displayFormat;
        _MassDisplay.units            = units;
        _MassDisplay.Refresh();
    }

    public void SaveMassBackgroundImage(int SensorIndex, bool UsePassing, bool UseFailing, bool UsingWarnings)
    {
        string strFileName = ProjectFileLocations.BuildThemesPath() + "//" + "Sensor_" + SensorIndex.ToString() + "_Background" + ".bmp";

        Image aMyImage;
        Stream       aStream;

        Assembly aAssembly = Assembly.GetExecutingAssembly();
        string   strNameSpace = "OverviewControlsLib.bck_pass.png";

        // Passing takes precedence over failing; with neither flag, warnings give the warn image
        // and otherwise the default pass image stays. For example, UsePassing false, UseFailing
        // true, UsingWarnings true with index 3 writes bckRGR_fail.png as Sensor_3_Background.bmp
        // in the themes folder.
        if (UsePassing)
            if (UsingWarnings)
                strNameSpace = "OverviewControlsLib.bckRGR_pass.png";
            else
                strNameSpace = "OverviewControlsLib.bck_pass.png";
        else if (UseFailing)
            if (UsingWarnings)
                strNameSpace = "OverviewControlsLib.bckRGR_fail.png";
            else
                strNameSpace = "OverviewControlsLib.bck_fail.png";
        else if (UsingWarnings)
            strNameSpace = "OverviewControlsLib.bck_warn.png";

        aStream   = aAssembly.GetManifestResourceStream(strNameSpace);
        aMyImage  = Image.FromStream(aStream);

        aMyImage.Save(strFileName, System.Drawing.Imaging.ImageFormat.Bmp);
    }

    /// <summary>
    /// Reading Handle creates the window handle if the control has none yet; these handles let
    /// outside code draw into the thumbnail frame and image.
    /// </summary>
    public nint GetBorderHandle()
    {
        return _ThumbnailBorderPanel.Handle;
    }

    public nint GetImageHandle()
    {
        return _ThumbnailImagePictureBox.Handle;
    }

    public void SetStatistics(int TotalParts, int TotalDefects)
    {
        // The percentage is computed in float: 5 defects out of 250 parts gives 100 * 5 / 250 =
        // 2.0, and zero parts gives 0, so there is no division by zero.
        if (TotalParts != 0)
        {
            _DefectPercent = 100f * TotalDefects / TotalParts;
        }
        else
        {
            _DefectPercent = 0;
        }

        _TotalDefects = TotalDefects;

        // Draws at once on a fresh Graphics instead of invalidating. The caption flags are cleared
        // by every earlier paint and the name is not drawn here, so usually only the changed
        // numbers are repainted.
        if (_TotalDefectsNeedsRedraw || _DefectPercentNeedsRedraw)
        {
            using (Graphics g = CreateGraphics())
            {
                PaintText(g);
            }
        }
    }

    public void SizeHeartbeat(int SensorWidth, int SensorHeight)
    {
        int aWidth, aHeight;

        aHeight = 90;
        aWidth = 120;

        // Height stays 90 and width stays 120 for a 4:3 sensor or a zero height; otherwise the
        // width follows the sensor's ratio in integer math. For example, 1280x480 gives 480 * 4 /
        // 3 = 640, not 1280, so width = 90 * 1280 / 480 = 240 and the frame becomes 244x94.
        if ((SensorWidth != (SensorHeight * 4 / 3)) && (SensorHeight != 0))
            aWidth = aHeight * SensorWidth / SensorHeight;

        _ThumbnailBorderPanel.Size = new Size(aWidth + 4, aHeight + 4);
        _ThumbnailImagePictureBox.Size = new Size(aWidth, aHeight);
        _MassDisplay.Size = _ThumbnailImagePictureBox.Size;
    }

    private void SetText()
    {
        // Keys are mapped to Str defaults; ReSetText then lays out the texts that GetText returns
        // for them.
        m_text.Clear();
        m_text.Add("@Defects", Str.Defects.Dflt);
        m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
        ReSetText();
    }

    private void ReSetText()
    {
        // When called off the GUI thread, the call is posted with BeginInvoke and returns; layout
        // and repaint happen later on the GUI thread.
        if (InvokeRequired)
        {
            // Run again on GUI thread
            BeginInvoke(new Action(ReSetText));
            return;
        }

        // Recalculate layout with new translations
        using (Graphics g = CreateGraphics())
        {
            FindLayout(g);
        }

        // Every flag is set so that the paint queued by Invalidate draws each item at its new
        // position.
        m_sensorNameNeedsRedraw = true;
        m_totalDefectsCaptionNeedsRedraw   = true;
        m_defectPercentCaptionNeedsRedraw = true;
        _TotalDefectsNeedsRedraw                = true;
        _DefectPercentNeedsRedraw              = true;
        Invalidate();
    }

    private string GetText(string sKeyFormat, params ArgBase[] args)
    {
        return m_text.GetText(sKeyFormat, args);
    }

    private void Event_LanguageSettingsChanged(object sender, EventArgs e)
    {
        ReSetText();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        try
        {
            Graphics g = e.Graphics;

            // A paint may cover the whole surface, so all flags are raised and every item is drawn
            // again over the freshly drawn background.
            m_sensorNameNeedsRedraw           = true;
            m_defectPercentCaptionNeedsRedraw = true;
            m_totalDefectsCaptionNeedsRedraw  = true;
            _DefectPercentNeedsRedraw         = true;
            _TotalDefectsNeedsRedraw          = true;
            g.DrawImage(OverviewBitmaps.SensorButton, 0, 0);
            PaintName(g);
            PaintText(g);
            // Raised after the button's own drawing on every paint, including repaints caused by
            // Invalidate.
            if (ThumbnailRepaintEvent != null)
            {
                ThumbnailRepaintEvent(this, new EventArgs());
            }
        }
        catch (Exception ex)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
            {
                throw;
            }
        }
    }

    private void PaintName(Graphics g)
    {
        if (m_sensorNameNeedsRedraw)
        {
            using (Brush fontBrush = new SolidBrush(ForeColor))
            {
                // The name is drawn at (0, 2) in ForeColor with a 28-point font; nothing limits
                // its width.
                g.DrawString(SensorName, ProjectFonts.SelmerixDefaultFont28, fontBrush, 0, 2);
            }
            m_sensorNameNeedsRedraw = false;
        }
    }

    private void FindLayout(Graphics g)
    {
        int 
            mTop = 44,
            mRight = 130;

        g.PageUnit = GraphicsUnit.Pixel;

        const float kYBorderDefault     =  9;
        const float kRightWidthDefault  = 118;
        const float kHeightDefault      = 104;

        const float kMinFontSize        =  8;

        const float kWidthIncrement     = 12;
        const float kFontDecrement      =  0.8f;

        g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

        // Value items are measured with the widest expected numbers, 10000000 and 100.000, in bold
        // at 14 points, so room is reserved for them before the captions are fitted.
        m_infoValueDefects._FontSize = 14;
        m_infoValueDefects.Measure(g, Misc.Text.Number.Format(10000000), FontStyle.Bold);

        m_infoValueDefectPercent._FontSize = 14;
        m_infoValueDefectPercent.Measure(g, Misc.Text.Number.Format(100.0, "0.000"), FontStyle.Bold);

        // The 104-pixel column minus both value heights is split equally between the two captions;
        // each caption is fitted into 118 pixels wide by that height.
        float rightHeight = kHeightDefault - (m_infoValueDefects._Height + m_infoValueDefectPercent._Height);
        rightHeight /= 2;

        using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, 14, FontStyle.Bold | FontStyle.Underline))
        {
            string sMsg = GetText("@Defects");
            string sFittedText;
            // ReduceFontSize returns a font size and a fitted text that may differ from the
            // message; the caption keeps both.
            float fontSize = Misc.GUI.LayoutHelper.ReduceFontSize(g, sMsg, font, kMinFontSize, new Size((int)kRightWidthDefault, (int)rightHeight), out sFittedText, kFontDecrement);

            // When neither the size nor the text changed, the original 14-point font measures the
            // caption; otherwise a font of the returned size does.
            bool isDifferent =
                (fontSize != font.Size) ||
                (!string.Equals(sMsg, sFittedText));


            SizeF szMeasuredText;
            if (isDifferent)
            {
                using (Font f = new Font(font.FontFamily, fontSize, font.Style))
                {
                    m_infoCaptionDefects._FontSize = f.SizeInPoints;
                    szMeasuredText      = g.MeasureString(sFittedText, f);
                }
            }
            else
            {
                m_infoCaptionDefects._FontSize = font.SizeInPoints;
                szMeasuredText      = g.MeasureString(sFittedText, font);
            }

            m_infoCaptionDefects._Text = sFittedText;
            // The same five-pixel trim as PaintItemInfo.Measure, so captions and values stack
            // alike.
            szMeasuredText.Height -= 5;

            m_infoCaptionDefects._szMeasuredText = szMeasuredText;
        }

        using (Font font = new Font(ProjectFonts.SelmerixDefaultFontFamily, 14, FontStyle.Bold | FontStyle.Underline))
        {
            string sMsg = GetText("@Defect %");

            string sFittedText;
            float fontSize = Misc.GUI.LayoutHelper.ReduceFontSize(g, sMsg, font, kMinFontSize, new Size((int)kRightWidthDefault, (int)rightHeight), out sFittedText, kFontDecrement);

            bool isDifferent =
                (fontSize != font.Size) ||
                (!string.Equals(sMsg, sFittedText))
                ;

            SizeF szMeasuredText;
            if (isDifferent)
            {
                using (Font f = new Font(font.FontFamily, fontSize, font.Style))
                {
                    szMeasuredText                           = g.MeasureString(sFittedText, f);
                    m_infoCaptionDefectPercent._FontSize = f.SizeInPoints;
                }
            }
            else
            {
                szMeasuredText                       = g.MeasureString(sFittedText, font);
                m_infoCaptionDefectPercent._FontSize = font.SizeInPoints;
            }

            szMeasuredText.Height                = szMeasuredText.Height - 5;
            m_infoCaptionDefectPercent._szMeasuredText = szMeasuredText;
            m_infoCaptionDefectPercent._Text           = sFittedText;
        }

        // Text starts at x = 130 + 12 = 142, and the wider caption must fit in 118 - 12 = 106
        // pixels; any excess moves the column left, so a 120-pixel caption gives x = 142 - 14 =
        // 128. Value widths are not considered here.
        float x = mRight + kWidthIncrement;
        {
            float rightWidth = m_infoCaptionDefects._Width;

            if (rightWidth < m_infoCaptionDefectPercent._Width)
                rightWidth = m_infoCaptionDefectPercent._Width;

            float targetWidth = kRightWidthDefault - kWidthIncrement;
            float xShrinkage = rightWidth - targetWidth;
            if (xShrinkage > 0)
            {
                x -= xShrinkage;
            }

            {
                //
                // Space the elements
                //

                float y = mTop;

                // Items stack downward from y = 44: defects caption, count, percent caption,
                // percent value, each placed at the previous item's trimmed height.
                m_infoCaptionDefects._X = x;
                m_infoCaptionDefects._Y = y;

                y += m_infoCaptionDefects._szMeasuredText.Height;

                m_infoValueDefects._X   = x;
                m_infoValueDefects._Y = y;

                y += m_infoValueDefects._szMeasuredText.Height;

                m_infoCaptionDefectPercent._X = x;
                m_infoCaptionDefectPercent._Y = y;

                y += m_infoCaptionDefectPercent._szMeasuredText.Height;

                m_infoValueDefectPercent._X   = x;
                m_infoValueDefectPercent._Y = y;

                y += m_infoValueDefectPercent._szMeasuredText.Height;

                //
                // Fill in the gap

                float maxY = mTop + kHeightDefault;
                // The column may end at 44 + 104 = 148; if the stack ends more than 9 above that,
                // the percent pair moves down to end exactly 9 above it. For example, a stack
                // ending at 120 gives yDelta = 148 - 9 - 120 = 19.
                if (y + kYBorderDefault < maxY)
                {
                    float yDelta = maxY - kYBorderDefault - y;
                    m_infoValueDefectPercent._Y += yDelta;
                    m_infoCaptionDefectPercent._Y += yDelta;
                }
            }
        }
    }

    private void PaintText(Graphics graphics)
    {
        graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

        if (m_totalDefectsCaptionNeedsRedraw)
        {
            m_infoCaptionDefects.Draw(graphics, FontStyle.Bold | FontStyle.Underline);
            m_totalDefectsCaptionNeedsRedraw = false;
        }

        if (m_defectPercentCaptionNeedsRedraw)
        {
            m_infoCaptionDefectPercent.Draw(graphics, FontStyle.Bold | FontStyle.Underline);
            m_defectPercentCaptionNeedsRedraw = false;
        }

        if (_TotalDefectsNeedsRedraw)
        {
            // The old number is erased by copying the same rectangle of the background bitmap onto
            // itself: it starts 2 below the item and is 10 wider and 2 shorter than the measured
            // text.
            if (_BackgroundBitmap != null)
            {
                PaintItemInfo pii = m_infoValueDefects;
                float         x   = pii._X;
                float         y   = pii._Y + 2;
                float         w   = pii._Width + 10;
                float         h   = pii._Height - 2;
                RectangleF    rc  = new RectangleF(x, y, w, h);
                graphics.DrawImage(_BackgroundBitmap, rc, rc, GraphicsUnit.Pixel);
            }

            // Text is set only here, from the current count, so Draw shows the latest value.
            m_infoValueDefects._Text = Misc.Text.Number.Format(_TotalDefects);
            m_infoValueDefects.Draw(graphics, FontStyle.Bold);
            _TotalDefectsNeedsRedraw = false;
        }

        if (_DefectPercentNeedsRedraw)
        {
            if (_BackgroundBitmap != null)
            {
                PaintItemInfo pii = m_infoValueDefectPercent;
                float         x   = pii._X;
                float         y   = pii._Y + 2;
                float         w   = pii._Width + 10;
                float         h   = pii._Height - 2;
                RectangleF    rc  = new RectangleF(x, y, w, h);
                graphics.DrawImage(_BackgroundBitmap, rc, rc, GraphicsUnit.Pixel);
            }

            // The percentage is formatted with the pattern "0.000" before drawing.
            m_infoValueDefectPercent._Text = Misc.Text.Number.Format(_DefectPercent, "0.000");
            m_infoValueDefectPercent.Draw(graphics, FontStyle.Bold);
            _DefectPercentNeedsRedraw = false;
        }
    }

    private void Child_MouseClick(object sender, MouseEventArgs e)
    {
        // The event args are passed unchanged, so their coordinates stay relative to the child
        // that was clicked.
        OnMouseClick(e);
    }
}
