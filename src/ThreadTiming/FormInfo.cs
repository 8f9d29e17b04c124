/*
 * Shows a read-only view of the timing values for one sensor and one rejector at a time, each
 * picked from its own combo box. The constructor turns the index lists in Settings into SensorInfo
 * and RejectorInfo items that point into the shared TimingTable. Changing a selection makes the
 * matching handler rebuild the text in the rich text box below that combo box. The button strip
 * only sets DialogResult, and exceptions from the handlers go through the shared default handler.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization = Selmerix.Localization;
using PopupDialogLib;

#endregion

namespace ThreadTiming
{
    public class FormInfo : PShadowForm
    {
        #region Private Members

        /// <summary>
        /// Supplied by the caller and kept for the form's lifetime: its two index lists decide
        /// which combo box entries exist, and Data is the table every entry reads from.
        /// </summary>
        private readonly FormInfo.Settings m_settings;

        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        /// <summary>
        /// These counts are used only to decide whether there is a first entry to preselect.
        /// </summary>
        private int SensorCount { get { return m_settings.AvailableSensors.Count; } }
        private int RejectorCount { get { return m_settings.AvailableRejectors.Count; } }

        #endregion

        public FormInfo(FormInfo.Settings settings)
        {
            m_settings = settings;
            InitializeComponent();
            // Must follow InitializeComponent, which sets lblTitle and the form Text to
            // placeholder strings that SetText then overwrites.
            SetText();
            PopulateComboBoxes();

            new Misc.GUI.MoveHandle(lblTitle, Color.Red);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Places the form using its size as set by InitializeComponent (client area 668 by 668),
        /// then lays out the title label.
        /// </summary>
        private void DoLayout()
        {
            var formWidth = Width;
            var formHeight = Height;

            Misc.GUI.LayoutHelper.PlaceOnScreen(this, formWidth, formHeight);

            this.lblTitle.PerformLayoutAsTitleLabel();
        }

        private void SetText()
        {
            // Empties m_text, the dictionary GetText reads from, before the captions are assigned
            // again.
            m_text.Clear();
            ReSetText();
        }

        private void ReSetText()
        {
            // The title label and the window caption get the same fixed string.
            this.lblTitle.Text = this.Text = "Thread Timing Info";
        }

        private string GetText(string sKeyFormat, params Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private void PopulateComboBoxes()
        {
            // Each list entry is an index into the table's sensor arrays; the item stores that
            // index and the table, not the config itself. For example, AvailableSensors {2, 5}
            // gives two items shown as "[2] " and "[5] " followed by their names.
            for (var sensorIndex = 0; sensorIndex < m_settings.AvailableSensors.Count; ++sensorIndex)
            {
                this.cmbSensor.Items.Add(new SensorInfo(m_settings.AvailableSensors[sensorIndex], m_settings.Data));
            }

            // The first entry is preselected only when one exists; with no sensors the index stays
            // at the -1 set in InitializeComponent.
            if (SensorCount > 0) this.cmbSensor.SelectedIndex = 0;

            for (var rejectorIndex = 0; rejectorIndex < m_settings.AvailableRejectors.Count; ++rejectorIndex)
            {
                this.cmbRejector.Items.Add(new RejectorInfo(m_settings.AvailableRejectors[rejectorIndex], m_settings.Data));
            }

            if (RejectorCount > 0) this.cmbRejector.SelectedIndex = 0;
        }

        private void UpdateSensorText()
        {
            // The box is cleared and then built up by appending, so switching selection replaces
            // the lines rather than adding to them; with no selection it stays empty. The padding
            // spaces line up the values in the monospaced font.
            this.rtbSensor.Clear();
            var selSensor = (SensorInfo)this.cmbSensor.SelectedItem;
            if (selSensor != null)
            {
                this.rtbSensor.Text += "Part Present Delay [encoder ticks]:  " + selSensor.ConfigData.PartPresentDelay_ecticks;
                this.rtbSensor.Text += "\nStrobe Delay [10us]:                 " + selSensor.ConfigData.StrobeDelay_10us;
                this.rtbSensor.Text += "\nTrigger Delay [10us]:                " + selSensor.ConfigData.TriggerDelay_10us;
            }
        }

        private void UpdateRejectorText()
        {
            this.rtbRejector.Clear();
            var selRejector = (RejectorInfo)this.cmbRejector.SelectedItem;
            if (selRejector != null)
            {
                this.rtbRejector.Text += "Reject Delay [encoder ticks]:        " + selRejector.ConfigData.RejectDelay_ecticks;
                this.rtbRejector.Text += "\nReject Confirm Delay [encoder ticks]:" + selRejector.ConfigData.RejectConfirmDelay_ecticks;
                this.rtbRejector.Text += "\nAdaptive Reject turn on time:        " + selRejector.ConfigData.AdaptiveRejectTurnOnTime;
            }
        }


        #region Events

        private void Event_cmbSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateSensorText();
            }
            catch (Exception ex)
            {
                // Handle decides whether the exception is rethrown; when it returns false, the
                // exception is swallowed and the form stays open.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_cmbRejector_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateRejectorText();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        #region ControlButtons

        protected virtual void OnCancel()
        {
            // Setting DialogResult on a form shown modally closes it; the method is virtual so a
            // subclass can act before closing.
            DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;
                    case ControlButton.Ok:
                        OnOK();
                        break;
                    default:
                        // Any button other than Cancel or Ok throws, and that exception lands in
                        // the catch below like any other.
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        #endregion ControlButtons

        #endregion

        #region Infrastructure

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.cmbSensor = new PopupDialogLib.PTransComboBox();
            this.cmbRejector = new PopupDialogLib.PTransComboBox();
            this.rtbSensor = new System.Windows.Forms.RichTextBox();
            this.rtbRejector = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Ok;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(564, 570);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowEnabled;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Hide;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(644, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbSensor
            // 
            this.cmbSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Off;
            this.cmbSensor._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbSensor._ShowText = PopupDialogLib.ShowMode.Transparent;
            this.cmbSensor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSensor.Location = new System.Drawing.Point(76, 81);
            this.cmbSensor.Name = "cmbSensor";
            this.cmbSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSensor.SelectedIndex = -1;
            this.cmbSensor.SelectedItem = null;
            this.cmbSensor.Size = new System.Drawing.Size(142, 36);
            this.cmbSensor.TabIndex = 5;
            this.cmbSensor.Text = "cmbSensor";
            this.cmbSensor.SelectedIndexChanged += new System.EventHandler(this.Event_cmbSensor_SelectedIndexChanged);
            // 
            // cmbRejector
            // 
            this.cmbRejector._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Off;
            this.cmbRejector._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbRejector._ShowText = PopupDialogLib.ShowMode.Transparent;
            this.cmbRejector.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRejector.Location = new System.Drawing.Point(76, 328);
            this.cmbRejector.Name = "cmbRejector";
            this.cmbRejector.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbRejector.SelectedIndex = -1;
            this.cmbRejector.SelectedItem = null;
            this.cmbRejector.Size = new System.Drawing.Size(153, 36);
            this.cmbRejector.TabIndex = 6;
            this.cmbRejector.Text = "cmbRejector";
            this.cmbRejector.SelectedIndexChanged += new System.EventHandler(this.Event_cmbRejector_SelectedIndexChanged);
            // 
            // rtbSensor
            // 
            this.rtbSensor.Font = new System.Drawing.Font("Lucida Sans Typewriter", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbSensor.Location = new System.Drawing.Point(75, 132);
            this.rtbSensor.Name = "rtbSensor";
            this.rtbSensor.ReadOnly = true;
            this.rtbSensor.Size = new System.Drawing.Size(527, 169);
            this.rtbSensor.TabIndex = 7;
            this.rtbSensor.Text = "rtbSensor";
            // 
            // rtbRejector
            // 
            this.rtbRejector.Font = new System.Drawing.Font("Lucida Sans Typewriter", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbRejector.Location = new System.Drawing.Point(75, 370);
            this.rtbRejector.Name = "rtbRejector";
            this.rtbRejector.ReadOnly = true;
            this.rtbRejector.Size = new System.Drawing.Size(527, 169);
            this.rtbRejector.TabIndex = 8;
            this.rtbRejector.Text = "rtbRejector";
            // 
            // FormInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(668, 668);
            this.Controls.Add(this.rtbRejector);
            this.Controls.Add(this.rtbSensor);
            this.Controls.Add(this.cmbRejector);
            this.Controls.Add(this.cmbSensor);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormInfo";
            this.Text = "FormInfo";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Wraps one sensor index for the combo box. ToString supplies the display text, and
        /// ConfigData reads the table on every access, so the values shown are those in the table
        /// when the selection changes.
        /// </summary>
        private class SensorInfo
        {
            public readonly int Index;
            public readonly RTThreadTiming.TimingTable TimingTable;

            public RTThreadTiming.SensorConfigData ConfigData { get { return TimingTable.SensorConfigs[Index]; } }

            public SensorInfo(int index, RTThreadTiming.TimingTable table)
            {
                this.Index = index;
                this.TimingTable = table;
            }

            public override string ToString()
            {
                return "[" + Index + "] " + TimingTable.SensorNames[Index];
            }
        }

        /// <summary>
        /// Works the same way for rejectors, but the display text uses only the index, for example
        /// "Rejector 1".
        /// </summary>
        private class RejectorInfo
        {
            public readonly int Index;
            public readonly RTThreadTiming.TimingTable TimingTable;
            public RTThreadTiming.RejectorConfigData ConfigData { get { return TimingTable.RejectorConfigs[Index]; } }

            public RejectorInfo(int index, RTThreadTiming.TimingTable table)
            {
                this.Index = index;
                this.TimingTable = table;
            }

            public override string ToString()
            {
                return "Rejector " + Index;
            }
        }

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private IContainer components;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransComboBox cmbSensor;
        private PopupDialogLib.PTransComboBox cmbRejector;
        private System.Windows.Forms.RichTextBox rtbSensor;
        private System.Windows.Forms.RichTextBox rtbRejector;

        #endregion Infrastructure

        /// <summary>
        /// Indices in both lists are used directly on the table's arrays, so an out-of-range entry
        /// fails when its item is displayed or selected.
        /// </summary>
        public class Settings
        {
            public RTThreadTiming.TimingTable Data;
            public List<int> AvailableSensors = new List<int>();
            public List<int> AvailableRejectors = new List<int>();
        }
    }
}
