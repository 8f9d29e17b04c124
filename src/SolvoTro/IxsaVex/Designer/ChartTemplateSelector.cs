/*
 * Lists chart template files from a chosen directory, previews each one applied to a throwaway
 * copy of the current chart, and on OK applies the selected template to the real chart. The
 * directory lives in templateDirectory, which is exchanged with a registry key through the
 * GetExtraRegistryData and SetExtraRegistryData overrides and shown in currentDirLabel. Loading
 * the form or choosing a new folder rebuilds the list. Selecting its first entry then triggers the
 * preview path. The edited chart is untouched until OK is confirmed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using SolvoTro.IxsaVex.Charting;
using Microsoft.Win32;
using SolvoTro.GSNet.Designer;

namespace SolvoTro.IxsaVex.Designer
{
	public class ChartTemplateSelector : BaseChartDesigner
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.PictureBox templatePreview;
		private System.Windows.Forms.ListBox templateListbox;
		private System.Windows.Forms.LinkLabel selectTemplateDir;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label currentDirLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Starts empty, so Directory.GetFiles throws in LoadTemplateListBox and the list stays
		/// empty until a directory is read or chosen.
		/// </summary>
		private string templateDirectory = "";

		public ChartTemplateSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ChartTemplateSelector(Chart c)
			:base(c)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		protected override string GetRegistrySectionName()
		{
			return "ChartTemplateSelector";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cancel = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.selectTemplateDir = new System.Windows.Forms.LinkLabel();
			this.templatePreview = new System.Windows.Forms.PictureBox();
			this.templateListbox = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.currentDirLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(164, 8);
			this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 20;
			this.label2.Text = "Selected Template Preview:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 16);
			this.label1.TabIndex = 19;
			this.label1.Text = "Available Templates:";
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(562, 450);
			this.cancel.Name = "cancel";
			this.cancel.TabIndex = 18;
			this.cancel.Text = "Cancel";
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(482, 450);
			this.ok.Name = "ok";
			this.ok.TabIndex = 17;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// selectTemplateDir
			// 
			this.selectTemplateDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.selectTemplateDir.Location = new System.Drawing.Point(8, 456);
			this.selectTemplateDir.Name = "selectTemplateDir";
            this.selectTemplateDir.Size = new System.Drawing.Size(236, 16);
			this.selectTemplateDir.TabIndex = 16;
			this.selectTemplateDir.TabStop = true;
			this.selectTemplateDir.Text = "Click here to select a new template directory.";
			this.selectTemplateDir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectTemplateDir_LinkClicked);
			// 
			// templatePreview
			// 
            this.templatePreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.templatePreview.Location = new System.Drawing.Point(160, 25);
			this.templatePreview.Name = "templatePreview";
            this.templatePreview.Size = new System.Drawing.Size(478, 398);
			this.templatePreview.TabIndex = 15;
			this.templatePreview.TabStop = false;
			// 
			// templateListbox
			// 
			this.templateListbox.IntegralHeight = false;
			this.templateListbox.Location = new System.Drawing.Point(8, 25);
			this.templateListbox.Name = "templateListbox";
            this.templateListbox.Size = new System.Drawing.Size(144, 398);
			this.templateListbox.Sorted = true;
			this.templateListbox.TabIndex = 14;
			this.templateListbox.SelectedIndexChanged += new System.EventHandler(this.templateListbox_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 432);
			this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 21;
			this.label3.Text = "Current Directory:";
			// 
			// currentDirLabel
			// 
			this.currentDirLabel.Location = new System.Drawing.Point(104, 432);
			this.currentDirLabel.Name = "currentDirLabel";
            this.currentDirLabel.Size = new System.Drawing.Size(536, 16);
			this.currentDirLabel.TabIndex = 22;
			// 
			// ChartTemplateSelector
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(646, 480);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.currentDirLabel,
                                                                        this.label3,
                                                                        this.label2,
                                                                        this.label1,
                                                                        this.cancel,
                                                                        this.ok,
                                                                        this.selectTemplateDir,
                                                                        this.templatePreview,
                                                                        this.templateListbox});
			this.Name = "ChartTemplateSelector";
			this.Text = "Chart Template Selector";
			this.Load += new System.EventHandler(this.ChartTemplateSelector_Load);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void GetExtraRegistryData(RegistryKey regKey)
		{
			try
			{
				// A missing value makes GetValue return null, so ToString throws; the catch keeps
				// the previous directory.
				templateDirectory = regKey.GetValue("templateDirectory").ToString();
			}
			catch(Exception )
			{
			}
		}

		protected override void SetExtraRegistryData(RegistryKey regKey)
		{
			try
			{
				regKey.SetValue("templateDirectory",templateDirectory);
			}
			catch(Exception )
			{
			}
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no selection or a No answer nothing changes, yet the dialog still closes
				// with OK because the button's DialogResult is OK.
				if (templateListbox.SelectedItem!=null && DialogResult.Yes == MessageBox.Show("Are you sure you want to overwrite existing chart properties with the properties in the selected template?","Confirmation",MessageBoxButtons.YesNo))
				{
					TemplateItem t = (TemplateItem)templateListbox.SelectedItem;
					Chart.ReadAllChartProperties(t.fullFileName);
					Chart.ApplySeriesDefaultsToAllSeries();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("The selected template could not be applied. The chart properties may have been partly changed.\n\n" + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Resetting to None cancels the OK button's close, so the dialog stays open after
				// a failed apply.
				this.DialogResult = DialogResult.None;
			}
		}

		private void templateListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				if (templateListbox.SelectedItem!=null)
				{
					TemplateItem t = (TemplateItem)templateListbox.SelectedItem;

					//Create the chart to put the preview in a fake chart so it doesn't mess up the original;
					Chart c = new Chart();
					// Matching the preview box size makes the exported bitmap fill it exactly.
					c.Size = templatePreview.Size;

					/// Copy over the original chart.
					MemoryStream ms = new MemoryStream();
					Chart.WriteAllChartProperties(ms);
					// Writing left the position at the end, so a fresh stream over the buffer is
					// needed to read from the start.
					ms = new MemoryStream(ms.GetBuffer());
					c.ReadAllChartProperties(ms);
					ms.Close();

					/// Copy over the original series so that a preview can be seen
					/// even if it has meaningful data associated with it.
					for (int i = 0; i < Chart.SeriesDrawingList.Count; i++)
					{
                        c.AddSeries(Chart.GetSeriesDrawing(i).series);
					}

					/// This try catch is here because some of the templates might
					/// have properties that don't belong to this specific chart.
					/// In this case just show the properties that do fit.
					try
					{
						// The template is applied after the series are added, so the series
						// defaults reach them.
						c.ReadAllChartProperties(t.fullFileName);
						c.ApplySeriesDefaultsToAllSeries();
					}
					catch(Exception )
					{
					}

					Graphics graphics = CreateGraphics();
					// This stream is not closed, since an image made by Image.FromStream needs its
					// stream kept open for its lifetime.
					Stream stream = new MemoryStream();
					c.Export(graphics,stream,ImageFormat.Bmp);
					templatePreview.Image = Image.FromStream(stream);
					graphics.Dispose();
				}	
			}
			catch(Exception )
			{
			}

			// Reached after any failure too, because every exception is caught above.
			Cursor.Current = currentCursor;
		}

		private void selectTemplateDir_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				MyFolderBrowser m = new MyFolderBrowser(templateDirectory);
				if (DialogResult.OK == m.ShowDialog())
				{
					templateDirectory = m.selectedDirectory;
					// The list is reloaded before the label changes, so the label shows the folder
					// even if loading fails.
					LoadTemplateListBox();

					currentDirLabel.Text = templateDirectory;
				}
			}
			catch(Exception )
			{
			}
		}

		private void LoadTemplateListBox()
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				/// clear the list box before showing the new list.
				templateListbox.Items.Clear();

				/// clear the preniew before showing the list.
				templatePreview.Image = null;

				// Only files directly in the folder are scanned. The list box is Sorted, so the
				// order of adding does not matter.
				string [] files = Directory.GetFiles(templateDirectory);
				foreach(string fileName in files)
				{
					if (IsFileValidTemplate(fileName))
					{
						templateListbox.Items.Add(new TemplateItem(fileName));
					}
				}

				if (templateListbox.Items.Count>0)
				{
					// Setting the index raises SelectedIndexChanged, which draws the first
					// template's preview.
					templateListbox.SelectedIndex = 0;
				}
			}
			catch(Exception )
			{
			}
			Cursor.Current = currentCursor;
		}

		private void ChartTemplateSelector_Load(object sender, System.EventArgs e)
		{
			LoadTemplateListBox();
			currentDirLabel.Text = templateDirectory;
		}

        /// <summary>
        /// Ensure that the fileName given is of the correct type.
        /// This function reads the start of the file for an expected header, if it is
        /// not there the method returns false.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
		private bool IsFileValidTemplate(string fileName)
		{
			bool returnValue = false;
			try
			{
				using (StreamReader sr = new StreamReader(fileName))
				{
					char [] tempRead = new char[512];
					// Up to 510 characters are read, so a template whose "<chart>" tag begins past
					// that point, say at character 600, is rejected. Unused array slots stay '\0'.
					// Unreadable files fall to the catch and count as invalid.
					sr.ReadBlock(tempRead,0,512-2);
					string tempString = new string(tempRead);

					int searchIndex = tempString.IndexOf("<chart>");
					if (searchIndex > -1)
					{
						returnValue = true;
					}
				}
			}
			catch
			{
			}
			return returnValue;
		}
	}
}
