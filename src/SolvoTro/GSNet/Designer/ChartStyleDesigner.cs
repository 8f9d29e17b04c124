/*
 * Runs a style dialog over a preview copy of a chart (designChart). The user picks an element in
 * the preview (selectedItem, null meaning the whole chart) and a category radio button, and the
 * combo box is filled with that element's matching property objects. The property grid, the text
 * box and four style-history pickers then edit the chosen object. LoadData is the hub: load,
 * selection change, radio change and the axis-background toggle all call it, and it dispatches to
 * a Load*Data and Fill*ComboBox pair. Picker history is read from an XML file on load and written
 * back on closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.IxsaVex.Designer;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Designer
{
	/// <summary>
	/// Allows users to set the style of various chart elements.
	/// </summary>
	public partial class ChartStyleDesigner : ChartPreviewDesigner
	{
		/// <summary>
		/// The four category radio buttons. The pair of Checked and Enabled on each decides which
		/// objects the Fill methods list and which style picker LoadData enables.
		/// </summary>
		protected System.Windows.Forms.RadioButton radBackground;
		protected System.Windows.Forms.RadioButton radBorder;
		protected System.Windows.Forms.RadioButton radLine;
		protected System.Windows.Forms.RadioButton radTextProperties;
		/// <summary>
		/// Holds ComboBoxItem entries. Data is the property object edited by propGrid and the
		/// pickers; Param, when set, is the owning text element used for text editing and
		/// auto-size.
		/// </summary>
		protected System.Windows.Forms.ComboBox cmbObjects;
		protected System.Windows.Forms.PropertyGrid propGrid;
		protected System.Windows.Forms.LinkLabel lnkRemember;
		protected System.Windows.Forms.TextBox txtText;
		protected System.Windows.Forms.Label lblText;
		/// <summary>
		/// Toggles the grid's axis background, which decides whether FillGridComboBox offers an
		/// "Axis" entry.
		/// </summary>
		protected System.Windows.Forms.CheckBox chkAxisBackground;
		protected System.Windows.Forms.GroupBox grpStyle;
		protected System.Windows.Forms.Label lblBackgroundStyle;
		/// <summary>
		/// Each picker keeps a history of one category's styles; they are saved and restored
		/// together as one XML file.
		/// </summary>
		internal SolvoTro.IxsaVex.Designer.BackgroundStylePicker backgroundStylePicker1;
		protected System.Windows.Forms.Label lblBorderStyle;
		internal SolvoTro.IxsaVex.Designer.BorderStylePicker borderStylePicker1;
		protected System.Windows.Forms.Label lblLineStyle;
		internal SolvoTro.GSNet.Designer.LineStylePicker lineStylePicker1;
		protected System.Windows.Forms.Label lblTextStyle;
		internal SolvoTro.GSNet.Designer.TextStylePicker textStylePicker1;
		  private System.ComponentModel.IContainer components;	// Required designer variable.
		protected System.Windows.Forms.CheckBox chkLegendAutoTextColor;
		/// <summary>
		/// Its CheckedChanged handler is detached around every programmatic change in the Load*Data
		/// methods, so loading a selection never writes back into the chart.
		/// </summary>
		protected System.Windows.Forms.CheckBox chkTextAutosize;
		
    /// <summary>
    /// Initializes a new instance of the ChartStyleDesigner class.
    /// </summary>
    public ChartStyleDesigner() : this(null) 
		{
		}

		/// <summary>
		/// A null chart is allowed by the parameterless constructor; ChartStyleDesigner_Load then
		/// returns before touching designChart.
		/// </summary>
		public ChartStyleDesigner(Chart c) : base(c)
		{
			InitializeComponent();
		}


		/// <summary>
		/// Gets the base registry key name for this designer.
		/// </summary>
		/// <returns>The name of the registry key.</returns>
		protected override string GetRegistrySectionName()
		{
			return "ChartStyle";
		}

		/// <summary>
		/// Disposes of resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Load makes every object in the design copy movable and resizable so it can be picked in
		/// the preview; this copies the real flags back from Chart.
		/// </summary>
		protected override void RestoreImmutableProperties()
		{
			base.RestoreImmutableProperties ();
			
			designChart.Chart.ChartTitle.IsMovable = Chart.ChartTitle.IsMovable;
			designChart.Chart.ChartTitle.IsResizable = Chart.ChartTitle.IsResizable;
			designChart.Chart.Legend.IsMovable = Chart.Legend.IsMovable;
			designChart.Chart.Legend.IsResizable = Chart.Legend.IsResizable;
			designChart.Chart.Grid.IsMovable = Chart.Grid.IsMovable;
			designChart.Chart.Grid.IsResizable = Chart.Grid.IsResizable;

			// Annotations are matched by index, so this needs both lists to have the same order
			// and count as the design list.
			for (int i = 0; i < designChart.Chart.AnnotationList.Count; i++)
			{
				((Charting.Annotation) designChart.Chart.AnnotationList[i]).IsMovable = ((Charting.Annotation) Chart.AnnotationList[i]).IsMovable;
				((Charting.Annotation) designChart.Chart.AnnotationList[i]).IsResizable = ((Charting.Annotation) Chart.AnnotationList[i]).IsResizable;
			}
		}

		/// <summary>
		/// The whole chart has only a background and a border, so with Line or Text checked the
		/// list stays empty and gets the placeholder.
		/// </summary>
		protected void FillChartComboBox()
		{
			cmbObjects.Items.Clear();

			if (radBackground.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Chart", designChart.Chart.Background) });

			else if (radBorder.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Chart", designChart.Chart.Border) });

			// The empty placeholder keeps at least one item in the list, so LoadData can always
			// set SelectedIndex to 0.
			if (cmbObjects.Items.Count == 0)
				cmbObjects.Items.Add(new ComboBoxItem(""));
		}

		/// <summary>
		/// The legend's text entry carries no Param, so the text box and auto-size handler never
		/// act on the legend.
		/// </summary>
		protected void FillLegendComboBox()
		{
			cmbObjects.Items.Clear();

			if (radBackground.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Legend", designChart.Chart.Legend.Background) });

			else if (radBorder.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Legend", designChart.Chart.Legend.Border) });

			else if (radTextProperties.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Legend", designChart.Chart.Legend.TextFormat) });

			if (cmbObjects.Items.Count == 0)
				cmbObjects.Items.Add(new ComboBoxItem(""));
		}

		/// <summary>
		/// For text, the title is passed as Param so the text box and the auto-size handler can
		/// reach the title itself.
		/// </summary>
		protected void FillTitleComboBox()
		{
			cmbObjects.Items.Clear();

			if (radBackground.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Title", designChart.Chart.ChartTitle.Background) });

			else if (radBorder.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Title", designChart.Chart.ChartTitle.Border) });

			else if (radTextProperties.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Title", designChart.Chart.ChartTitle.TextFormat, designChart.Chart.ChartTitle) });

			if (cmbObjects.Items.Count == 0)
				cmbObjects.Items.Add(new ComboBoxItem(""));
		}

		/// <summary>
		/// Only called from LoadAnnotationData, which has checked that selectedItem's exact type is
		/// Annotation before these casts.
		/// </summary>
		protected void FillAnnotationComboBox()
		{
			cmbObjects.Items.Clear();

			if (radBackground.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Annotation", ((Charting.Annotation) selectedItem).Background) });

			else if (radBorder.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Annotation", ((Charting.Annotation) selectedItem).Border) });

			else if (radTextProperties.Checked)
				cmbObjects.Items.AddRange(new object[] { new ComboBoxItem("Annotation", ((Charting.Annotation) selectedItem).TextFormat, (Charting.Annotation) selectedItem) });

			if (cmbObjects.Items.Count == 0)
				cmbObjects.Items.Add(new ComboBoxItem(""));
		}

		/// <summary>
		/// 3D charts are detected by "3D" appearing in the ChartType name; this decides between the
		/// axis background and the cage walls.
		/// </summary>
		protected void FillGridComboBox()
		{
			cmbObjects.Items.Clear();

			// Add grid background and axis background.
      if (radBackground.Checked) {
				cmbObjects.Items.Add(new ComboBoxItem("Grid", designChart.Chart.Grid.Background));
				// The axis background is offered only when enabled and the chart is not 3D.
				if (designChart.Chart.Grid.AxisBackgroundEnabled && designChart.Chart.ChartType.ToString().IndexOf("3D") < 0)
					cmbObjects.Items.Add(new ComboBoxItem("Axis", designChart.Chart.Grid.AxisBackground));

				// Each visible wall adds two entries, interior then exterior; hidden walls add
				// none, so a 3D chart with no visible walls lists only "Grid".
				if (designChart.Chart.ChartType.ToString().IndexOf("3D") >= 0)  {
					if (designChart.Chart.Grid.Cage.WallBack.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Back interior wall", designChart.Chart.Grid.Cage.WallBack.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Back exterior wall", designChart.Chart.Grid.Cage.WallBack.ExteriorBackground));
					}
					if (designChart.Chart.Grid.Cage.WallBottom.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Bottom interior wall", designChart.Chart.Grid.Cage.WallBottom.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Bottom exterior wall", designChart.Chart.Grid.Cage.WallBottom.ExteriorBackground));
					}
					if (designChart.Chart.Grid.Cage.WallFront.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Front interior wall", designChart.Chart.Grid.Cage.WallFront.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Front exterior wall", designChart.Chart.Grid.Cage.WallFront.ExteriorBackground));
					}
					if (designChart.Chart.Grid.Cage.WallLeft.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Left interior wall", designChart.Chart.Grid.Cage.WallLeft.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Left exterior wall", designChart.Chart.Grid.Cage.WallLeft.ExteriorBackground));
					}
					if (designChart.Chart.Grid.Cage.WallRight.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Right interior wall", designChart.Chart.Grid.Cage.WallRight.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Right exterior wall", designChart.Chart.Grid.Cage.WallRight.ExteriorBackground));
					}
					if (designChart.Chart.Grid.Cage.WallTop.IsVisible) {
						cmbObjects.Items.Add(new ComboBoxItem("Top interior wall", designChart.Chart.Grid.Cage.WallTop.InteriorBackground));
						cmbObjects.Items.Add(new ComboBoxItem("Top exterior wall", designChart.Chart.Grid.Cage.WallTop.ExteriorBackground));
					}
				}

				// The limit-line fill is listed only when a fill mode is active.
				if (designChart.Chart.Grid.LimitLines.LimitFillMode != SolvoTro.IxsaVex.Charting.LimitFillMode.Off)
					cmbObjects.Items.Add(new ComboBoxItem("Limit lines", designChart.Chart.Grid.LimitLines.FillProperties));

				// Add funnel and funnel end, if the funnel is active
				if (designChart.Chart.Grid.AxisFunnel.IsActive) {
					// Funnel end is listed before the funnel body.
					cmbObjects.Items.Add(new ComboBoxItem("Funnel end", designChart.Chart.Grid.AxisFunnel.FunnelEndFill));
					cmbObjects.Items.Add(new ComboBoxItem("Funnel", designChart.Chart.Grid.AxisFunnel.FunnelFill));
				}
			}

			// Add border, limit and error bar lines, cage outline, grid lines.
			else if (radBorder.Checked)
			{
				cmbObjects.Items.AddRange(new object[] {	new ComboBoxItem("Grid", designChart.Chart.Grid.Border) });
			}
			else if (radLine.Checked)
			{
				// The line branch lists only features that are switched on; LoadGridData enables
				// radLine under the same conditions, so an enabled Line button normally finds
				// entries here.
				if (Chart.ChartType.ToString().IndexOf("3D") >= 0)
				cmbObjects.Items.Add(new ComboBoxItem("Cage", designChart.Chart.Grid.Cage.Outline));
			
				if (designChart.Chart.Grid.ErrorBarX.ErrorBarType != SolvoTro.IxsaVex.Charting.ErrorBarType.Off)
					cmbObjects.Items.Add(new ComboBoxItem("X-axis error bar", designChart.Chart.Grid.ErrorBarX.LineProperties));
				if (designChart.Chart.Grid.ErrorBarY.ErrorBarType != SolvoTro.IxsaVex.Charting.ErrorBarType.Off)
					cmbObjects.Items.Add(new ComboBoxItem("Y-axis error bar", designChart.Chart.Grid.ErrorBarY.LineProperties));
				if (designChart.Chart.Grid.LimitLines.LimitLineMode != SolvoTro.IxsaVex.Charting.LimitLineMode.Off)
					cmbObjects.Items.Add(new ComboBoxItem("Limit lines", designChart.Chart.Grid.LimitLines.LineProperties));

				// One grid-line entry per active axis that has grid lines on, named by axis type,
				// e.g. "Grid lines - Axis X" when GetAxisType returns X.
				SolvoTro.IxsaVex.Charting.AxisBase[] axes = designChart.Chart.Grid.GetActiveAxes();
				for (int i = 0; i < axes.Length; i++)
				{
					if (axes[i].GridLinesOn)
						cmbObjects.Items.Add(new ComboBoxItem("Grid lines - Axis " + axes[i].GetAxisType().ToString(), axes[i].GridLineProperties));
				}
			}

			// Add text properties for axis and border labels
			else if (radTextProperties.Checked)
			{
				// Border labels are listed with themselves as Param, so their text can be edited
				// in txtText.
				foreach (SolvoTro.IxsaVex.Charting.BorderLabel borderLabel in designChart.Chart.Grid.BorderLabelList)
				{
					string name = borderLabel.Name;
					// Unnamed labels are shown as "Border label - untitled"; several unnamed ones
					// give identical captions, still as separate entries.
					if (name.Equals(string.Empty))
						name = "untitled";
					cmbObjects.Items.Add(new ComboBoxItem("Border label - " + name, borderLabel.TextFormat, borderLabel));
				}

				SolvoTro.IxsaVex.Charting.AxisBase[] axes = designChart.Chart.Grid.GetActiveAxes();
				for (int i = 0; i < axes.Length; i++)
				{
					// Axis label formatting is offered for every active axis, whether or not its
					// grid lines are on.
					cmbObjects.Items.Add(new ComboBoxItem("Axis - " + axes[i].GetAxisType().ToString(), axes[i].LabelProperties));
				}
			}

			if (cmbObjects.Items.Count == 0)
				cmbObjects.Items.Add(new ComboBoxItem(""));
		}

		/// <summary>
		/// Rebuilds the whole right-hand panel for the current selection and category.
		/// </summary>
		protected void LoadData()
		{
			// Dispatch compares exact runtime types, so subclasses match no branch, and an
			// unmatched type leaves the combo box holding its earlier items.
			if (selectedItem == null)
				LoadChartData();
			else 
			{
				// If the selected chart element is a grid
				if (selectedItem.GetType() == typeof(Charting.Grid))
				{
					LoadGridData();
				}

				// If the selected chart element is a legend
				if (selectedItem.GetType() == typeof(SolvoTro.IxsaVex.Charting.Legend))
				{
					LoadLegendData();
				}

				// If the selected chart element is a chart title
				if (selectedItem.GetType() == typeof(SolvoTro.IxsaVex.Charting.Title))
				{
					LoadTitleData();
				}
		
				// If the selected chart element is an annotation
				if (selectedItem.GetType() == typeof(Charting.Annotation))
				{
					LoadAnnotationData();
				}
			}

			// Selecting index 0 raises cmbObjects_SelectedIndexChanged, which loads propGrid and
			// txtText for the first entry.
			cmbObjects.SelectedIndex = 0;

			// A picker is usable only when its category is both checked and enabled. For example,
			// with the chart selected and Line checked, radLine is disabled, so the line picker is
			// off and the list shows only the placeholder.
			lblBackgroundStyle.Enabled = radBackground.Checked && radBackground.Enabled;
			backgroundStylePicker1.Enabled = lblBackgroundStyle.Enabled;
			lblBorderStyle.Enabled = radBorder.Checked && radBorder.Enabled;
			borderStylePicker1.Enabled = lblBorderStyle.Enabled;
			lblLineStyle.Enabled = radLine.Checked && radLine.Enabled;
			lineStylePicker1.Enabled = lblLineStyle.Enabled;
			lblTextStyle.Enabled = radTextProperties.Checked && radTextProperties.Enabled;
			textStylePicker1.Enabled = lblTextStyle.Enabled;
		}

		protected void LoadChartData()
		{
			radBackground.Enabled = true;
			radBorder.Enabled = true;
			radLine.Enabled = false;
			radTextProperties.Enabled = false;
			txtText.Enabled = false;
			// Without detaching, setting Checked would run chkTextAutosize_CheckedChanged, which
			// casts the selected item's Param to TextBase.
			chkTextAutosize.CheckedChanged -= new EventHandler(chkTextAutosize_CheckedChanged);
			chkTextAutosize.Checked = false;
			chkTextAutosize.Enabled = false;
			chkTextAutosize.CheckedChanged += new EventHandler(chkTextAutosize_CheckedChanged);

			FillChartComboBox();

			// The combo box has no selection yet, so the TextChanged raised by clearing returns
			// early in txtText_TextChanged.
			txtText.Clear();
		}

		protected void LoadLegendData()
		{
			radBackground.Enabled = true;
			radBorder.Enabled = true;
			radLine.Enabled = false;
			radTextProperties.Enabled = true;
			txtText.Enabled = false;
			chkTextAutosize.CheckedChanged -= new EventHandler(chkTextAutosize_CheckedChanged);
			chkTextAutosize.Checked = false;
			chkTextAutosize.Enabled = false;
			chkTextAutosize.CheckedChanged +=new EventHandler(chkTextAutosize_CheckedChanged);

			FillLegendComboBox();

			txtText.Clear();
		}

		protected void LoadGridData()
		{
			radBackground.Enabled = true;
			radBorder.Enabled = true;
			
			// Line is enabled when limit lines, either error bar or the 3D cage is present.
			radLine.Enabled = (designChart.Chart.Grid.LimitLines.LimitLineMode != SolvoTro.IxsaVex.Charting.LimitLineMode.Off || 
												 designChart.Chart.Grid.ErrorBarY.ErrorBarType != SolvoTro.IxsaVex.Charting.ErrorBarType.Off ||
												 designChart.Chart.Grid.ErrorBarX.ErrorBarType != SolvoTro.IxsaVex.Charting.ErrorBarType.Off || 
												 designChart.Chart.ChartType.ToString().IndexOf("3D") >= 0);

			SolvoTro.IxsaVex.Charting.AxisBase[] axes = designChart.Chart.Grid.GetActiveAxes();
			// Any active axis with grid lines on also enables Line, matching the grid-line entries
			// FillGridComboBox adds.
			for (int i = 0; i < axes.Length; i++)
			{
				if (axes[i].GridLinesOn)
					radLine.Enabled = true;
			}

			radTextProperties.Enabled = true;
			txtText.Enabled = false;
			chkTextAutosize.CheckedChanged -= new EventHandler(chkTextAutosize_CheckedChanged);
			chkTextAutosize.Checked = false;
			chkTextAutosize.Enabled = false;
			chkTextAutosize.CheckedChanged += new EventHandler(chkTextAutosize_CheckedChanged);

			FillGridComboBox();

			txtText.Clear();
		}

		protected void LoadTitleData()
		{
			radBackground.Enabled = true;
			radBorder.Enabled = true;
			radLine.Enabled = false;
			radTextProperties.Enabled = true;
			chkTextAutosize.CheckedChanged -= new EventHandler(chkTextAutosize_CheckedChanged);
			// Auto-size is offered only under Text Properties, where the first entry carries the
			// title as Param for the handler's TextBase cast.
			chkTextAutosize.Enabled = radTextProperties.Checked;
			chkTextAutosize.Checked = designChart.Chart.ChartTitle.AutoSizeText;
			chkTextAutosize.CheckedChanged +=new EventHandler(chkTextAutosize_CheckedChanged);

			FillTitleComboBox();
		}

		protected void LoadAnnotationData()
		{
			radBackground.Enabled = true;
			radBorder.Enabled = true;
			radLine.Enabled = false;
			radTextProperties.Enabled = true;
			chkTextAutosize.CheckedChanged -= new EventHandler(chkTextAutosize_CheckedChanged);
			chkTextAutosize.Enabled = radTextProperties.Checked;
			// Annotations are cast to TextBase to read their current auto-size flag.
			chkTextAutosize.Checked = ((Charting.TextBase) selectedItem).AutoSizeText;
			chkTextAutosize.CheckedChanged +=new EventHandler(chkTextAutosize_CheckedChanged);

			FillAnnotationComboBox();
		}

		/// <summary>
		/// Writes four child nodes in fixed order (backgrounds, borders, lines, texts);
		/// LoadStylePickersFromXml reads them back by position, so this order must stay in step.
		/// </summary>
		private void SaveStylePickersToXml(string filename)
		{
			try {
				XmlDocument doc = new System.Xml.XmlDocument();
	
				XmlElement root = doc.CreateElement("StylePickerState");

				root.AppendChild(backgroundStylePicker1.WriteToXmlNode(doc, "backgrounds", "background"));
				root.AppendChild(borderStylePicker1.WriteToXmlNode(doc, "borders", "border"));
				root.AppendChild(lineStylePicker1.WriteToXmlNode(doc, "lines", "line"));
				root.AppendChild(textStylePicker1.WriteToXmlNode(doc, "texts", "text"));

				doc.AppendChild(root);

				// With a null encoding the writer emits UTF-8 without an encoding attribute.
				XmlTextWriter writer = new XmlTextWriter(filename,  null);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				doc.WriteTo(writer);
				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			} catch {
			}
		}

		/// <summary>
		/// Any failure, such as a missing file on first use, is swallowed and leaves the pickers as
		/// they were.
		/// </summary>
		private void LoadStylePickersFromXml(string filename)
		{
			try {
				XmlDocument doc = new XmlDocument();
				XmlTextReader reader = new System.Xml.XmlTextReader(filename);
				try {
					// With no resolver, the reader does not fetch external DTDs or entities named
					// in the file.
					reader.XmlResolver = null;
					doc.Load(reader);
				} finally {
					reader.Close();
				}

				XmlElement root = doc.DocumentElement;
				// Children are taken by index; the indented whitespace written on save is not kept
				// as nodes by XmlDocument's default loading, so indices 0 to 3 are the four picker
				// nodes.
				XmlNode backgroundsNode = root.ChildNodes[0];
				XmlNode bordersNode = root.ChildNodes[1];
				XmlNode linesNode = root.ChildNodes[2];
				XmlNode textsNode = root.ChildNodes[3];

				backgroundStylePicker1.ReadFromXmlNode(backgroundsNode);
				borderStylePicker1.ReadFromXmlNode(bordersNode);
				lineStylePicker1.ReadFromXmlNode(linesNode);
				textStylePicker1.ReadFromXmlNode(textsNode);

				// Repaints the pickers so the restored history is shown.
				backgroundStylePicker1.Invalidate();
				borderStylePicker1.Invalidate();
				lineStylePicker1.Invalidate();
				textStylePicker1.Invalidate();
			} catch {
			}
		}

		private void ChartStyleDesigner_Load(object sender, EventArgs e)
		{
			if (Chart == null)
				return;

			// Undone for the real chart's flags by RestoreImmutableProperties.
			designChart.Chart.SetAllObjectsIsMovable(true);
			designChart.Chart.SetAllObjectsIsResizable(true);

			// chkAxisBackground's handler is already attached, so this assignment can run
			// chkAxisBackground_CheckedChanged when the value changes.
			chkAxisBackground.Checked = designChart.Chart.Grid.AxisBackgroundEnabled;
			chkLegendAutoTextColor.Checked = designChart.Chart.Legend.AutoTextColor;
			// Attached only after the initial Checked value is set, so loading does not write back
			// to the legend.
			chkLegendAutoTextColor.CheckedChanged += new EventHandler(chkLegendAutoTextColor_CheckedChanged);
			LoadData();

			backgroundStylePicker1.ButtonRows = StylePickerButtonRows;
			backgroundStylePicker1.ButtonColumns = StylePickerButtonColumns;
			borderStylePicker1.ButtonRows = StylePickerButtonRows;
			borderStylePicker1.ButtonColumns = StylePickerButtonColumns;
			lineStylePicker1.ButtonRows = StylePickerButtonRows;
			lineStylePicker1.ButtonColumns = StylePickerButtonColumns;
			textStylePicker1.ButtonRows = StylePickerButtonRows;
			textStylePicker1.ButtonColumns = StylePickerButtonColumns;
			// Rows and columns are set first so the restored history is laid out in the final
			// grid.
			LoadStylePickersFromXml(StylePickerConfigFilename);
		}

		/// <summary>
		/// History is saved on every close, whether the dialog ends by OK or Cancel.
		/// </summary>
		private void ChartStyleDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveStylePickersToXml(StylePickerConfigFilename);
		}

		protected override void Chart_ChartSelectionChanged(object sender, SolvoTro.IxsaVex.Charting.ChartSelectionChangedEventArgs e)
		{
			base.Chart_ChartSelectionChanged (sender, e);
		
			// Deselection does not reload, so the panel keeps showing the last selected element's
			// objects.
			if (e.Selected)
				LoadData();
		}

		private void propGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			designChart.Invalidate();
		}

		/// <summary>
		/// Fires for both the button being unchecked and the one being checked, so one switch can
		/// run LoadData twice.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			LoadData();
		}

		private void txtText_TextChanged(object sender, EventArgs e)
		{
			if ((ComboBoxItem) cmbObjects.SelectedItem == null)
				return;

			// Only entries with a text-container Param accept edits; others are left untouched.
			SolvoTro.IxsaVex.Charting.ITextContainer item = ((ComboBoxItem) cmbObjects.SelectedItem).Param as SolvoTro.IxsaVex.Charting.ITextContainer;

			if (item != null) {
				item.Text = txtText.Text;
				designChart.Invalidate();
			}
		}
		
		/// <summary>
		/// Only enabled for title or annotation text entries, whose Param and selectedItem are both
		/// TextBase.
		/// </summary>
		private void chkTextAutosize_CheckedChanged(object sender, EventArgs e)
		{
			((Charting.TextBase) ((ComboBoxItem) cmbObjects.SelectedItem).Param).AutoSizeText = chkTextAutosize.Checked;
			// Reassigning SelectedObject makes the grid reread the object and show the new
			// auto-size value.
			propGrid.SelectedObject = propGrid.SelectedObject;
			propGrid.Invalidate();
			
			((Charting.TextBase) selectedItem).Size = ((Charting.TextBase) selectedItem).Size;
			designChart.Chart.RecalcLayout();
			designChart.Invalidate();
		}

		
		private void chkAxisBackground_CheckedChanged(object sender, EventArgs e)
		{
			designChart.Chart.Grid.AxisBackgroundEnabled = chkAxisBackground.Checked;
			designChart.Chart.RecalcLayout();
			designChart.Invalidate();

			// Only the grid's list holds the "Axis" entry, so the list is rebuilt only while the
			// grid is selected.
			if (this.radBackground.Enabled && this.selectedItem != null && this.selectedItem.GetType().Equals(typeof(Charting.Grid)))
				LoadData();
		}


		private void cmbObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			object o = ((ComboBoxItem) cmbObjects.SelectedItem).Data;
			propGrid.SelectedObject = o;
			propGrid.Invalidate();

			SolvoTro.IxsaVex.Charting.ITextContainer item = ((ComboBoxItem) cmbObjects.SelectedItem).Param as SolvoTro.IxsaVex.Charting.ITextContainer;

			// Setting Text raises txtText_TextChanged, which writes the same text back into the
			// item.
			if (item != null) {
				txtText.Enabled = true;
				txtText.Text = item.Text;
			}
			else {
				txtText.Enabled = false;
				txtText.Clear();
			}
		}

		/// <summary>
		/// Adds the selected object's style to the history of the category that is both checked and
		/// enabled, the same rule LoadData uses to enable the pickers.
		/// </summary>
		protected void lnkRemember_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (cmbObjects.SelectedItem == null)
				return;

			if (radBackground.Enabled && radBackground.Checked)
				backgroundStylePicker1.Remember((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data);

			else if (radBorder.Enabled && radBorder.Checked)
				borderStylePicker1.Remember((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data);

			else if (radLine.Enabled && radLine.Checked)
				lineStylePicker1.Remember((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data);

			else if (radTextProperties.Enabled && radTextProperties.Checked)
				textStylePicker1.Remember((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data);
		}

		/// <summary>
		/// Copies the clicked history style onto the selected object, repaints the preview, and
		/// reassigns SelectedObject so the grid shows the new values. The other three picker
		/// handlers work the same way for their categories.
		/// </summary>
		protected void backgroundStylePicker1_SelectionChanged(object sender, StylePickerSelectionChangedEventArgs e)
		{
			backgroundStylePicker1.CopyProperty((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data, e.SelectedObject);
			designChart.Invalidate();
			propGrid.SelectedObject = propGrid.SelectedObject;
			propGrid.Invalidate();
		}

		protected void borderStylePicker1_SelectionChanged(object sender, StylePickerSelectionChangedEventArgs e)
		{
			borderStylePicker1.CopyProperty((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data, e.SelectedObject);
			designChart.Invalidate();
			propGrid.SelectedObject = propGrid.SelectedObject;
			propGrid.Invalidate();
		}

		protected void lineStylePicker1_SelectionChanged(object sender, StylePickerSelectionChangedEventArgs e)
		{
			lineStylePicker1.CopyProperty((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data, e.SelectedObject);
			designChart.Invalidate();
			propGrid.SelectedObject = propGrid.SelectedObject;
			propGrid.Invalidate();
		}

		protected void textStylePicker1_SelectionChanged(object sender, StylePickerSelectionChangedEventArgs e)
		{
			textStylePicker1.CopyProperty((SolvoTro.IxsaVex.Charting.PropertyObject) ((ComboBoxItem) cmbObjects.SelectedItem).Data, e.SelectedObject);
			designChart.Invalidate();
			propGrid.SelectedObject = propGrid.SelectedObject;
			propGrid.Invalidate();
		}

		/// <summary>
		/// radBackground gets Checked = true before its handler is attached, so building the form
		/// does not run LoadData; the base dialog's chart panel and OK and Cancel buttons are
		/// resized and repositioned here.
		/// </summary>
		private void InitializeComponent()
		{
			this.radBackground = new System.Windows.Forms.RadioButton();
			this.radBorder = new System.Windows.Forms.RadioButton();
			this.radLine = new System.Windows.Forms.RadioButton();
			this.radTextProperties = new System.Windows.Forms.RadioButton();
			this.cmbObjects = new System.Windows.Forms.ComboBox();
			this.propGrid = new System.Windows.Forms.PropertyGrid();
			this.lnkRemember = new System.Windows.Forms.LinkLabel();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.chkAxisBackground = new System.Windows.Forms.CheckBox();
			this.grpStyle = new System.Windows.Forms.GroupBox();
			this.lblBackgroundStyle = new System.Windows.Forms.Label();
			this.backgroundStylePicker1 = new SolvoTro.IxsaVex.Designer.BackgroundStylePicker();
			this.lblLineStyle = new System.Windows.Forms.Label();
			this.lineStylePicker1 = new SolvoTro.GSNet.Designer.LineStylePicker();
			this.lblBorderStyle = new System.Windows.Forms.Label();
			this.borderStylePicker1 = new SolvoTro.IxsaVex.Designer.BorderStylePicker();
			this.lblTextStyle = new System.Windows.Forms.Label();
			this.textStylePicker1 = new SolvoTro.GSNet.Designer.TextStylePicker();
			this.chkTextAutosize = new System.Windows.Forms.CheckBox();
			this.chkLegendAutoTextColor = new System.Windows.Forms.CheckBox();
			this.grpStyle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlChart
			// 
			this.pnlChart.Size = new System.Drawing.Size(560, 380);
			this.pnlChart.Visible = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(704, 436);
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.Visible = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(616, 436);
			this.btnOK.Size = new System.Drawing.Size(76, 23);
			this.btnOK.Visible = true;
			// 
			// radBackground
			// 
			this.radBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radBackground.Checked = true;
			this.radBackground.Location = new System.Drawing.Point(576, 8);
			this.radBackground.Name = "radBackground";
			this.radBackground.Size = new System.Drawing.Size(104, 16);
			this.radBackground.TabIndex = 5;
			this.radBackground.TabStop = true;
			this.radBackground.Text = "Background";
			this.radBackground.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// radBorder
			// 
			this.radBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radBorder.Location = new System.Drawing.Point(576, 24);
			this.radBorder.Name = "radBorder";
			this.radBorder.Size = new System.Drawing.Size(104, 16);
			this.radBorder.TabIndex = 6;
			this.radBorder.Text = "Border";
			this.radBorder.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// radLine
			// 
			this.radLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radLine.Location = new System.Drawing.Point(576, 40);
			this.radLine.Name = "radLine";
			this.radLine.Size = new System.Drawing.Size(104, 16);
			this.radLine.TabIndex = 7;
			this.radLine.Text = "Line";
			this.radLine.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// radTextProperties
			// 
			this.radTextProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radTextProperties.Location = new System.Drawing.Point(576, 56);
			this.radTextProperties.Name = "radTextProperties";
			this.radTextProperties.Size = new System.Drawing.Size(104, 16);
			this.radTextProperties.TabIndex = 8;
			this.radTextProperties.Text = "Text Properties";
			this.radTextProperties.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// cmbObjects
			// 
			this.cmbObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbObjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbObjects.Location = new System.Drawing.Point(576, 80);
			this.cmbObjects.Name = "cmbObjects";
			this.cmbObjects.Size = new System.Drawing.Size(208, 21);
			this.cmbObjects.TabIndex = 9;
			this.cmbObjects.SelectedIndexChanged += new EventHandler(cmbObjects_SelectedIndexChanged);
			// 
			// propGrid
			// 
			this.propGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.propGrid.CommandsVisibleIfAvailable = true;
			this.propGrid.HelpVisible = false;
			this.propGrid.LargeButtons = false;
			this.propGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propGrid.Location = new System.Drawing.Point(576, 112);
			this.propGrid.Name = "propGrid";
			this.propGrid.Size = new System.Drawing.Size(208, 200);
			this.propGrid.TabIndex = 10;
			this.propGrid.Text = "propGrid";
			this.propGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGrid_PropertyValueChanged);
			// 
			// lnkRemember
			// 
			this.lnkRemember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkRemember.Location = new System.Drawing.Point(604, 320);
			this.lnkRemember.Name = "lnkRemember";
			this.lnkRemember.Size = new System.Drawing.Size(152, 16);
			this.lnkRemember.TabIndex = 11;
			this.lnkRemember.TabStop = true;
			this.lnkRemember.Text = "Click here to remember style.";
			this.lnkRemember.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkRemember.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkRemember_LinkClicked);
			// 
			// txtText
			// 
			this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtText.Location = new System.Drawing.Point(608, 340);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(176, 20);
			this.txtText.TabIndex = 12;
			this.txtText.Text = "";
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// lblText
			// 
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblText.Location = new System.Drawing.Point(576, 344);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(32, 16);
			this.lblText.TabIndex = 13;
			this.lblText.Text = "Text";
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkAxisBackground
			// 
			this.chkAxisBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkAxisBackground.Location = new System.Drawing.Point(580, 384);
			this.chkAxisBackground.Name = "chkAxisBackground";
			this.chkAxisBackground.Size = new System.Drawing.Size(144, 24);
			this.chkAxisBackground.TabIndex = 14;
			this.chkAxisBackground.Text = "Enable axis background";
			this.chkAxisBackground.CheckedChanged += new EventHandler(chkAxisBackground_CheckedChanged);
			// 
			// grpStyle
			// 
			this.grpStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpStyle.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						 this.lblBackgroundStyle,
																																						 this.backgroundStylePicker1,
																																						 this.lblLineStyle,
																																						 this.lineStylePicker1,
																																						 this.lblBorderStyle,
																																						 this.borderStylePicker1,
																																						 this.lblTextStyle,
																																						 this.textStylePicker1});
			this.grpStyle.Location = new System.Drawing.Point(8, 396);
			this.grpStyle.Name = "grpStyle";
			this.grpStyle.Size = new System.Drawing.Size(524, 68);
			this.grpStyle.TabIndex = 16;
			this.grpStyle.TabStop = false;
			this.grpStyle.Text = "Style History (click a style to apply)";
			// 
			// lblBackgroundStyle
			// 
			this.lblBackgroundStyle.Location = new System.Drawing.Point(4, 28);
			this.lblBackgroundStyle.Name = "lblBackgroundStyle";
			this.lblBackgroundStyle.Size = new System.Drawing.Size(68, 23);
			this.lblBackgroundStyle.TabIndex = 6;
			this.lblBackgroundStyle.Text = "Background";
			this.lblBackgroundStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// backgroundStylePicker1
			// 
			this.backgroundStylePicker1.Location = new System.Drawing.Point(76, 20);
			this.backgroundStylePicker1.Name = "backgroundStylePicker1";
			this.backgroundStylePicker1.Size = new System.Drawing.Size(56, 40);
			this.backgroundStylePicker1.TabIndex = 5;
			this.backgroundStylePicker1.SelectionChanged += new StylePicker.StylePickerSelectionChangedEventHandler(this.backgroundStylePicker1_SelectionChanged);
			// 
			// lblLineStyle
			// 
			this.lblLineStyle.Location = new System.Drawing.Point(264, 28);
			this.lblLineStyle.Name = "lblLineStyle";
			this.lblLineStyle.Size = new System.Drawing.Size(64, 23);
			this.lblLineStyle.TabIndex = 9;
			this.lblLineStyle.Text = "Line";
			this.lblLineStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lineStylePicker1
			// 
			this.lineStylePicker1.Location = new System.Drawing.Point(332, 20);
			this.lineStylePicker1.Name = "lineStylePicker1";
			this.lineStylePicker1.Size = new System.Drawing.Size(56, 40);
			this.lineStylePicker1.TabIndex = 8;
			this.lineStylePicker1.SelectionChanged += new StylePicker.StylePickerSelectionChangedEventHandler(this.lineStylePicker1_SelectionChanged);
			// 
			// lblBorderStyle
			// 
			this.lblBorderStyle.Location = new System.Drawing.Point(136, 28);
			this.lblBorderStyle.Name = "lblBorderStyle";
			this.lblBorderStyle.Size = new System.Drawing.Size(64, 23);
			this.lblBorderStyle.TabIndex = 7;
			this.lblBorderStyle.Text = "Border";
			this.lblBorderStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// borderStylePicker1
			// 
			this.borderStylePicker1.Location = new System.Drawing.Point(204, 20);
			this.borderStylePicker1.Name = "borderStylePicker1";
			this.borderStylePicker1.Size = new System.Drawing.Size(56, 40);
			this.borderStylePicker1.TabIndex = 10;
			this.borderStylePicker1.SelectionChanged += new StylePicker.StylePickerSelectionChangedEventHandler(this.borderStylePicker1_SelectionChanged);
			// 
			// lblTextStyle
			// 
			this.lblTextStyle.Location = new System.Drawing.Point(392, 28);
			this.lblTextStyle.Name = "lblTextStyle";
			this.lblTextStyle.Size = new System.Drawing.Size(64, 23);
			this.lblTextStyle.TabIndex = 9;
			this.lblTextStyle.Text = "Text";
			this.lblTextStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textStylePicker1
			// 
			this.textStylePicker1.Location = new System.Drawing.Point(460, 20);
			this.textStylePicker1.Name = "textStylePicker1";
			this.textStylePicker1.Size = new System.Drawing.Size(56, 40);
			this.textStylePicker1.TabIndex = 10;
			this.textStylePicker1.SelectionChanged += new StylePicker.StylePickerSelectionChangedEventHandler(this.textStylePicker1_SelectionChanged);
			// 
			// chkTextAutosize
			// 
			this.chkTextAutosize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkTextAutosize.Location = new System.Drawing.Point(580, 364);
			this.chkTextAutosize.Name = "chkTextAutosize";
			this.chkTextAutosize.Size = new System.Drawing.Size(144, 24);
			this.chkTextAutosize.TabIndex = 14;
			this.chkTextAutosize.Text = "Enable text auto-size";
			this.chkTextAutosize.CheckedChanged += new EventHandler(chkTextAutosize_CheckedChanged);
			// 
			// chkLegendAutoTextColor
			// 
			this.chkLegendAutoTextColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkLegendAutoTextColor.Location = new System.Drawing.Point(580, 404);
			this.chkLegendAutoTextColor.Name = "chkLegendAutoTextColor";
			this.chkLegendAutoTextColor.Size = new System.Drawing.Size(172, 24);
			this.chkLegendAutoTextColor.TabIndex = 17;
			this.chkLegendAutoTextColor.Text = "Enable legend auto-text color";
			// 
			// ChartStyleDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(790, 468);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.chkLegendAutoTextColor,
																																	this.btnCancel,
																																	this.btnOK,
																																	this.pnlChart,
																																	this.grpStyle,
																																	this.chkAxisBackground,
																																	this.lblText,
																																	this.txtText,
																																	this.lnkRemember,
																																	this.propGrid,
																																	this.cmbObjects,
																																	this.radTextProperties,
																																	this.radLine,
																																	this.radBorder,
																																	this.radBackground,
																																	this.chkTextAutosize});
			this.Name = "ChartStyleDesigner";
			this.Text = "Style Designer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ChartStyleDesigner_Closing);
			this.Load += new EventHandler(ChartStyleDesigner_Load);
			this.grpStyle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Applies the legend's automatic text colour to the design copy and repaints.
		/// </summary>
		private void chkLegendAutoTextColor_CheckedChanged(object sender, EventArgs e)
		{
			designChart.Chart.Legend.AutoTextColor = chkLegendAutoTextColor.Checked;
			designChart.Invalidate();
		}
	}
}
