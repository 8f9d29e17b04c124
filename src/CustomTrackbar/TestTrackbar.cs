/*
 * Hosts one CColoredTrackBar on a form and drives it by hand: radio buttons pick single pin, dual
 * pin or dual range mode, preset buttons and four text boxes write pin values, and swatch buttons
 * edit its ten gradient colours through one shared ColorDialog. Data flows from form events into
 * the slider's setters. It comes back through the slider's ValueChanged, SelectedPinChanged and
 * ErrorMsgEvent events into value labels, a pin label and a colour-coded log. The slider is the
 * only shared state; ColorButtons and ColorTextBoxes re-read it after each change instead of
 * caching values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace CustomTrackbar {
    public class TestTrackbar : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created last in InitializeComponent and added last to Controls; the value labels, text
        /// box colours and swatch colours are all derived from its current state.
        /// </summary>
        private CColoredTrackBar tbTrack;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioDualRange;
        private System.Windows.Forms.RadioButton radioSinglePin;
        /// <summary>
        /// One dialog serves all ten swatch buttons, so each handler loads Color from the slider
        /// before ShowDialog; otherwise the dialog would open on whichever colour was picked last.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button btnGradInnerLeft;
        private System.Windows.Forms.Button btnGradOuterLeft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnGradOuterMiddle;
        private System.Windows.Forms.Button btnGradInnerMiddle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnGradOuterRight;
        private System.Windows.Forms.Button btnGradInnerRight;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnGradOuterWarningRight;
        private System.Windows.Forms.Button btnGradInnerWarningRight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnGradOuterWarningLeft;
        private System.Windows.Forms.Button btnGradInnerWarningLeft;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// One read-out per pin, each written only by tbTrack_ValueChanged for its own pin; the
        /// designer starts them at 0.
        /// </summary>
        private System.Windows.Forms.Label lblLeftOuterValue;
        private System.Windows.Forms.Label lblLeftInnerValue;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblRightInnerValue;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblRightOuterValue;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblMiddleValue;
        private System.Windows.Forms.Button btnSetValuesA;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnRGR;
        private System.Windows.Forms.Button btnGRB;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Log written only through DisplayText; a message from ErrorMsgEvent can clear it.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbDisplay;
        /// <summary>
        /// The four entry boxes share txt_KeyDown; Apply parses them, and ColorTextBoxes marks each
        /// one white or red against the slider.
        /// </summary>
        private System.Windows.Forms.TextBox txtLeftOuter;
        private System.Windows.Forms.TextBox txtLeftInner;
        private System.Windows.Forms.TextBox txtRightInner;
        private System.Windows.Forms.TextBox txtRightOuter;
        private System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Enabled only in dual range mode, by ProcessModeSelection.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseSymmetry;
        /// <summary>
        /// Shows the last pin reported by SelectedPinChanged and stays empty until the first
        /// report.
        /// </summary>
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.CheckBox chkAllowPushOut;
        private System.Windows.Forms.CheckBox chkAllowPushIn;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.RadioButton radioDualPin;

        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing is true,
        /// meaning a Dispose call rather than a finalizer, and the base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control between SuspendLayout and ResumeLayout. The slider's
        /// properties are assigned before its three event handlers are attached, so these designer
        /// assignments raise nothing on the form. UseSinglePin and UseDualRange both start false,
        /// which is dual pin mode. No radio button starts checked, so the radios and the slider
        /// disagree until Shown runs.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioDualRange = new System.Windows.Forms.RadioButton();
            this.radioDualPin = new System.Windows.Forms.RadioButton();
            this.radioSinglePin = new System.Windows.Forms.RadioButton();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.btnGradInnerLeft = new System.Windows.Forms.Button();
            this.btnGradOuterLeft = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGradOuterMiddle = new System.Windows.Forms.Button();
            this.btnGradInnerMiddle = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGradOuterRight = new System.Windows.Forms.Button();
            this.btnGradInnerRight = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnGradOuterWarningRight = new System.Windows.Forms.Button();
            this.btnGradInnerWarningRight = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnGradOuterWarningLeft = new System.Windows.Forms.Button();
            this.btnGradInnerWarningLeft = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLeftOuterValue = new System.Windows.Forms.Label();
            this.lblLeftInnerValue = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblRightInnerValue = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblRightOuterValue = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblMiddleValue = new System.Windows.Forms.Label();
            this.btnSetValuesA = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnRGR = new System.Windows.Forms.Button();
            this.btnGRB = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.rtbDisplay = new System.Windows.Forms.RichTextBox();
            this.txtLeftOuter = new System.Windows.Forms.TextBox();
            this.txtLeftInner = new System.Windows.Forms.TextBox();
            this.txtRightInner = new System.Windows.Forms.TextBox();
            this.txtRightOuter = new System.Windows.Forms.TextBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.chkUseSymmetry = new System.Windows.Forms.CheckBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.chkAllowPushOut = new System.Windows.Forms.CheckBox();
            this.chkAllowPushIn = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.tbTrack = new CColoredTrackBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioDualRange);
            this.groupBox1.Controls.Add(this.radioDualPin);
            this.groupBox1.Controls.Add(this.radioSinglePin);
            this.groupBox1.Location = new System.Drawing.Point(73, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            // 
            // radioDualRange
            // 
            this.radioDualRange.AutoSize = true;
            this.radioDualRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDualRange.ForeColor = System.Drawing.Color.Blue;
            this.radioDualRange.Location = new System.Drawing.Point(17, 68);
            this.radioDualRange.Name = "radioDualRange";
            this.radioDualRange.Size = new System.Drawing.Size(87, 17);
            this.radioDualRange.TabIndex = 2;
            this.radioDualRange.TabStop = true;
            this.radioDualRange.Text = "Dual range";
            this.radioDualRange.UseVisualStyleBackColor = true;
            this.radioDualRange.Click += new System.EventHandler(this.radioDualRange_Click);
            // 
            // radioDualPin
            // 
            this.radioDualPin.AutoSize = true;
            this.radioDualPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDualPin.ForeColor = System.Drawing.Color.Blue;
            this.radioDualPin.Location = new System.Drawing.Point(17, 44);
            this.radioDualPin.Name = "radioDualPin";
            this.radioDualPin.Size = new System.Drawing.Size(72, 17);
            this.radioDualPin.TabIndex = 1;
            this.radioDualPin.TabStop = true;
            this.radioDualPin.Text = "Dual pin";
            this.radioDualPin.UseVisualStyleBackColor = true;
            this.radioDualPin.Click += new System.EventHandler(this.radioDualPin_Click);
            // 
            // radioSinglePin
            // 
            this.radioSinglePin.AutoSize = true;
            this.radioSinglePin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSinglePin.ForeColor = System.Drawing.Color.Blue;
            this.radioSinglePin.Location = new System.Drawing.Point(17, 20);
            this.radioSinglePin.Name = "radioSinglePin";
            this.radioSinglePin.Size = new System.Drawing.Size(81, 17);
            this.radioSinglePin.TabIndex = 0;
            this.radioSinglePin.TabStop = true;
            this.radioSinglePin.Text = "Single pin";
            this.radioSinglePin.UseVisualStyleBackColor = true;
            this.radioSinglePin.CheckedChanged += new System.EventHandler(this.radioSinglePin_CheckedChanged);
            // 
            // btnGradInnerLeft
            // 
            this.btnGradInnerLeft.Location = new System.Drawing.Point(935, 166);
            this.btnGradInnerLeft.Name = "btnGradInnerLeft";
            this.btnGradInnerLeft.Size = new System.Drawing.Size(22, 23);
            this.btnGradInnerLeft.TabIndex = 2;
            this.btnGradInnerLeft.UseVisualStyleBackColor = true;
            this.btnGradInnerLeft.Click += new System.EventHandler(this.btnGradInnerLeft_Click);
            // 
            // btnGradOuterLeft
            // 
            this.btnGradOuterLeft.Location = new System.Drawing.Point(935, 199);
            this.btnGradOuterLeft.Name = "btnGradOuterLeft";
            this.btnGradOuterLeft.Size = new System.Drawing.Size(22, 23);
            this.btnGradOuterLeft.TabIndex = 3;
            this.btnGradOuterLeft.UseVisualStyleBackColor = true;
            this.btnGradOuterLeft.Click += new System.EventHandler(this.btnGradOuterLeft_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(863, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Inner";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(863, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Outer";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(932, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Left";
            // 
            // btnGradOuterMiddle
            // 
            this.btnGradOuterMiddle.Location = new System.Drawing.Point(1041, 199);
            this.btnGradOuterMiddle.Name = "btnGradOuterMiddle";
            this.btnGradOuterMiddle.Size = new System.Drawing.Size(22, 23);
            this.btnGradOuterMiddle.TabIndex = 8;
            this.btnGradOuterMiddle.UseVisualStyleBackColor = true;
            this.btnGradOuterMiddle.Click += new System.EventHandler(this.btnGradOuterMiddle_Click);
            // 
            // btnGradInnerMiddle
            // 
            this.btnGradInnerMiddle.Location = new System.Drawing.Point(1041, 166);
            this.btnGradInnerMiddle.Name = "btnGradInnerMiddle";
            this.btnGradInnerMiddle.Size = new System.Drawing.Size(22, 23);
            this.btnGradInnerMiddle.TabIndex = 7;
            this.btnGradInnerMiddle.UseVisualStyleBackColor = true;
            this.btnGradInnerMiddle.Click += new System.EventHandler(this.btnGradInnerMiddle_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1038, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Mid";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1136, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Right";
            // 
            // btnGradOuterRight
            // 
            this.btnGradOuterRight.Location = new System.Drawing.Point(1139, 199);
            this.btnGradOuterRight.Name = "btnGradOuterRight";
            this.btnGradOuterRight.Size = new System.Drawing.Size(22, 23);
            this.btnGradOuterRight.TabIndex = 11;
            this.btnGradOuterRight.UseVisualStyleBackColor = true;
            this.btnGradOuterRight.Click += new System.EventHandler(this.btnGradOuterRight_Click);
            // 
            // btnGradInnerRight
            // 
            this.btnGradInnerRight.Location = new System.Drawing.Point(1139, 166);
            this.btnGradInnerRight.Name = "btnGradInnerRight";
            this.btnGradInnerRight.Size = new System.Drawing.Size(22, 23);
            this.btnGradInnerRight.TabIndex = 10;
            this.btnGradInnerRight.UseVisualStyleBackColor = true;
            this.btnGradInnerRight.Click += new System.EventHandler(this.btnGradInnerRight_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1083, 143);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Warning";
            // 
            // btnGradOuterWarningRight
            // 
            this.btnGradOuterWarningRight.Location = new System.Drawing.Point(1095, 199);
            this.btnGradOuterWarningRight.Name = "btnGradOuterWarningRight";
            this.btnGradOuterWarningRight.Size = new System.Drawing.Size(22, 23);
            this.btnGradOuterWarningRight.TabIndex = 14;
            this.btnGradOuterWarningRight.UseVisualStyleBackColor = true;
            this.btnGradOuterWarningRight.Click += new System.EventHandler(this.btnGradOuterWarningRight_Click);
            // 
            // btnGradInnerWarningRight
            // 
            this.btnGradInnerWarningRight.Location = new System.Drawing.Point(1095, 166);
            this.btnGradInnerWarningRight.Name = "btnGradInnerWarningRight";
            this.btnGradInnerWarningRight.Size = new System.Drawing.Size(22, 23);
            this.btnGradInnerWarningRight.TabIndex = 13;
            this.btnGradInnerWarningRight.UseVisualStyleBackColor = true;
            this.btnGradInnerWarningRight.Click += new System.EventHandler(this.btnGradInnerWarningRight_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(977, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Warning";
            // 
            // btnGradOuterWarningLeft
            // 
            this.btnGradOuterWarningLeft.Location = new System.Drawing.Point(989, 199);
            this.btnGradOuterWarningLeft.Name = "btnGradOuterWarningLeft";
            this.btnGradOuterWarningLeft.Size = new System.Drawing.Size(22, 23);
            this.btnGradOuterWarningLeft.TabIndex = 17;
            this.btnGradOuterWarningLeft.UseVisualStyleBackColor = true;
            this.btnGradOuterWarningLeft.Click += new System.EventHandler(this.btnGradOuterWarningLeft_Click);
            // 
            // btnGradInnerWarningLeft
            // 
            this.btnGradInnerWarningLeft.Location = new System.Drawing.Point(989, 166);
            this.btnGradInnerWarningLeft.Name = "btnGradInnerWarningLeft";
            this.btnGradInnerWarningLeft.Size = new System.Drawing.Size(22, 23);
            this.btnGradInnerWarningLeft.TabIndex = 16;
            this.btnGradInnerWarningLeft.UseVisualStyleBackColor = true;
            this.btnGradInnerWarningLeft.Click += new System.EventHandler(this.btnGradInnerWarningLeft_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(397, 152);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "LO";
            // 
            // lblLeftOuterValue
            // 
            this.lblLeftOuterValue.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblLeftOuterValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftOuterValue.Location = new System.Drawing.Point(377, 176);
            this.lblLeftOuterValue.Name = "lblLeftOuterValue";
            this.lblLeftOuterValue.Size = new System.Drawing.Size(54, 23);
            this.lblLeftOuterValue.TabIndex = 20;
            this.lblLeftOuterValue.Text = "0";
            this.lblLeftOuterValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftInnerValue
            // 
            this.lblLeftInnerValue.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblLeftInnerValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftInnerValue.Location = new System.Drawing.Point(447, 176);
            this.lblLeftInnerValue.Name = "lblLeftInnerValue";
            this.lblLeftInnerValue.Size = new System.Drawing.Size(54, 23);
            this.lblLeftInnerValue.TabIndex = 22;
            this.lblLeftInnerValue.Text = "0";
            this.lblLeftInnerValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(467, 152);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "LI";
            // 
            // lblRightInnerValue
            // 
            this.lblRightInnerValue.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRightInnerValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightInnerValue.Location = new System.Drawing.Point(517, 176);
            this.lblRightInnerValue.Name = "lblRightInnerValue";
            this.lblRightInnerValue.Size = new System.Drawing.Size(54, 23);
            this.lblRightInnerValue.TabIndex = 24;
            this.lblRightInnerValue.Text = "0";
            this.lblRightInnerValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(537, 152);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "RI";
            // 
            // lblRightOuterValue
            // 
            this.lblRightOuterValue.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRightOuterValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightOuterValue.Location = new System.Drawing.Point(588, 176);
            this.lblRightOuterValue.Name = "lblRightOuterValue";
            this.lblRightOuterValue.Size = new System.Drawing.Size(54, 23);
            this.lblRightOuterValue.TabIndex = 26;
            this.lblRightOuterValue.Text = "0";
            this.lblRightOuterValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(608, 152);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "RO";
            // 
            // lblMiddleValue
            // 
            this.lblMiddleValue.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblMiddleValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMiddleValue.Location = new System.Drawing.Point(1207, 342);
            this.lblMiddleValue.Name = "lblMiddleValue";
            this.lblMiddleValue.Size = new System.Drawing.Size(54, 23);
            this.lblMiddleValue.TabIndex = 27;
            this.lblMiddleValue.Text = "0";
            this.lblMiddleValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMiddleValue.Visible = false;
            // 
            // btnSetValuesA
            // 
            this.btnSetValuesA.Location = new System.Drawing.Point(324, 312);
            this.btnSetValuesA.Name = "btnSetValuesA";
            this.btnSetValuesA.Size = new System.Drawing.Size(159, 23);
            this.btnSetValuesA.TabIndex = 28;
            this.btnSetValuesA.Text = "20, 30, 60, 80";
            this.btnSetValuesA.UseVisualStyleBackColor = true;
            this.btnSetValuesA.Click += new System.EventHandler(this.btnSetValuesA_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(324, 343);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(159, 23);
            this.button1.TabIndex = 29;
            this.button1.Text = "0, 40, 60, 100";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnRGR
            // 
            this.btnRGR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRGR.ForeColor = System.Drawing.Color.Blue;
            this.btnRGR.Location = new System.Drawing.Point(935, 241);
            this.btnRGR.Name = "btnRGR";
            this.btnRGR.Size = new System.Drawing.Size(75, 23);
            this.btnRGR.TabIndex = 30;
            this.btnRGR.Text = "R Y G Y R";
            this.btnRGR.UseVisualStyleBackColor = true;
            this.btnRGR.Click += new System.EventHandler(this.btnRGR_Click);
            // 
            // btnGRB
            // 
            this.btnGRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGRB.ForeColor = System.Drawing.Color.Blue;
            this.btnGRB.Location = new System.Drawing.Point(1032, 241);
            this.btnGRB.Name = "btnGRB";
            this.btnGRB.Size = new System.Drawing.Size(75, 23);
            this.btnGRB.TabIndex = 31;
            this.btnGRB.Text = "R Y G B O";
            this.btnGRB.UseVisualStyleBackColor = true;
            this.btnGRB.Click += new System.EventHandler(this.btnGRB_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(495, 343);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(159, 23);
            this.button2.TabIndex = 32;
            this.button2.Text = "0, 0, 50, 100";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // rtbDisplay
            // 
            this.rtbDisplay.BackColor = System.Drawing.SystemColors.InfoText;
            this.rtbDisplay.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDisplay.ForeColor = System.Drawing.Color.Yellow;
            this.rtbDisplay.Location = new System.Drawing.Point(677, 283);
            this.rtbDisplay.Name = "rtbDisplay";
            this.rtbDisplay.Size = new System.Drawing.Size(542, 214);
            this.rtbDisplay.TabIndex = 33;
            this.rtbDisplay.Text = "rtbDisplay";
            // 
            // txtLeftOuter
            // 
            this.txtLeftOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLeftOuter.Location = new System.Drawing.Point(381, 232);
            this.txtLeftOuter.Name = "txtLeftOuter";
            this.txtLeftOuter.Size = new System.Drawing.Size(50, 22);
            this.txtLeftOuter.TabIndex = 34;
            this.txtLeftOuter.Text = "0";
            this.txtLeftOuter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLeftOuter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // txtLeftInner
            // 
            this.txtLeftInner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLeftInner.Location = new System.Drawing.Point(451, 232);
            this.txtLeftInner.Name = "txtLeftInner";
            this.txtLeftInner.Size = new System.Drawing.Size(50, 22);
            this.txtLeftInner.TabIndex = 35;
            this.txtLeftInner.Text = "0";
            this.txtLeftInner.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLeftInner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // txtRightInner
            // 
            this.txtRightInner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRightInner.Location = new System.Drawing.Point(521, 232);
            this.txtRightInner.Name = "txtRightInner";
            this.txtRightInner.Size = new System.Drawing.Size(50, 22);
            this.txtRightInner.TabIndex = 36;
            this.txtRightInner.Text = "0";
            this.txtRightInner.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRightInner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // txtRightOuter
            // 
            this.txtRightOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRightOuter.Location = new System.Drawing.Point(592, 230);
            this.txtRightOuter.Name = "txtRightOuter";
            this.txtRightOuter.Size = new System.Drawing.Size(50, 22);
            this.txtRightOuter.TabIndex = 37;
            this.txtRightOuter.Text = "0";
            this.txtRightOuter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRightOuter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(659, 229);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 38;
            this.btnApply.Text = "<= Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.Event_btnApply_Click);
            // 
            // chkUseSymmetry
            // 
            this.chkUseSymmetry.AutoSize = true;
            this.chkUseSymmetry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseSymmetry.ForeColor = System.Drawing.Color.Blue;
            this.chkUseSymmetry.Location = new System.Drawing.Point(73, 288);
            this.chkUseSymmetry.Name = "chkUseSymmetry";
            this.chkUseSymmetry.Size = new System.Drawing.Size(246, 17);
            this.chkUseSymmetry.TabIndex = 40;
            this.chkUseSymmetry.Text = "Use symmetry ( Dual range mode only )";
            this.chkUseSymmetry.UseVisualStyleBackColor = true;
            this.chkUseSymmetry.CheckedChanged += new System.EventHandler(this.chkUseSymmetry_CheckedChanged);
            // 
            // lblPin
            // 
            this.lblPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.lblPin.Location = new System.Drawing.Point(718, 182);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(93, 20);
            this.lblPin.TabIndex = 41;
            // 
            // chkAllowPushOut
            // 
            this.chkAllowPushOut.AutoSize = true;
            this.chkAllowPushOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowPushOut.ForeColor = System.Drawing.Color.Blue;
            this.chkAllowPushOut.Location = new System.Drawing.Point(73, 348);
            this.chkAllowPushOut.Name = "chkAllowPushOut";
            this.chkAllowPushOut.Size = new System.Drawing.Size(109, 17);
            this.chkAllowPushOut.TabIndex = 42;
            this.chkAllowPushOut.Text = "Allow push out";
            this.chkAllowPushOut.UseVisualStyleBackColor = true;
            this.chkAllowPushOut.CheckedChanged += new System.EventHandler(this.chkAllowPushOut_CheckedChanged);
            // 
            // chkAllowPushIn
            // 
            this.chkAllowPushIn.AutoSize = true;
            this.chkAllowPushIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAllowPushIn.ForeColor = System.Drawing.Color.Blue;
            this.chkAllowPushIn.Location = new System.Drawing.Point(73, 318);
            this.chkAllowPushIn.Name = "chkAllowPushIn";
            this.chkAllowPushIn.Size = new System.Drawing.Size(101, 17);
            this.chkAllowPushIn.TabIndex = 43;
            this.chkAllowPushIn.Text = "Allow push in";
            this.chkAllowPushIn.UseVisualStyleBackColor = true;
            this.chkAllowPushIn.CheckedChanged += new System.EventHandler(this.chkAllowPushIn_CheckedChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(495, 311);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(159, 23);
            this.button3.TabIndex = 44;
            this.button3.Text = "30, 40, 60, 70";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.ForeColor = System.Drawing.Color.Blue;
            this.button4.Location = new System.Drawing.Point(1129, 241);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 45;
            this.button4.Text = "G Y R Y G";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tbTrack
            // 
            this.tbTrack._IgnoreClickOutsidePins = false;
            this.tbTrack._SelectedPin = Misc.GUI.TrackBarPin.enLeftOuterPin;
            this.tbTrack._UseSymmetryInDualRangeMode = true;
            this.tbTrack.BoxThePins = true;
            this.tbTrack.font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.tbTrack.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.tbTrack.LargeChange = ((System.Nullable<decimal>)(10));
            this.tbTrack.LeftDarkerGradient = System.Drawing.Color.Red;
            this.tbTrack.LeftInnerDarkerGradient = System.Drawing.Color.Yellow;
            this.tbTrack.LeftInnerLighterGradient = System.Drawing.Color.LightYellow;
            this.tbTrack.LeftLighterGradient = System.Drawing.Color.Pink;
            this.tbTrack.Location = new System.Drawing.Point(73, 48);
            this.tbTrack.LowerInnerValue = ((System.Nullable<decimal>)(0));
            this.tbTrack.LowerLimit = ((System.Nullable<decimal>)(0));
            this.tbTrack.LowerOuterValue = ((System.Nullable<decimal>)(0));
            this.tbTrack.MidDarkerGradient = System.Drawing.Color.DarkGreen;
            this.tbTrack.MidLighterGradient = System.Drawing.Color.LightGreen;
            this.tbTrack.Name = "tbTrack";
            this.tbTrack.ResizePinAtResolutionChange = true;
            this.tbTrack.Resolution = null;
            this.tbTrack.RightDarkerGradient = System.Drawing.Color.Red;
            this.tbTrack.RightInnerDarkerGradient = System.Drawing.Color.Yellow;
            this.tbTrack.RightInnerLighterGradient = System.Drawing.Color.LightYellow;
            this.tbTrack.RightLighterGradient = System.Drawing.Color.Pink;
            this.tbTrack.Size = new System.Drawing.Size(1095, 66);
            this.tbTrack.SmallChange = ((System.Nullable<decimal>)(1));
            this.tbTrack.TabIndex = 0;
            this.tbTrack.TickFrequency = ((System.Nullable<decimal>)(10));
            this.tbTrack.UpperInnerValue = ((System.Nullable<decimal>)(30));
            this.tbTrack.UpperLimit = ((System.Nullable<decimal>)(100));
            this.tbTrack.UpperOuterValue = ((System.Nullable<decimal>)(100));
            this.tbTrack.UseDualRange = false;
            this.tbTrack.UseSinglePin = false;
            this.tbTrack.ErrorMsgEvent += new CColoredTrackBar.ErrorMsgDelegate(this.Event_tbTrack_ErrorMsgEvent);
            this.tbTrack.ValueChanged += new CColoredTrackBar.ValueChangedEventHandler(this.tbTrack_ValueChanged);
            this.tbTrack.SelectedPinChanged += new Action<object, Misc.GUI.TrackBarPin>(this.tbTrack_SelectedPinChanged);
            // 
            // TestTrackbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1251, 509);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.chkAllowPushIn);
            this.Controls.Add(this.chkAllowPushOut);
            this.Controls.Add(this.lblPin);
            this.Controls.Add(this.chkUseSymmetry);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.txtRightOuter);
            this.Controls.Add(this.txtRightInner);
            this.Controls.Add(this.txtLeftInner);
            this.Controls.Add(this.txtLeftOuter);
            this.Controls.Add(this.rtbDisplay);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnGRB);
            this.Controls.Add(this.btnRGR);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSetValuesA);
            this.Controls.Add(this.lblMiddleValue);
            this.Controls.Add(this.lblRightOuterValue);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lblRightInnerValue);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblLeftInnerValue);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblLeftOuterValue);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnGradOuterWarningLeft);
            this.Controls.Add(this.btnGradInnerWarningLeft);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnGradOuterWarningRight);
            this.Controls.Add(this.btnGradInnerWarningRight);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnGradOuterRight);
            this.Controls.Add(this.btnGradInnerRight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnGradOuterMiddle);
            this.Controls.Add(this.btnGradInnerMiddle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGradOuterLeft);
            this.Controls.Add(this.btnGradInnerLeft);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbTrack);
            this.Name = "TestTrackbar";
            this.Text = "TestTrackbar";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_TestTrackbar_Paint);
            this.Shown += new System.EventHandler(this.Event_TestTrackbar_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_TestTrackbar_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region User's code

        /// <summary>
        /// KeyPreview lets Escape reach the form's KeyDown even when a child control has focus.
        /// </summary>
        public TestTrackbar() {
            this.InitializeComponent();
            this.KeyPreview = true;
        }
        /// <summary>
        /// Order matters here. Checking radioDualRange from code raises no Click, so mode is pushed
        /// to the control by the explicit ProcessModeSelection call after the settings are loaded.
        /// The presets then run in turn, and the last one (20, 30, 60, 80) is what the slider
        /// shows.
        /// </summary>
        private void Event_TestTrackbar_Shown(object sender, EventArgs e) {
            radioDualRange.Checked = true;
            // The swatches take the designer's gradient colours here, before any scheme or edit
            // changes them.
            this.ColorButtons();
            TrackbarSettings setting = new TrackbarSettings();
            // The settings object is filled and checked as a whole and handed over in one
            // ResetTrackBarSettings call, instead of going through the individual value setters.
            setting._LowerLimit = 00;
            setting._UpperLimit = 100;
            setting._LowerOuterValue = 33.3M;
            setting._UpperOuterValue = 66.6M;
            setting._LowerInnerValue = 44.4M;
            setting._UpperInnerValue = 55.5M;
            setting.Verify();
            // Limits 0..100 with inner 44.4..55.5 nested inside outer 33.3..66.6. Verify runs
            // before the control takes the settings.
            tbTrack.ResetTrackBarSettings(setting);

            this.ProcessModeSelection();

            // The preset handlers ignore sender and args, so placeholder objects are enough.
            this.button1_Click(new object(), new System.EventArgs());
            // This preset puts left outer and left inner on the same value 0, so two pins
            // coincide.
            this.button2_Click(new object(), new System.EventArgs());
            this.btnSetValuesA_Click(new object(), new System.EventArgs());

            // The designer already turned symmetry on in the control. Checking the box raises
            // CheckedChanged, which lines the box up with it.
            chkUseSymmetry.Checked = true;
        }
        /// <summary>
        /// Single pin sets UseSinglePin. Dual range sets UseDualRange. Dual pin leaves both false.
        /// Symmetry can be toggled only in dual range.
        /// </summary>
        private void ProcessModeSelection() {
            tbTrack.UseSinglePin = radioSinglePin.Checked;
            tbTrack.UseDualRange = radioDualRange.Checked;
            // Disabling the box keeps its Checked state, so the symmetry flag already given to the
            // slider stays set after leaving dual range.
            chkUseSymmetry.Enabled = radioDualRange.Checked;
        }
        /// <summary>
        /// Single pin listens to CheckedChanged and the other two to Click. CheckedChanged also
        /// fires when single pin is unchecked, so leaving that mode updates the control too.
        /// </summary>
        private void radioSinglePin_CheckedChanged(object sender, EventArgs e) {
            ProcessModeSelection();
        }
        private void radioDualPin_Click(object sender, EventArgs e) {
            ProcessModeSelection();
        }
        private void radioDualRange_Click(object sender, EventArgs e) {
            ProcessModeSelection();
        }
        /// <summary>
        /// Inner buttons show the lighter gradient and outer buttons the darker one. The warning
        /// columns show the LeftInner and RightInner gradients.
        /// </summary>
        private void ColorButtons() {
            btnGradInnerLeft.BackColor = tbTrack.LeftLighterGradient;
            btnGradOuterLeft.BackColor = tbTrack.LeftDarkerGradient;
            btnGradOuterMiddle.BackColor = tbTrack.MidDarkerGradient;
            btnGradInnerMiddle.BackColor = tbTrack.MidLighterGradient;
            btnGradOuterRight.BackColor = tbTrack.RightDarkerGradient;
            btnGradInnerRight.BackColor = tbTrack.RightLighterGradient;
            btnGradInnerWarningLeft.BackColor = tbTrack.LeftInnerLighterGradient;
            btnGradOuterWarningLeft.BackColor = tbTrack.LeftInnerDarkerGradient;
            btnGradInnerWarningRight.BackColor = tbTrack.RightInnerLighterGradient;
            btnGradOuterWarningRight.BackColor = tbTrack.RightInnerDarkerGradient;
        }

        /// <summary>
        /// The dialog starts on the current colour and its result is ignored. Cancel therefore
        /// writes the same colour back and nothing changes.
        /// </summary>
        private void btnGradInnerLeft_Click(object sender, EventArgs e) {
            colorDialog.Color = tbTrack.LeftLighterGradient;
            colorDialog.ShowDialog();
            tbTrack.LeftLighterGradient = colorDialog.Color;
            // The swatches are recoloured from the slider, not from the dialog, so they show what
            // the slider actually stored.
            this.ColorButtons();
            // Refresh repaints the slider at once, so the new gradient shows without waiting for
            // another paint.
            tbTrack.Refresh();
        }
        private void btnGradOuterLeft_Click(object sender, EventArgs e) {
            // Same read, pick, write, recolour and repaint order as the inner left handler, here
            // for the left darker gradient.
            colorDialog.Color = tbTrack.LeftDarkerGradient;
            colorDialog.ShowDialog();
            tbTrack.LeftDarkerGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradInnerMiddle_Click(object sender, EventArgs e) {
            // Mid lighter gradient, same order of steps.
            colorDialog.Color = tbTrack.MidLighterGradient;
            colorDialog.ShowDialog();
            tbTrack.MidLighterGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradOuterMiddle_Click(object sender, EventArgs e) {
            // Mid darker gradient, same order of steps.
            colorDialog.Color = tbTrack.MidDarkerGradient;
            colorDialog.ShowDialog();
            tbTrack.MidDarkerGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradInnerRight_Click(object sender, EventArgs e) {
            // Right lighter gradient, same order of steps.
            colorDialog.Color = tbTrack.RightLighterGradient;
            colorDialog.ShowDialog();
            tbTrack.RightLighterGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradOuterRight_Click(object sender, EventArgs e) {
            // Right darker gradient, same order of steps.
            colorDialog.Color = tbTrack.RightDarkerGradient;
            colorDialog.ShowDialog();
            tbTrack.RightDarkerGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }


        private void btnGradInnerWarningLeft_Click(object sender, EventArgs e) {
            // Left warning lighter gradient, shown on the left warning inner swatch.
            colorDialog.Color = tbTrack.LeftInnerLighterGradient;
            colorDialog.ShowDialog();
            tbTrack.LeftInnerLighterGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradOuterWarningLeft_Click(object sender, EventArgs e) {
            // Left warning darker gradient, shown on the left warning outer swatch.
            colorDialog.Color = tbTrack.LeftInnerDarkerGradient;
            colorDialog.ShowDialog();
            tbTrack.LeftInnerDarkerGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradInnerWarningRight_Click(object sender, EventArgs e) {
            // Right warning lighter gradient, shown on the right warning inner swatch.
            colorDialog.Color = tbTrack.RightInnerLighterGradient;
            colorDialog.ShowDialog();
            tbTrack.RightInnerLighterGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void btnGradOuterWarningRight_Click(object sender, EventArgs e) {
            // Right warning darker gradient, shown on the right warning outer swatch.
            colorDialog.Color = tbTrack.RightInnerDarkerGradient;
            colorDialog.ShowDialog();
            tbTrack.RightInnerDarkerGradient = colorDialog.Color;
            this.ColorButtons();
            tbTrack.Refresh();
        }
        private void tbTrack_ValueChanged(object sender, ValueChangedEventArgs e) {
            // Shows at least one and at most two decimals: 5 gives "5.0", 33.333 gives "33.33",
            // 0.5 gives "0.5". The separator follows the current culture.
            string sFormat = "{0:#0.0#}";
            // Label text comes from GetValue when the handler runs, not from the event args, so it
            // shows what the slider holds at that moment. A pin outside these five cases changes
            // no label but still recolours the boxes.
            switch (e.Pin) {
                case Misc.GUI.TrackBarPin.enLeftOuterPin:
                    lblLeftOuterValue.Text = string.Format(sFormat, tbTrack.GetValue(e.Pin));
                    break;
                case Misc.GUI.TrackBarPin.enLeftInnerPin:
                    lblLeftInnerValue.Text = string.Format(sFormat, tbTrack.GetValue(e.Pin));
                    break;
                case Misc.GUI.TrackBarPin.enMiddlePin:
                    // This label is hidden, so middle pin values are kept but not seen.
                    lblMiddleValue.Text = string.Format(sFormat, tbTrack.GetValue(e.Pin));
                    break;
                case Misc.GUI.TrackBarPin.enRightInnerPin:
                    lblRightInnerValue.Text = string.Format(sFormat, tbTrack.GetValue(e.Pin));
                    break;
                case Misc.GUI.TrackBarPin.enRightOuterPin:
                    lblRightOuterValue.Text = string.Format(sFormat, tbTrack.GetValue(e.Pin));
                    break;
            }
            // Any pin move rechecks all four text boxes against the control.
            ColorTextBoxes();
        }
        /// <summary>
        /// The same text goes to the log in green and to the pin label.
        /// </summary>
        private void tbTrack_SelectedPinChanged(object arg1, Misc.GUI.TrackBarPin arg2) {
            // arg2.ToString() gives the enum member name, so selecting the left outer pin logs
            // "pin enLeftOuterPin " with a trailing space.
            this.DisplayText(String.Format("pin {0} ", arg2.ToString()), Color.Green);
            lblPin.Text = String.Format("pin {0} ", arg2.ToString());
        }
        private void btnSetValuesA_Click(object sender, EventArgs e) {
            // test 20, 30, 60, 80
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftOuterPin, 20d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftInnerPin, 30d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightInnerPin, 60d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightOuterPin, 80d);
            // The four values are set left outer to right outer before SendAllValues.
            tbTrack.SendAllValues();                                    
        }

        private void button1_Click(object sender, EventArgs e) {
            // test 0, 40, 60, 100
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftOuterPin, 0d);
            // The outer pins land exactly on the limits 0 and 100 loaded in Shown.
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftInnerPin, 40d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightInnerPin, 60d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightOuterPin, 100d);
            tbTrack.SendAllValues();
        }

        private void button2_Click(object sender, EventArgs e) {
            // test 0, 0, 50, 100
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftOuterPin, 0d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftInnerPin, 0d);
            // Left outer and left inner share the value 0, and right inner sits at 50, halfway
            // between the limits.
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightInnerPin, 50d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightOuterPin, 100d);
            tbTrack.SendAllValues();
        }
        private void button3_Click(object sender, EventArgs e) {
            // test 30, 40, 60, 70
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftOuterPin, 30d);
            // Every pin stays away from both limits, with 10 between each outer pin and its inner
            // pin.
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftInnerPin, 40d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightInnerPin, 60d);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightOuterPin, 70d);
            tbTrack.SendAllValues();
        }

        /// <summary>
        /// After the scheme changes, the buttons are recoloured from the control so they match what
        /// it now uses.
        /// </summary>
        private void btnRGR_Click(object sender, EventArgs e) {
            tbTrack.SetColorScheme(CColoredTrackBar.TrackBarColorScheme.enRedYellowGreenYellowRed);
            this.ColorButtons();
            tbTrack.Refresh();
        }

        /// <summary>
        /// Sets all ten gradients directly: the right zone is white and orange, the right warning
        /// zone light blue and blue.
        /// </summary>
        private void btnGRB_Click(object sender, EventArgs e) {
            // The left, mid and left warning colours equal the designer's values, so only the
            // right and right warning swatches differ from the startup look.
            tbTrack.LeftLighterGradient = Color.Pink;
            tbTrack.LeftDarkerGradient = Color.Red;
            tbTrack.MidLighterGradient = Color.LightGreen;
            tbTrack.MidDarkerGradient = Color.DarkGreen;
            tbTrack.RightLighterGradient = Color.White;
            tbTrack.RightDarkerGradient = Color.Orange;
            tbTrack.LeftInnerLighterGradient = Color.LightYellow;
            tbTrack.LeftInnerDarkerGradient = Color.Yellow;
            tbTrack.RightInnerLighterGradient = Color.LightBlue;
            tbTrack.RightInnerDarkerGradient = Color.Blue;
            this.ColorButtons();
            tbTrack.Refresh();
        }

        private void button4_Click(object sender, EventArgs e) {
            // Same recolour and repaint steps as btnRGR, with the reversed scheme.
            tbTrack.SetColorScheme(CColoredTrackBar.TrackBarColorScheme.enGreenYellowRedYellowGreen);
            this.ColorButtons();
            tbTrack.Refresh();
        }

        private void Event_TestTrackbar_Paint(object sender, PaintEventArgs e) {

            // Draws guide lines at 50%, 25% and 75% of the slider width, 12 px past each edge.
            // With width 1095 and left 73 they fall at x = 620 (integer division), 347 (346.75
            // rounded) and 894.
            Point p1 = new Point(tbTrack.Width / 2 + tbTrack.Left, tbTrack.Top - 12);
            Point p2 = new Point(tbTrack.Width / 2 + tbTrack.Left, tbTrack.Bottom + 12);
            // The lines are drawn on the form, so the slider covers the middle of each one and
            // only the 12 px stubs above and below it stay visible.
            e.Graphics.DrawLine(new Pen(Color.White, 2), p1, p2);

            p1 = new Point(Convert.ToInt32(tbTrack.Width * 0.25 + tbTrack.Left), tbTrack.Top - 12);
            p2 = new Point(Convert.ToInt32(tbTrack.Width * 0.25 + tbTrack.Left), tbTrack.Bottom + 12);
            e.Graphics.DrawLine(new Pen(Color.White, 2), p1, p2);

            p1 = new Point(Convert.ToInt32(tbTrack.Width * 0.75 + tbTrack.Left), tbTrack.Top - 12);
            p2 = new Point(Convert.ToInt32(tbTrack.Width * 0.75 + tbTrack.Left), tbTrack.Bottom + 12);
            e.Graphics.DrawLine(new Pen(Color.White, 2), p1, p2);
        }

        private void Event_TestTrackbar_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }

        /// <summary>
        /// Putting the caret at the end with zero length makes SelectedText append, and the colour
        /// applies only to the new line.
        /// </summary>
        private void DisplayText(string sText, Color color) {
            rtbDisplay.SelectionStart = rtbDisplay.Text.Length;
            rtbDisplay.SelectionLength = 0;
            rtbDisplay.SelectionColor = color;
            rtbDisplay.SelectedText = sText + "\n";
        }

        /// <summary>
        /// A message starting with "CLR" wipes the log first. Replace strips every "CLR" in the
        /// text, not only the leading one.
        /// </summary>
        private void Event_tbTrack_ErrorMsgEvent(CColoredTrackBar.StringEventArgs e) {
            // IndexOf returns 0 only when the text starts with "CLR". For "CLRout of range" the
            // log is emptied and "out of range" is written in yellow, while "out of CLR" is
            // written unchanged.
            if (e.sValue.IndexOf("CLR") == 0) {
                rtbDisplay.Clear();
                // The stripped text is written back into e.sValue, so the args carry the shortened
                // message after this handler.
                e.sValue = e.sValue.Replace("CLR", "");
            }
            DisplayText(e.sValue, Color.Yellow);
        }

        private void Event_btnApply_Click(object sender, EventArgs e) {
            // All four boxes must parse before any pin is set. Because || stops at the first
            // failure, one bad box leaves the slider unchanged and only recolours the boxes.
            // TryParse uses the current culture, as the value labels do.
            double dLO, dLI, dRO, dRI;
            if (!double.TryParse(txtLeftOuter.Text, out dLO) || !double.TryParse(txtLeftInner.Text, out dLI)
                || !double.TryParse(txtRightOuter.Text, out dRO) || !double.TryParse(txtRightInner.Text, out dRI)) {
                ColorTextBoxes();
                return;
            }
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftOuterPin, dLO);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enLeftInnerPin, dLI);
            // Here right outer is set before right inner, the reverse of the preset buttons'
            // order, so the slider passes through a different intermediate state.
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightOuterPin, dRO);
            tbTrack.SetValue(Misc.GUI.TrackBarPin.enRightInnerPin, dRI);
            // Recolouring afterwards shows which typed values the slider did not keep exactly.
            ColorTextBoxes();
        }
        /// <summary>
        /// A box turns red when its typed number differs from what the control actually holds, for
        /// example after the control moved or limited a pin. The comparison is exact double
        /// equality.
        /// </summary>
        private void ColorTextBoxes() {
            double dValue;
            // Each box is compared with its own pin. With the slider at 20, box text "20.0" gives
            // white, and "20.5" or "abc" gives red.
            double dCorecValue = Convert.ToDouble(tbTrack.GetValue(Misc.GUI.TrackBarPin.enLeftOuterPin));
            txtLeftOuter.BackColor = (double.TryParse(txtLeftOuter.Text, out dValue) && dValue == dCorecValue)?Color.White:Color.Red;
            dCorecValue = Convert.ToDouble(tbTrack.GetValue(Misc.GUI.TrackBarPin.enLeftInnerPin));
            txtLeftInner.BackColor = (double.TryParse(txtLeftInner.Text, out dValue) && dValue == dCorecValue) ? Color.White : Color.Red;
            dCorecValue = Convert.ToDouble(tbTrack.GetValue(Misc.GUI.TrackBarPin.enRightOuterPin));
            txtRightOuter.BackColor = (double.TryParse(txtRightOuter.Text, out dValue) && dValue == dCorecValue) ? Color.White : Color.Red;
            dCorecValue = Convert.ToDouble(tbTrack.GetValue(Misc.GUI.TrackBarPin.enRightInnerPin));
            txtRightInner.BackColor = (double.TryParse(txtRightInner.Text, out dValue) && dValue == dCorecValue) ? Color.White : Color.Red;

        }
        /// <summary>
        /// KeyDown fires before the typed character reaches Text, so the length test and the
        /// recolouring see the text as it was before this key.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Return runs the same apply as the button; placeholder sender and args are enough
                // because that handler ignores them.
                Event_btnApply_Click(new object(), new System.EventArgs());
            }
            TextBox txt = (TextBox)sender;
            // Text holding a '.' needs at least two characters before it is parsed, so a lone "."
            // is skipped. Empty text is skipped as well, because 0 > 0 is false.
            int iOff = (txt.Text.IndexOf('.') < 0) ? 0 : 1;
            // For example "5" recolours, "." does not, and "5." does, each judged on the text
            // before the pressed key.
            if (txt.Text.Length > iOff) {
                ColorTextBoxes();
            }
        }
        /// <summary>
        /// The checkbox writes straight to the control; it is enabled only in dual range mode.
        /// </summary>
        private void chkUseSymmetry_CheckedChanged(object sender, EventArgs e) {
            tbTrack._UseSymmetryInDualRangeMode = chkUseSymmetry.Checked;
        }
        #endregion

        private void chkAllowPushIn_CheckedChanged(object sender, EventArgs e) {
            
        }

        private void chkAllowPushOut_CheckedChanged(object sender, EventArgs e) {
            
        }


    }
}
