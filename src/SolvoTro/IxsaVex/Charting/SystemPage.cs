/*
 * A tab page in a property sheet that lets the user print the chart, export it as an image, save
 * or load a template, and open a tips link. InitPage has to run before any button is used, because
 * every handler works on the chart it stores. Printing builds a landscape PrintDocument whose page
 * handler draws the chart. Export turns the chosen file-dialog filter into an ImageFormat and
 * remembers that choice for the next export. The template buttons open a TemplateDialog in save or
 * load mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary> Summary description for SystemPage.
	/// </summary>
	public class SystemPage :  System.Windows.Forms.TabPage, IPropertyPage
	{
		private System.Windows.Forms.Button saveTemplateBtn;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button printBtn;
		private System.Windows.Forms.Button exportImageBtn;
		private System.Windows.Forms.LinkLabel advancedTipsLink;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button loadTemplateBtn;

		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

		internal IxsaVexPropertySheet propSheet;
		/// <summary>
		/// Set only by InitPage; the print, export and template handlers all dereference it.
		/// </summary>
		internal Chart chart = null;
		internal bool initializingPage = false;

		/// <summary>
		/// A 1-based filter index into the export dialog's list, where 7 is the Png entry, which
		/// matches the default format below. It is overwritten after each accepted export, so the
		/// dialog reopens on the last choice.
		/// </summary>
		private int exportFileExtIndex = 7;
		private ImageFormat exportFileExtType = ImageFormat.Png;
		private string exportFilename = "";

		public SystemPage()
		{

			InitializeComponent();

			this.Text = "System";


		}

		public void InitPage(Chart c, IxsaVexPropertySheet sheet)
		{

			this.chart = c;
			this.propSheet = sheet;

			initializingPage = true;

			// Makes 13 characters starting at offset 14 clickable, which is "Advanced Tips" after
			// "Click on this ". The link data is what the click handler later starts.
			advancedTipsLink.Links.Add(14, 13, "http://www.chartvendor.example/dotnet/advancedtips.aspx");

			initializingPage = false;
		}


		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.printBtn = new System.Windows.Forms.Button();
			this.exportImageBtn = new System.Windows.Forms.Button();
			this.saveTemplateBtn = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.loadTemplateBtn = new System.Windows.Forms.Button();
			this.advancedTipsLink = new System.Windows.Forms.LinkLabel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// printBtn
			// 
			this.printBtn.Location = new System.Drawing.Point(36, 44);
			this.printBtn.Name = "printBtn";
			this.printBtn.Size = new System.Drawing.Size(88, 23);
			this.printBtn.TabIndex = 3;
			this.printBtn.Text = "&Print Chart...";
			this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
			// 
			// exportImageBtn
			// 
			this.exportImageBtn.Location = new System.Drawing.Point(36, 116);
			this.exportImageBtn.Name = "exportImageBtn";
			this.exportImageBtn.Size = new System.Drawing.Size(88, 23);
			this.exportImageBtn.TabIndex = 10;
			this.exportImageBtn.Text = "&Export Image...";
			this.exportImageBtn.Click += new System.EventHandler(this.exportImageBtn_Click);
			// 
			// saveTemplateBtn
			// 
			this.saveTemplateBtn.Location = new System.Drawing.Point(16, 24);
			this.saveTemplateBtn.Name = "saveTemplateBtn";
			this.saveTemplateBtn.Size = new System.Drawing.Size(108, 23);
			this.saveTemplateBtn.TabIndex = 15;
			this.saveTemplateBtn.Text = "&Save Template...";
			this.saveTemplateBtn.Click += new System.EventHandler(this.saveTemplateBtn_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(20, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(420, 56);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Print:";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(20, 92);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(420, 60);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Export:";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.loadTemplateBtn,
																					this.saveTemplateBtn});
			this.groupBox3.Location = new System.Drawing.Point(20, 164);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(420, 60);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Template:";
			// 
			// loadTemplateBtn
			// 
			this.loadTemplateBtn.Location = new System.Drawing.Point(136, 24);
			this.loadTemplateBtn.Name = "loadTemplateBtn";
			this.loadTemplateBtn.Size = new System.Drawing.Size(108, 23);
			this.loadTemplateBtn.TabIndex = 16;
			this.loadTemplateBtn.Text = "&Load Template...";
			this.loadTemplateBtn.Click += new System.EventHandler(this.loadTemplateBtn_Click_1);
			// 
			// advancedTipsLink
			// 
			this.advancedTipsLink.Location = new System.Drawing.Point(32, 260);
			this.advancedTipsLink.Name = "advancedTipsLink";
			this.advancedTipsLink.Size = new System.Drawing.Size(396, 32);
			this.advancedTipsLink.TabIndex = 21;
			this.advancedTipsLink.TabStop = true;
			this.advancedTipsLink.Text = "Click on this Advanced Tips link to view up to date information on the chart\'s mo" +
				"re advanced features.";
			this.advancedTipsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.advancedTipsLink_LinkClicked);
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(20, 236);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(420, 68);
			this.groupBox4.TabIndex = 20;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Advanced Tips:";
			// 
			// SystemPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.advancedTipsLink,
																		   this.exportImageBtn,
																		   this.printBtn,
																		   this.groupBox1,
																		   this.groupBox3,
																		   this.groupBox2,
																		   this.groupBox4});
			this.Size = new System.Drawing.Size(492, 326);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrintPageEventHandler (System.Object obj, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			chart.Print(ev);
			// The whole chart fits on a single page, so no further PrintPage calls are requested.
			ev.HasMorePages = false;
		}

		private void printBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Drawing.Printing.PrintDocument pdoc = new System.Drawing.Printing.PrintDocument();
				// This is only the default; the dialog shares these settings and the user may
				// change them.
				pdoc.DefaultPageSettings.Landscape = true;
				pdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler (this.PrintPageEventHandler);
				PrintDialog pd = new System.Windows.Forms.PrintDialog();
				pd.Document = pdoc;

				DialogResult res = pd.ShowDialog();
				if(res == System.Windows.Forms.DialogResult.OK)
				{
					// Print raises PrintPage, which calls PrintPageEventHandler above.
					pdoc.Print();
				}
			}
			catch (Exception ex)
			{
				// Any failure in the dialog or in printing is shown to the user instead of being
				// thrown.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void exportImageBtn_Click(object sender, System.EventArgs e)
		{
			// Show the user a save file dialog.
			SaveFileDialog sf = new SaveFileDialog();
			sf.Filter = "Bmp|*.bmp|Emf|*.emf|Exif|*.exif|GIF|*.gif|Ico|*.ico|Jpeg|*.jpeg|Png|*.png|Tiff|*.tiff|Wmf|*.wmf";
			sf.FilterIndex = this.exportFileExtIndex;
			sf.RestoreDirectory = true;

			if(sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.exportFileExtIndex = sf.FilterIndex;
				// The array order mirrors the filter string, and FilterIndex is 1-based, so
				// choosing Jpeg (6) selects element 5, ImageFormat.Jpeg.
				this.exportFileExtType = new ImageFormat[] { ImageFormat.Bmp, ImageFormat.Emf, ImageFormat.Exif, ImageFormat.Gif, ImageFormat.Icon, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Wmf }[sf.FilterIndex - 1];
				this.exportFilename = sf.FileName;
				// The page's Graphics is handed to Export, and the using block disposes it
				// afterwards.
				using(Graphics g = this.CreateGraphics ())
				{
					chart.Export (g, this.exportFilename, this.exportFileExtType);
				}
			}

		}

		private void saveTemplateBtn_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal and its result is not checked.
			TemplateDialog savedlg = new TemplateDialog(this.chart, TemplateDialog.Mode.Save);
			savedlg.ShowDialog();
		}

		private void advancedTipsLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marks the clicked link as visited so it is drawn in the visited colour.
			this.advancedTipsLink.Links[advancedTipsLink.Links.IndexOf(e.Link)].Visited = true;
			// Starts the link data string through the shell.
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

		#region IPropertyPage Members

		public void UpdatePage()
		{

		}

		#endregion
		
		private void loadTemplateBtn_Click_1(object sender, System.EventArgs e)
		{
			TemplateDialog loadDlg = new TemplateDialog(this.chart, TemplateDialog.Mode.Load);
			loadDlg.ShowDialog();
		
		}

	}
}
