// Added: the commands of the mass sensors' controller that the lane GUI's mass screens send.
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	public partial class RemoteCommands
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassTriggerLock { public int SensorIndex; [MarshalAs(UnmanagedType.U1)] public bool lockit; }

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct LoggingMsg { public int WhatToLog; }

		/// <summary>The sensor's acquisition clock constant (sample interval in ticks).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassAcqSampleRateData { public int SensorIndex; public int AcqClockConst; }

		public unsafe int SetMassControllerTriggerLock(MassTriggerLock triggerLock)
		{
			return SendMessage(_objectID, (int) Commands.SetMassControllerTriggerLock, (System.IntPtr) (&triggerLock), typeof (MassTriggerLock), 0);
		}

		public unsafe int SetupLogging(LoggingMsg logging)
		{
			return SendMessage(_objectID, (int) Commands.SetupLogging, (System.IntPtr) (&logging), typeof (LoggingMsg), 0);
		}

		public unsafe int SetMassAcquisitionRate(MassAcqSampleRateData rate)
		{
			return SendMessage(_objectID, (int) Commands.SetMassAcquisitionRate, (System.IntPtr) (&rate), typeof (MassAcqSampleRateData), 0);
		}

		/// <summary>The gains (master gain values) of a mass sensor's backlight and bottle channels.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassSensorGains { public int SensorIndex; public int BacklightGain; public int BottleGain; }

		public unsafe int SetMassSensorGains(MassSensorGains gains)
		{
			return SendMessage(_objectID, (int) Commands.SetMassSensorGains, (System.IntPtr) (&gains), typeof (MassSensorGains), 0);
		}

		/// <summary>Writes byteCount bytes of data to the sensor's NV RAM at memoryLocation (toRAM), or reads them into data.</summary>
		public int MassNVRam(int sensorIndex, int memoryLocation, int byteCount, bool toRAM, ref byte[] data)
		{
			if (!toRAM || data == null) data = new byte[byteCount];
			return SendMessageInOut(_objectID, (int) Commands.MassNVRam, ref data, sensorIndex | (toRAM ? 0x10000 : 0), memoryLocation);
		}
	}
}
