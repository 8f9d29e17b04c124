using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Widgets
{
	/// <summary>
	/// Loads a widget template from an XML file or saves the widget to one, with the widget's
	/// template flags. Written from its caller (the widget's template editor).
	/// </summary>
	public class TemplateWidgetDialog : TemplateDialog
	{
		private Widget widget;

		public TemplateWidgetDialog(Widget widget, Mode mode) : base(null, mode, new TemplateWidgetFlags())
		{
			this.widget = widget;
		}

		protected override void Read(string fileName)
		{
			widget.ReadWidgetProperties(fileName, (TemplateWidgetFlags)flags);
		}

		protected override void Write(string fileName)
		{
			widget.WriteWidgetProperties(fileName, (TemplateWidgetFlags)flags);
		}
	}
}
