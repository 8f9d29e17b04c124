/*
 * Lets the user edit the lane's snapshot sampling settings: a part count, two per-sensor image
 * limits, and whether, where and in which language results are auto-extracted. The constructor
 * takes two copies of the live settings, fills the combo boxes and pushes the edited copy into the
 * controls with their change handlers detached. OnLoad then lays out the form, starts the
 * snapshot-root watcher and sets m_initialized. From then on each control event runs
 * ApplyUIToConfig, which reads every control back into m_currentConfig and enables OK while it
 * differs from m_originalConfig. Apply and OK copy the edits into the live configuration, save it
 * and hand a new Config to the sampling owner.
 */
using LaneConfigurationLib;
using Misc;
using Misc.Collections;
using Misc.Delegates;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Math;
using Misc.Math.ScaleMapping;
using Selmerix.Localization;
using PopupDialogLib;
using SnapshotSampling;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Lane_GUI
{
    /// <summary>
    /// Dialog that edits a private copy of the lane's snapshot sampling settings and writes it back
    /// only on Apply or OK.
    /// </summary>
    public class FormSnapshotSamplingConfiguration : PShadowForm
    {
        #region text...

        readonly StrDict m_text = new StrDict();

        #endregion text...

        /// <summary>
        /// A SnapshotSamplingConfigurationT built from the lane settings. It is rebuilt from
        /// m_currentConfig on Apply and OK and passed to Lane_GUI_SnapshotSampling.ChangeConfig.
        /// </summary>
        internal Lane_GUI_SnapshotSampling.SnapshotSamplingConfigurationT Config;

        ////////////////////////////////

        SnapshotSamplingConfiguration m_currentConfig;
        /// <summary>
        /// Baseline that HasChanged compares against. OnApply replaces it with a copy of
        /// m_currentConfig, so OK disables again after a save.
        /// </summary>
        SnapshotSamplingConfiguration m_originalConfig;

        /// <summary>
        /// Stays false until the end of OnLoad, and ApplyUIToConfig returns at once while it is
        /// false.
        /// </summary>
        bool m_initialized;

        ////////////////////////////////

        readonly ScalarScaleMapping m_scaleMapping = new ScalarScaleMapping { _ScaleFactor = 5 };

        /// <summary>
        /// The calls below run in a fixed order: copies, designer controls, slider mappings, combo
        /// items and texts, values, then visibilities. Moving one earlier can reach controls or
        /// items that do not exist yet.
        /// </summary>
        internal FormSnapshotSamplingConfiguration(Lane_GUI_SnapshotSampling owner)
        {
            // The same lane configuration object is used for both copies and for Config below.
            LaneConfiguration config = LaneConfiguration.Instance();
            // Two copies are kept: the original to compare against for the changed state, and the
            // current one that the controls edit. The live lane configuration is untouched until
            // SaveChanges.
            this.m_originalConfig = config.SnapshotSamplingConfiguration.Copy();
            // A second copy, not a reference to the first, so edits to the current settings never
            // alter the baseline.
            this.m_currentConfig = this.m_originalConfig.Copy();
            // Built from the live settings rather than from the copies, so it reflects what was
            // saved when the dialog opened.
            this.Config = Lane_GUI_SnapshotSampling.SnapshotSamplingConfigurationT.CreateFromLaneConfig(config.SnapshotSamplingConfiguration);

            // Controls must exist before the sliders, combo boxes and texts below are set up.
            this.InitializeComponent();

            // The "All Lanes" note is shown only when there is more than one discovery lane.
            this.m_lblAllLanes.Visible = GlobalSettings.DiscoveryLaneCount > 1;

            // The designer sets _PinSliderWidth to false on all three sliders. It is switched on
            // here for each of them.
            this.m_sliderPartCount._PinSliderWidth = true;
            this.m_sliderGoodImagesPerSensor._PinSliderWidth = true;
            this.m_sliderMaxImagesPerSensor._PinSliderWidth = true;

            // All three sliders share one mapping. ApplyValueToScaledSlider reads its _ScaleFactor
            // back, so changing it here changes the conversion for all three.
            this.m_sliderPartCount.ScaleMapping = this.m_scaleMapping;
            // The designer leaves ScaleMapping null. Without this assignment, the cast in
            // ApplyValueToScaledSlider would get null.
            this.m_sliderMaxImagesPerSensor.ScaleMapping = this.m_scaleMapping;
            this.m_sliderGoodImagesPerSensor.ScaleMapping = this.m_scaleMapping;

            // Combo boxes must be filled before ApplyConfigToUI, which indexes into their items
            // and selects from them. The texts are registered first, because the language items
            // look up their names while they are built.
            this.SetText();
            // The designer has already attached the combo handlers. PopulateComboBoxes detaches
            // them before adding items.
            this.PopulateComboBoxes();
            this.PopulateFolderSelector();

            // The first SetText runs while the multiplier combos are still empty, so its loops
            // over their items do nothing. This second call refreshes the display text of the
            // items just added.
            this.SetText();
            // This runs before OnLoad sets m_initialized, so the change events it raises cannot
            // write back into m_currentConfig.
            this.ApplyConfigToUI();
            // Must follow ApplyConfigToUI, because the check-box states it sets decide which
            // controls are shown.
            this.UpdateVisibilities();

            new MoveHandle(this.m_lblTitle, Color.Red); //test giving our Form a movable title.
        }

        /// <summary>
        /// Fills the multiplier and language lists. Change handlers are unhooked while items are
        /// added, so adding items does not call ApplyUIToConfig.
        /// </summary>
        void PopulateComboBoxes()
        {
            // Adding an item can raise SelectedIndexChanged, so the handler is detached first.
            m_cmbPartCountMultiplier.SelectedIndexChanged -= this.Event_cmbPartCountMultiplier_SelectedIndexChanged;
            // The last item added is the largest multiplier. ApplyValueToScaledSlider treats it as
            // the upper bound, so keep the items in ascending order.
            m_cmbPartCountMultiplier.Items.Add(new MultiplierSelection(1));
            m_cmbPartCountMultiplier.Items.Add(new MultiplierSelection(10));
            m_cmbPartCountMultiplier.Items.Add(new MultiplierSelection(100));
            m_cmbPartCountMultiplier.Items.Add(new MultiplierSelection(1000));
            m_cmbPartCountMultiplier.Items.Add(new MultiplierSelection(10000));
            // The handler is reattached with no selection made. ApplyConfigToUI later picks the
            // multiplier that fits the stored count.
            m_cmbPartCountMultiplier.SelectedIndexChanged += this.Event_cmbPartCountMultiplier_SelectedIndexChanged;

            // The two image limits only offer x1 and x10. For them ApplyValueToScaledSlider stops
            // at 10: a limit of 2000 gives 200 with multiplier 10.
            m_cmbMaxImagesMultiplier.SelectedIndexChanged -= this.Event_cmbMaxImagesMultiplier_SelectedIndexChanged;
            m_cmbMaxImagesMultiplier.Items.Add(new MultiplierSelection(1));
            m_cmbMaxImagesMultiplier.Items.Add(new MultiplierSelection(10));
            m_cmbMaxImagesMultiplier.SelectedIndexChanged += this.Event_cmbMaxImagesMultiplier_SelectedIndexChanged;

            // Same detach, fill and reattach pattern as the other two multiplier lists, with the
            // same two items.
            m_cmbGoodImagesMultiplier.SelectedIndexChanged -= this.Event_cmbGoodImagesMultiplier_SelectedIndexChanged;
            m_cmbGoodImagesMultiplier.Items.Add(new MultiplierSelection(1));
            m_cmbGoodImagesMultiplier.Items.Add(new MultiplierSelection(10));
            m_cmbGoodImagesMultiplier.SelectedIndexChanged += this.Event_cmbGoodImagesMultiplier_SelectedIndexChanged;


            // Items for the display and report languages show the native name of the current
            // language code next to the target name.
            this.m_cmbExtractAsLanguage.Items.Add(new FormSnapshotSamplingConfiguration.LanguageSelection(Selmerix.Localization.LanguageTarget2.Original, GetText("@English"), "English"));

            // A dictionary keyed by language code. Each entry's _NativeDisplayString names the
            // language in that language.
            var languages = Selmerix.Localization.LanguageHelper.GetRecognizedLanguages();
            string sDisplayLanguageLanguage = CurrentLanguageSettings._LanguageSettings._LanguageCode; //e.g., "en",  or "nl-NL"
            // Codes missing from the recognized list fall back to the .NET culture's native name.
            // An unknown code throws here.
            string displayLanguageName = languages.ContainsKey(sDisplayLanguageLanguage) ? languages[sDisplayLanguageLanguage]._NativeDisplayString : CultureInfo.GetCultureInfo(sDisplayLanguageLanguage).NativeName; //e.g., "English"
            // Three items are added in this order: Original, Display and Report. ApplyConfigToUI
            // picks one by its LanguageTarget2, so their order does not affect selection.
            this.m_cmbExtractAsLanguage.Items.Add(new FormSnapshotSamplingConfiguration.LanguageSelection(LanguageTarget2.Display, GetText("@Display"), displayLanguageName));

            string sReportLanguage = CurrentLanguageSettings._ReportLanguageSettings._LanguageCode;
            // Same lookup as for the display language, using the report language code.
            string reportLanguageName = languages.ContainsKey(sReportLanguage) ? languages[sReportLanguage]._NativeDisplayString : CultureInfo.GetCultureInfo(sReportLanguage).NativeName;
            this.m_cmbExtractAsLanguage.Items.Add(new FormSnapshotSamplingConfiguration.LanguageSelection(LanguageTarget2.Report, GetText("@Report"), reportLanguageName));
        }

        /// <summary>
        /// Starts the folder selector at the saved output directory, with USB switching and the
        /// recently used directory turned off, and points the folder monitor at the same folder.
        /// </summary>
        void PopulateFolderSelector()
        {
            // "SnapshotSampling" is passed as the settings name. Creating and renaming folders is
            // allowed in the picker.
            var settings = new ucFolderSelector.Settings("SnapshotSampling")
                               {
                                   _AllowCreateFolders = true,
                                   _AllowRenameFolders = true
                               };

            var laneconfig = LaneConfiguration.Instance();
            var config = laneconfig.SnapshotSamplingConfiguration;
            // Starts at the saved directory of the live configuration, which matches
            // m_currentConfig while the dialog is being built.
            settings._DefaultDirectory = config.AutoExtractionOutputDirectory;
            settings._AutoSwitchToUSB = false;
            settings._UseMRUDirectory = false;

            // Create must run after every settings field is set, because it is given the settings
            // object.
            m_ucExtractToFolder.Create(settings);

            // The monitor watches whatever directory the selector settled on, which may differ
            // from the default requested above.
            this.m_ucFolderMonitor._Folder = this.m_ucExtractToFolder._CurrentDirectory;
        }

        /// <summary>
        /// Queries the folder monitor's status. It is called after load, on monitor status changes
        /// and on each snapshot-root watcher event.
        /// </summary>
        private void UpdateAppearances()
        {
            ucFileSelector.FileStatus eStatus = m_ucFolderMonitor.GetStatus();

        }

        /// <summary>
        /// Converts a slider and multiplier pair into a stored count. An unchecked box always gives
        /// 0, so 0 in the configuration means "unlimited" or "none".
        /// </summary>
        static int GetValueForScaledSlider(ucHSlider slider, PTransComboBox cmb, PTransCheckBoxV2 chk)
        {
            // A null check box means the value cannot be switched off, as for the part count,
            // which is always read from the slider.
            if (chk != null)
            {
                if (!chk.Checked)
                {
                    return 0;
                }
            }

            float fRet = (float)slider.ScaledValue; //round 5 to 1
            // The selected item must be a MultiplierSelection, because every item in the three
            // multiplier lists is one.
            var selection = (MultiplierSelection)cmb.SelectedItem;

            // The slider's scaled value times the selected multiplier. The multiplier combo must
            // have a selection here, or the cast below fails on null.
            fRet *= selection.Multiplier;

            // Example: a scaled value of 25 with x100 gives 2500. Math.Round uses banker's
            // rounding on a midpoint, so 2.5 becomes 2.
            return (int)(System.Math.Round(fRet));
        }

        /// <summary>
        /// Reverse of GetValueForScaledSlider. Picks a multiplier and a slider position for a
        /// stored count.
        /// </summary>
        static void ApplyValueToScaledSlider(ucHSlider slider, PTransComboBox cmb, int value, PTransCheckBoxV2 chk)
        {
            if (chk != null)
            {
                // A zero count unchecks the box and leaves the slider where it was. The first
                // multiplier is still selected, so a later read never casts a null item.
                chk.Checked = (value != 0);
                if (!chk.Checked)
                {
                    if (cmb.SelectedItem == null && cmb.Items.Count > 0)
                    {
                        cmb.SelectedIndex = 0;
                    }

                    return;
                }
            }

            // The cast relies on the shared ScalarScaleMapping the constructor assigned to all
            // three sliders.
            var mapping = (ScalarScaleMapping)(slider.ScaleMapping);
            float fSliderScale = (float)mapping._ScaleFactor; //5       //Must be the same as ScaleMapping's!!

            float fVal = value;
            // Starts at x1, so a count of 95 or less keeps multiplier 1 and its own value.
            int multiplier = 1;

            {
                // Read from the list rather than fixed: 10000 for the part count, 10 for the two
                // image limits.
                var maxMultiplier = (MultiplierSelection)cmb.Items[cmb.Items.Count - 1];
                int maxMulitplierValue = maxMultiplier.Multiplier;

                // Divides by ten until the value fits under 95 or the largest multiplier is
                // reached. Example: 2500 parts with multipliers up to 10000 gives 250, then 25, so
                // the multiplier is 100.
                while (fVal > (95) && multiplier < maxMulitplierValue)
                {
                    // Each step moves one power of ten from the value into the multiplier, so
                    // value times multiplier stays close to the original count.
                    multiplier *= 10;
                    fVal /= 10;
                }
            }

            // Counts below one slider step are raised to the scale factor. A part count of 3, or
            // of 0 with no check box, becomes slider position 1.
            if (fVal < fSliderScale)
            {
                fVal = fSliderScale; //MUST BE FLOAT HERE.
            }

            // Only powers of ten up to the largest item come out of the loop, and each of these is
            // already in the list, so a matching item is found.
            cmb.SelectedItem = new MultiplierSelection(multiplier);

            // With scale factor 5, a value of 25 gives slider position round(25 / 5) = 5. Values
            // that are not multiples of 5 are rounded to the nearest step.
            slider.Value = (int)System.Math.Round(fVal / fSliderScale);
        }

        /// <summary>
        /// Copies every control into m_currentConfig and refreshes the OK button. It does nothing
        /// until OnLoad has finished, so events raised during construction are ignored.
        /// </summary>
        void ApplyUIToConfig()
        {
            // The constructor and ApplyConfigToUI run before OnLoad, so the events they raise
            // return here without touching m_currentConfig.
            if (!m_initialized)
            {
                return;
            }

            // No check box is passed, so the part count is always the slider value times its
            // multiplier and is never forced to 0.
            m_currentConfig.NumberOfParts = GetValueForScaledSlider(m_sliderPartCount, m_cmbPartCountMultiplier, null);

            // An unchecked limit box stores 0 for the maximum. An unchecked good-images box stores
            // 0 for good images.
            m_currentConfig.MaxDataBuffersSavedPerSensor = GetValueForScaledSlider(m_sliderMaxImagesPerSensor, m_cmbMaxImagesMultiplier, m_chkLimitMaxImages);
            m_currentConfig.GoodResultDataBuffersSavedPerSensor = GetValueForScaledSlider(this.m_sliderGoodImagesPerSensor, m_cmbGoodImagesMultiplier, m_chkSaveGoodImages);

            m_currentConfig.IsAutoExtractionEnabled = this.m_chkUseAutoExtraction.Checked;
            // _CurrentOrDefaultDirectory is used, so a directory is stored even when the user has
            // not picked one.
            m_currentConfig.AutoExtractionOutputDirectory = this.m_ucExtractToFolder._CurrentOrDefaultDirectory;
            // The language combo must have a selection when this runs, or the cast dereferences
            // null.
            m_currentConfig.AutoExtractionLanguage = ((LanguageSelection)this.m_cmbExtractAsLanguage.SelectedItem).Language;
            // Runs after every field is written, so HasChanged compares the complete edited state.
            this.ApplyChangedAppearance();
        }

        /// <summary>
        /// Pushes m_currentConfig into the controls. Every handler is re-attached at the end; if a
        /// control is added here, its handler must be detached and re-attached in the same way.
        /// </summary>
        void ApplyConfigToUI()
        {
            //To avoid recursive "Apply", we temporarily remove event handlers...

            m_sliderPartCount.ValueChanged -= this.Event_sliderPartCount_ValueChanged;
            m_sliderMaxImagesPerSensor.ValueChanged -= this.Event_sliderMaxImagesPerSensor_ValueChanged;
            m_sliderGoodImagesPerSensor.ValueChanged -= this.Event_sliderGoodImagesPerSensor_ValueChanged;

            m_cmbPartCountMultiplier.SelectedIndexChanged -= this.Event_cmbPartCountMultiplier_SelectedIndexChanged;
            m_cmbMaxImagesMultiplier.SelectedIndexChanged -= this.Event_cmbMaxImagesMultiplier_SelectedIndexChanged;
            m_cmbGoodImagesMultiplier.SelectedIndexChanged -= this.Event_cmbGoodImagesMultiplier_SelectedIndexChanged;

            m_chkLimitMaxImages.CheckedChanged -= this.Event_chkLimitMaxImages_CheckedChanged;
            m_chkSaveGoodImages.CheckedChanged -= this.Event_chkSaveGoodImages_CheckedChanged;

            // The auto-extraction controls are detached too, because setting them below raises
            // their change events.
            this.m_chkUseAutoExtraction.CheckedChanged -= this.Event_chkUseAutoExtraction_CheckedChanged;
            this.m_cmbExtractAsLanguage.SelectedIndexChanged -= this.Event_cmbExtractAsLanguage_SelectedIndexChanged;
            this.m_ucExtractToFolder.SelectedFolderChanged -= this.Event_ucExtractToFolder_SelectedFolderChanged;





            // Example: a part count of 0 finds no check box, is raised to the scale factor 5, and
            // lands on slider position 1 with x1.
            ApplyValueToScaledSlider(m_sliderPartCount, m_cmbPartCountMultiplier, m_currentConfig.NumberOfParts, null);

            ApplyValueToScaledSlider(m_sliderMaxImagesPerSensor, m_cmbMaxImagesMultiplier, m_currentConfig.MaxDataBuffersSavedPerSensor, m_chkLimitMaxImages);
            ApplyValueToScaledSlider(m_sliderGoodImagesPerSensor, m_cmbGoodImagesMultiplier, m_currentConfig.GoodResultDataBuffersSavedPerSensor, m_chkSaveGoodImages);


            // This raises no visibility update, because its handler is detached. The constructor
            // calls UpdateVisibilities afterwards.
            this.m_chkUseAutoExtraction.Checked = m_currentConfig.IsAutoExtractionEnabled;
            // A LanguageTarget2 is assigned rather than an item. It selects an item because
            // LanguageSelection.Equals also accepts a LanguageTarget2.
            this.m_cmbExtractAsLanguage.SelectedItem = m_currentConfig.AutoExtractionLanguage;




            // Reattached in the same groups as they were detached, so each handler is attached
            // once again.
            m_sliderPartCount.ValueChanged += this.Event_sliderPartCount_ValueChanged;
            m_sliderMaxImagesPerSensor.ValueChanged += this.Event_sliderMaxImagesPerSensor_ValueChanged;
            m_sliderGoodImagesPerSensor.ValueChanged += this.Event_sliderGoodImagesPerSensor_ValueChanged;

            m_cmbPartCountMultiplier.SelectedIndexChanged += this.Event_cmbPartCountMultiplier_SelectedIndexChanged;
            m_cmbMaxImagesMultiplier.SelectedIndexChanged += this.Event_cmbMaxImagesMultiplier_SelectedIndexChanged;
            m_cmbGoodImagesMultiplier.SelectedIndexChanged += this.Event_cmbGoodImagesMultiplier_SelectedIndexChanged;

            m_chkLimitMaxImages.CheckedChanged += this.Event_chkLimitMaxImages_CheckedChanged;
            m_chkSaveGoodImages.CheckedChanged += this.Event_chkSaveGoodImages_CheckedChanged;

            this.m_chkUseAutoExtraction.CheckedChanged += this.Event_chkUseAutoExtraction_CheckedChanged;
            this.m_cmbExtractAsLanguage.SelectedIndexChanged += this.Event_cmbExtractAsLanguage_SelectedIndexChanged;
            this.m_ucExtractToFolder.SelectedFolderChanged += this.Event_ucExtractToFolder_SelectedFolderChanged;


            // In the constructor this sets OK from the two copies, which are still equal at that
            // point.
            ApplyChangedAppearance();
        }

        /// <summary>
        /// True when the edited copy differs from the last saved one. OnApply resets the baseline
        /// by copying the current configuration.
        /// </summary>
        bool HasChanged()
        {
            return m_currentConfig != m_originalConfig;
        }

        /// <summary>
        /// OK is enabled only while there are unsaved changes.
        /// </summary>
        void ApplyChangedAppearance()
        {
            // OK's enabled state is recomputed on every edit and after Apply.
            m_ucControlButtons.EnableButton(ControlButton.OK, HasChanged());
        }

        /// <summary>
        /// With placeHolderOnHide, the control keeps its place in the table while hidden, so the
        /// rows do not shift when a check box is toggled.
        /// </summary>
        static void ShowControl(PTransComboBox ctrl, bool show, bool placeHolderOnHide)
        {
            // Combo boxes use _ShowControl, while the other overloads use _LayoutVisibility.
            ctrl._ShowControl = show ? ShowMode.Always : ShowMode.Hide;
            if (!placeHolderOnHide)
            {
                // Visible is only changed when no placeholder is wanted. Otherwise the control
                // stays in the table and only _ShowControl changes.
                ctrl.Visible = show; //put back in the table in either case!
            }
        }

        static void ShowControl(ucHSlider ctrl, bool show, bool placeHolderOnHide)
        {
            // Same rule as the combo-box overload, applied to a slider.
            ctrl._LayoutVisibility = show ? LayoutVisibility.Show : LayoutVisibility.Hide;
            if (!placeHolderOnHide)
            {
                ctrl.Visible = show; //put back in the table in either case!
            }
        }

        static void ShowControl(PTransLabelV2 ctrl, bool show, bool placeHolderOnHide)
        {
            // The two "Unlimited"/"None" labels sit on the form, not in the table, so they are
            // called without a placeholder and Visible decides whether they show.
            ctrl._LayoutVisibility = show ? LayoutVisibility.Show : LayoutVisibility.Hide;
            if (!placeHolderOnHide)
            {
                ctrl.Visible = show; //put back in the table in either case!
            }
        }

        /// <summary>
        /// The folder selector has no placeholder variant, so placeHolderOnHide has no effect here.
        /// </summary>
        static void ShowControl(ucFolderSelector ctrl, bool show, bool placeHolderOnHide)
        {
            // Only the layout visibility is switched.
            ctrl._LayoutVisibility = show ? LayoutVisibility.Show : LayoutVisibility.Hide;
        }

        /// <summary>
        /// Shows either the slider and multiplier or the "Unlimited"/"None" label, depending on
        /// each check box. The auto-extraction controls follow the auto-extract box.
        /// </summary>
        void UpdateVisibilities()
        {
            ShowControl(m_cmbMaxImagesMultiplier, m_chkLimitMaxImages.Checked, true);
            ShowControl(m_sliderMaxImagesPerSensor, m_chkLimitMaxImages.Checked, true);
            // The label is the opposite of the slider, so a row shows either the limit or the word
            // for no limit, never both.
            ShowControl(m_lblUnlimitedImages, !m_chkLimitMaxImages.Checked, false);

            ShowControl(m_cmbGoodImagesMultiplier, m_chkSaveGoodImages.Checked, true);
            ShowControl(m_sliderGoodImagesPerSensor, m_chkSaveGoodImages.Checked, true);
            ShowControl(m_lblNoGoodImages, !m_chkSaveGoodImages.Checked, false);

            // All four auto-extraction controls follow the one check box and keep their places
            // when hidden.
            ShowControl(m_lblWhenDoneExtractTo, m_chkUseAutoExtraction.Checked, true);
            ShowControl(m_ucExtractToFolder, m_chkUseAutoExtraction.Checked, true);
            ShowControl(m_lblAsLanguage, m_chkUseAutoExtraction.Checked, true);
            ShowControl(m_cmbExtractAsLanguage, m_chkUseAutoExtraction.Checked, true);

            // The folder status label appears only when auto-extraction is on and the monitored
            // folder is not ready.
            m_lblFolderStatus.Visible = (m_ucFolderMonitor.GetStatus() != ucFileSelector.FileStatus.Ready) && m_chkUseAutoExtraction.Checked;
        }

        /// <summary>
        /// Layout runs here rather than in the constructor, because it measures control sizes after
        /// the texts are set.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base form's load runs before any layout or watcher setup here.
            base.OnLoad(e);

            // Layout needs the final texts and combo widths, which the constructor has already
            // set.
            this.DoLayout();

            // The snapshot system root is the folder the watcher observes.
            string sSnapRoot = SnapshotFileLocations.GetSnapshotSystemRoot();
            // FileSystemWatcher.Path throws if the directory does not exist, so the root is
            // created first.
            if (!Directory.Exists(sSnapRoot))
            {
                Directory.CreateDirectory(sSnapRoot);
            }

            // The designer only sets the filter and events, so the path is first given here.
            this.m_fswSnapshotRoot.Path = sSnapRoot;
            // The designer sets SynchronizingObject to this form, so the watcher's events are
            // raised on the UI thread.
            this.m_fswSnapshotRoot.EnableRaisingEvents = true;

            // Runs before m_initialized is set, so any status change it causes does not write into
            // m_currentConfig.
            this.UpdateAppearances();

            // From here on, control changes are written into m_currentConfig.
            m_initialized = true;
        }

        /// <summary>
        /// Places a label just right of a check box and centres it vertically. The check box sits
        /// in the table layout, so its bounds go through screen coordinates to reach the form's
        /// client coordinates.
        /// </summary>
        void PositionLabelNextToCheckBox(Control chk, Control label)
        {
            // The check box's own client rectangle, converted to screen coordinates.
            Rectangle rChk = chk.RectangleToScreen(new Rectangle(Point.Empty, chk.Size));
            // Back to the form's coordinates, where the label lives.
            rChk = this.RectangleToClient(rChk);

            // Leaves the check box's right margin and the label's left margin between the two.
            int iLeft = rChk.Right + chk.Margin.Right + label.Margin.Left;
            // Example: a check box 43 high at top 124 and a label 14 high give a top of 124 + (43
            // - 14) / 2 = 138.
            int iTop = rChk.Top + (rChk.Height - label.Height) / 2;

            label.Location = new Point(iLeft, iTop);
            // The label is brought above the table layout that holds the check box, so it is not
            // drawn underneath it.
            label.BringToFront();
        }
        /// <summary>
        /// Sizes and places the controls by hand, then sizes the form to fit the table, the buttons
        /// and the title.
        /// </summary>
        void DoLayout()
        {
            //chkLimitMaxImages label and chkSaveGoodImages label
            this.PositionLabelNextToCheckBox(m_chkLimitMaxImages, m_lblUnlimitedImages);
            // Both labels are placed once here. After that only their visibility changes.
            this.PositionLabelNextToCheckBox(m_chkSaveGoodImages, m_lblNoGoodImages);

            //Multiplier combo boxes must all be the same width, as they are layered on top of each other...
            int iWidth = 10;
            // Starts from 10 and grows to the widest of the three multiplier combos.
            iWidth = System.Math.Max(iWidth, m_cmbPartCountMultiplier.Width);
            iWidth = System.Math.Max(iWidth, m_cmbMaxImagesMultiplier.Width);
            iWidth = System.Math.Max(iWidth, m_cmbGoodImagesMultiplier.Width);

            m_cmbPartCountMultiplier._AutoSizeMode = ComboBoxSizeMode.SetToBegin; //makes sure we don't clobber each other now that we've sized the width!
            // Each combo gets the common width only after its auto-size mode is changed, so
            // auto-sizing no longer changes the width.
            m_cmbPartCountMultiplier.Width = iWidth;
            m_cmbMaxImagesMultiplier._AutoSizeMode = ComboBoxSizeMode.SetToBegin; //makes sure we don't clobber each other now that we've sized the width!
            m_cmbMaxImagesMultiplier.Width = iWidth;
            m_cmbGoodImagesMultiplier._AutoSizeMode = ComboBoxSizeMode.SetToBegin; //makes sure we don't clobber each other now that we've sized the width!
            m_cmbGoodImagesMultiplier.Width = iWidth;


            //Spread the separator out to fill the table...
            m_lblSep.Width = this.m_tlConfigure.Width - (m_tlConfigure.Padding.Left + m_lblSep.Margin.Left + m_lblSep.Margin.Right + m_tlConfigure.Padding.Right);

            // The folder status label is stretched across the table in the same way as the
            // separator.
            this.m_lblFolderStatus.Width = this.m_tlConfigure.Width - (m_tlConfigure.Padding.Left + m_lblFolderStatus.Margin.Left + m_lblFolderStatus.Margin.Right + m_tlConfigure.Padding.Right);


            //  Layout table, location by hand to provide top room for the status label while layout popup's size in automatic...
            int iHint_TableLayoutTop = this.m_lblTitle.Bottom + this.m_lblTitle.Margin.Bottom + m_tlConfigure.Margin.Top;
            // The table is placed by hand below the title and inside the form's left padding.
            int iTableLeft = this.Padding.Left + m_tlConfigure.Margin.Left;

            m_tlConfigure.Location = new Point(iTableLeft, iHint_TableLayoutTop);
            // The form height stacks the table bottom, the button strip with its margins, and the
            // form's bottom padding.
            int iHeight = m_tlConfigure.Bottom + m_tlConfigure.Margin.Bottom + m_ucControlButtons.Margin.Top + m_ucControlButtons.Height + m_ucControlButtons.Margin.Bottom + this.Padding.Bottom;

            int iMinWidth0 = this.Padding.Left + m_tlConfigure.Margin.Left + this.m_tlConfigure.Width + m_tlConfigure.Margin.Right + this.Padding.Right;
            // The title's preferred width, so a long translated title is not cut off.
            int iMinWidth1 = this.m_lblTitle.GetPreferredSize().Width;
            // The form is as wide as the wider of the table with its margins and the title's
            // preferred width.
            int iFormWidth = System.Math.Max(iMinWidth0, iMinWidth1);

            // Sizes and places the form from the computed width and height.
            LayoutHelper.PlaceOnScreen(this, iFormWidth, iHeight);
            // Runs after the form has its final size, because the title is anchored left and
            // right.
            m_lblTitle.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Registers default strings under their lookup keys, then applies them. GetText and
        /// ReSetText need the keys used here.
        /// </summary>
        void SetText()
        {
            // Cleared first, because the constructor calls SetText twice.
            m_text.Clear();

            m_text.Add("@All Lanes", "`All Lanes");
            m_text.Add("@as:", "`as:");
            m_text.Add("@Auto-Extract", "Auto-Extract");
            m_text.Add("@Cancel", Str.Cancel.Dflt);
            m_text.Add("@Configure", Str.Configure.Dflt);
            m_text.Add("@Direct", "`Direct");
            m_text.Add("@Display", Str.Display.ImageOptions);
            m_text.Add("@English", "`English");
            m_text.Add("@Good Images Saved Per Sensor", "`Good Images Saved Per Sensor");
            m_text.Add("@Manage", "`Manage");
            m_text.Add("@Max. Images Saved Per Sensor", "`Max. Images Saved Per Sensor");
            m_text.Add("@No Snapshots Found", "`No Snapshots Found");
            m_text.Add("@None", Str.None.FileSelection);
            m_text.Add("@None[Images]", "`None");
            m_text.Add("@Number of Parts to Process", Str.Number_of_Parts_to_Process.Dflt);
            m_text.Add("@Pause", "`Pause");
            m_text.Add("@Report", Str.Report.FileName);
            m_text.Add("@Resume", "`Resume");
            m_text.Add("@Snapshot Sampling", "`Snapshot Sampling");
            m_text.Add("@Snapshot Sampling Configuration", "`Snapshot Sampling Configuration");
            m_text.Add("@Start", Str.Start.Dflt);
            m_text.Add("@Unlimited", "`Unlimited");
            m_text.Add("@When done extract to:", "`When done extract to:");

            m_text.Add("@Report [Language]", "`Report");
            m_text.Add("@Display [Language]", "`Display");

            // Texts are pushed to the controls only after every key is registered.
            ReSetText();
        }

        /// <summary>
        /// Applies the registered strings to the controls and refreshes the text of each multiplier
        /// item.
        /// </summary>
        void ReSetText()
        {
            // The window caption and the title label use two different keys.
            Text = GetText("@Snapshot Sampling");
            m_lblTitle.Text = GetText("@Snapshot Sampling Configuration");

            m_chkUseAutoExtraction.Text = GetText("@Auto-Extract");
            m_lblAsLanguage.Text = GetText("@as:");
            m_lblWhenDoneExtractTo.Text = GetText("@When done extract to:");

            m_lblCaptPartCount.Text = GetText("@Number of Parts to Process");
            m_lblCaptMaxImagesPerSensor.Text = GetText("@Max. Images Saved Per Sensor");
            m_lblCaptGoodImagesPerSensor.Text = GetText("@Good Images Saved Per Sensor");
            m_lblUnlimitedImages.Text = GetText("@Unlimited");
            // The no-good-images label uses the "@None" key, not "@None[Images]".
            m_lblNoGoodImages.Text = GetText("@None");

            m_lblAllLanes.Text = GetText("@All Lanes");

            // Each item's display text is rebuilt so its number uses the current format. This does
            // nothing while the lists are empty.
            foreach (MultiplierSelection sel in m_cmbPartCountMultiplier.Items)
            {
                sel.UpdateDisplayText();
            }

            foreach (MultiplierSelection sel in m_cmbMaxImagesMultiplier.Items)
            {
                sel.UpdateDisplayText();
            }

            foreach (MultiplierSelection sel in m_cmbGoodImagesMultiplier.Items)
            {
                sel.UpdateDisplayText();
            }
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Any key asked for here must be one that SetText added.
            return m_text.GetText(sKeyFormat, args);
        }



        /// <summary>
        /// Can be called from another thread; it marshals to the UI thread before it closes the
        /// form as cancelled.
        /// </summary>
        void OnShutDownSystem()
        {
            // When called off the UI thread, it queues itself with BeginInvoke and returns at once
            // without waiting for the form to close.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(OnShutDownSystem));
                return;
            }

            // Closing with Cancel saves nothing, so unapplied edits are dropped.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Stores the new state, then shows or hides the auto-extraction row.
        /// </summary>
        void Event_chkUseAutoExtraction_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.ApplyUIToConfig();
                UpdateVisibilities();
            }
            catch (Exception exception)
            {
                // Exceptions are rethrown only when the default handler returns true; otherwise
                // the event ends here.
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Raised when the user picks another folder in the selector.
        /// </summary>
        private void Event_ucExtractToFolder_SelectedFolderChanged(ucFolderSelector arg1, string arg2)
        {
            try
            {
                // The monitor follows the chosen folder, so the status label reflects the new
                // location.
                this.m_ucFolderMonitor._Folder = this.m_ucExtractToFolder._CurrentDirectory;

                // Writes the new folder into the edited settings, which may enable OK.
                this.ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Raised by the folder monitor when the watched folder's status changes.
        /// </summary>
        void Event_ucFolderMonitor_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                // Visibilities are updated before the text, because the status label's visibility
                // depends on the same monitor status.
                UpdateVisibilities(); //in case of label content or size changes
                // The label text comes from the monitor, so it always describes the folder the
                // monitor is watching.
                this.m_lblFolderStatus.Text = this.m_ucFolderMonitor.GetStatusText();

                this.UpdateAppearances();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Shows the status label when the folder is reported available but its drive is not ready.
        /// </summary>
        private void Event_ucExtractToFolder_SelectedFolderAvailableChanged(ucFolderSelector obj)
        {
            // Only a folder reported as available has its drive checked. Any other availability
            // leaves the label hidden.
            try
            {
                var bDriveUnavailable = false;
                if (this.m_ucExtractToFolder
                        ._SelectedFolderAvailability == FolderAvailability.Available)
                {
                    var sPath = this.m_ucExtractToFolder._CurrentDirectory;
                    // Path.GetPathRoot gives the drive part, for example "D:\" from "D:\Out".
                    var drivePath = Path.GetPathRoot(sPath);
                    // DriveInfo for the root of the selected path, whose IsReady is false for a
                    // drive with no media or not connected.
                    var drive = new DriveInfo(drivePath);
                    if (!drive.IsReady)
                    {
                        bDriveUnavailable = true;
                    }
                }

                // This sets the status label's layout visibility, while UpdateVisibilities sets
                // its Visible property.
                this.m_lblFolderStatus._LayoutVisibility = bDriveUnavailable
                                                         ? LayoutVisibility.Show
                                                         : LayoutVisibility.Hide;
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The watcher's filter is DirectoryName, so only folders created under the snapshot root
        /// trigger this.
        /// </summary>
        void Event_fswSnapshotRoot_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                this.UpdateAppearances();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Raised when a folder under the snapshot root is deleted.
        /// </summary>
        void Event_fswSnapshotRoot_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                this.UpdateAppearances();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Raised when a folder under the snapshot root is renamed.
        /// </summary>
        void Event_fswSnapshotRoot_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                this.UpdateAppearances();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A new language item writes its LanguageTarget2 into the edited settings.
        /// </summary>
        void Event_cmbExtractAsLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A new multiplier changes the stored part count even when the slider stays put.
        /// </summary>
        void Event_cmbPartCountMultiplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Recomputes the maximum images per sensor from the slider and the new multiplier.
        /// </summary>
        void Event_cmbMaxImagesMultiplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Recomputes the good images per sensor from the slider and the new multiplier.
        /// </summary>
        void Event_cmbGoodImagesMultiplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }





        /// <summary>
        /// Each slider step writes a new part count into the edited settings.
        /// </summary>
        void Event_sliderPartCount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes the new maximum, or 0 while the limit box is unchecked.
        /// </summary>
        void Event_sliderMaxImagesPerSensor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes the new good-image count, or 0 while its box is unchecked.
        /// </summary>
        void Event_sliderGoodImagesPerSensor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Unchecking stores 0 and swaps the slider and multiplier for the "Unlimited" label.
        /// </summary>
        void Event_chkLimitMaxImages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
                UpdateVisibilities();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Unchecking stores 0 and swaps the slider and multiplier for the "None" label.
        /// </summary>
        void Event_chkSaveGoodImages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyUIToConfig();
                UpdateVisibilities();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes no settings. It only recomputes which controls are shown.
        /// </summary>
        void Event_ucTabsMain_SelectedPageChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            try
            {
                UpdateVisibilities();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Combo item for the multiplier of a slider's value, e.g. "x100". Equality and the hash use only the
        /// multiplier, so a new item selects the one of the same multiplier.
        /// </summary>
        private class MultiplierSelection
        {
            /// <summary>
            /// The factor the slider's scaled value is multiplied by.
            /// </summary>
            public readonly int Multiplier;
            private string m_displayText;

            public MultiplierSelection(int multiplier)
            {
                Multiplier = multiplier;
                UpdateDisplayText();
            }

            /// <summary>The text in the current language's number format.</summary>
            public void UpdateDisplayText()
            {
                // Example: for 1000 this gives "x" followed by 1000 in the current number format.
                m_displayText = "x" + Misc.Text.Number.Format(Multiplier);
            }

            public override string ToString() { return m_displayText; }
            /// <summary>
            /// Any other type, null included, is unequal.
            /// </summary>
            public override bool Equals(object o) { return o is MultiplierSelection && ((MultiplierSelection)o).Multiplier == Multiplier; }
            public override int GetHashCode() { return Multiplier; }
        }

        /// <summary>
        /// Combo item for a language target. Equality and the hash use only Language, so any two
        /// items with the same target count as equal.
        /// </summary>
        private class LanguageSelection
        {
            /// <summary>
            /// The target that is stored in AutoExtractionLanguage.
            /// </summary>
            public readonly LanguageTarget2 Language;
            private string TargetName;
            /// <summary>
            /// The resolved language name, such as the native name of the display language.
            /// </summary>
            public string DisplayName;

            public LanguageSelection(LanguageTarget2 language, string targetName, string sDisplayName)
            {
                this.Language = language;

                this.TargetName = targetName;
                this.DisplayName = sDisplayName;
            }

            /// <summary>
            /// The original-language item shows only its name; the others add the resolved language
            /// name in parentheses.
            /// </summary>
            public override string ToString()
            {
                // The Original item shows no language name after its target.
                if (this.Language == LanguageTarget2.Original)
                {
                    return TargetName;
                }


                // Example: target "Report" and name "English" give the target, two spaces, then
                // the name in parentheses.
                return TargetName + TextHelper.Spaces(2) + TextHelper.SurroundWith_Parens(this.DisplayName);
            }

            /// <summary>
            /// Two nulls are equal, one null is not, and otherwise only Language is compared.
            /// </summary>
            public static bool operator ==(LanguageSelection lhs, LanguageSelection rhs)
            {
                if (object.ReferenceEquals(lhs, rhs)) { return true; }
                if (object.ReferenceEquals(lhs, null)) { return false; }
                if (object.ReferenceEquals(null, rhs)) { return false; }

                return lhs.Language == rhs.Language;
            }

            public static bool operator !=(LanguageSelection lhs, LanguageSelection rhs)
            {
                // Defined as the negation of ==, so the two operators always agree.
                return !(lhs == rhs);
            }

            /// <summary>
            /// Implicit conversion to LanguageTarget2 throws on a null item.
            /// </summary>
            public static implicit operator LanguageTarget2(LanguageSelection lhs)
            {
                // Lets an item be used wherever a LanguageTarget2 is expected.
                return lhs.Language;
            }

            public override bool Equals(object oRhs)
            {
                // Comparing with a bare LanguageTarget2 is allowed. ApplyConfigToUI relies on this
                // to select an item from a stored language.
                if (oRhs is LanguageTarget2)
                {
                    return this.Language == (LanguageTarget2)oRhs;
                }
                else
                {
                    // An object that is not a LanguageSelection becomes null here and compares
                    // unequal.
                    return (this == oRhs as LanguageSelection);
                }
            }

            public override int GetHashCode()
            {
                // Consistent with Equals, which compares only Language.
                return this.Language.GetHashCode();
            }
        }

        /// <summary>
        /// Copies the edited values into the live lane configuration, then persists it.
        /// </summary>
        void SaveChanges()
        {
            // Live settings change only here, by copying the edited values into the lane
            // configuration.
            LaneConfiguration.Instance().SnapshotSamplingConfiguration.ApplyFrom(this.m_currentConfig);
            // Saving runs after ApplyFrom, so the saved file holds the new values.
            Lane_GUI_SnapshotSampling.Instance().SaveConfiguration();
        }

        /// <summary>
        /// Saves, then makes the saved state the new baseline, so OK is disabled until the next
        /// edit. It also notifies the sampling owner.
        /// </summary>
        protected virtual void OnApply()
        {
            // Saves first, so the new baseline matches what was saved.
            this.SaveChanges();

            m_originalConfig = m_currentConfig.Copy();
            // Config is rebuilt from the edited settings that were just saved.
            Config = Lane_GUI_SnapshotSampling.SnapshotSamplingConfigurationT.CreateFromLaneConfig(m_currentConfig);

            // ChangeConfig receives the rebuilt Config.
            Lane_GUI_SnapshotSampling.Instance().ChangeConfig(Config); //inform the rest of our program

            // The two copies are now equal, so this disables OK.
            this.ApplyChangedAppearance();
        }

        protected virtual void OnCancel()
        {
            // Only the result is set. Nothing from m_currentConfig is saved.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Same as Apply, but the baseline is not reset because the dialog closes on DialogResult.
        /// </summary>
        protected virtual void OnOK()
        {
            // OK is enabled only while HasChanged is true, so this saves a real change.
            this.SaveChanges();

            Config = Lane_GUI_SnapshotSampling.SnapshotSamplingConfigurationT.CreateFromLaneConfig(m_currentConfig);

            Lane_GUI_SnapshotSampling.Instance().ChangeConfig(Config); //inform the rest of our program
            // Setting DialogResult closes a modal form, so this comes after the save and the
            // notification.
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Any button other than OK, Apply or Cancel is an error and goes to the default exception
        /// handler.
        /// </summary>
        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // A failure in save or notify goes to the shared handler like every other event here.
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.Apply:
                        OnApply();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    default:
                        // The strip shows only OK and Cancel by default, so this only runs for a
                        // button outside those three.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// The components container is disposed along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ucTransControlButtonStrip m_ucControlButtons;
        private PTransLabelV2 m_lblTitle;
        private PTransLabelV2 m_lblCaptPartCount;
        private PTransLabelV2 m_lblCaptMaxImagesPerSensor;
        private ucHSlider m_sliderMaxImagesPerSensor;
        private PTransLabelV2 m_lblCaptGoodImagesPerSensor;
        private ucHSlider m_sliderGoodImagesPerSensor;
        private PTransComboBox m_cmbPartCountMultiplier;
        private ucHSlider m_sliderPartCount;
        private PTransTableLayoutPanel m_tlConfigure;
        private PTransComboBox m_cmbMaxImagesMultiplier;
        private PTransComboBox m_cmbGoodImagesMultiplier;
        private PTransCheckBoxV2 m_chkSaveGoodImages;
        private PTransCheckBoxV2 m_chkLimitMaxImages;
        private PTransLabelV2 m_lblUnlimitedImages;
        private PTransLabelV2 m_lblNoGoodImages;
        private FileSystemWatcher m_fswSnapshotRoot;
        private PTransLabelV2 m_lblWhenDoneExtractTo;
        private PTransLabelV2 m_lblFolderStatus;
        private PTransLabelV2 m_lblAsLanguage;
        private PTransComboBox m_cmbExtractAsLanguage;
        private ucFolderSelector m_ucExtractToFolder;
        private PTransCheckBoxV2 m_chkUseAutoExtraction;
        private PTransTableLayoutPanel m_tlAutoExtract;
        private ucFileSelector m_ucFolderMonitor;
        private PTransLabelV2 m_lblAllLanes;
        private Label m_lblSep;

        /// <summary>
        /// Designer-built layout. It attaches the change handlers that PopulateComboBoxes and
        /// ApplyConfigToUI later detach and reattach. DoLayout then overrides many of the positions
        /// and sizes set here. Each slider is set to a range of 1 to 20.
        /// </summary>
        void InitializeComponent()
        {
            this.m_ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.m_lblTitle = new PopupDialogLib.PTransLabelV2();
            this.m_lblAllLanes = new PopupDialogLib.PTransLabelV2();
            this.m_tlAutoExtract = new PopupDialogLib.PTransTableLayoutPanel();
            this.m_lblAsLanguage = new PopupDialogLib.PTransLabelV2();
            this.m_cmbExtractAsLanguage = new PopupDialogLib.PTransComboBox();
            this.m_ucExtractToFolder = new PopupDialogLib.ucFolderSelector();
            this.m_lblFolderStatus = new PopupDialogLib.PTransLabelV2();
            this.m_lblWhenDoneExtractTo = new PopupDialogLib.PTransLabelV2();
            this.m_chkUseAutoExtraction = new PopupDialogLib.PTransCheckBoxV2();
            this.m_tlConfigure = new PopupDialogLib.PTransTableLayoutPanel();
            this.m_lblSep = new System.Windows.Forms.Label();
            this.m_chkSaveGoodImages = new PopupDialogLib.PTransCheckBoxV2();
            this.m_cmbGoodImagesMultiplier = new PopupDialogLib.PTransComboBox();
            this.m_chkLimitMaxImages = new PopupDialogLib.PTransCheckBoxV2();
            this.m_sliderGoodImagesPerSensor = new PopupDialogLib.ucHSlider();
            this.m_cmbMaxImagesMultiplier = new PopupDialogLib.PTransComboBox();
            this.m_lblCaptGoodImagesPerSensor = new PopupDialogLib.PTransLabelV2();
            this.m_cmbPartCountMultiplier = new PopupDialogLib.PTransComboBox();
            this.m_lblCaptPartCount = new PopupDialogLib.PTransLabelV2();
            this.m_sliderMaxImagesPerSensor = new PopupDialogLib.ucHSlider();
            this.m_lblCaptMaxImagesPerSensor = new PopupDialogLib.PTransLabelV2();
            this.m_sliderPartCount = new PopupDialogLib.ucHSlider();
            this.m_lblUnlimitedImages = new PopupDialogLib.PTransLabelV2();
            this.m_lblNoGoodImages = new PopupDialogLib.PTransLabelV2();
            this.m_fswSnapshotRoot = new System.IO.FileSystemWatcher();
            this.m_ucFolderMonitor = new PopupDialogLib.ucFileSelector();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblAllLanes)).BeginInit();
            this.m_tlAutoExtract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblAsLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblFolderStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblWhenDoneExtractTo)).BeginInit();
            this.m_tlConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptGoodImagesPerSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptPartCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptMaxImagesPerSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblUnlimitedImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblNoGoodImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_fswSnapshotRoot)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ucControlButtons
            // 
            this.m_ucControlButtons._ButtonGap = 10;
            this.m_ucControlButtons._ButtonSize = 85;
            this.m_ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
            this.m_ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
            this.m_ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucControlButtons.AutoSize = true;
            this.m_ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.m_ucControlButtons.Location = new System.Drawing.Point(1039, 600);
            this.m_ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.m_ucControlButtons.Name = "ucControlButtons";
            this.m_ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.m_ucControlButtons.TabIndex = 3;
            this.m_ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // m_lblTitle
            // 
            this.m_lblTitle._AutoAdjustFontSize = false;
            this.m_lblTitle._LineSkip_em = 0.1F;
            this.m_lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Show;
            this.m_lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitle.Location = new System.Drawing.Point(12, 12);
            this.m_lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_lblTitle.Name = "lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(1219, 40);
            this.m_lblTitle.TabIndex = 4;
            this.m_lblTitle.TabStop = false;
            this.m_lblTitle.Text = "lblTitle";
            this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAllLanes
            // 
            this.m_lblAllLanes._AutoAdjustFontSize = false;
            this.m_lblAllLanes._LineSkip_em = 0.1F;
            this.m_lblAllLanes.AutoSize = true;
            this.m_tlConfigure.SetColumnSpan(this.m_lblAllLanes, 3);
            this.m_lblAllLanes.Font = new System.Drawing.Font("Arial Unicode MS", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAllLanes.Location = new System.Drawing.Point(3, 312);
            this.m_lblAllLanes.Name = "lblAllLanes";
            this.m_lblAllLanes.Size = new System.Drawing.Size(86, 11);
            this.m_lblAllLanes.TabIndex = 13;
            this.m_lblAllLanes.TabStop = false;
            this.m_lblAllLanes.Text = "lblAllLanes";
            this.m_lblAllLanes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_tlAutoExtract
            // 
            this.m_tlAutoExtract.AutoSize = true;
            this.m_tlAutoExtract.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tlAutoExtract.ColumnCount = 4;
            this.m_tlConfigure.SetColumnSpan(this.m_tlAutoExtract, 3);
            this.m_tlAutoExtract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlAutoExtract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlAutoExtract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlAutoExtract.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlAutoExtract.Controls.Add(this.m_lblAsLanguage, 2, 0);
            this.m_tlAutoExtract.Controls.Add(this.m_cmbExtractAsLanguage, 3, 0);
            this.m_tlAutoExtract.Controls.Add(this.m_ucExtractToFolder, 0, 0);
            this.m_tlAutoExtract.Location = new System.Drawing.Point(3, 422);
            this.m_tlAutoExtract.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_tlAutoExtract.Name = "tlAutoExtract";
            this.m_tlAutoExtract.RowCount = 1;
            this.m_tlAutoExtract.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlAutoExtract.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlAutoExtract.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlAutoExtract.Size = new System.Drawing.Size(1019, 55);
            this.m_tlAutoExtract.TabIndex = 12;
            // 
            // m_lblAsLanguage
            // 
            this.m_lblAsLanguage._AutoAdjustFontSize = false;
            this.m_lblAsLanguage._LineSkip_em = 0.1F;
            this.m_lblAsLanguage._UseEqualVerticalSpacing = true;
            this.m_lblAsLanguage.AutoSize = true;
            this.m_lblAsLanguage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblAsLanguage.Location = new System.Drawing.Point(626, 12);
            this.m_lblAsLanguage.Margin = new System.Windows.Forms.Padding(8, 12, 3, 0);
            this.m_lblAsLanguage.MinimumSize = new System.Drawing.Size(0, 43);
            this.m_lblAsLanguage.Name = "lblAsLanguage";
            this.m_lblAsLanguage.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.m_lblAsLanguage.Size = new System.Drawing.Size(116, 43);
            this.m_lblAsLanguage.TabIndex = 26;
            this.m_lblAsLanguage.TabStop = false;
            this.m_lblAsLanguage.Text = "lblAsLanguage";
            this.m_lblAsLanguage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_cmbExtractAsLanguage
            // 
            this.m_cmbExtractAsLanguage._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.SetToBegin;
            this.m_cmbExtractAsLanguage._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.m_cmbExtractAsLanguage._ShowText = PopupDialogLib.ShowMode.Show;
            this.m_cmbExtractAsLanguage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbExtractAsLanguage.Location = new System.Drawing.Point(748, 8);
            this.m_cmbExtractAsLanguage.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.m_cmbExtractAsLanguage.Name = "cmbExtractAsLanguage";
            this.m_cmbExtractAsLanguage.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.m_cmbExtractAsLanguage.SelectedIndex = -1;
            this.m_cmbExtractAsLanguage.SelectedItem = null;
            this.m_cmbExtractAsLanguage.Size = new System.Drawing.Size(268, 40);
            this.m_cmbExtractAsLanguage.TabIndex = 27;
            this.m_cmbExtractAsLanguage.Text = "cmbExtractAsLanguage";
            this.m_cmbExtractAsLanguage.SelectedIndexChanged += new System.EventHandler(this.Event_cmbExtractAsLanguage_SelectedIndexChanged);
            // 
            // m_ucExtractToFolder
            // 
            this.m_ucExtractToFolder._LayoutVisibility = PopupDialogLib.LayoutVisibility.Default;
            this.m_ucExtractToFolder._SensorIndex = -1;
            this.m_ucExtractToFolder.BackColor = System.Drawing.Color.Transparent;
            this.m_tlAutoExtract.SetColumnSpan(this.m_ucExtractToFolder, 2);
            this.m_ucExtractToFolder.Location = new System.Drawing.Point(12, 0);
            this.m_ucExtractToFolder.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.m_ucExtractToFolder.Name = "ucExtractToFolder";
            this.m_ucExtractToFolder.Size = new System.Drawing.Size(606, 53);
            this.m_ucExtractToFolder.TabIndex = 23;
            this.m_ucExtractToFolder.SelectedFolderAvailableChanged += new System.Action<PopupDialogLib.ucFolderSelector>(this.Event_ucExtractToFolder_SelectedFolderAvailableChanged);
            this.m_ucExtractToFolder.SelectedFolderChanged += new System.Action<PopupDialogLib.ucFolderSelector, string>(this.Event_ucExtractToFolder_SelectedFolderChanged);
            // 
            // m_lblFolderStatus
            // 
            this.m_lblFolderStatus._AutoAdjustFontSize = false;
            this.m_lblFolderStatus._LineSkip_em = 0.1F;
            this.m_tlConfigure.SetColumnSpan(this.m_lblFolderStatus, 3);
            this.m_lblFolderStatus.ForeColor = System.Drawing.Color.OrangeRed;
            this.m_lblFolderStatus.Location = new System.Drawing.Point(23, 477);
            this.m_lblFolderStatus.Margin = new System.Windows.Forms.Padding(23, 0, 3, 3);
            this.m_lblFolderStatus.MinimumSize = new System.Drawing.Size(0, 20);
            this.m_lblFolderStatus.Name = "lblFolderStatus";
            this.m_lblFolderStatus.Size = new System.Drawing.Size(118, 20);
            this.m_lblFolderStatus.TabIndex = 24;
            this.m_lblFolderStatus.TabStop = false;
            this.m_lblFolderStatus.Text = "lblFolderStatus";
            this.m_lblFolderStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_lblFolderStatus.Visible = false;
            // 
            // m_lblWhenDoneExtractTo
            // 
            this.m_lblWhenDoneExtractTo._AutoAdjustFontSize = false;
            this.m_lblWhenDoneExtractTo._LineSkip_em = 0.1F;
            this.m_lblWhenDoneExtractTo.AutoSize = true;
            this.m_tlConfigure.SetColumnSpan(this.m_lblWhenDoneExtractTo, 3);
            this.m_lblWhenDoneExtractTo.Location = new System.Drawing.Point(9, 405);
            this.m_lblWhenDoneExtractTo.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.m_lblWhenDoneExtractTo.Name = "lblWhenDoneExtractTo";
            this.m_lblWhenDoneExtractTo.Size = new System.Drawing.Size(179, 11);
            this.m_lblWhenDoneExtractTo.TabIndex = 12;
            this.m_lblWhenDoneExtractTo.TabStop = false;
            this.m_lblWhenDoneExtractTo.Text = "lblWhenDoneExtractTo";
            this.m_lblWhenDoneExtractTo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_chkUseAutoExtraction
            // 
            this.m_chkUseAutoExtraction._AutoAdjustFontSize = false;
            this.m_tlConfigure.SetColumnSpan(this.m_chkUseAutoExtraction, 3);
            this.m_chkUseAutoExtraction.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkUseAutoExtraction.Location = new System.Drawing.Point(3, 356);
            this.m_chkUseAutoExtraction.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.m_chkUseAutoExtraction.Name = "chkUseAutoExtraction";
            this.m_chkUseAutoExtraction.Size = new System.Drawing.Size(228, 43);
            this.m_chkUseAutoExtraction.TabIndex = 28;
            this.m_chkUseAutoExtraction.Text = "chkUseAutoExtraction";
            this.m_chkUseAutoExtraction.CheckedChanged += new System.EventHandler(this.Event_chkUseAutoExtraction_CheckedChanged);
            // 
            // m_tlConfigure
            // 
            this.m_tlConfigure.AutoSize = true;
            this.m_tlConfigure.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tlConfigure.ColumnCount = 3;
            this.m_tlConfigure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.m_tlConfigure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlConfigure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlConfigure.Controls.Add(this.m_lblSep, 0, 6);
            this.m_tlConfigure.Controls.Add(this.m_tlAutoExtract, 0, 10);
            this.m_tlConfigure.Controls.Add(this.m_chkSaveGoodImages, 0, 5);
            this.m_tlConfigure.Controls.Add(this.m_lblFolderStatus, 0, 11);
            this.m_tlConfigure.Controls.Add(this.m_cmbGoodImagesMultiplier, 2, 5);
            this.m_tlConfigure.Controls.Add(this.m_chkLimitMaxImages, 0, 3);
            this.m_tlConfigure.Controls.Add(this.m_sliderGoodImagesPerSensor, 1, 5);
            this.m_tlConfigure.Controls.Add(this.m_lblWhenDoneExtractTo, 0, 9);
            this.m_tlConfigure.Controls.Add(this.m_cmbMaxImagesMultiplier, 2, 3);
            this.m_tlConfigure.Controls.Add(this.m_lblCaptGoodImagesPerSensor, 0, 4);
            this.m_tlConfigure.Controls.Add(this.m_lblAllLanes, 0, 7);
            this.m_tlConfigure.Controls.Add(this.m_cmbPartCountMultiplier, 2, 1);
            this.m_tlConfigure.Controls.Add(this.m_lblCaptPartCount, 0, 0);
            this.m_tlConfigure.Controls.Add(this.m_sliderMaxImagesPerSensor, 1, 3);
            this.m_tlConfigure.Controls.Add(this.m_lblCaptMaxImagesPerSensor, 0, 2);
            this.m_tlConfigure.Controls.Add(this.m_sliderPartCount, 0, 1);
            this.m_tlConfigure.Controls.Add(this.m_chkUseAutoExtraction, 0, 8);
            this.m_tlConfigure.Location = new System.Drawing.Point(50, 75);
            this.m_tlConfigure.Margin = new System.Windows.Forms.Padding(50, 23, 53, 0);
            this.m_tlConfigure.Name = "tlConfigure";
            this.m_tlConfigure.RowCount = 12;
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlConfigure.Size = new System.Drawing.Size(1149, 500);
            this.m_tlConfigure.TabIndex = 8;
            // 
            // m_lblSep
            // 
            this.m_lblSep.BackColor = System.Drawing.Color.DarkGreen;
            this.m_tlConfigure.SetColumnSpan(this.m_lblSep, 3);
            this.m_lblSep.Location = new System.Drawing.Point(3, 306);
            this.m_lblSep.Margin = new System.Windows.Forms.Padding(3, 40, 3, 0);
            this.m_lblSep.Name = "lblSep";
            this.m_lblSep.Size = new System.Drawing.Size(124, 3);
            this.m_lblSep.TabIndex = 27;
            // 
            // m_chkSaveGoodImages
            // 
            this.m_chkSaveGoodImages._AutoAdjustFontSize = false;
            this.m_chkSaveGoodImages.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkSaveGoodImages.Location = new System.Drawing.Point(3, 210);
            this.m_chkSaveGoodImages.Name = "chkSaveGoodImages";
            this.m_chkSaveGoodImages.Size = new System.Drawing.Size(57, 43);
            this.m_chkSaveGoodImages.TabIndex = 9;
            this.m_chkSaveGoodImages.Text = "";
            this.m_chkSaveGoodImages.CheckedChanged += new System.EventHandler(this.Event_chkSaveGoodImages_CheckedChanged);
            // 
            // m_cmbGoodImagesMultiplier
            // 
            this.m_cmbGoodImagesMultiplier._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.SetToEnd;
            this.m_cmbGoodImagesMultiplier._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.m_cmbGoodImagesMultiplier._ShowText = PopupDialogLib.ShowMode.Show;
            this.m_cmbGoodImagesMultiplier.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbGoodImagesMultiplier.Location = new System.Drawing.Point(876, 210);
            this.m_cmbGoodImagesMultiplier.Name = "cmbGoodImagesMultiplier";
            this.m_cmbGoodImagesMultiplier.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.m_cmbGoodImagesMultiplier.SelectedIndex = -1;
            this.m_cmbGoodImagesMultiplier.SelectedItem = null;
            this.m_cmbGoodImagesMultiplier.Size = new System.Drawing.Size(270, 51);
            this.m_cmbGoodImagesMultiplier.TabIndex = 13;
            this.m_cmbGoodImagesMultiplier.Text = "cmbGoodImagesMultiplier";
            this.m_cmbGoodImagesMultiplier.SelectedIndexChanged += new System.EventHandler(this.Event_cmbGoodImagesMultiplier_SelectedIndexChanged);
            // 
            // m_chkLimitMaxImages
            // 
            this.m_chkLimitMaxImages._AutoAdjustFontSize = false;
            this.m_chkLimitMaxImages.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkLimitMaxImages.Location = new System.Drawing.Point(3, 124);
            this.m_chkLimitMaxImages.Name = "chkLimitMaxImages";
            this.m_chkLimitMaxImages.Size = new System.Drawing.Size(57, 43);
            this.m_chkLimitMaxImages.TabIndex = 8;
            this.m_chkLimitMaxImages.Text = "";
            this.m_chkLimitMaxImages.CheckedChanged += new System.EventHandler(this.Event_chkLimitMaxImages_CheckedChanged);
            // 
            // m_sliderGoodImagesPerSensor
            // 
            this.m_sliderGoodImagesPerSensor._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderGoodImagesPerSensor._LayoutVisibility = PopupDialogLib.LayoutVisibility.Default;
            this.m_sliderGoodImagesPerSensor._NumberOfDecimals = ((uint)(0u));
            this.m_sliderGoodImagesPerSensor._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.m_sliderGoodImagesPerSensor._PinSliderWidth = false;
            this.m_sliderGoodImagesPerSensor._ShowBounds = PopupDialogLib.ShowMode.Hide;
            this.m_sliderGoodImagesPerSensor._SliderToUpDownGap = 50;
            this.m_sliderGoodImagesPerSensor._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderGoodImagesPerSensor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sliderGoodImagesPerSensor.Location = new System.Drawing.Point(73, 210);
            this.m_sliderGoodImagesPerSensor.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_sliderGoodImagesPerSensor.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderGoodImagesPerSensor.Name = "sliderGoodImagesPerSensor";
            this.m_sliderGoodImagesPerSensor.ScaleMapping = null;
            this.m_sliderGoodImagesPerSensor.Size = new System.Drawing.Size(797, 53);
            this.m_sliderGoodImagesPerSensor.TabIndex = 4;
            this.m_sliderGoodImagesPerSensor.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_sliderGoodImagesPerSensor.ValueChanged += new System.EventHandler(this.Event_sliderGoodImagesPerSensor_ValueChanged);
            // 
            // m_cmbMaxImagesMultiplier
            // 
            this.m_cmbMaxImagesMultiplier._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.SetToEnd;
            this.m_cmbMaxImagesMultiplier._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.m_cmbMaxImagesMultiplier._ShowText = PopupDialogLib.ShowMode.Show;
            this.m_cmbMaxImagesMultiplier.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbMaxImagesMultiplier.Location = new System.Drawing.Point(876, 124);
            this.m_cmbMaxImagesMultiplier.Name = "cmbMaxImagesMultiplier";
            this.m_cmbMaxImagesMultiplier.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.m_cmbMaxImagesMultiplier.SelectedIndex = -1;
            this.m_cmbMaxImagesMultiplier.SelectedItem = null;
            this.m_cmbMaxImagesMultiplier.Size = new System.Drawing.Size(258, 51);
            this.m_cmbMaxImagesMultiplier.TabIndex = 12;
            this.m_cmbMaxImagesMultiplier.Text = "cmbMaxImagesMultiplier";
            this.m_cmbMaxImagesMultiplier.SelectedIndexChanged += new System.EventHandler(this.Event_cmbMaxImagesMultiplier_SelectedIndexChanged);
            // 
            // m_lblCaptGoodImagesPerSensor
            // 
            this.m_lblCaptGoodImagesPerSensor._AutoAdjustFontSize = false;
            this.m_lblCaptGoodImagesPerSensor._LineSkip_em = 0.1F;
            this.m_lblCaptGoodImagesPerSensor.AutoSize = true;
            this.m_tlConfigure.SetColumnSpan(this.m_lblCaptGoodImagesPerSensor, 3);
            this.m_lblCaptGoodImagesPerSensor.Location = new System.Drawing.Point(3, 190);
            this.m_lblCaptGoodImagesPerSensor.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.m_lblCaptGoodImagesPerSensor.Name = "lblCaptGoodImagesPerSensor";
            this.m_lblCaptGoodImagesPerSensor.Size = new System.Drawing.Size(235, 14);
            this.m_lblCaptGoodImagesPerSensor.TabIndex = 5;
            this.m_lblCaptGoodImagesPerSensor.TabStop = false;
            this.m_lblCaptGoodImagesPerSensor.Text = "lblCaptGoodImagesPerSensor";
            this.m_lblCaptGoodImagesPerSensor.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_cmbPartCountMultiplier
            // 
            this.m_cmbPartCountMultiplier._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.SetToEnd;
            this.m_cmbPartCountMultiplier._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.m_cmbPartCountMultiplier._ShowText = PopupDialogLib.ShowMode.Show;
            this.m_cmbPartCountMultiplier.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPartCountMultiplier.Location = new System.Drawing.Point(876, 23);
            this.m_cmbPartCountMultiplier.Name = "cmbPartCountMultiplier";
            this.m_cmbPartCountMultiplier.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.m_cmbPartCountMultiplier.SelectedIndex = -1;
            this.m_cmbPartCountMultiplier.SelectedItem = null;
            this.m_cmbPartCountMultiplier.Size = new System.Drawing.Size(246, 51);
            this.m_cmbPartCountMultiplier.TabIndex = 11;
            this.m_cmbPartCountMultiplier.Text = "cmbPartCountMultiplier";
            this.m_cmbPartCountMultiplier.SelectedIndexChanged += new System.EventHandler(this.Event_cmbPartCountMultiplier_SelectedIndexChanged);
            // 
            // m_lblCaptPartCount
            // 
            this.m_lblCaptPartCount._AutoAdjustFontSize = false;
            this.m_lblCaptPartCount._LineSkip_em = 0.1F;
            this.m_lblCaptPartCount.AutoSize = true;
            this.m_tlConfigure.SetColumnSpan(this.m_lblCaptPartCount, 3);
            this.m_lblCaptPartCount.Location = new System.Drawing.Point(3, 3);
            this.m_lblCaptPartCount.Name = "lblCaptPartCount";
            this.m_lblCaptPartCount.Size = new System.Drawing.Size(134, 14);
            this.m_lblCaptPartCount.TabIndex = 1;
            this.m_lblCaptPartCount.TabStop = false;
            this.m_lblCaptPartCount.Text = "lblCaptPartCount";
            this.m_lblCaptPartCount.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_sliderMaxImagesPerSensor
            // 
            this.m_sliderMaxImagesPerSensor._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderMaxImagesPerSensor._LayoutVisibility = PopupDialogLib.LayoutVisibility.Default;
            this.m_sliderMaxImagesPerSensor._NumberOfDecimals = ((uint)(0u));
            this.m_sliderMaxImagesPerSensor._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.m_sliderMaxImagesPerSensor._PinSliderWidth = false;
            this.m_sliderMaxImagesPerSensor._ShowBounds = PopupDialogLib.ShowMode.Hide;
            this.m_sliderMaxImagesPerSensor._SliderToUpDownGap = 50;
            this.m_sliderMaxImagesPerSensor._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderMaxImagesPerSensor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sliderMaxImagesPerSensor.Location = new System.Drawing.Point(73, 124);
            this.m_sliderMaxImagesPerSensor.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_sliderMaxImagesPerSensor.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderMaxImagesPerSensor.Name = "sliderMaxImagesPerSensor";
            this.m_sliderMaxImagesPerSensor.ScaleMapping = null;
            this.m_sliderMaxImagesPerSensor.Size = new System.Drawing.Size(797, 53);
            this.m_sliderMaxImagesPerSensor.TabIndex = 2;
            this.m_sliderMaxImagesPerSensor.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_sliderMaxImagesPerSensor.ValueChanged += new System.EventHandler(this.Event_sliderMaxImagesPerSensor_ValueChanged);
            // 
            // m_lblCaptMaxImagesPerSensor
            // 
            this.m_lblCaptMaxImagesPerSensor._AutoAdjustFontSize = false;
            this.m_lblCaptMaxImagesPerSensor._LineSkip_em = 0.1F;
            this.m_lblCaptMaxImagesPerSensor.AutoSize = true;
            this.m_tlConfigure.SetColumnSpan(this.m_lblCaptMaxImagesPerSensor, 3);
            this.m_lblCaptMaxImagesPerSensor.Location = new System.Drawing.Point(3, 104);
            this.m_lblCaptMaxImagesPerSensor.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.m_lblCaptMaxImagesPerSensor.Name = "lblCaptMaxImagesPerSensor";
            this.m_lblCaptMaxImagesPerSensor.Size = new System.Drawing.Size(225, 14);
            this.m_lblCaptMaxImagesPerSensor.TabIndex = 3;
            this.m_lblCaptMaxImagesPerSensor.TabStop = false;
            this.m_lblCaptMaxImagesPerSensor.Text = "lblCaptMaxImagesPerSensor";
            this.m_lblCaptMaxImagesPerSensor.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_sliderPartCount
            // 
            this.m_sliderPartCount._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderPartCount._LayoutVisibility = PopupDialogLib.LayoutVisibility.Default;
            this.m_sliderPartCount._NumberOfDecimals = ((uint)(0u));
            this.m_sliderPartCount._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
            this.m_sliderPartCount._PinSliderWidth = false;
            this.m_sliderPartCount._ShowBounds = PopupDialogLib.ShowMode.Hide;
            this.m_sliderPartCount._SliderToUpDownGap = 50;
            this.m_sliderPartCount._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_tlConfigure.SetColumnSpan(this.m_sliderPartCount, 2);
            this.m_sliderPartCount.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sliderPartCount.Location = new System.Drawing.Point(3, 23);
            this.m_sliderPartCount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.m_sliderPartCount.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_sliderPartCount.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_sliderPartCount.Name = "sliderPartCount";
            this.m_sliderPartCount.ScaleMapping = null;
            this.m_sliderPartCount.Size = new System.Drawing.Size(867, 51);
            this.m_sliderPartCount.TabIndex = 10;
            this.m_sliderPartCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_sliderPartCount.ValueChanged += new System.EventHandler(this.Event_sliderPartCount_ValueChanged);
            // 
            // m_lblUnlimitedImages
            // 
            this.m_lblUnlimitedImages._AutoAdjustFontSize = false;
            this.m_lblUnlimitedImages._LineSkip_em = 0.1F;
            this.m_lblUnlimitedImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblUnlimitedImages.AutoSize = true;
            this.m_lblUnlimitedImages.Location = new System.Drawing.Point(360, 626);
            this.m_lblUnlimitedImages.Name = "lblUnlimitedImages";
            this.m_lblUnlimitedImages.Size = new System.Drawing.Size(148, 14);
            this.m_lblUnlimitedImages.TabIndex = 8;
            this.m_lblUnlimitedImages.TabStop = false;
            this.m_lblUnlimitedImages.Text = "lblUnlimitedImages";
            this.m_lblUnlimitedImages.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_lblNoGoodImages
            // 
            this.m_lblNoGoodImages._AutoAdjustFontSize = false;
            this.m_lblNoGoodImages._LineSkip_em = 0.1F;
            this.m_lblNoGoodImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblNoGoodImages.AutoSize = true;
            this.m_lblNoGoodImages.Location = new System.Drawing.Point(360, 646);
            this.m_lblNoGoodImages.Name = "lblNoGoodImages";
            this.m_lblNoGoodImages.Size = new System.Drawing.Size(140, 14);
            this.m_lblNoGoodImages.TabIndex = 9;
            this.m_lblNoGoodImages.TabStop = false;
            this.m_lblNoGoodImages.Text = "lblNoGoodImages";
            this.m_lblNoGoodImages.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_fswSnapshotRoot
            // 
            this.m_fswSnapshotRoot.EnableRaisingEvents = true;
            this.m_fswSnapshotRoot.NotifyFilter = System.IO.NotifyFilters.DirectoryName;
            this.m_fswSnapshotRoot.SynchronizingObject = this;
            this.m_fswSnapshotRoot.Renamed += new System.IO.RenamedEventHandler(this.Event_fswSnapshotRoot_Renamed);
            this.m_fswSnapshotRoot.Deleted += new System.IO.FileSystemEventHandler(this.Event_fswSnapshotRoot_Deleted);
            this.m_fswSnapshotRoot.Created += new System.IO.FileSystemEventHandler(this.Event_fswSnapshotRoot_Created);
            // 
            // m_ucFolderMonitor
            // 
            this.m_ucFolderMonitor._DisplayNameProvider = null;
            this.m_ucFolderMonitor._Filter = null;
            this.m_ucFolderMonitor._FilterPatterns = null;
            this.m_ucFolderMonitor._Folder = null;
            this.m_ucFolderMonitor._HideExtension = false;
            this.m_ucFolderMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ucFolderMonitor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ucFolderMonitor.Location = new System.Drawing.Point(76, 626);
            this.m_ucFolderMonitor.Name = "ucFolderMonitor";
            this.m_ucFolderMonitor.Padding = new System.Windows.Forms.Padding(1);
            this.m_ucFolderMonitor.Size = new System.Drawing.Size(249, 41);
            this.m_ucFolderMonitor.TabIndex = 26;
            this.m_ucFolderMonitor.Visible = false;
            this.m_ucFolderMonitor.StatusChanged += new System.EventHandler(this.Event_ucFolderMonitor_StatusChanged);
            // 
            // FormSnapshotSamplingConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(1243, 698);
            this.Controls.Add(this.m_tlConfigure);
            this.Controls.Add(this.m_ucFolderMonitor);
            this.Controls.Add(this.m_lblNoGoodImages);
            this.Controls.Add(this.m_lblUnlimitedImages);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormSnapshotSamplingConfiguration";
            this.Text = "FormSnapshotSamplingConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.m_lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblAllLanes)).EndInit();
            this.m_tlAutoExtract.ResumeLayout(false);
            this.m_tlAutoExtract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblAsLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblFolderStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblWhenDoneExtractTo)).EndInit();
            this.m_tlConfigure.ResumeLayout(false);
            this.m_tlConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptGoodImagesPerSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptPartCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblCaptMaxImagesPerSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblUnlimitedImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lblNoGoodImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_fswSnapshotRoot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
