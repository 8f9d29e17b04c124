/*
 * Lays out the per-array lighting pictures and their buttons, and keeps the color sliders, zone
 * sliders and array-wide slider in step with the intensity table m_currentIntensities[0]. In
 * overall mode the color sliders act on every selected array; in sections mode they act on
 * m_selectedArrayIndex alone. Averages and per-zone ratios are computed when a mode or array is
 * entered, so a later slider move can scale or shift each zone from those stored values. Zone
 * grouping flags make grouped zone sliders move together, and they are cleared on every array
 * change. OK and Cancel stop any running capture, save or reload the intensities, push them to the
 * lighting controller and close its edit session.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Misc;
using Misc.GUI;
using Misc.Exceptions;
using LaneConfigurationLib;
using PopupDialogLib;
using RemoteClassLib;
using ChromaPulseLib;

namespace Lane_GUI
{
	public partial class FormEditLightSettings : PShadowForm
	{
		/// <summary>
		/// Stacks the enabled array pictures from y=10 downward with no gaps. Panel arrays get 210
		/// px when fewer than 3 arrays are enabled, 160 px when 3 or 4 are enabled, and 80 px when
		/// 5 or more are. Non-panel arrays always get 80 px. Example: two enabled panel arrays sit
		/// at tops 10 and 220.
		/// </summary>
		void ReconfigureCameraDisplay()
		{
			int iTopLoc = 10; // starting point of top is 10

			// The count has to be known before any height is chosen, because the height depends on
			// the total number of enabled arrays, not only on the array being placed.
			int nActiveArrays = 0;
			for (int i = 0; i < 8; i++)
				if (m_cameraLighting[0].Arrays[i].Enabled)
					nActiveArrays++;

			// hide array-setting when layout is changed
			m_selectedArrayIndex = -1;

			for (int i = 0; i < 8; i++)
			{
				if (m_cameraLighting[0].Arrays[i].Enabled)
				{
					// The top is set before iTopLoc advances, so each picture starts exactly where
					// the previous one ended.
					m_picsLightingArrays[i].Top = iTopLoc;
					if (m_cameraLighting[0].Arrays[i].IsPanel && nActiveArrays < 5)
					{
						if (nActiveArrays < 3)
						{
							m_picsLightingArrays[i].Height = 210;
							iTopLoc += 210;
						}
						else
						{
							m_picsLightingArrays[i].Height = 160;
							iTopLoc += 160;
						}
					}
					else
					{
						m_picsLightingArrays[i].Height = 80;
						iTopLoc += 80;
					}

					// The backing bitmap is replaced only when the picture size changed, and the
					// old image is disposed first. A resize therefore never leaves a stretched or
					// leaked bitmap.
					Size s = m_picsLightingArrays[i].Size;
					Image img = m_picsLightingArrays[i].Image;
					if (img == null || img.Width != s.Width || img.Height != s.Height)
					{
						if (img != null)
							img.Dispose();
						m_picsLightingArrays[i].Image = new Bitmap(s.Width, s.Height);
					}

					m_picsLightingArrays[i].Visible = true;

					m_btnsLightingArrays[i].Visible = true;
					m_btnsLightingArrays[i].Text = m_cameraLighting[0].Arrays[i].UserArrayName;
				}
				else
				{
					m_picsLightingArrays[i].Visible = false;
					m_btnsLightingArrays[i].Visible = false;
				}
			}

			// 라이트 버튼 재정렬
			if (panelArrayButtons.Visible)
			{
				int bbb = 0;
				// Button positions are relative to the panel, whose origin is aligned with picture
				// 0's top.
				int topLoc = m_picsLightingArrays[0].Top;
				panelArrayButtons.Top = topLoc;
				for (int i = 0; i < m_picsLightingArrays.Length; i++)
				{
					Control con = m_picsLightingArrays[i];
					Control cab = m_btnsLightingArrays[i];
					// Centers each button vertically on its picture. Example: picture top 90,
					// height 80, button height 30, topLoc 10 gives 80 + 25 = 105. The loop also
					// covers hidden pictures.
					cab.Top = con.Top - topLoc + (con.Height - cab.Height) / 2;
					if (con.Visible && bbb < con.Bottom)
						bbb = con.Bottom;
				}
				// The panel is made just tall enough to reach the lowest visible picture bottom.
				panelArrayButtons.Height = bbb - topLoc;
			}

			PlaceControlButtons();
		}

		/// <summary>
		/// Selects every array for overall editing and disables the color context menu.
		/// ChangeActiveColors must run first, because it resets every slider to 0 before
		/// CalculateOverallModeColors fills in the averages.
		/// </summary>
		void EnterOverallMode()
		{
			m_mode = Mode.Overall;
			m_selectedArrayIndex = -1;

			for (int i = 0; i < 8; i++)
				m_isArrayOverallSelected[i] = true;

			cmsColor.Enabled = false;

			ChangeActiveColors();
			CalculateOverallModeColors();
			UpdateCameraGraphic();
		}

		/// <summary>
		/// For each active color, averages the nonzero intensities of all zones of that color
		/// across the selected arrays, and stores each zone's ratio to that average. Example: zones
		/// at 40 and 60 give a slider of 50 and ratios 0.8 and 1.2. A zone at 0 is left out of the
		/// average but gets ratio 0, so it stays off when scaled. With no nonzero zone the ratio is
		/// 1.
		/// </summary>
		void CalculateOverallModeColors()
		{
			for (int c = 0; c < 8; c++)
			{
				int nLightingsSelected = 0;
				int sumColor = 0;
				float averageColor = 0;
				if (m_activeColors[c])
				{
					for (int i = 0; i < 8; i++)
					{
						if (m_isArrayOverallSelected[i])
						{
							for (int z = 0; z < m_cameraLighting[0].Arrays[i].NumberOfActiveZones; z++)
							{
								if (m_cameraLighting[0].Arrays[i].ZoneColor[z] == c && m_currentIntensities[0][i, z] > 0)
								{
									nLightingsSelected++;
									sumColor += m_currentIntensities[0][i, z];
								}
							}
						}
					}

					if (nLightingsSelected > 0)
						averageColor = ((float)sumColor) / nLightingsSelected;
					// Truncated, not rounded: an average of 50.5 shows as 50.
					m_cpVSlidersColor[c]._Value = (int)averageColor;

					// track relative percentages for overall mode
					for (int i = 0; i < 8; i++)
					{
						if (m_isArrayOverallSelected[i])
						{
							for (int z = 0; z < m_cameraLighting[0].Arrays[i].NumberOfActiveZones; z++)
							{
								if (m_cameraLighting[0].Arrays[i].ZoneColor[z] == c)
								{
									if (averageColor > 0)
										m_overallRelativeColorPercent[i, z] = ((float)m_currentIntensities[0][i, z]) / averageColor;
									else
										m_overallRelativeColorPercent[i, z] = 1;
								}
							}
						}
					}
				}
			}
			UpdateOverall();
		}

		void ReturnToSectionsMode()
		{
			// set the sliders to values relative to the current array
			m_mode = Mode.Sections;

			ChangeActiveColors();

			cmsColor.Enabled = true;

			PullColorsFromArray();
			UpdateCameraGraphic();
		}

		/// <summary>
		/// Same calculation as CalculateOverallModeColors, but restricted to m_selectedArrayIndex,
		/// which must be a valid array index here. The ratios go into m_relativeColorPercentByZone,
		/// indexed by zone only.
		/// </summary>
		void PullColorsFromArray()
		{
			for (int c = 0; c < 8; c++)
			{
				int nLightingsSelected = 0;
				int sumColor = 0;
				float averageColor = 0;
				if (m_activeColors[c])
				{
					for (int z = 0; z < m_cameraLighting[0].Arrays[m_selectedArrayIndex].NumberOfActiveZones; z++)
					{
						if (m_cameraLighting[0].Arrays[m_selectedArrayIndex].ZoneColor[z] == c && m_currentIntensities[0][m_selectedArrayIndex, z] > 0)
						{
							nLightingsSelected++;
							sumColor += m_currentIntensities[0][m_selectedArrayIndex, z];
						}
					}

					if (nLightingsSelected > 0)
						averageColor = ((float)sumColor) / nLightingsSelected;
					m_cpVSlidersColor[c]._Value = (int)averageColor;

					// track relative percentages by zone
					for (int z = 0; z < m_cameraLighting[0].Arrays[m_selectedArrayIndex].NumberOfActiveZones; z++)
					{
						if (m_cameraLighting[0].Arrays[m_selectedArrayIndex].ZoneColor[z] == c)
						{
							if (averageColor > 0)
								m_relativeColorPercentByZone[z] = ((float)m_currentIntensities[0][m_selectedArrayIndex, z]) / averageColor;
							else
								m_relativeColorPercentByZone[z] = 1;
						}
					}
				}
			}
			UpdateOverall();
		}

		/// <summary>
		/// Sets each matching zone of each selected array that uses this color to slider value ×
		/// stored ratio, truncated. Example: slider 60 with ratio 1.2 gives 72; a zone with ratio 0
		/// stays 0.
		/// </summary>
		void UpdateOverallModeColor(int ColorIndex)
		{
			for (int i = 0; i < 8; i++)
			{
				if (m_isArrayOverallSelected[i] && m_cameraLighting[0].Arrays[i].ActiveColor[ColorIndex])
				{
					for (int z = 0; z < m_cameraLighting[0].Arrays[i].NumberOfActiveZones; z++)
					{
						if (m_cameraLighting[0].Arrays[i].ZoneColor[z] == ColorIndex)
							SetIntensityValue(i, z, (int)(m_cpVSlidersColor[ColorIndex]._Value * m_overallRelativeColorPercent[i,z]));
					}
				}
			}
			UpdateCameraGraphic();
		}

		/// <summary>
		/// Decides which of the 8 color sliders are usable. In overall mode a color is active if
		/// any selected array uses it; in sections mode it follows the selected array's flags, and
		/// no color is active when no array is selected. Every slider value is reset to 0, so
		/// callers must recompute values afterwards.
		/// </summary>
		void ChangeActiveColors()
		{
			bool enable_groupName = false;

			for (int i = 0; i < 8; i++)
			{
				if (m_mode == Mode.Overall)
				{
					m_activeColors[i] = false;
					for (int j = 0; j < 8; j++)
					{
						if (m_isArrayOverallSelected[j] && m_cameraLighting[0].Arrays[j].ActiveColor[i])
							m_activeColors[i] = true;
					}
				}
				else // Sections Mode
				{
					if (m_selectedArrayIndex != -1)
						m_activeColors[i] = m_cameraLighting[0].Arrays[m_selectedArrayIndex].ActiveColor[i];
					else
						m_activeColors[i] = false;
				}

				if (m_activeColors[i])
				{
					m_cpVSlidersColor[i]._Value = 0;
					m_cpVSlidersColor[i]._Color = DisplayColors.Background(i);
					m_cpVSlidersColor[i].Enabled = true;
					enable_groupName = true;
				}
				else
				{
					m_cpVSlidersColor[i]._Value = 0;
					m_cpVSlidersColor[i]._Color = DisplayColors.Gray;
					m_cpVSlidersColor[i].Enabled = false;
				}
			}

			// The overall group box is enabled only when at least one color is active.
			groupCameraOverall.Enabled = enable_groupName;
		}

		/// <summary>
		/// Takes the brightest intensity over all 16 zones of the enabled arrays, multiplies it by
		/// belt speed and a fixed factor, and divides by the physical part size. The label shows 0
		/// when the part size is not positive, which also avoids a division by zero.
		/// </summary>
		private void UpdateBOBValue()
		{
			int greatest = 0;
			for (int a = 0; a < 8; a++)
			{
				if (m_cameraLighting[0].Arrays[a].Enabled == true)
				{
					for (int z = 0; z < 16; z++)
					{
						if (m_currentIntensities[0][a, z] > greatest)
							greatest = m_currentIntensities[0][a, z];
					}
				}
			}

			float f = 0;
			// pixel interval computation for when > 0
			// this returns the number of pixels that an object will travel
			// in the time of the brightest light
			if (m_cameraLighting[0].PhysicalPartSize > 0)
				f = (m_beltSpeed * greatest * .001632f) / ((float)m_cameraLighting[0].PhysicalPartSize);

			lblBOBValue.Text = f.ToString();
		}

		/// <summary>
		/// Draws a bracket under the color sliders. Colors 0–3 are drawn in groupVisible and colors
		/// 4–7 in groupNonVisible, with ticks at x = 37 + 62·k. A dashed line joins the first and
		/// last grouped colors and runs to the box edge when the group spans both halves. Example:
		/// colors 2 and 5 give 161→250 in the first box and 5→99 in the second.
		/// </summary>
		private void UpdateColorGroupGraphic()
		{
			// 100 and 0 are sentinels, replaced by the first and last grouped indices; count
			// guards the drawing when nothing is grouped.
			int firstValue = 100;
			int lastValue = 0;
			int count = 0;
			for (int i = 0; i < 8; i++)
			{
				if (m_trackingGroupContainsColor[i])
				{
					count++;
					if (i < firstValue) firstValue = i;
					if (i > lastValue) lastValue = i;
				}
			}

			using (Pen penWhite = new Pen(SystemColors.Control, 4))
			using (Pen penBlack = new Pen(Color.FromArgb(0, 0, 0), 4))
			{
				penBlack.DashStyle = DashStyle.Dash;
				Graphics g;

				// keep in mind that image indices are zero-relative
				g = groupVisible.CreateGraphics();

				// draw a white line
				g.DrawLine(penWhite, 37, 270, 250, 270);

				for (int i = 0; i < 4; i++)
				{
					if (m_trackingGroupContainsColor[i])
					{
						g.DrawLine(penBlack, 37 + 62 * i, 270, 37 + 62 * i, 260);
					}
					else
					{
						g.DrawLine(penWhite, 37 + 62 * i, 270, 37 + 62 * i, 260);
					}
				}

				if (count > 0 && firstValue < 4)
				{
					if (lastValue < 4)
						g.DrawLine(penBlack, 37 + 62 * firstValue, 270, 37 + 62 * lastValue, 270);
					else
						g.DrawLine(penBlack, 37 + 62 * firstValue, 270, 250, 270);
				}
				// repeat for other half
				g = groupNonVisible.CreateGraphics();
				// The second box starts its base line at x=5 so a bracket from the first box
				// appears to continue across.
				g.DrawLine(penWhite, 5, 270, 223, 270);
				for (int i = 4; i < 8; i++)
				{
					if (m_trackingGroupContainsColor[i])
					{
						g.DrawLine(penBlack, 37 + 62 * (i - 4), 270, 37 + 62 * (i - 4), 260);
					}
					else
					{
						g.DrawLine(penWhite, 37 + 62 * (i - 4), 270, 37 + 62 * (i - 4), 260);
					}
				}

				if (count > 0 && lastValue > 3)
				{
					if (firstValue > 3)
						g.DrawLine(penBlack, 37 + 62 * (firstValue - 4), 270, 37 + 62 * (lastValue - 4), 270);
					else
						g.DrawLine(penBlack, 5, 270, 37 + 62 * (lastValue - 4), 270);
				}
			}
		}

		/// <summary>
		/// Starts the array editor on array 0 with no grouped zones and all ratios at zero.
		/// </summary>
		private void InitializeArrayPanel()
		{
			m_currentArray = m_cameraLighting[0].Arrays[0];
			m_currentArrayIndex = 0;

			for (int i = 0; i < 16; i++)
				m_trackingGroupContainsZone[i] = false;

			for (int i = 0; i < 16; i++)
				m_relativeZonePercent[i] = 0f;

			m_lastOverallZoneValue = 0;
		}

		/// <summary>
		/// Skipped while feedback is suspended, and skipped on re-entry, since setting
		/// sliderArrayOverall.Value below can raise this event again. Exact-zone mode shifts every
		/// nonzero zone by the same delta, kept within 1..99. Otherwise each zone is set to slider
		/// × ratio, kept within 1..100, and zones with ratio 0 are left untouched.
		/// </summary>
		void Event_sliderArrayOverall_ValueChanged(object sender, EventArgs e)
		{
			if (m_suspendCtr_FeedbackOverall > 0)
				return;
			if (m_entered_sliderArrayOverall_ValueChanged)
				return;
			m_entered_sliderArrayOverall_ValueChanged = true;

			try
			{
				float f = sliderArrayOverall.Value;

				if (_IsExactZoneMode)
				{
					// this one is so we can 'delta' each section, in case one
					// of them reaches a maximum that is less than the others
					if (f < m_overallZoneMin)
					{
						// Clamping to m_overallZoneMin/Max (set by UpdateArrayOverall) keeps the
						// shift from pushing the lowest or highest zone past its limit.
						f = m_overallZoneMin;
						sliderArrayOverall.Value = m_overallZoneMin;
					}
					if (f > m_overallZoneMax)
					{
						f = m_overallZoneMax;
						sliderArrayOverall.Value = m_overallZoneMax;
					}
				}

				// Example: last value 50 and new value 55 give +5 for each zone.
				int delta = (int)f - m_lastOverallZoneValue;

				for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
				{
					if (_IsExactZoneMode)
					{
						// Only zones that were on when the ratios were taken are shifted, so zones
						// at 0 stay off.
						if (m_relativeZonePercent[i] > 0)
						{
							int newValue = m_cpVSlidersZone[i]._Value + delta;
							if (newValue < 1)
								newValue = 1;
							if (newValue > 99)
								newValue = 99;
							m_cpVSlidersZone[i]._Value = newValue;
						}
					}
					else
					{
						// if there is any value
						float ftmp = f * m_relativeZonePercent[i];
						if (ftmp > 0)
						{
							if (ftmp < 1)
								ftmp = 1;
							if (ftmp > 100)
								ftmp = 100;
							m_cpVSlidersZone[i]._Value = (int)ftmp;
						}
					}
				}

				// need to track this value
				m_lastOverallZoneValue = sliderArrayOverall.Value;

				// Redraws the current array's picture and writes every active zone slider into the
				// intensity table.
				m_lightArrayGraphics.DrawArrayGraphic(m_picsLightingArrays[m_currentArrayIndex], m_currentArrayIndex, m_currentIntensities[0], false);
				for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
					SetIntensityValue(m_currentArrayIndex, i, m_cpVSlidersZone[i]._Value);

				_IsUpdatePending = true;

				// reset numeric entry
				UpdateTextInputText();
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}

			// Cleared after the catch, so a handled exception does not block later slider events.
			m_entered_sliderArrayOverall_ValueChanged = false;
		}

		/// <summary>
		/// Only the active zones of the current array are flagged. Setting _Grouped on a slider is
		/// what triggers the actual group bookkeeping.
		/// </summary>
		void Event_tsmiAddAllZonesToGroup_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
				{
					if (!m_trackingGroupContainsZone[i])
						m_cpVSlidersZone[i]._Grouped = true;
				}
				// no need to handle anything here, since the event
				// will have been being handled by the event handler
				// Event_cpvsZone_IsGroupedChanged
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		void Event_tsmiRemoveAllZonesFromGroup_Click(object sender, EventArgs e)
		{
			try
			{
				// Covers all 16 zones, so stale flags beyond the active zone count are also
				// cleared.
				for (int i = 0; i < 16; i++)
				{
					if (m_trackingGroupContainsZone[i])
						m_cpVSlidersZone[i]._Grouped = false;
				}
				// no need to handle anything here, since the event
				// will have been being handled by the event handler
				// Event_cpvsZone_IsGroupedChanged
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Zeroes every zone slider, then lets UpdateArrayOverall write the zeros to the intensity
		/// table and reset the overall slider.
		/// </summary>
		void Event_tsmiResetAllZones_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < 16; i++)
				{
					if (m_cpVSlidersZone[i]._Value != 0)
						m_cpVSlidersZone[i]._Value = 0;
				}
				UpdateArrayOverall();
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		void Event_rbZoneOverallProportional_CheckedChanged(object sender, EventArgs e)
		{
		}

		void Event_rbZoneOverallEqual_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Recomputes the overall slider, its bounds and the per-zone ratios from the
				// current zone values.
				UpdateArrayOverall();
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Only checked clicks act, and they do nothing until m_isInitialized is set. The other
		/// multiplier button is unchecked by hand, and the current array's TimeBase becomes 1.
		/// </summary>
		void Event_rbMultiplier1X_Click(object sender, EventArgs e)
		{
			if (!m_isInitialized)
				return;
			try
			{
				if (rbMultiplier1X.Checked)
				{
					rbMultiplier2X.Checked = false;
					m_currentArray.TimeBase = 1;
					_IsUpdatePending = true;
				}
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		void Event_rbMultiplier2X_Click(object sender, EventArgs e)
		{
			if (!m_isInitialized)
				return;
			try
			{
				if (rbMultiplier2X.Checked)
				{
					rbMultiplier1X.Checked = false;
					// TimeBase 2 is the only value that ChangeArray reads back as 2X; any other
					// value shows as 1X.
					m_currentArray.TimeBase = 2;
					_IsUpdatePending = true;
				}
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Writes the moved zone into the intensity table. A grouped zone drags the rest of its
		/// group to the same value; an ungrouped zone only updates the array-wide slider. Feedback
		/// from the overall slider is suspended so that its value change does not rescale the zones
		/// again.
		/// </summary>
		void Event_sliderZone_Scroll(object sender, EventArgs e)
		{
			SuspendFeedbackFromOverall();

			try
			{
				// The sender's Tag must be a ZoneTag; any other tag throws and goes to the
				// exception handler.
				ZoneTag tag = (ZoneTag)((Control)sender).Tag;

				SetIntensityValue(m_currentArrayIndex, tag._ZoneIndex, m_cpVSlidersZone[tag._ZoneIndex]._Value);

				// only show currently selected zone if zone mode numbers
				// are active; doesn't make sense to have multiple sliders
				// numbers showing at once
				if (m_isNumericEntryEnabled)
				{
					// With numeric entry on, only the moved slider shows as selected, so keypad
					// input targets exactly this zone.
					for (int i = 0; i < 16; i++)
						m_cpVSlidersZone[i]._ShowSelected = (i == tag._ZoneIndex);
					sliderArrayOverall._Selected = false;
				}

				// if in a group, keep others in group and the array-wide slider in sync
				// otherwise, update the whole array
				if (m_trackingGroupContainsZone[tag._ZoneIndex])
					UpdateZoneGroup(m_cpVSlidersZone[tag._ZoneIndex]._Value);
				else
					UpdateArrayOverall();

				// automatic text entry on slider scroll
				ucValidatedNumberEntry._InputText = Misc.Text.Number.Format(m_cpVSlidersZone[tag._ZoneIndex]._Value);
				ucValidatedNumberEntry._SelectAllOnNextClick = true;
				keypad.SetClearOnNextKey(true);
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}

			// Resumed outside the try, so the suspend counter stays balanced even after a handled
			// exception.
			ResumeFeedbackFromOverall();
		}

		void Event_cpvsZone_IsGroupedChanged(object sender, EventArgs e)
		{
			SuspendFeedbackFromOverall();

			try
			{
				ZoneTag tag = (ZoneTag)((Control)sender).Tag;

				if (m_cpVSlidersZone[tag._ZoneIndex]._Grouped)
					AddZoneToTrackingGroup(tag._ZoneIndex);
				else
					RemoveZoneFromTrackingGroup(tag._ZoneIndex);

				// only update overall, not entire array, in overall mode
				// updating the array based on the overall mode would ruin the
				// sectional division
				if (_CurrentView == View.Overall)
					UpdateOverall();
				else
					UpdateArrayOverall();
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}

			ResumeFeedbackFromOverall();
		}

		/// <summary>
		/// A newly grouped zone takes the value of the first other grouped active zone, so all
		/// members match. If it is the only member, it keeps its own value.
		/// </summary>
		void AddZoneToTrackingGroup(int ZoneNumber)
		{
			// just set the flag for functions to observe
			m_trackingGroupContainsZone[ZoneNumber] = true;

			// find another zone that's in the group, so you know what
			// value to set the newly added zone to start with
			for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
			{
				if (i != ZoneNumber && m_trackingGroupContainsZone[i])
				{
					m_cpVSlidersZone[ZoneNumber]._Value = m_cpVSlidersZone[i]._Value;
					break;
				}
			}

			UpdateZoneGroupGraphic();
		}

		void RemoveZoneFromTrackingGroup(int ZoneIndex)
		{
			// just set the flag for functions to observe
			m_trackingGroupContainsZone[ZoneIndex] = false;

			UpdateZoneGroupGraphic();
		}

		/// <summary>
		/// Sets every grouped active zone to Value, then recomputes the array-wide slider and
		/// writes all zones to the intensity table.
		/// </summary>
		void UpdateZoneGroup(int Value)
		{
			for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
			{
				if (m_trackingGroupContainsZone[i])
					m_cpVSlidersZone[i]._Value = Value;
			}
			UpdateArrayOverall();
		}

		/// <summary>
		/// Averages the nonzero zone values, sets the array-wide slider, and derives the exact-mode
		/// bounds and per-zone ratios. Example: zones 20, 50, 80 give avg 50, max 50 + 20 = 70, min
		/// 50 − 20 = 30. The slider can then move each zone by −20..+20, and the ratios are 0.4,
		/// 1.0 and 1.6.
		/// </summary>
		void UpdateArrayOverall()
		{
			int count = 0;
			int sum = 0;
			float avg;
			int minValue = 100;
			int maxValue = 0;

			// calculate average and absolute min/max...
			for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
			{
				int val = m_cpVSlidersZone[i]._Value;
				if (val > 0)
				{
					count++;
					sum += val;
					if (val < minValue)
						minValue = val;
					if (val > maxValue)
						maxValue = val;
				}
			}

			if (count > 0)
			{
				avg = ((float)sum / (float)count);
				// Integer division: sum 151 over 2 zones sets the slider to 75, while avg keeps
				// 75.5 for the ratios.
				sliderArrayOverall.Value = sum / count;
			}
			else
			{
				avg = 0;
				sliderArrayOverall.Value = 0;
			}

			m_overallZoneMax = (int)avg + (100 - maxValue);
			m_overallZoneMin = (int)avg - minValue;

			// Matching the last value to the slider makes the next overall move start with a zero
			// delta.
			m_lastOverallZoneValue = sliderArrayOverall.Value;

			// update the zone percentages
			for (int i = 0; i < m_currentArray.NumberOfActiveZones; i++)
			{
				if (avg > 0)
					m_relativeZonePercent[i] = ((float)m_cpVSlidersZone[i]._Value / (float)avg);
				else
					m_relativeZonePercent[i] = 1;

				SetIntensityValue(m_currentArrayIndex, i, m_cpVSlidersZone[i]._Value);
			}

			m_lightArrayGraphics.DrawArrayGraphic(m_picsLightingArrays[m_currentArrayIndex], m_currentArrayIndex, m_currentIntensities[0], false);

			_IsUpdatePending = true;
		}

		/// <summary>
		/// Loads the new array's zone values first, then clears grouping. The multiplier radios
		/// follow TimeBase, the sliders are rebuilt only when relayout is set, and the ratios and
		/// all pictures are refreshed.
		/// </summary>
		void ChangeArray(bool relayout)
		{
			UpdateZoneSlidersValues();

			// Grouping is per array, so it is cleared whenever the array changes, after values
			// are loaded for the new array.
			for (int i = 0; i < 16; i++)
			{
				m_trackingGroupContainsZone[i] = false;
				m_cpVSlidersZone[i]._Grouped = false;
			}

			rbMultiplier1X.Checked = !(m_currentArray.TimeBase == 2);
			rbMultiplier2X.Checked = (m_currentArray.TimeBase == 2);

			if (relayout)
				SetupZoneSliders();

			UpdateArrayOverall();

			RepaintAllLightingArrays();
		}

		/// <summary>
		/// Redraws every enabled array; only the current array is drawn highlighted.
		/// </summary>
		void RepaintAllLightingArrays()
		{
			for (int i = 0; i < m_picsLightingArrays.Length; i++)
			{
				if (m_cameraLighting[0].Arrays[i].Enabled)
					m_lightArrayGraphics.DrawArrayGraphic(m_picsLightingArrays[i], i, m_currentIntensities[0], (m_currentArrayIndex == i));
			}
		}

		/// <summary>
		/// Either returns a _ShowSelected slider, or null
		/// if none selected
		/// </summary>
		/// <returns></returns>
		PopupDialogLib.ChromaPulseVSlider FindSelectedSlider()
		{
			// Zone sliders are checked before color sliders, so a selected visible zone slider
			// wins.
			foreach (PopupDialogLib.ChromaPulseVSlider cpvs in m_cpVSlidersZone)
				if (cpvs._ShowSelected && cpvs.Visible)
					return cpvs;
			foreach (PopupDialogLib.ChromaPulseVSlider cpvs in m_cpVSlidersColor)
				if (cpvs._ShowSelected && cpvs.Visible)
					return cpvs;
			return null;
		}

		/// <summary>
		/// Shows the selected slider's value in the number entry, falling back to a selected
		/// overall slider and then to 0. The next keypad key clears the field.
		/// </summary>
		void UpdateTextInputText()
		{
			int n = 0;

			PopupDialogLib.ChromaPulseVSlider cpvs = FindSelectedSlider();
			if (cpvs != null)
				n = cpvs._Value;
			else if (sliderArrayOverall._Selected && sliderArrayOverall.Visible)
				n = sliderArrayOverall.Value;
			else if (sliderColorOverall._Selected && sliderColorOverall.Visible)
				n = sliderColorOverall.Value;

			// automatic text entry on slider scroll
			ucValidatedNumberEntry._InputText = Misc.Text.Number.Format(n);
			ucValidatedNumberEntry._SelectAllOnNextClick = true;
			keypad.SetClearOnNextKey(true);
		}

		/// <summary>
		/// Draws the zone group bracket: 16 ticks at x = 37 + 63·i, joined by a dashed line from
		/// the first to the last grouped zone. Example: zones 1 and 3 give 100→226. Ungrouped ticks
		/// are overdrawn in the control color.
		/// </summary>
		private void UpdateZoneGroupGraphic()
		{
			int firstValue = 100;
			int lastValue = 0;
			int count = 0;
			for (int i = 0; i < 16; i++)
			{
				if (m_trackingGroupContainsZone[i])
				{
					count++;
					if (i < firstValue) firstValue = i;
					if (i > lastValue) lastValue = i;
				}
			}

			// keep in mind that image indices are zero-relative
			Graphics g = groupZones.CreateGraphics();

			using (Pen penWhite = new Pen(SystemColors.Control, 4))
			using (Pen penBlack = new Pen(Color.FromArgb(0, 0, 0), 4))
			{
				penBlack.DashStyle = DashStyle.Dash;

				// draw a white line
				g.DrawLine(penWhite, 37, 270, 982, 270);
				for (int i = 0; i < 16; i++)
				{
					if (m_trackingGroupContainsZone[i])
					{
						g.DrawLine(penBlack, 37 + 63 * i, 270, 37 + 63 * i, 260);
					}
					else
					{
						g.DrawLine(penWhite, 37 + 63 * i, 270, 37 + 63 * i, 260);
					}
				}

				if (count > 0)
					g.DrawLine(penBlack, 37 + 63 * firstValue, 270, 37 + 63 * lastValue, 270);
			}
		}

		protected override void OnFormClosing2(FormClosingEventArgs e)
		{
			// UI settings are saved before the base closing logic runs.
			SaveUISettings();
			base.OnFormClosing2(e);
		}

		void OnExit()
		{
			// Writes the queued remote logs to the display and to file, tagged for leaving the
			// lighting editor.
			RemoteCommands remote = RemoteCommands.Instance();
			remote.DumpQueuedLogs(RemoteCommands.QueuedLogs.DISPLAY_AND_WRITE_TO_FILE, "Exit lighting");
		}

		/// <summary>
		/// Under m_lockObj, stops the timer and both run modes, and stops offline imaging on any
		/// secondary sensor (−1 means none). It then saves, sends the first intensity table to the
		/// controller and closes the edit session before returning OK.
		/// </summary>
		protected virtual void OnOK()
		{
			lock (m_lockObj)
			{
				tmr.Stop();
				StopRunTriggered();
				StopRunImmediate();
				if (m_sensorIndex2 != -1)
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex2);
				if (m_sensorIndex3 != -1)
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex3);

				SaveIntensities();
				m_lightingController.UpdateLighting(m_currentIntensities[0]);
				m_lightingController.CloseEditSession();
				OnExit();
				this.DialogResult = DialogResult.OK;
			}
		}

		protected virtual void OnCancel()
		{
			lock (m_lockObj)
			{
				tmr.Stop();
				StopRunTriggered();
				StopRunImmediate();
				if (m_sensorIndex2 != -1)
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex2);
				if (m_sensorIndex3 != -1)
					RemoteCommands.Instance().StopOfflineImaging(m_sensorIndex3);

				// In dual-snap mode both camera lightings are restored by pointing the edit
				// session at each one in turn and sending its table.
				LoadIntensities();  // revert back all the changes since it is being canceled
				if (_IsDualSnap)
				{
					int index1, index2;
					index1 = m_currentSelected;
					index2 = 0;
					// Coaxial: index1 is the current sensor, or the sensor it shares, and index2
					// is m_sensorIndex + 1. Otherwise index2 is the sensor shared by the previous
					// entry, or the previous index itself, which requires m_currentSelected ≥ 1.
					if (LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].DualSnapType == Misc.Intellispec.DualSnapTypes.COAXIAL)
					{
						index2 = m_sensorIndex + 1;
						if (LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].CameraLighting.SharesSensor != -1)
							index1 = LaneConfiguration.Instance().SensorConfiguration[m_currentSelected].CameraLighting.SharesSensor;
					}
					else
					{
						index1 = m_currentSelected;
						if (LaneConfiguration.Instance().SensorConfiguration[m_currentSelected - 1].CameraLighting.SharesSensor != -1)
							index2 = LaneConfiguration.Instance().SensorConfiguration[m_currentSelected - 1].CameraLighting.SharesSensor;
						else
							index2 = index1 - 1;
					}

					m_lightingController.UpdateEditSession(LaneConfiguration.Instance().SensorConfiguration[index1].CameraLighting);
					m_lightingController.UpdateLighting(m_currentIntensities[0]);
					m_lightingController.UpdateEditSession(LaneConfiguration.Instance().SensorConfiguration[index2].CameraLighting);
					m_lightingController.UpdateLighting(m_currentIntensities[1]);
				}
				else
					m_lightingController.UpdateLighting(m_currentIntensities[0]);
				m_lightingController.CloseEditSession();
				OnExit();
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// CLR is ignored. A valid value in 0..100 goes to the selected sliders of whichever panel
		/// is visible. A recompute runs only when a color or zone slider changed; an overall slider
		/// assignment raises its own value-change event.
		/// </summary>
		void Event_keypad_KeyPressed(object sender, PopupDialogLib.KeypadKeyEventArgs args)
		{
			try
			{
				if (args._KeypadKey == KeypadKey.CLR)
					return;

				if (ucValidatedNumberEntry._LastValidationResult.IsOK())
				{
					int n = (int)ucValidatedNumberEntry._InputValue;
					bool changed = false;

					if (n >= 0 && n <= 100)
					{
						if (panelCamera.Visible)
						{
							for (int i = 0; i < 8; i++)
							{
								if (m_cpVSlidersColor[i]._ShowSelected)
								{
									m_cpVSlidersColor[i]._Value = n;
									changed = true;
								}
							}
							if (sliderColorOverall._Selected)
								sliderColorOverall.Value = n;
						}
						else
						{
							for (int i = 0; i < 16; i++)
							{
								if (m_cpVSlidersZone[i]._ShowSelected)
								{
									m_cpVSlidersZone[i]._Value = n;
									changed = true;
								}
							}
							if (sliderArrayOverall._Selected)
								sliderArrayOverall.Value = n;
						}
					}

					if (changed)
					{
						SuspendFeedbackFromOverall();
						if (panelCamera.Visible)
							UpdateOverall();
						else
							UpdateArrayOverall();
						ResumeFeedbackFromOverall();
					}
				}
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		void Event_btnSetDelays_Click(object sender, EventArgs e)
		{
			try
			{
				// The delay dialog edits m_lightingDelays[0] for the current array's active zones.
				// Delays are sent and an update is flagged only when the dialog returns OK.
				using (var frm = new FormLightingZoneDelays(m_lightingDelays[0], m_currentArrayIndex,
					m_cameraLighting[0].Arrays[m_currentArrayIndex].NumberOfActiveZones))
				{
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						m_lightingController.SetDelays(m_lightingDelays[0]);
						_IsUpdatePending = true;
					}
				}
			}
			catch (Exception ex)
			{
				// don't handle exceptions here
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
	}
}
