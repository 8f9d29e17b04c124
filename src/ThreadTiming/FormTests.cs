/*
 * A test dialog whose constructor builds the controls, sets their captions, fills the sensor list
 * with eight entries and selects the first, then attaches a MoveHandle to the title label. On
 * load, DoLayout places the form on screen and lays out the title. The missed-acquisition button
 * sends the selected sensor index and the slider count through the RemoteCommands singleton. The
 * dump button asks the Lane_GUI_RTThreadTiming singleton to write its fault queue as a dump
 * request. Errors in the button-strip and missed-acquisition handlers go to
 * DefaultExceptionHandler.
 */
using System;
using System.Drawing;
using PopupDialogLib;
using Selmerix.Localization;
using Misc.GUI;
using Misc.Exceptions;

namespace ThreadTiming
{
    /// <summary>
    /// Test dialog that simulates missed acquisitions on one of eight sensors and requests a fault
    /// queue dump. OK and Cancel close it with the matching DialogResult.
    /// </summary>
    public class FormTests : PShadowForm
    {
        //---------------
        // controls
        //---------------
        private System.ComponentModel.IContainer components = null;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        /// <summary>
        /// Its click reads cmbSensor and sliderMissedAcqs together, so both must be set up before
        /// it is used.
        /// </summary>
        private PopupDialogLib.PTransTextButtonV2 btnMissedAcq;
        private PopupDialogLib.PTransComboBox cmbSensor;
        private PopupDialogLib.PTransTextButtonV2 btnDumpFaultQueue;
        private PopupDialogLib.HorizontalNumericSlider sliderMissedAcqs;

        //---------------
        // data
        //---------------
        /// <summary>
        /// Track/Store text
        /// </summary>
        private readonly StrDict m_text = new StrDict();


        //------------
        // construct
        //------------
        public FormTests()
        {
            // This call must come first: SetText and PopulateComboBoxes use lblTitle, the buttons
            // and cmbSensor, which stay null until it creates them.
            InitializeComponent();
            SetText();
            PopulateComboBoxes();
            // lblTitle must already exist here, and the returned MoveHandle is not kept in a
            // field.
            new MoveHandle(lblTitle, System.Drawing.Color.Red);
        }

        //-----------
        // protected
        //-----------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Width and Height are read at load time, after the designer has set ClientSize.
            DoLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // The InitializeComponent shown never assigns components, so it stays null and only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //------------
        // private
        //------------

        private void DoLayout()
        {
            // These are the outer Width and Height, so they include the window frame around the
            // 668 by 408 client area set by the designer.
            int width = this.Width;
            int height = this.Height;
            LayoutHelper.PlaceOnScreen(this, width, height);

            lblTitle.PerformLayoutAsTitleLabel();

        }

        private void PopulateComboBoxes()
        {
            // populate for sensors
            for (int i = 1; i <= 8; i++)
            {
                cmbSensor.Items.Add(String.Concat("Sensor #", i));
            }
            // The designer leaves SelectedIndex at -1. Choosing the first entry keeps the index
            // sent on a missed-acquisition click within 0 to 7.
            cmbSensor.SelectedIndex = 0;  // select 1st one

        }

        /// <summary>
        /// Constructs and assigns const strings to variables
        /// </summary>
        private void SetText()
        {
            // ReSetText assigns literal strings straight to the controls and does not read m_text,
            // so clearing it only drops entries stored earlier.
            m_text.Clear();
            ReSetText();
        }

        private void ReSetText()
        {
            // One string serves as both the window caption and the title label.
            Text = lblTitle.Text = "Thread Timing Tests";
            btnDumpFaultQueue.Text = "Dump Fault Queue";
            btnMissedAcq.Text = "Simulate Missed Acquisition";

        }

        /// <summary>
        /// Returns String if sKeyFormat is the name of a variable
        /// Otherwise it returns string.Format(sKeyFormat, args)
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Both the lookup and the formatting happen inside StrDict.GetText, and args are
            // passed through unchanged.
            return m_text.GetText(sKeyFormat, args);
        }

        //---------------
        // event handler
        //---------------
        protected virtual void OnCancel()
        {
            // DialogResult is set before Close, so a caller of ShowDialog reads Cancel once the
            // form has closed.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected virtual void OnOK()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.eCB_OK:
                        // OnOK and OnCancel are virtual, so a subclass can change what these
                        // buttons do.
                        OnOK();
                        break;

                    case ControlButton.eCB_Cancel:
                        OnCancel();
                        break;
                    default:
                        // Only OK and Cancel are handled; any other button goes to the catch
                        // below.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it stops
                // here.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    // A bare throw rethrows the exception with its original stack trace.
                    throw;
                }
            }
        }

        private void Event_btnMissedAcq_Click(object sender, EventArgs e)
        {
            try
            {
                // The slider allows only whole numbers from 1 to 100, so the cast drops no
                // fraction.
                int iValue = (int)sliderMissedAcqs.ExternalValue;
                // SelectedIndex is zero-based, so "Sensor #1" is sent as 0 and "Sensor #8" as 7.
                RemoteClassLib.RemoteCommands.Instance().SimulateMissedAcquisitions(cmbSensor.SelectedIndex, iValue);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }

        }

        private void Event_btnDumpFaultQueue_Click(object sender, EventArgs e)
        {
            // Unlike the other two handlers, this one has no try/catch, so any exception from
            // WriteFaultQueue leaves the Click handler.
            Lane_GUI_RTThreadTiming.Instance().WriteFaultQueue(RTThreadTiming.WriteFaultQueueReason.eWFQR_DumpRequest);
        }

        //---------------
        // layout
        //---------------
        private void InitializeComponent()
        {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.btnMissedAcq = new PopupDialogLib.PTransTextButtonV2();
            this.cmbSensor = new PopupDialogLib.PTransComboBox();
            this.btnDumpFaultQueue = new PopupDialogLib.PTransTextButtonV2();
            this.sliderMissedAcqs = new PopupDialogLib.HorizontalNumericSlider();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMissedAcq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpFaultQueue)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(564, 310);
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
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            // btnMissedAcq
            // 
            this.btnMissedAcq._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.btnMissedAcq._Behavior = PopupDialogLib.ButtonBehavior.PushButton;
            this.btnMissedAcq._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnMissedAcq._IsPressed = false;
            this.btnMissedAcq._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnMissedAcq._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnMissedAcq._UnpressedText = "btnMissedAcq";
            this.btnMissedAcq._UserPaint = false;
            this.btnMissedAcq.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMissedAcq.Location = new System.Drawing.Point(54, 125);
            this.btnMissedAcq.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnMissedAcq.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnMissedAcq.Name = "btnMissedAcq";
            this.btnMissedAcq.Padding = new System.Windows.Forms.Padding(14);
            this.btnMissedAcq.Size = new System.Drawing.Size(260, 47);
            this.btnMissedAcq.TabIndex = 41;
            this.btnMissedAcq.Click += new System.EventHandler(this.Event_btnMissedAcq_Click);
            // 
            // cmbSensor
            // 
            this.cmbSensor._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.None;
            this.cmbSensor._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.cmbSensor._ShowText = PopupDialogLib.ShowMode.Normal;
            this.cmbSensor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSensor.Location = new System.Drawing.Point(54, 81);
            this.cmbSensor.Name = "cmbSensor";
            this.cmbSensor.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbSensor.SelectedIndex = -1;
            this.cmbSensor.SelectedItem = null;
            this.cmbSensor.Size = new System.Drawing.Size(131, 38);
            this.cmbSensor.TabIndex = 42;
            this.cmbSensor.Text = "cmbSensor";
            // 
            // btnDumpFaultQueue
            // 
            this.btnDumpFaultQueue._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.btnDumpFaultQueue._Behavior = PopupDialogLib.ButtonBehavior.PushButton;
            this.btnDumpFaultQueue._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnDumpFaultQueue._IsPressed = false;
            this.btnDumpFaultQueue._ShowButton = PopupDialogLib.ShowMode.Always;
            this.btnDumpFaultQueue._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDumpFaultQueue._UnpressedText = "btnDumpFaultQueue";
            this.btnDumpFaultQueue._UserPaint = false;
            this.btnDumpFaultQueue.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDumpFaultQueue.Location = new System.Drawing.Point(54, 215);
            this.btnDumpFaultQueue.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnDumpFaultQueue.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnDumpFaultQueue.Name = "btnDumpFaultQueue";
            this.btnDumpFaultQueue.Padding = new System.Windows.Forms.Padding(14);
            this.btnDumpFaultQueue.Size = new System.Drawing.Size(260, 47);
            this.btnDumpFaultQueue.TabIndex = 43;
            this.btnDumpFaultQueue.Click += new System.EventHandler(this.Event_btnDumpFaultQueue_Click);
            // 
            // sliderMissedAcqs
            // 
            this.sliderMissedAcqs._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.sliderMissedAcqs._Selected = false;
            this.sliderMissedAcqs._ShowBounds = PopupDialogLib.ShowMode.Never;
            this.sliderMissedAcqs._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.sliderMissedAcqs.ExternalIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderMissedAcqs.ExternalMax = new decimal(new int[] { 100, 0, 0, 0 });
            this.sliderMissedAcqs.ExternalMin = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderMissedAcqs.ExternalPrecision = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderMissedAcqs.ExternalValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.sliderMissedAcqs.FixedPoint = 0;
            this.sliderMissedAcqs.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sliderMissedAcqs.Increment = 1;
            this.sliderMissedAcqs.Location = new System.Drawing.Point(204, 81);
            this.sliderMissedAcqs.Maximum = 100;
            this.sliderMissedAcqs.Minimum = 1;
            this.sliderMissedAcqs.Name = "sliderMissedAcqs";
            this.sliderMissedAcqs.Precision = 1;
            this.sliderMissedAcqs.Size = new System.Drawing.Size(359, 39);
            this.sliderMissedAcqs.TabIndex = 44;
            this.sliderMissedAcqs.Value = 1;
            // 
            // FormTests
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(668, 408);
            this.Controls.Add(this.sliderMissedAcqs);
            this.Controls.Add(this.btnDumpFaultQueue);
            this.Controls.Add(this.cmbSensor);
            this.Controls.Add(this.btnMissedAcq);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormTests";
            this.Text = "FormTests";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMissedAcq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDumpFaultQueue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
