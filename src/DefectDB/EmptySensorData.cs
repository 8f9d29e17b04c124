/*
 * Placeholder sensor data reporting OK status, the whole-item region and the no-data type, over
 * one shared blank 640x480 bitmap.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DefectDB
{
	/// <summary>
	/// This SensorData class maintains a single instance of this sensord data class.
	/// </summary>
	public class EmptySensorData : SensorData
	{
		static private Bitmap s_bmp = new Bitmap(640, 480, PixelFormat.Format8bppIndexed);

		public override Image _Image
		{
			get { return s_bmp; }
		}

		public override SensorData.Status _Status
		{
			get { return SensorData.Status.eOK; }
		}

		public override DefectDataFile.ItemRegion _StatusRegion
		{
			get { return DefectDataFile.ItemRegion.All; }
		}

		public override Misc.Intellispec.SensorDataType _SensorType
		{
			get { return Misc.Intellispec.SensorDataType.eSDNoData; }
		}

		public EmptySensorData()
			: base(s_bmp)
		{
		}

		/// <summary>
		/// Must stay below s_bmp: static initializers run in textual order, so placed earlier this
		/// would pass a null bitmap to the base.
		/// </summary>
		static readonly EmptySensorData s_defaultInstance = new EmptySensorData();
		public static EmptySensorData DefaultInstance
		{
			get { return s_defaultInstance; }
		}
	}
}
