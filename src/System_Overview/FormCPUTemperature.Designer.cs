namespace System_Overview
{
    partial class FormCPUTemperature
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool disposed = false;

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

                    if (this.lblCpuTemp0 != null)
                        this.lblCpuTemp0.Dispose();

                    if (this.btnRefresh != null)
                        this.btnRefresh.Dispose();

                    if (this.tlCpuTemperatures != null)
                        this.tlCpuTemperatures.Dispose();

                    if (this.panelRefresh != null)
                        this.panelRefresh.Dispose();
                }

                this.disposed = true;
            }

            base.Dispose(disposing); 
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCpuTemp0 = new PopupDialogLib.PTransLabelV2();
            this.btnRefresh = new PopupDialogLib.PTransTextButtonV2();
            this.tlCpuTemperatures = new PopupDialogLib.PTransTableLayoutPanel();
            this.panelRefresh = new PopupDialogLib.PTransPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            this.tlCpuTemperatures.SuspendLayout();
            this.panelRefresh.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point( 300, 200 );
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point( 262, 200 );
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this.buttonCancel.Size = new System.Drawing.Size(32, 35);
            this.buttonCancel.Visible = false;
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point( 261, 245 );
            this.buttonUndo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
            this.buttonUndo.Size = new System.Drawing.Size(33, 35);
            this.buttonUndo.Visible = false;    // Disabled for this dialog
            // 
            // transLabelHeader
            // 
            this.transLabelHeader.Location = new System.Drawing.Point(0, 18);
            this.transLabelHeader.Size = new System.Drawing.Size(389, 40);
            // 
            // lblCpuTemp0
            // 
            this.lblCpuTemp0._AutoAdjustFontSize = false;
            this.lblCpuTemp0._BackgroundMode = PopupDialogLib.BackgroundMode.Flat;
            this.lblCpuTemp0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblCpuTemp0._LineSkip_em = 0.1F;
            this.lblCpuTemp0._MinFontSize_points = 8F;
            this.lblCpuTemp0._PinTextLayout = false;
            this.lblCpuTemp0._ShowBorderOutline = PopupDialogLib.ShowMode.DoNot;
            this.lblCpuTemp0._ShowText = PopupDialogLib.ShowMode.Always;
            this.lblCpuTemp0._ShowTextOutline = PopupDialogLib.ShowMode.DoNot;
            this.lblCpuTemp0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblCpuTemp0.AutoSize = true;
            this.lblCpuTemp0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCpuTemp0.Location = new System.Drawing.Point( 3, 3 );
            this.lblCpuTemp0.Name = "lblCpuTemp0";
            this.lblCpuTemp0.Size = new System.Drawing.Size( 103, 14 );
            this.lblCpuTemp0.TabIndex = 0;
            this.lblCpuTemp0.TabStop = false;
            this.lblCpuTemp0.Text = "lblCpuTemp0";
            this.lblCpuTemp0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRefresh
            // 
            this.btnRefresh._BackgroundMode = PopupDialogLib.BackgroundMode.Flat;
            this.btnRefresh._Behavior = PopupDialogLib.ButtonBehavior.AutoReset;
            this.btnRefresh._IsPressed = false;
            this.btnRefresh._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnRefresh._UnpressedText = "btnRefresh";
            this.btnRefresh._UserPaint = false;
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRefresh.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.Location = new System.Drawing.Point( 0, 3 );
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnRefresh.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(14);
            this.btnRefresh.Size = new System.Drawing.Size( 141, 47 );
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Click += new System.EventHandler(this.Event_btnRefresh_Click);
            // 
            // tlCpuTemperatures
            // 
            this.tlCpuTemperatures._BackgroundMode = PopupDialogLib.BackgroundMode.Flat;
            this.tlCpuTemperatures.AutoSize = true;
            this.tlCpuTemperatures.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlCpuTemperatures.ColumnCount = 1;
            this.tlCpuTemperatures.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlCpuTemperatures.Controls.Add(this.lblCpuTemp0, 0, 0);
            this.tlCpuTemperatures.Location = new System.Drawing.Point( 46, 73 );
            this.tlCpuTemperatures.Margin = new System.Windows.Forms.Padding(46, 3, 49, 30);
            this.tlCpuTemperatures.Name = "tlCpuTemperatures";
            this.tlCpuTemperatures.RowCount = 1;
            this.tlCpuTemperatures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlCpuTemperatures.Size = new System.Drawing.Size( 109, 20 );
            this.tlCpuTemperatures.TabIndex = 6;
            // 
            // panelRefresh
            // 
            this.panelRefresh._BackgroundMode = PopupDialogLib.BackgroundMode.Flat;
            this.panelRefresh.AutoSize = true;
            this.panelRefresh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelRefresh.Controls.Add(this.btnRefresh);
            this.panelRefresh.Location = new System.Drawing.Point( 191, 92 );
            this.panelRefresh.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.panelRefresh.Name = "panelRefresh";
            this.panelRefresh.Size = new System.Drawing.Size( 141, 50 );
            this.panelRefresh.TabIndex = 21;
            // 
            // FormCPUTemperature
            // 
            this._PreventMoveButtons = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.panelRefresh);
            this.Controls.Add(this.tlCpuTemperatures);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "FormCPUTemperature";
            this.Text = "`CPU Core Temperatures";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.tlCpuTemperatures, 0);
            this.Controls.SetChildIndex(this.panelRefresh, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            this.tlCpuTemperatures.ResumeLayout(false);
            this.tlCpuTemperatures.PerformLayout();
            this.panelRefresh.ResumeLayout(false);
            this.panelRefresh.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        private PopupDialogLib.PTransLabelV2 lblCpuTemp0;

        private PopupDialogLib.PTransTextButtonV2 btnRefresh;
        private PopupDialogLib.PTransTableLayoutPanel tlCpuTemperatures;
        private PopupDialogLib.PTransPanel panelRefresh;
        private readonly PopupDialogLib.PTransLabelV2[] m_lblsCpuTemp;
        private readonly System.Windows.Forms.Control[,] m_controlTable;
        private readonly bool m_isSimulated;

        private readonly int m_nSimulated = 16;
    }
}
