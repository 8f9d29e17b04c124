/*
 * A settings dialog for the trend chart: the user picks one of six graph types and a number of
 * trend points, and both are stored in the shared SystemConfiguration. The constructor fills the
 * combo box with localized texts and selects the entry that matches the stored GraphType. Pressing
 * OK maps the selected index back to a TrendGraphType, writes the slider value and saves; Cancel
 * leaves the configuration untouched. The order of the Items.Add calls, the constructor switch and
 * the OnOK switch must stay in step.
 */
using Misc.Exceptions;
using Misc.GUI;
using Selmerix.Localization;
using RemoteClassLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

using PopupDialogLib;

namespace System_Overview
{
	public class FormChartConfiguration : PShadowForm
	{
		private IContainer components;
		private bool disposed;
		private PTransLabel lblTrendGraphType;
		private PTransLabel lblNumberOfPoints;
		private PTransComboBox pTransComboBoxGraphType;
		private HorizontalNumericSlider horizontalNumericSliderNumberOfPoints;
		private PTransLabel lblTitle;
		private ucTransControlButtonStrip ucControlButtons;
		/// <summary>
		/// Maps each @-prefixed key to its default localized text. SetText fills it and GetText
		/// reads it.
		/// </summary>
		private readonly StrDict m_text = new StrDict();
		public FormChartConfiguration()
		{
			this.InitializeComponent();
			new MoveHandle(this.lblTitle,Color.Red);
			// InitializeComponent must come first because SetText writes to the labels it creates.
			// SetText must run before the Items.Add calls below, since GetText only finds keys
			// that SetText has registered.
			SetText();

			this.pTransComboBoxGraphType.Items.Add(GetText("@Part Count Based Defect Percent"));
			this.pTransComboBoxGraphType.Items.Add(GetText("@Part Count Based Defect Count"));
			this.pTransComboBoxGraphType.Items.Add(GetText("@Part Count Based Defect Cost"));
			this.pTransComboBoxGraphType.Items.Add(GetText("@Time Based Defect Percent"));
			this.pTransComboBoxGraphType.Items.Add(GetText("@Time Based Defect Count"));
			this.pTransComboBoxGraphType.Items.Add(GetText("@Time Based Defect Cost"));

			// For example, a stored TimeBasedPercent selects index 3, the fourth item added (Time
			// Based Defect Percent). Any value not listed falls back to index 0.
			switch (SystemConfiguration.Instance().GraphType)
			{
				case (StatisticsCommands.TrendGraphType.TimeBasedCount):
					this.pTransComboBoxGraphType.SelectedIndex = 4;
					break;
				case (StatisticsCommands.TrendGraphType.PartCountBasedCost):
					this.pTransComboBoxGraphType.SelectedIndex = 2;
					break;
				case (StatisticsCommands.TrendGraphType.TimeBasedPercent):
					this.pTransComboBoxGraphType.SelectedIndex = 3;
					break;
				case (StatisticsCommands.TrendGraphType.TimeBasedCost):
					this.pTransComboBoxGraphType.SelectedIndex = 5;
					break;
				case (StatisticsCommands.TrendGraphType.PartCountBasedCount):
					this.pTransComboBoxGraphType.SelectedIndex = 1;
					break;
				case (StatisticsCommands.TrendGraphType.PartCountBasedPercent):
				default:
					this.pTransComboBoxGraphType.SelectedIndex = 0;
					break;
			}
			// The slider gets a 12 to 60 range in InitializeComponent; here its designer value of
			// 13 is replaced by the stored point count.
			this.horizontalNumericSliderNumberOfPoints.Value = SystemConfiguration.Instance().NumberOfTrendPoints;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Layout runs after base.OnLoad, so PlaceOnScreen works with the form's current Width
			// and Height.
			DoLayout();
		}

		private void DoLayout()
		{
			LayoutHelper.PlaceOnScreen(this, Width, Height);
		}

		private void SetText()
		{
			this.m_text.Clear();
			this.m_text.Add("@Part Count Based Defect Percent"	, Str.Part_Count_Based_Defect_Percent.Dflt);
			this.m_text.Add("@Part Count Based Defect Count"	, Str.Part_Count_Based_Defect_Count.Dflt);
			this.m_text.Add("@Part Count Based Defect Cost"	, Str.Part_Count_Based_Defect_Cost.Dflt);
			this.m_text.Add("@Time Based Defect Percent"		, Str.Time_Based_Defect_Percent.Dflt);
			this.m_text.Add("@Time Based Defect Count"			, Str.Time_Based_Defect_Count.Dflt);
			this.m_text.Add("@Time Based Defect Cost"			, Str.Time_Based_Defect_Cost.Dflt);

			this.m_text.Add("@Chart Configuration"				, Str.Chart_Configuration.Dflt);
			this.m_text.Add("@Trend Graph Type"					, Str.Trend_Graph_Type.Dflt);
			this.m_text.Add("@Number of Points"					, Str.Number_of_Points.Dflt);

			this.lblTitle.Text							= GetText("@Chart Configuration");
			this.lblTrendGraphType.Text			= GetText("@Trend Graph Type");
			this.lblNumberOfPoints.Text			= GetText("@Number of Points");
		}

		private void ReSetText()
		{
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return this.m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Does the inverse of the constructor switch: index 3 writes TimeBasedPercent, and an
		/// index of -1 or any value not listed falls to PartCountBasedPercent. Save is called after
		/// both properties are set.
		/// </summary>
		protected DialogResult OnOK()
		{
			switch (this.pTransComboBoxGraphType.SelectedIndex)
			{
				case 4:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.TimeBasedCount;
					break;
				case 2:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.PartCountBasedCost;
					break;
				case 3:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.TimeBasedPercent;
					break;
				case 5:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.TimeBasedCost;
					break;
				case 1:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.PartCountBasedCount;
					break;
				case 0:
				default:
					SystemConfiguration.Instance().GraphType = StatisticsCommands.TrendGraphType.PartCountBasedPercent;
					break;
			}

			SystemConfiguration.Instance().NumberOfTrendPoints	= this.horizontalNumericSliderNumberOfPoints.Value;
			SystemConfiguration.Instance().Save();

			return DialogResult.OK;
		}

		/// <summary>
		/// Only OK and Cancel are shown in the button strip; any other button throws
		/// IllegalDefaultCase. Setting DialogResult ends the dialog when it was opened with
		/// ShowDialog.
		/// </summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			DialogResult result;
			switch (e.ButtonClicked)
			{
				case (ControlButton.Cancel):
					result = DialogResult.Cancel;
					break;
				case (ControlButton.OK):
					result = OnOK();
					break;
				default:
					throw new IllegalDefaultCase(e.ButtonClicked);
			}

			DialogResult = result;
		}

		/// <summary>
		/// The disposed flag makes the child controls be disposed only once even if Dispose is
		/// called again. base.Dispose is still called on each call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
					if(this.lblTrendGraphType != null)		this.lblTrendGraphType.Dispose();
					if(this.lblNumberOfPoints != null)		this.lblNumberOfPoints.Dispose();
					if(this.pTransComboBoxGraphType != null)	this.pTransComboBoxGraphType.Dispose();
					if(this.horizontalNumericSliderNumberOfPoints != null)	this.horizontalNumericSliderNumberOfPoints.Dispose();
					if(this.lblTitle != null)					this.lblTitle.Dispose();
					if(this.ucControlButtons != null)		this.ucControlButtons.Dispose();
				}
				this.disposed = true;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChartConfiguration));
			this.lblTrendGraphType = new PopupDialogLib.PTransLabel();
			this.lblNumberOfPoints = new PopupDialogLib.PTransLabel();
			this.pTransComboBoxGraphType = new PopupDialogLib.PTransComboBox();
			this.horizontalNumericSliderNumberOfPoints = new PopupDialogLib.HorizontalNumericSlider();
			this.lblTitle = new PopupDialogLib.PTransLabel();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.SuspendLayout();
			// 
			// lblTrendGraphType
			// 
			this.lblTrendGraphType.AutoSize = true;
			this.lblTrendGraphType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTrendGraphType.Location = new System.Drawing.Point(34, 138);
			this.lblTrendGraphType.Name = "lblTrendGraphType";
			this.lblTrendGraphType.Size = new System.Drawing.Size(212, 28);
			this.lblTrendGraphType.TabIndex = 4;
			this.lblTrendGraphType.Text = "`lblTrendGraphType";
			// 
			// lblNumberOfPoints
			// 
			this.lblNumberOfPoints.AutoSize = true;
			this.lblNumberOfPoints.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumberOfPoints.Location = new System.Drawing.Point(34, 203);
			this.lblNumberOfPoints.Name = "lblNumberOfPoints";
			this.lblNumberOfPoints.Size = new System.Drawing.Size(206, 28);
			this.lblNumberOfPoints.TabIndex = 5;
			this.lblNumberOfPoints.Text = "`lblNumberOfPoints";
			// 
			// pTransComboBoxGraphType
			// 
			this.pTransComboBoxGraphType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransComboBoxGraphType.Location = new System.Drawing.Point(320, 133);
			this.pTransComboBoxGraphType.Name = "pTransComboBoxGraphType";
			this.pTransComboBoxGraphType.SelectedIndex = -1;
			this.pTransComboBoxGraphType.SelectedItem = null;
			this.pTransComboBoxGraphType.Size = new System.Drawing.Size(510, 33);
			this.pTransComboBoxGraphType.TabIndex = 6;
			// 
			// horizontalNumericSliderNumberOfPoints
			// 
			this.horizontalNumericSliderNumberOfPoints.FixedPoint = 0;
			this.horizontalNumericSliderNumberOfPoints.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.horizontalNumericSliderNumberOfPoints.Increment = 1;
			this.horizontalNumericSliderNumberOfPoints.Location = new System.Drawing.Point(320, 195);
			this.horizontalNumericSliderNumberOfPoints.Maximum = 60;
			this.horizontalNumericSliderNumberOfPoints.Minimum = 12;
			this.horizontalNumericSliderNumberOfPoints.Name = "horizontalNumericSliderNumberOfPoints";
			this.horizontalNumericSliderNumberOfPoints.Precision = 1;
			this.horizontalNumericSliderNumberOfPoints.Size = new System.Drawing.Size(696, 36);
			this.horizontalNumericSliderNumberOfPoints.TabIndex = 7;
			this.horizontalNumericSliderNumberOfPoints.Value = 13;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 22);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1039, 42);
			this.lblTitle.TabIndex = 8;
			this.lblTitle.Text = "`lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Shaded;
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 70;
			this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((PopupDialogLib.ControlButtons.ScrollLeft | PopupDialogLib.ControlButtons.ScrollRight) 
            | PopupDialogLib.ControlButtons.All_Defects) 
            | PopupDialogLib.ControlButtons.All_Cameras)));
			this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel)));

			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.Location = new System.Drawing.Point(888, 328);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(163, 73);
			this.ucControlButtons.TabIndex = 9;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// FormChartConfiguration
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(1063, 413);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.horizontalNumericSliderNumberOfPoints);
			this.Controls.Add(this.pTransComboBoxGraphType);
			this.Controls.Add(this.lblTrendGraphType);
			this.Controls.Add(this.lblNumberOfPoints);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormChartConfiguration";
			this.Text = "`FormChartConfiguration";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
