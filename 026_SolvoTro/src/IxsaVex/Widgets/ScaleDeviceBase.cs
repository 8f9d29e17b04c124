namespace SolvoTro.IxsaVex.Widgets
{
	public abstract class ScaleDeviceBase : SolvoTro.GSNet.Widgets.DeviceBase { protected abstract void CalculateLayout(); protected abstract void PaintScaleDevice(System.Windows.Forms.PaintEventArgs e); protected override void PaintDevice(System.Windows.Forms.PaintEventArgs e){ CalculateLayout(); PaintScaleDevice(e);} }
}
