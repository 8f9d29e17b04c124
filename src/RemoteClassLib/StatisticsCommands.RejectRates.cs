// Added: the reject rates of a list of inspections in one exchange, which the lane GUI's statistics grid asks
// for (each entry names its inspection; the last is a guard whose reject data the real-time process sets to
// -111, -222, -333, -444 once it has filled the list), and the lane's trend that System_Overview shows.
using System;
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	public partial class StatisticsCommands
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RejectData2
		{
			public int ID;
			public RejectData RejectData;
		}

		public unsafe int GetInspectionRejectRates(RejectData2[] list)
		{
			int size = Marshal.SizeOf(typeof(RejectData2));
			byte[] data = new byte[size * list.Length];
			fixed (RejectData2* p = list) Marshal.Copy((IntPtr) p, data, 0, data.Length);
			int result = SendMessageInOut(_objectID, (int) Commands.GetInspectionRejectRates, ref data, list.Length, 0);
			if (data != null)
				fixed (RejectData2* p = list) Marshal.Copy(data, 0, (IntPtr) p, Math.Min(data.Length, size * list.Length));
			return result;
		}
	
		public const int MaxTrendPoints = 1000;

		/// <summary>A trend series: DataSize points from FirstPointIndex on, AxisIncrement apart (parts or seconds).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct TrendSeriesData
		{
			public int DataSize;
			public int FirstPointIndex;
			public float AxisIncrement;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxTrendPoints)] public double[] DataValue;
		}

		/// <summary>The whole lane's trend of the kind (System_Overview's lane graphs); normalized: as percentages of the parts.</summary>
		public int GetLaneSummaryTrendData(out TrendSeriesData data, TrendGraphType graphType, bool normalized)
		{
			return SendMessage(_objectID, (int) Commands.GetLaneSummaryTrendData, (int) graphType, normalized ? 1 : 0, out data);
		}
	}
}
