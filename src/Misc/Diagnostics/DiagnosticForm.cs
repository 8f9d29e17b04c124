/*
 * Shows two stacked rich text panes of coloured diagnostic text above an "Enable" check box.
 * Callers append to either pane with DisplayText, empty one with ClearText and change the font
 * size of both with SetFontSize. Whenever the form is shown or resized, SizeControls lays the
 * panes and check box out again from the client size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc.Diagnostics
    {
    public class DiagnosticForm : Form
        {
        public DiagnosticForm()
            {
            InitializeComponent();
            }

        void DiagnosticForm_Resize(object sender, EventArgs e)
            {
            SizeControls();
            }

        void DiagnosticForm_Shown(object sender, EventArgs e)
            {
            rtbStat1.BackColor = Color.Black;
            rtbStat2.BackColor = Color.Black;
            rtbStat1.Text = "";
            rtbStat2.Text = "";
            SizeControls();
            DisplayText("123", Color.Green, true, 1);
            Location = new Point(1920, 20);
            SetFontSize(12);
            }

        void SizeControls()
            {
            rtbStat1.Location = new Point(0, 0);
            // Each pane gets half the height left above the check box, using integer division: a
            // 515x342 client area with a 17-pixel check box gives (342-17)/2 = 162, so the second
            // pane starts at 162 and the check box at 325.
            rtbStat1.Size = new Size(ClientSize.Width, (ClientSize.Height - chkControl1.Height) / 2);
            rtbStat2.Location = new Point(0, rtbStat1.Height);
            rtbStat2.Size = new Size(rtbStat1.Width, rtbStat1.Height);
            chkControl1.Location = new Point(0, ClientSize.Height - chkControl1.Height);
            }

        public void DisplayText(string sText, Color color, bool bCR, int Control)
            {
            RichTextBox rtb;

            // Only 1 selects the first pane; every other value, including 0, selects the second.
            if (Control == 1)
                rtb = rtbStat1;
            else
                rtb = rtbStat2;
            // An empty selection at the end makes the colour and the SelectedText assignment act
            // as an append, so the colour must be set before the text is inserted.
            rtb.SelectionStart = rtb.Text.Length;
            rtb.SelectionLength = 0;
            rtb.SelectionColor = color;

            rtb.SelectedText = sText;
            if (bCR)
                rtb.SelectedText = "\n";
            }

        public void SetFontSize(float Size)
            {
            // The form's font family is kept, and one Font instance is shared by both panes.
            Font font = new Font(Font.FontFamily, Size);

            rtbStat1.Font = font;
            rtbStat2.Font = font;
            }

        public void ClearText(int Control)
            {
            RichTextBox rtb;

            if (Control == 1)
                rtb = rtbStat1;
            else
                rtb = rtbStat2;
            rtb.Text = "";

            }
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
            {
            // Designer components are released only on explicit disposal.
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }

            base.Dispose(disposing);
            }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
            {
            this.rtbStat1 = new System.Windows.Forms.RichTextBox();
            this.rtbStat2 = new System.Windows.Forms.RichTextBox();
            this.chkControl1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // rtbStat1
            // 
            this.rtbStat1.Location = new System.Drawing.Point(98, 95);
            this.rtbStat1.Name = "rtbStat1";
            this.rtbStat1.Size = new System.Drawing.Size(100, 96);
            this.rtbStat1.TabIndex = 0;
            this.rtbStat1.Text = "";
            // 
            // rtbStat2
            // 
            this.rtbStat2.Location = new System.Drawing.Point(396, 187);
            this.rtbStat2.Name = "rtbStat2";
            this.rtbStat2.Size = new System.Drawing.Size(100, 96);
            this.rtbStat2.TabIndex = 1;
            this.rtbStat2.Text = "";
            // 
            // chkControl1
            // 
            this.chkControl1.AutoSize = true;
            this.chkControl1.Location = new System.Drawing.Point(-3, 327);
            this.chkControl1.Name = "chkControl1";
            this.chkControl1.Size = new System.Drawing.Size(59, 17);
            this.chkControl1.TabIndex = 2;
            this.chkControl1.Text = "Enable";
            this.chkControl1.UseVisualStyleBackColor = true;
            // 
            // DiagnosticForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 342);
            this.Controls.Add(this.chkControl1);
            this.Controls.Add(this.rtbStat2);
            this.Controls.Add(this.rtbStat1);
            this.Name = "DiagnosticForm";
            this.Text = "DiagnosticForm";
            this.Shown += new System.EventHandler(this.DiagnosticForm_Shown);
            this.Resize += new System.EventHandler(this.DiagnosticForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion
        private RichTextBox rtbStat1;
        private RichTextBox rtbStat2;
        private CheckBox chkControl1;
        }
    }
