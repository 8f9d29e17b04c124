using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Environment
{
   partial class frmGroupTemplate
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
         this.cmdCreate = new Button();
         this.lblGroupDescription = new Label();
         this.txtGroupDescription = new TextBox();
         this.lblGroupName = new Label();
         this.txtGroupName = new TextBox();
         this.lblNameError = new Label();
         this.SuspendLayout();
         // 
         // cmdCreate
         // 
         this.cmdCreate.Enabled = false;
         this.cmdCreate.Location = new Point(266, 133);
         this.cmdCreate.Name = "cmdCreate";
         this.cmdCreate.Size = new Size(143, 24);
         this.cmdCreate.TabIndex = 2;
         this.cmdCreate.Text = "Add to Environment ...";
         this.cmdCreate.UseVisualStyleBackColor = true;
         this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
         // 
         // lblGroupDescription
         // 
         this.lblGroupDescription.AutoSize = true;
         this.lblGroupDescription.Location = new Point(12, 66);
         this.lblGroupDescription.Name = "lblGroupDescription";
         this.lblGroupDescription.Size = new Size(95, 13);
         this.lblGroupDescription.TabIndex = 13;
         this.lblGroupDescription.Text = "Group Description:";
         // 
         // txtGroupDescription
         // 
         this.txtGroupDescription.Location = new Point(108, 63);
         this.txtGroupDescription.Multiline = true;
         this.txtGroupDescription.Name = "txtGroupDescription";
         this.txtGroupDescription.ScrollBars = ScrollBars.Vertical;
         this.txtGroupDescription.Size = new Size(301, 64);
         this.txtGroupDescription.TabIndex = 1;
         this.txtGroupDescription.Text = "Enter Group Description";
         this.txtGroupDescription.TextChanged += new System.EventHandler(this.txtGroupDescription_TextChanged);
         this.txtGroupDescription.KeyPress += new KeyPressEventHandler(this.txtGroupDescription_KeyPress);
         // 
         // lblGroupName
         // 
         this.lblGroupName.AutoSize = true;
         this.lblGroupName.Location = new Point(32, 34);
         this.lblGroupName.Name = "lblGroupName";
         this.lblGroupName.Size = new Size(70, 13);
         this.lblGroupName.TabIndex = 11;
         this.lblGroupName.Text = "Group Name:";
         // 
         // txtGroupName
         // 
         this.txtGroupName.Location = new Point(108, 31);
         this.txtGroupName.Name = "txtGroupName";
         this.txtGroupName.Size = new Size(301, 20);
         this.txtGroupName.TabIndex = 0;
         this.txtGroupName.Text = "Enter Group Name";
         this.txtGroupName.TextChanged += new System.EventHandler(this.txtGroupName_TextChanged);
         // 
         // lblNameError
         // 
         this.lblNameError.AutoSize = true;
         this.lblNameError.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.lblNameError.ForeColor = Color.FromArgb(192, 0, 0);
         this.lblNameError.Location = new Point(105, 9);
         this.lblNameError.Name = "lblNameError";
         this.lblNameError.Size = new Size(79, 13);
         this.lblNameError.TabIndex = 37;
         this.lblNameError.Text = "lblNameError";
         this.lblNameError.Visible = false;
         // 
         // frmGroupTemplate
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.None;
         this.ClientSize = new Size(471, 178);
         this.Controls.Add(this.lblNameError);
         this.Controls.Add(this.cmdCreate);
         this.Controls.Add(this.lblGroupDescription);
         this.Controls.Add(this.txtGroupDescription);
         this.Controls.Add(this.lblGroupName);
         this.Controls.Add(this.txtGroupName);
         this.Name = "frmGroupTemplate";
         this.Text = "frmGroupTemplate";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private Button cmdCreate;
      private Label lblGroupDescription;
      private TextBox txtGroupDescription;
      private Label lblGroupName;
      private TextBox txtGroupName;
      private Label lblNameError;
   }
}
