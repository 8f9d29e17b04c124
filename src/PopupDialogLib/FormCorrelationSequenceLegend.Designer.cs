namespace PopupDialogLib
{
    partial class FormCorrelationSequenceLegend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCorrelationSequenceLegend));
            this.picAnnotatedGraph = new System.Windows.Forms.PictureBox();
            this.ucTTLegend = new ucTableText();
            ((System.ComponentModel.ISupportInitialize)(this.picAnnotatedGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // picAnnotatedGraph
            // 
            this.picAnnotatedGraph.Image = ((System.Drawing.Image)(resources.GetObject("picAnnotatedGraph.Image")));
            this.picAnnotatedGraph.Location = new System.Drawing.Point(23, 17);
            this.picAnnotatedGraph.Margin = new System.Windows.Forms.Padding(23, 3, 25, 0);
            this.picAnnotatedGraph.Name = "picAnnotatedGraph";
            this.picAnnotatedGraph.Size = new System.Drawing.Size(866, 114);
            this.picAnnotatedGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAnnotatedGraph.TabIndex = 5;
            this.picAnnotatedGraph.TabStop = false;
            // 
            // ucTTLegend
            // 
            this.ucTTLegend._CreateSuspended = default(Misc.GUI.SuspendedCreationMode);
            this.ucTTLegend._ShowBorder = ShowMode.DesignerOnly;
            this.ucTTLegend._ShowTestText = ShowMode.DontShow;
            this.ucTTLegend.AutoSize = true;
            this.ucTTLegend.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucTTLegend.Location = new System.Drawing.Point(23, 146);
            this.ucTTLegend.Margin = new System.Windows.Forms.Padding(3, 3, 23, 23);
            this.ucTTLegend.MinimumSize = new System.Drawing.Size(50, 40);
            this.ucTTLegend.Name = "ucTTLegend";
            this.ucTTLegend.Size = new System.Drawing.Size(50, 40);
            this.ucTTLegend.TabIndex = 6;
            // 
            // FormCorrelationSequenceLegend
            // 
            this.ClientSize = new System.Drawing.Size(914, 216);
            this.Controls.Add(this.ucTTLegend);
            this.Controls.Add(this.picAnnotatedGraph);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormCorrelationSequenceLegend";
            this.Text = "FormCorrelationSequenceLegend";
            ((System.ComponentModel.ISupportInitialize)(this.picAnnotatedGraph)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picAnnotatedGraph;
        private ucTableText ucTTLegend;
    }
}
