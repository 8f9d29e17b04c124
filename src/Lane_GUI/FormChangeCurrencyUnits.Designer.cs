namespace Lane_GUI
{
    partial class FormChangeCurrencyUnits
    {
        private System.ComponentModel.IContainer components = null;
        private bool disposed;
        private System.Windows.Forms.ListBox listBoxCurrencyUnit;


        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (listBoxCurrencyUnit != null)
                    {
                        listBoxCurrencyUnit.Dispose();
                    }
                }

                this.disposed = true;
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            listBoxCurrencyUnit = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(transLabelHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point(408, 318);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(508, 318);
            // 
            // buttonUndo
            // 
            buttonUndo.Location = new System.Drawing.Point(308, 318);
            // 
            // transLabelHeader
            // 
            transLabelHeader.Location = new System.Drawing.Point(0, 18);
            transLabelHeader.Size = new System.Drawing.Size(597, 40);

            listBoxCurrencyUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            listBoxCurrencyUnit.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            listBoxCurrencyUnit.FormattingEnabled = true;
            listBoxCurrencyUnit.ItemHeight = 28;
            listBoxCurrencyUnit.Location = new System.Drawing.Point(256, 82);
            listBoxCurrencyUnit.Name = "listBoxCurrencyUnit";
            listBoxCurrencyUnit.Size = new System.Drawing.Size(96, 200);
            listBoxCurrencyUnit.TabIndex = 9;
            // 
            // FormChangeCurrencyUnits
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(608, 418);
            this.Controls.Add(listBoxCurrencyUnit);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormChangeCurrencyUnits";
            this.Text = "`FormChangeCurrencyUnits";
            this.Controls.SetChildIndex(this.transLabelHeader, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(listBoxCurrencyUnit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
