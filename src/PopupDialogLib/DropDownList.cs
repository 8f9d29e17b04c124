/*
 * Shows a borderless, topmost popup list from which the user picks one item by clicking it.
 * Callers read SelectedIndex after the form closes. OnShown measures the item texts and checks the
 * screen space. It then either shows every row, or shows a ten-row window with a scroll strip on
 * the right edge. It also moves the form back onto the screen and, when there is no strip, clips
 * the form to a rounded region. The mouse handlers share m_Position (the first visible item) and
 * the button and drag flags. They scroll only through ChangePosition, which clamps the position
 * and repaints, and OnPaint draws the visible rows starting at m_Position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Misc.Computer;
using Screens;
using Misc.GUI;
using Misc.Exceptions;
using GUIElementsLib;
using Misc.Enumerations;

using PopupDialogLib.Properties;

namespace PopupDialogLib
{
    /// <summary>
    /// Borderless popup list for choosing one item, with a slider when the items don't fit the screen.
    /// </summary>
    public class DropDownList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Left margin, in pixels, at which item text is drawn.
        /// </summary>
        private const int TextIndent = 10;
        /// <summary>
        /// Height of each arrow button at the top and bottom of the scroll strip. It is also one
        /// third of the extra width reserved when the strip is shown.
        /// </summary>
        private const int ButtonSize = 36;
        private const int SliderWidth = 36;
        /// <summary>
        /// Corner radius of the rounded region and border arcs. It is also the padding added to the
        /// widest text when sizing the form.
        /// </summary>
        private const int Radius = 20;

        /// <summary>
        /// Maximum number of visible rows when scrolling is needed. OnShown also uses it as a pixel
        /// margin from the screen bottom.
        /// </summary>
        private const int WindowSize = 10;

        /// <summary>
        /// Starts at UseParentImage, so passing that same mode to the constructor changes no styles
        /// in the _BackgroundMode setter.
        /// </summary>
        private BackgroundMode m_backgroundMode = BackgroundMode.UseParentImage;
        /// <summary>
        /// Set only by the _ItemHeight setter; when false, OnShown takes the row height from the
        /// item image.
        /// </summary>
        private bool m_isItemHeightExplicit = false;
        /// <summary>
        /// Set once closing starts, so that the focus loss during Close does not call Close a
        /// second time.
        /// </summary>
        private bool m_closing = false;

        private System.Drawing.Image m_ItemImage;
        private int m_ItemHeight;
        /// <summary>
        /// Row under the mouse, which OnPaint highlights. It starts equal to the initial selection,
        /// and a left click in the item area copies it into m_SelectedIndex.
        /// </summary>
        private int m_ActiveIndex;
        private int m_SelectedIndex;
        private List<object> m_Items;
        private List<Color> m_itemTextColors;
        private int m_ControlWidth;

        private bool m_IsFullRound;
        /// <summary>
        /// Number of rows OnPaint draws: all items, or WindowSize when the strip is shown.
        /// </summary>
        private int m_DisplayCount;
        private bool m_ShowScroll;
        /// <summary>
        /// Index of the first visible item, kept between 0 and Count - WindowSize by
        /// ChangePosition.
        /// </summary>
        private int m_Position;
        /// <summary>
        /// Set while the top arrow is held down; the scroll back by five rows happens on mouse up
        /// or mouse leave.
        /// </summary>
        private bool m_IsDownButton;
        /// <summary>
        /// Set while the bottom arrow is held down; it scrolls forward by five rows on release or
        /// leave.
        /// </summary>
        private bool m_IsUpButton;
        private bool m_IsTracking;
        /// <summary>
        /// Mouse Y and m_Position captured when a thumb drag starts, so OnMouseMove can compute the
        /// new position from the total movement.
        /// </summary>
        private int m_StartY;
        private int m_StartPosition;
        /// <summary>
        /// Track height between the two arrows; the thumb height is its share for WindowSize out of
        /// all the items.
        /// </summary>
        private int m_BarHeight;
        private int m_SliderHeight;

        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
        }
        /// <summary>
        /// Changing the mode applies the style flags that ApplyBackgroundMode returns for it,
        /// refreshes the form and then calls OnBackgroundModeChanged. Assigning the current mode
        /// only stores it.
        /// </summary>
        public BackgroundMode _BackgroundMode
        {
            get
            {
                return m_backgroundMode;
            }
            set
            {
                bool isNew = m_backgroundMode != value;

                m_backgroundMode = value;

                if (isNew)
                {
                    SetStyle(ApplyBackgroundMode.GetSetStyles(value), true);
                    SetStyle(ApplyBackgroundMode.GetUnsetStyles(value), false);

                    UpdateStyles();
                    Refresh();

                    OnBackgroundModeChanged(value);
                }
            }
        }
        /// <summary>
        /// OnShown reads this value, so it must be set before the form is shown to override the
        /// item image height.
        /// </summary>
        public int _ItemHeight
        {
            get
            {
                return m_ItemHeight;
            }
            set
            {

                m_ItemHeight = value;
                m_isItemHeightExplicit = true;
            }
        }
        /// <summary>
        /// When true, the fit test compares the rows against the whole screen height. Otherwise it
        /// uses only the space from the form's top edge to the screen bottom.
        /// </summary>
        public bool _AllowFullHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Builds one entry per item, so each index has a color: the theme text color under Is6i,
        /// black otherwise.
        /// </summary>
        private static List<Color> MakeDefaultTextColor(IEnumerable<object> items)
        {
            List<Color> returnValue = new List<Color>();

            foreach (object theObject in items)
            {
                returnValue.Add(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : Color.Black);
            }
            return returnValue;
        }
        public DropDownList(IEnumerable<object> Items, int SelectedIndex, int ControlWidth)
            : this(Items, MakeDefaultTextColor(Items), SelectedIndex, ControlWidth)            
        { }
        public DropDownList(IEnumerable<object> Items, IEnumerable<Color> ItemTextColors, int SelectedIndex, int ControlWidth)
            : this(Items, ItemTextColors, SelectedIndex, ControlWidth, BackgroundMode.UseParentImage)
        { }
        /// <summary>
        /// encapsulates setting values for Items Collection and etc.
        /// </summary>
        public DropDownList(IEnumerable<object> Items, IEnumerable<Color> ItemTextColors, int SelectedIndex, int ControlWidth, BackgroundMode backgroundMode)
        {
            // Items and colors are copied into new lists. The selected index is stored as given,
            // with no range check.
            m_Items = new List<object>(Items);
            m_itemTextColors = new List<Color>(ItemTextColors);
            m_SelectedIndex = m_ActiveIndex = SelectedIndex;
            m_ControlWidth = ControlWidth;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;

            DoubleBuffered = true;

            StartPosition = FormStartPosition.Manual;

            // Routed through the property so that a mode other than the default applies its styles
            // now.
            this._BackgroundMode = backgroundMode;
            TopMost = true;

            m_Position = 0;
            m_IsDownButton = false;
            m_IsUpButton = false;
            m_IsTracking = false;
            m_StartY = 0;
            m_StartPosition = 0;

            // KeyPreview lets the form see key events before any child control gets them.
            KeyPreview = true;
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Print Screen is passed to Computer.NotifyPrintScreenRequest with its modifier keys,
            // and the key press is suppressed.
            if (e.KeyCode == Keys.Snapshot)
            {
                Misc.Computer.Computer.NotifyPrintScreenRequest(e.Modifiers);
                e.SuppressKeyPress = true;
            }

            base.OnKeyUp(e);
        }
        protected override void OnShown(EventArgs e)
        {
            // Fonts taller than 12 units get the XL row image; others get the LG one.
            if (Font.GetHeight() > 12f)
                m_ItemImage =
                    ThemesHelper.GetSixiImage("ComboBoxMenuItem_XL", Properties.Resources.ComboBoxMenuItem_XL);
            else
                m_ItemImage =
                    ThemesHelper.GetSixiImage("ComboBoxMenuItem_LG", Properties.Resources.ComboBoxMenuItem_LG);

            if (!m_isItemHeightExplicit)
            {
                m_ItemHeight = m_ItemImage.Height;
            }

            Graphics graphics = CreateGraphics();
            int maxTextWidth = 0;
            string itemString;
            SizeF textSize;

            // Finds the widest item text in pixels; the form is sized from this before the fit
            // test chooses between a plain list and a scrolling list.
            foreach (object theValue in m_Items)
            {
                itemString = AsString(theValue);
                textSize = graphics.MeasureString(itemString, Font);
                if (textSize.Width > maxTextWidth)
                    maxTextWidth = (int)textSize.Width;
            }
            int controlWidth;
            bool isHeightEnough;
            // Example: rows of 36 px and 12 items need 432 px. With the form's top at 400 and the
            // screen bottom at 768, only 368 px remain, so the list does not fit.
            if (_AllowFullHeight)
            {
                isHeightEnough =
                    SystemScreen.GetSystemScreen().Bounds.Height >= m_ItemHeight * m_Items.Count;
            }
            else
            {
                isHeightEnough =
                    SystemScreen.GetSystemScreen().Bounds.Bottom - Location.Y > m_ItemHeight * m_Items.Count;
            }
            if (isHeightEnough) //items can fit the screen in height, no need for slider                
            {
                m_DisplayCount = m_Items.Count;
                // Width is the larger of the widest text plus Radius and the caller's control
                // width.
                controlWidth = maxTextWidth + Radius > m_ControlWidth ? maxTextWidth + Radius : m_ControlWidth;
                Size = new Size(controlWidth, m_Items.Count * m_ItemHeight);
                m_ShowScroll = false;
            }
            else
            {
                //items can't fit the screen
                if (m_Items.Count <= WindowSize)
                {
                    //no more items than max window size, no need for slider
                    controlWidth = maxTextWidth + Radius > m_ControlWidth ? maxTextWidth + Radius : m_ControlWidth;
                    Size = new Size(controlWidth, m_Items.Count * m_ItemHeight);
                    m_DisplayCount = m_Items.Count;
                    m_ShowScroll = false;
                }
                else
                {
                    //more items than max window size, need slider
                    controlWidth = maxTextWidth + Radius + 3 * ButtonSize > m_ControlWidth ? maxTextWidth + Radius + 3 * ButtonSize : m_ControlWidth;
                    Size = new Size(controlWidth, WindowSize * m_ItemHeight);
                    m_DisplayCount = WindowSize;
                    m_ShowScroll = true;
                }
            }

            m_IsFullRound = false;
            //reset the location of the drop down list box
            //  it is not under the screen
            if (Location.Y + WindowSize + Height > SystemScreen.GetSystemScreen().Bounds.Bottom)
            {
                Location = new Point(Location.X, SystemScreen.GetSystemScreen().Bounds.Bottom - Height - WindowSize);
                m_IsFullRound = true;
            }

            //it is not out of the screen horizontally
            if (Location.X + Width > SystemScreen.GetSystemScreen().Bounds.Right)
            {
                Location = new Point(SystemScreen.GetSystemScreen().Bounds.Right - Width, Location.Y);
                m_IsFullRound = true;
            }
            // The region is built only without the scroll strip. With the strip the form stays
            // rectangular.
            if (!m_ShowScroll)
            {
                //custom painting, we don't want border drawn by default
                int side = 2 * Radius;
                int right = Width - side;
                int bottom = Height - side;
                using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    // The figure is traced clockwise from the top-right corner. Its arcs start at
                    // 270, 0, 90 and 180 degrees for the top-right, bottom-right, bottom-left and
                    // top-left corners.
                    path.StartFigure();
                    //top right
                    if (m_IsFullRound)
                    {
                        path.AddArc(right, 0, side, side, 270, 90);
                    }
                    else
                    {
                        // Without full rounding the top corners stay square: a straight top edge,
                        // then the right side down to where the bottom-right arc begins.
                        path.AddLine(0, 0, Width, 0);
                        path.AddLine(Width, 0, Width, Height - Radius);
                    }

                    //bottom right
                    path.AddArc(right, bottom, side, side, 0, 90);

                    if (m_IsFullRound)
                    {
                        //bottom left
                        path.AddArc(0, bottom, side, side, 90, 90);
                        //top left
                        path.AddArc(0, 0, side, side, 180, 90);
                    }
                    else
                    {
                        path.AddLine(Width - Radius, Height, Radius, Height);
                        path.AddArc(0, bottom, side, side, 90, 90);
                        path.AddLine(0, Height - Radius, 0, 0);
                    }

                    path.CloseFigure();
                    Region = new Region(path);
                }
            }
            else
            {
                //calculate slider
                m_BarHeight = Height - 2 * ButtonSize;
                // Example: height 360 gives a bar of 360 - 72 = 288 px. With 12 items the thumb is
                // 10 * 288 / 12 = 240 px, leaving 48 px of travel.
                m_SliderHeight = WindowSize * m_BarHeight / m_Items.Count;
            }
            base.OnShown(e);
        }
        /// <summary>
        /// Any focus loss, such as a click outside the popup, closes it and leaves the current
        /// selection as the result.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (!m_closing)
                Close();
            base.OnLostFocus(e);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            m_closing = true;
            base.OnClosing(e);
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Without the strip the whole width is the item area; with the strip it is
                    // everything left of the strip.
                    if ((!m_ShowScroll && e.X < Width) || e.X < Width - SliderWidth)
                    {
                        //if the click location is in item area, get seleced

                        if (m_ActiveIndex != -1 && m_ActiveIndex < m_Items.Count)
                        {
                            m_SelectedIndex = m_ActiveIndex;
                        }


                        Close();
                    }
                    else if (m_ShowScroll)
                    {
                        // Top arrow: it sets m_IsDownButton and draws the pressed image at once on
                        // a temporary Graphics. The scroll itself waits for mouse up.
                        if (e.Y < ButtonSize)
                        {
                            m_IsUpButton = false;
                            m_IsDownButton = true;
                            m_IsTracking = false;
                            Graphics graphics = CreateGraphics();
                            PaintDownButton(graphics, true);
                            graphics.Dispose();
                        }
                        else if (e.Y > Height - ButtonSize)
                        {
                            m_IsUpButton = true;
                            m_IsDownButton = false;
                            m_IsTracking = false;
                            Graphics graphics = CreateGraphics();
                            PaintUpButton(graphics, true);
                            graphics.Dispose();
                        }
                        else //slider part
                        {
                            m_IsUpButton = false;
                            m_IsDownButton = false;

                            // Maps the click's offset below the top arrow onto the position range.
                            // Example: 12 items, 48 px travel, click at y 60: 2 * 24 / 48 = 1.
                            int index = (m_Items.Count - WindowSize) * (e.Y - ButtonSize) / (m_BarHeight - m_SliderHeight);
                            // Thumb top for the current position, using the same formula as
                            // PaintSliderButton, so the hit test matches what is drawn.
                            int SliderTop = ButtonSize + m_Position * (m_BarHeight - m_SliderHeight) / (m_Items.Count - WindowSize);

                            // Clicking the track above or below the thumb jumps to the mapped
                            // position, clamped by ChangePosition.
                            if (e.Y < SliderTop) //above the slider
                            {
                                m_IsTracking = false;
                                ChangePosition(index);
                            }
                            else if (e.Y > SliderTop + m_SliderHeight) //below the slider
                            {
                                m_IsTracking = false;
                                ChangePosition(index);
                            }
                            else //on the slider
                            {
                                // Clicking the thumb starts a drag. OnMouseMove then measures
                                // movement from m_StartY against the thumb position saved here.
                                m_IsTracking = true;
                                m_StartY = e.Y;
                                m_StartPosition = m_Position;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Bottom arrow released: five rows forward. Example: 12 items with the
                    // position at 0 asks for 5, which ChangePosition clamps to 2.
                    if (m_IsUpButton)
                    {
                        m_IsUpButton = false;
                        ChangePosition(m_Position + 5);
                    }
                    else if (m_IsDownButton)
                    {
                        m_IsDownButton = false;
                        ChangePosition(m_Position - 5);
                    }
                    // Any left release ends a thumb drag.
                    m_IsTracking = false;
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// reset all the status related to up/down button and mouse down
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                // Leaving the form while an arrow is held still applies its five-row step, exactly
                // as a release would.
                if (m_IsUpButton)
                {
                    m_IsUpButton = false;
                    ChangePosition(m_Position + 5);
                }
                else if (m_IsDownButton)
                {
                    m_IsDownButton = false;
                    ChangePosition(m_Position - 5);
                }
                m_IsTracking = false;
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                // Dragging: the thumb top at drag start plus the mouse movement is converted back
                // to a position. Example: start 0 (top 36), movement 24 px gives (2 * 24) / 48 =
                // 1.
                if (m_IsTracking)
                {
                    //on slider
                    int SliderTop = ButtonSize + m_StartPosition * (m_BarHeight - m_SliderHeight) / (m_Items.Count - WindowSize);
                    int delta = e.Y - m_StartY;
                    int tempTop = SliderTop + delta;
                    ChangePosition((m_Items.Count - WindowSize) * (tempTop - ButtonSize) / (m_BarHeight - m_SliderHeight));
                }
                else
                {
                    if (!m_ShowScroll || e.X < Width - SliderWidth)
                    {
                        //if the mouse is in item area, get item at mouse position

                        int index;
                        // The hovered row is the first visible item plus the mouse Y divided by
                        // the row height. At or above the top edge the current row is kept.
                        if (e.Y > 0)
                            index = m_Position + e.Y / m_ItemHeight;
                        else
                            index = m_ActiveIndex;

                        // Only an in-range change repaints, so the highlight moves once per row
                        // rather than on every mouse move.
                        if (index != m_ActiveIndex && index < m_Items.Count)
                        {
                            m_ActiveIndex = index;
                            this.Invalidate();
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }

        /// <summary>
        /// make unknown object to a string
        /// </summary>
        /// <returns>the display name for enums, otherwise value's
        /// ToString method's results</returns>
        private static string AsString(object value)
        {
            // Null items show as empty text; enum values show the name that EnumGetItemDisplayName
            // returns.
            if (value == null)
                return "";
            if (value is Enum)
                return ((Enum)value).EnumGetItemDisplayName();
            return value.ToString();
        }

        /// <summary>
        /// gets the text color of the drop down list item by index
        /// </summary>
        private Color ItemTextColor(int ndx)
        {
            // Falls back to the same theme color as MakeDefaultTextColor when no list exists or
            // the index is outside it, so a shorter color list is accepted.
            if (m_itemTextColors == null)
            {
                return ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : Color.Black;
            }
            else if (0 <= ndx && ndx < m_itemTextColors.Count)
            {
                return m_itemTextColors[ndx];
            }
            else
            {
                return ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : Color.Black;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            //paint items
            int extra = 4;
            // Draws m_DisplayCount rows from m_Position. Row i on screen shows item m_Position +
            // i.
            for (int i = 0; i < m_DisplayCount; i++)
            {
                graphics.DrawImage(m_ItemImage, new Rectangle(0, i * m_ItemHeight, Width, m_ItemHeight));
                // The highlight is inset by extra pixels at top and bottom and starts 10 px from
                // the left.
                if (m_ActiveIndex == m_Position + i)
                {
                    using (SolidBrush brush = new SolidBrush(ThemesHelper.Is6i ? Color.FromArgb(191, 201, 215) : Color.White))
                    {
                        graphics.FillRectangle(brush, new Rectangle(10, i * m_ItemHeight + extra, Width - Radius, m_ItemHeight - 2 * extra));
                    }
                }
                // Under Is6i every item uses the theme text color and the per-item colors are not
                // used.
                using (SolidBrush brush = new SolidBrush(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : ItemTextColor(m_Position + i)))
                {
                    graphics.DrawString(AsString(m_Items[m_Position + i]), Font, brush, TextIndent, i * m_ItemHeight + extra);
                }
            }

            // The strip is drawn after the rows, at the right edge, with its arrows and thumb on
            // top of its fill.
            if (m_ShowScroll)
            {
                //fill the scroll bar
                using (SolidBrush brush = new SolidBrush(ProjectColors.LightBlueBackColor))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Width - SliderWidth, 0, SliderWidth, Height));
                }
                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new Rectangle(Width - SliderWidth, 0, SliderWidth - 1, Height));

                //paint buttons
                PaintUpButton(e.Graphics, false);
                PaintDownButton(e.Graphics, false);

                //paint Slider
                PaintSliderButton(e.Graphics);
            }
            //draw boundary here, to prevent the effect that when set scroll bar item index, 
            //item background covers the bounday

            //easy to use round form, otherwise need to override Paint to get round boundary
            using (Pen pen = new Pen(Color.Black, 3))
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
                //bottom left and bottom right
                if (!m_ShowScroll)
                {
                    // The bottom arcs are drawn over the square border so the outline follows the
                    // rounded region. The top arcs are drawn only when full rounding is on.
                    e.Graphics.DrawArc(pen, new Rectangle(0, Height - Radius * 2 - 1, Radius * 2, Radius * 2), 90, 90);
                    e.Graphics.DrawArc(pen, new Rectangle(Width - Radius * 2 - 1, Height - Radius * 2 - 1, Radius * 2, Radius * 2), 0, 90);

                    if (m_IsFullRound)
                    {
                        //top left
                        e.Graphics.DrawArc(pen, new Rectangle(0, 0, Radius * 2, Radius * 2), 180, 90);
                        //top right
                        e.Graphics.DrawArc(pen, new Rectangle(Width - Radius * 2 - 1, 0, Radius * 2, Radius * 2), 270, 90);
                    }
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // In UseParentImage mode no background is painted, so OnPaint alone fills the form.
            if (_BackgroundMode != BackgroundMode.UseParentImage)
            {
                base.OnPaintBackground(e);
            }
        }

        private void PaintSliderButton(Graphics graphics)
        {
            // The thumb moves across m_BarHeight - m_SliderHeight pixels in proportion to the
            // position. Example: position 2 of 2 with 48 px travel puts its top at 36 + 48 = 84.
            int top = ButtonSize + m_Position * (m_BarHeight - m_SliderHeight) / (m_Items.Count - WindowSize);
            graphics.DrawImage(ThemesHelper.GetSixiImage("CPSliderButton", Resources.CPSliderButton),
                new Rectangle(Width - SliderWidth, top, SliderWidth, m_SliderHeight));

            graphics.DrawRectangle(System.Drawing.Pens.Black,
                new Rectangle(Width - SliderWidth, top, SliderWidth - 1, m_SliderHeight - 1));
        }
        /// <summary>
        /// Draws the top arrow of the strip with the CPSliderUp images. The pressed form pairs with
        /// m_IsDownButton.
        /// </summary>
        private void PaintDownButton(Graphics graphics, bool IsDown)
        {
            if (IsDown)
            {
                graphics.DrawImage(ThemesHelper.GetSixiImage("CPSliderUp_pressed", Resources.CPSliderUp_pressed), new Rectangle(Width - SliderWidth, 0, ButtonSize, ButtonSize));
            }
            else
            {
                graphics.DrawImage(ThemesHelper.GetSixiImage("CPSliderUp", Resources.CPSliderUp), new Rectangle(Width - SliderWidth, 0, ButtonSize, ButtonSize));
            }
        }
        /// <summary>
        /// Draws the bottom arrow with the CPSliderDown images. The pressed form pairs with
        /// m_IsUpButton.
        /// </summary>
        private void PaintUpButton(Graphics graphics, bool IsDown)
        {
            if (IsDown)
            {
                graphics.DrawImage(ThemesHelper.GetSixiImage("CPSliderDown_pressed", Resources.CPSliderDown_pressed), new Rectangle(Width - SliderWidth, Height - ButtonSize, ButtonSize, ButtonSize));
            }
            else
            {
                graphics.DrawImage(ThemesHelper.GetSixiImage("CPSliderDown", Resources.CPSliderDown), new Rectangle(Width - SliderWidth, Height - ButtonSize, ButtonSize, ButtonSize));
            }
        }
        /// <summary>
        /// Clamps the request to 0 through Count - WindowSize and repaints. The comparison uses the
        /// unclamped value, so a request that clamps back to the current position still repaints.
        /// </summary>
        private void ChangePosition(int value)
        {
            if (value != m_Position)
            {
                if (value < 0)
                    m_Position = 0;
                else if (value > m_Items.Count - WindowSize)
                    m_Position = m_Items.Count - WindowSize;
                else
                    m_Position = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Empty hook for subclasses, called by the _BackgroundMode setter only after a real change
        /// has been applied and refreshed.
        /// </summary>
        protected virtual void OnBackgroundModeChanged(BackgroundMode newMode)
        {
        }
    }
}
