/*
 * A chart designer dialog lets the user set the chart type, legend and title visibility, title
 * text and two grid border labels. Each control handler writes straight into designChart.Chart and
 * then repaints or re-lays out the preview, so edits apply to the chart as they are made. On Load,
 * SetInitialValues copies the chart's current state into the controls, and only then is the chart
 * type handler attached. The three links open other dialogs on the same chart object and reload
 * the controls when those dialogs return OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Designer;
using SolvoTro.IxsaVex.Charting;


namespace SolvoTro.GSNet.Designer {
public class ChartStartupDesigner : ChartPreviewDesigner {

    /// <summary>
    /// Labels are found by these names. The dialog uses them to load, edit and remove only the
    /// labels it creates itself.
    /// </summary>
    private static string LEFTGRIDBORDERLABEL = "LeftGridBorderLabel";
    private static string BOTTOMGRIDBORDERLABEL = "BottomGridBorderLabel";
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox displayLegend;
    private System.Windows.Forms.CheckBox displayTitle;
    private System.Windows.Forms.TextBox titleText;
    private System.Windows.Forms.TextBox leftLabelText;
    private System.Windows.Forms.TextBox rightLabelText;
    private System.Windows.Forms.LinkLabel linkCreateAnnotation;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.LinkLabel linkLayoutDesigner;
    private System.Windows.Forms.LinkLabel linkStyleDesigner;
    /// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.LinkLabel linkTemplateSelector;
    private SolvoTro.IxsaVex.Charting.Designer.ChartTypeDropDown chartTypeDropDown1;

    /// <summary>
    /// The cast selects the Chart constructor, so this dialog is built with a null chart and its
    /// Load handler returns before touching any control.
    /// </summary>
    public  ChartStartupDesigner() : this((Chart)null) {
    }

    public ChartStartupDesigner(Chart c) : base(c) {
      // InitializeComponent sets properties on pnlChart, btnOK and btnCancel from the base class,
      // so it has to run after base(c).
      InitializeComponent();
    }

    protected  override String GetRegistrySectionName() {
      return "ChartStartup";
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
         if (disposing) {
             if (components != null) {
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
    private void InitializeComponent() {
        this.label1 = new System.Windows.Forms.Label();
        this.displayLegend = new System.Windows.Forms.CheckBox();
        this.displayTitle = new System.Windows.Forms.CheckBox();
        this.titleText = new System.Windows.Forms.TextBox();
        this.leftLabelText = new System.Windows.Forms.TextBox();
        this.rightLabelText = new System.Windows.Forms.TextBox();
        this.linkCreateAnnotation = new System.Windows.Forms.LinkLabel();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.linkTemplateSelector = new System.Windows.Forms.LinkLabel();
        this.linkStyleDesigner = new System.Windows.Forms.LinkLabel();
        this.linkLayoutDesigner = new System.Windows.Forms.LinkLabel();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.chartTypeDropDown1 = new SolvoTro.IxsaVex.Charting.Designer.ChartTypeDropDown();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlChart
        // 
        this.pnlChart.Visible = true;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.btnCancel.Location = new System.Drawing.Point(660, 464);
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.Visible = true;
        // 
        // btnOK
        // 
        this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.btnOK.Location = new System.Drawing.Point(576, 464);
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.Visible = true;
        // 
        // label1
        // 
        this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.label1.Location = new System.Drawing.Point(572, 12);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(100, 16);
        this.label1.TabIndex = 5;
        this.label1.Text = "Chart Type:";
        // 
        // displayLegend
        // 
        this.displayLegend.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.displayLegend.Location = new System.Drawing.Point(572, 60);
        this.displayLegend.Name = "displayLegend";
        this.displayLegend.Size = new System.Drawing.Size(104, 16);
        this.displayLegend.TabIndex = 7;
        this.displayLegend.Text = "Display Legend";
        this.displayLegend.CheckedChanged += new System.EventHandler(this.displayLegend_CheckedChanged);
        // 
        // displayTitle
        // 
        this.displayTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.displayTitle.Location = new System.Drawing.Point(572, 84);
        this.displayTitle.Name = "displayTitle";
        this.displayTitle.Size = new System.Drawing.Size(104, 16);
        this.displayTitle.TabIndex = 8;
        this.displayTitle.Text = "DisplayTitle";
        this.displayTitle.CheckedChanged += new System.EventHandler(this.displayTitle_CheckedChanged);
        // 
        // titleText
        // 
        this.titleText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.titleText.Location = new System.Drawing.Point(592, 104);
        this.titleText.Name = "titleText";
        this.titleText.Size = new System.Drawing.Size(144, 20);
        this.titleText.TabIndex = 9;
        this.titleText.Text = "";
        this.titleText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.titleText_KeyUp);
        // 
        // leftLabelText
        // 
        this.leftLabelText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.leftLabelText.Location = new System.Drawing.Point(572, 168);
        this.leftLabelText.Name = "leftLabelText";
        this.leftLabelText.Size = new System.Drawing.Size(164, 20);
        this.leftLabelText.TabIndex = 11;
        this.leftLabelText.Text = "";
        this.leftLabelText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.leftLabelText_KeyUp);
        // 
        // rightLabelText
        // 
        this.rightLabelText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.rightLabelText.Location = new System.Drawing.Point(572, 216);
        this.rightLabelText.Name = "rightLabelText";
        this.rightLabelText.Size = new System.Drawing.Size(164, 20);
        this.rightLabelText.TabIndex = 13;
        this.rightLabelText.Text = "";
        this.rightLabelText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rightLabelText_KeyUp);
        // 
        // linkCreateAnnotation
        // 
        this.linkCreateAnnotation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.linkCreateAnnotation.Location = new System.Drawing.Point(572, 260);
        this.linkCreateAnnotation.Name = "linkCreateAnnotation";
        this.linkCreateAnnotation.Size = new System.Drawing.Size(132, 20);
        this.linkCreateAnnotation.TabIndex = 14;
        this.linkCreateAnnotation.TabStop = true;
        this.linkCreateAnnotation.Text = "Create Annotation";
        this.linkCreateAnnotation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateAnnotation_LinkClicked);
        // 
        // groupBox1
        // 
        this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
        this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.linkTemplateSelector,
                                                                                this.linkStyleDesigner,
                                                                                this.linkLayoutDesigner});
        this.groupBox1.Location = new System.Drawing.Point(8, 444);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(292, 44);
        this.groupBox1.TabIndex = 15;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Click to Access Other Designers";
        // 
        // linkTemplateSelector
        // 
        this.linkTemplateSelector.Location = new System.Drawing.Point(192, 20);
        this.linkTemplateSelector.Name = "linkTemplateSelector";
        this.linkTemplateSelector.Size = new System.Drawing.Size(96, 20);
        this.linkTemplateSelector.TabIndex = 18;
        this.linkTemplateSelector.TabStop = true;
        this.linkTemplateSelector.Text = "Template Selector";
        this.linkTemplateSelector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTemplateSelector_LinkClicked);
        // 
        // linkStyleDesigner
        // 
        this.linkStyleDesigner.Location = new System.Drawing.Point(104, 20);
        this.linkStyleDesigner.Name = "linkStyleDesigner";
        this.linkStyleDesigner.Size = new System.Drawing.Size(80, 20);
        this.linkStyleDesigner.TabIndex = 17;
        this.linkStyleDesigner.TabStop = true;
        this.linkStyleDesigner.Text = "Style Designer";
        this.linkStyleDesigner.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkStyleDesigner_LinkClicked);
        // 
        // linkLayoutDesigner
        // 
        this.linkLayoutDesigner.Location = new System.Drawing.Point(8, 20);
        this.linkLayoutDesigner.Name = "linkLayoutDesigner";
        this.linkLayoutDesigner.Size = new System.Drawing.Size(88, 20);
        this.linkLayoutDesigner.TabIndex = 16;
        this.linkLayoutDesigner.TabStop = true;
        this.linkLayoutDesigner.Text = "Layout Designer";
        this.linkLayoutDesigner.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLayoutDesigner_LinkClicked);
        // 
        // label2
        // 
        this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.label2.Location = new System.Drawing.Point(572, 148);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(128, 16);
        this.label2.TabIndex = 16;
        this.label2.Text = "Left Grid Border Label:";
        // 
        // label3
        // 
        this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.label3.Location = new System.Drawing.Point(572, 196);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(140, 16);
        this.label3.TabIndex = 17;
        this.label3.Text = "Bottom Grid Border Label:";
        // 
        // chartTypeDropDown1
        // 
        this.chartTypeDropDown1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.chartTypeDropDown1.Location = new System.Drawing.Point(572, 28);
        this.chartTypeDropDown1.Name = "chartTypeDropDown1";
        this.chartTypeDropDown1.Size = new System.Drawing.Size(164, 21);
        this.chartTypeDropDown1.TabIndex = 18;
        // 
        // ChartStartupDesigner
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(742, 492);
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.chartTypeDropDown1,
                                                                      this.label3,
                                                                      this.label2,
                                                                      this.btnCancel,
                                                                      this.btnOK,
                                                                      this.pnlChart,
                                                                      this.groupBox1,
                                                                      this.linkCreateAnnotation,
                                                                      this.rightLabelText,
                                                                      this.leftLabelText,
                                                                      this.titleText,
                                                                      this.displayTitle,
                                                                      this.displayLegend,
                                                                      this.label1});
        this.KeyPreview = true;
        this.Name = "ChartStartupDesigner";
        this.Text = "Chart Designer";
        this.Load += new System.EventHandler(this.ChartStartupDesigner_Load);
        this.groupBox1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    private void ChartStartupDesigner_Load(object sender, System.EventArgs e) {

        // A dialog built with no chart leaves its controls at their defaults, and the chart type
        // handler is never attached.
        if (Chart == null) return;

        SetInitialValues();
        // The handler is attached only after the initial values are loaded. Assigning
        // SelectedChartType during loading therefore does not write back to the chart or trigger
        // RecalcLayout.
        chartTypeDropDown1.SelectedIndexChanged += new EventHandler(this.chartTypeDropDown1_SelectedIndexChanged);
    }

    private void SetInitialValues() {

        // This guard is repeated because the three link handlers also call this method, not just
        // Load.
        if (Chart == null) return;

        // Any exception stops loading at that step without a message, and the controls not yet
        // reached keep whatever values they had before.
        try {
            // set legend and title values
            displayLegend.Checked = designChart.Chart.Legend.IsVisible;
            // Setting Checked raises CheckedChanged. That writes the same value back to the chart
            // and invalidates the preview.
            displayTitle.Checked = designChart.Chart.ChartTitle.IsVisible;
            titleText.Text = designChart.Chart.ChartTitle.Text;
            // CheckedChanged fires only when Checked actually changes. If the title was already
            // hidden and the box already unchecked, no event runs, so the text box state is set
            // here explicitly.
            UpdateTitleTextBoxState();

            // get Left, Bottom border labels
            BorderLabelList blist = designChart.Chart.Grid.BorderLabelList;
            // Labels are looked up by name. When one is absent, its box is cleared, so text from
            // an earlier load does not linger after a reload.
            BorderLabel b = blist.GetBorderLabel(LEFTGRIDBORDERLABEL);
            if (b != null) {
                leftLabelText.Text = b.Text;
            } else {
                leftLabelText.Text = "";
            }
            b = blist.GetBorderLabel(BOTTOMGRIDBORDERLABEL);
            if (b != null) {
                rightLabelText.Text = b.Text;
            } else {
                rightLabelText.Text = "";
            }

            chartTypeDropDown1.SelectedChartType = designChart.Chart.ChartType;

        } catch (Exception) {
        }
    }

    private void linkLayoutDesigner_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {

         // Any selection in the preview is cleared before another dialog opens on the same chart
         // object.
         designChart.Chart.UnselectChartObject(true);

         ChartLayoutDesigner oDesigner = new ChartLayoutDesigner(designChart.Chart);
         DialogResult oResult = oDesigner.ShowDialog();
         // The other designer edits the same chart, so the controls are reloaded after OK. Because
         // the chart type handler is attached by then, reloading also triggers RecalcLayout.
         if (DialogResult.OK == oResult) {
             SetInitialValues();
         }

    }

    private void linkStyleDesigner_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
         designChart.Chart.UnselectChartObject(true);

         // Follows the same flow as the layout link: clear the selection, show the dialog modally,
         // and reload only on OK.
         ChartStyleDesigner oDesigner = new ChartStyleDesigner(designChart.Chart);
         DialogResult oResult = oDesigner.ShowDialog();
         if (DialogResult.OK == oResult) {
             SetInitialValues();
         }

    }

    private void linkTemplateSelector_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
         designChart.Chart.UnselectChartObject(true);
         // The template selector may change many chart settings at once. Reloading after OK brings
         // every control on this dialog back in line with the chart.
         ChartTemplateSelector oDesigner = new ChartTemplateSelector(designChart.Chart);
         DialogResult oResult = oDesigner.ShowDialog();
         if (DialogResult.OK == oResult) {
             SetInitialValues();
         }
     }

    /// <summary>
    /// The title text box can be edited only while the title is shown. Hiding the title keeps its
    /// text in both the box and the chart.
    /// </summary>
    private void UpdateTitleTextBoxState() {
        if (displayTitle.Checked) {
            titleText.Enabled = true;
        } else {
            titleText.Enabled = false;
        }
    }

    private void displayLegend_CheckedChanged(object sender, System.EventArgs e) {
        // Legend visibility is a plain repaint and does not recalculate layout, unlike a chart
        // type change.
        designChart.Chart.Legend.IsVisible = displayLegend.Checked;
        designChart.Invalidate();
    }

    private void displayTitle_CheckedChanged(object sender, System.EventArgs e) {
        // The text box state is updated before the repaint, so the box is disabled together with
        // the hidden title.
        designChart.Chart.ChartTitle.IsVisible = displayTitle.Checked;
        UpdateTitleTextBoxState();
        designChart.Invalidate();
    }

    /// <summary>
    /// The preview updates on each key release. A paste done with the mouse changes the text
    /// without raising KeyUp.
    /// </summary>
    private void titleText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        designChart.Chart.ChartTitle.Text = titleText.Text;
        designChart.Invalidate();
    }

    private void leftLabelText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        BorderLabelList blist = designChart.Chart.Grid.BorderLabelList;
        // An empty box deletes the label instead of keeping one with empty text. The next
        // non-empty keystroke creates a new label.
        if (leftLabelText.Text.Length > 0) {
            // An existing label is edited in place, so repeated keystrokes update the same label
            // instead of appending another one.
            BorderLabel l = blist.GetBorderLabel(LEFTGRIDBORDERLABEL);
            if (l != null) {
                l.Text = leftLabelText.Text;
            } else {
                l = new BorderLabel();
                l.Text = leftLabelText.Text;
                l.Name = LEFTGRIDBORDERLABEL;
                l.RelativeLocation = RelativeLocation.LeftMiddle;
                // A new label is appended at the end of the list.
                blist.SetLabelAt(blist.Count, l);
            }
            // The left margin is raised to at least 55 so the label has room, but it is never
            // lowered. Layout is recalculated only when the margin actually changes. Removing the
            // label leaves the margin as it is.
            if (designChart.Chart.Grid.MarginAxisLeft < 55) {
                // For example, a left margin of 40 becomes 55 and triggers RecalcLayout. A margin
                // of 70 stays at 70 and skips it.
                designChart.Chart.Grid.MarginAxisLeft = 55;
                designChart.Chart.RecalcLayout();
            }
        } else {
            // This runs on any key release while the box is empty, such as the Backspace that
            // deletes the last character or an arrow key in an already empty box.
            blist.RemoveBorderLabel(LEFTGRIDBORDERLABEL);
        }
        designChart.Invalidate();
    }

    /// <summary>
    /// rightLabelText holds the bottom grid border label, not a right-hand one.
    /// </summary>
    private void rightLabelText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        BorderLabelList blist = designChart.Chart.Grid.BorderLabelList;
        // Mirrors the left handler, but uses the bottom label name, BottomMiddle placement and
        // MarginAxisBottom.
        if (rightLabelText.Text.Length > 0) {
            BorderLabel l = blist.GetBorderLabel(BOTTOMGRIDBORDERLABEL);
            if (l != null) {
                l.Text = rightLabelText.Text;
            } else {
                l = new BorderLabel();
                l.Text = rightLabelText.Text;
                l.Name = BOTTOMGRIDBORDERLABEL;
                l.RelativeLocation = RelativeLocation.BottomMiddle;
                blist.SetLabelAt(blist.Count, l);
            }
            // For example, a bottom margin of 30 is raised to 55 and triggers RecalcLayout. A
            // margin of 60 is left alone.
            if (designChart.Chart.Grid.MarginAxisBottom < 55) {
                designChart.Chart.Grid.MarginAxisBottom = 55;
                designChart.Chart.RecalcLayout();
            }
        } else {
            blist.RemoveBorderLabel(BOTTOMGRIDBORDERLABEL);
        }
        designChart.Invalidate();
    }

    /// <summary>
    /// Attached only from Load, this handler runs both for user choices and for the
    /// SelectedChartType assignment when the dialog reloads after another designer returns OK.
    /// </summary>
    private void chartTypeDropDown1_SelectedIndexChanged(object sender, System.EventArgs e) {
        designChart.Chart.ChartType = chartTypeDropDown1.SelectedChartType;
        // A new chart type needs its layout recalculated, not just a repaint.
        designChart.Chart.RecalcLayout();
    }

    private void linkCreateAnnotation_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {

        // The annotation is created with its default settings and appended to the chart's
        // annotation list.
        Annotation a = new Annotation();
        designChart.Chart.AnnotationList.Add(a);
        // Size is changed after the annotation is in the list. The width grows by one and the
        // height is kept, so for example 100x50 becomes 101x50.
        a.Size = new Size(a.Size.Width + 1, a.Size.Height);
        designChart.Invalidate();
    }
}

}
