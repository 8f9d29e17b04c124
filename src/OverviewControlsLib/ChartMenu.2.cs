/*
 * A TransMenu whose item list, selected index and text all go straight to its Items collection. It
 * answers true for _AllowNull and false for _Exclusive. The constructor fixes a 193 by 33 size,
 * the login bitmaps for the up and pressed states, and a 16-point font.
 */
using System.Windows.Forms;

namespace OverviewControlsLib;

public class ChartMenu : TransMenu
{
    protected override bool _AllowNull
    {
        get
        {
            return true;
        }
    }

    protected override bool _Exclusive
    {
        get
        {
            return false;
        }
    }

    public void AddMenuItem(string s)
    {
        Items.Add(s);
    }

    public void ClearMenuItems()
    {
        Items.Clear();
    }

    public int SelectedMenuItem
    {
        get
        {
            return Items._SelectedIndex;
        }
        set
        {
            Items._SelectedIndex = value;
        }
    }

    public override string Text
    {
        get
        {
            return Items.ToString() ?? "";
        }
        set
        {
        }
    }

    public ChartMenu()
    {
        Width                  = 193;
        Height                 = 33;
        m_UnpressedImage = OverviewBitmaps.Login;
        m_PressedImage   = OverviewBitmaps.Login_pressed;
        Font                 = GUIElementsLib.ProjectFonts.SelmerixDefaultFont16;
    }
}
