using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// The chart's Designers property: the designers that work on this chart. Written from its
	/// caller (the Chart constructor).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartDesigners
	{
		private Chart propChart;

		public ChartDesigners(Chart chart)
		{
			propChart = chart;
		}

		internal Chart Chart
		{
			get { return propChart; }
		}
	}

	/// <summary>
	/// The chart's ChartWizard property: the chart that the wizard editor opens on. As the
	/// widget's AccessWidgetLayoutDesigner.
	/// </summary>
	public class AccessWizardDesigner
	{
		private Chart propChart = null;

		internal Chart Chart
		{
			get { return propChart; }
			set { propChart = value; }
		}
	}

	/// <summary>Opens the chart wizard from the property grid.</summary>
	public class AccessWizardDesignerEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if ((context != null) && (context.Instance != null))
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			AccessWizardDesigner awd = value as AccessWizardDesigner;
			if (editorService == null || awd == null || awd.Chart == null)
				return value;

			using (SolvoTro.GSNet.Designer.GSNetWizard wizard = new SolvoTro.GSNet.Designer.GSNetWizard(awd.Chart))
			{
				if (DialogResult.OK == editorService.ShowDialog(wizard))
					context.OnComponentChanged();
			}
			awd.Chart.UnselectChartObject(true);
			return value;
		}
	}
}
