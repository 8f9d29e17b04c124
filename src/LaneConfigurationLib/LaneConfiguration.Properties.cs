/*
 * Holds a lane's settings as properties, most of them plain wrappers over m_ fields declared
 * elsewhere in the partial class. Some getters replace the stored value: the part-tracker and
 * PDN-IO addresses read 0 under forced part simulation or when GuiUtility.IsIntellitrainer() is
 * true, the gateway address reads 0 only under forced simulation, and a nonzero pretend revision
 * replaces the stored firmware revision. Per-rejecter values live in four numbered properties
 * each, with indexed Get/Set methods mapping 0–3 onto them, and some flags are packed as bits of
 * one word. The Name and NumberOfMachineParts setters also push values into static globals when
 * MaySetStaticGlobals allows, and PDX pocket delays are copied between an internal correction
 * array and PocketDelays objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmerix.Localization;
using Misc;
using Misc.Intellispec;
using Utility;
using LightTree_t = RemoteClassLib.ColorIndication.ColorIndicatorTypes;

namespace LaneConfigurationLib {
	public partial class LaneConfiguration {
		/// <summary>
		/// True only for the three master modes MasterNormal, MasterPDXDriven and
		/// MasterHybridDriven; every slave mode, and any other value, gives false.
		/// </summary>
		public bool IsCorrelationForwardingMaster {
			get { return (CorrelationForwarding == CorrelationForwarding_t.MasterNormal) || (CorrelationForwarding == CorrelationForwarding_t.MasterPDXDriven) || (CorrelationForwarding == CorrelationForwarding_t.MasterHybridDriven); }
		}

		/// <summary>
		/// True for the PDX-driven mode on either the master or the slave side, independent of
		/// IsCorrelationForwardingMaster, so MasterPDXDriven makes both of them true.
		/// </summary>
		public bool IsPDXDriven {
			get { return (CorrelationForwarding == CorrelationForwarding_t.SlavePDXDriven) || (CorrelationForwarding == CorrelationForwarding_t.MasterPDXDriven); }
		}

		/// <summary>
		/// Same pairing as IsPDXDriven, for the hybrid-driven master and slave modes.
		/// </summary>
		public bool IsHybridDriven {
			get { return (CorrelationForwarding == CorrelationForwarding_t.SlaveHybridDriven) || (CorrelationForwarding == CorrelationForwarding_t.MasterHybridDriven); }
		}
		/// <summary>
		/// Only a master lane has a slave here; the slave is the lane one below
		/// GlobalSettings.LaneID (not this instance's LaneID), read by constructing a fresh
		/// LaneConfiguration for it. Its sensor with the smallest PartPresentDelay is reported. The
		/// result is true only when a sensor name was found; laneName can already be set when false
		/// is returned, because a slave lane with no sensors still yields its name.
		/// </summary>
		public bool GetCorrelationForwardingSlaveSensorName(out Name laneName, out Name sensorName) {
			laneName = null;
			sensorName = null;
			// Same mode test as IsCorrelationForwardingMaster; if master modes are added, both
			// places need the new value.
			bool isMaster = (CorrelationForwarding == CorrelationForwarding_t.MasterNormal) || (CorrelationForwarding == CorrelationForwarding_t.MasterPDXDriven) || (CorrelationForwarding == CorrelationForwarding_t.MasterHybridDriven);
			if(isMaster) {
				// An ID of 0 or below stops here, so a master at GlobalSettings.LaneID 1 has no
				// slave, while a master at 3 looks up lane 2.
				int slaveLaneID = GlobalSettings.LaneID - 1;
				if(slaveLaneID > 0) {
					LaneConfiguration slaveLane = new LaneConfiguration(slaveLaneID);
					laneName = (Name)slaveLane.Name;
					if(0 < slaveLane.NumberOfSensors) {
						// Starts from sensor 0 and keeps a later sensor only when its delay is
						// strictly smaller, so ties go to the lower index; delays 40, 25, 25 pick
						// index 1.
						SensorConfiguration questionableSensor = slaveLane.SensorConfiguration[0];
						for(int sensorNdx = 1;sensorNdx < slaveLane.NumberOfSensors;sensorNdx++) {
							SensorConfiguration candidateSensor = slaveLane.SensorConfiguration[sensorNdx];
							if(candidateSensor.PartPresentDelay < questionableSensor.PartPresentDelay) {
								questionableSensor = candidateSensor;
							}
						}
						sensorName = (Name)questionableSensor.Name;
					}
				}
			}
			// Success is judged by sensorName alone; laneName may be non-null even on false.
			return sensorName != null;
		}
		/// <summary>
		/// Zero-based form of LaneID, so LaneID 1 gives 0.
		/// </summary>
		public int LaneNumber_0 { get { return LaneID - 1; } }
		public int LaneID { get; private set; }

		/// <summary>
		/// Setting the name also updates the current lane's entry in ISpecNameTable when
		/// MaySetStaticGlobals is true; otherwise only the field changes. The call passes Name,
		/// which reads back the value just stored.
		/// </summary>
		public string Name {
			get { return m_Name; }
			set {
				m_Name = value;
				if(MaySetStaticGlobals) {
					ISpecNameTable.ForCurrentLane().SetLaneName(Name);
				}
			}
		}
		/// <summary>
		/// Fixed at 8; SkipNextPartsEIO_Pin accepts only pins 0 through 7 because of this bound.
		/// </summary>
		public int MaxExtendedIOGenericInputBits { get { return 8; } }
		/// <summary>
		/// Ip Address of Part Tracker.
		/// 
		/// Be cautious with this value, as it my get set to 0 for simulation purposes from ".GlobalSettings.ParttrackerSimulation" 
		///  Use m_PartTracker_IPAddress for saving values
		/// </summary>
		public uint PartTracker_IPAddress {
			// A 0 read here also makes PartTracker_AllowExtendedIO true, whatever the board flag
			// says.
			get {
				if(Environment.SeriesV.Debugging.ForcePartSimulation.On || Utility.GuiUtility.IsIntellitrainer()) {
					return 0;
				} else {
					return m_PartTracker_IPAddress;
				}
			}
			// The setter always stores, so a value written while simulation is on takes effect as
			// soon as the getter stops substituting 0.
			set {
				m_PartTracker_IPAddress = value;
			}
		}

		/// <summary>
		/// Firmware Rev of Part Tracker XilinxV2Pro  -- bits [MMM.NNN.PPP]
		/// 
		/// Be cautious with this value, as it my get set to a non-zero value for simulation purposes from ".GlobalSettings.ParttrackerSimulation.PretendRev" 
		///  Use m_PartTrackerFirmwareRev for saving values
		/// </summary>
		public uint PartTrackerFirmwareRev {
			get {
				// A pretend revision of 0 means no override; any nonzero value is cast to uint and
				// returned in place of the stored one, so FirmwareIsZero and
				// AllowConvertFirmwareBasedFeature see the pretend value too.
				if(Environment.SeriesV.Testing.PretendPartTrackerRev.Value == 0) {
					return m_PartTrackerFirmwareRev;
				} else {
					return (uint)Environment.SeriesV.Testing.PretendPartTrackerRev.Value;
				}
			}
			set {
				m_PartTrackerFirmwareRev = value;
			}
		}
		/// <summary>
		/// Tests only the low 12 bits of the revision as read through the property; 0x1000 counts
		/// as zero, 0x1001 does not.
		/// </summary>
		internal bool FirmwareIsZero() {
			return (PartTrackerFirmwareRev & 0xFFF) == 0;
		}

		/// <summary>
		/// The first term is the negation of FirmwareIsZero; Intellitrainer mode and forced part
		/// simulation are allowed even when that revision is zero.
		/// </summary>
		private bool AllowConvertFirmwareBasedFeature() {
			return ((PartTrackerFirmwareRev & 0xFFF) != 0) || Utility.GuiUtility.IsIntellitrainer() || Environment.SeriesV.Debugging.ForcePartSimulation.On;
		}

		/// <summary>
		/// Firmware Rev of Part Tracker FPGA -- bits [MMM.NNN.PPP]
		/// </summary>
		public uint PartTrackerFPGARev {
			get {
				return m_PartTrackerFPGARev;
			}
			set {
				m_PartTrackerFPGARev = value;
			}
		}

		/// <summary>
		/// Reads the simulated address, so in forced simulation or Intellitrainer mode the address
		/// is 0 and extended I/O is allowed regardless of the board flag; with a real address it
		/// follows PartTracker_HasExtendedIOBoard.
		/// </summary>
		public bool PartTracker_AllowExtendedIO { get { return (PartTracker_IPAddress == 0) || PartTracker_HasExtendedIOBoard; } }	// defaults to true when not specified in config xml file

		public bool PartTracker_HasExtendedIOBoard {
			get {
				return m_PartTracker_HasExtendedIOBoard;
			}
			set {
				m_PartTracker_HasExtendedIOBoard = value;
			}
		}

		public bool PartTracker_HasUltraIOBoard {
			get {
				return m_PartTracker_HasUltraIOBoard;
			}
			set {
				m_PartTracker_HasUltraIOBoard = value;
			}
		}

		public LightTree_t LightTree {
			get { return m_lightTree; }
			set { m_lightTree = value; }
		}


		/// <summary>
		/// Ip Address of PDN-IO.
		/// 
		/// Be cautious with this value, as it my get set to 0 for simulation purposes from ".GlobalSettings.ParttrackerSimulation" 
		///  Use m_PDNIO_IPAddress for saving values
		/// </summary>
		public uint PDNIO_IPAddress {
			// Same substitution rule as PartTracker_IPAddress: forced simulation or Intellitrainer
			// mode both read as 0.
			get {
				if(Environment.SeriesV.Debugging.ForcePartSimulation.On || Utility.GuiUtility.IsIntellitrainer()) {
					return 0;
				} else {
					return m_PDNIO_IPAddress;
				}
			}
			set {
				m_PDNIO_IPAddress = value;
			}
		}
		/// <summary>
		/// Ip Address of XiO.
		/// 
		/// Be cautious with this value, as it my get set to 0 for simulation purposes from ".GlobalSettings.ParttrackerSimulation" 
		///  Use m_Gateway_IPAddress for saving values
		/// </summary>
		public uint Gateway_IPAddress {
			get {
				// Unlike the part-tracker and PDN-IO addresses, only forced part simulation zeroes
				// this one; Intellitrainer mode still sees the stored address.
				if(Environment.SeriesV.Debugging.ForcePartSimulation.On) {
					return 0;
				} else {
					return m_Gateway_IPAddress;
				}
			}
			set {
				m_Gateway_IPAddress = value;
			}
		}

		/// <summary>
		/// Ip Address of XiO.
		/// 
		/// same as the previous, but will always return the true ip address.
		/// </summary>
		public uint Simulation_Gateway_IPAddress {
			// Has no setter; values are written through Gateway_IPAddress, whose setter stores the
			// same field.
			get {
				return m_Gateway_IPAddress;
			}
		}

		public int NumberOfSensors {
			get {
				return m_NumberOfSensors;
			}
			set {
				m_NumberOfSensors = value;
			}
		}

		public int NumberOfRejecters {
			get {
				return m_NumberOfRejecters;
			}
			set {
				m_NumberOfRejecters = value;
			}
		}

		public int NumberOfServos {
			get {
				return m_NumberOfServos;
			}
			set {
				m_NumberOfServos = value;
			}
		}

		public ServoProfiles ServoProfile {
			get {
				return m_ServoProfile;
			}
			set {
				m_ServoProfile = value;
			}
		}

		public GroupPartTypeID ConfiguredPartType {
			get {
				return m_ConfiguredPartType;
			}
			set {
				m_ConfiguredPartType = value;
			}
		}

		public ushort UltraIORejecter {
			get {
				return m_UltraIORejecter;
			}
			set {
				m_UltraIORejecter = value;
			}
		}

		/// <summary>
		/// Delay in ms from passing of reject threshold to output rejecter signal
		/// </summary>
		public int RejecterDelay1 {
			get {
				return m_RejecterDelay1;
			}
			set {
				m_RejecterDelay1 = value;
			}
		}

		/// <summary>
		/// Delay in ms from passing of reject threshold to output rejecter signal
		/// </summary>
		public int RejecterDelay2 {
			get {
				return m_RejecterDelay2;
			}
			set {
				m_RejecterDelay2 = value;
			}
		}

		/// <summary>
		/// Delay in ms from passing of reject threshold to output rejecter signal
		/// </summary>
		public int RejecterDelay3 {
			get {
				return m_RejecterDelay3;
			}
			set {
				m_RejecterDelay3 = value;
			}
		}

		/// <summary>
		/// Delay in ms from passing of reject threshold to output rejecter signal
		/// </summary>
		public int RejecterDelay4 {
			get {
				return m_RejecterDelay4;
			}
			set {
				m_RejecterDelay4 = value;
			}
		}

		/// <summary>
		/// Builds a fresh four-element array on each call and indexes it, so ndx is 0–3 with
		/// rejecter 1 at index 0; any other index throws IndexOutOfRangeException from the array
		/// access, matching the setter's explicit throw.
		/// </summary>
		public int GetRejectorDelay(int ndx) {
			int[] delays = new int[] { RejecterDelay1, RejecterDelay2, RejecterDelay3, RejecterDelay4 };

			return delays[ndx];
		}

		/// <summary>
		/// Maps index 0–3 onto RejecterDelay1–4; any other index throws with the index as the
		/// message.
		/// </summary>
		public void SetRejectorDelay(int ndx, int value) {
			switch(ndx) {
				case 0: RejecterDelay1 = value; break;
				case 1: RejecterDelay2 = value; break;
				case 2: RejecterDelay3 = value; break;
				case 3: RejecterDelay4 = value; break;
				default: throw new IndexOutOfRangeException(ndx.ToString());
			}
		}

		public int RejecterConfirmDelay1 {
			get {
				return m_RejectConfirmDelay1;
			}
			set {
				m_RejectConfirmDelay1 = value;
			}
		}

		public int RejecterConfirmDelay2 {
			get {
				return m_RejectConfirmDelay2;
			}
			set {
				m_RejectConfirmDelay2 = value;
			}
		}

		public int RejecterConfirmDelay3 {
			get {
				return m_RejectConfirmDelay3;
			}
			set {
				m_RejectConfirmDelay3 = value;
			}
		}

		public int RejecterConfirmDelay4 {
			get {
				return m_RejectConfirmDelay4;
			}
			set {
				m_RejectConfirmDelay4 = value;
			}
		}

		/// <summary>
		/// Same 0–3 mapping and out-of-range behaviour as GetRejectorDelay, over the confirm
		/// delays.
		/// </summary>
		public int GetRejectorConfirmDelay(int ndx) {
			int[] delays = new int[] { RejecterConfirmDelay1, RejecterConfirmDelay2, RejecterConfirmDelay3, RejecterConfirmDelay4 };
			return delays[ndx];
		}

		/// <summary>
		/// Same 0–3 mapping as SetRejectorDelay.
		/// </summary>
		public void SetRejectorConfirmDelay(int ndx, int value) {
			switch(ndx) {
				case 0: RejecterConfirmDelay1 = value; break;
				case 1: RejecterConfirmDelay2 = value; break;
				case 2: RejecterConfirmDelay3 = value; break;
				case 3: RejecterConfirmDelay4 = value; break;
				default: throw new IndexOutOfRangeException(ndx.ToString());
			}
		}


		public bool RejecterConfirmTimeBased1 {
			get {
				return m_RejectConfirmTimeBased1;
			}
			set {
				m_RejectConfirmTimeBased1 = value;
			}
		}

		public bool RejecterConfirmTimeBased2 {
			get {
				return m_RejectConfirmTimeBased2;
			}
			set {
				m_RejectConfirmTimeBased2 = value;
			}
		}

		public bool RejecterConfirmTimeBased3 {
			get {
				return m_RejectConfirmTimeBased3;
			}
			set {
				m_RejectConfirmTimeBased3 = value;
			}
		}

		public bool RejecterConfirmTimeBased4 {
			get {
				return m_RejectConfirmTimeBased4;
			}
			set {
				m_RejectConfirmTimeBased4 = value;
			}
		}

		/// <summary>
		/// Returns the same value as GetRejectorConfirmTimeBase for the same index.
		/// </summary>
		public bool GetRejectorConfirmTimeBased(int ndx) {
			bool[] bases = new bool[] { RejecterConfirmTimeBased1, RejecterConfirmTimeBased2, RejecterConfirmTimeBased3, RejecterConfirmTimeBased4 };
			return bases[ndx];
		}

		public int RejecterConfirmGateSize1 {
			get {
				return m_RejectConfirmGateSize1;
			}
			set {
				m_RejectConfirmGateSize1 = value;
			}
		}

		public int RejecterConfirmGateSize2 {
			get {
				return m_RejectConfirmGateSize2;
			}
			set {
				m_RejectConfirmGateSize2 = value;
			}
		}

		public int RejecterConfirmGateSize3 {
			get {
				return m_RejectConfirmGateSize3;
			}
			set {
				m_RejectConfirmGateSize3 = value;
			}
		}

		public int RejecterConfirmGateSize4 {
			get {
				return m_RejectConfirmGateSize4;
			}
			set {
				m_RejectConfirmGateSize4 = value;
			}
		}

		public int RejecterConfirmSensorFilter1 {
			get {
				return m_RejectConfirmSensorFilter1;
			}
			set {
				m_RejectConfirmSensorFilter1 = value;
			}
		}

		public int RejecterConfirmSensorFilter2 {
			get {
				return m_RejectConfirmSensorFilter2;
			}
			set {
				m_RejectConfirmSensorFilter2 = value;
			}
		}

		public int RejecterConfirmSensorFilter3 {
			get {
				return m_RejectConfirmSensorFilter3;
			}
			set {
				m_RejectConfirmSensorFilter3 = value;
			}
		}

		public int RejecterConfirmSensorFilter4 {
			get {
				return m_RejectConfirmSensorFilter4;
			}
			set {
				m_RejectConfirmSensorFilter4 = value;
			}
		}

		public int RejectConfirmSensorBlockedLimit {
			get {
				return m_RejectConfirmSensorBlockedLimit;
			}
			set {
				m_RejectConfirmSensorBlockedLimit = value;
			}
		}

		public bool RejectConfirmSimulatedMode {
			get {
				return m_RejectConfirmSimulatedMode;
			}
			set {
				m_RejectConfirmSimulatedMode = value;
			}
		}

		/// <summary>
		/// Returns a new array each call, so changing its elements does not change the
		/// configuration; use the numbered properties to write.
		/// </summary>
		public int[] GetRejectorConfirmGateSizes() {
			return new int[] { RejecterConfirmGateSize1, RejecterConfirmGateSize2, RejecterConfirmGateSize3, RejecterConfirmGateSize4 };
		}

		public int GetRejectorConfirmGateSize(int ndx) {
			int[] gateSizes = new int[] { RejecterConfirmGateSize1, RejecterConfirmGateSize2, RejecterConfirmGateSize3, RejecterConfirmGateSize4 };

			return gateSizes[ndx];
		}

		public int[] GetRejectorConfirmSensorFilters() {
			return new int[] { RejecterConfirmSensorFilter1, RejecterConfirmSensorFilter2, RejecterConfirmSensorFilter3, RejecterConfirmSensorFilter4 };
		}

		public int GetRejectorConfirmSensorFilter(int ndx) {
			int[] sensorFilters = new int[] { RejecterConfirmSensorFilter1, RejecterConfirmSensorFilter2, RejecterConfirmSensorFilter3, RejecterConfirmSensorFilter4 };

			return sensorFilters[ndx];
		}

		public bool[] GetRejectorConfirmTimeBases() {
			return new bool[] { RejecterConfirmTimeBased1, RejecterConfirmTimeBased2, RejecterConfirmTimeBased3, RejecterConfirmTimeBased4 };
		}

		/// <summary>
		/// Bit ndx of the invert word holds the flag for rejecter ndx+1; a word of 5 (binary 0101)
		/// gives true for ndx 0 and 2, false for 1 and 3.
		/// </summary>
		public bool GetRejectorConfirmInvert(int ndx) {
			return (m_RejectConfirmInputInvert & (1<<ndx)) > 0;
		}

		/// <summary>
		/// Packed word whose bits 0–3 are maintained by RejectConfirmInverted1–4.
		/// </summary>
		public int GetRejectorConfirmInvertWord() {
			return m_RejectConfirmInputInvert;
		}

		public bool RejectConfirmInverted1 {
			get {
				return GetRejectorConfirmInvert(0);
			}
			// Masks 1, 2, 4 and 8 match indices 0–3 read by GetRejectorConfirmInvert; only that
			// bit is set or cleared, so the other rejecters' flags survive.
			set {
				if(value) m_RejectConfirmInputInvert |= 1;
				else m_RejectConfirmInputInvert &= ~1;
			}
		}

		public bool RejectConfirmInverted2 {
			get {
				return GetRejectorConfirmInvert(1);
			}
			set {
				if(value) m_RejectConfirmInputInvert |= 2;
				else m_RejectConfirmInputInvert &= ~2;
			}
		}

		public bool RejectConfirmInverted3 {
			get {
				return GetRejectorConfirmInvert(2);
			}
			set {
				if(value) m_RejectConfirmInputInvert |= 4;
				else m_RejectConfirmInputInvert &= ~4;
			}
		}

		public bool RejectConfirmInverted4 {
			get {
				return GetRejectorConfirmInvert(3);
			}
			set {
				if(value) m_RejectConfirmInputInvert |= 8;
				else m_RejectConfirmInputInvert &= ~8;
			}
		}

		public bool GetRejectorConfirmTimeBase(int ndx) {
			bool[] bases = new bool[] { RejecterConfirmTimeBased1, RejecterConfirmTimeBased2, RejecterConfirmTimeBased3, RejecterConfirmTimeBased4 };
			return bases[ndx];
		}

		public ushort RejecterDwell1 {
			get {
				return m_RejecterDwell1;
			}
			set {
				m_RejecterDwell1 = value;
			}
		}

		public ushort RejecterDwell2 {
			get {
				return m_RejecterDwell2;
			}
			set {
				m_RejecterDwell2 = value;
			}
		}

		public ushort RejecterDwell3 {
			get {
				return m_RejecterDwell3;
			}
			set {
				m_RejecterDwell3 = value;
			}
		}

		public ushort RejecterDwell4 {
			get {
				return m_RejecterDwell4;
			}
			set {
				m_RejecterDwell4 = value;
			}
		}

		/// <summary>
		/// Same 0–3 indexing as the other per-rejecter getters.
		/// </summary>
		public ushort GetRejectorDwell(int ndx) {
			ushort[] dwells = new ushort[] { RejecterDwell1, RejecterDwell2, RejecterDwell3, RejecterDwell4 };

			return dwells[ndx];
		}

		/// <summary>
		/// Maps index 0–3 onto RejecterDwell1–4; any other index throws IndexOutOfRangeException.
		/// </summary>
		public void SetRejectorDwell(int ndx, ushort value) {
			switch(ndx) {
				case 0: RejecterDwell1 = value; break;
				case 1: RejecterDwell2 = value; break;
				case 2: RejecterDwell3 = value; break;
				case 3: RejecterDwell4 = value; break;
				default: throw new IndexOutOfRangeException(ndx.ToString());
			}
		}

		/// <summary>
		/// One packed word for all rejecters; change a single rejecter through
		/// SetAdaptiveRejectDelayType so the others' fields are kept.
		/// </summary>
		public ushort AdaptiveRejectDelayType {
			get {
				return m_AdaptiveRejectDelayType;
			}
			set {
				m_AdaptiveRejectDelayType = value;
			}
		}

		/// <summary>
		/// Decoding of the packed word is done by AdaptiveRejectMSG, so the bit layout per index is
		/// defined there, not here.
		/// </summary>
		public RemoteClassLib.AdaptiveRejectDelayTypes GetAdaptiveRejectDelayType(int ndx) {
			return RemoteClassLib.PartTrackerCommands.AdaptiveRejectMSG.GetAdaptiveRejectDelayType(AdaptiveRejectDelayType, ndx);
		}

		/// <summary>
		/// Re-encodes the whole word from the current value with only the given index changed, then
		/// stores it back.
		/// </summary>
		public void SetAdaptiveRejectDelayType(int ndx, RemoteClassLib.AdaptiveRejectDelayTypes type) {
			AdaptiveRejectDelayType = RemoteClassLib.PartTrackerCommands.AdaptiveRejectMSG.SetAdaptiveRejectDelayType(AdaptiveRejectDelayType, ndx, type);
		}

		public ushort RejectDwellBase {
			get {
				return m_RejectDwellBase;
			}
			set {
				m_RejectDwellBase = value;
			}
		}

		/// <summary>
		/// Bit ndx of RejectDwellBase selects the base: set means PartTracker, clear means
		/// RejecterController; a word of 0x0002 gives PartTracker for ndx 1 and RejecterController
		/// for ndx 0.
		/// </summary>
		public RemoteClassLib.RejectDwellBases GetRejectDwellBase(int ndx) {
			int encoded = RejectDwellBase;
			int bit = 1 << ndx;
			
			bool timeBased		= ((encoded & bit) == bit);
			if(!timeBased) {
				return RemoteClassLib.RejectDwellBases.RejecterController;
			} else {
				return RemoteClassLib.RejectDwellBases.PartTracker;
			}
		}

		/// <summary>
		/// Sets or clears only bit ndx; the 0xFFFF mask keeps the value within ushort before the
		/// cast, so an ndx of 16 sets a bit that the mask then drops, leaving the word unchanged.
		/// </summary>
		public void SetRejectDwellBase(int ndx,RemoteClassLib.RejectDwellBases dwellBase) {
			int encoded = RejectDwellBase;
			int bit = 1 << ndx;

			bool timeBased = dwellBase == RemoteClassLib.RejectDwellBases.PartTracker;
			if(timeBased) {
				encoded |= bit;
			} else {
				encoded &= ~bit;
			}
			encoded &= 0xFFFF;
			RejectDwellBase = (ushort)encoded;
		}

		/// <summary>
		/// AdaptiveRejectMaxDevFromCalibSpeed.
		/// During Calibration this should be set to 0.
		/// </summary>
		public ushort AdaptiveRejectMaxDevFromCalibSpeed {
			get {
				return m_AdaptiveRejectMaxDevFromCalibSpeed;
			}
			set {
				m_AdaptiveRejectMaxDevFromCalibSpeed = value;
			}
		}

		/// <summary>
		/// AdaptiveRejectMaxEncoderFrequency.
		/// During Calibration this should be set to 0.
		/// </summary>
		public ushort AdaptiveRejectMaxEncoderFrequency {
			get {
				return m_AdaptiveRejectMaxEncoderFrequency;
			}
			set {
				m_AdaptiveRejectMaxEncoderFrequency = value;
			}
		}


		public ushort AdaptiveRejectTurnOnTime0 {
			get {
				return m_AdaptiveRejectTurnOnTime0;
			}
			set {
				m_AdaptiveRejectTurnOnTime0 = value;
			}
		}

		public ushort AdaptiveRejectTurnOnTime1 {
			get {
				return m_AdaptiveRejectTurnOnTime1;
			}
			set {
				m_AdaptiveRejectTurnOnTime1 = value;
			}
		}

		public ushort AdaptiveRejectTurnOnTime2 {
			get {
				return m_AdaptiveRejectTurnOnTime2;
			}
			set {
				m_AdaptiveRejectTurnOnTime2 = value;
			}
		}

		public ushort AdaptiveRejectTurnOnTime3 {
			get {
				return m_AdaptiveRejectTurnOnTime3;
			}
			set {
				m_AdaptiveRejectTurnOnTime3 = value;
			}
		}

		/// <summary>
		/// These are numbered 0–3 rather than 1–4, so ndx maps directly to the property with the
		/// same digit.
		/// </summary>
		public ushort GetAdaptiveRejectTurnOnTime(int ndx) {
			ushort[] dt = new ushort[] { AdaptiveRejectTurnOnTime0, AdaptiveRejectTurnOnTime1, AdaptiveRejectTurnOnTime2, AdaptiveRejectTurnOnTime3 };
			return dt[ndx];
		}

		/// <summary>
		/// Any index outside 0–3 throws IndexOutOfRangeException.
		/// </summary>
		public void SetAdaptiveRejectTurnOnTime(int ndx, ushort value) {
			switch(ndx) {
				case 0: AdaptiveRejectTurnOnTime0 = value; break;
				case 1: AdaptiveRejectTurnOnTime1 = value; break;
				case 2: AdaptiveRejectTurnOnTime2 = value; break;
				case 3: AdaptiveRejectTurnOnTime3 = value; break;
				default: throw new IndexOutOfRangeException(ndx.ToString());
			}
		}

		public ushort CalibrationSpeed {
			get {
				return m_CalibrationSpeed;
			}
			set {
				m_CalibrationSpeed = value;
			}
		}

		public ushort GoodPartDwell1 {
			get {
				return m_GoodPartDwell1;
			}
			set {
				m_GoodPartDwell1 = value;
			}
		}

		public ushort GoodPartDwell2 {
			get {
				return m_GoodPartDwell2;
			}
			set {
				m_GoodPartDwell2 = value;
			}
		}

		public ushort GoodPartDwell3 {
			get {
				return m_GoodPartDwell3;
			}
			set {
				m_GoodPartDwell3 = value;
			}
		}

		public ushort GoodPartDwell4 {
			get {
				return m_GoodPartDwell4;
			}
			set {
				m_GoodPartDwell4 = value;
			}
		}

		/// <summary>
		/// Same 0–3 indexing, with GoodPartDwell1 at index 0.
		/// </summary>
		public ushort GetGoodPartDwell(int ndx) {
			ushort[] dwells = new ushort[] { GoodPartDwell1, GoodPartDwell2, GoodPartDwell3, GoodPartDwell4 };

			return dwells[ndx];
		}

		/// <summary>
		/// Maps index 0–3 onto GoodPartDwell1–4; any other index throws.
		/// </summary>
		public void SetGoodPartDwell(int ndx, ushort value) {
			switch(ndx) {
				case 0: GoodPartDwell1 = value; break;
				case 1: GoodPartDwell2 = value; break;
				case 2: GoodPartDwell3 = value; break;
				case 3: GoodPartDwell4 = value; break;
				default: throw new IndexOutOfRangeException(ndx.ToString());
			}
		}

		public bool SkipNextParts {
			get {
				return m_SkipNextParts;
			}
			set {
				m_SkipNextParts = value;
			}
		}

		public int NumberOfPartsToSkip {
			get {
				return m_NumberOfPartsToSkip;
			}
			set {
				m_NumberOfPartsToSkip = value;
			}
		}

		/// <summary>
		/// Stored values outside 0 to MaxExtendedIOGenericInputBits-1 read as -1, so a stored 8 and
		/// a stored -3 both read -1; IsSkipNextNPartsUponEIOsignalEnabled relies on that -1.
		/// </summary>
		public int SkipNextPartsEIO_Pin {
			get {
				if((0 <= m_SkipNextPartsEIO_Pin) && (m_SkipNextPartsEIO_Pin < MaxExtendedIOGenericInputBits)) {
					return m_SkipNextPartsEIO_Pin;
				} else {
					return -1;
				}
			}
			// Stores without a range check, so the raw field can hold an out-of-range pin that the
			// getter hides.
			set {
				m_SkipNextPartsEIO_Pin = value;
			}
		}

		/// <summary>Parts are skipped on a signal of the extended I/O when a valid input pin is set for it.</summary>
		public bool IsSkipNextNPartsUponEIOsignalEnabled() { return SkipNextPartsEIO_Pin >= 0; }

		public bool OPTISPECEnabled { get { return m_OPTISPECEnabled; } set { m_OPTISPECEnabled = value; } }

		public string SkipNextPartsReportFilename {
			get {
				return m_SkipNextPartsReportFilename;
			}
			set {
				m_SkipNextPartsReportFilename = value;
			}
		}

		public bool SkipStatisticsProcessing {
			get {
				return m_SkipStatisticsProcessing;
			}
			set {
				m_SkipStatisticsProcessing = value;
			}
		}

		public bool SkipConsecutiveDefectProcessing {
			get {
				return m_SkipConsecutiveDefectProcessing;
			}
			set {
				m_SkipConsecutiveDefectProcessing = value;
			}
		}

		public bool ForceRejectParts {
			get {
				return m_ForceRejectParts;
			}
			set {
				m_ForceRejectParts = value;
			}
		}

		public bool GenerateReport {
			get {
				return m_GenerateReport;
			}
			set {
				m_GenerateReport = value;
			}
		}

		public bool GeneratedReportKeepFilename {
			get {
				return m_GeneratedReportKeepFilename;
			}
			set {
				m_GeneratedReportKeepFilename = value;
			}
		}

		public int ReportTypeSelectedIndex {
			get {
				return m_ReportTypeSelectedIndex;
			}
			set {
				m_ReportTypeSelectedIndex = value;
			}
		}

		public int RejecterForForcedReject_0 {
			get {
				return m_RejecterForForcedReject;
			}
			set {
				m_RejecterForForcedReject = value;
			}
		}

		public bool RejectFirstParts {
			get {
				return m_RejectFirstParts;
			}
			set {
				m_RejectFirstParts = value;
			}
		}

		public int NumberOfFirstPartsToReject {
			get {
				return m_NumberOfFirstPartsToReject;
			}
			set {
				m_NumberOfFirstPartsToReject = value;
			}
		}

		public int RejectFirstPartsRejecter_0 {
			get {
				return m_RejectFirstPartsRejecter;
			}
			set {
				m_RejectFirstPartsRejecter = value;
			}
		}

		public bool ColorIndicatorActive {
			get {
				return m_ColorIndicatorActive;
			}
			set {
				m_ColorIndicatorActive = value;
			}
		}

		/// <summary>
		/// After any write, the getter returns a value whose top byte is 0xFF.
		/// </summary>
		public uint ColorIndicatorSelection {
			get {
				return m_ColorIndicatorSelection;
			}
			set {
				// Forces the top byte on; writing 0x00123456 stores 0xFF123456.
				m_ColorIndicatorSelection = value | 0xFF000000;
			}
		}

		public bool RejectMissedResults {
			get { return m_rejectMissedResults; }
			set { m_rejectMissedResults = value; }
		}

		public bool GroupPriorityLevelEnable {
			get { return m_groupPriorityLevelEnable; }
			set { m_groupPriorityLevelEnable = value; }
		}

		public bool RejecterUnitsMS {
			get {
				return m_RejecterUnitsMS;
			}
			set {
				m_RejecterUnitsMS = value;
			}
		}



		/// <summary>
		/// Simulated part rate in Parts Per MS
		/// </summary>
		public int SimulatedPartRate {
			// Shares its field with PartTrackerSimulatedPartRate, so a write through either
			// property is seen by both.
			get { return m_PartTrackerSimulatedPartRate; }
			set { m_PartTrackerSimulatedPartRate = value; }
		}

		/// <summary>
		/// Simulated part rate in Parts Per MS
		/// </summary>
		public int PartTrackerSimulatedPartRate {
			get { return m_PartTrackerSimulatedPartRate; }
			set { m_PartTrackerSimulatedPartRate = value; }
		}

		/// <summary>
		/// Simulated encoder rate as a percentage (-32000 to 32000; 32000=100%)
		/// </summary>
		public int PartTrackerSimulatedEncoderRate {
			get { return m_PartTrackerSimulatedEncoderRate; }
			set { m_PartTrackerSimulatedEncoderRate = value; }
		}
		
		/// <summary>
		/// Simulated encoder resolution in ticks per rev
		/// </summary>
		public int PartTrackerSimulatedEncoderResolution {
			get { return m_PartTrackerSimulatedEncoderResolution; }
			set { m_PartTrackerSimulatedEncoderResolution = value; }
		}

		public RemoteClassLib.PartTrackerCommands.PartTrackerHWSimulationTypes PartTrackerSimulationType {
			get {
				return m_PartTrackerSimulationType;
			}
			set {
				m_PartTrackerSimulationType = value;
			}
		}


		/// <summary>
		/// Builds a PocketDelays for the current encoder resolution and PDXPartsPerRev, then fills
		/// it from stored data. The stored display offset is reduced modulo the pocket count when
		/// that count is positive; offset 14 with 12 pockets becomes 2, while C#'s remainder leaves
		/// a negative offset negative, so -1 stays -1.
		/// </summary>
		public PocketDelays GetPocketDelays() {
			PocketDelays result = new PocketDelays(PDXEncoderResolution, PDXPartsPerRev);
			result.PocketDelaySource = m_PDXPocketDelaySource;
			int offset = m_PDXPocketIndexDisplayOffset;
			if(PDXPartsPerRev > 0) { offset = offset % PDXPartsPerRev; }
			result.PocketIndexDisplayOffset = offset;

			// Copies corrections for the smaller of the stored array length and the new object's
			// pocket count; extra stored entries are ignored, and pockets beyond the array keep
			// whatever the new object starts with.
			int count = m_pdx_pocketDelayCorrections.Length;
			if(count > result.PocketCount) { count = result.PocketCount; }
			for(int ndx = 0;ndx < count;ndx++) {
				int delay = m_pdx_pocketDelayCorrections[ndx];
				result.SetCorrection(ndx, delay);
			}
			return result;
		}

		/// <summary>
		/// Inverse of GetPocketDelays: copies source, offset, pocket count and resolution into the
		/// lane, storing the offset unreduced since the getter applies the modulo. The internal
		/// array is not resized, so pockets past its length are dropped.
		/// </summary>
		public void SetPocketDelays(PocketDelays pocketDelays) {
			m_PDXPocketDelaySource = pocketDelays.PocketDelaySource;
			m_PDXPocketIndexDisplayOffset = pocketDelays.PocketIndexDisplayOffset;
			PDXPartsPerRev = pocketDelays.PocketCount;
			PDXEncoderResolution = pocketDelays.EncoderResolution_ticksPerRev;
			int copyCount = m_pdx_pocketDelayCorrections.Length;
			if(copyCount > pocketDelays.PocketCount) { copyCount = pocketDelays.PocketCount; }
			for(int ndx = 0;ndx < copyCount;ndx++) {
				m_pdx_pocketDelayCorrections[ndx] = pocketDelays[ndx].Correction;
			}
			// Zeroes slots beyond the new pocket count so corrections from an earlier, larger
			// count do not reappear; with an array of 16 and 10 pockets, slots 10–15 become 0.
			for(int ndx = copyCount;ndx < m_pdx_pocketDelayCorrections.Length;ndx++) {
				m_pdx_pocketDelayCorrections[ndx] = 0;
			}
		}

		/// <summary>
		/// Read-only here; the field is not written anywhere in this part of the class.
		/// </summary>
		public ushort PDXPartWidthOverride { get { return m_PDXPartWidthOverride; } }
		public float BeltSpeed {
			get { return m_BeltSpeed; }
			set { m_BeltSpeed = value; }
		}

		public int NumberOfMachineParts {
			get { return m_NumberOfMachineParts; }
			// Stores the count, then updates the static MPIndex.MPCount if allowed, and only
			// afterwards notifies the alarm configuration, which is skipped when none is attached.
			set {
				m_NumberOfMachineParts = value;
				if(MaySetStaticGlobals) {
					MPIndex.MPCount = value;
				}
				if(m_AlarmConfiguration != null) {
					m_AlarmConfiguration.MPConfigChanged(MPLocalIndex);
				}
			}
		}

		/// <summary>
		/// This mode drives IsCorrelationForwardingMaster, IsPDXDriven, IsHybridDriven and
		/// GetCorrelationForwardingSlaveSensorName, so one write changes all four.
		/// </summary>
		public CorrelationForwarding_t CorrelationForwarding { get { return m_CorrelationForwarding; } set { m_CorrelationForwarding = value; } }
		public int CorrelationForwardingAutoResetTimeout { get { return m_CorrelationForwardingAutoResetTimeout; } set { m_CorrelationForwardingAutoResetTimeout = value; } }
		public int CorrelationForwardingMachinePartAlignment { get { return m_CorrelationForwardingMachinePartAlignment; } set { m_CorrelationForwardingMachinePartAlignment = value; } }
		public int CorrelationForwardingPDXDrivenPocketCount { get { return m_CorrelationForwardingPDXDrivenPocketCount; } set { m_CorrelationForwardingPDXDrivenPocketCount = value; } }



		/// <summary>
		/// Returns the internal array itself, so callers that write into it change the
		/// configuration directly.
		/// </summary>
		public string[] MachinePartName { get { return m_MachinePartName; } }

		/// <summary>
		/// An invalid index returns a placeholder such as "?MP(5)?" built from index.Index instead
		/// of throwing; a valid one is converted through JoseIndex to an array position.
		/// </summary>
		public string GetMachinePartName(MPIndex index) {
			if(!index.IsValid) { return "?MP(" + index.Index + ")?"; }
			return MachinePartName[(int)(MPIndex)index.JoseIndex];
		}

		/// <summary>
		/// Does not check IsValid, unlike GetMachinePartName, and writes into the same array
		/// MachinePartName exposes.
		/// </summary>
		public void SetMachinePartName(MPIndex index, string name) {
			MachinePartName[(int)(MPIndex)index.JoseIndex] = name;
		}

		/// <summary>
		/// Maps each machine part name to its MPIndex.Index and hands the map to
		/// StandardMPIndices.ForNames. When names repeat, the later part overwrites the earlier, so
		/// names A, B, A leave A pointing at the third part.
		/// </summary>
		public StandardMPIndices GetStandardMachinePartIndices() {
			Dictionary<string, int> names = new Dictionary<string, int>();
			// Walks from the Jose index of normal index 0 up to that of NumberOfMachineParts,
			// comparing after casting both sides to MPIndex; with zero machine parts the loop body
			// does not run and an empty map is passed on.
			for(MPJoseIndex joseIndex = MPJoseIndex((MPNormalIndex)0), jiLimit = MPJoseIndex((MPNormalIndex)NumberOfMachineParts);(MPIndex)joseIndex < (MPIndex)jiLimit;joseIndex++) {
				string name = GetMachinePartName(joseIndex);
				if(names.ContainsKey(name)) {
					names[name] = ((MPIndex)joseIndex).Index;
				} else {
					names.Add(name, ((MPIndex)joseIndex).Index);
				}
			}
			return StandardMPIndices.ForNames(names);
		}

		public int NumberOfTrendPoints {
			get { return m_NumberOfTrendPoints; }
			set { m_NumberOfTrendPoints = value; }
		}

		public int LastN {
			get { return m_LastN; }
			set { m_LastN = value; }
		}

		public bool ShowTotalParts {
			get { return m_ShowTotalParts; }
			set { m_ShowTotalParts = value; }
		}

		public bool ShowDefectCount {
			get { return m_ShowDefectCount; }
			set { m_ShowDefectCount = value; }
		}

		public bool ShowDefectPercent {
			get { return m_ShowDefectPercent; }
			set { m_ShowDefectPercent = value; }
		}

		public bool ShowLastNCount {
			get { return m_ShowLastNCount; }
			set { m_ShowLastNCount = value; }
		}

		public bool ShowLastNPercent {
			get { return m_ShowLastNPercent; }
			set { m_ShowLastNPercent = value; }
		}

		/// <summary>
		/// Stored without checks, so zero or negative values pass through to whatever reads them.
		/// </summary>
		public int PartsPerUpdate {
			get { return m_PartsPerUpdate; }
			set { m_PartsPerUpdate = value; }
		}

		public int TimePerUpdate_seconds {
			get { return m_TimePerUpdate_seconds; }
			set { m_TimePerUpdate_seconds = value; }
		}

		/// <summary>
		/// The three SPC graph types are independent ints with no range check in these setters.
		/// </summary>
		public int SPCGraphType1 {
			get { return m_SPCGraphType1; }
			set { m_SPCGraphType1 = value; }
		}

		public int SPCGraphType2 {
			get { return m_SPCGraphType2; }
			set { m_SPCGraphType2 = value; }
		}

		public int SPCGraphType3 {
			get { return m_SPCGraphType3; }
			set { m_SPCGraphType3 = value; }
		}
	}
}
