using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Designer
{
	public class BaseChartDesigner : BaseDesigner
	{
		protected SolvoTro.IxsaVex.Charting.Chart Chart
		{
			get { return propChart; }
			set { propChart = value; }
		}

		public BaseChartDesigner() : this(null)
		{
		}

		/// <summary>
		/// The chart may be null, as the parameterless constructor passes; subclasses read it
		/// through the Chart property.
		/// </summary>
		public BaseChartDesigner(SolvoTro.IxsaVex.Charting.Chart c)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Chart = c;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "BaseChartDesigner";
		}
		#endregion

		private SolvoTro.IxsaVex.Charting.Chart propChart = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
