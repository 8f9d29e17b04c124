/*
 * Holds the designer-built part of the wizard: the hidden panel host, the language button with its
 * images, their layout, and disposal of designer components.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Misc.GUI;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;

namespace SupportPackaging {
  public partial class FormSupportWizard : ResizableWizardBase {
    private IContainer components =  null;

    /// <summary>
    /// Designer components are released only when disposing is true.
    /// </summary>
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
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSupportWizard));
      this.ucSupportWizardPanels = new SupportPackaging.ucSupportWizardPanels();
      this.btnWorld = new PopupDialogLib.PCommonControls.PButton();
      this.SuspendLayout();
      // 
      // ucSupportWizardPanels
      // 
      this.ucSupportWizardPanels._ConfigurationValid = true;
      this.ucSupportWizardPanels.BackColor = System.Drawing.Color.Transparent;
      this.ucSupportWizardPanels.HidePanelLabels = false;
      this.ucSupportWizardPanels.Location = new System.Drawing.Point(393, 305);
      this.ucSupportWizardPanels.Name = "ucSupportWizardPanels";
      this.ucSupportWizardPanels.Padding = new System.Windows.Forms.Padding(1);
      this.ucSupportWizardPanels.Size = new System.Drawing.Size(589, 440);
      this.ucSupportWizardPanels.TabIndex = 6;
      this.ucSupportWizardPanels.Visible = false;
      // 
      // btnWorld
      // 
      this.btnWorld._BackgroundImage_Disabled = IntellispecResources.PoolIcon.ChangeLanguage_Disabled;
      this.btnWorld._BackgroundImage_Pressed = IntellispecResources.PoolIcon.ChangeLanguage_Pressed;
      this.btnWorld._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.ChangeLanguage_Unpressed;
      this.btnWorld._BackgroundMode = ((PopupDialogLib.BackgroundMode)(1));
      this.btnWorld._ButtonState = ((PopupDialogLib.PCommonControls.PButton.ButtonState)(0));
      this.btnWorld._DesignDisplay = ((PopupDialogLib.PCommonControls.PButton.ButtonState)(0));
      this.btnWorld._OperationMode = ((PopupDialogLib.PCommonControls.PButton.OperationMode)(0));
      this.btnWorld.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWorld.BackgroundImage")));
      this.btnWorld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnWorld.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnWorld.Location = new System.Drawing.Point(1544, 946);
      this.btnWorld.Name = "btnWorld";
      this.btnWorld.Size = new System.Drawing.Size(89, 89);
      this.btnWorld.TabIndex = 7;
      this.btnWorld.Visible = false;
      this.btnWorld.Click += new System.EventHandler(this.Event_btnWorld_Click);
      // 
      // FormSupportWizard
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1843, 1047);
      this.Controls.Add(this.btnWorld);
      this.Controls.Add(this.ucSupportWizardPanels);
      this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "FormSupportWizard";
      this.Text = "FormSupportWizard";
      this.Controls.SetChildIndex(this.transButtonOK, 0);
      this.Controls.SetChildIndex(this.transButtonCancel, 0);
      this.Controls.SetChildIndex(this.ucSupportWizardPanels, 0);
      this.Controls.SetChildIndex(this.btnWorld, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private SupportPackaging.ucSupportWizardPanels ucSupportWizardPanels;
    private PopupDialogLib.PCommonControls.PButton btnWorld;
  }
}
