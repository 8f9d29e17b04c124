using System.Drawing;
using Dart.PowerWEB.LiveControls;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// A class that supplies the LiveControls license key.
	/// </summary>
	[ToolboxBitmap( typeof( GalriRexChart ), "LiveGSButton.bmp")]
	public class LiveGSButton : LiveButton
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LiveGSButton() : base("YOUR-LIVECONTROLS-LICENSE-KEY")
		{
		}
	}

	/// <summary>
	/// A class that supplies the LiveControls license key.
	/// </summary>
	[ToolboxBitmap( typeof( GalriRexChart ), "LiveGSDropDownList.bmp")]
	public class LiveGSDropDownList : LiveDropDownList
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LiveGSDropDownList() : base("YOUR-LIVECONTROLS-LICENSE-KEY")
		{
		}
	}

	/// <summary>
	/// A class that supplies the LiveControls license key.
	/// </summary>
	[ToolboxBitmap( typeof( GalriRexChart ), "LiveGSTextBox.bmp")]
	public class LiveGSTextBox : LiveTextBox
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LiveGSTextBox() : base("YOUR-LIVECONTROLS-LICENSE-KEY")
		{
		}
	}

	/// <summary>
	/// A class that supplies the LiveControls license key.
	/// </summary>
	[ToolboxBitmap( typeof( GalriRexChart ), "LiveGSTimer.bmp")]
	public class LiveGSTimer : LiveTimer
	{
	/// <summary>
		/// Constructor
		/// </summary>
		public LiveGSTimer() :  base("YOUR-LIVECONTROLS-LICENSE-KEY")
		{
		}
	}
}
