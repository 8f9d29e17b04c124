/*
 * Builds the trend chart settings dialog from the shared lane configuration and writes the edited
 * values back when OK is pressed. The constructor fills the caption table, applies the localized
 * text and loads the stored settings into the sliders; OnLoad then resizes and centers the groups
 * to fit the captions. Each slider is paired with an up-down box through a connector set up in
 * InitializeComponent, but only the slider values are read and written here. OnOK saves the
 * configuration and passes changed values on to the statistics commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selmerix;
using RemoteClassLib;
using Reflection = System.Reflection;
using Misc.GUI;
using PopupDialogLib;
using GUIElementsLib;
using LaneConfigurationLib;
using Selmerix.Localization;

namespace Lane_GUI
{
	#pragma warning disable 108
	public partial class frmChartConfiguration : PopupDialogBase
	{
		#pragma warning restore 108

		/// <summary>
		/// Caption table holding each key with its default text; SetText fills it and GetText reads
		/// from it.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		#region Constructor

		//*****************************************************************************
		//*****************************************************************************
		public frmChartConfiguration()
		{
			// Must run first, because every later step reads or writes controls that this creates.
			InitializeComponent();

			SetText();

			// Time per update is stored in seconds and shown in minutes, so 300 loads as 5.
			hsliderNumberOfPoints.ExternalValue = LaneConfiguration.Instance().NumberOfTrendPoints;
			hsliderPartsPerUpdate.ExternalValue = LaneConfiguration.Instance().PartsPerUpdate;
			hsliderTimePerUpdate_minutes.ExternalValue = LaneConfiguration.Instance().TimePerUpdate / 60;
			chkInspectionSamplesPerPoint.Checked = LaneConfiguration.Instance().UseInspectionMeanSamplesPerPoint;
			sliderInspectionSamplesPerPoint.ExternalValue = LaneConfiguration.Instance().InspectionMeanSamplesPerPoint;
		}//*****************************************************************************

		private void SetText()
		{
			// Clearing before adding keeps a repeated call from adding the same keys twice.
			m_text.Clear();
			m_text.Add("@Trend Chart Configuration", Str.Trend_Chart_Configuration.Dflt);
			m_text.Add("@Time per Update (Trend Point) in minutes", Str.Time_per_Update_Trend_Point_in_minutes.Dflt);
			m_text.Add("@Parts per Update (Trend Point)", Str.Parts_per_Update_Trend_Point_.Dflt);
			m_text.Add("@Currrency Units", Str.Currrency_Units.Dflt);
			m_text.Add("@Number of Points", Str.Number_of_Points.Dflt);
			m_text.Add("@Inspection Samples per Point", Str.Inspection_Samples_per_Point.Dflt);
			m_text.Add("@Use Sampling", Str.Use_Sampling.Statistics);
			ReSetText();
		}


		private void ReSetText()
		{
			base.Title = Text = GetText("@Trend Chart Configuration");

			lblCaptTimePerUpdate_minutes.Text = GetText("@Time per Update (Trend Point) in minutes");
			lblCaptPartsPerUpdate.Text = GetText("@Parts per Update (Trend Point)");
			lblCaptCurrencyLabel.Text = GetText("@Currrency Units");
			lblCaptNumberOfPoints.Text = GetText("@Number of Points");
			lblInspectionSamplesPerPoint.Text = GetText("@Inspection Samples per Point");
			chkInspectionSamplesPerPoint.Text = GetText("@Use Sampling");

			// Clearing first means a rebuild drops both the old items and the old selection.
			listBoxCurrencyUnit.Items.Clear();
			foreach (string currencyUnit in Misc.GUI.Monetary.GetCurrencySymbols())
			{
				AddCurrencyUnit(currencyUnit);
			}
		}//*****************************************************************************

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		#endregion

		#region Layout

		//*****************************************************************************
		//*****************************************************************************
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DoLayout();
		}//*****************************************************************************
		//*****************************************************************************

		private void DoLayout()
		{
			// Caption i belongs to slider i, so the two lists must keep the same order.
			List<Control> captCntls = new List<Control>
			{
				lblCaptNumberOfPoints, lblCaptPartsPerUpdate,
				lblCaptTimePerUpdate_minutes, lblInspectionSamplesPerPoint
			};

			List<Control> sliders = new List<Control>
			{
				hsliderNumberOfPoints, hsliderPartsPerUpdate,
				hsliderTimePerUpdate_minutes, sliderInspectionSamplesPerPoint
			};

			int maxCaptionWidth = 0;

			foreach (Control c in captCntls)
			{
				c.PerformLayout();
				if (c.Width > maxCaptionWidth) maxCaptionWidth = c.Width;
			}

			List<Control> groupBoxes = new List<Control>
			{
				groupNumberOfPoints, groupPartsPerUpdate, groupTimePerUpdate, groupInspectionSamplesPerPoint
			};

			// The margin is left plus gap, which is 50; a widest caption of 1000 gives 1050 >
			// 1030, so all four group boxes widen to 1050.
			int left = 21;
			int gap = 29;
			int right = left + gap;
			int newWidth = groupBoxes[0].Width;

			if (maxCaptionWidth + right > groupBoxes[0].Width)
			{
				newWidth = maxCaptionWidth + right;
				foreach (Control c in groupBoxes)
				{
					c.Width = newWidth;
				}
			}

			for (int i = 0; i < captCntls.Count; i++)
			{
				Control c = captCntls[i];
				Control slider = sliders[i];
				// Centers each caption over its slider; with the slider at 22, width 886, and a
				// caption 239 wide, Left = 22 + (886 - 239) / 2 = 345.
				c.Left = slider.Left + (slider.Width - c.Width) / 2;
			}

			int groupLeft = 21;
			// Keeps a 21 pixel gap after the widened groups; with the designer sizes this gives 21
			// + 1030 + 21 = 1072.
			groupCurrency.Left = groupNumberOfPoints.Right + groupLeft;

			int rightMargin = 21;
			right = rightMargin + 29;

			lblCaptCurrencyLabel.PerformLayout();
			if (lblCaptCurrencyLabel.Width + right > groupCurrency.Width)
			{
				groupCurrency.Width = lblCaptCurrencyLabel.Width + right;
			}

			// Centers the list in its group, for example (288 - 123) / 2 = 82, and the caption is
			// then centered over the list.
			listBoxCurrencyUnit.Left = (groupCurrency.Width - listBoxCurrencyUnit.Width) / 2;
			lblCaptCurrencyLabel.Left = listBoxCurrencyUnit.Left + (listBoxCurrencyUnit.Width - lblCaptCurrencyLabel.Width) / 2;

			int scale = 23;
			int w = Width;
			int h = Height;
			// The form only grows, so that the currency group ends 23 pixels inside its right
			// edge; the height is left unchanged.
			if (groupCurrency.Right + scale > w) w = groupCurrency.Right + scale;

			Misc.GUI.LayoutHelper.PlaceOnScreen(this, w, h);
		} //*****************************************************************************

		private void AddCurrencyUnit(string unit)
		{
			listBoxCurrencyUnit.Items.Add(unit);
			// Selects the item that matches the stored label; if several items match, the last one
			// stays selected, and if none match there is no selection.
			if (unit == LaneConfiguration.Instance().CostTrendLabel)
			{
				listBoxCurrencyUnit.SelectedIndex = listBoxCurrencyUnit.Items.Count - 1;
			}

		} //*****************************************************************************

		#endregion

		#region Event handlers

		//*****************************************************************************
		//*****************************************************************************
		protected override void OnOK(object sender, EventArgs e)
		{
			try
			{
				// The point count is always written, while the values below are only written and
				// sent to the statistics commands when they differ from the stored ones.
				LaneConfiguration.Instance().NumberOfTrendPoints = (int)hsliderNumberOfPoints.ExternalValue;
				if (LaneConfiguration.Instance().PartsPerUpdate != hsliderPartsPerUpdate.ExternalValue)
				{
					LaneConfiguration.Instance().PartsPerUpdate = (int)hsliderPartsPerUpdate.ExternalValue;
					StatisticsCommands.Instance().SetPartsPerUpdate((int)hsliderPartsPerUpdate.ExternalValue);
				}

				// Compares in seconds, so a stored 300 and a slider at 5 count as equal and
				// nothing is sent.
				if (LaneConfiguration.Instance().TimePerUpdate != hsliderTimePerUpdate_minutes.ExternalValue * 60)
				{
					LaneConfiguration.Instance().TimePerUpdate = (int)(hsliderTimePerUpdate_minutes.ExternalValue) * 60;
					StatisticsCommands.Instance().SetTimePerUpdate((int)(hsliderTimePerUpdate_minutes.ExternalValue) * 60);
				}

				// If nothing is selected (-1), the stored currency label is kept.
				if (listBoxCurrencyUnit.SelectedIndex >= 0)
				{
					LaneConfiguration.Instance().CostTrendLabel = (string)listBoxCurrencyUnit.Items[listBoxCurrencyUnit.SelectedIndex];
				}

				// The flag and the count are sent together, so a change to either one sends both.
				if (LaneConfiguration.Instance().InspectionMeanSamplesPerPoint != (int)sliderInspectionSamplesPerPoint.ExternalValue
					|| LaneConfiguration.Instance().UseInspectionMeanSamplesPerPoint != chkInspectionSamplesPerPoint.Checked)
				{
					LaneConfiguration.Instance().UseInspectionMeanSamplesPerPoint = chkInspectionSamplesPerPoint.Checked;
					LaneConfiguration.Instance().InspectionMeanSamplesPerPoint = (int)sliderInspectionSamplesPerPoint.ExternalValue;
					StatisticsCommands.Instance().SetInspectionMeanSamplesPerPoint(LaneConfiguration.Instance().UseInspectionMeanSamplesPerPoint,
						LaneConfiguration.Instance().InspectionMeanSamplesPerPoint);
				}

				// Saves only after all fields are set, so a single save holds every change.
				LaneConfiguration.Instance().Save();
			}
			catch (Exception ex)
			{
				// The handler decides whether the exception is rethrown; if it is not, base.OnOK
				// below still runs.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}

			base.OnOK(sender, e);
		} //*****************************************************************************

		
		private void Event_chkInspectionSamplesPerPoint_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The slider is enabled only while sampling is checked; this runs whenever the
				// checked state changes, including when the constructor loads the stored flag.
				sliderInspectionSamplesPerPoint.Enabled = chkInspectionSamplesPerPoint.Checked;
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		} //*****************************************************************************

		
		#endregion

	} // class

} // namespace
