namespace TreeViewLib {
    partial class FormParameterInfo {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblModifiedBy = new System.Windows.Forms.Label();
            this.lblWhenModifiedTitle = new System.Windows.Forms.Label();
            this.lblCurrentValueTitle = new System.Windows.Forms.Label();
            this.lblPreviousValueTitle = new System.Windows.Forms.Label();
            this.lblModifiedByTitle = new System.Windows.Forms.Label();
            this.lblWhenModified = new System.Windows.Forms.Label();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            this.lblPreviousValue = new System.Windows.Forms.Label();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblParameterTitle = new System.Windows.Forms.Label();
            this.lblParameter = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblModifiedBy
            // 
            this.lblModifiedBy.AutoSize = true;
            this.lblModifiedBy.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifiedBy.ForeColor = System.Drawing.Color.Blue;
            this.lblModifiedBy.Location = new System.Drawing.Point(149, 48);
            this.lblModifiedBy.Name = "lblModifiedBy";
            this.lblModifiedBy.Size = new System.Drawing.Size(62, 21);
            this.lblModifiedBy.TabIndex = 4;
            this.lblModifiedBy.Text = "`WHO?";
            // 
            // lblWhenModifiedTitle
            // 
            this.lblWhenModifiedTitle.AutoSize = true;
            this.lblWhenModifiedTitle.Location = new System.Drawing.Point(10, 83);
            this.lblWhenModifiedTitle.Name = "lblWhenModifiedTitle";
            this.lblWhenModifiedTitle.Size = new System.Drawing.Size(98, 21);
            this.lblWhenModifiedTitle.TabIndex = 5;
            this.lblWhenModifiedTitle.Text = "`Modified On:";
            // 
            // lblCurrentValueTitle
            // 
            this.lblCurrentValueTitle.AutoSize = true;
            this.lblCurrentValueTitle.Location = new System.Drawing.Point(10, 117);
            this.lblCurrentValueTitle.Name = "lblCurrentValueTitle";
            this.lblCurrentValueTitle.Size = new System.Drawing.Size(112, 21);
            this.lblCurrentValueTitle.TabIndex = 6;
            this.lblCurrentValueTitle.Text = "`Current Value:";
            // 
            // lblPreviousValueTitle
            // 
            this.lblPreviousValueTitle.AutoSize = true;
            this.lblPreviousValueTitle.Location = new System.Drawing.Point(10, 154);
            this.lblPreviousValueTitle.Name = "lblPreviousValueTitle";
            this.lblPreviousValueTitle.Size = new System.Drawing.Size(121, 21);
            this.lblPreviousValueTitle.TabIndex = 7;
            this.lblPreviousValueTitle.Text = "`Previous Value:";
            // 
            // lblModifiedByTitle
            // 
            this.lblModifiedByTitle.AutoSize = true;
            this.lblModifiedByTitle.Location = new System.Drawing.Point(12, 48);
            this.lblModifiedByTitle.Name = "lblModifiedByTitle";
            this.lblModifiedByTitle.Size = new System.Drawing.Size(96, 21);
            this.lblModifiedByTitle.TabIndex = 8;
            this.lblModifiedByTitle.Text = "`Modified By:";
            // 
            // lblWhenModified
            // 
            this.lblWhenModified.AutoSize = true;
            this.lblWhenModified.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWhenModified.ForeColor = System.Drawing.Color.Blue;
            this.lblWhenModified.Location = new System.Drawing.Point(149, 83);
            this.lblWhenModified.Name = "lblWhenModified";
            this.lblWhenModified.Size = new System.Drawing.Size(74, 21);
            this.lblWhenModified.TabIndex = 9;
            this.lblWhenModified.Text = "`WHEN?";
            // 
            // lblCurrentValue
            // 
            this.lblCurrentValue.AutoSize = true;
            this.lblCurrentValue.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentValue.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblCurrentValue.Location = new System.Drawing.Point(149, 117);
            this.lblCurrentValue.Name = "lblCurrentValue";
            this.lblCurrentValue.Size = new System.Drawing.Size(72, 21);
            this.lblCurrentValue.TabIndex = 10;
            this.lblCurrentValue.Text = "`WHAT?";
            // 
            // lblPreviousValue
            // 
            this.lblPreviousValue.AutoSize = true;
            this.lblPreviousValue.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviousValue.ForeColor = System.Drawing.Color.Red;
            this.lblPreviousValue.Location = new System.Drawing.Point(149, 154);
            this.lblPreviousValue.Name = "lblPreviousValue";
            this.lblPreviousValue.Size = new System.Drawing.Size(93, 21);
            this.lblPreviousValue.TabIndex = 11;
            this.lblPreviousValue.Text = "`BEFORE?";
            // 
            // btnUndo
            // 
            this.btnUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUndo.BackgroundImage = ((System.Drawing.Image)(IntellispecResources.Resources.GlobalImageResourcesBase.undo));
            this.btnUndo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUndo.Location = new System.Drawing.Point(274, 185);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(48, 48);
            this.btnUndo.TabIndex = 12;
            this.btnUndo.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(IntellispecResources.Resources.GlobalImageResourcesBase.smallfail));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.Location = new System.Drawing.Point(339, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 48);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblParameterTitle
            // 
            this.lblParameterTitle.AutoSize = true;
            this.lblParameterTitle.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParameterTitle.Location = new System.Drawing.Point(12, 9);
            this.lblParameterTitle.Name = "lblParameterTitle";
            this.lblParameterTitle.Size = new System.Drawing.Size(98, 21);
            this.lblParameterTitle.TabIndex = 13;
            this.lblParameterTitle.Text = "`Parameter:";
            // 
            // lblParameter
            // 
            this.lblParameter.AutoSize = true;
            this.lblParameter.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParameter.ForeColor = System.Drawing.Color.Blue;
            this.lblParameter.Location = new System.Drawing.Point(149, 9);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(103, 21);
            this.lblParameter.TabIndex = 14;
            this.lblParameter.Text = "`Parameter?";
            // 
            // FormParameterInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 245);
            this.ControlBox = false;
            this.Controls.Add(this.lblParameter);
            this.Controls.Add(this.lblParameterTitle);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.lblPreviousValue);
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.lblWhenModified);
            this.Controls.Add(this.lblModifiedByTitle);
            this.Controls.Add(this.lblPreviousValueTitle);
            this.Controls.Add(this.lblCurrentValueTitle);
            this.Controls.Add(this.lblWhenModifiedTitle);
            this.Controls.Add(this.lblModifiedBy);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormParameterInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "`Parameter Information";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblModifiedBy;
        private System.Windows.Forms.Label lblWhenModifiedTitle;
        private System.Windows.Forms.Label lblCurrentValueTitle;
        private System.Windows.Forms.Label lblPreviousValueTitle;
        private System.Windows.Forms.Label lblModifiedByTitle;
        private System.Windows.Forms.Label lblWhenModified;
        private System.Windows.Forms.Label lblCurrentValue;
        private System.Windows.Forms.Label lblPreviousValue;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Label lblParameterTitle;
        private System.Windows.Forms.Label lblParameter;
    }
}
