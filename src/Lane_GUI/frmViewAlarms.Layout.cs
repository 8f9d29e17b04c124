/*
 * Sizes and places the dialog's controls. DoLayout gives the lane and selected-sensor alarm tables
 * a shared minimum height, makes the LEDs in each table the same size, and spreads the sensor LED
 * grid across the selected-sensor group's width. It then positions the Clear All button and fits
 * the form to the screen. The order of calls matters, because each step reads widths and heights
 * that an earlier step has set.
 */
using System;
using System.Windows.Forms;
using Selmerix.Localization;
using PopupDialogLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using Misc;
using Misc.GUI;
using Misc.Exceptions;
using System.Drawing;
using PermissionsLib;
using RemoteClassLib;
using Misc.Enumerations;
using Utility;
using DebugOut = Misc.Intellispec.DebugOut;

namespace Lane_GUI
{
	public partial class frmViewAlarms : PopupDialogLib.PShadowForm
	{
		private void DoLayout ()
		{
			tlMain.SuspendLayout ();

			// Try to make the lane alarm table and the sensor alarm table the same height -- in the event that there are different numbers of alarms.
			int nLaneAlarms = 1 +
				(
				LaneAlarmTypeHelpers.GetProperAlarms ().Count
				-
				LaneAlarmTypeHelpers.GetSystemErrorAlarms ().Count
				);
			int nSensorAlarms = 1 +
				(
				SensorAlarmTypeHelpers.GetProperAlarms ().Count
				-
				SensorAlarmTypeHelpers.GetSystemErrorAlarms ().Count
				);
			// nLaneAlarms is one more than the count of proper lane alarms that are not system
			// errors. Each row takes the LED height with its margins plus _ButtonVGap. For
			// example, 6 rows of a 65-pixel LED with 1-pixel margins and a 10-pixel gap give 6 ×
			// 77 = 462.
			int nLaneAlarmHeight = nLaneAlarms *
				(
				this.ledLane0.Margin.Top + this.ledLane0.Height + this.ledLane0.Margin.Bottom +
				this._ButtonVGap
				);
			// The sensor side counts one extra row, which that table also spends on the sensor
			// combo box above the alarms.
			int nSensorAlarmHeight = (nSensorAlarms + 1) *
				(
				this.ledSelectedSensor0.Margin.Top + this.ledSelectedSensor0.Height + this.ledSelectedSensor0.Margin.Bottom +
				this._ButtonVGap
				);
			// Both tables get the larger of the two heights as their minimum, so the lane and
			// selected-sensor groups line up in tlMain's bottom row.
			int nMinHeight = ((nSensorAlarmHeight > nLaneAlarmHeight) ? nSensorAlarmHeight : nLaneAlarmHeight);
			this.tlLaneAlarms.MinimumSize = new Size (0, nMinHeight);
			this.tlSelectedSensorAlarms.MinimumSize = new Size (0, nMinHeight);

			LayoutSelectedSensorTable ();

			// groupSensors takes the width that the selected-sensor group reached after its table
			// was laid out. LayoutSensorTable then spreads its LEDs across that width, so this
			// line must stay between those two calls.
			groupSensors.Width = groupSelectedSensor.Width;
			LayoutSensorTable ();
			LayoutLaneTable ();

			// The height comes from LayoutSensorTable's result, so the help box matches the sensor
			// grid in tlMain's top row.
			this.hlpInfo.Size = new Size (groupLane.Width, groupSensors.Height); //groupLane width should have already been determined by call to LayoutLaneTable

			this.tlMain.ResumeLayout ();

			// Place the clear all button based on saved locations of group boxes
			Point p_lane = LayoutHelper.PointToPoint (this.groupLane, this,
				                        new Point (this.groupLane.Width, this.groupLane.Height));
			Point p_task = LayoutHelper.PointToPoint (this.groupSelectedSensor, this,
				                        new Point (0, this.groupSelectedSensor.Height));
			// The button centres on the midpoint between the lane group's bottom-right corner and
			// the selected-sensor group's bottom-left corner, both in form coordinates. For
			// example, X values 460 and 747 give 603, and a 154-wide button then starts at 526.
			int nMidWayX = (p_lane.X + p_task.X) / 2;
			int nCloseX = nMidWayX - this.btnClearAll.Width / 2;
			// The button sits below tlMain's bottom margin plus its own top margin.
			int nCloseY = this.tlMain.Bottom + this.tlMain.Margin.Bottom + this.btnClearAll.Margin.Top;
			this.btnClearAll.Location = new Point (nCloseX, nCloseY);


			int nMaxWidth = (this.tlMain.Right + this.tlMain.Margin.Right + this.Padding.Right);
            int nMaxHeight = (this.lblTitle.Height + this.lblTitle.Padding.Top + this.lblTitle.Padding.Bottom +
                              this.tlMain.Height + this.tlMain.Margin.Bottom + this.tlMain.Margin.Top +
                              this.ucControlButtons.Margin.Top + this.ucControlButtons.Height + this.ucControlButtons.Margin.Bottom +
                              this.Padding.Top + this.Padding.Bottom);
            //if nMaxHeight exceeds max screen height, set it to max screen height, forcing the form scrollbar to appear
            int maxScreenHeight = !Utility.GuiUtility.is1080p() ? 1200 : 1080;
            if (nMaxHeight > maxScreenHeight)
                nMaxHeight = maxScreenHeight;

			// PlaceOnScreen receives the width and the capped height summed from the title,
			// tlMain, the control strip, their margins and the form padding.
			LayoutHelper.PlaceOnScreen (this, nMaxWidth, nMaxHeight);
            lblTitle.PerformLayoutAsTitleLabel();
		}

		/// <summary>
		/// Gives every alarm LED in the selected-sensor table the largest preferred width and
		/// height found among them. It then widens the combo box panel to the table's width and
		/// centres the combo inside it.
		/// </summary>
		private void LayoutSelectedSensorTable ()
		{
			this.tlSelectedSensorAlarms.SuspendLayout ();
			int nMaxButtonWidth = 0;
			int nMaxButtonHeight = 0;

			// Width and height maxima are tracked separately, so the shared size can combine the
			// width of one LED with the height of another.
			for (int i = 0; i < this.m_selectedSensorAlarmLEDs.Length; i++) {
				Size szLed = this.m_selectedSensorAlarmLEDs [i].GetPreferredSize (Size.Empty);
				if (nMaxButtonWidth < szLed.Width)
					nMaxButtonWidth = szLed.Width;
				if (nMaxButtonHeight < szLed.Height)
					nMaxButtonHeight = szLed.Height;
			}

			for (int i = 0; i < this.m_selectedSensorAlarmLEDs.Length; i++) {
				// AutoSize is turned off and minimum, maximum and size are all pinned to the
				// shared size, which keeps every LED in the table at the same dimensions.
				this.m_selectedSensorAlarmLEDs [i].AutoSize = false;
				Size szLed = new Size (nMaxButtonWidth, nMaxButtonHeight);
				this.m_selectedSensorAlarmLEDs [i].MinimumSize = szLed;
				this.m_selectedSensorAlarmLEDs [i].MaximumSize = szLed;
				this.m_selectedSensorAlarmLEDs [i].Size = szLed;
			}
			this.tlSelectedSensorAlarms.ResumeLayout ();

			// With AutoSize off, the panel's width follows the table. Centring uses integer
			// halves: a 540-wide panel and a 200-wide combo put the combo at 170.
			this.panelCmbSensor.AutoSize = false;
			this.panelCmbSensor.Width = this.tlSelectedSensorAlarms.Width;
			this.cmbSensor.Left = (this.panelCmbSensor.Width - this.cmbSensor.Width) / 2;
		}
	}
}
