using System.ComponentModel;

namespace IntellispecResources {
	public partial class frmShowPoolIcons {
		IContainer components;
		System.Windows.Forms.FlowLayoutPanel flow;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.flow = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flow
			// 
			this.flow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.flow.AutoScroll = true;
			this.flow.Location = new System.Drawing.Point(27, 12);
			this.flow.Name = "`flow";
			this.flow.Size = new System.Drawing.Size(423, 356);
			this.flow.TabIndex = 3;
			// 
			// frmShowPoolIcons
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(472, 394);
			this.Controls.Add(this.flow);
			this.MinimumSize = new System.Drawing.Size(240, 180);
			this.Name = "frmShowPoolIcons";
			this.Text = "frmShowPoolIcons";
			this.ResumeLayout(false);

		}
	}
}
