namespace RegionOfInterestLib
{
    partial class RectangleEditorControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            // 
            // RectangleEditorControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "RectangleEditorControl";
            this.Size = new System.Drawing.Size(320, 240);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RectangleEditorControl_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RectangleEditorControl_MouseDown);
            this.MouseLeave += new System.EventHandler(this.RectangleEditorControl_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RectangleEditorControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RectangleEditorControl_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
