/*
 * A popup dialog for showing, editing and saving the statistics-grid options held in
 * LaneConfiguration. The constructor sets the localized texts and copies each setting into a
 * checkbox or slider. OnLoad then calls DoLayout, which widens and moves controls to fit the
 * localized text. OnOK is the only place that writes values back and saves them. The two "use
 * limit" checkboxes enable or disable their label and slider through UpdateEnableControls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Misc.GUI;
using PopupDialogLib;

namespace Lane_GUI
{
    #region FormStatisticsGridConfiguration
    public class FormStatisticsGridConfiguration : PopupDialogBase
    {
        #region Members
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by the first Dispose call so that the controls are disposed only once, even if
        /// Dispose runs again.
        /// </summary>
        private bool disposed = false;     // To detect redundant calls
        private PTransGroupBox group1;
        private PTransCheckBox chkShowLastNPercent;
        private PTransCheckBox chkShowLastNCount;
        private PTransCheckBox chkShowDefectPercent;
        private PTransCheckBox chkShowDefectCount;
        private PTransCheckBox chkShowTotalParts;
        private PTransGroupBox group2;
        private PTransCheckBox chkHideEnhancementsInGrids;
        private PTransCheckBox chkHideRegionsInGrids;
        private PTransGroupBox groupWarningLimit;
        private HorizontalNumericSlider hsliderWarningLimit;
        private PTransLabel lblCaptWarningLimit;
        private PTransCheckBox chkUseGridWarningLimit;
        private PTransGroupBox groupErrorLimit;
        private HorizontalNumericSlider hsliderErrorLimit;
        private PTransLabel lblCaptErrorLimit;
        private PTransCheckBox chkUseGridErrorLimit;
        /// <summary>
        /// The lookup table that SetText fills with keys and their default strings, and that
        /// GetText reads from.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        #endregion

        #region constructor
        /// <summary>
        /// The texts are set before the settings are loaded, so the labels hold their final strings
        /// by the time OnLoad measures them. Setting Checked on the limit checkboxes raises
        /// CheckedChanged when the value differs from the designer's unchecked state, because the
        /// handlers are attached in InitializeComponent.
        /// </summary>
        public FormStatisticsGridConfiguration()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            SetText();
            buttonUndo.Visible = false;

            chkShowTotalParts.Checked = LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts;
            chkShowDefectCount.Checked = LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount;
            chkShowDefectPercent.Checked = LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent;
            chkShowLastNCount.Checked = LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount;
            chkShowLastNPercent.Checked = LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent;

            chkHideRegionsInGrids.Checked = LaneConfigurationLib.LaneConfiguration.Instance().HideRegionsInGrids;
            chkHideEnhancementsInGrids.Checked = LaneConfigurationLib.LaneConfiguration.Instance().HideEnhancementsInGrids;

            chkUseGridErrorLimit.Checked = LaneConfigurationLib.LaneConfiguration.Instance().UseGridErrorLimit;
            chkUseGridWarningLimit.Checked = LaneConfigurationLib.LaneConfiguration.Instance().UseGridWarningLimit;

            // The configuration keeps the limit as a fraction and the slider takes an integer
            // scaled by 100, so 0.05 becomes 5. The scaled value is rounded to the nearest integer,
            // so float error does not drop a step (0.0699999 becomes 7). A scaled value outside the slider's
            // Minimum/Maximum set in the designer (1 to 5000) depends on how the slider handles
            // it.
            hsliderErrorLimit.Value = (int)Math.Round(LaneConfigurationLib.LaneConfiguration.Instance().GridErrorLimit * 100f);
            // The same conversion as the error limit, so both sliders show the limit times 100 as
            // an integer.
            hsliderWarningLimit.Value = (int)Math.Round(LaneConfigurationLib.LaneConfiguration.Instance().GridWarningLimit * 100f);

            // Only the sliders follow the stored flags here; the caption labels change state only
            // through UpdateEnableControls.
            hsliderErrorLimit.Enabled = LaneConfigurationLib.LaneConfiguration.Instance().UseGridErrorLimit;
            hsliderWarningLimit.Enabled = LaneConfigurationLib.LaneConfiguration.Instance().UseGridWarningLimit;

        }
        #endregion



        #region event handlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout runs after the constructor has set the localized texts, so it measures the
            // real text widths and not the designer's placeholder names.
            DoLayout();
        }
        #endregion

        #region Language
        private void SetText()
        {
            // Clearing first makes SetText safe to call again, since the same keys are added on
            // each call.
            m_text.Clear();
            m_text.Add("@Hide Enhancements", Selmerix.Localization.Str.Hide_Enhancements.Dflt);
            m_text.Add("@Hide Regions", Selmerix.Localization.Str.Hide_Regions.Dflt);
            m_text.Add("@Show Defect Count", Selmerix.Localization.Str.Show_Defect_Count.Dflt);
            m_text.Add("@Show Defect Percent", Selmerix.Localization.Str.Show_Defect_Percent.Dflt);
            m_text.Add("@Show Last N Count", Selmerix.Localization.Str.Show_Last_N_Count.Dflt);
            m_text.Add("@Show Last N Percent", Selmerix.Localization.Str.Show_Last_N_Percent.Dflt);
            m_text.Add("@Show Total Parts", Selmerix.Localization.Str.Show_Total_Parts.Dflt);
            m_text.Add("@Statistics Grid Configuration", Selmerix.Localization.Str.Statistics_Grid_Configuration.Dflt);
            // This one key labels both trigger captions, the error one and the warning one.
            m_text.Add("@Trigger [%]", Selmerix.Localization.Str.Trigger_percent_.Dflt);
            m_text.Add("@Use Error Limit", Selmerix.Localization.Str.Use_Error_Limit.Dflt);
            m_text.Add("@Use Warning Limit", Selmerix.Localization.Str.Use_Warning_Limit.Dflt);
            ReSetText();
        }

        /// <summary>
        /// Only looks up keys that SetText added, so a key used here needs a matching Add in
        /// SetText.
        /// </summary>
        private void ReSetText()
        {
            Title = Text = GetText("@Statistics Grid Configuration");
            chkUseGridErrorLimit.Text = GetText("@Use Error Limit");
            lblCaptErrorLimit.Text = GetText("@Trigger [%]");
            chkUseGridWarningLimit.Text = GetText("@Use Warning Limit");
            lblCaptWarningLimit.Text = GetText("@Trigger [%]");
            chkHideRegionsInGrids.Text = GetText("@Hide Regions");
            chkHideEnhancementsInGrids.Text = GetText("@Hide Enhancements");
            chkShowTotalParts.Text = GetText("@Show Total Parts");
            chkShowDefectCount.Text = GetText("@Show Defect Count");
            chkShowDefectPercent.Text = GetText("@Show Defect Percent");
            chkShowLastNCount.Text = GetText("@Show Last N Count");
            chkShowLastNPercent.Text = GetText("@Show Last N Percent");
        }

        /// <summary>
        /// Passes the format arguments through to the dictionary, which gives the text for the key.
        /// </summary>
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        #region GUI layout
        /// <summary>
        /// Coordinates are compared across groups without adjustment; this works because every
        /// group sits at x = 28. As an example, with the designer sizes the widest left-column
        /// checkbox is the warning one (41 + 312 = 353), and 353 + 20 = 373 is still left of 580,
        /// so the right column stays where it is.
        /// </summary>
        private void DoLayout()
        {
            var ctrlsColumnChk = new List<System.Windows.Forms.Control>
            {
                chkShowTotalParts,
                chkShowDefectCount,
                chkShowDefectPercent,
                chkHideRegionsInGrids,
                chkUseGridErrorLimit,
                chkUseGridWarningLimit
            };
            var ctrlsOtherChk = new List<System.Windows.Forms.Control>
            {
                chkShowLastNCount,
                chkShowLastNPercent,
                chkHideEnhancementsInGrids
            };
            var ctrlsColumnLbl = new List<System.Windows.Forms.Control>
            {
                lblCaptErrorLimit,
                lblCaptWarningLimit
            };
            var ctrlsOtherSlider = new List<System.Windows.Forms.Control>
            {
                hsliderErrorLimit,
                hsliderWarningLimit
            };
            var ctrlsOtherGroup = new List<System.Windows.Forms.Control>(ctrlsOtherChk);
            ctrlsOtherGroup.AddRange(ctrlsOtherSlider);
            var groups = new List<System.Windows.Forms.Control>{ group1, group2, groupErrorLimit, groupWarningLimit };


            // find the widest of the checkboxes
            int chkRightMax = 0;
            foreach (var chk in ctrlsColumnChk)
            {
                // Lays out each checkbox so that its AutoSize width reflects the localized text
                // before Right is read.
                chk.PerformLayout();
                if (chk.Right > chkRightMax)
                    chkRightMax = chk.Right;
            }
            foreach (var chk in ctrlsOtherChk)
            {
                chk.PerformLayout();
            }
            

            const int gap = 20;
            // see if we need to space the other checkboxes over
            int chkOtherLeft = ctrlsOtherChk[0].Left;
            var gapLeft = chkRightMax + gap;
            // Checkboxes are only ever moved right, never left, so a short translation keeps the
            // designer position.
            if (gapLeft > chkOtherLeft)
            {
                chkOtherLeft = gapLeft;
                foreach (var chk in ctrlsOtherChk)
                {
                    chk.Left = chkOtherLeft;
                }
            }

            // find the widest of the labels
            var lblRightMax = 0;
            foreach (var lbl in ctrlsColumnLbl)
            {
                lbl.PerformLayout();
                if (lbl.Right > lblRightMax)
                    lblRightMax = lbl.Right;
            }

            const int gapLbl = 20;
            // see if we need to space the other sliders over, too
            int lblLeft = hsliderErrorLimit.Left;
            gapLeft = lblRightMax + gapLbl;
            // With the designer label sizes, the widest label ends at 74 + 219 = 293, and 293 + 20
            // = 313 is more than 297, so both sliders move to x = 313.
            if (gapLeft > lblLeft)
            {
                lblLeft = gapLeft;
                foreach (var lbl in ctrlsOtherSlider)
                {
                    lbl.Left = lblLeft;
                }
            }

            // find the widest anything in the groups
            int rightMaxInGroup = 0;
            // Only the right column and the sliders are considered, since they are always the
            // rightmost controls in their groups.
            foreach (var ctrl in ctrlsOtherGroup)
            {
                if (ctrl.Right > rightMaxInGroup)
                    rightMaxInGroup = ctrl.Right;
            }

            // expand the group controls to that right edge
            int width = groups[0].Width;
            const int groupRightMargin = 24;
            // All four groups get the same width, so they stay aligned. For example, a slider
            // ending at 313 + 749 = 1062 needs 1062 + 24 = 1086, which is more than 1070, so every
            // group becomes 1086 wide.
            if (rightMaxInGroup + groupRightMargin > width)
            {
                width = rightMaxInGroup + groupRightMargin;
                foreach (var grp in groups)
                {
                    grp.Width = width;
                }
            }
            

            int groupRightMax = 0;
            foreach (var grp in groups)
            {
                if (grp.Right > groupRightMax)
                    groupRightMax = grp.Right;
            }

            // set the sliders to reach the right edge that the other controls have
            const int sliderRightMargin = 24;
            foreach (var ctrl in ctrlsOtherSlider)
            {
                // This stretches a slider until its right edge sits 24 inside the group width. For
                // example, with a right edge of 1000 and a width of 1086, the slider grows by 62
                // so that it ends at 1062. A slider that is already wide enough is never shrunk.
                if (ctrl.Right + sliderRightMargin < width)
                    ctrl.Width += width - (ctrl.Right + sliderRightMargin);
            }

            var customWidth = this.Width;
            // Leaves a margin of 33 to the right of the widest group; the form is only ever
            // widened here, never narrowed.
            if (groupRightMax + 33 > customWidth)
                customWidth = groupRightMax + 33;

            LayoutHelper.PlaceOnScreen(this, customWidth, this.Height);
        }
        #endregion

        #region Ok/Cancel/Undo

        /// <summary>
        /// The settings are written and saved before the base handler runs. Slider values turn back
        /// into fractions, so 7 becomes 0.07, the reverse of the constructor's scaling.
        /// </summary>
        protected override void OnOK(Object sender, EventArgs e)
        {
            LaneConfigurationLib.LaneConfiguration.Instance().ShowTotalParts = chkShowTotalParts.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectCount = chkShowDefectCount.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().ShowDefectPercent = chkShowDefectPercent.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNCount = chkShowLastNCount.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().ShowLastNPercent = chkShowLastNPercent.Checked;

            LaneConfigurationLib.LaneConfiguration.Instance().HideRegionsInGrids = chkHideRegionsInGrids.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().HideEnhancementsInGrids = chkHideEnhancementsInGrids.Checked;

            LaneConfigurationLib.LaneConfiguration.Instance().UseGridErrorLimit = chkUseGridErrorLimit.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().UseGridWarningLimit = chkUseGridWarningLimit.Checked;
            LaneConfigurationLib.LaneConfiguration.Instance().GridErrorLimit = hsliderErrorLimit.Value / 100f;
            LaneConfigurationLib.LaneConfiguration.Instance().GridWarningLimit = hsliderWarningLimit.Value / 100f;

            // All nine settings are saved together in one call after they have been assigned.
            LaneConfigurationLib.LaneConfiguration.Instance().Save();

            base.OnOK(sender, e);
        }
        #endregion

        #region Enable Controls
        /// <summary>
        /// Reads both checkboxes every time, so one routine serves both handlers no matter which
        /// box changed.
        /// </summary>
        private void UpdateEnableControls()
        {
            var useErrorLimit = chkUseGridErrorLimit.Checked;
            var useWarningLimit = chkUseGridWarningLimit.Checked;

            lblCaptErrorLimit.Enabled = useErrorLimit;
            hsliderErrorLimit.Enabled = useErrorLimit;
            lblCaptWarningLimit.Enabled = useWarningLimit;
            hsliderWarningLimit.Enabled = useWarningLimit;
        }

        private void Event_chkErrorLimit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnableControls();
        }

        private void Event_chkWarningLimit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnableControls();
        }
        #endregion



        #region Resource cleanup - Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Controls are disposed only on the first call made with disposing true. The base
            // Dispose is still called every time.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (group1 != null) group1.Dispose();
                    if (chkShowLastNPercent != null) chkShowLastNPercent.Dispose();
                    if (chkShowLastNCount != null) chkShowLastNCount.Dispose();
                    if (chkShowDefectPercent != null) chkShowDefectPercent.Dispose();
                    if (chkShowDefectCount != null) chkShowDefectCount.Dispose();
                    if (chkShowTotalParts != null) chkShowTotalParts.Dispose();
                    if (group2 != null) group2.Dispose();
                    if (chkHideEnhancementsInGrids != null) chkHideEnhancementsInGrids.Dispose();
                    if (chkHideRegionsInGrids != null) chkHideRegionsInGrids.Dispose();
                    if (groupWarningLimit != null) groupWarningLimit.Dispose();
                    if (hsliderWarningLimit != null) hsliderWarningLimit.Dispose();
                    if (lblCaptWarningLimit != null) lblCaptWarningLimit.Dispose();
                    if (chkUseGridWarningLimit != null) chkUseGridWarningLimit.Dispose();
                    if (groupErrorLimit != null) groupErrorLimit.Dispose();
                    if (hsliderErrorLimit != null) hsliderErrorLimit.Dispose();
                    if (lblCaptErrorLimit != null) lblCaptErrorLimit.Dispose();
                    if (chkUseGridErrorLimit != null) chkUseGridErrorLimit.Dispose();

                }
                disposed = true;
            }
            // Runs outside the guard, so base cleanup happens even when this class has already
            // released its controls.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatisticsGridConfiguration));
            this.group1 = new PopupDialogLib.PTransGroupBox();
            this.chkShowLastNPercent = new PopupDialogLib.PTransCheckBox();
            this.chkShowLastNCount = new PopupDialogLib.PTransCheckBox();
            this.chkShowDefectPercent = new PopupDialogLib.PTransCheckBox();
            this.chkShowDefectCount = new PopupDialogLib.PTransCheckBox();
            this.chkShowTotalParts = new PopupDialogLib.PTransCheckBox();
            this.group2 = new PopupDialogLib.PTransGroupBox();
            this.chkHideEnhancementsInGrids = new PopupDialogLib.PTransCheckBox();
            this.chkHideRegionsInGrids = new PopupDialogLib.PTransCheckBox();
            this.groupWarningLimit = new PopupDialogLib.PTransGroupBox();
            this.hsliderWarningLimit = new PopupDialogLib.HorizontalNumericSlider();
            this.lblCaptWarningLimit = new PopupDialogLib.PTransLabel();
            this.chkUseGridWarningLimit = new PopupDialogLib.PTransCheckBox();
            this.groupErrorLimit = new PopupDialogLib.PTransGroupBox();
            this.hsliderErrorLimit = new PopupDialogLib.HorizontalNumericSlider();
            this.lblCaptErrorLimit = new PopupDialogLib.PTransLabel();
            this.chkUseGridErrorLimit = new PopupDialogLib.PTransCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.groupWarningLimit.SuspendLayout();
            this.groupErrorLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(931, 914);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(1031, 914);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(831, 914);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(1131, 40);
            // 
            // group1
            // 
            this.group1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Form;
            this.group1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("group1.BackgroundImage")));
            this.group1.Controls.Add(this.chkShowLastNPercent);
            this.group1.Controls.Add(this.chkShowLastNCount);
            this.group1.Controls.Add(this.chkShowDefectPercent);
            this.group1.Controls.Add(this.chkShowDefectCount);
            this.group1.Controls.Add(this.chkShowTotalParts);
            this.group1.Location = new System.Drawing.Point(28, 79);
            this.group1.Name = "group1";
            this.group1.Size = new System.Drawing.Size(1070, 304);
            this.group1.TabIndex = 23;
            // 
            // chkShowLastNPercent
            // 
            this.chkShowLastNPercent.AutoSize = true;
            this.chkShowLastNPercent.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowLastNPercent.Location = new System.Drawing.Point(580, 136);
            this.chkShowLastNPercent.Name = "chkShowLastNPercent";
            this.chkShowLastNPercent.Size = new System.Drawing.Size(292, 41);
            this.chkShowLastNPercent.TabIndex = 20;
            this.chkShowLastNPercent.Text = "chkShowLastNPercent";
            this.chkShowLastNPercent.UseVisualStyleBackColor = true;
            // 
            // chkShowLastNCount
            // 
            this.chkShowLastNCount.AutoSize = true;
            this.chkShowLastNCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowLastNCount.Location = new System.Drawing.Point(580, 45);
            this.chkShowLastNCount.Name = "chkShowLastNCount";
            this.chkShowLastNCount.Size = new System.Drawing.Size(273, 41);
            this.chkShowLastNCount.TabIndex = 19;
            this.chkShowLastNCount.Text = "chkShowLastNCount";
            this.chkShowLastNCount.UseVisualStyleBackColor = true;
            // 
            // chkShowDefectPercent
            // 
            this.chkShowDefectPercent.AutoSize = true;
            this.chkShowDefectPercent.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowDefectPercent.Location = new System.Drawing.Point(42, 227);
            this.chkShowDefectPercent.Name = "chkShowDefectPercent";
            this.chkShowDefectPercent.Size = new System.Drawing.Size(299, 41);
            this.chkShowDefectPercent.TabIndex = 18;
            this.chkShowDefectPercent.Text = "chkShowDefectPercent";
            this.chkShowDefectPercent.UseVisualStyleBackColor = true;
            // 
            // chkShowDefectCount
            // 
            this.chkShowDefectCount.AutoSize = true;
            this.chkShowDefectCount.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowDefectCount.Location = new System.Drawing.Point(42, 136);
            this.chkShowDefectCount.Name = "chkShowDefectCount";
            this.chkShowDefectCount.Size = new System.Drawing.Size(280, 41);
            this.chkShowDefectCount.TabIndex = 17;
            this.chkShowDefectCount.Text = "chkShowDefectCount";
            this.chkShowDefectCount.UseVisualStyleBackColor = true;
            // 
            // chkShowTotalParts
            // 
            this.chkShowTotalParts.AutoSize = true;
            this.chkShowTotalParts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkShowTotalParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowTotalParts.Location = new System.Drawing.Point(42, 45);
            this.chkShowTotalParts.Name = "chkShowTotalParts";
            this.chkShowTotalParts.Size = new System.Drawing.Size(257, 41);
            this.chkShowTotalParts.TabIndex = 16;
            this.chkShowTotalParts.Text = "chkShowTotalParts";
            this.chkShowTotalParts.UseVisualStyleBackColor = true;
            // 
            // group2
            // 
            this.group2.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Form;
            this.group2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("group2.BackgroundImage")));
            this.group2.Controls.Add(this.chkHideEnhancementsInGrids);
            this.group2.Controls.Add(this.chkHideRegionsInGrids);
            this.group2.Location = new System.Drawing.Point(28, 403);
            this.group2.Name = "group2";
            this.group2.Size = new System.Drawing.Size(1070, 129);
            this.group2.TabIndex = 24;
            // 
            // chkHideEnhancementsInGrids
            // 
            this.chkHideEnhancementsInGrids.AutoSize = true;
            this.chkHideEnhancementsInGrids.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHideEnhancementsInGrids.Location = new System.Drawing.Point(580, 45);
            this.chkHideEnhancementsInGrids.Name = "chkHideEnhancementsInGrids";
            this.chkHideEnhancementsInGrids.Size = new System.Drawing.Size(371, 41);
            this.chkHideEnhancementsInGrids.TabIndex = 19;
            this.chkHideEnhancementsInGrids.Text = "chkHideEnhancementsInGrids";
            this.chkHideEnhancementsInGrids.UseVisualStyleBackColor = true;
            // 
            // chkHideRegionsInGrids
            // 
            this.chkHideRegionsInGrids.AutoSize = true;
            this.chkHideRegionsInGrids.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkHideRegionsInGrids.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHideRegionsInGrids.Location = new System.Drawing.Point(42, 45);
            this.chkHideRegionsInGrids.Name = "chkHideRegionsInGrids";
            this.chkHideRegionsInGrids.Size = new System.Drawing.Size(300, 41);
            this.chkHideRegionsInGrids.TabIndex = 16;
            this.chkHideRegionsInGrids.Text = "chkHideRegionsInGrids";
            this.chkHideRegionsInGrids.UseVisualStyleBackColor = true;
            // 
            // groupWarningLimit
            // 
            this.groupWarningLimit.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Form;
            this.groupWarningLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupWarningLimit.BackgroundImage")));
            this.groupWarningLimit.Controls.Add(this.hsliderWarningLimit);
            this.groupWarningLimit.Controls.Add(this.lblCaptWarningLimit);
            this.groupWarningLimit.Controls.Add(this.chkUseGridWarningLimit);
            this.groupWarningLimit.Location = new System.Drawing.Point(28, 734);
            this.groupWarningLimit.Name = "groupWarningLimit";
            this.groupWarningLimit.Padding = new System.Windows.Forms.Padding(0, 0, 24, 0);
            this.groupWarningLimit.Size = new System.Drawing.Size(1070, 162);
            this.groupWarningLimit.TabIndex = 26;
            // 
            // hsliderWarningLimit
            // 
            this.hsliderWarningLimit._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.hsliderWarningLimit._Selected = false;
            this.hsliderWarningLimit._ShowBounds = PopupDialogLib.ShowMode.Integral;
            this.hsliderWarningLimit._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.hsliderWarningLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hsliderWarningLimit.BackgroundImage")));
            this.hsliderWarningLimit.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderWarningLimit.ExternalMax = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hsliderWarningLimit.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderWarningLimit.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderWarningLimit.ExternalValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.hsliderWarningLimit.FixedPoint = 2;
            this.hsliderWarningLimit.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hsliderWarningLimit.Increment = 1;
            this.hsliderWarningLimit.Location = new System.Drawing.Point(297, 87);
            this.hsliderWarningLimit.Maximum = 5000;
            this.hsliderWarningLimit.Minimum = 1;
            this.hsliderWarningLimit.Name = "hsliderWarningLimit";
            this.hsliderWarningLimit.Precision = 1;
            this.hsliderWarningLimit.Size = new System.Drawing.Size(749, 36);
            this.hsliderWarningLimit.TabIndex = 16;
            this.hsliderWarningLimit.Value = 500;
            // 
            // lblCaptWarningLimit
            // 
            this.lblCaptWarningLimit._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.lblCaptWarningLimit.AutoSize = true;
            this.lblCaptWarningLimit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptWarningLimit.Location = new System.Drawing.Point(74, 91);
            this.lblCaptWarningLimit.Name = "lblCaptWarningLimit";
            this.lblCaptWarningLimit.Size = new System.Drawing.Size(219, 28);
            this.lblCaptWarningLimit.TabIndex = 15;
            this.lblCaptWarningLimit.Text = "lblCaptWarningLimit";
            this.lblCaptWarningLimit.UseMnemonic = false;
            // 
            // chkUseGridWarningLimit
            // 
            this.chkUseGridWarningLimit.AutoSize = true;
            this.chkUseGridWarningLimit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseGridWarningLimit.Location = new System.Drawing.Point(41, 24);
            this.chkUseGridWarningLimit.Name = "chkUseGridWarningLimit";
            this.chkUseGridWarningLimit.Size = new System.Drawing.Size(312, 41);
            this.chkUseGridWarningLimit.TabIndex = 0;
            this.chkUseGridWarningLimit.Text = "chkUseGridWarningLimit";
            this.chkUseGridWarningLimit.UseVisualStyleBackColor = true;
            this.chkUseGridWarningLimit.CheckedChanged += new System.EventHandler(this.Event_chkWarningLimit_CheckedChanged);
            // 
            // groupErrorLimit
            // 
            this.groupErrorLimit.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Form;
            this.groupErrorLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupErrorLimit.BackgroundImage")));
            this.groupErrorLimit.Controls.Add(this.hsliderErrorLimit);
            this.groupErrorLimit.Controls.Add(this.lblCaptErrorLimit);
            this.groupErrorLimit.Controls.Add(this.chkUseGridErrorLimit);
            this.groupErrorLimit.Location = new System.Drawing.Point(28, 552);
            this.groupErrorLimit.Name = "groupErrorLimit";
            this.groupErrorLimit.Size = new System.Drawing.Size(1070, 162);
            this.groupErrorLimit.TabIndex = 25;
            // 
            // hsliderErrorLimit
            // 
            this.hsliderErrorLimit._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.hsliderErrorLimit._Selected = false;
            this.hsliderErrorLimit._ShowBounds = PopupDialogLib.ShowMode.Integral;
            this.hsliderErrorLimit._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.hsliderErrorLimit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hsliderErrorLimit.BackgroundImage")));
            this.hsliderErrorLimit.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderErrorLimit.ExternalMax = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hsliderErrorLimit.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderErrorLimit.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.hsliderErrorLimit.ExternalValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.hsliderErrorLimit.FixedPoint = 2;
            this.hsliderErrorLimit.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hsliderErrorLimit.Increment = 1;
            this.hsliderErrorLimit.Location = new System.Drawing.Point(297, 90);
            this.hsliderErrorLimit.Maximum = 5000;
            this.hsliderErrorLimit.Minimum = 1;
            this.hsliderErrorLimit.Name = "hsliderErrorLimit";
            this.hsliderErrorLimit.Precision = 1;
            this.hsliderErrorLimit.Size = new System.Drawing.Size(749, 36);
            this.hsliderErrorLimit.TabIndex = 16;
            this.hsliderErrorLimit.Value = 500;
            // 
            // lblCaptErrorLimit
            // 
            this.lblCaptErrorLimit._BackgroundMode = PopupDialogLib.BackgroundMode.Form;
            this.lblCaptErrorLimit.AutoSize = true;
            this.lblCaptErrorLimit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptErrorLimit.Location = new System.Drawing.Point(74, 91);
            this.lblCaptErrorLimit.Name = "lblCaptErrorLimit";
            this.lblCaptErrorLimit.Size = new System.Drawing.Size(185, 28);
            this.lblCaptErrorLimit.TabIndex = 15;
            this.lblCaptErrorLimit.Text = "lblCaptErrorLimit";
            this.lblCaptErrorLimit.UseMnemonic = false;
            // 
            // chkUseGridErrorLimit
            // 
            this.chkUseGridErrorLimit.AutoSize = true;
            this.chkUseGridErrorLimit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseGridErrorLimit.Location = new System.Drawing.Point(42, 24);
            this.chkUseGridErrorLimit.Name = "chkUseGridErrorLimit";
            this.chkUseGridErrorLimit.Size = new System.Drawing.Size(278, 41);
            this.chkUseGridErrorLimit.TabIndex = 0;
            this.chkUseGridErrorLimit.Text = "chkUseGridErrorLimit";
            this.chkUseGridErrorLimit.UseVisualStyleBackColor = true;
            this.chkUseGridErrorLimit.CheckedChanged += new System.EventHandler(this.Event_chkErrorLimit_CheckedChanged);
            // 
            // FormStatisticsGridConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1131, 1014);
            this.Controls.Add(this.groupWarningLimit);
            this.Controls.Add(this.groupErrorLimit);
            this.Controls.Add(this.group2);
            this.Controls.Add(this.group1);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormStatisticsGridConfiguration";
            this.Text = "`FormStatisticsGridConfiguration";
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.group1, 0);
            this.Controls.SetChildIndex(this.group2, 0);
            this.Controls.SetChildIndex(this.groupErrorLimit, 0);
            this.Controls.SetChildIndex(this.groupWarningLimit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.groupWarningLimit.ResumeLayout(false);
            this.groupWarningLimit.PerformLayout();
            this.groupErrorLimit.ResumeLayout(false);
            this.groupErrorLimit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
