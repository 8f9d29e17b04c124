/*
 * Shows a colour swatch beside a button. The button opens a ColorDialog preset to the current
 * colour, stores the dialog's colour, repaints the swatch and raises ColorChangedEvent. The Color
 * property reads and writes the same field without repainting or raising the event, so code that
 * sets it must invalidate the control itself for the swatch to change.
 */
namespace SolvoTro.IxsaVex.Charting {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Summary description for IxsaVexColorChooserCtrl.
	/// </summary>
	internal class IxsaVexColorChooserCtrl : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Button colorSelectorBtn;
		private System.Windows.Forms.Panel colorPanel;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Stays white until the property or the dialog changes it.
        /// </summary>
        private Color selectedColor = Color.White;
		/// <summary>
		/// Backing delegate for ColorChangedEvent, which is null while nobody is subscribed.
		/// </summary>
		private ColorChangedEventHandler cg;
		public delegate void ColorChangedEventHandler(object sender, System.EventArgs e);

		#region Public Methods and Properties
		/// <summary>
		/// ColorChanged event handler, fires whenever the color is changed
		/// </summary>
		[Browsable(true)]
        public event ColorChangedEventHandler ColorChangedEvent {
			add {
				cg += value;
			}
			remove {
				cg -= value;
			}
		}

		[Browsable(false)]
		public Color Color {
			get {
				return selectedColor;
			}
			set {
				selectedColor = value;
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.colorSelectorBtn = new System.Windows.Forms.Button();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // colorSelectorBtn
            // 
            this.colorSelectorBtn.Location = new System.Drawing.Point(40, 0);
            this.colorSelectorBtn.Name = "colorSelectorBtn";
            this.colorSelectorBtn.Size = new System.Drawing.Size(62, 23);
            this.colorSelectorBtn.TabIndex = 0;
            this.colorSelectorBtn.Text = "Change...";
            this.colorSelectorBtn.Click += new System.EventHandler(this.colorSelectorBtn_Click);
            // 
            // colorPanel
            // 
            this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(32, 23);
            this.colorPanel.TabIndex = 1;
            this.colorPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.colorPanel_Paint);
            // 
            // IxsaVexColorChooserCtrl
            // 
            this.Controls.Add(this.colorPanel);
            this.Controls.Add(this.colorSelectorBtn);
            this.Name = "IxsaVexColorChooserCtrl";
            this.Size = new System.Drawing.Size(102, 24);
            this.ResumeLayout(false);
		}
		#endregion

        public IxsaVexColorChooserCtrl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		private void colorSelectorBtn_Click(object sender, System.EventArgs e) {
			ColorDialog theDialog = new ColorDialog();
			theDialog.Color = selectedColor;
			theDialog.ShowDialog();
			selectedColor = theDialog.Color;

			// Passing true also invalidates colorPanel, whose Paint handler draws the swatch from
			// selectedColor.
			this.Invalidate(true);

			if (cg != null) {
				EventArgs eventArgs = new EventArgs();
				cg(this, eventArgs);
			}
		}

		private void colorPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			using (SolidBrush solidBrush = new SolidBrush(selectedColor)) {
				// colorPanel's Location is never set, so it is (0,0), and this rectangle covers
				// the whole panel in the panel's own coordinates.
				Rectangle theRectangle = new Rectangle(colorPanel.Location, colorPanel.Size);
				e.Graphics.FillRectangle(solidBrush, theRectangle);
			}
		}



	}
}
