namespace SolvoTro.IxsaVex.Charting
{
	public abstract class AxisTypeListBase : System.Collections.ArrayList { public AxisTypeListBase(){} public AxisTypeListBase(System.Collections.ICollection c):base(c){} internal SolvoTro.GSNet.Charting.Grid grid; public abstract void ClearAllMapping(); public abstract void UpdateMapping(); public abstract void ArrangeEvenly(); }
	public class AxisTypeListEditorBase : System.ComponentModel.Design.CollectionEditor { public AxisTypeListEditorBase(System.Type t):base(t){} protected System.Type[] types; protected Chart chart; }
}
