namespace Lane_GUI
{
    partial class FormCostPerPart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (this.pTransGroupBox2 != null)
                    {
                        this.pTransGroupBox2.Dispose();
                    }
                    if (this.keypadControl1 != null)
                    {
                        this.keypadControl1.Dispose();
                    }
                    if (this.lblUnits != null)
                    {
                        this.lblUnits.Dispose();
                    }
                    if (this.btnChangeUnits != null)
                    {
                        this.btnChangeUnits.Dispose();
                    }
                    if (this.ucValidatedNumberEntry != null)
                    {
                        this.ucValidatedNumberEntry.Dispose();
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pTransGroupBox2 = new PopupDialogLib.PTransGroupBox();
            this.lblUnits = new PopupDialogLib.PTransLabelV2();
            this.keypadControl1 = new PopupDialogLib.KeypadControl();
            this.ucValidatedNumberEntry = new PopupDialogLib.ucValidatedNumberEntry();
            this.btnChangeUnits = new PopupDialogLib.PTransTextButtonV2();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.pTransGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeUnits)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(245, 625);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(345, 625);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(145, 625);
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(445, 40);
            // 
            // pTransGroupBox2
            // 
            this.pTransGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pTransGroupBox2.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.DarkGray;
            this.pTransGroupBox2.Controls.Add(this.lblUnits);
            this.pTransGroupBox2.Controls.Add(this.keypadControl1);
            this.pTransGroupBox2.Controls.Add(this.ucValidatedNumberEntry);
            this.pTransGroupBox2.Location = new System.Drawing.Point(27, 90);
            this.pTransGroupBox2.MaximumSize = new System.Drawing.Size(381, 452);
            this.pTransGroupBox2.MinimumSize = new System.Drawing.Size(381, 452);
            this.pTransGroupBox2.Name = "pTransGroupBox2";
            this.pTransGroupBox2.Size = new System.Drawing.Size(381, 452);
            this.pTransGroupBox2.TabIndex = 9;
            // 
            // lblUnits
            // 
            this.lblUnits._AutoAdjustFontSize = false;
            this.lblUnits._LineSkip_em = 0.1F;
            this.lblUnits.AutoSize = true;
            this.lblUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnits.Location = new System.Drawing.Point(149, 26);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(77, 15);
            this.lblUnits.TabIndex = 9;
            this.lblUnits.TabStop = false;
            this.lblUnits.Text = "lblUnits";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keypadControl1
            // 
            this.keypadControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.DarkGraySub;
            this.keypadControl1._ClearKeyIsCancel = false;
            this.keypadControl1._NumberStyle = Misc.GUI.BasicNumberStyle.Decimal;
            this.keypadControl1._OffsetX = 14;
            this.keypadControl1._OffsetY = 33;
            this.keypadControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.keypadControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.DarkGraySub;
            this.keypadControl1.ClearSelected = false;
            this.keypadControl1.Location = new System.Drawing.Point(31, 62);
            this.keypadControl1.MaximumSize = new System.Drawing.Size(316, 355);
            this.keypadControl1.MinimumSize = new System.Drawing.Size(316, 355);
            this.keypadControl1.Name = "keypadControl1";
            this.keypadControl1.Size = new System.Drawing.Size(316, 355);
            this.keypadControl1.TabIndex = 8;
            this.keypadControl1.TargetControl = null;
            // 
            // ucValidatedNumberEntry
            // 
            this.ucValidatedNumberEntry._InputText = "txtInput";
            this.ucValidatedNumberEntry._Max = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucValidatedNumberEntry._Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ucValidatedNumberEntry._NumberStyle = Misc.GUI.BasicNumberStyle.Decimal;
            this.ucValidatedNumberEntry._NumberType = Misc.Text.SelectableNumberType.PSTGroup_PST;
            this.ucValidatedNumberEntry._SelectAllOnNextClick = true;
            this.ucValidatedNumberEntry._ShowInfoToolTip = true;
            this.ucValidatedNumberEntry.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucValidatedNumberEntry.Location = new System.Drawing.Point(46, 15);
            this.ucValidatedNumberEntry.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.ucValidatedNumberEntry.Name = "ucValidatedNumberEntry";
            this.ucValidatedNumberEntry.Size = new System.Drawing.Size(98, 36);
            this.ucValidatedNumberEntry.TabIndex = 10;
            this.ucValidatedNumberEntry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // btnChangeUnits
            // 
            this.btnChangeUnits._UnpressedText = "btnChangeUnits";
            this.btnChangeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.btnChangeUnits.AutoSize = true;
            this.btnChangeUnits.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeUnits.Location = new System.Drawing.Point(87, 555);
            this.btnChangeUnits.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnChangeUnits.MinimumSize = new System.Drawing.Size(260, 50);
            this.btnChangeUnits.Name = "btnChangeUnits";
            this.btnChangeUnits.Padding = new System.Windows.Forms.Padding(14);
            this.btnChangeUnits.Size = new System.Drawing.Size(260, 50);
            this.btnChangeUnits.TabIndex = 10;
            this.btnChangeUnits.Click += new System.EventHandler(this.Event_btnChangeUnits_Click);
            // 
            // FormCostPerPart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(445, 725);
            this.Controls.Add(this.pTransGroupBox2);
            this.Controls.Add(this.btnChangeUnits);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormCostPerPart";
            this.Text = "`FormCostPerPart";
            this.Controls.SetChildIndex(this.btnChangeUnits, 0);
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.pTransGroupBox2, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.pTransGroupBox2.ResumeLayout(false);
            this.pTransGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeUnits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PopupDialogLib.PTransGroupBox pTransGroupBox2;
        private PopupDialogLib.KeypadControl keypadControl1;
        private PopupDialogLib.PTransLabelV2 lblUnits;
        private PopupDialogLib.PTransTextButtonV2 btnChangeUnits;
        private PopupDialogLib.ucValidatedNumberEntry ucValidatedNumberEntry;
        private readonly float m_initialCostPerPart;

    }
}
