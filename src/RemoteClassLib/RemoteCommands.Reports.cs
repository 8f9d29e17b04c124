// Added: the reports that the real-time process posts to the lane GUI's views (frmLane.Update tells them
// apart by their type), with the fields that the GUI reads.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Misc.Intellispec;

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
	
		// Commands of the lane GUI's main window.

		/// <summary>Several image files (directory and name each) that a sensor reads offline.</summary>
		public int AddSensorFilePaths(int sensorIndex, FileBatch files)
		{
			return SendMessage(_objectID, (int) Commands.AddSensorFilePaths, files, Encoding.Unicode, sensorIndex, 0);
		}

		/// <summary>
		/// The lane's machine part correlation that the real-time process counts parts by: whether it is on, and
		/// each machine part's number of correlation values and how it names a value it could not read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct CorrelationSetup
		{
			[MarshalAs(UnmanagedType.U1)] public bool EnableCorrelation;
			public int NumberOfMachineParts;
			public fixed int CorrelationNumber[MPIndex.MaxCount];
			public fixed int FixedIndexForUnknown[MPIndex.MaxCount];
			public fixed byte LastIndexMeansUnknown[MPIndex.MaxCount];
		}

		public unsafe int SetCorrelation(CorrelationSetup setup)
		{
			return SendMessage(_objectID, (int) Commands.SetCorrelation, (IntPtr) (&setup), typeof (CorrelationSetup));
		}

		/// <summary>The first parts after going online that the lane rejects, and the rejecter (0-based).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RejectFirstPartsData
		{
			[MarshalAs(UnmanagedType.U1)] public bool RejectFirstParts;
			public int NumberOfFirstPartsToReject;
			public int RejectFirstPartsRejecter;
		}

		public unsafe int SetRejectFirstParts(RejectFirstPartsData data)
		{
			return SendMessage(_objectID, (int) Commands.SetRejectFirstParts, (IntPtr) (&data), typeof (RejectFirstPartsData));
		}

		/// <summary>Saving every image of the line and shift under the label, in the folder, up to limit images.</summary>
		public int ConfigureSaveEveryImage(bool enabled, int line, int shift, string label, string path, int limit)
		{
			return SendMessage(_objectID, (int) Commands.ConfigureSaveEveryImage,
				enabled ? "1" : "0", line.ToString(), shift.ToString(), label, path, limit.ToString());
		}

		/// <summary>
		/// Starts (or, enabled false, stops) saving the sensor's next images (quantity of them; online: those of
		/// the running line) into the folder as root + number, named with the date and time or by default,
		/// registered by the sensor's registration or not.
		/// </summary>
		public int ConfigureImageAutoSave(int sensorIndex, bool enabled, bool online, string path, int quantity, string filenameRoot,
			AutoSaveFilenameMode filenameMode, AutoSaveRegisterMode registerMode)
		{
			return SendMessage(_objectID, (int) Commands.ConfigureImageAutoSave, sensorIndex.ToString(), enabled ? "1" : "0", online ? "1" : "0",
				path ?? "", quantity.ToString(), filenameRoot ?? "", ((int) filenameMode).ToString(), ((int) registerMode).ToString());
		}

		/// <summary>The machine parts in their standard roles (cavity, spindle, ...) that the camera controls show in their short list.</summary>
		public unsafe int SetStandardMachinePartIndices(StandardMPIndices indices)
		{
			return SendMessage(_objectID, (int) Commands.SetStandardMachinePartIndices, (IntPtr) (&indices), typeof (StandardMPIndices));
		}
	}
}
