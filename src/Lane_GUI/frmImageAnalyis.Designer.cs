namespace Lane_GUI
{
    partial class frmImageAnalyis
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The image with the line or circle, the grey-value profile under it, the marker read-out,
        /// the shape and move buttons, and the scale calibration.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPart = new System.Windows.Forms.PictureBox();
            this.picGraph = new System.Windows.Forms.PictureBox();
            this.picDataDisplay = new System.Windows.Forms.PictureBox();
            this.btnLine = new PopupDialogLib.PTransTextButtonV2();
            this.btnCircle = new PopupDialogLib.PTransTextButtonV2();
            this.cmbLinePoint = new System.Windows.Forms.ComboBox();
            this.cmbCirclePoint = new System.Windows.Forms.ComboBox();
            this.btnLeft = new PopupDialogLib.PTransTextButtonV2();
            this.btnRight = new PopupDialogLib.PTransTextButtonV2();
            this.btnUp = new PopupDialogLib.PTransTextButtonV2();
            this.btnDown = new PopupDialogLib.PTransTextButtonV2();
            this.lblStats = new PopupDialogLib.PTransLabelV2();
            this.lblCaptMeasuredDistance = new PopupDialogLib.PTransLabelV2();
            this.txtMeasuredDistance = new PopupDialogLib.ucValidatedNumberEntry();
            this.kpdNumericKeypad = new PopupDialogLib.KeypadControl();
            this.cmbCalibrationUnits = new System.Windows.Forms.ComboBox();
            this.lblScaleValue = new PopupDialogLib.PTransLabelV2();
            this.btnComputeScale = new PopupDialogLib.PTransTextButtonV2();
            this.btnSaveScale = new PopupDialogLib.PTransTextButtonV2();
            this.txtResults = new System.Windows.Forms.TextBox();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.SuspendLayout();

            this.picPart.Location = new System.Drawing.Point(10, 10);
            this.picPart.Size = new System.Drawing.Size(640, 480);
            this.picPart.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_picPart_Paint);
            this.picGraph.Location = new System.Drawing.Point(10, 500);
            this.picGraph.Size = new System.Drawing.Size(900, 260);
            this.picGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_picGraph_Paint);
            this.picGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_picGraph_MouseDown);
            this.picGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Event_picGraph_MouseMove);
            this.picGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Event_picGraph_MouseUp);
            this.picDataDisplay.Location = new System.Drawing.Point(10, 765);
            this.picDataDisplay.Size = new System.Drawing.Size(900, 70);
            this.picDataDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_picDataDisplay_Paint);

            this.btnLine.Location = new System.Drawing.Point(670, 10);
            this.btnLine.Size = new System.Drawing.Size(60, 60);
            this.btnLine.Click += new System.EventHandler(this.Event_btnLine_Click);
            this.btnLine.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_btnLine_Paint);
            this.btnCircle.Location = new System.Drawing.Point(740, 10);
            this.btnCircle.Size = new System.Drawing.Size(60, 60);
            this.btnCircle.Click += new System.EventHandler(this.Event_btnCircle_Click);
            this.btnCircle.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_btnCircle_Paint);
            this.cmbLinePoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinePoint.Location = new System.Drawing.Point(670, 80);
            this.cmbLinePoint.Size = new System.Drawing.Size(200, 28);
            this.cmbLinePoint.SelectedIndexChanged += new System.EventHandler(this.Event_cmbLinePoint_Click);
            this.cmbCirclePoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCirclePoint.Location = new System.Drawing.Point(670, 80);
            this.cmbCirclePoint.Size = new System.Drawing.Size(200, 28);
            this.cmbCirclePoint.SelectedIndexChanged += new System.EventHandler(this.Event_cmbCirclePoint_Click);
            this.btnUp.Location = new System.Drawing.Point(740, 120);
            this.btnUp.Size = new System.Drawing.Size(60, 50);
            this.btnUp.Text = "▲";
            this.btnUp.Click += new System.EventHandler(this.Event_btnUp_Click);
            this.btnLeft.Location = new System.Drawing.Point(670, 180);
            this.btnLeft.Size = new System.Drawing.Size(60, 50);
            this.btnLeft.Text = "◀";
            this.btnLeft.Click += new System.EventHandler(this.Event_btnLeft_Click);
            this.btnRight.Location = new System.Drawing.Point(810, 180);
            this.btnRight.Size = new System.Drawing.Size(60, 50);
            this.btnRight.Text = "▶";
            this.btnRight.Click += new System.EventHandler(this.Event_btnRight_Click);
            this.btnDown.Location = new System.Drawing.Point(740, 240);
            this.btnDown.Size = new System.Drawing.Size(60, 50);
            this.btnDown.Text = "▼";
            this.btnDown.Click += new System.EventHandler(this.Event_btnDown_Click);
            this.lblStats.Location = new System.Drawing.Point(670, 300);
            this.lblStats.Size = new System.Drawing.Size(240, 190);

            this.lblCaptMeasuredDistance.Location = new System.Drawing.Point(930, 10);
            this.lblCaptMeasuredDistance.Size = new System.Drawing.Size(280, 28);
            this.txtMeasuredDistance.Location = new System.Drawing.Point(930, 40);
            this.txtMeasuredDistance.Size = new System.Drawing.Size(200, 32);
            this.txtMeasuredDistance.TextChanged += new System.EventHandler(this.Event_txtMeasuredDistance_TextChanged);
            this.txtMeasuredDistance.ValidationResultChanged += new System.EventHandler(this.Event_txtMeasuredDistance_TextChanged);
            this.kpdNumericKeypad.Location = new System.Drawing.Point(930, 80);
            this.kpdNumericKeypad.Size = new System.Drawing.Size(280, 330);
            this.kpdNumericKeypad.KeyPressed += new System.EventHandler<PopupDialogLib.KeypadKeyEventArgs>(this.Event_kpdNumericKeypad_KeyPressed);
            this.cmbCalibrationUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalibrationUnits.Location = new System.Drawing.Point(930, 420);
            this.cmbCalibrationUnits.Size = new System.Drawing.Size(280, 28);
            this.cmbCalibrationUnits.SelectedIndexChanged += new System.EventHandler(this.Event_cmbCalibrationUnits_SelectedIndexChanged);
            this.lblScaleValue.Location = new System.Drawing.Point(930, 455);
            this.lblScaleValue.Size = new System.Drawing.Size(280, 28);
            this.btnComputeScale.Location = new System.Drawing.Point(930, 490);
            this.btnComputeScale.Size = new System.Drawing.Size(135, 50);
            this.btnComputeScale.Click += new System.EventHandler(this.Event_btnComputeScale_Click);
            this.btnSaveScale.Location = new System.Drawing.Point(1075, 490);
            this.btnSaveScale.Size = new System.Drawing.Size(135, 50);
            this.btnSaveScale.Click += new System.EventHandler(this.Event_btnSaveScale_Click);
            this.txtResults.Location = new System.Drawing.Point(930, 550);
            this.txtResults.Multiline = true;
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResults.Size = new System.Drawing.Size(280, 210);

            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel;
            this.ucControlButtons.Location = new System.Drawing.Point(1020, 770);
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);

            this.ClientSize = new System.Drawing.Size(1220, 850);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.picPart, this.picGraph, this.picDataDisplay, this.btnLine, this.btnCircle, this.cmbLinePoint, this.cmbCirclePoint,
                this.btnLeft, this.btnRight, this.btnUp, this.btnDown, this.lblStats, this.lblCaptMeasuredDistance, this.txtMeasuredDistance,
                this.kpdNumericKeypad, this.cmbCalibrationUnits, this.lblScaleValue, this.btnComputeScale, this.btnSaveScale, this.txtResults,
                this.ucControlButtons });
            this.Name = "frmImageAnalyis";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picPart;
        private System.Windows.Forms.PictureBox picGraph;
        private System.Windows.Forms.PictureBox picDataDisplay;
        private PopupDialogLib.PTransTextButtonV2 btnLine;
        private PopupDialogLib.PTransTextButtonV2 btnCircle;
        private System.Windows.Forms.ComboBox cmbLinePoint;
        private System.Windows.Forms.ComboBox cmbCirclePoint;
        private PopupDialogLib.PTransTextButtonV2 btnLeft;
        private PopupDialogLib.PTransTextButtonV2 btnRight;
        private PopupDialogLib.PTransTextButtonV2 btnUp;
        private PopupDialogLib.PTransTextButtonV2 btnDown;
        private PopupDialogLib.PTransLabelV2 lblStats;
        private PopupDialogLib.PTransLabelV2 lblCaptMeasuredDistance;
        private PopupDialogLib.ucValidatedNumberEntry txtMeasuredDistance;
        private PopupDialogLib.KeypadControl kpdNumericKeypad;
        private System.Windows.Forms.ComboBox cmbCalibrationUnits;
        private PopupDialogLib.PTransLabelV2 lblScaleValue;
        private PopupDialogLib.PTransTextButtonV2 btnComputeScale;
        private PopupDialogLib.PTransTextButtonV2 btnSaveScale;
        private System.Windows.Forms.TextBox txtResults;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
    }
}
