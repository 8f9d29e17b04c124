/*
 * Provides a fixed-border dialog base that holds the widget a designer form edits. The
 * one-argument constructor lays out the form and then stores the widget, which subclasses reach
 * through the protected Widget property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoTro.GSNet.Designer
{
	public class BaseWidgetDesigner : SolvoTro.IxsaVex.Designer.BaseDesigner
	{
		private SolvoTro.GSNet.Widgets.Widget propWidget = null;

		protected SolvoTro.GSNet.Widgets.Widget Widget
		{
			get { return propWidget; }
			set { propWidget = value; }
		}
	
		private System.ComponentModel.Container components = null;

		//constructor
		public BaseWidgetDesigner() : this(null) {}
	
		/// <summary>
		/// Any widget, including null from the parameterless constructor, is stored as is after
		/// layout.
		/// </summary>
		public BaseWidgetDesigner(SolvoTro.GSNet.Widgets.Widget w)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		
			Widget = w;
		}
	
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
	
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(292, 273);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "BaseWidgetDesigner";
		}
		#endregion
	}
}
