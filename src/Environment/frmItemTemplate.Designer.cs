using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Environment
{
   partial class frmItemTemplate
   {
      private IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.panelDefault = new Panel();
         this.txtDefaultDouble = new TextBox();
         this.txtDefaultString = new TextBox();
         this.txtDefaultInt = new TextBox();
         this.cmbDefaultBool = new ComboBox();
         this.lblItemDefault = new Label();
         this.cmbItemType = new ComboBox();
         this.lblType = new Label();
         this.lblItemName = new Label();
         this.txtItemName = new TextBox();
         this.cmbGroup = new ComboBox();
         this.cmdCreate = new Button();
         this.lblItemDescription = new Label();
         this.txtItemDescription = new TextBox();
         this.lblGroupName = new Label();
         this.cmdNewGroup = new Button();
         this.lblValueError = new Label();
         this.lblNameError = new Label();
         this.panelDefault.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelDefault
         // 
         this.panelDefault.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.panelDefault.Controls.Add(this.txtDefaultDouble);
         this.panelDefault.Controls.Add(this.txtDefaultString);
         this.panelDefault.Controls.Add(this.txtDefaultInt);
         this.panelDefault.Controls.Add(this.cmbDefaultBool);
         this.panelDefault.Location = new Point(131, 99);
         this.panelDefault.Name = "panelDefault";
         this.panelDefault.Size = new Size(542, 41);
         this.panelDefault.TabIndex = 3;
         // 
         // txtDefaultDouble
         // 
         this.txtDefaultDouble.Location = new Point(219, 8);
         this.txtDefaultDouble.Name = "txtDefaultDouble";
         this.txtDefaultDouble.Size = new Size(100, 20);
         this.txtDefaultDouble.TabIndex = 2;
         this.txtDefaultDouble.Text = "(default double)";
         this.txtDefaultDouble.TextAlign = HorizontalAlignment.Right;
         this.txtDefaultDouble.TextChanged += new EventHandler(this.txtDefaultDouble_TextChanged);
         // 
         // txtDefaultString
         // 
         this.txtDefaultString.Location = new Point(325, 8);
         this.txtDefaultString.Name = "txtDefaultString";
         this.txtDefaultString.Size = new Size(208, 20);
         this.txtDefaultString.TabIndex = 3;
         this.txtDefaultString.Text = "(default string)";
         // 
         // txtDefaultInt
         // 
         this.txtDefaultInt.Location = new Point(113, 8);
         this.txtDefaultInt.Name = "txtDefaultInt";
         this.txtDefaultInt.Size = new Size(100, 20);
         this.txtDefaultInt.TabIndex = 1;
         this.txtDefaultInt.Text = "(default int)";
         this.txtDefaultInt.TextAlign = HorizontalAlignment.Right;
         this.txtDefaultInt.TextChanged += new EventHandler(this.txtDefaultInt_TextChanged);
         // 
         // cmbDefaultBool
         // 
         this.cmbDefaultBool.FormattingEnabled = true;
         this.cmbDefaultBool.Location = new Point(3, 8);
         this.cmbDefaultBool.Name = "cmbDefaultBool";
         this.cmbDefaultBool.Size = new Size(104, 21);
         this.cmbDefaultBool.TabIndex = 0;
         this.cmbDefaultBool.Text = "(default bool)";
         // 
         // lblItemDefault
         // 
         this.lblItemDefault.AutoSize = true;
         this.lblItemDefault.Location = new Point(48, 101);
         this.lblItemDefault.Name = "lblItemDefault";
         this.lblItemDefault.Size = new Size(67, 13);
         this.lblItemDefault.TabIndex = 32;
         this.lblItemDefault.Text = "Item Default:";
         // 
         // cmbItemType
         // 
         this.cmbItemType.FormattingEnabled = true;
         this.cmbItemType.Location = new Point(131, 72);
         this.cmbItemType.Name = "cmbItemType";
         this.cmbItemType.Size = new Size(223, 21);
         this.cmbItemType.TabIndex = 2;
         this.cmbItemType.Text = "cmbItemType";
         this.cmbItemType.SelectedIndexChanged += new EventHandler(this.cmbItemType_SelectedIndexChanged);
         // 
         // lblType
         // 
         this.lblType.AutoSize = true;
         this.lblType.Location = new Point(59, 75);
         this.lblType.Name = "lblType";
         this.lblType.Size = new Size(57, 13);
         this.lblType.TabIndex = 31;
         this.lblType.Text = "Item Type:";
         // 
         // lblItemName
         // 
         this.lblItemName.AutoSize = true;
         this.lblItemName.Location = new Point(61, 164);
         this.lblItemName.Name = "lblItemName";
         this.lblItemName.Size = new Size(61, 13);
         this.lblItemName.TabIndex = 30;
         this.lblItemName.Text = "Item Name:";
         // 
         // txtItemName
         // 
         this.txtItemName.Location = new Point(134, 157);
         this.txtItemName.Name = "txtItemName";
         this.txtItemName.Size = new Size(301, 20);
         this.txtItemName.TabIndex = 4;
         this.txtItemName.Text = "Enter Item Name";
         this.txtItemName.TextChanged += new EventHandler(this.txtItemName_TextChanged);
         // 
         // cmbGroup
         // 
         this.cmbGroup.FormattingEnabled = true;
         this.cmbGroup.Location = new Point(132, 27);
         this.cmbGroup.Name = "cmbGroup";
         this.cmbGroup.Size = new Size(222, 21);
         this.cmbGroup.TabIndex = 0;
         this.cmbGroup.Text = "cmbGroup";
         this.cmbGroup.SelectedIndexChanged += new EventHandler(this.cmbGroup_SelectedIndexChanged);
         // 
         // cmdCreate
         // 
         this.cmdCreate.Enabled = false;
         this.cmdCreate.Location = new Point(313, 274);
         this.cmdCreate.Name = "cmdCreate";
         this.cmdCreate.Size = new Size(122, 24);
         this.cmdCreate.TabIndex = 6;
         this.cmdCreate.Text = "Add to Environment ...";
         this.cmdCreate.UseVisualStyleBackColor = true;
         this.cmdCreate.Click += new EventHandler(this.cmdCreate_Click);
         // 
         // lblItemDescription
         // 
         this.lblItemDescription.AutoSize = true;
         this.lblItemDescription.Location = new Point(36, 192);
         this.lblItemDescription.Name = "lblItemDescription";
         this.lblItemDescription.Size = new Size(86, 13);
         this.lblItemDescription.TabIndex = 29;
         this.lblItemDescription.Text = "Item Description:";
         // 
         // txtItemDescription
         // 
         this.txtItemDescription.Location = new Point(134, 192);
         this.txtItemDescription.Multiline = true;
         this.txtItemDescription.Name = "txtItemDescription";
         this.txtItemDescription.ScrollBars = ScrollBars.Vertical;
         this.txtItemDescription.Size = new Size(301, 64);
         this.txtItemDescription.TabIndex = 5;
         this.txtItemDescription.Text = "Enter Item Description";
         this.txtItemDescription.TextChanged += new EventHandler(this.txtItemDescription_TextChanged);
         this.txtItemDescription.KeyPress += new KeyPressEventHandler(this.txtItemDescription_KeyPress);
         // 
         // lblGroupName
         // 
         this.lblGroupName.AutoSize = true;
         this.lblGroupName.Location = new Point(87, 27);
         this.lblGroupName.Name = "lblGroupName";
         this.lblGroupName.Size = new Size(39, 13);
         this.lblGroupName.TabIndex = 28;
         this.lblGroupName.Text = "Group:";
         // 
         // cmdNewGroup
         // 
         this.cmdNewGroup.AutoSize = true;
         this.cmdNewGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.cmdNewGroup.Location = new Point(360, 27);
         this.cmdNewGroup.Name = "cmdNewGroup";
         this.cmdNewGroup.Size = new Size(51, 23);
         this.cmdNewGroup.TabIndex = 1;
         this.cmdNewGroup.Text = "New ...";
         this.cmdNewGroup.UseVisualStyleBackColor = true;
         this.cmdNewGroup.Click += new EventHandler(this.cmdNewGroup_Click);
         // 
         // lblValueError
         // 
         this.lblValueError.AutoSize = true;
         this.lblValueError.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.lblValueError.ForeColor = Color.FromArgb(192, 0, 0);
         this.lblValueError.Location = new Point(371, 75);
         this.lblValueError.Name = "lblValueError";
         this.lblValueError.Size = new Size(79, 13);
         this.lblValueError.TabIndex = 35;
         this.lblValueError.Text = "lblValueError";
         this.lblValueError.Visible = false;
         // 
         // lblNameError
         // 
         this.lblNameError.AutoSize = true;
         this.lblNameError.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.lblNameError.ForeColor = Color.FromArgb(192, 0, 0);
         this.lblNameError.Location = new Point(134, 141);
         this.lblNameError.Name = "lblNameError";
         this.lblNameError.Size = new Size(79, 13);
         this.lblNameError.TabIndex = 36;
         this.lblNameError.Text = "lblNameError";
         this.lblNameError.Visible = false;
         // 
         // frmItemTemplate
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.None;
         this.ClientSize = new Size(838, 331);
         this.Controls.Add(this.lblNameError);
         this.Controls.Add(this.lblValueError);
         this.Controls.Add(this.cmdNewGroup);
         this.Controls.Add(this.panelDefault);
         this.Controls.Add(this.lblItemDefault);
         this.Controls.Add(this.cmbItemType);
         this.Controls.Add(this.lblType);
         this.Controls.Add(this.lblItemName);
         this.Controls.Add(this.txtItemName);
         this.Controls.Add(this.cmbGroup);
         this.Controls.Add(this.cmdCreate);
         this.Controls.Add(this.lblItemDescription);
         this.Controls.Add(this.txtItemDescription);
         this.Controls.Add(this.lblGroupName);
         this.Name = "frmItemTemplate";
         this.Text = "frmItemTemplate2";
         this.panelDefault.ResumeLayout(false);
         this.panelDefault.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private Panel panelDefault;
      private TextBox txtDefaultString;
      private TextBox txtDefaultInt;
      private ComboBox cmbDefaultBool;
      private Label lblItemDefault;
      private ComboBox cmbItemType;
      private Label lblType;
      private Label lblItemName;
      private TextBox txtItemName;
      private ComboBox cmbGroup;
      private Button cmdCreate;
      private Label lblItemDescription;
      private TextBox txtItemDescription;
      private Label lblGroupName;
      private TextBox txtDefaultDouble;
      private Button cmdNewGroup;
      private Label lblValueError;
      private Label lblNameError;
   }
}
