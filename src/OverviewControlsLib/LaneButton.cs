/*
 * A label-based lane button with three sizes, each of which sets the size, font and background
 * bitmap together. A left mouse press swaps in the pressed bitmap and sets a flag. Mouse up, or
 * leaving the control, restores the normal bitmap and raises ButtonPressed, but only while that
 * flag is set. UpdateAlarmState switches between an alarm look (a gradient bitmap rebuilt on every
 * resize plus an upper-case translated alarm word) and the normal look with the stored lane name.
 * Language changes re-translate that word on the GUI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;

namespace OverviewControlsLib;

public class LaneButton : BitmapLabel
{
    public enum ButtonSizes
    {
        Small,
        Medium,
        Large
    }

    private EventHandler ButtonPressedEvent;

    /// <summary>
    /// Set by a left press and cleared by OnUp; a mouse up or leave without a prior press therefore
    /// raises nothing.
    /// </summary>
    private bool _MouseIsDown;

    private ButtonSizes _ButtonSize;

    /// <summary>
    /// A vertical gradient the size of the control, rebuilt in OnResize and shown while the alarm
    /// flashes.
    /// </summary>
    private Bitmap _AlarmBitmap;

    private readonly Dictionary<string, string> m_text = new Dictionary<string, string>();

    private readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();

    /// <summary>
    /// The lane name is kept apart from Text, because Text is overwritten with the alarm word and
    /// is put back from here by UpdateAlarmState(false).
    /// </summary>
    private string _LaneText;

    public string LaneName
    {
        set
        {
            Text     = value;
            _LaneText = value;
        }
    }

    public ButtonSizes ButtonSize
    {
        get
        {
            return _ButtonSize;
        }
        set
        {
            _ButtonSize = value;
            // Small, Medium and Large pair 182x37, 242x49 and 324x67 with 20, 28 and 36 point
            // fonts; a changed Size also rebuilds the alarm bitmap through OnResize.
            switch (value)
            {
                case ButtonSizes.Small:
                    Size            = new Size(182, 37);
                    Font            = GUIElementsLib.ProjectFonts.SelmerixDefaultFont20;
                    BackgroundImage = OverviewBitmaps.LaneButton_SM;
                    break;
                case ButtonSizes.Medium:
                    Size            = new Size(242, 49);
                    Font            = GUIElementsLib.ProjectFonts.SelmerixDefaultFont28;
                    BackgroundImage = OverviewBitmaps.LaneButton_MD;
                    break;
                case ButtonSizes.Large:
                    Size            = new Size(324, 67);
                    BackgroundImage = OverviewBitmaps.LaneButton_LG;
                    Font            = GUIElementsLib.ProjectFonts.SelmerixDefaultFont36;
                    break;
            }
        }
    }

    public event EventHandler ButtonPressed
    {
        add
        {
            ButtonPressedEvent = (EventHandler) Delegate.Combine(ButtonPressedEvent, value);
        }
        remove
        {
            ButtonPressedEvent = (EventHandler) Delegate.Remove(ButtonPressedEvent, value);
        }
    }

    public LaneButton()
    {
        _MouseIsDown                  =   false;
        // Applying Large here sets the size, font and bitmap first; the Size change runs OnResize,
        // so _AlarmBitmap exists from construction on.
        ButtonSize                    =   ButtonSizes.Large;
        AutoSize                      =   false;
        TextAlign                     =   ContentAlignment.MiddleCenter;
        ForeColor                     =   Color.White;
        Text                          =   "Lane 1";
        // Fills m_text before the language listener is hooked, so the alarm word is already
        // translated when the button is built.
        SetText();
        m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
    }

    private void Event_LanguageSettingsChanged(object sender, EventArgs e)
    {
        ReSetText();
    }

    private void SetText()
    {
        m_text.Clear();
        m_text.Add("@Alarm_CAPS",    "@Alarm_CAPS");
        ReSetText();
    }

    private void ReSetText()
    {
        // When called off the GUI thread, the work is posted with BeginInvoke and this call
        // returns at once; the text then changes later on the GUI thread.
        if (InvokeRequired)
        {
            // Run again on GUI thread
            BeginInvoke(new Action(ReSetText));
            return;
        }

        // The translated, upper-cased alarm word replaces the entry's value; Text picks it up only
        // on the next UpdateAlarmState(true).
        m_text["@Alarm_CAPS"] = TextHelper.ToUpper(Msg.F(Str.Alarm.Notify).ToTranslatedString());

        Invalidate();
    }

    private string GetText(string sKeyFormat, params object[] args)
    {
        return TextHelper.Format(m_text, sKeyFormat, args);
    }

    /// <summary>
    /// The getter ignores any assigned cursor and always gives the clickable one.
    /// </summary>
    public override Cursor Cursor
    {
        get
        {
            return Misc.GUI.PCursors.Clickable();
        }
    }

    /// <summary>
    /// true shows the alarm gradient with the alarm word; false restores the bitmap for the current
    /// size and the lane name, even if no alarm was shown.
    /// </summary>
    public void UpdateAlarmState(bool FlashAlarm)
    {
        if (FlashAlarm)
        {
            BackgroundImage = (Image) _AlarmBitmap;
            Text            = GetText("@Alarm_CAPS");

            return;
        }

        switch (_ButtonSize)
        {
            case ButtonSizes.Small:
                BackgroundImage = OverviewBitmaps.LaneButton_SM;
                break;
            case ButtonSizes.Medium:
                BackgroundImage = OverviewBitmaps.LaneButton_MD;
                break;
            case ButtonSizes.Large:
                BackgroundImage = OverviewBitmaps.LaneButton_LG;
                break;
        }

        Text = _LaneText;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        try
        {
            // Only the left button gives the pressed look and arms the press; other buttons change
            // nothing.
            if (e.Button == MouseButtons.Left)
            {
                switch (_ButtonSize)
                {
                    case ButtonSizes.Small:
                        BackgroundImage = OverviewBitmaps.LaneButton_SM_pressed;
                        break;
                    case ButtonSizes.Medium:
                        BackgroundImage = OverviewBitmaps.LaneButton_MD_pressed;
                        break;
                    case ButtonSizes.Large:
                        BackgroundImage = OverviewBitmaps.LaneButton_LG_pressed;
                        break;
                }

                _MouseIsDown = true;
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

    protected override void OnMouseUp(MouseEventArgs e)
    {
        try
        {
            OnUp();
        }
        catch (Exception ex)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
            {
                throw;
            }
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        try
        {
            // Leaving the control during a press runs the same path as releasing, so ButtonPressed
            // is raised on leave too.
            OnUp();
        }
        catch (Exception ex)
        {
            if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
            {
                throw;
            }
        }
    }

    protected override void OnResize(EventArgs eventargs)
    {
        base.OnResize(eventargs);

        // The gradient runs from ErrorBackColor at the top to ErrorBackFadeColor at the bottom,
        // across the client rectangle.
        System.Drawing.Drawing2D.LinearGradientBrush   aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, GUIElementsLib.ProjectColors.ErrorBackColor, GUIElementsLib.ProjectColors.ErrorBackFadeColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        _AlarmBitmap = new Bitmap(Width, Height);

        Graphics aGraphics = Graphics.FromImage(_AlarmBitmap);

        aGraphics.FillRectangle(aBrush, new Rectangle(0, 0, Width, Height));
        aGraphics.Dispose();
        aBrush.Dispose();
    }

    private void OnUp()
    {
        // The flag is cleared before the event is raised, so a second up or leave after one press
        // raises nothing.
        if (_MouseIsDown)
        {
            switch (_ButtonSize)
            {
                case ButtonSizes.Small:
                    BackgroundImage = OverviewBitmaps.LaneButton_SM;
                    break;
                case ButtonSizes.Medium:
                    BackgroundImage = OverviewBitmaps.LaneButton_MD;
                    break;
                case ButtonSizes.Large:
                    BackgroundImage = OverviewBitmaps.LaneButton_LG;
                    break;
            }

            _MouseIsDown = false;
            if (ButtonPressedEvent != null)
            {
                ButtonPressedEvent(this, new EventArgs());
            }
        }
    }
}
