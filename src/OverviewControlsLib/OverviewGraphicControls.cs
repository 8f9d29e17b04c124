/*
 * Two WinForms controls that draw slices of one shared background bitmap so they blend into
 * whatever sits behind them. WalkByGraphic blits that background, draws a base image, then lays a
 * yellow or red overlay over it for each group according to the group's status. When the control
 * is a specific height it also draws leader lines, group names and percentages. A left click
 * hit-tests the red overlays and raises GroupSelected. TransPanel paints only the background
 * slice, offset by its location, and hands the same bitmap handle to popup dialogs through
 * IBackground. Callers set the group count, images and line points before painting; all per-group
 * arrays have 16 slots.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selmerix.Localization;

using Environment;
using GUIElementsLib;
using Misc.GUI;
using ImageLib;

namespace OverviewControlsLib
{
    // **********************************************************************
    // WalkByGroupImage
    // **********************************************************************

    #region WalkByGroupImage

    public class WalkByGraphic : Control
    {
        /// <summary>
        /// Raised only after a left click lands on an opaque pixel of some group's red image;
        /// handlers read SelectedGroup to learn which group was hit.
        /// </summary>
        public event EventHandler GroupSelected;

        /// <summary>
        /// Added to the control's Location to choose the source rectangle in the shared background,
        /// so the blitted slice lines up with the pixels behind the control.
        /// </summary>
        Int32 _OffsetX;
        Int32 _OffsetY;

        public void SetOffset(Int32 x, Int32 y)
        {
            _OffsetX = x;
            _OffsetY = y;
            Invalidate();
        }

        private Bitmap _GreenImage;
        private Bitmap[] _YellowGroupImage;
        private Bitmap[] _RedGroupImage;
        private Int32 _NumberOfGroups;
        /// <summary>
        /// Bounds the loops in painting, labelling and hit-testing, and the index checks in the
        /// status and name accessors. Defaults to 1.
        /// </summary>
        public Int32 NumberOfGroups
        {
            get
            {
                return _NumberOfGroups;
            }
            set
            {
                _NumberOfGroups = value;
            }
        }

        /// <summary>
        /// A NG_NONE image is the single base image, and GroupIndex is ignored for it. Calibrating
        /// images go to the yellow slot and alarm images to the red slot. Indices outside 0..15 and
        /// any other status are silently ignored.
        /// </summary>
        public void SetImage(GroupStatusType Status, Int32 GroupIndex, Bitmap ImageBitmap)
        {
            switch (Status)
            {
                case GroupStatusType.NG_NONE:

                    _GreenImage = ImageBitmap;
                    break;

                case GroupStatusType.NG_CALIBRATING:

                    if (GroupIndex >= 0)
                    {
                        if (GroupIndex < 16)
                        {
                            _YellowGroupImage[GroupIndex] = ImageBitmap;
                        }
                    }
                    break;

                case GroupStatusType.NG_ALARM:

                    if (GroupIndex >= 0)
                    {
                        if (GroupIndex < 16)
                        {
                            _RedGroupImage[GroupIndex] = ImageBitmap;
                        }
                    }
                    break;
            }
        }

        private Point[] _StartPoint;
        private Point[] _BreakPoint;

        /// <summary>
        /// There is no range check here, so an index outside 0..15 throws IndexOutOfRangeException.
        /// </summary>
        public void SetLinePoints(Int32 GroupIndex, Point StartPoint, Point BreakPoint)
        {
            _StartPoint[GroupIndex] = StartPoint;
            _BreakPoint[GroupIndex] = BreakPoint;
        }

        private GroupStatusType[] _GroupStatus;
        private String[] _GroupName;
        private Single[] _GroupPercent;
        private Int32 _SelectedGroup;

        /// <summary>
        /// Out-of-range indices are ignored. There is no Invalidate, so the new status shows on the
        /// next paint.
        /// </summary>
        public void SetGroupStatus(Int32 GroupIndex, GroupStatusType Status, Single Percent)
        {
            if (GroupIndex >= 0)
            {
                if (GroupIndex < _NumberOfGroups)
                {
                    _GroupStatus[GroupIndex] = Status;
                    _GroupPercent[GroupIndex] = Percent;
                }
            }
        }
        /// <summary>
        /// Returns NG_NONE for an index outside 0..NumberOfGroups-1.
        /// </summary>
        public GroupStatusType GetGroupStatus(Int32 GroupIndex)
        {
            if (GroupIndex >= 0)
            {
                if (GroupIndex < _NumberOfGroups)
                {
                    return _GroupStatus[GroupIndex];
                }
            }
            return GroupStatusType.NG_NONE;
        }

        public void SetGroupName(Int32 GroupIndex, String Name)
        {
            if (GroupIndex >= 0)
            {
                if (GroupIndex < _NumberOfGroups)
                {
                    _GroupName[GroupIndex] = Name;
                }
            }
        }
        /// <summary>
        /// Returns an empty string for an index outside the current group count.
        /// </summary>
        public String GetGroupName(Int32 GroupIndex)
        {
            if (GroupIndex >= 0)
            {
                if (GroupIndex < _NumberOfGroups)
                {
                    return _GroupName[GroupIndex];
                }
            }
            return "";
        }

        /// <summary>
        /// Stays -1 until a click hits a group, and is reset to -1 by any left click that hits
        /// none.
        /// </summary>
        public Int32 SelectedGroup // *NOTE -> GroupIndex
        {
            get
            {
                return _SelectedGroup;
            }
        }

        // TEXT
        readonly StrDict m_text = new StrDict();
        readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();
        // end TEXT

        public WalkByGraphic()
        {
            // Opaque plus AllPaintingInWmPaint, together with the empty OnPaintBackground, leaves
            // OnPaint alone to cover the whole client area, starting with the background blit.
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

            _OffsetX = 0;
            _OffsetY = 0;

            _NumberOfGroups = 1;
            _SelectedGroup = -1;

            _GroupStatus = new GroupStatusType[16];
            _GroupName = new String[16];
            _GroupPercent = new Single[16];

            _YellowGroupImage = new Bitmap[16];
            _RedGroupImage = new Bitmap[16];

            for (Int32 i = 0; i < 16; i++)
            {
                _GroupPercent[i] = 0;
                _GroupStatus[i] = GroupStatusType.NG_NONE;
            }

            for (Int32 i = 0; i < 16; i++)
            {
                _RedGroupImage[i] = null;
                _YellowGroupImage[i] = null;
            }

            _StartPoint = new Point[16];
            _BreakPoint = new Point[16];

            // TEXT
            SetText();
            // On every language change ReSetText overwrites all 16 names, replacing any names set
            // through SetGroupName.
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
            // end TEXT
        }

        // TEXT
        void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            this.ReSetText();
        }
        void SetText()
        {
            m_text.Clear();
            // Registers the format key against its localized string index; GetText later resolves
            // it with an argument.
            m_text.Add("@Group {0}", Str.Group_R0.Index);

            ReSetText();
        }
        void ReSetText()
        {
            // When called off the control's thread, it reposts itself through BeginInvoke so the
            // name updates and Invalidate run on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action(this.ReSetText));
                return;
            }

            for (Int32 i = 0; i < 16; ++i)
                _GroupName[i] = this.GetText("@Group {0}", i + 1);

            this.Invalidate();
        }

        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        // end TEXT


        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left)
            {
                _SelectedGroup = -1;

                // Clicks are clamped into each red image's bounds; for example, X=500 on a
                // 400-wide image tests column 399. A group is picked only when that pixel's alpha
                // is 255, and the first matching index wins. Red images define the hit area
                // whatever the group's current status is.
                for (Int32 i = 0; i < _NumberOfGroups; i++)
                {
                    try
                    {
                        Int32 X = e.X;
                        if (X >= _RedGroupImage[i].Width)
                        {
                            X = _RedGroupImage[i].Width - 1;
                        }
                        if (X < 0)
                        {
                            X = 0;
                        }
                        Int32 Y = e.Y;
                        if (Y >= _RedGroupImage[i].Height)
                        {
                            Y = _RedGroupImage[i].Height - 1;
                        }
                        if (Y < 0)
                        {
                            Y = 0;
                        }

                        if (_RedGroupImage[i].GetPixel(X, Y).A == 255)
                        {
                            _SelectedGroup = i;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, such as one from an empty image slot, goes to the
                        // handler. It is rethrown only if the handler returns true; otherwise the
                        // loop moves on to the next group.
                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                        {
                            throw;
                        }
                    }
                }

                if (_SelectedGroup != -1)
                {
                    if (GroupSelected != null)
                    {
                        GroupSelected(this, new EventArgs());
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // paint the background depending on local or remote
            IntPtr hdc = e.Graphics.GetHdc();
            // The HDC is released before any GDI+ drawing, because the Graphics object cannot be
            // drawn on while its HDC is held.
            IntPtr hdcMem = GDI.CreateCompatibleDC(hdc);
            GDI.SelectObject(hdcMem, ImageLib.Bitmaps.hUniversal_Background);
            GDI.BitBlt(hdc, 0, 0, this.Width, this.Height, hdcMem, this.Location.X + _OffsetX, this.Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY);
            GDI.DeleteDC(hdcMem);
            e.Graphics.ReleaseHdc();

            // Layering order is base image first, then each calibrating or alarm group's overlay.
            // Groups with any other status add nothing.
            if (_GreenImage != null)
            {
                e.Graphics.DrawImage(_GreenImage, 0, 0);
            }
            for (Int32 i = 0; i < _NumberOfGroups; i++)
            {
                switch (_GroupStatus[i])
                {
                    case GroupStatusType.NG_CALIBRATING:

                        if (_YellowGroupImage[i] != null)
                        {
                            e.Graphics.DrawImage(_YellowGroupImage[i], 0, 0);
                        }
                        break;

                    case GroupStatusType.NG_ALARM:
                        if (_RedGroupImage[i] != null)
                        {
                            e.Graphics.DrawImage(_RedGroupImage[i], 0, 0);
                        }
                        break;
                }
            }

            // Labels are drawn only when the control height is exactly 385 pixels.
            if (this.Height == 385)
            {
                PaintLabels(e.Graphics);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        private void PaintLabels(Graphics graphics)
        {
            this.SuspendLayout();

            // Rows are 24 pixels apart for more than 8 groups, otherwise 48. For example, 10
            // groups place rows at y=0,24,...,216.
            Int32 deltaY = (_NumberOfGroups > 8 ? 24 : 48);

            Font font = ProjectFonts.SelmerixDefaultFont16;

            // calculate the width of the group names
            Single nameWidth = 0;
            // The widest name sets where the percent column starts, so percentages line up across
            // rows.
            for (Int32 i = 0; i < _NumberOfGroups; i++)
            {
                Single stringWidth = graphics.MeasureString(_GroupName[i], font).Width;
                if (stringWidth > nameWidth)
                {
                    nameWidth = stringWidth;
                }
            }

            // paint the text in the margin
            using (Brush textBrush = new SolidBrush(ThemesHelper.PelbezoBlueText))
            {
                string space = Selmerix.Localization.TextHelper.Space;
                for (Int32 i = 0; i < _NumberOfGroups; i++)
                {
                    using (Pen pen = new Pen(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : Color.Black, 2))
                    {
                        graphics.DrawLine(pen, _StartPoint[i], _BreakPoint[i]);
                        // Each leader runs from the start point to the break point, then to x=390
                        // at 16 pixels below the row top, just left of the text at x=400. For
                        // example, i=2 with deltaY 48 ends at (390,112), next to text drawn at
                        // y=96.
                        graphics.DrawLine(pen, _BreakPoint[i], new Point(390, 16 + i * deltaY));
                    }
                    graphics.DrawString(_GroupName[i], font, ThemesHelper.Is6i ? textBrush : Brushes.Black, 400, 0 + i * deltaY);

                    // ** PERCENT **
                    String groupPercentText = Selmerix.Localization.TextHelper.SurroundWith_Parens(space + Misc.Text.Number.Format(_GroupPercent[i], "0.000") + space);
                    using (StringFormat stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = StringAlignment.Far;
                        stringFormat.LineAlignment = StringAlignment.Near;
                        // The text is right-aligned in a 120-wide box that starts after the widest
                        // name, so the right edges align.
                        graphics.DrawString(groupPercentText, font, ThemesHelper.Is6i ? textBrush : Brushes.Black, new RectangleF(400 + nameWidth, 0 + i * deltaY, 120, deltaY), stringFormat);
                    }
                }
            }

            this.ResumeLayout();
        }
    }
    #endregion WalkByGroupImage

    #region TransPanel

    /// <summary>
    /// A panel that looks transparent by copying the matching slice of the shared background
    /// instead of filling with BackColor.
    /// </summary>
    public class TransPanel :
        Panel,
        PopupDialogLib.IBackground
    {
		#region vars (protected)

		protected int _OffsetX, _OffsetY;

		#endregion vars (protected)


		#region vars (private)

        /// <summary>
        /// Set by the first background paint outside diagnostics mode. SetOffset invalidates only
        /// once this is true.
        /// </summary>
        private bool _IsPainted;


        /// <summary>
        /// Used only while the diagnostics-colour switch is on; it replaces the background blit.
        /// </summary>
        public Color? _DebugBackColor { get; set; }
		#endregion vars (private)



        public void SetOffset(Int32 x, Int32 y)
        {
            // Only a real change repaints, so repeated identical calls cost nothing.
            Boolean change = x != _OffsetX || y != _OffsetY;
            if (change)
            {
                _OffsetX = x;
                _OffsetY = y;
                if (_IsPainted)
                {
                    Invalidate();
                }
            }
        }


		#region ctor

        public TransPanel()
        {
            _OffsetX = 0;
            _OffsetY = 0;
            _IsPainted = false;
        }

		#endregion ctor


        /// <summary>
        /// Draws the background at once through CreateGraphics, without waiting for a paint
        /// message. Only the background is redrawn, not the child controls.
        /// </summary>
        public void ForceRepaint()
        {
            using (Graphics graphics = CreateGraphics())
            {
                PaintBackground(graphics);
            }
        }


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            this.PaintBackground(e.Graphics);
        }


        private void PaintBackground(Graphics graphics)
        {
            if (_DebugBackColor != null && Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
            {
                // In diagnostics mode the panel is filled with the debug colour and _IsPainted is
                // left unchanged.
                using (Brush brush = new SolidBrush(_DebugBackColor.Value))
                    graphics.FillRectangle(brush, this.Bounds);
            }
            else
            {
                if (ImageLib.Bitmaps.Universal_Background != null)
                {
                    // paint according to local or remote
                    IntPtr hdc = graphics.GetHdc();

                    IntPtr hdcMem = GDI.CreateCompatibleDC(hdc);
                    // The previous object is saved and reselected before DeleteDC, so the shared
                    // bitmap is not still selected when the DC is deleted.
                    IntPtr oldhObject = GDI.SelectObject(hdcMem, ImageLib.Bitmaps.hUniversal_Background);

                    GDI.BitBlt(hdc, 0, 0,
                        this.Width, this.Height,
                        hdcMem,
                        this.Location.X + _OffsetX, this.Location.Y + _OffsetY,
                        GDI.TernaryRasterOperations.SRCCOPY
                    );

                    GDI.SelectObject(hdcMem, oldhObject);
                    GDI.DeleteDC(hdcMem);

                    graphics.ReleaseHdc();
                }
                // Set even when the background bitmap is null, so later offset changes will
                // invalidate.
                _IsPainted = true;
            }
        }
        #region PopupDialogLib.IBackground member
        /// <summary>
        /// Gives popup dialogs the same shared background handle this panel blits from.
        /// </summary>
        IntPtr PopupDialogLib.IBackground.GetBackgroundBitmap()
        {
            return ImageLib.Bitmaps.hUniversal_Background;
        }
        #endregion
    }

    #endregion TransPanel
}
