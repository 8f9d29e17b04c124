using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;

using Selmerix.Localization;

using Misc.Intellispec;

namespace DefectDB
{
	public class TallelixSensorData : SensorData
	{
		const int W0 = 140;
		const int H0 = 104;

		/// <summary>
		/// Output size equals the gauge size, so the gauge is drawn without scaling.
		/// </summary>
		const int W = 140;
		const int H = 104;

		readonly SDDTallelixMetaDataV1 m_metaData;
		public SDDTallelixMetaDataV1 _MetaData { get { return m_metaData; } }

		readonly SDDTallelixData m_sensorData;

		static void DrawTallelixImage(Graphics g, SDDTallelixData sensorData)
		{
			using (OverviewControlsLib.MassPictureBox mpb = new OverviewControlsLib.MassPictureBox())
			{
				mpb.Size = new Size(W0, H0);
				mpb.failLimitHigh = sensorData.UpperRejectLimit;
				mpb.failLimitLow = sensorData.LowerRejectLimit;
				mpb.warningLimitHigh = sensorData.UpperWarningLimit;
				mpb.warningLimitLow = sensorData.LowerWarningLimit;

				// Falls back to the raw sensor value when no processed value was written.
				mpb.value = sensorData.ProcessedValueWritten? sensorData.ProcessedValue : sensorData.SensorValue;
				mpb.DataFormat = OverviewControlsLib.MassPictureBox.dataFormat.doubleFormat;
				mpb.ArrowState = OverviewControlsLib.MassPictureBox.arrowState.linear;
				mpb.units = Msg.F(Str.Value.Dflt);

				using (Bitmap bmp = new Bitmap(W0, H0, g))
				{
					using (Graphics bmpgrx = Graphics.FromImage(bmp))
					{
						bmpgrx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
						mpb.Render(bmpgrx, true);
					}
					g.DrawImage(bmp, new Rectangle(0, 0, W, H));
				}
			}
		}

		static Bitmap CreateBitmap(SDDTallelixData sensorData)
		{
			Bitmap bmp = new Bitmap(W, H, PixelFormat.Format24bppRgb);

			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.FillRectangle(Brushes.Black, 0, 0, W, H);

				// Without configuration data the limits are unknown, so the image stays plain
				// black.
				if (sensorData.ConfigurationDataWritten)
				{
					DrawTallelixImage(g, sensorData);
				}
			}

			return bmp;
		}

		public override string GetExtension() { return "tallelix"; }

		public override SensorDataType _SensorType
		{
			get { return _MetaData.Base.SensorType; }
		}

		//-----------------------------------------------------------------------
		//--  All the Constructors ----------------------------------------------
		//-----------------------------------------------------------------------
		protected TallelixSensorData(SDDTallelixMetaDataV1 metaData, SDDTallelixData sensorData)
			: base(CreateBitmap(sensorData))
		{
			m_metaData = metaData;
			m_sensorData = sensorData;
		}

		protected TallelixSensorData(TallelixSensorData src) : base(src)
		{
			// A copy carries both the metadata and the sensor data.
			m_metaData = src.m_metaData;
			m_sensorData = src.m_sensorData;
		}

		/// <summary>
		/// Create a TallelixSensorData with the data from the caller supplied buffer 
		/// </summary>
		/// <param name="buffer">
		/// This buffer is expected to hold a SDDTallelixMetaData structure followed by a SDDTallelixData structure
		/// </param>
		/// <param name="nSizeBuffer_bytes">Buffer size in bytes</param>
		public static SensorData Create(IntPtr buffer, int nSizeBuffer_bytes)
		{
			int nMetaDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDTallelixMetaDataV1));
			int nSensorDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDTallelixData));

			//> the buffer is supposed to contain a TallelixMetaDataRecV1 and
			//	a TallelixDataRecV1. So the buffer better be that size long.
			//
			if (nSizeBuffer_bytes < nMetaDataSize_bytes + nSensorDataSize_bytes)
				return new ErrorSensorData(SensorData.Status.eGenericError, DefectDataFile.ItemRegion.BufferData,
					SensorDataType.eSDTallelix);

			SDDTallelixMetaDataV1 metaData = (SDDTallelixMetaDataV1)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SDDTallelixMetaDataV1));

			unsafe
			{
				//Unmanaged section of code (lets check if we can speed it up)
				byte* pSrc = (byte*)buffer.ToPointer();
				byte* pDst = pSrc + nMetaDataSize_bytes;

				//> sensorData eligibleforsimpleCopy
				//
				SDDTallelixData sensorData;
				SDDTallelixData* pSensorData = &sensorData;
				byte* p = (byte*)(pSensorData);
				// The copy length is the marshalled record size, the same size counted in the
				// check above.
				byte* pEnd = p + System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDTallelixData));
				while (p != pEnd)
					*p++ = *pDst++;

				//	blob it - Verify it is consistent
				int nActualChecksum = SDDTallelixData.CreateChecksum(sensorData);
				// A checksum mismatch is reported against the SensorData region so the caller can
				// tell it apart from a short buffer.
				if (nActualChecksum != sensorData.Checksum)
					return new ErrorSensorData(SensorData.Status.eChecksum, DefectDataFile.ItemRegion.SensorData,
						  SensorDataType.eSDTallelix);

				return new TallelixSensorData(metaData, sensorData);
			}
		}
	}
}
