/*
 * Shows one histogram bin's average L*a*b* color in a dialog and lets the operator edit its color
 * name and its calibration and gold standard L*a*b* coordinates. The constructor copies the
 * caller's data twice, loads the controls, localizes the text, and then OnLoad positions the edit
 * group and sizes the form. Each edit of a coordinate control runs a ValueChanged handler that
 * reads all three values of its group into _ColorInfo, checks them, and shows and repaints or
 * hides that group's swatch. The three Paint handlers convert the stored coordinates to RGB. OK
 * writes the name and index back and closes with DialogResult.OK, while Cancel closes with
 * DialogResult.Cancel, and the caller then reads _ColorInfo.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Misc.Exceptions;
using Misc.GUI;
using LidorSystems.IntegralUI;
using Selmerix.Localization;
using Environment.SeriesV.Colors;
using static Environment.SeriesV.Debugging;



namespace PopupDialogLib
{
	///<summary>Represents the dialog for specification of custom color classifications
	///<para>Shows the average color of a histogram bin and lets the user edit the color name 
	/// and the calibration and gold standard L*a*b* color space coordinates the bin maps to.
	///</para>
	///</summary>
	public class FormDeltaECustomColor : PShadowForm
	{
		///<summary>Unmodified copy of the color data passed to the dialog</summary>
		readonly CustomColorInfo m_originalColorInfo;

		///<summary>Stores the values received from the controls of this dialog</summary>
		readonly CustomColorInfo m_colorInfo;
		///<summary>Index of the histogram bin</summary>
		readonly int m_colorIndex;
		///<summary>Determines the title for the dialog</summary>
		readonly string m_sTitle;
		///<summary>Store color information</summary> 
		public CustomColorInfo _ColorInfo { get { return this.m_colorInfo;}}

		private System.ComponentModel.IContainer components;

		/// <summary>Layout for OSK Color Name user input</summary>
		private CtrlLabelWithOSK oskColorName;
		/// <summary>
		/// Its text is built in ReSetText by putting m_colorIndex into the "{0}" placeholder of the
		/// histogram-bin key.
		/// </summary>
		private PTransLabelV2 lblHistogramBin;
		private PTransLabelV2 lblCalibrationStandard;
		private PTransLabelV2 lblGoldStandard;
		private PTransLabelV2 lblTitle;

		private ucTransControlButtonStrip ucControlButtons;
		/// <summary>
		/// The calibration inputs all share Event_numCal_Lab_ValueChanged. The designer sets L* to
		/// 0..100 and a* and b* to -100..100, with a set sign bit making the minimum -100, and each
		/// shows three decimals.
		/// </summary>
		private PNumericUpDownV2 numCal_a;
		private PTransLabelV2 lblCal_a;
		private PTransLabelV2 lblCal_L;
		private PTransLabelV2 lblCal_b;
		private PNumericUpDownV2 numCal_L;
		private PNumericUpDownV2 numCal_b;

		/// <summary>
		/// The gold inputs mirror the calibration ones in ranges and decimals, and they all share
		/// Event_numGold_Lab_ValueChanged.
		/// </summary>
		private PNumericUpDownV2 numGold_b;
		private PNumericUpDownV2 numGold_L;
		private PTransLabelV2 lblGold_b;
		private PTransLabelV2 lblGold_L;
		private PTransLabelV2 lblGold_a;
		private PNumericUpDownV2 numGold_a;
		private PTransLabelV2 lblColorSpaceCoordinates;
		private PSeparator pSeparator1;

        /// <summary>
        /// These color swatches have no children and are filled entirely by their Paint handlers.
        /// Each one is visible only while its L*a*b* triple passes the matching validity check.
        /// </summary>
        private System.Windows.Forms.Panel panelBinRGB;
        private System.Windows.Forms.Panel panelCalStdRGB;
        private System.Windows.Forms.Panel panelGoldStdRGB;

        
		private PTransLabelV2 lblAvgBinColor;
		/// <summary>
		/// The bin-average controls are disabled in the designer, so the operator cannot change
		/// them.
		/// </summary>
		private PNumericUpDownV2 numBinAvg_L;
		private PTransLabelV2 lblBinAvg_L;
		private PTransLabelV2 lblBinAvg_a;
		private PNumericUpDownV2 numBinAvg_a;
		private PNumericUpDownV2 numBinAvg_b;
		private PTransLabelV2 lblBinAvg_b;
		private PSeparator pSeparator2;
		/// <summary>
		/// The designer hides this label. The constructor shows it only when the unedited bin
		/// average is invalid, and DoLayout then moves panelEditGroup below it.
		/// </summary>
		private PTransLabelV2 lblWarning;
		/// <summary>
		/// Groups the name and coordinate editors so that DoLayout can move them as one block.
		/// </summary>
		private PTransPanel panelEditGroup;


		/// <summary>
		/// Maps "@"-prefixed keys to localized strings. SetText fills it and GetText reads it.
		/// </summary>
		readonly Selmerix.Localization.StrDict m_text = new StrDict();
		
		///<summary>Constructor for manipulation of color classification, label color, mapped L*a*b* 
		///color space coordinates, and Gold Standard L*a*b* color space coordinates</summary>
		public FormDeltaECustomColor(string DialogTitle, CustomColorInfo ColorData)
        {
			// Two copies are taken: m_originalColorInfo stays unedited and supplies the bin
			// average, pixel count and validity, while m_colorInfo receives the operator's edits.
			m_originalColorInfo = ColorData.CreateCopy();
			m_colorInfo = ColorData.CreateCopy();
			
			m_sTitle = DialogTitle;
			// The index is taken from the caller's data only here. The OK handler writes it back,
			// so nothing in the dialog can change it.
			m_colorIndex = ColorData.CustomColorIndex;
			
			// Must run before any control is touched. It also attaches the ValueChanged handlers,
			// which is why the Value assignments below already update _ColorInfo and the swatches.
			InitializeComponent();

			// Setup stays true while the controls are loaded below and is cleared once loading is
			// done.
			_ColorInfo.Setup = true;
			// Assign initial values to the controls

			this.oskColorName._UserString = ColorData.CustomColorName;
			this.oskColorName._DisabledCharacters = "";

			// Setting Value raises Event_numCal_Lab_ValueChanged, which reads all three controls,
			// so CalStd_a and CalStd_b briefly hold the designer's zeros until the next two lines
			// set them. Converting a NaN or out-of-range float to decimal throws
			// OverflowException.
			this.numCal_L.Value = (decimal)ColorData.CalStd_L;
			this.numCal_a.Value = (decimal)ColorData.CalStd_a;
			this.numCal_b.Value = (decimal)ColorData.CalStd_b;

			// Same ordering as above: the gold values are consistent only after all three controls
			// are set.
			this.numGold_L.Value = (decimal)ColorData.GoldStd_L;
			this.numGold_a.Value = (decimal)ColorData.GoldStd_a;
			this.numGold_b.Value = (decimal)ColorData.GoldStd_b;
			
			// These controls are disabled and have no ValueChanged handler, so they only display
			// the bin average.
			this.numBinAvg_L.Value = (decimal)ColorData.BinAvg_L;
			this.numBinAvg_a.Value = (decimal)ColorData.BinAvg_a;
			this.numBinAvg_b.Value = (decimal)ColorData.BinAvg_b;


			
			// The warning and the bin swatch are never both shown, since each depends on the
			// unedited copy.
			lblWarning.Visible = !m_originalColorInfo.IsAvgValid();

			panelBinRGB.Visible = m_originalColorInfo.IsAvgValid();
			// These checks see the values just written back through the ValueChanged handlers.
			panelCalStdRGB.Visible = _ColorInfo.IsCalStdValid();
			panelGoldStdRGB.Visible = _ColorInfo.IsGoldStdValid();


            // Runs before OnLoad, so lblWarning already has its final text, and therefore its
            // auto-sized height, when DoLayout reads it.
            SetText(); 
            _ColorInfo.Setup = false;
            
            //ATTACHMENTS
			new MoveHandle(lblTitle, Color.Red);
        }



        /// <summary>
        /// Registers each key with its localized entry, then applies them all through ReSetText.
        /// The constructor is its only caller.
        /// </summary>
        private void SetText()
        {
            // Keys must be registered before ReSetText looks them up.
            m_text.Add("@{0} pixels", Selmerix.Localization.Str.R0_pixels.Count);
            // Keys that contain "{0}" are templates, and their arguments are passed through
            // GetText.
            m_text.Add("@a*", Selmerix.Localization.Str.a_.CIEStar);
            m_text.Add("@b*", Selmerix.Localization.Str.b_.CIEStar);
            m_text.Add("@L*", Selmerix.Localization.Str.L_.CIEStar);
            m_text.Add("@Average Color in Bin", Selmerix.Localization.Str.Average_Color_in_Bin.Dflt);
            m_text.Add("@Color Name", Selmerix.Localization.Str.Color_Name.Dflt);
            m_text.Add("@Name", Selmerix.Localization.Str.Name.Dflt);
            m_text.Add("@Histogram Bin #{0}", Selmerix.Localization.Str.Histogram_Bin_R0.Dflt);
            m_text.Add("@Calibration Standard", Selmerix.Localization.Str.Calibration_Standard.Dflt);
            m_text.Add("@Enter the L*a*b* color space coordinates this bin maps to:", Selmerix.Localization.Str.Enter_the_L_a_b_color_space_coordinates_this_bin_maps_to_.Dflt);
            m_text.Add("@Gold Standard", Selmerix.Localization.Str.Gold_Standard.Dflt);
            // The key is assembled from two literals. It must match, character for character, the
            // key requested in ReSetText for lblWarning.
            m_text.Add("@The average colors for this bin and this part are not representative" 
                + " of the learned population sample. Mapping this bin may lead to unexpected results.",
                            Selmerix.Localization.Str.The_average_colors_for_this_bin_and_this_part_are_not_representative_of_the_learned_population_sample_.Mapping_this_bin_may_lead_to_unexpected_results_.Dflt);
            ReSetText();
        }
        
        /// <summary>
        /// Writes every user-visible string. The L*, a* and b* labels of all three coordinate
        /// groups reuse the same three keys.
        /// </summary>
        private void ReSetText()
		{
            // The caller's title is used as given for both the window caption and the title label.
            this.Text = lblTitle.Text = m_sTitle;
			oskColorName._OSKTitle = GetText("@Color Name");// "Color Name";
			oskColorName._LabelTitle = GetText("@Name");// "Name";
			lblColorSpaceCoordinates.Text = GetText("@Enter the L*a*b* color space coordinates this bin maps to:");

			// For example, with m_colorIndex 5 the "{0}" in this key receives 5.
			lblHistogramBin.Text = GetText("@Histogram Bin #{0}", m_colorIndex);

			lblCalibrationStandard.Text = GetText("@Calibration Standard");// "Calibration Standard";
			lblGoldStandard.Text = GetText("@Gold Standard");// "Gold Standard";


			
			lblCal_L.Text = GetText("@L*");
			lblCal_a.Text = GetText("@a*");
			lblCal_b.Text = GetText("@b*");

			lblGold_L.Text = GetText("@L*");
			lblGold_a.Text = GetText("@a*");
			lblGold_b.Text = GetText("@b*");




			lblBinAvg_L.Text = GetText("@L*");
			lblBinAvg_a.Text = GetText("@a*");
			lblBinAvg_b.Text = GetText("@b*");
			

			// The pixel count comes from the unedited copy, so it matches the bin shown.
			lblAvgBinColor.Text = GetText("@Average Color in Bin") + TextHelper.Spaces(2) + 
									TextHelper.SurroundWith_Parens(GetText("@{0} pixels", this.m_originalColorInfo.PixelsInBin));
			// The key here must stay identical to the one registered in SetText, or the lookup
			// will not match it.
			lblWarning.Text = GetText("@The average colors for this bin and this part are not representative" +
									" of the learned population sample. Mapping this bin may lead to unexpected results.");

		}
        
        /// <summary>
        /// Forwards the key and any arguments to m_text. An int such as m_colorIndex can be passed
        /// only because it converts implicitly to ArgBase.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return (m_text.GetText(sKeyFormat, args));
        }
		/// <summary>
		/// Layout is deferred to Load, when the constructor has finished and the warning's
		/// visibility is known.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			
			// This runs after the constructor has set lblWarning's text and visibility, which
			// DoLayout reads.
			DoLayout();
		}
		///<summary>Layout the primary interior container according to visibility of the warning label</summary>
		private void DoLayout()
		{

			// When the warning is hidden, panelEditGroup keeps its designer position.
			if (lblWarning.Visible)
			{
				// For example, with the warning at Top 187, height 66 and bottom margin 0, and the
				// panel's top margin 6, the panel's Top becomes 259.
				this.panelEditGroup.Top = this.lblWarning.Bottom + this.lblWarning.Margin.Bottom + this.panelEditGroup.Margin.Top;
			}




			// For example, with the panel at 258 and height 376, the bottom is 634; adding the 60
			// px bottom margin gives 694 plus the form's bottom padding. The buttons are anchored
			// bottom-right, so they follow the new height.
			int formHeight = this.panelEditGroup.Bottom + this.panelEditGroup.Margin.Bottom + this.Padding.Bottom;
			// Only the height is recomputed, and the current Width is passed through unchanged.
			Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, formHeight);
		}



		///<summary>Update the calibration standard color space coordinates of the <see cref="CustomColorInfo"/> object 
		///from the numeric controls</summary>
		private void UpdateCalLab()
		{
			// Casting decimal to float can round the value, but three decimals within ±100 fit in
			// a float's precision. All three coordinates are written before the validity check
			// reads them.
			this._ColorInfo.CalStd_L = (float)this.numCal_L.Value;
			this._ColorInfo.CalStd_a = (float)this.numCal_a.Value;
			this._ColorInfo.CalStd_b = (float)this.numCal_b.Value;

			// The check always sees a complete triple, because it follows all three writes.
			bool isValid = _ColorInfo.IsCalStdValid();
			// The swatch is shown only for valid coordinates, and its paint handler converts them
			// to RGB.
			this.panelCalStdRGB.Visible = isValid;

			// Refresh repaints at once so the swatch follows each edit.
			if (isValid) this.panelCalStdRGB.Refresh();
		}
		///<summary>Update the gold standard color space coordinates of the <see cref="CustomColorInfo"/> object 
		///from the numeric controls</summary>
		private void UpdateGoldLab()
		{
			// Same sequence as UpdateCalLab, applied to the gold standard coordinates.
			this._ColorInfo.GoldStd_L = (float) this.numGold_L.Value;
			this._ColorInfo.GoldStd_a = (float) this.numGold_a.Value;
			this._ColorInfo.GoldStd_b = (float) this.numGold_b.Value;

			bool isValid = _ColorInfo.IsGoldStdValid();
			this.panelGoldStdRGB.Visible = isValid;

			if (isValid) this.panelGoldStdRGB.Refresh();
		}







		/// <summary>
		/// All three calibration controls share this handler. The sender is ignored because
		/// UpdateCalLab rereads every control.
		/// </summary>
		private void Event_numCal_Lab_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.UpdateCalLab();
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when the handler asks for it, and a bare throw
				// keeps the original stack.
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		/// <summary>
		/// Shared by the three gold controls, and it also ignores the sender for the same reason.
		/// </summary>
		private void Event_numGold_Lab_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.UpdateGoldLab();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		/// <summary>
		/// Fires whenever panelBinRGB is invalidated. Because the constructor hides the panel when
		/// the unedited average is invalid, it paints only a valid average.
		/// </summary>
		private void Event_panelBinRGB_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// The unedited copy is painted, so this swatch never changes while the dialog is
				// open.
				using (SolidBrush brush = new SolidBrush(m_originalColorInfo.GetBinAvgRGB()))
				{
					// The swatch is one solid color, so filling just the clip rectangle is enough
					// for a partial repaint.
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				}
			}
			catch (Exception ex)
			{
				// The PaintDebugging.On flag is passed to the handler. The exception is rethrown
				// only when the handler returns true.
				if (DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On)) throw;
			}
		}
		private void Event_panelCalStdRGB_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Reads the edited copy, so the swatch follows each change that UpdateCalLab has
				// stored.
				using (SolidBrush brush = new SolidBrush(this._ColorInfo.GetCalStdRGB()))
				{
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On)) throw;
			}
		}
		private void Event_panelGoldStdRGB_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Reads the gold coordinates from the edited copy, which UpdateGoldLab keeps
				// current.
				using (SolidBrush brush = new SolidBrush(this._ColorInfo.GetGoldStdRGB()))
				{
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.HandlePaintException(ex, Environment.SeriesV.Debugging.PaintDebugging.On)) throw;
			}
		}




        ///<summary>Handle OK and Cancel logic when users click confirm buttons.</summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // The strip is configured to show and enable only OK and Cancel.
            try
            {
                if (e.ButtonClicked == ControlButton.OK)
                {
                    // The name and index are written only on OK. Coordinate edits are already in
                    // _ColorInfo even after Cancel, so callers must check DialogResult.
                    this._ColorInfo.CustomColorName = this.oskColorName._UserString;
                    this._ColorInfo.CustomColorIndex = this.m_colorIndex;
                    // Setup is left true after OK and false after Cancel, matching the
                    // DialogResult that is set next.
                    this._ColorInfo.Setup = true;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }


                // Any other button is ignored.
                if (e.ButtonClicked == ControlButton.Cancel)
                {
                    // On Cancel the name is not written back, but any coordinate edits already
                    // stored stay in _ColorInfo.
                    this._ColorInfo.Setup = false;
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }



		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer. The
			// base call then releases the form and its controls.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


  
      	/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.oskColorName = new CtrlLabelWithOSK();

			this.lblHistogramBin = new PTransLabelV2();
			this.lblCalibrationStandard = new PTransLabelV2();
			this.lblGoldStandard = new PTransLabelV2();

			this.lblTitle = new PTransLabelV2();
			this.ucControlButtons = new ucTransControlButtonStrip();
			this.numCal_a = new PNumericUpDownV2();
			this.lblCal_a = new PTransLabelV2();
			this.lblCal_L = new PTransLabelV2();
			this.lblCal_b = new PTransLabelV2();
			this.numCal_L = new PNumericUpDownV2();
			this.numCal_b = new PNumericUpDownV2();
			this.numGold_b = new PNumericUpDownV2();
			this.numGold_L = new PNumericUpDownV2();
			this.lblGold_b = new PTransLabelV2();
			this.lblGold_L = new PTransLabelV2();
			this.lblGold_a = new PTransLabelV2();
			this.numGold_a = new PNumericUpDownV2();
			this.lblColorSpaceCoordinates = new PTransLabelV2();
			this.pSeparator1 = new PSeparator();
			this.panelBinRGB = new System.Windows.Forms.Panel();
            this.panelCalStdRGB = new System.Windows.Forms.Panel();
            this.panelGoldStdRGB = new System.Windows.Forms.Panel();
            
			this.lblAvgBinColor = new PTransLabelV2();
			this.numBinAvg_L = new PNumericUpDownV2();
			this.lblBinAvg_L = new PTransLabelV2();
			this.lblBinAvg_a = new PTransLabelV2();
			this.numBinAvg_a = new PNumericUpDownV2();
			this.numBinAvg_b = new PNumericUpDownV2();
			this.lblBinAvg_b = new PTransLabelV2();
			this.pSeparator2 = new PSeparator();
			this.lblWarning = new PTransLabelV2();
			this.panelEditGroup = new PTransPanel();
			((ISupportInitialize)(this.lblHistogramBin)).BeginInit();
			((ISupportInitialize)(this.lblCalibrationStandard)).BeginInit();
			((ISupportInitialize)(this.lblGoldStandard)).BeginInit();
			((ISupportInitialize)(this.lblTitle)).BeginInit();
			((ISupportInitialize)(this.numCal_a)).BeginInit();
			((ISupportInitialize)(this.lblCal_a)).BeginInit();
			((ISupportInitialize)(this.lblCal_L)).BeginInit();
			((ISupportInitialize)(this.lblCal_b)).BeginInit();
			((ISupportInitialize)(this.numCal_L)).BeginInit();
			((ISupportInitialize)(this.numCal_b)).BeginInit();
			((ISupportInitialize)(this.numGold_b)).BeginInit();
			((ISupportInitialize)(this.numGold_L)).BeginInit();
			((ISupportInitialize)(this.lblGold_b)).BeginInit();
			((ISupportInitialize)(this.lblGold_L)).BeginInit();
			((ISupportInitialize)(this.lblGold_a)).BeginInit();
			((ISupportInitialize)(this.numGold_a)).BeginInit();
			((ISupportInitialize)(this.lblColorSpaceCoordinates)).BeginInit();
			((ISupportInitialize)(this.lblAvgBinColor)).BeginInit();
			((ISupportInitialize)(this.numBinAvg_L)).BeginInit();
			((ISupportInitialize)(this.lblBinAvg_L)).BeginInit();
			((ISupportInitialize)(this.lblBinAvg_a)).BeginInit();
			((ISupportInitialize)(this.numBinAvg_a)).BeginInit();
			((ISupportInitialize)(this.numBinAvg_b)).BeginInit();
			((ISupportInitialize)(this.lblBinAvg_b)).BeginInit();
			((ISupportInitialize)(this.lblWarning)).BeginInit();
			this.panelEditGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// oskColorName
			// 
            this.oskColorName._LabelTitle = "`ColorName";
            this.oskColorName._OSKTitle = "`oskTitle";
            this.oskColorName._UserString = "`oskUserString";
			this.oskColorName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.oskColorName.Location = new System.Drawing.Point(3, 29);
			this.oskColorName.Name = "oskColorName";
			this.oskColorName.Size = new System.Drawing.Size(685, 56);
			this.oskColorName.TabIndex = 26;
			// 
			// lblHistogramBin
			//
			this.lblHistogramBin._AutoAdjustFontSize = false;
			this.lblHistogramBin._LineSkip_em = 0.1f;
			this.lblHistogramBin._ShowBorderOutline = ShowMode.DesignerOnly;
			this.lblHistogramBin.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHistogramBin.Location = new System.Drawing.Point(26, 60);
			this.lblHistogramBin.Name = "lblHistogramBin";
			this.lblHistogramBin.Size = new System.Drawing.Size(698, 23);
			this.lblHistogramBin.TabIndex = 1;
			this.lblHistogramBin.TabStop = false;
			this.lblHistogramBin.Text = "lblHistogramBin";
			this.lblHistogramBin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblCalibrationStandard
			// 
			this.lblCalibrationStandard._AutoAdjustFontSize = false;

			this.lblCalibrationStandard._LineSkip_em = 0.1f;
			this.lblCalibrationStandard._ShowBorderOutline = ShowMode.DesignerOnly;

			this.lblCalibrationStandard.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCalibrationStandard.Location = new System.Drawing.Point(13, 165);
			this.lblCalibrationStandard.Name = "lblCalibrationStandard";
			this.lblCalibrationStandard.Size = new System.Drawing.Size(671, 23);
			this.lblCalibrationStandard.TabIndex = 27;
			this.lblCalibrationStandard.TabStop = false;
			this.lblCalibrationStandard.Text = "lblCalibrationStandard";
			this.lblCalibrationStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblGoldStandard
			// 
			this.lblGoldStandard._AutoAdjustFontSize = false;
			this.lblGoldStandard._LineSkip_em = 0.1f;
			this.lblGoldStandard._ShowBorderOutline = ShowMode.DesignerOnly;
			this.lblGoldStandard.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGoldStandard.Location = new System.Drawing.Point(13, 261);
			this.lblGoldStandard.Name = "lblGoldStandard";
			this.lblGoldStandard.Size = new System.Drawing.Size(671, 23);
			this.lblGoldStandard.TabIndex = 28;
			this.lblGoldStandard.TabStop = false;
			this.lblGoldStandard.Text = "lblGoldStandard";
			this.lblGoldStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1f;
			this.lblTitle._ShowBorderOutline = ShowMode.DesignerOnly;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 13);
			this.lblTitle.MinimumSize = new System.Drawing.Size(200, 0);
			this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(728, 36);
			this.lblTitle.TabIndex = 30;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;



			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = ControlButtons.OKCancel;
			this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
			this.ucControlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(546, 591);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(5);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
			this.ucControlButtons.TabIndex = 31;
			this.ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
		
			// 
			// numCal_a
			// 
			this.numCal_a._AllowKeypad = true;
			this.numCal_a._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numCal_a._DesignShowValidatedNumberEntry = false;
			this.numCal_a._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_a._NumberOfDecimals = 3;
			this.numCal_a._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numCal_a._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_a.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numCal_a.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numCal_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numCal_a.Location = new System.Drawing.Point(295, 191);
			this.numCal_a.Margin = new System.Windows.Forms.Padding(0);
			this.numCal_a.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numCal_a.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numCal_a.Name = "numCal_a";
			this.numCal_a.Size = new System.Drawing.Size(102, 30);
			this.numCal_a.TabIndex = 32;
			this.numCal_a.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numCal_a.ValueChanged += new EventHandler(this.Event_numCal_Lab_ValueChanged);

			// 
			// lblCal_a
			// 
			this.lblCal_a._AutoAdjustFontSize = false;
			this.lblCal_a._LineSkip_em = 0.1f;
			this.lblCal_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCal_a.Location = new System.Drawing.Point(260, 198);
			this.lblCal_a.Name = "lblCal_a";
			this.lblCal_a.Size = new System.Drawing.Size(29, 23);
			this.lblCal_a.TabIndex = 33;
			this.lblCal_a.TabStop = false;
			this.lblCal_a.Text = "`a";
			this.lblCal_a.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCal_L
			// 
			this.lblCal_L._AutoAdjustFontSize = false;
			this.lblCal_L._LineSkip_em = 0.1f;
			this.lblCal_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCal_L.Location = new System.Drawing.Point(13, 198);
			this.lblCal_L.Name = "lblCal_L";
			this.lblCal_L.Size = new System.Drawing.Size(29, 23);
			this.lblCal_L.TabIndex = 34;
			this.lblCal_L.TabStop = false;
			this.lblCal_L.Text = "`L";
			this.lblCal_L.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCal_b
			// 
			this.lblCal_b._AutoAdjustFontSize = false;
			this.lblCal_b._LineSkip_em = 0.1f;
			this.lblCal_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCal_b.Location = new System.Drawing.Point(512, 198);
			this.lblCal_b.Name = "lblCal_b";
			this.lblCal_b.Size = new System.Drawing.Size(29, 23);
			this.lblCal_b.TabIndex = 35;
			this.lblCal_b.TabStop = false;
			this.lblCal_b.Text = "`b";
			this.lblCal_b.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numCal_L
			// 
			this.numCal_L._AllowKeypad = true;
			this.numCal_L._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numCal_L._DesignShowValidatedNumberEntry = false;
			this.numCal_L._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_L._NumberOfDecimals = 3;
			this.numCal_L._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numCal_L._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_L.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numCal_L.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numCal_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numCal_L.Location = new System.Drawing.Point(45, 191);
			this.numCal_L.Margin = new System.Windows.Forms.Padding(0);
			this.numCal_L.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numCal_L.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numCal_L.Name = "numCal_L";
			this.numCal_L.Size = new System.Drawing.Size(102, 30);
			this.numCal_L.TabIndex = 36;
			this.numCal_L.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numCal_L.ValueChanged += new EventHandler(this.Event_numCal_Lab_ValueChanged);
			// 
			// numCal_b
			// 
			this.numCal_b._AllowKeypad = true;
			this.numCal_b._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numCal_b._DesignShowValidatedNumberEntry = false;
			this.numCal_b._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_b._NumberOfDecimals = 3;
			this.numCal_b._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numCal_b._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numCal_b.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numCal_b.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numCal_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numCal_b.Location = new System.Drawing.Point(544, 191);
			this.numCal_b.Margin = new System.Windows.Forms.Padding(0);
			this.numCal_b.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numCal_b.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numCal_b.Name = "numCal_b";
			this.numCal_b.Size = new System.Drawing.Size(102, 30);
			this.numCal_b.TabIndex = 37;
			this.numCal_b.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numCal_b.ValueChanged += new EventHandler(this.Event_numCal_Lab_ValueChanged);

			// 
			// numGold_b
			// 
			this.numGold_b._AllowKeypad = true;
			this.numGold_b._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numGold_b._DesignShowValidatedNumberEntry = false;
			this.numGold_b._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_b._NumberOfDecimals = 3;
			this.numGold_b._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numGold_b._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_b.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numGold_b.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numGold_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numGold_b.Location = new System.Drawing.Point(544, 287);
			this.numGold_b.Margin = new System.Windows.Forms.Padding(0);
			this.numGold_b.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numGold_b.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numGold_b.Name = "numGold_b";
			this.numGold_b.Size = new System.Drawing.Size(102, 30);
			this.numGold_b.TabIndex = 43;
			this.numGold_b.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numGold_b.ValueChanged += new EventHandler(this.Event_numGold_Lab_ValueChanged);

			// 
			// numGold_L
			// 
			this.numGold_L._AllowKeypad = true;
			this.numGold_L._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numGold_L._DesignShowValidatedNumberEntry = false;
			this.numGold_L._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_L._NumberOfDecimals = 3;
			this.numGold_L._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numGold_L._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_L.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numGold_L.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numGold_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numGold_L.Location = new System.Drawing.Point(45, 287);
			this.numGold_L.Margin = new System.Windows.Forms.Padding(0);
			this.numGold_L.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numGold_L.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numGold_L.Name = "numGold_L";
			this.numGold_L.Size = new System.Drawing.Size(102, 30);
			this.numGold_L.TabIndex = 42;
			this.numGold_L.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numGold_L.ValueChanged += new EventHandler(this.Event_numGold_Lab_ValueChanged);

			// 
			// lblGold_b
			// 
			this.lblGold_b._AutoAdjustFontSize = false;
			this.lblGold_b._LineSkip_em = 0.1f;
			this.lblGold_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGold_b.Location = new System.Drawing.Point(512, 294);
			this.lblGold_b.Name = "lblGold_b";
			this.lblGold_b.Size = new System.Drawing.Size(29, 23);
			this.lblGold_b.TabIndex = 41;
			this.lblGold_b.TabStop = false;
			this.lblGold_b.Text = "`b";
			this.lblGold_b.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGold_L
			// 
			this.lblGold_L._AutoAdjustFontSize = false;
			this.lblGold_L._LineSkip_em = 0.1f;
			this.lblGold_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGold_L.Location = new System.Drawing.Point(13, 294);
			this.lblGold_L.Name = "lblGold_L";
			this.lblGold_L.Size = new System.Drawing.Size(29, 23);
			this.lblGold_L.TabIndex = 40;
			this.lblGold_L.TabStop = false;
			this.lblGold_L.Text = "`L";
			this.lblGold_L.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGold_a
			// 
			this.lblGold_a._AutoAdjustFontSize = false;
			this.lblGold_a._LineSkip_em = 0.1f;
			this.lblGold_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGold_a.Location = new System.Drawing.Point(260, 294);
			this.lblGold_a.Name = "lblGold_a";
			this.lblGold_a.Size = new System.Drawing.Size(29, 23);
			this.lblGold_a.TabIndex = 39;
			this.lblGold_a.TabStop = false;
			this.lblGold_a.Text = "`a";
			this.lblGold_a.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numGold_a
			// 
			this.numGold_a._AllowKeypad = true;
			this.numGold_a._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numGold_a._DesignShowValidatedNumberEntry = false;
			this.numGold_a._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_a._NumberOfDecimals = 3;
			this.numGold_a._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numGold_a._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGold_a.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numGold_a.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numGold_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numGold_a.Location = new System.Drawing.Point(295, 287);
			this.numGold_a.Margin = new System.Windows.Forms.Padding(0);
			this.numGold_a.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numGold_a.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numGold_a.Name = "numGold_a";
			this.numGold_a.Size = new System.Drawing.Size(102, 30);
			this.numGold_a.TabIndex = 38;
			this.numGold_a.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numGold_a.ValueChanged += new EventHandler(this.Event_numGold_Lab_ValueChanged);

			// 
			// lblColorSpaceCoordinates
			// 
			this.lblColorSpaceCoordinates._AutoAdjustFontSize = true;
			this.lblColorSpaceCoordinates._LineSkip_em = 0.1f;
			this.lblColorSpaceCoordinates.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColorSpaceCoordinates.Location = new System.Drawing.Point(4, 123);
			this.lblColorSpaceCoordinates.Name = "lblColorSpaceCoordinates";
			this.lblColorSpaceCoordinates.Size = new System.Drawing.Size(671, 40);
			this.lblColorSpaceCoordinates.TabIndex = 44;
			this.lblColorSpaceCoordinates.TabStop = false;
			this.lblColorSpaceCoordinates.Text = "lblColorSpaceCoordinates";
			this.lblColorSpaceCoordinates.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pSeparator1
			// 
			this.pSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.pSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pSeparator1.Location = new System.Drawing.Point(0, 100);
			this.pSeparator1.Name = "pSeparator1";
			this.pSeparator1.Size = new System.Drawing.Size(698, 2);
			this.pSeparator1.TabIndex = 45;
			// 
			// panelBinRGB
			//
			this.panelBinRGB.Location = new System.Drawing.Point(26, 175);
			this.panelBinRGB.Name = "panelBinRGB";
			this.panelBinRGB.Size = new System.Drawing.Size(100, 27);
			this.panelBinRGB.TabIndex = 46;
			this.panelBinRGB.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_panelBinRGB_Paint);
			
			// 
			// panelCalStdRGB
			// 
			this.panelCalStdRGB.Location = new System.Drawing.Point(18, 228);
			this.panelCalStdRGB.Name = "panelCalStdRGB";
			this.panelCalStdRGB.Size = new System.Drawing.Size(100, 27);
			this.panelCalStdRGB.TabIndex = 47;
			this.panelCalStdRGB.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_panelCalStdRGB_Paint);
			// 
			// panelGoldStdRGB
			// 
			this.panelGoldStdRGB.Location = new System.Drawing.Point(18, 323);
			this.panelGoldStdRGB.Name = "panelGoldStdRGB";
			this.panelGoldStdRGB.Size = new System.Drawing.Size(100, 27);
			this.panelGoldStdRGB.TabIndex = 48;
			this.panelGoldStdRGB.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_panelGoldStdRGB_Paint);
			// 
			// lblAvgBinColor
			// 
			this.lblAvgBinColor._AutoAdjustFontSize = false;
			this.lblAvgBinColor._LineSkip_em = 0.1f;
			this.lblAvgBinColor._ShowBorderOutline = ShowMode.DesignerOnly;
			this.lblAvgBinColor.Enabled = false;
			this.lblAvgBinColor.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgBinColor.Location = new System.Drawing.Point(26, 111);
			this.lblAvgBinColor.Name = "lblAvgBinColor";
			this.lblAvgBinColor.Size = new System.Drawing.Size(698, 23);
			this.lblAvgBinColor.TabIndex = 49;
			this.lblAvgBinColor.TabStop = false;
			this.lblAvgBinColor.Text = "lblAvgBinColor";
			this.lblAvgBinColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numBinAvg_L
			// 
			this.numBinAvg_L._AllowKeypad = true;
			this.numBinAvg_L._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numBinAvg_L._DesignShowValidatedNumberEntry = false;
			this.numBinAvg_L._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_L._NumberOfDecimals = 3;
			this.numBinAvg_L._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numBinAvg_L._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_L.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numBinAvg_L.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numBinAvg_L.Enabled = false;
			this.numBinAvg_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBinAvg_L.Location = new System.Drawing.Point(84, 138);
			this.numBinAvg_L.Margin = new System.Windows.Forms.Padding(0);
			this.numBinAvg_L.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numBinAvg_L.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numBinAvg_L.Name = "numBinAvg_L";
			this.numBinAvg_L.Size = new System.Drawing.Size(102, 30);
			this.numBinAvg_L.TabIndex = 51;
			this.numBinAvg_L.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// lblBinAvg_L
			// 
			this.lblBinAvg_L._AutoAdjustFontSize = false;
			this.lblBinAvg_L._LineSkip_em = 0.1f;
			this.lblBinAvg_L.Enabled = false;
			this.lblBinAvg_L.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBinAvg_L.Location = new System.Drawing.Point(52, 144);
			this.lblBinAvg_L.Name = "lblBinAvg_L";
			this.lblBinAvg_L.Size = new System.Drawing.Size(29, 23);
			this.lblBinAvg_L.TabIndex = 50;
			this.lblBinAvg_L.TabStop = false;
			this.lblBinAvg_L.Text = "`L";
			this.lblBinAvg_L.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBinAvg_a
			// 
			this.lblBinAvg_a._AutoAdjustFontSize = false;
			this.lblBinAvg_a._LineSkip_em = 0.1f;
			this.lblBinAvg_a.Enabled = false;
			this.lblBinAvg_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBinAvg_a.Location = new System.Drawing.Point(286, 151);
			this.lblBinAvg_a.Name = "lblBinAvg_a";
			this.lblBinAvg_a.Size = new System.Drawing.Size(29, 23);
			this.lblBinAvg_a.TabIndex = 53;
			this.lblBinAvg_a.TabStop = false;
			this.lblBinAvg_a.Text = "`a";
			this.lblBinAvg_a.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numBinAvg_a
			// 
			this.numBinAvg_a._AllowKeypad = true;
			this.numBinAvg_a._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numBinAvg_a._DesignShowValidatedNumberEntry = false;
			this.numBinAvg_a._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_a._NumberOfDecimals = 3;
			this.numBinAvg_a._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numBinAvg_a._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_a.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numBinAvg_a.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numBinAvg_a.Enabled = false;
			this.numBinAvg_a.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBinAvg_a.Location = new System.Drawing.Point(321, 145);
			this.numBinAvg_a.Margin = new System.Windows.Forms.Padding(0);
			this.numBinAvg_a.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numBinAvg_a.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numBinAvg_a.Name = "numBinAvg_a";
			this.numBinAvg_a.Size = new System.Drawing.Size(102, 30);
			this.numBinAvg_a.TabIndex = 52;
			this.numBinAvg_a.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// numBinAvg_b
			// 
			this.numBinAvg_b._AllowKeypad = true;
			this.numBinAvg_b._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
			this.numBinAvg_b._DesignShowValidatedNumberEntry = false;
			this.numBinAvg_b._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_b._NumberOfDecimals = 3;
			this.numBinAvg_b._NumberStyle = Misc.GUI.BasicNumberStyle.SignedNumber;
            this.numBinAvg_b._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinAvg_b.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			this.numBinAvg_b.Cursor = System.Windows.Forms.Cursors.Hand;
			this.numBinAvg_b.Enabled = false;
			this.numBinAvg_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBinAvg_b.Location = new System.Drawing.Point(570, 143);
			this.numBinAvg_b.Margin = new System.Windows.Forms.Padding(0);
			this.numBinAvg_b.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});

			this.numBinAvg_b.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.numBinAvg_b.Name = "numBinAvg_b";
			this.numBinAvg_b.Size = new System.Drawing.Size(102, 30);
			this.numBinAvg_b.TabIndex = 55;
			this.numBinAvg_b.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// lblBinAvg_b
			// 
			this.lblBinAvg_b._AutoAdjustFontSize = false;
			this.lblBinAvg_b._LineSkip_em = 0.1f;
			this.lblBinAvg_b.Enabled = false;
			this.lblBinAvg_b.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBinAvg_b.Location = new System.Drawing.Point(538, 149);
			this.lblBinAvg_b.Name = "lblBinAvg_b";
			this.lblBinAvg_b.Size = new System.Drawing.Size(29, 23);
			this.lblBinAvg_b.TabIndex = 54;
			this.lblBinAvg_b.TabStop = false;
			this.lblBinAvg_b.Text = "`b";
			this.lblBinAvg_b.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pSeparator2
			// 
			this.pSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.pSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pSeparator2.Location = new System.Drawing.Point(0, 5);
			this.pSeparator2.Name = "pSeparator2";
			this.pSeparator2.Size = new System.Drawing.Size(698, 2);
			this.pSeparator2.TabIndex = 56;
			// 
			// lblWarning
			// 
			this.lblWarning._AutoAdjustFontSize = true;
			this.lblWarning._LineSkip_em = 0.1f;
			this.lblWarning._ShowBorderOutline = ShowMode.DesignerOnly;

			this.lblWarning._UseEqualVerticalSpacing = true;

			this.lblWarning.AutoSize = true;
			this.lblWarning.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarning.ForeColor = System.Drawing.Color.DarkGoldenrod;
			this.lblWarning.Location = new System.Drawing.Point(26, 187);
			this.lblWarning.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblWarning.MaximumSize = new System.Drawing.Size(698, 120);
			this.lblWarning.MinimumSize = new System.Drawing.Size(698, 66);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(698, 66);
			this.lblWarning.TabIndex = 57;
			this.lblWarning.TabStop = false;
			this.lblWarning.Text = "lblWarning";
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblWarning.Visible = false;
			// 
			// panelEditGroup
			//
			this.panelEditGroup._ShowBorder = ShowMode.DesignerOnly;
			this.panelEditGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
			this.panelEditGroup.Controls.Add(this.oskColorName);
			this.panelEditGroup.Controls.Add(this.lblCalibrationStandard);
			this.panelEditGroup.Controls.Add(this.pSeparator2);
			this.panelEditGroup.Controls.Add(this.lblGoldStandard);
			this.panelEditGroup.Controls.Add(this.numCal_a);
			this.panelEditGroup.Controls.Add(this.lblCal_a);
			this.panelEditGroup.Controls.Add(this.lblCal_L);
			this.panelEditGroup.Controls.Add(this.lblCal_b);
			this.panelEditGroup.Controls.Add(this.numCal_L);
			this.panelEditGroup.Controls.Add(this.numCal_b);
			this.panelEditGroup.Controls.Add(this.numGold_a);
			this.panelEditGroup.Controls.Add(this.panelGoldStdRGB);
			this.panelEditGroup.Controls.Add(this.lblGold_a);
			this.panelEditGroup.Controls.Add(this.panelCalStdRGB);
			this.panelEditGroup.Controls.Add(this.lblGold_L);
			this.panelEditGroup.Controls.Add(this.lblGold_b);
			this.panelEditGroup.Controls.Add(this.pSeparator1);
			this.panelEditGroup.Controls.Add(this.numGold_L);
			this.panelEditGroup.Controls.Add(this.lblColorSpaceCoordinates);
			this.panelEditGroup.Controls.Add(this.numGold_b);
			this.panelEditGroup.Location = new System.Drawing.Point(26, 258);
			this.panelEditGroup.Margin = new System.Windows.Forms.Padding(3, 6, 3, 60);
			this.panelEditGroup.Name = "panelEditGroup";
			this.panelEditGroup.Size = new System.Drawing.Size(698, 376);
			this.panelEditGroup.TabIndex = 58;

			// 
			// FormDeltaECustomColor
			// 
			this.ClientSize = new System.Drawing.Size(755, 687);
			this.Controls.Add(this.ucControlButtons);
			this.Controls.Add(this.panelEditGroup);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.numBinAvg_b);
			this.Controls.Add(this.lblBinAvg_b);
			this.Controls.Add(this.lblBinAvg_a);
			this.Controls.Add(this.numBinAvg_a);
			this.Controls.Add(this.numBinAvg_L);
			this.Controls.Add(this.lblBinAvg_L);
			this.Controls.Add(this.lblAvgBinColor);
			this.Controls.Add(this.panelBinRGB);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblHistogramBin);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.Name = "FormDeltaECustomColor";
			this.Text = "FormDeltaECustomColor";
			((ISupportInitialize)(this.lblHistogramBin)).EndInit();
			((ISupportInitialize)(this.lblCalibrationStandard)).EndInit();
			((ISupportInitialize)(this.lblGoldStandard)).EndInit();
			((ISupportInitialize)(this.lblTitle)).EndInit();
			((ISupportInitialize)(this.numCal_a)).EndInit();
			((ISupportInitialize)(this.lblCal_a)).EndInit();
			((ISupportInitialize)(this.lblCal_L)).EndInit();
			((ISupportInitialize)(this.lblCal_b)).EndInit();
			((ISupportInitialize)(this.numCal_L)).EndInit();
			((ISupportInitialize)(this.numCal_b)).EndInit();
			((ISupportInitialize)(this.numGold_b)).EndInit();
			((ISupportInitialize)(this.numGold_L)).EndInit();
			((ISupportInitialize)(this.lblGold_b)).EndInit();
			((ISupportInitialize)(this.lblGold_L)).EndInit();
			((ISupportInitialize)(this.lblGold_a)).EndInit();
			((ISupportInitialize)(this.numGold_a)).EndInit();
			((ISupportInitialize)(this.lblColorSpaceCoordinates)).EndInit();
			((ISupportInitialize)(this.lblAvgBinColor)).EndInit();
			((ISupportInitialize)(this.numBinAvg_L)).EndInit();
			((ISupportInitialize)(this.lblBinAvg_L)).EndInit();
			((ISupportInitialize)(this.lblBinAvg_a)).EndInit();
			((ISupportInitialize)(this.numBinAvg_a)).EndInit();
			((ISupportInitialize)(this.numBinAvg_b)).EndInit();
			((ISupportInitialize)(this.lblBinAvg_b)).EndInit();
			((ISupportInitialize)(this.lblWarning)).EndInit();
			this.panelEditGroup.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#endregion

    }
}
