/*
 * Packed, sequential structs that mirror the part tracker's multi-zone records byte for byte.
 * ZonesConfig carries up to eight ZoneElement set-ups out, and ZonesStatus and ZonesDiagnostics
 * carry eight measured or counted zones back. Each struct holds its zones as eight named fields
 * rather than an array, so the whole record stays inline and can be copied as one block; SetZone
 * and GetZone pick a field by index. ZonesConfig.MaxZones bounds every index. Pack = 1 leaves no
 * padding between fields, so any change in field order or type changes the layout.
 */
using System.Runtime.InteropServices;
using static LaneConfigurationLib.MultiZonePartTrackingConfiguration;

namespace RemoteClassLib
{
	/// <summary>One zone as the part tracker takes it: lengths and part width in encoder ticks.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ZoneElement
	{
		/// <summary>
		/// Three ints, 12 bytes with Pack = 1. ZoneDiagnosticsElement embeds the same record, so a
		/// change here moves both layouts.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ConfigT
		{
			public int _EncoderIndex;
			public int _PartDetectForZoneEntrance;
			public int _PartDetectForZoneExit;
		}

		/// <summary>
		/// With Pack = 1 a ZoneElement takes 4 + 4 + 12 + 2 + 2 = 24 bytes, in this order.
		/// </summary>
		public uint ZoneLength;
		public uint ZoneAutoResetLimit;
		public ConfigT Config;
		/// <summary>
		/// PartWidth and PartPresentDisable are 16-bit, so values above 65535 can't be held.
		/// </summary>
		public ushort PartWidth;
		public ushort PartPresentDisable;
	}

	/// <summary>The multi-zone set-up sent to the part tracker (PartTrackerCommands.SetMultiZoneConfig), up to MaxZones zones.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct ZonesConfig
	{
		/// <summary>
		/// Must match the eight ZoneN fields and the length of m_zoneTypes. GetZone in the status
		/// and diagnostics structs also bounds its index by it.
		/// </summary>
		public const int MaxZones = 8;

		public int _NumberOfZones;
		public bool _EnableCalibration;
		public bool _ClearCounters;
		/// <summary>
		/// Private and laid out back to back after the two flags. Written only through SetZone, one
		/// whole ZoneElement at a time.
		/// </summary>
		private ZoneElement Zone0, Zone1, Zone2, Zone3, Zone4, Zone5, Zone6, Zone7;
		/// <summary>
		/// Inline buffer of eight ints that follows the zones. Each slot holds a ZoneType as its
		/// integer value, for the zone of the same index.
		/// </summary>
		private fixed int m_zoneTypes[MaxZones];

		/// <summary>
		/// Copies the struct value into the chosen field, so later changes to the caller's
		/// ZoneElement don't reach this config.
		/// </summary>
		public void SetZone(int index, ZoneElement zone)
		{
			switch (index)
			{
				case 0: Zone0 = zone; break;
				case 1: Zone1 = zone; break;
				case 2: Zone2 = zone; break;
				case 3: Zone3 = zone; break;
				case 4: Zone4 = zone; break;
				case 5: Zone5 = zone; break;
				case 6: Zone6 = zone; break;
				case 7: Zone7 = zone; break;
				// Any index outside 0–7, negative ones included, throws instead of being ignored.
				default: throw new Misc.Exceptions.IllegalDefaultCase("Zone index {0}", index);
			}
		}

		/// <summary>
		/// The index must be 0 to MaxZones - 1. The value is stored through a pointer into the
		/// fixed buffer, which stays pinned for the duration of the statement.
		/// </summary>
		public void SetZoneType(int index, ZoneType type)
		{
			fixed (int* types = m_zoneTypes) types[index] = (int)type;
		}
	}
	/// <summary>What the part tracker measured in one zone while calibrating (PartTrackerCommands.GetMultiZoneStatus).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct ZoneStatusElement
	{
		/// <summary>
		/// With Pack = 1 one ZoneStatusElement is 24 + 4 + 2 + 8 = 38 bytes. ZonesStatus relies on
		/// that size when it steps from Zone0 to ZoneN.
		/// </summary>
		public ZoneElement Zone;
		public uint MeasuredLength;
		public ushort MeasuredPartWidth;
		/// <summary>
		/// Four 16-bit inputs held inline; GetZoneCorrelationInput reads one of them by index 0–3.
		/// </summary>
		private fixed ushort m_correlationInputs[4];

		/// <summary>
		/// Returns a copy of the embedded zone, since ZoneElement is a struct.
		/// </summary>
		public ZoneElement ToZoneElement() { return Zone; }
		/// <summary>
		/// Widens the 16-bit value to int, so 65535 comes back as 65535 and never as a negative
		/// number. ndx must be 0–3.
		/// </summary>
		public int GetZoneCorrelationInput(int ndx) { fixed (ushort* p = m_correlationInputs) return p[ndx]; }
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct ZonesStatus
	{
		/// <summary>
		/// Eight elements back to back with no padding, so GetZone can treat Zone0 as the start of
		/// an eight-element array.
		/// </summary>
		private ZoneStatusElement Zone0, Zone1, Zone2, Zone3, Zone4, Zone5, Zone6, Zone7;

		public ZoneStatusElement GetZone(int index)
		{
			// Casting to uint folds both bad cases into one test. For example, -1 becomes
			// 4294967295, which is not below 8, so it throws just as 8 does.
			if ((uint)index >= ZonesConfig.MaxZones) throw new Misc.Exceptions.IllegalDefaultCase("Zone index {0}", index);
			// Steps index elements of 38 bytes past Zone0 and returns that element by value; index
			// 2, for example, reads the bytes Zone2 occupies.
			fixed (ZoneStatusElement* p = &Zone0) return p[index];
		}
	}

	/// <summary>The part tracker's counters of one zone (PartTrackerCommands.GetMultiZoneDiagnostics).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ZoneDiagnosticsElement
	{
		/// <summary>
		/// The same 12-byte zone set-up as ZoneElement.ConfigT, placed at the start of each
		/// diagnostics element.
		/// </summary>
		public ZoneElement.ConfigT ZoneConfig;
		/// <summary>
		/// Five ints and then a 16-bit rate, so with Pack = 1 each element is 12 + 20 + 2 = 34
		/// bytes.
		/// </summary>
		public int Push_PartDetCount, Pop_PartDetCount, ZoneAddCount, AuxData1, AuxData2;
		public ushort EncoderRate_Hz;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct ZonesDiagnostics
	{
		private ZoneDiagnosticsElement Zone0, Zone1, Zone2, Zone3, Zone4, Zone5, Zone6, Zone7;

		public ZoneDiagnosticsElement GetZone(int index)
		{
			// The same single unsigned test as ZonesStatus.GetZone: negative and too-large indexes
			// both throw.
			if ((uint)index >= ZonesConfig.MaxZones) throw new Misc.Exceptions.IllegalDefaultCase("Zone index {0}", index);
			// Reads the index-th 34-byte element counted from Zone0 and returns it by value.
			fixed (ZoneDiagnosticsElement* p = &Zone0) return p[index];
		}
	}
}
