/*
 * Configures the lane form's all-sensors and single-sensor views. ConfigureAllSensorsView runs for
 * the currently selected page of the all-sensors punch panel: it first tears down the lane
 * freeze-on-defect and walk-by pages when they are not selected, then prepares the selected page,
 * with page indices worked out from the machine part count. The thumbnail event handlers match the
 * sending control to a sensor index and pass the work on to the reject-image object.
 * SetupSensorSelectionPanel renumbers the single-sensor tabs and uses sensor-type predicates to
 * decide which tabs appear. FOD_GetFreezeOnDefectSettings builds the freeze-on-defect setup for
 * both starting and updating, and also refreshes the freeze-mode label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static Environment.SeriesV;
using static Environment.SeriesV.Debugging;

using ChromaPulseLib;

using RemoteClassLib;

using Misc;
using Misc.Intellispec;
using Misc.Enumerations;
using Misc.Collections;
using Misc.GUI;
using Misc.GUI.Shapes;
using Misc.Exceptions;
using Misc.Timing;

using Selmerix.Localization;

using DiscoveryLib;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;
using TreeViewLib;
using ModelViewLib;
using ImageLib;
using GUIElementsLib;

using LaneConfigurationLib;

using InspectionManagerLib;




using DefectDB;



using DefectDataPreparation;


using OverviewControlsLib;




using System.Runtime.Remoting;

using BackgroundProgressHandling;
using System.Runtime.Remoting.Channels;

namespace Lane_GUI
{
	public partial class frmLane: Form, IView, IBackground, ISharedCaller, ILaneGUI
	{
        /// <summary>
        /// Called for whichever all-sensors page is selected, so it must both undo the pages being
        /// left and set up the page being shown; ScrollSensorPanel runs after every branch.
        /// </summary>
        private void  ConfigureAllSensorsView()
        {
            int ndxPageOverview, ndxPageSensors, ndxPageStatistics
                ,ndxPageLaneFOD, ndxPageWalkBy;
            int nInspectionModules = LaneConfiguration.Instance().NumberOfMachineParts;
            // With no part tracker, the page layout counts at most two inspection modules, even
            // when more machine parts are configured.
            if(LaneConfiguration.Instance().PartTrackerType == LaneConfiguration.PartTracker_t.kNoTracker)
            {
                if(nInspectionModules>2)
                    nInspectionModules = 2;
            }
            ndxPageOverview = 0;
            ndxPageSensors = 1;
            // The last three pages shift with the module count. With 4 modules they are 7, 8 and
            // 9; with 2 modules (for example, no tracker and 5 parts clamped to 2) they are 5, 6
            // and 7; with 0 modules they are 3, 4 and 5. Any index that matches none of these,
            // from 2 up to statistics minus 1, falls to the pareto-chart branch.
            ndxPageStatistics = 7 + nInspectionModules - 4;
            ndxPageLaneFOD = 8 + nInspectionModules - 4;
            ndxPageWalkBy = 9 + nInspectionModules - 4;
            //while in Lane Freeze on defect and we are not looking at the LFOD view
            if (punchPanel_AllSensorsView.SelectedIndex != ndxPageLaneFOD)
            {
                // Leaving the lane FOD page stops an active lane freeze, marks it to be started
                // afresh on return, and then pauses it.
                tp_LaneFreezeOnDefect.SendToBack();
                tp_LaneFreezeOnDefect.Visible = false;
                ShowSensor_FOD_LaneControls(false);
                // An active lane freeze is stopped and flagged for reinitialization, so the next
                // visit to the FOD page restarts it with fresh settings instead of resuming it.
                if (_FODLaneActive)
                {
                    ImageCommands.Instance().StopLaneFreezeOnDefect();
                    _FODLaneActive = false;
                    _FODReinitializeLane = true;
                }
                // Pause is sent on every pass that is not on the FOD page, whether or not a lane
                // freeze was active.
                ImageCommands.Instance().PauseLaneFreezeOnDefect(true);
                viewBarMoreLaneInformation.Visible = true;
            }
            //while in Lane Walkby and we are not looking at the LWalkby ndxPageWalkBy
            if (punchPanel_AllSensorsView.SelectedIndex != ndxPageWalkBy)
            {
                // Walk-by graphics updates are turned off and its controls hidden while another
                // page is shown; the walk-by branch below turns them back on.
                m_WalkBy.UpdateWalkByGraphics(false);
                walkByGraphicLane2.Visible = false;
                if(m_vncControl!=null)
                {
                    m_vncControl.Visible = false;
                }
                this.tp_LaneWalkBy.SendToBack();
                this.tp_LaneWalkBy.Visible = false;
            }
            // this overview view
            if (punchPanel_AllSensorsView.SelectedIndex == ndxPageOverview)
            {
                // On the overview page only the formatting of the trend graphs is refreshed, not
                // their content, unlike the pareto branch.
                m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Format);
            }
            // this sensors view
            else if (punchPanel_AllSensorsView.SelectedIndex == ndxPageSensors)
            {
            }
            // sensor stats
            else if (punchPanel_AllSensorsView.SelectedIndex == ndxPageStatistics)
            {
                m_StatisticsGrid.UpdateSensorStatisticsGrids(m_SensorGrid, true);
            }
            // lane FOD
            else if (punchPanel_AllSensorsView.SelectedIndex == ndxPageLaneFOD)
            {
                // A running sensor freeze-on-defect is stopped before the lane freeze is started
                // or resumed.
                if(_FODSensorActive)
                {
                    ImageCommands.Instance().StopSensorFreezeOnDefect();
                    _FODSensorActive = false;
                }
                viewBarMoreLaneInformation.Visible = true;
                tp_LaneFreezeOnDefect.Location = new Point(0, _AllSensorsView_COUNT);
                tp_LaneFreezeOnDefect.Size = new Size(1655, is1080p ? 730	: 790);
                tp_LaneFreezeOnDefect.Visible = true;
                LoadFreezeOnDefectSettings();
                ShowSensor_FOD_LaneControls(true);
                FOD_MoveLaneViewControls();
                // A fresh start happens when the page was not entered from the lane or when
                // leaving it earlier flagged a reinitialization. Otherwise the lane freeze paused
                // on leaving is simply resumed.
                if ((!_FODSelectedFromLane) || (_FODReinitializeLane))
                {
                    _FODReinitializeLane = false;
                    // Resets the lock buttons and the release-time label to the unlocked state so
                    // the new freeze starts unlocked.
                    pb_FOD_LaneLockedState._ButtonState = PButton.ButtonState.Off;
                    pb_FOD_LaneManualLock._ButtonState = PButton.ButtonState.Off;
                    FOD_SetTimedReleaseTag(lbl_FOD_LaneLockedReleaseTime, false);
                    lbl_FOD_LaneLockedReleaseTime.Text = GetText("@Unlocked");
                    lbl_FOD_LaneLockedState._ShowText = ShowMode.Never;

                    ImageCommands.FreezeOnDefectSetup FODCS;
                    // The lane source makes the setup use the lane part/sensor mode and refreshes
                    // the lane freeze-mode label.
                    FOD_GetFreezeOnDefectSettings(out FODCS, FODFrom.FODF_Lane);
                    ImageCommands.Instance().StartLaneFreezeOnDefect(FODCS);
                    _FODLaneActive = true;
                }
                else
                {
                    ImageCommands.Instance().PauseLaneFreezeOnDefect(false);
                    _FODLaneActive = true;
                }
                tp_LaneFreezeOnDefect.BringToFront();

                // Re-shows the large image remembered for the lane, then clears all locks.
                FOD_ImageSelected(_FOD_LaneSelectedLargeImage, true);
                FOD_UnlockAll();
            }
            // sensor Walkby
            else if (punchPanel_AllSensorsView.SelectedIndex == ndxPageWalkBy)
            {
                m_WalkBy.UpdateWalkByGraphics(true);
                walkByGraphicLane2.Visible = true;
                SetWalkbyPosition();
                tp_LaneWalkBy.Visible = true;
                tp_LaneWalkBy.BringToFront();
            }
            // pareto charts
            else
            {
                // Every page index not matched above is treated as a pareto-chart page and gets
                // both format and content updated.
                UpdateSensorParetoCharts(GraphUpdateMode.FormatAndContent);
            }
            ScrollSensorPanel();
        }

        // clicked on sensor thumbnails
        void Event_SensorThumbnails_PositionChanged(object sender, EventArgs e) 
        {
            // A sender that matches no thumbnail leaves nothing changed. Exceptions go to
            // DefaultExceptionHandler and are rethrown only when it returns true.
            try
            {
                for(int i_s=0; i_s<LaneConfiguration.Instance().NumberOfSensors; i_s++)
                {
                    if(sender == m_SensorThumbnails[i_s])
                    {
                        // Defects are fetched again for that sensor before its thumbnail viewer is
                        // redrawn.
                        m_RejectImages.GetSensorDefects(i_s);
                        m_RejectImages.UpdateSensorThumbnailViewer(
                            m_SensorThumbnails[i_s], i_s, true);
                    }
                }
            }
            catch (Exception ex)
            {
                if(DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        void Event_SensorThumbnails_ImageClick(object sender, EventArgs e) 
        {
            try
            {
                for(int i_s=0; i_s<LaneConfiguration.Instance().NumberOfSensors; i_s++)
                {
                    if(sender == m_SensorThumbnails[i_s])
                    {
                        // can't click a disabled sensor
                        if(!SensorIsEnabled(i_s))
                            return;
                        DefectBufferIndex bufferpos = m_SensorThumbnails[i_s].SelectedDefectBufferIndex;
                        int partid = m_SensorThumbnails[i_s].SelectedPartID;
                        TimeStampEx timestamp = m_SensorThumbnails[i_s].SelectedTimestamp;
                        // Values of -1 for the part ID and timestamp mean the thumbnail holds
                        // none, so both are looked up from the reject images by buffer position.
                        if(partid == -1)
                            partid = m_RejectImages.GetSensorDefectPartID(i_s, bufferpos); 
                        if(-1 == (long)timestamp)
                            timestamp = m_RejectImages.GetSensorDefectTimeStamp(i_s, bufferpos);
                        // Nothing opens unless the defect at that buffer position is still
                        // available.
                        if(m_RejectImages.IsSensorDefectAvailable(i_s, bufferpos))
                        {
                            // Switches the single-sensor view to the reject-images tab first, so
                            // the sensor opens on the tab where the image is selected.
                            if(punchPanel_SingleSensorView.SelectedIndex != _SingleSensorView_RejectImages)
                                punchPanel_SingleSensorView.SelectedIndex = _SingleSensorView_RejectImages;
                            // Opening the sensor and selecting the image sit between BeginUpdate
                            // and EndUpdate, so the reject images apply both changes together.
                            m_RejectImages.BeginUpdate();
                            OpenSensorView(i_s);
                            m_RejectImages.SelectImage(partid, timestamp);
                            m_RejectImages.EndUpdate();
                            this.defectImageViewerSensor1.Update();
                        }
                    }
                }
                // Runs after the loop for every click on an enabled sensor, whether or not an
                // image was opened.
                TraceLine("imageBoxSensorImage.DisplayRectangle = {0}", imageBoxSensorImage.DisplayRectangle.ToString());
            }
            catch (Exception ex)
            {
                if(DefaultExceptionHandler.Handle(ex))
                    throw;
            }

        }
        void Event_SensorThumbnails_ImageRepaint(object sender, EventArgs e) 
        {
            try
            {
                for(int i_s=0; i_s<LaneConfiguration.Instance().NumberOfSensors; i_s++)
                {
                    if(sender == m_SensorThumbnails[i_s])
                    {
                        // Unlike the position-changed handler, a repaint redraws the thumbnail
                        // without fetching the sensor's defects again.
                        m_RejectImages.UpdateSensorThumbnailViewer(
                            m_SensorThumbnails[i_s], i_s, true);
                    }
                }
            }
            catch(Exception ex)
            {
                if(DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// The mass, X-ray, self-inspect and lip-inspection types always count as SPC sensors. For
        /// other types the inspection manager is asked whether the sensor holds an SPC inspection.
        /// </summary>
        static bool SensorHasSPCInspections(int SensorIndex)
        {
            // hardcode traditional SPC sensors
            bool bTraditional_SPC = IsMass(SensorIndex) || IsFhXRay(SensorIndex) || IsSIM(SensorIndex) || IsFHCPHF(SensorIndex);
            if(bTraditional_SPC)
                return true;

            // inspections
            return InspectionManager.Instance().ContainsInspectionOnSensor(
                SensorID.FromIndex(SensorIndex), InspectionPredicates.ContainsSPCInspection);
        }
        /// <summary>
        /// Returns true at the first sensor with SPC inspections; with zero sensors it returns
        /// false.
        /// </summary>
        static bool LaneHasSPCInspections()
        {
            int nSensors = LaneConfiguration.Instance().NumberOfSensors;
            for(int i=0;i<nSensors;i++)
            {
                if(SensorHasSPCInspections(i))
                    return true;
            }
            return false;
        }
		void SetupSensorSelectionPanel(int NewSensorIndex)
        {

            // The setup flag is set before the panel is rebuilt; the method sets it to true again
            // at the end.
            _SingleSensorView_PunchPanel_Setup = true;
			punchPanel_SingleSensorView.BeginUpdate();
			// The selected tab is remembered by tag, not index, because the indices are reassigned
			// below. With no selection, reject images is the tab to restore.
			object selectedPunchPanelID = punchPanel_SingleSensorView.SelectedTag;
			if(selectedPunchPanelID == null)
				selectedPunchPanelID = SingleSensorViewItem.RejectImages;

            // A negative sensor index (no sensor) gives no traditional SPC and no SPC tab from
            // that path, so the FOD tab is shown.
            bool bTraditional_SPC = (NewSensorIndex < 0) ? false : 
                IsMass(NewSensorIndex) || IsFhXRay(NewSensorIndex) || IsSIM(NewSensorIndex) || IsFHCPHF(NewSensorIndex);
            bool bShowSPC = (NewSensorIndex < 0) ? false : bTraditional_SPC;

            // The SPC tab appears for traditional SPC types or when the sensor has SPC
            // inspections.
            bool bShowSPCTab = SensorHasSPCInspections(NewSensorIndex) ? true : bShowSPC;
			
            // Freeze on defect is offered only for sensors that are not traditional SPC types.
            bool bShowFOD = !bTraditional_SPC;

            int count=0;

            // add other stuff in
            if(LaneConfiguration.Instance().NumberOfMachineParts > 0)
            {
                // Tab indices are given out in display order. With machine parts and both optional
                // tabs: trend 0, reject 1, machine parts 2, timing 3, inspections 4, statistics 5,
                // SPC 6, FOD 7, count 8. A hidden tab is given _AllSensorsView_COUNT instead of an
                // index and is not counted.
                _SingleSensorView_TrendGraphs = count++;
                _SingleSensorView_RejectImages = count++;
                _SingleSensorView_MachineParts = count++;
                _SingleSensorView_TimingTrend = count++;
                _SingleSensorView_Inspections = count++;
                _SingleSensorView_StatisticsGrid = count++;
                _SingleSensorView_SPCGraphs = (!bShowSPCTab) ? _AllSensorsView_COUNT : count++;
                _SingleSensorView_FreezeOnDefect = (!bShowFOD) ? _AllSensorsView_COUNT : count++;

                punchPanel_SingleSensorView.NumberOfSelections = count;
                punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_MachineParts, GetText("@Machine Parts"), SingleSensorViewItem.MachineParts);
            }
            else
            {
                // Without machine parts the same order skips that tab. For a mass sensor: trend 0,
                // reject 1, timing 2, inspections 3, statistics 4, SPC 5, FOD hidden, count 6.
                _SingleSensorView_TrendGraphs = count++;
                _SingleSensorView_RejectImages = count++;
                _SingleSensorView_TimingTrend = count++;
                _SingleSensorView_Inspections = count++;
                _SingleSensorView_StatisticsGrid = count++;
                _SingleSensorView_SPCGraphs = (!bShowSPCTab) ? _AllSensorsView_COUNT : count++;
                _SingleSensorView_FreezeOnDefect = (!bShowFOD) ? _AllSensorsView_COUNT : count++;

                _SingleSensorView_MachineParts = _AllSensorsView_COUNT;
                punchPanel_SingleSensorView.NumberOfSelections = count;
            }
			// Each button gets its index, localized text and tag. The tag is what FindIndexWithTag
			// uses below to restore the selection.
			punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_RejectImages, GetText("@Reject Images"), SingleSensorViewItem.RejectImages);
			punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_TrendGraphs, GetText("@Trend Graphs"), SingleSensorViewItem.TrendGraphs);
            // The optional SPC and FOD buttons are updated only when shown, because hidden tabs
            // have no valid index.
            if (bShowSPCTab)
                punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_SPCGraphs, GetText("@SPC Graphs"), SingleSensorViewItem.SPCGraphs);
			punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_TimingTrend, GetText("@Timing Trend"), SingleSensorViewItem.TimingTrend);
			punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_Inspections, GetText("@Inspections"), SingleSensorViewItem.Inspections);
			punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_StatisticsGrid, GetText("@Statistics"), SingleSensorViewItem.StatisticsGrid);
			if(bShowFOD)
			    punchPanel_SingleSensorView.UpdateButton(_SingleSensorView_FreezeOnDefect, GetText("@Freeze on Defect"), SingleSensorViewItem.FreezeOnDefect);

            // When the remembered tab no longer exists, for example SPC after switching to a
            // sensor without it, selection falls back to index 0, the trend graphs.
            int newselectedIndex = punchPanel_SingleSensorView.FindIndexWithTag(selectedPunchPanelID);
			if(newselectedIndex < 0)
				newselectedIndex = 0;
			punchPanel_SingleSensorView.SelectedIndex = newselectedIndex;
			punchPanel_SingleSensorView.EndUpdate();

            _SingleSensorView_PunchPanel_Setup = true;
        }
        /// <summary>
        /// These type predicates check the index range first, so negative or too-large indices
        /// return false instead of reading the configuration array.
        /// </summary>
        private static bool IsMass(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType == SensorTypes.kMass);
        }
        private static bool IsSIM(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType == SensorTypes.kFHCLIPSelfInspect);
        }
        private static bool IsFHCPHF(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType == SensorTypes.kFHCLipInspection);
        }
        private static bool IsFhXRay(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType == SensorTypes.kFHXRay);
        }
        /// <summary>
        /// Matches mass sensors only, and only those whose inspection module configuration number
        /// is 42.
        /// </summary>
        private static bool IsNylonSensor(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType == SensorTypes.kMass)
                && (LaneConfiguration.Instance().SensorConfiguration[theSensor].InspectionModuleConfigurationNumber == 42);
        }
        /// <summary>
        /// Any sensor in range counts as scalar unless its type is timing chart or mass box.
        /// </summary>
        private static bool IsScalar(int theSensor)
        {
            return (theSensor >= 0) && (theSensor < LaneConfiguration.Instance().NumberOfSensors) && 
                (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType != SensorTypes.kTimingChart) &&
                (LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType != SensorTypes.kMassBox);
        }
        /// <summary>
        /// A sensor counts as dual snap when its DualSnapType is above zero; an index out of range
        /// gives false.
        /// </summary>
        static bool IsDualSnap(int sensor)
        {
            bool bRet = false;
            if(sensor >= 0 && sensor < LaneConfiguration.Instance().NumberOfSensors
                && LaneConfiguration.Instance().SensorConfiguration[sensor].DualSnapType > 0)
            {
                bRet = true;
            }
            return bRet;
        }

		/// <summary>
		/// Uses the same four sensor types that count as traditional SPC.
		/// </summary>
		private static bool UseMassBox(int whichSensorIndex)
		{
			return IsMass(whichSensorIndex) || IsSIM(whichSensorIndex) || IsFhXRay(whichSensorIndex) || IsFHCPHF(whichSensorIndex);
		}
        private static bool isNonCamera(int theSensor)
        {
            // A non-camera sensor is any sensor type that SensorTypeUtils does not count as a camera.
            return (theSensor >= 0) && 
                (theSensor < LaneConfiguration.Instance().NumberOfSensors) && 
                !SensorTypeUtils.IsCamera(LaneConfiguration.Instance().SensorConfiguration[theSensor].SensorType);
        }

        /// <summary>
        /// Builds the current settings for the lane or sensor and sends them as an update to a
        /// running freeze. Building them also refreshes that source's freeze-mode label.
        /// </summary>
        private void UpdateFreezeonDefectSettings(FODFrom From)
        {
            RemoteClassLib.ImageCommands.FreezeOnDefectSetup FODSetup;
            FOD_GetFreezeOnDefectSettings(out FODSetup, From);
            ImageCommands.Instance().UpdateFreezeOnDefect(FODSetup);
        }

        void Event_FOD_PushPinLabel_Paint(object sender, PaintEventArgs e) 
        {
            m_FOD.PaintPushPinLabel(lbl_FOD_LaneImagePin, e);
        }

        /// <summary>
        /// Draws an L-shaped 5-pixel arrow: a vertical stroke 50 pixels right of the sensor image,
        /// from 150 to 7 pixels above the panel bottom, then a horizontal stroke to 6 pixels from
        /// the left edge. A west-pointing tip sits in a 16-by-16 box centred vertically on that
        /// end.
        /// </summary>
        void Event_FOD_panelArrowToInspectionList_Paint(object sender, PaintEventArgs e) 
        {
            try
            {
                Rectangle client = ((Panel)sender).ClientRectangle;
                Rectangle immy = panel_FOD_SensorImage.Bounds;

                LineSegment vert = new LineSegment();
                vert.X0 = immy.Right + 50;
                vert.X1 = vert.X0;
                vert.Y0 = client.Bottom - 150;
                vert.Y1 = client.Bottom - 7;
                vert.Thickness = 5.0f;

                LineSegment hor = new LineSegment();
                hor.X0 = vert.X0;
                hor.Y0 = vert.Y1;
                hor.X1 = client.Left + 6;
                hor.Y1 = hor.Y0;
                hor.Thickness = 5.0f;

                Rectangle rArrow = Rectangle.Ceiling(new RectangleF(hor.X1 - 5.0f, hor.Y0 - 8.0f, 16, 16));
                PointF[] pts = ShapeDefinitions.GetFittedArrow(CardinalDirection.West,
                    ShapeDefinitions.ArrowStyle.JustTip, rArrow);
                Polygon arrow = new Polygon(pts);
                arrow.Filled = true;
                ShapeElement [] shapes = { vert, hor, arrow };
                ShapePainter.DrawShape(e.Graphics, this._FOD_ArrowToInspectionsColor, shapes);

                //corner
                float left = vert.X1 - vert.Thickness/2f;
                // r is the square where the two strokes meet. The path is a line along its top,
                // then a 0–90 degree arc of a circle centred at r's top-left with radius equal to
                // the stroke thickness, then a close. This fills a quarter disk that rounds the
                // outer bend.
                float top = hor.Y0 - hor.Thickness/2f;
                float width = vert.Thickness;
                float height = hor.Thickness;
                RectangleF r = new RectangleF(left, top, width, height);
                using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    gp.AddLine(r.X, r.Y, r.Right, r.Y);
                    RectangleF cornerRect = new RectangleF( r.X - r.Width, r.Y - r.Height, 2f * r.Width, 2f * r.Height);
                    gp.AddArc(cornerRect, 0, 90);
                    gp.CloseFigure();
                    using (System.Drawing.Brush b = new SolidBrush(this._FOD_ArrowToInspectionsColor))
                    {
                        e.Graphics.FillPath(b, gp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Paint exceptions use the paint-specific handler and are rethrown only when it
                // returns true.
                if(DefaultExceptionHandler.HandlePaintException(ex, PaintDebugging.On))
                    throw;
            }
        }

        /// <summary>
        /// Controls whose Tag is not a FOD_LabelTag are left unchanged.
        /// </summary>
        static void FOD_SetTimedReleaseTag(Control whichControl, bool isTimedRelease)
        {
            var tag = whichControl.Tag as FOD_LabelTag;
            if (tag != null)
                tag.IsTimedRelease = isTimedRelease;
        }
        
        /// <summary>
        /// Draws a rounded border with a 5-pixel pen around the label text, only while the label is
        /// showing text. Integer halving makes the inset 2. The box is text width plus horizontal
        /// padding plus 2 wide, and text height plus vertical padding plus 5 tall, placed with its
        /// bottom 2 pixels above the label bottom.
        /// </summary>
        void Event_FOD_ClickOnInspectionLabel_Paint(object sender, PaintEventArgs e) 
        {
            try
            {
                PTransLabelV2 label = (PTransLabelV2)sender;
                if (label.IsShowing(label._ShowText))
                {
                    int stripeWidth = 5;
                    Rectangle txt = label._TextBounds;
                    int x = label.ClientRectangle.Left + stripeWidth/2;
                    int bot = label.ClientRectangle.Bottom;
                    int w = label.Padding.Left + label.Padding.Right + txt.Width + stripeWidth/2;
                    int h = label.Padding.Top + label.Padding.Bottom + txt.Height + stripeWidth;
                    int y = bot - h - stripeWidth/2;
                    txt = new Rectangle(x, y, w, h);
                    using (Brush b = new SolidBrush(this._FOD_ArrowToInspectionsColor))
                    using (Pen p = new Pen(b, stripeWidth))
                    using (System.Drawing.Drawing2D.GraphicsPath gp = RoundedRectangles.CreateBorder(txt, 6))
                        e.Graphics.DrawPath(p, gp);
                }
            }
            catch (Exception ex)
            {
                if(DefaultExceptionHandler.HandlePaintException(ex, PaintDebugging.On))
                    throw;
            }
        }

        void Event_FOD_TimedReleaseLabel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var tag = ((Control)sender).Tag as FOD_LabelTag;
                // The symbol is drawn only when the tag marks the label as timed release;
                // FOD_GetFreezeOnDefectSettings and FOD_SetTimedReleaseTag set that flag.
                if (tag != null && tag.IsTimedRelease)
                {
                    string alarmClockChar = char.ConvertFromUtf32(0x231a /*alarm clock*/);
                    PTransLabelV2 ctrl = (PTransLabelV2)sender;
                    Rectangle textBounds = ctrl._TextBounds;
                    Point here = textBounds.Location;
                    // Left_Of offsets the glyph from the text location by -6 and -38. Any other
                    // position sets fixed coordinates -5 and -17 that do not depend on the text.
                    // NoClip lets the glyph draw outside the layout rectangle.
                    if (tag.PaintWhereFromText == RelativePosition.Left_Of)
                    {
                        here.X -= 6;
                        here.Y -= 38;
                    }
                    else
                    {
                        here.X = -(5);
                        here.Y = -(17);
                    }
                    using (StringFormat stringFormat = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoClip))
                    using (var brush = new SolidBrush(ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText : System.Drawing.Color.Black))
                        e.Graphics.DrawString(alarmClockChar, ProjectFonts.SelmerixDefaultFont24, brush, here, stringFormat);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.HandlePaintException(ex, PaintDebugging.On))
                    throw;
            }
        }
		/// <summary>
		/// Fills every field of the out struct from the form's FOD state. Lane and sensor callers
		/// differ in target, sensor index, inspection and which label is updated.
		/// </summary>
		internal void FOD_GetFreezeOnDefectSettings(out ImageCommands.FreezeOnDefectSetup FOD_Setup, FODFrom From)
		{
			//We are using From variable now to determine if we are updating a sensor or a lane.
			var freezeModeControl = (From == FODFrom.FODF_Sensor) ? lbl_FOD_FreezeMode : lbl_FOD_LaneFreezeMode;
			string spaceMPIndex = SpacingMsg.Spaces(1).MakeHumanReadableString(Msg.Mode.Visual);

            // get corr num before filling struct
            MPJoseIndex MPINDEX  = LaneConfiguration.Instance().MPJoseIndex(_FOD_SelectedMPIndex);

			FOD_Setup.SelectedMPIndex		= (int)(MPIndex)MPINDEX;
			FOD_Setup.SelectedMPValue		= _FOD_SelectedMPValue;
			FOD_Setup.FreezeMode			= _FOD_FreezeMode;
			FOD_Setup.EraseInfos			= m_FOD.GetEraseInfos(); 
            FOD_Setup.HideEmptyPockets      = _FOD_HideEmptyPockets;
            FOD_Setup.LockOnEmptyPockets    = _FOD_LockOnEmptyPockets;
            // Only these two modes carry a timed release. Other modes send -1, and the check at
            // the end reads a value of 0 or more as time-based lock release.
            if((FOD_Setup.FreezeMode == ImageCommands.FOD_FreezeMode.kHoldAnyMachinePart_ClickOnInspection)
                || (FOD_Setup.FreezeMode == ImageCommands.FOD_FreezeMode.kHoldUntilMachinePartIsFaulty))
            {
                FOD_Setup.TimedRelease			= _FOD_TimedRelease;
			}
            else
            {
                FOD_Setup.TimedRelease = -1; //ignored unless a timed release mode is set
            }
			FOD_Setup.GraphicsMode			= _FOD_GraphicsMode;
	
			// A lane freeze has no sensor or inspection (-1 for both) and uses the lane
			// part/sensor mode. A sensor freeze uses the displayed sensor and the inspection
			// selected in the part tree.
			if(From == FODFrom.FODF_Lane)
			{
				FOD_Setup.LaneOrSensor		= ImageCommands.FOD_LaneOrSensor.kLane;
				FOD_Setup.SensorIndex		= -1;
				FOD_Setup.InspectionID		= -1;
				FOD_Setup.PartOrSensorView	= _FOD_LanePartOrSensorMode;
			}
			else
			{
				FOD_Setup.LaneOrSensor		= ImageCommands.FOD_LaneOrSensor.kSensor;
				FOD_Setup.SensorIndex		= m_ndxDisplayedSensor;
				FOD_Setup.InspectionID		= TreeViewLib.PartTreeView.Instance()._SelectedInspection.ID;
				FOD_Setup.PartOrSensorView	= ImageCommands.FOD_PartOrSensorMode.kSensor;
			}

            string freezeModeText = EnumGUITools.EnumGetItemDisplayName(FOD_Setup.FreezeMode);
            bool bTimedRelease = false;

            // Hold-inspection and hold-until-faulty both show the hold-inspection name over the
            // machine-part name, a space, and the correlation label; only hold-until-faulty gets
            // the timed-release symbol. Off keeps the mode's display name.
            switch (FOD_Setup.FreezeMode)
            {
                case ImageCommands.FOD_FreezeMode.kHoldInspection:
                case ImageCommands.FOD_FreezeMode.kHoldUntilMachinePartIsFaulty:
                    string mpname = LaneConfiguration.Instance().GetMachinePartName((MPIndex)MPINDEX);
                    freezeModeText = EnumGUITools.EnumGetItemDisplayName(ImageCommands.FOD_FreezeMode.kHoldInspection) + "\r\n" + 
                        mpname + spaceMPIndex + 
                        CorrelationLabels.Instance().GetLabelForCorrelationIndex((MPIndex)MPINDEX, _FOD_SelectedMPValue);
                    bTimedRelease = FOD_Setup.FreezeMode == ImageCommands.FOD_FreezeMode.kHoldUntilMachinePartIsFaulty;
                    break;
                case ImageCommands.FOD_FreezeMode.kOff:
                    break;
                default:
                    // The click-on-inspection mode is shown under the hold-any-machine-part name
                    // and is marked timed release. Any other mode keeps its own display name.
                    if (FOD_Setup.FreezeMode == ImageCommands.FOD_FreezeMode.kHoldAnyMachinePart_ClickOnInspection)
                    {
                        freezeModeText = EnumGUITools.EnumGetItemDisplayName(ImageCommands.FOD_FreezeMode.kHoldAnyMachinePart);
                        bTimedRelease = true;
                    }
                    if (From == FODFrom.FODF_Sensor)
                    {
                        // For a sensor source, a negative inspection ID adds "Any Inspection".
                        // Otherwise the inspection's full name is added when the current part
                        // program and the inspection are found; if not, the text stays as it is.
                        if (FOD_Setup.InspectionID < 0)
                        {
                            freezeModeText = freezeModeText + "\r\n" + GetText("@Any Inspection");
                        }
                        else
                        {
                            InspectionManager IM = InspectionManager.Instance();
                            InspectionPartProgram IPP = IM._CurrentPartProgram;
                            if (IPP != null)
                            {
                                InspectionBase Insp;
                                IPP.GetInspection(new InspectionID(FOD_Setup.InspectionID), out Insp);
                                if (Insp != null)
                                {
                                    freezeModeText = freezeModeText + "\r\n" + Insp._FullInspectionNameDisplay;
                                }
                            }
                        }
                    }
                    break;
            }
            
            // Layout and refresh stay suspended while padding, tag and text change, so the label
            // redraws once. The counter pairs each suspend with one resume.
            int suspendCount = 0;
                
            freezeModeControl.SuspendUpdateLayout();
            freezeModeControl.SuspendRefresh();
            suspendCount++;

            // on the lane label, leave room on the left for the timed release symbol
            if (From == FODFrom.FODF_Lane)
            {
                Padding p = freezeModeControl.Padding;
                // The lane label's left padding widens from 3 to 23 when the timed-release symbol
                // is painted on its left.
                p.Left = bTimedRelease ? 23 : 3;    
                freezeModeControl.Padding = p;
            }
            FOD_LabelTag theTag = freezeModeControl.Tag as FOD_LabelTag;
            if (theTag != null)
            {
                theTag.IsTimedRelease = bTimedRelease;
            }

            freezeModeControl.Text = freezeModeText;

            while (suspendCount > 0)
            {
                freezeModeControl.ResumeUpdateLayout();

                freezeModeControl.ResumeRefresh();
                suspendCount--;
            }

            // The arrow panel and the click-on-inspection hint are shown only when
            // FOD_CanSelectInspections allows it.
            panel_FOD_ArrowToInspectionList.Visible = FOD_CanSelectInspections();
            lbl_FOD_ClickOnInspection._ShowText = FOD_CanSelectInspections() 
                ? ShowMode.PressTranslation 
                : ShowMode.Never;
            m_RejectImages.FOD_AreLocksTimeBasedReleased(FOD_Setup.TimedRelease >= 0);
		}

        /// <summary>
        /// The parameterless overload passes ConfigureSensorViewCaller.Undefined as the caller.
        /// </summary>
        void ConfigureSingleSensorView()
        {
            ConfigureSingleSensorView(ConfigureSensorViewCaller.Undefined);
        }
	}
}
