using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;

using Selmerix.Localization;

using Misc.Intellispec;

namespace DefectDB
{
	public class MassSensorData : SensorData
	{
		const int W0 = 140;
		const int H0 = 104;

		const int W = 420;
		const int H = 312;

		readonly SDDMassMetaDataV1 m_metaData;
		public SDDMassMetaDataV1 _MetaData { get { return m_metaData; } }

		readonly SDDMassData m_sensorData;

		static Msg GetUnitsMsg(SDDMassData sensorData)
		{
			Msg msg = Msg.F(Str.NT.Mass);
			if (sensorData.calibrationEnabled)
				msg = Msg.F(Term.Cal_Units.Dflt);
			if (sensorData.scalingEnabled)
				msg = Msg.F(Str.grams.Dflt);
			return msg;
		}

		static void DrawMassImage(Graphics g, SDDMassData sensorData)
		{
			using (OverviewControlsLib.MassPictureBox mpb = new OverviewControlsLib.MassPictureBox())
			{
				mpb.Size = new Size(W0, H0);
				mpb.failLimitHigh = sensorData.UpperRejectLimit;
				mpb.failLimitLow = sensorData.LowerRejectLimit;
				mpb.warningLimitHigh = sensorData.UpperWarningLimit;
				mpb.warningLimitLow = sensorData.LowerWarningLimit;
				mpb.value = sensorData.ProcessedValue;
				mpb.DataFormat = OverviewControlsLib.MassPictureBox.dataFormat.doubleFormat;
				mpb.ArrowState = OverviewControlsLib.MassPictureBox.arrowState.linear;
				mpb.units = GetUnitsMsg(sensorData);

				// The 140x104 gauge is rendered at its native size and then stretched threefold to
				// 420x312 when drawn.
				Bitmap bmp = new Bitmap(W0, H0, g);
				using (Graphics bmpgrx = Graphics.FromImage(bmp))
				{
					bmpgrx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					mpb.Render(bmpgrx, true);
				}

				g.DrawImage(bmp, new Rectangle(0, 0, W, H));
				bmp.Dispose();
			}
		}

		static unsafe Bitmap CreateBitmap(SDDMassData sensorData)
		{
			// Only the first 31 entries of RawBottleData are read, so that array must hold at
			// least 31 values.
			int nSamples = 31;
			int[] values = new int[nSamples];

			// Get the data out of the structure
			for (int i = 0; i < values.Length; i++)
				values[i] = sensorData.RawBottleData[i];

			// The step is rounded up by one so the 30 segments span the width: 420 / 31 + 1 = 14,
			// and the last segment ends at 14 * 31 = 434, slightly past the 420-pixel edge.
			int kStep = W / nSamples + 1;
			int k = kStep;
			// Vertical scale equals the image height H, so a raw sample of 0 maps to the bottom
			// row and 4096 to the top row.
			double vs = 312;

			Bitmap bmp = new Bitmap(W, H, PixelFormat.Format24bppRgb);

			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.FillRectangle(Brushes.Black, 0, 0, W, H);

				// The gauge is only drawn when both configuration and processed value were
				// recorded; otherwise only the trace appears on black.
				if (sensorData.ConfigurationDataWritten && sensorData.ProcessedValueWritten)
				{
					DrawMassImage(g, sensorData);
				}

				// Example: a raw value of 2048 gives 312 - 312 * 0.5 = 156, the middle row.
				double vPrev = (vs - (vs * (((double)values[0]) / 4096.0)));
				for (int i = 1; i < nSamples; i++)
				{
					double v = (vs - (vs * (((double)values[i]) / 4096.0)));

					Point p0 = new Point(k, (int)vPrev);
					Point p1 = new Point(k + kStep, (int)v);

					using (Pen pen = new Pen(Brushes.DarkOrange, 5))
					{
						g.DrawLine(pen, p0, p1);
					}

					vPrev = v;

					k += kStep;
				}
			}

			return bmp;
		}

		public override string GetExtension() { return "mass"; }

		public override SensorDataType _SensorType
		{
			get { return _MetaData.Base.SensorType; }
		}

		//-----------------------------------------------------------------------
		//--  All the Constructors ----------------------------------------------
		//-----------------------------------------------------------------------
		protected MassSensorData(SDDMassMetaDataV1 metaData, SDDMassData sensorData)
			: base(CreateBitmap(sensorData))
		{
			m_metaData = metaData;
			m_sensorData = sensorData;
		}
		protected MassSensorData(MassSensorData src) : base(src)
		{
			// The copy constructor carries over the source metadata, so _SensorType on a copy
			// reads the source's metadata.
			m_metaData = src.m_metaData;
			m_sensorData = src.m_sensorData;
		}

		/// <summary>
		/// Create a MassSensorData with the data from the caller supplied buffer 
		/// </summary>
		/// <param name="buffer">
		/// This buffer is expected to hold a SDDMassMetaData structure followed by a SDDMassData structure
		/// </param>
		/// <param name="nSizeBuffer_bytes">Buffer size in bytes</param>
		public static unsafe SensorData Create(IntPtr buffer, int nSizeBuffer_bytes)
		{
			int nMetaDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDMassMetaDataV1));
			int nSensorDataSize_bytes = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDMassData));

			//> the buffer is supposed to contain a MassMetaDataRecV1 and
			//	a MassDataRecV1. So the buffer better be that size long.
			//
			if (nSizeBuffer_bytes < nMetaDataSize_bytes + nSensorDataSize_bytes)
				return new ErrorSensorData(SensorData.Status.eGenericError, DefectDataFile.ItemRegion.BufferData,
												SensorDataType.eSDMass);

			// Metadata sits at the start of the buffer and the sensor record follows immediately
			// after it.
			SDDMassMetaDataV1 metaData = (SDDMassMetaDataV1)System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(SDDMassMetaDataV1));

			//Unmanaged section of code (lets check if we can speed it up
			byte* pSrc = (byte*)buffer.ToPointer();
			byte* pDst = pSrc + nMetaDataSize_bytes;

			//> sensorData eligibleforsimpleCopy
			//
			SDDMassData sensorData;
			SDDMassData* pSensorData = &sensorData;
			byte* p = (byte*)(pSensorData);
			// Copies exactly one marshalled record size byte by byte, which relies on the size
			// check above to stay inside the buffer.
			byte* pEnd = p + System.Runtime.InteropServices.Marshal.SizeOf(typeof(SDDMassData));
			while (p != pEnd)
				*p++ = *pDst++;

			//	blob it - Verify it is consistent
			int nActualChecksum = SDDMassData.CreateChecksum(sensorData);
			// A mismatch returns an error record rather than throwing, so callers always receive a
			// SensorData.
			if (nActualChecksum != sensorData.Checksum)
				return new ErrorSensorData(SensorData.Status.eChecksum, DefectDataFile.ItemRegion.SensorData,
											SensorDataType.eSDMass);

			return new MassSensorData(metaData, sensorData);
		}
	}
}
