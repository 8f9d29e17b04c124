namespace SolvoTro.IxsaVex.Charting
{
	public class ChartDesigners : PropertyObject { public ChartDesigners(Chart c){} }
	public class AccessWizardDesigner { }
	public class AccessWizardDesignerEditor : System.Drawing.Design.UITypeEditor {}
}
