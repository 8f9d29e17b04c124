/*
 * Lays out the lane form's top icon strip and moves its controls for either a 1080-line or a
 * 1200-line screen, and builds and keeps up the drop-down menus for part setup, hardware setup,
 * turning sensors on and off, choosing a view and choosing each sensor's rejector. AdjustFor1080p
 * places the controls, hands back a rectangle for the icon strip and then builds the view and
 * rejector menus, so it must run before those menus are used. Sensor names, types, enable flags
 * and rejector choices are read from and written to the shared LaneConfiguration.Instance(). Every
 * sensor's rejector submenu shares one set of rejector items, m_tsmi_SensorRejectors, which is
 * moved into whichever submenu is opening. A hidden "dummy" label stays in each submenu so that it
 * never becomes empty.
 */
using System;
using Selmerix.Localization;

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Misc;
using Misc.Intellispec;
using InspectionManagerLib;
using IntellispecResources;
using LaneConfigurationLib;

using PopupDialogLib;
using OverviewControlsLib;
using ModelViewLib;


namespace Lane_GUI {

  public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI {

    #region Event Handlers //-Start----------------------------------------------------------------

    //remember that this is also on frmLaneDetails, too, so if you change this one
    //you should consider changing that other one,
    private void ConfigureMenuIconStrip(Rectangle rectMenuIcons) {
      // The flag is true only when the form is not 1080p and ThemesHelper.Is6i is false; then the
      // icons are 64 pixels and use the _60 pool images, and otherwise they are 48 pixels with the
      // _48 images.
      bool is6i = !this.is1080p && !Misc.GUI.ThemesHelper.Is6i;
      // Resize menu icons.
      OverviewControlsLib.PushButton[] menuButtons = new OverviewControlsLib.PushButton[]{this.pushButtonHome,
                                                  this.pushButtonAlarms,
                                                  this.pushButtonConfiguration,
                                                  this.pushButtonFavorites,
                                                  this.pushButtonBackupRestore,
                                                  this.pushButtonLanguage,
                                                  this.pushButtonHelp};

      int iconWidth = is6i ? 64 : 48;
      // The gap is the space left after the seven icons, split over the six spaces between them,
      // using integer division before the value becomes a float. With a width of 514 and 64-pixel
      // icons the gap is (514 - 448) / 6 = 11, and with 450 and 48 it is (450 - 336) / 6 = 19. If
      // the rectangle is narrower than the icons, the gap is negative and the icons overlap.
      float pixelsBetweenIcons = ((rectMenuIcons.Width - (menuButtons.Length * iconWidth)) / (menuButtons.Length - 1));
      for (int i = 0; i < menuButtons.Length; i++) {
        // Each left edge is rounded from the start of the strip, so rounding error does not add up
        // across icons. With 64-pixel icons and a gap of 11, icon 6 starts at 12 + 6 * 75 = 462
        // and ends at 526, the right edge of a 514-wide strip that starts at 12.
        int left = rectMenuIcons.Left + ((int)Math.Round(i * (iconWidth + pixelsBetweenIcons)));
        OverviewControlsLib.PushButton pb = menuButtons[i];
        // ImageLayout.None draws the image at its own size without stretching, which is why the
        // button is sized to exactly iconWidth by iconWidth.
        pb.BackgroundImageLayout = ImageLayout.None;
        pb.Bounds = new Rectangle(left, rectMenuIcons.Top, iconWidth, iconWidth);
      }

      // Replace dividers with button icons.
      this.pictureBoxDivider1.Visible = false;
      this.pictureBoxDivider2.Visible = false;

      // Each button gets an unpressed, a pressed and a darkened (disabled) image, all taken from
      // the same size family as the icon width chosen above.
      this.pushButtonHome.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60Home : IntellispecResources.PoolIcon._48Home);
      this.pushButtonHome.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60HomePressed : IntellispecResources.PoolIcon._48HomePressed);
      this.pushButtonHome.DisabledImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60HomeDarkened : IntellispecResources.PoolIcon._48HomeDarkened);

      this.pushButtonAlarms.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60Alarms : IntellispecResources.PoolIcon._48Alarms);
      this.pushButtonAlarms.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60AlarmsPressed : IntellispecResources.PoolIcon._48AlarmsPressed);
      this.pushButtonAlarms.DisabledImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60AlarmsDarkened : IntellispecResources.PoolIcon._48AlarmsDarkened);
      // Alarms also gets a second image set (Alarm1, Alarm2 and a darkened Alarm1) with a region
      // given as fractions; these images are the same whatever the is6i flag is.
      this.pushButtonAlarms.SetImage2(IconPool.GetImage(IntellispecResources.PoolIcon.Alarm1),
                                      IconPool.GetImage(IntellispecResources.PoolIcon.Alarm2),
                                      IconPool.GetImage(IntellispecResources.PoolIcon.Alarm1Darkened),
                                      new RectangleF(0.6f, 0.6f, 0.33f, 0.33f));

      // Configuration gets only unpressed and pressed images here, with no disabled image.
      this.pushButtonConfiguration.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60Configuration : IntellispecResources.PoolIcon._48Configuration);
      this.pushButtonConfiguration.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60ConfigurationPressed : IntellispecResources.PoolIcon._48ConfigurationPressed);

      // Favorites is given pool icon ids through SetStaticImage rather than bitmaps, and starts
      // with the NoFavorites images in the matching size.
      if (is6i) {
        this.pushButtonFavorites.SetStaticImage(IntellispecResources.PoolIcon._60NoFavorites, IntellispecResources.PoolIcon._60NoFavoritesPressed, IntellispecResources.PoolIcon._60NoFavoritesDarkened);
      } else {
        this.pushButtonFavorites.SetStaticImage(IntellispecResources.PoolIcon._48NoFavorites, IntellispecResources.PoolIcon._48NoFavoritesPressed, IntellispecResources.PoolIcon._48NoFavoritesDarkened);
      }

      this.pushButtonBackupRestore.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60BackupRestore : IntellispecResources.PoolIcon._48BackupRestore);
      this.pushButtonBackupRestore.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60BackupRestorePressed : IntellispecResources.PoolIcon._48BackupRestorePressed);
      this.pushButtonBackupRestore.DisabledImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60BackupRestoreDarkened : IntellispecResources.PoolIcon._48BackupRestoreDarkened);

      this.pushButtonLanguage.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60Language : IntellispecResources.PoolIcon._48Language);
      this.pushButtonLanguage.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60LanguagePressed : IntellispecResources.PoolIcon._48LanguagePressed);
      this.pushButtonLanguage.DisabledImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60LanguageDarkened : IntellispecResources.PoolIcon._48LanguageDarkened);

      this.pushButtonHelp.UnpressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60Help : IntellispecResources.PoolIcon._48Help);
      this.pushButtonHelp.PressedImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60HelpPressed : IntellispecResources.PoolIcon._48HelpPressed);
      this.pushButtonHelp.DisabledImage = (Bitmap)IconPool.GetImage(is6i ? IntellispecResources.PoolIcon._60HelpDarkened : IntellispecResources.PoolIcon._48HelpDarkened);
    }//ConfigureMenuIconStrip


    /// <summary>
    /// Returns true only if every configured sensor has the Simulator type. With zero sensors the
    /// loop never runs and the result is true. The loop stops at the first sensor that is not a
    /// simulator.
    /// </summary>
    private bool AllSensorsAreSIM() {
      bool allSensorsAreSIM = true;
      for (int iSensor = 0; iSensor < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; iSensor++) {
        if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType != Misc.Intellispec.SensorTypes.Simulator) {
          allSensorsAreSIM = false;
          break;
        }
      }
      return allSensorsAreSIM;
    }

    private void Event_tsmiPartSetup_DropDownOpening(object sender, EventArgs e) {
      // When only simulators are configured, the lighting, servo setpoint, image analysis and
      // measurement items are disabled each time the menu opens. Nothing here enables them again.
      if (AllSensorsAreSIM())
      {
        this.tsmiAdvancedEditLighting.Enabled = false;
        this.tsmiBasicEditLighting.Enabled = false;
        this.tsmiAdjustServoSetpoints.Enabled = false;
        this.tsmiImageAnalysis.Enabled = false;
        this.tsmiSelectMeasurements.Enabled = false;
      }
    }

    private void Event_tsmiHardwareSetup_DropDownOpening(object sender, EventArgs e) {
      // Offline imaging is disabled when AnyCameras reports no cameras; nothing here enables it
      // again.
      if (!AnyCameras()) {
        this.tsmiOfflineImaging.Enabled = false;
      }
    }

    // Sensor enable/disable menu.
    private void Event_tsmiSensorDisableMenu_DropDownOpening(object sender, EventArgs e) {
      try {
        // The items in tsmiSensorDisables are matched to sensors by position, so item i shows
        // sensor i. More items than sensors makes the index fail, and the error goes to the shared
        // handler.
        int iSensor = 0;
        foreach (ToolStripMenuItem tsmi in tsmiSensorDisables) {
          tsmi.Text = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].Name;
          // A checked item marks a sensor that is turned off, which is the opposite of
          // SensorIsEnabled.
          tsmi.Checked = !SensorIsEnabled(iSensor);
          iSensor++;
        }
      } catch (Exception ex) {
        // The shared handler decides: when it returns true the exception is thrown again, and
        // otherwise it is dropped and the menu stays as it was.
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    private void Event_tsmiSensorEnables_Click(object sender, EventArgs e) {
      try {
        ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
        // The item's Tag must hold a boxed int sensor index; any other value makes the cast fail
        // and go to the handler.
        int iSensor = (int)tsmi.Tag;
        // The new state is the opposite of the item's Checked state when the click arrives, so a
        // checked item (a disabled sensor) turns that sensor on.
        bool enable = !tsmi.Checked;
        SetSensorEnable(iSensor, enable);
        m_SensorButton[iSensor].Enabled = enable;
        // The sensor button, the configuration entry and the discovery config are all updated
        // before Save, so the saved file matches what the screen shows.
        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].Enabled = enable;
        // The lane number is passed minus one, so lane 1 is sent as 0.
        Lane_GUI_System_SharedActions.Instance().UpdateDiscoveryConfig(Misc.Intellispec.GlobalSettings.LaneID - 1, iSensor, enable);
        LaneConfigurationLib.LaneConfiguration.Instance().Save();
        // The view leaves any single-sensor display and clears m_ShowSpecificSensor, and then the
        // user is told that a restart is needed for the change to take effect.
        ReturnFromSensorView();
        m_ShowSpecificSensor = false;
        ShowNeedRestartMessage();

        SetGraphEnables();
        UpdatePermissions();

        this.Refresh();
      } catch (Exception ex) {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    private void ShowNeedRestartMessage() {
      PMessageBox.Show(Msg.S(Str.You_must_restart_the_system_before_your_changes_will_take_effect_.Dflt), Msg.F(Str.System_Restart_Needed.Dflt), MessageBoxIcon.Warning);
    }
    #endregion Event Handlers //-End----------------------------------------------------------------

    #region Local Functions //-Start----------------------------------------------------------------

    private void AdjustFor1080p(out System.Drawing.Rectangle rectMenuIcons) {
      // The icon strip sits at (12, 6), and is 450 by 48 on a 1080p screen or 514 by 64 otherwise.
      rectMenuIcons = this.is1080p ? new Rectangle(12, 6, 450, 48) : new Rectangle(12, 6, 514, 64);

      // Under the Is6i theme the strip moves to the right, starting at x = 1514 and 396 wide. In
      // that case ConfigureMenuIconStrip uses 48-pixel icons, giving a gap of (396 - 336) / 6 =
      // 10.
      if (Misc.GUI.ThemesHelper.Is6i) {
        rectMenuIcons = new Rectangle(1500 + 14, 6, 396, 64);
      }

      this.loginControl.Location = this.is1080p ? new Point(550, 12) : new Point(550, 23);
      this.labelDateTime.ForeColor = this.is1080p ? Color.DarkGreen : Color.White;
      // On a 1200-line screen the date and time and the three alarm icons move to the bottom band
      // (y 1166 to 1176); on a 1080p screen they sit in the top bar.
      this.labelDateTime.Location = this.is1080p ? new Point(1600, 36) : new Point(1620, 1176);
      this.transPictureBoxTemperatureAlarm.Location = this.is1080p ? new Point(1275, 23) : new Point(1480, 1166);
      this.transPictureBoxUPSAlarm.Location = this.is1080p ? new Point(1325, 23) : new Point(1530, 1166);
      this.transPictureBoxLogAlert.Location = this.is1080p ? new Point(1375, 23) : new Point(1580, 1166);


      this.transPictureExperimentalBomb.Location = new Point(1100, 6);
      this.transPictureExperimentalBomb.Size = new Size(ImageLib.Bitmaps.ExperimentalBomb.Width, ImageLib.Bitmaps.ExperimentalBomb.Height);

      this.ciColorIndicator.Location = this.is1080p ? new Point(1100, 3) : new Point(1100, 5);
      this.ciColorIndicator.Size = this.is1080p ? new Size(352, 53) : new Size(320, 69);
      this.ciColorIndicator.BringToFront();
      this.labelHeader.Location = this.is1080p ? new Point(835, 5) : new Point(835, 23);
      // Both Size and ClientSize are set, so the form is 1920 wide and 1080 or 1200 high.
      this.Size = new Size(1920, this.is1080p ? 1080 : 1200);
      this.ClientSize = new Size(1920, this.is1080p ? 1080 : 1200);
      this.transPictureBoxRejecter.Location = new Point(51, this.is1080p ? 260 : 290);
      this.laneButton1.Location = new Point(35, this.is1080p ? 70 : 100);
      this.trafficLight1.Location = new Point(35, this.is1080p ? 130 : 160);
      this.statisticsButton1.Location = new Point(149, this.is1080p ? 130 : 160);
      this.partProgramControl1.Location = new Point(35, this.is1080p ? 295 : 330);
      this.graphControlLane1.Size = new Size(1160, 210);
      this.graphControlLane1.Location = new Point(285, this.is1080p ? 115 : 145);
      this.statisticsDataGridLane1.Location = new Point(285, this.is1080p ? 115 : 145);
      this.walkByGraphicLane1.Location = new Point(1450, this.is1080p ? 90 : 120);
      this.punchPanel_LaneDetailsTopView.Location = new Point(1685, this.is1080p ? 80 : 110);
      this.punchPanel_LaneDetailsTopView.Size = new System.Drawing.Size(205, 260);
      this.defectImageViewerLane1.Location = new Point(285, this.is1080p ? 68 : 100); ;
      this.graphScrollControlLane1.Location = new Point(1356, this.is1080p ? 70 : 100); ;
      this.transPanelSensors.Size = new Size(1655, this.is1080p ? 715 : 780);
      this.treeViewPartProgram.Location = new Point(5, this.is1080p ? 175 : 185);
      this.treeViewPartProgram.Size = new Size(360, this.is1080p ? 560 : 605);
      this.punchPanel_AllSensorsView.Location = new Point(1660, this.is1080p ? 20 : 35);
      this.punchPanel_AllSensorsView.Size = new Size(205, this.is1080p ? 725 : 765);
      this.punchPanel_SingleSensorView.Location = new Point(1660, this.is1080p ? 20 : 35);
      this.punchPanel_SingleSensorView.Size = new Size(205, this.is1080p ? 725 : 765);
      this.transPanelSensorInfo.Location = new Point(25, this.is1080p ? 330 : 365);
      this.transPanelSensorInfo.Size = new Size(1870, this.is1080p ? 735 : 790);
      // This depends on transPanelSensors.Height, which is set a few lines above, so this line
      // must stay after that resize. The Down button sits two Last-button heights and
      // _AllSensorsView_COUNT above the panel's bottom, and the Last button sits flush with the
      // bottom.
      this.pushButtonSensorDown.Location = new Point(1580, this.transPanelSensors.Height - this.pushButtonSensorLast.Height * 2 - _AllSensorsView_COUNT);
      this.pushButtonSensorLast.Location = new Point(1580, this.transPanelSensors.Height - this.pushButtonSensorLast.Height);

      this.punchPanel_LaneDetailsMiddleView.Size = new Size(205, 300);
      this.punchPanel_LaneDetailsMiddleView.Location = new Point(1660, 13);
      this.transPanelMoreLaneInfo.Location = new Point(25, this.is1080p ? 330 : 365);
      this.transPanelMoreLaneInfo.Size = new Size(1870, this.is1080p ? 735 : 790);
      // In 1080p mode the bar is placed 5 pixels above the bottom of transPanelMoreLaneInfo, so it
      // relies on that panel being sized on the line before.
      this.viewBarSensorInformation.Location = new Point(5, this.is1080p ? this.transPanelMoreLaneInfo.Height - this.viewBarSensorInformation.Height - 5 : 735);
      // In 1080p mode the bottom punch panel is stacked on top of the sensor information bar
      // placed just above.
      this.punchPanel_LaneDetailsBottomView.Location = new Point(1660, this.is1080p ? this.viewBarSensorInformation.Top - this.punchPanel_LaneDetailsBottomView.Height : 473);
      this.punchPanel_LaneDetailsBottomView.Size = new System.Drawing.Size(205, 250);
      this.pictureBoxLaneInfoLine2.Location = new Point(0, this.is1080p ? this.walkByGraphicLane2.Bottom : 460);
      // In 1080p mode the lane graph, statistics grid and scroll control are chained below
      // pictureBoxLaneInfoLine2, which is itself placed below walkByGraphicLane2. In 1200 mode
      // they use fixed heights.
      this.graphControlLane3.Location = new Point(262, this.is1080p ? this.pictureBoxLaneInfoLine2.Bottom + this.chartMenuLaneVAxis2.Height + 20 : 525);
      this.statisticsDataGridLane3.Location = new Point(262, this.is1080p ? this.pictureBoxLaneInfoLine2.Bottom + this.chartMenuLaneVAxis2.Height + 10 : 525);
      this.graphScrollControlLane3.Location = new Point(1408, this.is1080p ? this.pictureBoxLaneInfoLine2.Bottom + 5 : 473);

      // The image area is 4:3 in both modes, 900 by 675 or 1000 by 750, and its panel is 20 pixels
      // larger in each direction.
      int width = this.is1080p ? 900 : 1000;
      int height = this.is1080p ? 675 : 750;
      this.panel_FOD_SensorImage.Size = new Size(width + 20, height + 20);
      this.pb_FOD_SensorImage.Size = new Size(width, height);
      this.inspectionResultsGridSensor1.Location = new System.Drawing.Point(this.is1080p ? 620 : 685, 275);

      // Both menu builders add items every time they run, so this method should run only once per
      // form, or the menus get repeated entries.
      CreateSelectViewMenu();
      CreateSensorsRejectorMenu();

      // These offsets are kept in fields so that other code can place sensor buttons, dividers and
      // panels for the current screen height.
      m_sensorButtonYOffset = this.is1080p ? 7 : 18;
      m_sensorDividerYOffset = this.is1080p ? 15 : 22;

      m_UBGtransPanelSensorsYOffset = this.is1080p ? 330 : 365;
      m_UBGtransPanelSensorViewYOffset = this.is1080p ? 340 : 375;
    }

    private void CreateSelectViewMenu() {
      // The select-view menu is shown only when the machine name, trimmed and in lower case,
      // starts with "labhost". The menu is still filled in when it is hidden.
      bool isAreaScan = System.Environment.MachineName.Trim().ToLowerInvariant().StartsWith("labhost");
      this.tsmiSelectView.Available = isAreaScan;

      // Create a list of Single Sensor views.
      int iSegment = this.tsmiSelectView.DropDownItems.IndexOf(this.tsmiSelectSingleSensorViewTitle);
      // The title is disabled so it works as a header. A separator goes in before it, and the
      // per-sensor items are added at the end of the drop-down.
      this.tsmiSelectSingleSensorViewTitle.Enabled = false;
      this.tsmiSelectView.DropDownItems.Insert(iSegment, new ToolStripSeparator());
      LaneConfiguration lc = LaneConfiguration.Instance();

      for (int iSensor = 0; iSensor < lc.NumberOfSensors; iSensor++) {
        // Each sensor item is indented with three spaces and tagged with its int index.
        // UpdateSelectViewMenu finds the sensor items by that int Tag.
        ToolStripMenuItem tsmi = new ToolStripMenuItem("   " + lc.SensorConfiguration[iSensor].Name);
        tsmi.Tag = iSensor;
        tsmi.Click += new EventHandler(Event_tsmiSingleSensorView_Click);
        this.tsmiSelectView.DropDownItems.Add(tsmi);
      }
    }

    /// <summary>
    /// All view items are first made selectable and unchecked, and then the view now on screen is
    /// checked and disabled so it can't be chosen again. When isViewDefined is false, no item is
    /// checked.
    /// </summary>
    private void UpdateSelectViewMenu(bool isViewDefined) {
      // Reset the menu.
      this.tsmiSelectAllSensorsView.Enabled = true;
      this.tsmiSelectAllSensorsView.Checked = false;
      this.tsmiSelectLaneDetailsView.Enabled = true;
      this.tsmiSelectLaneDetailsView.Checked = false;
      foreach (ToolStripItem tsmi in this.tsmiSelectView.DropDownItems) {
        if (tsmi.Tag is int)
          tsmi.Enabled = true;
      }

      // Check the menu item of the view showing.
      if (isViewDefined) {
        switch (this.m_mainView) {
          case MainView.LaneDetails:
            this.tsmiSelectLaneDetailsView.Enabled = false;
            this.tsmiSelectLaneDetailsView.Checked = true;
            break;
          case MainView.AllSensors:
            this.tsmiSelectAllSensorsView.Enabled = false;
            this.tsmiSelectAllSensorsView.Checked = true;
            break;
          case MainView.SingleSensor:
            foreach (ToolStripItem tsmi in this.tsmiSelectView.DropDownItems) {
              // A single sensor is matched by comparing its int Tag with m_ndxDisplayedSensor;
              // only menu items can show a check mark.
              if (tsmi.Tag is int && (int)tsmi.Tag == this.m_ndxDisplayedSensor) {
                tsmi.Enabled = false;
                ToolStripMenuItem menuItem = tsmi as ToolStripMenuItem;
                if (menuItem != null) {
                  menuItem.Checked = true;
                }
              }
            }
            break;
        }
      }
    }

    private void Event_tsmiSingleSensorView_Click(object sender, EventArgs e) {
      try {
        int iSensor = (int)((ToolStripItem)sender).Tag;
      } catch (Exception ex) {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    private void CreateSensorsRejectorMenu() {
      LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();
      int countSensors = config.NumberOfSensors;


      // The sensors and their labels go into one flat list, which is then added to the menu in a
      // single step. For two sensors the list is: sensor 0, its label, a separator, sensor 1, its
      // label, then a separator and the close item. There is no separator after the last sensor's
      // label, because the final separator comes before the close item.
      List<ToolStripItem> flatColl = new List<ToolStripItem>();
      for (int iSensor = 0; iSensor < countSensors; iSensor++) {
        LaneConfigurationLib.SensorConfiguration sensor = config.SensorConfiguration[iSensor];

        ToolStripMenuItem menuItem = new ToolStripMenuItem(sensor.Name);
        menuItem.Name = "tsmiRejectSensor" + iSensor;

        // The "dummy" label keeps the submenu from being empty until it is first opened. The
        // opening and closed handlers find it by that exact text.
        ToolStripLabel emptyLabel = new ToolStripLabel("dummy");
        emptyLabel.Name = "tslDummy" + iSensor;

        menuItem.DropDownItems.Add(emptyLabel);
        // The SensorID in the Tag connects the submenu to its sensor when it opens.
        menuItem.Tag = SensorID.FromIndex(iSensor);
        menuItem.DropDownOpening += Event_tsmiRejectSensor_DropDownOpening;
        menuItem.DropDownClosed += Event_tsmiRejectSensor_DropDownClosed;
        menuItem.DropDown.Closing += Event_tsmiRejectSensor_DropDownClosing;
        flatColl.Add(menuItem);

        // The disabled label shows the sensor's saved rejector counting from one, so a
        // RejecterSelection of 0 reads "Rejector 1".
        ToolStripLabel currentRejectorSetting = new ToolStripLabel(GetText("@Rejector {0}", sensor.RejecterSelection + 1));
        currentRejectorSetting.Name = "tslSensorRejector" + iSensor;
        currentRejectorSetting.Tag = SensorID.FromIndex(iSensor);
        currentRejectorSetting.Enabled = false;
        flatColl.Add(currentRejectorSetting);

        if (iSensor < countSensors - 1) {
          flatColl.Add(new ToolStripSeparator());
        }
      }

      flatColl.Add(new ToolStripSeparator());
      flatColl.Add(this.tsmiCloseSensorRejectorMenu);
      tsmiSelectSensorRejecter.DropDownItems.AddRange(flatColl.ToArray());
    }

    private void Event_tsmiRejectSensor_DropDownClosing(object sender, ToolStripDropDownClosingEventArgs e) {
      try {
        // A click on a rejector item does not close the submenu, so the user sees the new check.
        // Other close reasons, such as the close item calling Close, still close it.
        if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked) {
          e.Cancel = true;
        }
      } catch (Exception ex) {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    private void Event_tsmiCloseSensorRejectorMenu_Click(object sender, EventArgs e) {
      // This closes the whole rejector drop-down; its close reason is not ItemClicked, so the
      // cancel above does not apply.
      tsmiSelectSensorRejecter.DropDown.Close();
    }

    private void Event_tsmiRejectSensor_DropDownClosed(object sender, EventArgs e) {
      try {
        ToolStripMenuItem owningMenu = (ToolStripMenuItem)sender;
        foreach (ToolStripItem tsi in owningMenu.DropDownItems) {
          // When the submenu closes, the placeholder hidden by the opening handler is made visible
          // again. Only SystemException is caught here.
          if (tsi.Text == "dummy") {
            tsi.Visible = true;
            break;
          }
        }
      } catch (System.SystemException ex) {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    private void UpdateSensorRejectorCheckedStates(SensorID sensorID) {
      // A sensor without a proper ID gets -1, so no rejector item is checked. Otherwise the
      // zero-based rejector from GetSensorRejector0 picks the item at the same index, so 2 checks
      // the third item.
      int rejIdx = sensorID.isProperSensor() ? LaneConfigurationLib.LaneConfiguration.Instance().GetSensorRejector0(sensorID.ToIndex(), 0) : -1;
      for (int iMnu = 0; iMnu < m_tsmi_SensorRejectors.Length; iMnu++) {
        m_tsmi_SensorRejectors[iMnu].Checked = iMnu == rejIdx;
      }
    }

    private void Event_tsmiRejectSensor_DropDownOpening(object sender, EventArgs e) {
      try {
        ToolStripMenuItem owningMenu = (ToolStripMenuItem)sender;
        SensorID sensorID = FindAssociatedSensor(owningMenu);
        // The check marks are set before the shared items are moved, so they already match this
        // sensor when the submenu appears.
        UpdateSensorRejectorCheckedStates(sensorID);

        ToolStripItem dummyItem = null;
        foreach (ToolStripItem tsi in owningMenu.DropDownItems) {
          if (tsi.Text == "dummy") {
            dummyItem = tsi;
            dummyItem.Visible = false;
            break;
          }
        }

        // The submenu is rebuilt as the hidden placeholder followed by the shared rejector items.
        // Because a WinForms item belongs to only one owner, adding them here takes them out of
        // whichever sensor submenu held them before. If no "dummy" item is found, a null is added,
        // which fails and goes to the handler.
        owningMenu.DropDownItems.Clear();
        owningMenu.DropDownItems.Add(dummyItem);
        owningMenu.DropDownItems.AddRange(m_tsmi_SensorRejectors);
      } catch (Exception ex) {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
          throw;
        }
      }
    }

    public void ConfigureColorIndicator() {
      this.ciColorIndicator._ButtonGraphic  = PopupDialogLib.PGraphicButton.ButtonGraphic.Circle;
      // The indicator is drawn as a circle in the color converted by UintToColor from the saved
      // uint selection.
      this.ciColorIndicator.UseAsColorIndicator(UintToColor(LaneConfiguration.Instance().ColorIndicatorSelection));
      // The indicator and its configuration menu item are shown or hidden together, following
      // ColorIndicatorActive.
      this.ciColorIndicator.Visible                  = LaneConfiguration.Instance().ColorIndicatorActive;
      this.tsmiColorIndicatorConfig.Visible = LaneConfiguration.Instance().ColorIndicatorActive;
    }

    #endregion Local Functions //-End----------------------------------------------------------------
  }
}
