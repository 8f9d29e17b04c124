using GUIElementsLib;
using Misc.GUI;
using Selmerix.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib {
    partial class FormImageSave {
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
        }//protected override void Dispose(bool disposing)

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent() {
            this.ucFolderSelector = new PopupDialogLib.ucFolderSelector();
            this.lblSaveWhere = new PopupDialogLib.PTransLabel();
            this.ctrlFilenameWithOSK = new PopupDialogLib.CtrlLabelWithOSK();
            this.lblImageName1 = new PopupDialogLib.PTransLabel();
            this.lblImageName2 = new PopupDialogLib.PTransLabel();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabel();
            this.lblFolderNotFound = new PopupDialogLib.PTransLabel();
            this.SuspendLayout();
            // 
            // ucFolderSelector
            // 
            this.ucFolderSelector._SensorIndex = 0;
            this.ucFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucFolderSelector.Location = new System.Drawing.Point(17, 88);
            this.ucFolderSelector.Name = "ucFolderSelector";
            this.ucFolderSelector.Size = new System.Drawing.Size(578, 56);
            this.ucFolderSelector.TabIndex = 17;
            this.ucFolderSelector.SelectedFolderAvailableChanged += new System.Action<ucFolderSelector>(this.Event_ucFolderSelector_SelectedFolderAvailableChanged);
            this.ucFolderSelector.SelectedFolderChanged += new System.Action<ucFolderSelector, string>(this.Event_ucFolderSelector_SelectedFolderChanged);
            // 
            // lblSaveWhere
            // 
            this.lblSaveWhere._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblSaveWhere.AutoSize = true;
            this.lblSaveWhere.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveWhere.Location = new System.Drawing.Point(12, 60);
            this.lblSaveWhere.Name = "lblSaveWhere";
            this.lblSaveWhere.Size = new System.Drawing.Size(151, 25);
            this.lblSaveWhere.TabIndex = 18;
            this.lblSaveWhere.Text = "`lblSaveWhere";
            // 
            // ctrlFilenameWithOSK
            // 
            this.ctrlFilenameWithOSK._LabelTitle = "OSK_TBD";
            this.ctrlFilenameWithOSK._OSKTitle = "OSK_TBD";
            this.ctrlFilenameWithOSK._UserString = "`userString";
            this.ctrlFilenameWithOSK.Location = new System.Drawing.Point(17, 175);
            this.ctrlFilenameWithOSK.Name = "ctrlFilenameWithOSK";
            this.ctrlFilenameWithOSK.Size = new System.Drawing.Size(671, 56);
            this.ctrlFilenameWithOSK.TabIndex = 25;
            this.ctrlFilenameWithOSK.UserStringChanging += new System.EventHandler<PopupDialogLib.CtrlLabelWithOSK.UserStringChangingEventArgs>(this.Event_ctrlFilenameWithOSK_UserStringChanging);
            this.ctrlFilenameWithOSK.UserStringChanged += new System.Action<PopupDialogLib.CtrlLabelWithOSK, string>(this.Event_ctrlFilenameWithOSK_UserStringChanged);
            // 
            // lblImageName1
            // 
            this.lblImageName1._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblImageName1.AutoSize = true;
            this.lblImageName1.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageName1.Location = new System.Drawing.Point(59, 234);
            this.lblImageName1.Name = "lblImageName1";
            this.lblImageName1.Size = new System.Drawing.Size(168, 25);
            this.lblImageName1.TabIndex = 26;
            this.lblImageName1.Text = "`lblImageName1";
            // 
            // lblImageName2
            // 
            this.lblImageName2._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblImageName2.AutoSize = true;
            this.lblImageName2.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageName2.Location = new System.Drawing.Point(59, 259);
            this.lblImageName2.Name = "lblImageName2";
            this.lblImageName2.Size = new System.Drawing.Size(168, 25);
            this.lblImageName2.TabIndex = 27;
            this.lblImageName2.Text = "`lblImageName2";
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ControlButtons.Cancel;
            this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(617, 296);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(5);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 28;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(250, 19);
            this.lblTitle.MinimumSize = new System.Drawing.Size(200,0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(200, 36);
            this.lblTitle.TabIndex = 29;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFolderNotFound
            // 
            this.lblFolderNotFound._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblFolderNotFound.AutoSize = true;
            this.lblFolderNotFound.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderNotFound.ForeColor = System.Drawing.Color.Red;
            this.lblFolderNotFound.Location = new System.Drawing.Point(51, 135);
            this.lblFolderNotFound.Name = "lblFolderNotFound";
            this.lblFolderNotFound.Size = new System.Drawing.Size(176, 25);
            this.lblFolderNotFound.TabIndex = 30;
            this.lblFolderNotFound.Text = "`lblFolderNotFound";
            this.lblFolderNotFound.Visible = false;
            // 
            // FormImageSave
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(795, 374);
            this.Controls.Add(this.lblFolderNotFound);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblImageName2);
            this.Controls.Add(this.lblImageName1);
            this.Controls.Add(this.ctrlFilenameWithOSK);
            this.Controls.Add(this.lblSaveWhere);
            this.Controls.Add(this.ucFolderSelector);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormImageSave";
            this.Text = "FormImageSave";
            this.ResumeLayout(false);
            this.PerformLayout();
        }//private void InitializeComponent()
        #endregion
        #region Control definitions
        private ucFolderSelector ucFolderSelector;
        private PTransLabel lblSaveWhere;
        private CtrlLabelWithOSK ctrlFilenameWithOSK;
        private PTransLabel lblImageName1;
        private PTransLabel lblImageName2;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabel lblTitle;
        private PTransLabel lblFolderNotFound;
        #endregion //Control definitions
    }//partial class FormImageSave
}//namespace PopupDialogLib
