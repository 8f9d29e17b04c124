/*
 * Holds a Chart reference so a designer property can carry it, while TemplateTypeConverter decides
 * how the value is shown as text.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
	[TypeConverter(typeof(TemplateTypeConverter))]
	[Browsable(true), Description("Save a template or Apply a template.")]
	public class Template 
	{
		private Chart propChart = null;

		public Template()
		{
		}

		public Chart Chart 
		{
			get { return propChart; }
			set { propChart = value; }
		}
	}
}
