// Added: the reports that the real-time process posts to the lane GUI's views (frmLane.Update tells them
// apart by their type), with the fields that the GUI reads.
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	public partial class RemoteCommands
	{
		/// <summary>The alternate part processing ended after partCount parts (negative when it was cancelled).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ProcessingComplete { public int partCount; }

		/// <summary>A closure pinhole (gate leak) detector's alarm.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct GLDAlarmReporting
		{
			public int sensorIndex;
			public int ErrorCode;
			[MarshalAs(UnmanagedType.U1)] public bool max_count_reached;
		}

		public enum MassErrorCodes
		{
			MASS_ERROR_REPORTING,
			MASS_CHANNELA_BACKLIGHT_TOO_LOW,
			MASS_CHANNELA_BACKLIGHT_TOO_HIGH,
			MASS_CHANNELB_EXCEPTION,
			MASS_CHANNELC_EXCEPTION,
			MASS_CHANNELC_EXCESSIVE_CORRELATION_ERRORS,
			MASS_CHANNELD_SAMPLE_COUNT_WITH_TIMEOUT_BLOB_IMAGE
		}

		/// <summary>A mass sensor's error; code carries the controller's own error code or sample count.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassErrorReporting
		{
			public int sensorIndex;
			public MassErrorCodes massErrorCode;
			public int code;
		}

		/// <summary>A sensor saw the stock (the containers' material) change.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct StockChange { public int sensorIndex; }

		/// <summary>A null-terminated text of up to 260 characters, read from its first element.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct ErrorText
		{
			public char FixedElementField;
			fixed char m_rest[259];
		}

		/// <summary>An image file could not be opened for writing.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ImageFileError { public ErrorText Error; }

		/// <summary>Saving every image fell behind: how many were saved and lost.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SaveEveryImageError
		{
			public int TotalImagesSaved;
			public int TotalImagesLost;
			public int ConsecutiveImagesLost;
		}

		/// <summary>A request of the OPC server: Length bytes of text.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct RequestText
		{
			public byte FixedElementField;
			fixed byte m_rest[511];
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct OPCRequest
		{
			public int Length;
			public RequestText Text;
		}
	}
}
