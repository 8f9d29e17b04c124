namespace PopupDialogLib
{
    partial class PopupDialogBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDialogBase));
            this.transLabelHeader = new PTransLabelV2();
            this.buttonCancel = new PTransCancelButton();
            this.buttonOK = new PTransOKButton();
            this.buttonUndo = new PTransUndoButton();
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).BeginInit();
            this.SuspendLayout();
            this.transLabelHeader._AutoAdjustFontSize = true;
            this.transLabelHeader._LineSkip_em = 0.1F;
            this.transLabelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transLabelHeader.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transLabelHeader.ForeColor = System.Drawing.Color.Black;
            this.transLabelHeader.Location = new System.Drawing.Point(12, 18);
            this.transLabelHeader.MinimumSize = new System.Drawing.Size(100, 40);
            this.transLabelHeader.Name = "transLabelHeader";
            this.transLabelHeader.Padding = new System.Windows.Forms.Padding(25, 0, 25, 0);
            this.transLabelHeader.Size = new System.Drawing.Size(1107, 40);
            this.transLabelHeader.TabIndex = 2;
            this.transLabelHeader.TabStop = false;
            this.transLabelHeader.Text = "`Title";
            this.transLabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.transLabelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.transLabelHeader_MouseMove);
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DisabledImage = global::PopupDialogLib.Properties.Resources.CancelDisabled;
            this.buttonCancel.HoldDown = false;
            this.buttonCancel.IsPressed = false;
            this.buttonCancel.Location = new System.Drawing.Point(160, 77);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.PressedImage = global::PopupDialogLib.Properties.Resources.CancelPressed;
            this.buttonCancel.Size = new System.Drawing.Size(89, 89);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.UnpressedImage = global::PopupDialogLib.Properties.Resources.Cancel;
            this.buttonCancel.ButtonPressed += new System.EventHandler(this.OnCancel);
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.DisabledImage = global::PopupDialogLib.Properties.Resources.OkayDisabled;
            this.buttonOK.HoldDown = false;
            this.buttonOK.IsPressed = false;
            this.buttonOK.Location = new System.Drawing.Point(29, 77);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.PressedImage = global::PopupDialogLib.Properties.Resources.OkayPressed;
            this.buttonOK.Size = new System.Drawing.Size(89, 89);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.UnpressedImage = global::PopupDialogLib.Properties.Resources.Okay;
            this.buttonOK.ButtonPressed += new System.EventHandler(this.OnOK);
            this.buttonUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.BackgroundImage")));
            this.buttonUndo.DisabledImage = global::PopupDialogLib.Properties.Resources.UndoDisabled;
            this.buttonUndo.HoldDown = false;
            this.buttonUndo.IsPressed = false;
            this.buttonUndo.Location = new System.Drawing.Point(538, 712);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.PressedImage = global::PopupDialogLib.Properties.Resources.UndoPressed;
            this.buttonUndo.Size = new System.Drawing.Size(89, 89);
            this.buttonUndo.TabIndex = 0;
            this.buttonUndo.UnpressedImage = global::PopupDialogLib.Properties.Resources.undo;
            this.buttonUndo.ButtonPressed += new System.EventHandler(this.OnUndo);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1131, DialogHeight);
            this.ControlBox = false;
            this.Controls.Add(this.transLabelHeader);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonUndo);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupDialogBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "`RightSidePopupForm";
            this.ClientSizeChanged += new System.EventHandler(this.PopupDialogBase_ClientSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.transLabelHeader)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        protected PTransOKButton buttonOK;
        protected PTransCancelButton buttonCancel;
        protected PTransUndoButton buttonUndo;
        protected PTransLabelV2 transLabelHeader;
    }
}
