/*
 * Gathers a widget's layout designer and device selector under one property-grid entry that
 * expands through its type converter. The constructor gives the widget to both accessor objects
 * and keeps it itself. Each accessor is a read-only property whose editor opens the designer and
 * which is not serialized.
 */
using System.ComponentModel;
using System.Drawing.Design ;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting ;




using SolvoTro.GSNet.Widgets;



namespace SolvoTro.GSNet.Widgets
{
	[TypeConverterAttribute(typeof(WidgetDesignersTypeConverter))]
	[BrowsableAttribute(true), DescriptionAttribute("Expand for list of Designers.")]
	public class WidgetDesigners
	{
		/// <summary>
		/// The field initializers have already created both accessors, so neither is null when the
		/// widget is assigned to them.
		/// </summary>
		public WidgetDesigners(Widget widget)
		{
			propLayoutDesigner.Widget = widget;
			propDeviceSelector.Widget = widget ;
			this.Widget = widget;
		}
	
		
		internal Widget Widget
		{
			get
			{
				return propWidget;
			}
			set
			{
				propWidget = value;
			}
		}

		private Widget propWidget = null;
		
		[
			BrowsableAttribute(true),
				DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
				ReadOnly(true),
				DescriptionAttribute("Press the button to open the designer."),
				EditorAttribute(typeof(AccessWidgetLayoutDesignerEditor), typeof(System.Drawing.Design.UITypeEditor)),
				CategoryAttribute("Designer")]
		public AccessWidgetLayoutDesigner LayoutDesigner
		{
			get
			{
				return propLayoutDesigner ;
			}
		}

		/// <summary>
		/// Created once per instance and never replaced, so the getter always returns the object
		/// that received the widget.
		/// </summary>
		AccessWidgetLayoutDesigner propLayoutDesigner = new AccessWidgetLayoutDesigner();
		
		

		[
			BrowsableAttribute(true),
				DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
				CategoryAttribute("Designer"),
				DescriptionAttribute("Press the button to open the designer."),
				ReadOnly(true),
				EditorAttribute(typeof(AccessDeviceSelectorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]


		public AccessDeviceSelector DeviceSelector
		{
			get
			{
				return propDeviceSelector ;
			}
		}


		AccessDeviceSelector propDeviceSelector = new AccessDeviceSelector  ();

	}

}
