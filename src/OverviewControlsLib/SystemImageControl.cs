/*
 * Shows a thumbnail image inside a bordered panel, with a row of clickable sensor tabs below the
 * border and a cycle tab in the strip above it, all drawn from bitmaps in one of four fixed
 * layouts. Setting ControlSize positions the two child panels, and the painting and hit-testing
 * code repeat the same per-size pixel geometry. A left press records the tab under the cursor in
 * _PressedTab and redraws it pressed. Mouse up or leave then calls ReleaseTab, which may move that
 * tab into _ActiveTab and raise DisplaySelectionChange. OnPaint redraws the tabs and then raises
 * ThumbnailRepaintNeeded so subscribers can draw the thumbnail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Timers;
using Microsoft.Win32;
using IntellispecResources;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using PopupDialogLib;
using Misc.GUI;

namespace OverviewControlsLib
{
  public class SystemImageControl : TransPanel
  {
    /// <summary>
    /// Control sizes
    /// </summary>
    public enum ControlSizes
    {
      /// <summary>
      /// Pelbezo_LG is value 0, so default(ControlSizes) is Pelbezo_LG, although the constructor
      /// sets Large.
      /// </summary>
      Pelbezo_LG,
      Small,
      Medium,
      Large,
      // The names System_Overview (051) gives them: the 6i theme's size, up to three lanes, seven lanes or more.
      Standard = Pelbezo_LG, SmallLandscape = Large, SmallPortrait = Small
    }

    /// <summary>
    /// ThumbnailRepaintNeeded is fired when the thumbnail needs to be repainted.
    /// </summary>
    public event EventHandler ThumbnailRepaintNeeded;

    /// <summary>
    /// Marker stored in _PressedTab and _ActiveTab to mean the cycle tab rather than a sensor
    /// index. When _ActiveTab holds it, the cycle tab is drawn lit and the sensor at
    /// _ActiveCycleTab is lit as well.
    /// </summary>
    public const int CycleMode = 99;
    public event EventHandler DisplaySelectionChange;

    /// <summary>
    /// Outer child panel that carries the size-specific backdrop image and hosts the thumbnail
    /// panel. Its bottom edge is where the sensor tab row begins.
    /// </summary>
    public PaintlessPanel _ThumbnailBorder;
    public PopupDialogLib.PaintlessImagePanel _ThumbnailImage;
    /// <summary>
    /// Written directly by the ControlSize setter. Assigning this field bypasses the layout code,
    /// so the panels are not moved or resized.
    /// </summary>
    public SystemImageControl.ControlSizes _ControlSize;
    private int _NumberOfSensors;
    private int _ActiveTab;
    /// <summary>
    /// -1 means no tab is held down. Otherwise it holds a sensor index or CycleMode until
    /// ReleaseTab clears it.
    /// </summary>
    private int _PressedTab;
    /// <summary>
    /// Index of the sensor drawn lit while _ActiveTab is CycleMode. It is set by
    /// ShowCycledSensorTab, and a cycle-tab press in the Small and Medium layouts resets it to 0.
    /// </summary>
    private int _ActiveCycleTab;

    public SystemImageControl.ControlSizes ControlSize
    {
      get { return _ControlSize; }

      set
      {
        // The field is stored before the layout switch because the paint and hit-test methods read
        // _ControlSize rather than the panel sizes.
        _ControlSize = value;

        // Each layout puts the border just below a strip that holds the cycle tab, and the
        // border's bottom edge is the top of the tab row. For Small, the tab row starts at y = 10
        // + 102 = 112, and the control height of 122 leaves a 10-pixel row.
        switch (value)
        {
          case ControlSizes.Small:
            {
              Size = new Size(133, 122);
              this._ThumbnailBorder.BackgroundImage = ThemesHelper.GetSixiImage("ImageBackdrop_SM",
                OverviewBitmaps.ImageBackdrop_SM);
              this._ThumbnailBorder.Location = new Point(0, 10);
              this._ThumbnailBorder.Size = new Size(133, 102);
              this._ThumbnailImage.Location = new Point(5, 5);
              this._ThumbnailImage.Size = new Size(123, 92);
              break;
            }

          case ControlSizes.Medium:
          // Medium shares the default label, so any value outside the enum gets the Medium layout.
          default:
            {
              Size = new Size(158, 147);
              this._ThumbnailBorder.BackgroundImage = ThemesHelper.GetSixiImage("ImageBackdrop_MD",
                OverviewBitmaps.ImageBackdrop_MD);
              this._ThumbnailBorder.Location = new Point(0, 13);
              this._ThumbnailBorder.Size = new Size(158, 121);
              this._ThumbnailImage.Location = new Point(5, 5);
              this._ThumbnailImage.Size = new Size(148, 111);
              break;
            }

          case ControlSizes.Pelbezo_LG:
            {
              Size = new Size(236, 220);
              this._ThumbnailBorder.BackgroundImage = ThemesHelper.GetSixiImage("ImageBackdrop_LG",
                OverviewBitmaps.ImageBackdrop_LG);
              this._ThumbnailBorder.Location = new Point(0, 13);
              this._ThumbnailBorder.Size = new Size(236, 179);
              this._ThumbnailImage.Location = new Point(7, 6);
              this._ThumbnailImage.Size = new Size(224, 168);
              break;
            }

          case ControlSizes.Large:
            {
              Size = new Size(315, 292);
              // Pelbezo_LG and Large both use the LG backdrop image, stretched to a different
              // border size.
              this._ThumbnailBorder.BackgroundImage = ThemesHelper.GetSixiImage("ImageBackdrop_LG",
                OverviewBitmaps.ImageBackdrop_LG);
              // The Large border starts at y 27, so the tab row begins at 27 + 237 = 264, the same
              // y that the Large paint and hit-test code use.
              this._ThumbnailBorder.Location = new Point(0, 27);
              this._ThumbnailBorder.Size = new Size(315, 237);
              this._ThumbnailImage.Location = new Point(7, 6);
              this._ThumbnailImage.Size = new Size(300, 225);
              break;
            }
        }
      }
    }

    public Size ThumbnailImageSize
    {
      get { return _ThumbnailImage.Size; }
    }

    public Boolean PaintThumbnailBackgroundEnabled
    {
        get 
        {
            return _ThumbnailImage._PaintBackgroundEnabled;
        }

        set
        {
            _ThumbnailImage._PaintBackgroundEnabled = value;
        }
    }

    /// <summary>
    /// Starts with a single sensor, which hides every tab because painting and hit-testing need
    /// more than one sensor. Sensor 0 is active and no tab is pressed.
    /// </summary>
    public SystemImageControl()
    {
      _NumberOfSensors = 1;
      _ActiveTab = 0;
      _PressedTab = -1;

      _ThumbnailBorder = new PaintlessPanel();
      _ThumbnailBorder.Visible = true;
      Controls.Add(_ThumbnailBorder);

      _ThumbnailImage = new PopupDialogLib.PaintlessImagePanel();
      _ThumbnailImage.Visible = true;
      _ThumbnailBorder.Controls.Add(_ThumbnailImage);

      // ControlSize is assigned only after both child panels exist, because its setter writes to
      // their location, size and background image.
      ControlSize = SystemImageControl.ControlSizes.Large;
    }

    public int NumberOfSensors
    {
      get { return _NumberOfSensors; }

      set
      {
        _NumberOfSensors = value;
        // The repaint lets OnPaint draw or hide the tab row for the new count.
        Invalidate();
      }
    }

    public int DisplaySelection
    {
      get { return _ActiveTab; }

      // Changes which tab is active without repainting the tabs or raising DisplaySelectionChange.
      set
      {
        _ActiveTab = value;
      }
    }

    /// <summary>
    /// Draws straight onto a Graphics from CreateGraphics instead of waiting for a paint message.
    /// Only the sensor row is redrawn, and the lit cycled sensor shows only while _ActiveTab is
    /// CycleMode.
    /// </summary>
    public void ShowCycledSensorTab(Int32 SensorIndex)
    {
        _ActiveCycleTab = SensorIndex;

        using (Graphics paintGraphic = CreateGraphics())
        {
            PaintSensorTabs(paintGraphic);
        }
    }

    public IntPtr ThumbnailImageHandle
    {
        // Reading Handle forces the child window to be created if it does not exist yet, so a
        // caller can get it before the control is shown.
        get { return _ThumbnailImage.Handle; }
    }

    public IntPtr ThumbnailBorderHandle
    {
        get { return _ThumbnailBorder.Handle; }
    }

    /// <summary>
    /// Mouse Down event handler
    /// </summary>
    /// <param name="e">Mouse event arguments</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      // Only left presses react, and tabs exist only when there are at least two sensors.
      if (e.Button == MouseButtons.Left && _NumberOfSensors > 1)
      {
        switch (_ControlSize)
        {
          case SystemImageControl.ControlSizes.Small:
            // The cycle region is the top strip right of x 105. Below the border, the sensor index
            // comes from the x offset. For example, x = 40 gives (40 - 2) / 18 = 2, which is
            // accepted when three or more sensors are shown.
            if (e.Y < 10 && e.X > 105 && e.X < 133)
            {
              _PressedTab = SystemImageControl.CycleMode;
              _ActiveCycleTab = 0;
              PaintCycleTab();
            }
            else
            {
              if (e.Y > 112 && e.X > 2)
              {
                // Integer division truncates, so a click anywhere across an 18-pixel span maps to
                // one index. Indices at or beyond _NumberOfSensors fall right of the last tab and
                // are ignored.
                int sensor = (e.X - 2) / 18;

                if (sensor < _NumberOfSensors)
                {
                  _PressedTab = sensor;
                  PaintSensorTabs();
                }
              }
            }

            break;

          case SystemImageControl.ControlSizes.Medium:
            if (e.Y < 13 && e.X > 118 && e.X < 153)
            {
              _PressedTab = SystemImageControl.CycleMode;
              _ActiveCycleTab = 0;
              PaintCycleTab();
            }
            else
            {
              if (e.Y > 134 && e.X > 5)
              {
                int ipos;

                // Tab width depends on the sensor count: 45 pixels for up to three, 23 for four to
                // six, and 18 for seven or more. With five sensors, x = 60 gives (60 - 5) / 23 =
                // 2.
                if (_NumberOfSensors < 4)
                  ipos = (e.X - 5) / 45;
                else
                {
                  if (_NumberOfSensors < 7)
                    ipos = (e.X - 5) / 23;
                  else
                    ipos = (e.X - 5) / 18;
                }

                if (ipos < _NumberOfSensors)
                {
                  _PressedTab = ipos;
                  PaintSensorTabs();
                }
              }
            }

            break;

          case SystemImageControl.ControlSizes.Pelbezo_LG:
            // In the Pelbezo_LG and Large layouts, a cycle-tab press leaves _ActiveCycleTab
            // unchanged.
            if (e.Y < 13 && e.X > 187 && e.X < 222)
            {
              _PressedTab = SystemImageControl.CycleMode;
              PaintCycleTab();
            }
            else
            {
              if (e.Y > 193 && e.X > 10)
              {
                int ipos;

                // With four sensors, x = 100 gives (100 - 10) / 46 = 1. Five or more sensors use
                // 37-pixel tabs.
                if (_NumberOfSensors < 5)
                  ipos = (e.X - 10) / 46;
                else
                  ipos = (e.X - 10) / 37;

                if (ipos < _NumberOfSensors)
                {
                  _PressedTab = ipos;
                  PaintSensorTabs();
                }
              }
            }

            break;

          case SystemImageControl.ControlSizes.Large:
          default:
            // The Large cycle tab occupies the 28-pixel strip between x 236 and 305. Tabs below y
            // 264 are 91, 45 or 37 pixels wide depending on the sensor count. With three sensors,
            // x = 200 gives (200 - 10) / 91 = 2.
            if (e.Y < 28 && e.X > 236 && e.X < 305)
            {
              _PressedTab = SystemImageControl.CycleMode;
              PaintCycleTab();
            }
            else
            {
              if (e.Y > 264 && e.X > 10)
              {
                int ipos;

                if (_NumberOfSensors < 4)
                  ipos = (e.X - 10) / 91;
                else
                {
                  if (_NumberOfSensors < 7)
                    ipos = (e.X - 10) / 45;
                  else
                    ipos = (e.X - 10) / 37;
                }

                if (ipos < _NumberOfSensors)
                {
                  _PressedTab = ipos;
                  PaintSensorTabs();
                }
              }
            }

            break;
        }
      }
    }


    //*************************************************
    // OnMouseup
    //*************************************************
    protected override void OnMouseUp(MouseEventArgs e)
    {
      try
      {
        // Only the left button releases, which matches OnMouseDown pressing only on the left
        // button.
        if (e.Button == MouseButtons.Left)
        {
          // Release the pressed tab if necessary
          ReleaseTab();
        }
      }
      catch (Exception ex)
      {
        // Report exception...
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          // Handle decides the outcome: true rethrows the original exception with its stack, and
          // false swallows it so the mouse event completes.
          throw;
        }
        return;
      }

    }


    //*************************************************
    // OnMouseLeave
    //*************************************************
    protected override void OnMouseLeave(EventArgs e)
    {
      // Leaving the control while holding the button still releases the tab, so it can change the
      // selection without a button-up over the control.
      try
      {
        // Release the pressed tab if necessary
        ReleaseTab();
      }
      catch (Exception ex)
      {
        // Report exception...
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
        return;
      }

    }

    protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Uses the same regions as PointInTab, so the clickable cursor appears only where a
            // press is recognised.
            Cursor = PointInTab(e.Location) ? PCursors.Clickable() : PCursors.Default();
     }

    protected override void OnPaint(PaintEventArgs e)
    {
      // With one sensor no tab is drawn, but ThumbnailRepaintNeeded is still raised.
      if (_NumberOfSensors > 1)
      {
        Graphics paintGraphic = e.Graphics;

        // The cycle tab is painted before the sensor row. Both use the pressed, lit and plain
        // bitmaps in that order of priority.
        PaintCycleTab(paintGraphic);
        PaintSensorTabs(paintGraphic);
      }

      //Fire the ThumbnailRepaintNeeded event
      if (ThumbnailRepaintNeeded != null)
      {
        // Raised after the tabs are drawn, on every paint, so subscribers redraw the thumbnail
        // each time the control repaints.
        ThumbnailRepaintNeeded(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The overloads without arguments draw immediately for mouse feedback. OnPaint passes its own
    /// Graphics instead.
    /// </summary>
    private void PaintCycleTab()
    {
      using (Graphics paintGraphic = CreateGraphics())
      {
        PaintCycleTab(paintGraphic);
      }
    }

    /// <summary>
    /// For each layout, a pressed cycle tab wins over a lit one. The cycle tab is lit only while
    /// _ActiveTab equals CycleMode.
    /// </summary>
    private void PaintCycleTab(Graphics graphics)
    {
      switch (_ControlSize)
      {
        case SystemImageControl.ControlSizes.Small:
          // Small reuses the MD cycle bitmaps scaled to 28 by 10 to fit its 10-pixel strip. Medium
          // and Pelbezo_LG draw them at natural size.
          if (_PressedTab == SystemImageControl.CycleMode)
            graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_pressed, 105, 0, 28, 10);
          else
          {
            if (_ActiveTab == SystemImageControl.CycleMode)
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_lit, 105, 0, 28, 10);
            else
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD, 105, 0, 28, 10);
          }

          break;

        case SystemImageControl.ControlSizes.Medium:
          if (_PressedTab == SystemImageControl.CycleMode)
            graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_pressed, 118, 0);
          else
          {
            if (_ActiveTab == SystemImageControl.CycleMode)
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_lit, 118, 0);
            else
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD, 118, 0);
          }

          break;

        case SystemImageControl.ControlSizes.Pelbezo_LG:
          if (_PressedTab == SystemImageControl.CycleMode)
            graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_pressed, 185, 0);
          else
          {
            if (_ActiveTab == SystemImageControl.CycleMode)
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_lit, 185, 0);
            else
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD, 185, 0);
          }

          break;

        case SystemImageControl.ControlSizes.Large:
        default:
          if (_PressedTab == SystemImageControl.CycleMode)
            graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG_pressed, 236, 0);
          else
          {
            if (_ActiveTab == SystemImageControl.CycleMode)
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG_lit, 236, 0);
            else
              graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG, 236, 0);
          }

          break;
      }
    }

    private void PaintSensorTabs()
    {
      using (Graphics paintGraphic = CreateGraphics())
      {
        PaintSensorTabs(paintGraphic);
      }
    }

    /// <summary>
    /// Draws one tab per sensor at the x step used by the hit-testing code. A pressed tab takes
    /// priority. Otherwise a tab is lit when it is the active tab, or when cycling and it is the
    /// cycled sensor.
    /// </summary>
    private void PaintSensorTabs(Graphics graphics)
    {
      switch (_ControlSize)
      {
        case SystemImageControl.ControlSizes.Small:
          for (int sensor = 0; sensor < _NumberOfSensors; sensor++)
          {
            if (sensor == _PressedTab)
              graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_pressed, 2 + sensor * 18, 112, 18, 10);
            else
            {
              if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_lit, 2 + sensor * 18, 112, 18, 10);
              else
                graphics.DrawImage(OverviewBitmaps.ImageTab_MD2, 2 + sensor * 18, 112, 18, 10);
            }
          }

          break;

        case SystemImageControl.ControlSizes.Medium:
          for (int sensor = 0; sensor < _NumberOfSensors; sensor++)
          {
            // Three or fewer sensors use the wide MD bitmaps at natural size. Four to six use MD2
            // at natural size on a 23-pixel step. Seven or more scale MD2 to 18 by 14 so the row
            // still fits the 158-pixel width.
            if (_NumberOfSensors < 4)
            {
              if (sensor == _PressedTab)
                graphics.DrawImage(OverviewBitmaps.ImageTab_MD_pressed, 5 + sensor * 45, 134);
              else
              {
                if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                  graphics.DrawImage(OverviewBitmaps.ImageTab_MD_lit, 5 + sensor * 45, 134);
                else
                  graphics.DrawImage(OverviewBitmaps.ImageTab_MD, 5 + sensor * 45, 134);
              }
            }
            else
            {
              if (_NumberOfSensors < 7)
              {
                if (sensor == _PressedTab)
                  graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_pressed, 5 + sensor * 23, 134);
                else
                {
                  if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                    graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_lit, 5 + sensor * 23, 134);
                  else
                    graphics.DrawImage(OverviewBitmaps.ImageTab_MD2, 5 + sensor * 23, 134);
                }
              }
              else
              {
                if (sensor == _PressedTab)
                  graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_pressed, 5 + sensor * 18, 134, 18, 14);
                else
                {
                  if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                    graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_lit, 5 + sensor * 18, 134, 18, 14);
                  else
                    graphics.DrawImage(OverviewBitmaps.ImageTab_MD2, 5 + sensor * 18, 134, 18, 14);
                }
              }
            }
          }

          break;

        case SystemImageControl.ControlSizes.Pelbezo_LG:
            // Tabs start at the bottom edge of the border: 13 + 179 = 192 with the Pelbezo_LG
            // layout.
            int _TabStartY = _ThumbnailBorder.Top + _ThumbnailBorder.Height;
            for (int sensor = 0; sensor < _NumberOfSensors; sensor++)
            {
                // Up to four sensors are drawn at natural size on a 47-pixel step, so sensor 3
                // starts at x = 10 + 3 * 47 = 151. Five or more are scaled to 37 by 26 on a
                // 37-pixel step.
                if (_NumberOfSensors < 5)
                {
                    if (sensor == _PressedTab)
                        graphics.DrawImage(OverviewBitmaps.ImageTab_MD_pressed, 10 + sensor * 47, _TabStartY);
                    else
                    {
                        if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                            graphics.DrawImage(OverviewBitmaps.ImageTab_MD_lit, 10 + sensor * 47, _TabStartY);
                        else
                            graphics.DrawImage(OverviewBitmaps.ImageTab_MD, 10 + sensor * 47, _TabStartY);
                    }
                }
                else
                {
                    if (sensor == _PressedTab)
                        graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_pressed, 10 + sensor * 37, _TabStartY, 37, 26);
                    else
                    {
                        if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                            graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_lit, 10 + sensor * 37, _TabStartY, 37, 26);
                        else
                            graphics.DrawImage(OverviewBitmaps.ImageTab_MD2, 10 + sensor * 37, _TabStartY, 37, 26);
                    }
                }
            }

            break;

        case SystemImageControl.ControlSizes.Large:
        default:
          for (int sensor = 0; sensor < _NumberOfSensors; sensor++)
          {
            // Large picks bitmaps and steps by count: LG at 91 pixels for up to three sensors, LG2
            // at 45 for four to six, and LG2 scaled to 37 by 26 for seven or more.
            if (_NumberOfSensors < 4)
            {
                if (sensor == _PressedTab)
                    graphics.DrawImage(OverviewBitmaps.ImageTab_LG_pressed, 10 + sensor * 91, 264);
                else
                {
                    if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                        graphics.DrawImage(OverviewBitmaps.ImageTab_LG_lit, 10 + sensor * 91, 264);
                    else
                        graphics.DrawImage(OverviewBitmaps.ImageTab_LG, 10 + sensor * 91, 264);
                }
            }
            else
            {
              if (_NumberOfSensors < 7)
              {
                    if (sensor == _PressedTab)
                        graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_pressed, 10 + sensor * 45, 264);
                    else
                    {
                        if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                            graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_lit, 10 + sensor * 45, 264);
                        else
                            graphics.DrawImage(OverviewBitmaps.ImageTab_LG2, 10 + sensor * 45, 264);
                    }
              }
              else
              {
                    if (sensor == _PressedTab)
                        graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_pressed, 10 + sensor * 37, 264, 37, 26);
                    else
                    {
                        if (sensor == _ActiveTab || (_ActiveTab == SystemImageControl.CycleMode && sensor == _ActiveCycleTab))
                            graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_lit, 10 + sensor * 37, 264, 37, 26);
                        else
                            graphics.DrawImage(OverviewBitmaps.ImageTab_LG2, 10 + sensor * 37, 264, 37, 26);
                    }
              }
            }
          }

          break;
      }
    }

    // Release the pressed tab
    private void ReleaseTab()
    {
      // A release with nothing pressed does nothing, so a mouse leave after a normal release costs
      // no redraw.
      if (_PressedTab != -1)
      {
        // _ActiveTab changes only when the pressed tab differs and DisplaySelectionChange has a
        // subscriber. With no subscriber, the press is cleared and the selection stays the same.
        if (_ActiveTab != _PressedTab && DisplaySelectionChange != null)
        {
          // The new selection is stored before the event is raised, so handlers that read
          // DisplaySelection see the new tab.
          _ActiveTab = _PressedTab;
          DisplaySelectionChange(this, new EventArgs());
        }

        // The pressed state is cleared before the redraw so the released tab is drawn lit or plain
        // rather than pressed.
        _PressedTab = -1;

        using (Graphics paintGraphic = CreateGraphics())
        {
          PaintCycleTab(paintGraphic);
          PaintSensorTabs(paintGraphic);
        }
      }
    }

    //*************************************************
    // PointInTab
    //*************************************************
    private Boolean PointInTab(Point pt)
    {
      // Returns true only for points over a visible tab. As in the paint code, a single sensor
      // means there are no tabs.
      if (_NumberOfSensors > 1)
      {
        switch (_ControlSize)
        {
          case SystemImageControl.ControlSizes.Small:
            if (pt.Y < 10 && pt.X > 105 && pt.X < 133)
              return true;
            else
            {
              if (pt.Y > 112 && pt.X > 2)
              {
                int sensor = (pt.X - 2) / 18;

                if (sensor < _NumberOfSensors)
                  return true;
              }
            }

            break;

          case SystemImageControl.ControlSizes.Medium:
            if (pt.Y < 13 && pt.X > 118 && pt.X < 153)
              return true;
            else
            {
              if (pt.Y > 134 && pt.X > 5)
              {
                int ipos;

                if (_NumberOfSensors < 4)
                  ipos = (pt.X - 5) / 45;
                else
                {
                  if (_NumberOfSensors < 7)
                    ipos = (pt.X - 5) / 23;
                  else
                    ipos = (pt.X - 5) / 18;
                }

                if (ipos < _NumberOfSensors)
                  return true;
              }
            }

            break;

          // Pelbezo_LG has no case of its own here, so it reaches the default label and is tested
          // against the Large regions.
          case SystemImageControl.ControlSizes.Large:
          default:
            if (pt.Y < 28 && pt.X > 236 && pt.X < 305)
              return true;
            else
            {
              if (pt.Y > 264 && pt.X > 10)
              {
                int ipos;

                if (_NumberOfSensors < 4)
                  ipos = (pt.X - 10) / 91;
                else
                {
                  if (_NumberOfSensors < 7)
                    ipos = (pt.X - 10) / 45;
                  else
                    ipos = (pt.X - 10) / 37;
                }

                if (ipos < _NumberOfSensors)
                  return true;
              }
            }

            break;
        }
      }

      // Reached for one sensor, for points outside both tab strips, and for points right of the
      // last sensor tab.
      return false;
    }
  }
}
