/*
 * Shows a dialog where the user chooses which timed threads of a TimingTable are displayed, with
 * an optional filter that hides threads whose newest data is too old. Three bool arrays, indexed
 * like TimedThreads, hold the state: the initial all-true selection, the user's current selection
 * and the age mask. A change to the filter checkbox, the unit combo or the slider reruns
 * UpdateTimeSelectionMask. That recomputes the mask, unchecks and disables hidden threads, and
 * resyncs the selection. Toggling a list box only resyncs the selection. OK copies the list's
 * check states into IsSelected, Cancel resets it to all true, and the caller reads IsSelected
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using RTThreadTiming;
using Selmerix.Localization;
using Misc.Exceptions;
using Misc.GUI;

namespace ThreadTiming
{
    public class FormFilterAndView : PShadowForm
    {
        /// <summary>
        /// Supplies the thread list, the high-resolution tick frequency and the newest tick time
        /// that all ages are measured against.
        /// </summary>
        private readonly TimingTable m_timingTable;
        /// <summary>
        /// Filled with true in the constructor and not written anywhere else in this class;
        /// OnCancel restores the selection from it.
        /// </summary>
        private readonly bool[] m_originallySelected;
        /// <summary>
        /// Holds the selection for each thread, including the last choice for threads the age
        /// filter currently hides; exposed through IsSelected.
        /// </summary>
        private readonly bool[] m_newlySelected;
        /// <summary>
        /// True when a thread passes the age filter and its list item is enabled; false hides and
        /// disables it.
        /// </summary>
        private readonly bool[] m_ageMask;

        private IContainer components;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private ucCheckedList listSelection;
        private PTransLabelV2 lblCaptFilter;
        private PTransCheckBoxV2 chkHideAllNewestOlderThan;
        private PTransComboBox cmbTimeUnits;
        private HorizontalNumericSlider sliderHideAllOlderThan;

        /// <summary>
        /// The steps depend on their order: controls must exist before text and items are set, and
        /// the list must be filled before the filter first runs.
        /// </summary>
        public FormFilterAndView(TimingTable timingTable)
        {
            m_timingTable = timingTable;
            // All three arrays are indexed like TimedThreads and start fully selected and
            // unmasked.
            m_originallySelected = new bool[timingTable.TimedThreads.Length];
            m_newlySelected = new bool[timingTable.TimedThreads.Length];
            m_ageMask = new bool[timingTable.TimedThreads.Length];
            for (int iThread = 0; iThread < m_originallySelected.Length; iThread++)
            {
                m_originallySelected[iThread] = true;
                m_newlySelected[iThread] = true;
                m_ageMask[iThread] = true;
            }

            InitializeComponent();

            SetText();
            PopulateComboBoxes();
            SetupSelection();
            // Attached only here, so setting the default unit in PopulateComboBoxes does not run
            // the mask update before the list is filled.
            cmbTimeUnits.SelectedIndexChanged += Event_cmbTimeUnits_SelectedIndexChanged;
            // Runs after the combo and list are filled, because the mask update casts
            // cmbTimeUnits.SelectedItem and addresses list items by thread.
            chkHideAllNewestOlderThan.Checked = true;

            new MoveHandle(lblTitle, Color.Red);
        }

        /// <summary>
        /// Items are keyed by the thread objects themselves, and every later list call passes the
        /// same objects. Each item starts checked to match the all-true arrays.
        /// </summary>
        private void SetupSelection()
        {
            var threads = m_timingTable.TimedThreads;
            for (int iThread = 0; iThread < threads.Length; iThread++)
            {
                listSelection.AddItem(threads[iThread]);
                listSelection.SetItemChecked(threads[iThread], true);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Placement waits for the load event, after the base form has handled it, instead of
            // running in the constructor.
            DoLayout();
        }

        private void DoLayout()
        {
            int lParentWidth = Width;
            int lParentHeight = Height;

            LayoutHelper.PlaceOnScreen(this, lParentWidth, lParentHeight);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        private readonly StrDict m_text = new StrDict();
        private void SetText()
        {
            m_text.Clear();

            ReSetText();
        }

        private void ReSetText()
        {
            lblCaptFilter.Text = "Displayed Threads";
            chkHideAllNewestOlderThan.Text = "Hide all threads where newest data is older than:";
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Each TimeUnit pairs a display label with a multiplier in seconds, which
        /// GetMaskingTime_seconds applies to the slider value.
        /// </summary>
        private void PopulateComboBoxes()
        {
            // Code point 215 is the multiplication sign, prefixed to each unit label.
            string s_times = Char.ConvertFromUtf32(215);
            TimeUnit unit1sec = new TimeUnit
            {
                _Label = s_times + "1.0s",
                _Multiplier = 1.0
            };
            TimeUnit unit10sec = new TimeUnit
            {
                _Label = s_times + "10s",
                _Multiplier = 10.0
            };
            TimeUnit unit1min = new TimeUnit
            {
                _Label = s_times + "1 min",
                _Multiplier = 60.0
            };

            cmbTimeUnits.Items.Add(unit1sec);
            cmbTimeUnits.Items.Add(unit10sec);
            cmbTimeUnits.Items.Add(unit1min);

            // Index 2 is the "1 min" unit, so the default slider value of 10 gives 10 minutes.
            cmbTimeUnits.SelectedIndex = 2;
        }

        private double GetMaskingTime_seconds()
        {
            // Needs a selected item; PopulateComboBoxes selects one before the constructor first
            // triggers the mask update.
            double timeUnit = ((TimeUnit)cmbTimeUnits.SelectedItem)._Multiplier;
            // The slider runs from 1 to 10, so the limit ranges from 1 s (1 × 1.0s) to 600 s (10 ×
            // 1 min). The default is 10 × 60 = 600 s.
            return (double)sliderHideAllOlderThan.ExternalValue * timeUnit;
        }

        /// <summary>
        /// Copies the list's check states into m_newlySelected for visible threads only; it runs
        /// after each mask update and on every list toggle.
        /// </summary>
        private void UpdateNewlySelected()
        {
            for (int iThread = 0; iThread < m_originallySelected.Length; iThread++)
            {
                // Only threads passing the age filter copy their check state. Hidden threads keep
                // their last selection so it comes back when the filter is relaxed.
                if (m_ageMask[iThread])
                {
                    var thread = m_timingTable.TimedThreads[iThread];
                    m_newlySelected[iThread] = listSelection.GetItemChecked(thread);
                }
            }
        }

        /// <summary>
        /// With the filter on, a thread is kept when at least one of its elements lies within the
        /// limit of the table's newest time; with it off, every thread is kept. It then pushes the
        /// mask and selection into the list and resyncs m_newlySelected.
        /// </summary>
        private void UpdateTimeSelectionMask()
        {
            // update age masks
            if (chkHideAllNewestOlderThan.Checked)
            {
                long timerFreq = m_timingTable.HighResFrequency;
                double maskingTime_sec = GetMaskingTime_seconds();
                for (int iThread = 0; iThread < m_timingTable.TimedThreads.Length; iThread++)
                {
                    var thread = (m_timingTable.TimedThreads[iThread]);
                    int nCount = thread.ElementCount;

                    // nuke empty threads
                    if (nCount == 0)
                    {
                        // With the filter on, a thread with no elements is hidden whatever the
                        // limit.
                        m_ageMask[iThread] = false;
                        continue;
                    }

                    bool hasWithinAgeTimeOfNewestTime = false;

                    // assume array sorted in ascending time
                    for (int i = nCount-1; i >= 0; i--)
                    {
                        TimedElement timedElement = thread.Elements[i];
                        // Ages are measured against the table's newest tick time, not the current
                        // clock.
                        long difference = m_timingTable.NewestTime_ticks - timedElement.HighResTicks;
                        // Example: frequency 10,000,000 and a tick difference of 50,000,000 give 5
                        // s, which is kept under the default 600 s.
                        double differenceAsTime = (double)(difference) / (double)(timerFreq);
                        // Strict comparison: an element exactly as old as the limit counts as too
                        // old.
                        if (differenceAsTime < maskingTime_sec)
                        {
                            hasWithinAgeTimeOfNewestTime = true;
                            break;
                        }
                    }

                    m_ageMask[iThread] = hasWithinAgeTimeOfNewestTime;
                }
            }
            else
            {
                // no time-masking
                for (int iThread = 0; iThread < m_ageMask.Length; iThread++)
                {
                    // Turning the filter off enables every thread again, and the doCheck step
                    // below restores each thread's remembered selection.
                    m_ageMask[iThread] = true;
                }
            }

            // display & disable selection accordingly
            for (int iThread = 0; iThread < m_ageMask.Length; iThread++)
            {
                var thread = (m_timingTable.TimedThreads[iThread]);

                // Hidden threads are shown unchecked and disabled, so OnOK reports them as not
                // selected.
                bool doCheck = m_ageMask[iThread] && m_newlySelected[iThread];
                // Detached so the SetItemChecked below does not run UpdateNewlySelected mid-loop.
                // That would copy the still-unchecked box of a thread hidden earlier back into
                // m_newlySelected and lose its remembered selection once it passes the age filter
                // again.
                listSelection.ItemCheckedChanged -= Event_listSelection_ItemCheckedChanged;
                listSelection.SetItemChecked(thread, doCheck);
                listSelection.ItemCheckedChanged += Event_listSelection_ItemCheckedChanged;
                // A disabled item always ends up unchecked, because doCheck is false whenever the
                // mask is false.
                listSelection.EnableItem(thread, m_ageMask[iThread]);
            }

            // save newly selected state
            UpdateNewlySelected();
        }

        /// <summary>
        /// The checkbox, unit combo and slider handlers share this pattern. Any change recomputes
        /// the whole mask from the current control values.
        /// </summary>
        private void Event_chkHideAllNewestOlderThan_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateTimeSelectionMask();
            }
            catch(Exception ex)
            {
                // The exception is rethrown only when the handler returns true. Otherwise the
                // dialog stays open.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_cmbTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateTimeSelectionMask();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_sliderHideAllOlderThan_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateTimeSelectionMask();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Meaningful after the dialog closes: all true after Cancel, and the list's check states
        /// after OK.
        /// </summary>
        public bool[] IsSelected
        {
            // Returns the live array indexed like TimedThreads, not a copy.
            get { return m_newlySelected; }
        }

        private void Event_listSelection_ItemCheckedChanged(object sender, ucCheckedList.ItemCheckedEventArgs e)
        {
            try
            {
                // A user toggle reaches m_newlySelected here; the mask check inside skips hidden
                // threads.
                UpdateNewlySelected();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        protected virtual void OnCancel()
        {
            // The original selection is all true, so Cancel selects every thread.
            for (int iThread = 0; iThread < m_originallySelected.Length; iThread++)
            {
                m_newlySelected[iThread] = m_originallySelected[iThread];
            }

            // Setting DialogResult on a modal form closes it, so this ends the dialog.
            DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnOK()
        {
            // Reads every thread, including disabled ones, so the result matches what the list
            // shows.
            for (int iThread = 0; iThread < m_originallySelected.Length; iThread++)
            {
                var thread = m_timingTable.TimedThreads[iThread];
                // Hidden threads read as false here because the mask update left their items
                // unchecked, so their remembered selection in m_newlySelected is overwritten.
                m_newlySelected[iThread] = listSelection.GetItemChecked(thread);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Routes the button strip's clicks to OnCancel or OnOK, both of which derived forms can
        /// override.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.CANCEL:
                        OnCancel();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    default:
                        // Only OK and Cancel are expected. Any other button goes through the same
                        // exception handler.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose call, not from a finalizer,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. It wires the button, list, checkbox and slider handlers,
        /// so they are live for the rest of the constructor; the combo starts with no selection and
        /// no handler. The slider runs from 1 to 10 in steps of 1 and starts at 10. The checkbox
        /// starts unchecked, so the constructor's Checked = true raises CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.listSelection = new PopupDialogLib.ucCheckedList();
            this.lblCaptFilter = new PopupDialogLib.PTransLabelV2();
            this.chkHideAllNewestOlderThan = new PopupDialogLib.PTransCheckBoxV2();
            this.cmbTimeUnits = new PopupDialogLib.PTransComboBox();
            this.sliderHideAllOlderThan = new PopupDialogLib.HorizontalNumericSlider();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.CANCEL | PopupDialogLib.ControlButtons.OK)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(543, 952);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(723, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listSelection
            // 
            this.listSelection._CheckboxSize = 40;
            this.listSelection._HorizontalGap = 3;
            this.listSelection._Img_Checked = IntellispecResources.PoolIcon.CheckBoxChecked;
            this.listSelection._Img_CheckedDisabled = IntellispecResources.PoolIcon.CheckBoxCheckedDisabled;
            this.listSelection._Img_Unchecked = IntellispecResources.PoolIcon.CheckBoxUnchecked;
            this.listSelection._Img_UncheckedDisabled = IntellispecResources.PoolIcon.CheckBoxUncheckedDisabled;
            this.listSelection._VerticalGap = 3;
            this.listSelection.AutoScroll = true;
            this.listSelection.AutoSize = true;
            this.listSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.listSelection.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listSelection.Location = new System.Drawing.Point(51, 208);
            this.listSelection.Margin = new System.Windows.Forms.Padding(5);
            this.listSelection.MaximumSize = new System.Drawing.Size(0, 820);
            this.listSelection.Name = "listSelection";
            this.listSelection.Size = new System.Drawing.Size(116, 132);
            this.listSelection.TabIndex = 5;
            this.listSelection.ItemCheckedChanged += new System.EventHandler<PopupDialogLib.ucCheckedList.ItemCheckedEventArgs>(this.Event_listSelection_ItemCheckedChanged);
            // 
            // lblCaptFilter
            // 
            this.lblCaptFilter._AutoAdjustFontSize = false;
            this.lblCaptFilter._LineSkip_em = 0.1F;
            this.lblCaptFilter._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblCaptFilter.AutoSize = true;
            this.lblCaptFilter.Location = new System.Drawing.Point(51, 177);
            this.lblCaptFilter.Name = "lblCaptFilter";
            this.lblCaptFilter.Size = new System.Drawing.Size(94, 14);
            this.lblCaptFilter.TabIndex = 6;
            this.lblCaptFilter.TabStop = false;
            this.lblCaptFilter.Text = "lblCaptFilter";
            this.lblCaptFilter.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // chkHideAllNewestOlderThan
            // 
            this.chkHideAllNewestOlderThan._AutoAdjustFontSize = false;
            this.chkHideAllNewestOlderThan.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHideAllNewestOlderThan.Location = new System.Drawing.Point(84, 58);
            this.chkHideAllNewestOlderThan.Name = "chkHideAllNewestOlderThan";
            this.chkHideAllNewestOlderThan.Size = new System.Drawing.Size(279, 43);
            this.chkHideAllNewestOlderThan.TabIndex = 7;
            this.chkHideAllNewestOlderThan.Text = "chkHideAllNewestOlderThan";
            this.chkHideAllNewestOlderThan.CheckedChanged += new System.EventHandler(this.Event_chkHideAllNewestOlderThan_CheckedChanged);
            // 
            // cmbTimeUnits
            // 
            this.cmbTimeUnits._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
            this.cmbTimeUnits._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbTimeUnits._ShowText = PopupDialogLib.ShowMode.Show;
            this.cmbTimeUnits.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimeUnits.Location = new System.Drawing.Point(560, 111);
            this.cmbTimeUnits.Name = "cmbTimeUnits";
            this.cmbTimeUnits.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbTimeUnits.SelectedIndex = -1;
            this.cmbTimeUnits.SelectedItem = null;
            this.cmbTimeUnits.Size = new System.Drawing.Size(131, 38);
            this.cmbTimeUnits.TabIndex = 25;
            this.cmbTimeUnits.Text = "cmbTimeUnits";
            // 
            // sliderHideAllOlderThan
            // 
            this.sliderHideAllOlderThan._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderHideAllOlderThan._Selected = false;
            this.sliderHideAllOlderThan._ShowBounds = PopupDialogLib.ShowMode.Hide;
            this.sliderHideAllOlderThan._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderHideAllOlderThan.ExternalIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderHideAllOlderThan.ExternalMax = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sliderHideAllOlderThan.ExternalMin = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderHideAllOlderThan.ExternalPrecision = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sliderHideAllOlderThan.ExternalValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sliderHideAllOlderThan.FixedPoint = 0;
            this.sliderHideAllOlderThan.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderHideAllOlderThan.Increment = 1;
            this.sliderHideAllOlderThan.Location = new System.Drawing.Point(51, 110);
            this.sliderHideAllOlderThan.Maximum = 10;
            this.sliderHideAllOlderThan.Minimum = 1;
            this.sliderHideAllOlderThan.Name = "sliderHideAllOlderThan";
            this.sliderHideAllOlderThan.Precision = 1;
            this.sliderHideAllOlderThan.Size = new System.Drawing.Size(505, 39);
            this.sliderHideAllOlderThan.TabIndex = 26;
            this.sliderHideAllOlderThan.Value = 10;
            this.sliderHideAllOlderThan.ValueChanged += new System.EventHandler(this.Event_sliderHideAllOlderThan_ValueChanged);
            // 
            // FormFilterAndView
            // 
            this._SmallBorder = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(747, 1050);
            this.Controls.Add(this.sliderHideAllOlderThan);
            this.Controls.Add(this.cmbTimeUnits);
            this.Controls.Add(this.chkHideAllNewestOlderThan);
            this.Controls.Add(this.lblCaptFilter);
            this.Controls.Add(this.listSelection);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormFilterAndView";
            this.Text = "FormFilterAndView";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptFilter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
