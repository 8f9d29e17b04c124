using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// A dialog that edits one object in a property grid, with OK and Cancel. The plain form of
	/// the chart's editing dialogs below, written from their callers (the property pages, the
	/// type editors and the chart's property window).
	/// </summary>
	public class PropertyGridDialog : Form
	{
		protected internal PropertyGrid propertyGrid1 = new PropertyGrid();
		protected Panel buttonPanel = new Panel();
		protected Button okButton = new Button();
		protected Button cancelButton = new Button();

		public PropertyGridDialog(object selectedObject, string text)
		{
			Text = text;
			ClientSize = new Size(420, 480);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			propertyGrid1.Dock = DockStyle.Fill;
			propertyGrid1.SelectedObject = selectedObject;
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(250, 8);
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(335, 8);
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 40;
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);
			Controls.Add(propertyGrid1);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}
	}

	/// <summary>Edits a background.</summary>
	public class BackgroundDlg : PropertyGridDialog
	{
		public BackgroundDlg(object background) : base(background, "Background") { }
	}

	/// <summary>Edits a text format (font, colour, alignment).</summary>
	public class TextFormatDlg : PropertyGridDialog
	{
		public TextFormatDlg(object textFormat) : base(textFormat, "Text Format") { }
	}

	/// <summary>The chart's property window: the chart control's properties.</summary>
	public class ChartProperties : PropertyGridDialog
	{
		public ChartProperties(Control owner) : base(owner, "Chart Properties") { }
	}

	/// <summary>Edits the titles around the chart's grid.</summary>
	public class GridTitlesForm : PropertyGridDialog
	{
		public GridTitlesForm(Chart chart) : base(chart.GridTitles, "Grid Titles") { }
	}

	/// <summary>
	/// Loads a chart template from an XML file or saves the chart to one. The switches of the
	/// template flags choose which groups are read or written.
	/// </summary>
	public class TemplateDialog : PropertyGridDialog
	{
		public enum Mode { Load, Save }

		private Chart chart;
		private Mode mode;
		protected TemplateFlags flags;
		protected TextBox fileNameEdit = new TextBox();
		protected Button browseButton = new Button();

		public TemplateDialog(Chart chart, Mode mode) : this(chart, mode, new TemplateFlags()) { }

		protected TemplateDialog(Chart chart, Mode mode, TemplateFlags flags)
			: base(flags, mode == Mode.Load ? "Load Template" : "Save Template")
		{
			this.chart = chart;
			this.mode = mode;
			this.flags = flags;
			okButton.Text = mode == Mode.Load ? "Load" : "Save";
			fileNameEdit.Location = new Point(8, 10);
			fileNameEdit.Width = 150;
			browseButton.Text = "...";
			browseButton.Width = 30;
			browseButton.Location = new Point(165, 8);
			browseButton.Click += new EventHandler(BrowseButton_Click);
			buttonPanel.Controls.Add(fileNameEdit);
			buttonPanel.Controls.Add(browseButton);
			okButton.Click += new EventHandler(OkButton_Click);
		}

		public string FileName
		{
			get { return fileNameEdit.Text; }
			set { fileNameEdit.Text = value; }
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			FileDialog dlg = mode == Mode.Load ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
			using (dlg)
			{
				dlg.Filter = "Template files (*.xml)|*.xml|All files (*.*)|*.*";
				dlg.FileName = FileName;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					FileName = dlg.FileName;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (FileName.Length == 0)
			{
				DialogResult = DialogResult.None;
				return;
			}
			if (mode == Mode.Load)
				Read(FileName);
			else
				Write(FileName);
		}

		protected virtual void Read(string fileName)
		{
			chart.ReadChartProperties(fileName, flags);
		}

		protected virtual void Write(string fileName)
		{
			chart.WriteChartProperties(fileName, flags);
		}
	}
}
