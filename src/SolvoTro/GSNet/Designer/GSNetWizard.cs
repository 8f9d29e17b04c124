using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Designer
{
	/// <summary>
	/// Plain stand-in for the chart wizard, a separate program of the chart's maker that is not
	/// in this tree: it opens the chart's properties in a property grid. Written from its callers
	/// (the chart controls' Wizard menu).
	/// </summary>
	public class GSNetWizard : PropertyGridDialog
	{
		public GSNetWizard(Chart chart) : base(chart, "Chart Wizard") { }

		/// <summary>Set when the wizard is started on its own when a chart is first dropped.</summary>
		public bool DefaultLoad { get; set; }
	}
}
