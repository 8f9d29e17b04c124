using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using Misc;
using Misc.Text;
using static Misc.Text.Message;
using Misc.File;
using Misc.Intellispec;
using Misc.Intellispec.Startup;

using Environment;
using static Environment.SeriesV;

using GUIElementsLib;

using Selmerix.Localization;

using LimitsLib;
using LaneConfigurationLib;

using ModelViewLib;

using ChromaPulseLib;

using Logging;
using InspectionManagerLib.Lighting;
using Path = System.IO.Path;


namespace InspectionManagerLib
{
	public partial class InspectionManager
	{
		private List<InspectionPartProgram> _LoadedPartPrograms { get;	} = new List<InspectionPartProgram>();

		/// <summary>
		/// holds all discovered reachable part programs.
		/// the selected part program <see cref="_CurrentPartProgramID"/>
		/// is included, if available.
		/// </summary>
		private List<PartProgramDescriptor> _AvailablePartPrograms { get; } = new List<PartProgramDescriptor>();
		private bool m_loadOnStartupDone = false;

		public PartProgramID _CurrentPartProgramID
		{
			get;
			set;
		}

		public InspectionPartProgram _CurrentPartProgram
		{
			get
			{
				// Looked up by id on every access; null when that id is not among the loaded
				// programs.
				return _LoadedPartPrograms.Find(p_ => p_._PartProgramID == _CurrentPartProgramID);
			}
		}

		public List<InspectionBase> FindAncestors(InspectionBase insp)
		{
			if (_CurrentPartProgram == null) return null;
			List<InspectionBase> list = new List<InspectionBase>();
			// Walks the _DependsOn chain upward and returns the nearest parent first. The starting
			// inspection is not included. A root inspection gives an empty list; null is returned
			// only when no program is current.
			InspectionBase ancestor = insp;
			while (ancestor != null)
			{
				ancestor = _CurrentPartProgram._InspectionList.Find(insp_ => ancestor._DependsOn == insp_._UniqueID);
				if (ancestor != null) list.Add(ancestor);
			}
			return list;
		}

		public List<InspectionBase> FindSiblingsBefore(InspectionBase insp)
		{
			if (_CurrentPartProgram == null) return null;
			return _CurrentPartProgram.FindSiblingsBefore(insp);
		}

		public int CountDisabledInspections(SensorID sensorID)
		{
			if (_CurrentPartProgram == null) return 0;
			return _CurrentPartProgram.CountDisabledInspections(sensorID);
		}

		public int CountDisabledInspections()
		{
			if (_CurrentPartProgram == null) return 0;
			return _CurrentPartProgram.CountDisabledInspections();
		}

		public int CountInspections()
		{
			if (_CurrentPartProgram == null) return 0;
			return _CurrentPartProgram._InspectionList.Count;
		}

		public int CountInspections(SensorID sensorID)
		{
			if (_CurrentPartProgram == null) return 0;
			SensorPartProgram spp = _CurrentPartProgram._SensorPartProgram.Find(spp_ => spp_._SensorID == sensorID);
			return spp._SensorInspections.Count;
		}

		public int CountSensors()
		{
			if (_CurrentPartProgram == null) return 0;
			return _CurrentPartProgram._SensorPartProgram.Count;
		}

		public bool Contains(InspectionBase insp)
		{
			return (_CurrentPartProgram != null && _CurrentPartProgram.Contains(insp));
		}

		public static RemoteClassLib.RegionExtractions ToRegionExtractions(RemoteClassLib.RegionExtraction single)
		{
			bool isPartialApprox = false;
			// PartialApprox is a modifier. It is stripped before the switch and turns the result
			// into the MoreColor variant, so Box | PartialApprox gives DesiredMoreColor.
			if ((RemoteClassLib.RegionExtraction.PartialApprox & single) == RemoteClassLib.RegionExtraction.PartialApprox)
			{
				isPartialApprox = true;
				single &= ~RemoteClassLib.RegionExtraction.PartialApprox;
			}
			switch (single)
			{
				case RemoteClassLib.RegionExtraction.Add:
				case RemoteClassLib.RegionExtraction.Min:
				case RemoteClassLib.RegionExtraction.Med:
					return isPartialApprox ? RemoteClassLib.RegionExtractions.OptimalMoreColor : RemoteClassLib.RegionExtractions.Optimal;
				case RemoteClassLib.RegionExtraction.Box:
					return isPartialApprox ? RemoteClassLib.RegionExtractions.DesiredMoreColor : RemoteClassLib.RegionExtractions.Desired;
				// Any other value, including _NONE, asserts in debug builds and falls back to
				// Desired or DesiredMoreColor.
				default:
				{
					System.Diagnostics.Debug.Assert(false);
					return isPartialApprox ? RemoteClassLib.RegionExtractions.DesiredMoreColor : RemoteClassLib.RegionExtractions.Desired;
				}
			}
		}

		public RemoteClassLib.RegionExtractions GetExtractionsNeededAfter(
			InspectionID RegionID, InspectionID EnhancementID
			)
		{
			return GetExtractionsNeededAfter(RegionID, EnhancementID, RemoteClassLib.RegionExtractions.Desired);
		}

		public RemoteClassLib.RegionExtraction GetExtractionsSelectedAfter(InspectionID previousID)
		{
			InspectionPartProgram p = _CurrentPartProgram;
			if (p == null) return RemoteClassLib.RegionExtraction.ExtractNotSet;

			// If previousID is not in the list, startIndex stays at Count, the second loop does
			// nothing and the result is 0.
			int startIndex = p._InspectionList.Count;

			InspectionID curRegionID = InspectionID.Undefined;
			for (int i = 0; i < p._InspectionList.Count; i++)
			{
				InspectionBase insp = p._InspectionList[i];
				if (insp._UniqueID == previousID)
				{
					startIndex = 1 + i;
					// If previousID is a region, its own children are collected; otherwise the
					// later inspections that share its parent region are collected.
					curRegionID = (insp is Regions.RegionsBase) ? insp._UniqueID : insp._DependsOn;
					break;
				}
			}

			RemoteClassLib.RegionExtraction regionExtractions = 0;
			for (int i = startIndex; i < p._InspectionList.Count; i++)
			{
				InspectionBase insp = p._InspectionList[i];
				if (insp._DependsOn == curRegionID)
				{
					bool disabled = insp._InspectionDisabled || insp._InspectionImpliedDisabled;
					if (!disabled)
					{
						// The result is the union of single extraction flags of enabled
						// inspections placed after previousID, not mapped to RegionExtractions.
						regionExtractions |= insp.GetRegionExtraction();
					}
				}
			}

			return regionExtractions;
		}

		public RemoteClassLib.RegionExtractions GetExtractionsNeededAfter(
			InspectionID RegionID, InspectionID EnhancementID,
			RemoteClassLib.RegionExtractions defaultExtractions
			)
		{
			const bool AllowMaxColor = true;

			RemoteClassLib.RegionExtractions regionExtractions = 0;

			InspectionPartProgram p = _CurrentPartProgram;
			if (p == null) return defaultExtractions;

			// Only inspections after the enhancement in list order are counted. The enhancement
			// itself is matched only after its own dependency test, so it never contributes. An
			// undefined EnhancementID means counting starts at the first inspection.
			bool enhancementFound = EnhancementID.isUndefined();

			// find max or min color
			bool maxColor = false;

			foreach (InspectionBase insp in p._InspectionList)
			{
				if (enhancementFound && insp._DependsOn == RegionID)
				{
					bool disabled = insp._InspectionDisabled || insp._InspectionImpliedDisabled;
					// When defaultExtractions is not _NONE, disabled inspections still count, so
					// their extraction needs are kept for the inspections further down the chain.
					bool notDescriptiveOrNotDisabled = !disabled || defaultExtractions != RemoteClassLib.RegionExtractions._NONE; // onwards thru descendants
					if (notDescriptiveOrNotDisabled)
					{
						RemoteClassLib.RegionExtraction single = insp.GetRegionExtraction();
						// Max adds no base extraction of its own. It only records that the
						// MoreColor variant of whatever else is requested is needed.
						if (single == RemoteClassLib.RegionExtraction.Max)
						{
							maxColor = AllowMaxColor;
							single = RemoteClassLib.RegionExtraction.ExtractNotSet;
						}
						// The mapped value is only used when single is not _NONE.
						RemoteClassLib.RegionExtractions multi = ToRegionExtractions(single);
						if (single != RemoteClassLib.RegionExtraction.ExtractNotSet)
						{
							regionExtractions |= multi;
						}

						// set the box flag if any inspection needs it
						if (insp.GetRegionBoundingBox())
						{
							// A BoundingBox request alone makes the result nonzero, so the default
							// below is then not applied.
							regionExtractions |= RemoteClassLib.RegionExtractions.BoundingBox;
						}
					}
				}
				if (insp._UniqueID == EnhancementID)
				{
					enhancementFound = true;
				}
			}

			// use the default if color extraction is not needed
			if (regionExtractions == 0)
			{
				regionExtractions = defaultExtractions; // This should be the case that no inspections are defined
			}

			// if max/min color region extraction is requested on
			// top of some other region extraction, specify
			// this by: .Desired = .Desired or .DesiredMoreColor
			if (maxColor)
			{
				// Example: a Box inspection and a Max inspection on the same region give Desired |
				// DesiredMoreColor. With only a Max inspection, the default is taken first and
				// then widened the same way.
				if ((regionExtractions & RemoteClassLib.RegionExtractions.Desired) == RemoteClassLib.RegionExtractions.Desired)
				{
					regionExtractions |= RemoteClassLib.RegionExtractions.DesiredMoreColor;
				}
				if ((regionExtractions & RemoteClassLib.RegionExtractions.Optimal) == RemoteClassLib.RegionExtractions.Optimal)
				{
					regionExtractions |= RemoteClassLib.RegionExtractions.OptimalMoreColor;
				}
			}

			return regionExtractions;
		}

		//
		// for anaylsis
		//
		public VectorSampling GetVectorSamplingRequirements(Regions.RegionsBase region)
		{
			InspectionPartProgram p = _CurrentPartProgram;

			// Sampling needs start from Default and are combined over the region's direct children
			// only.
			VectorSampling req = VectorSampling.Default;
			foreach (InspectionBase insp in p._InspectionList)
			{
				if (insp._DependsOn == region._UniqueID)
				{
					VectorSampling single = insp.GetRegionVectorSampling();
					req = VectorSampling.Combine(req, single);
				}
			}
			return req;
		}

		public void DiscoverAllParts(RemoteClassLib.EditLock editLock)
		{
			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			string path = ProjectFileLocations.BuildPartProgramPath();
			if (!Directory.Exists(path)) Directory.CreateDirectory(path);
			string[] list = Misc.File.DirectoryHelper.GetDirectoryFiles(path, "*." + ProjectFileLocations.PartProgramsExt);

			List<PartProgramDescriptor> discovered = new List<PartProgramDescriptor>();

			StringBuilder sb = new StringBuilder();
			bool issuedMessage = false;
			foreach (string fullPath in list)
			{
				Misc.File.FileName file = (Misc.File.FileName)Path.GetFileName(fullPath);
				// The shared StringBuilder is cleared before each helper call that writes into it.
				sb.Length = 0;
				ExtendedPartProgramFileInfo info = PartProgramFileHelper.ExtractInfo(sb, fullPath);
				if (info == null)
				{
					// A file whose info cannot be extracted is backed up and left out of the
					// discovered list.
					CreateErrorBackup(file, fullPath);
					// skip file corrupt
					continue;
				}

				sb.Length = 0;
				Misc.File.FileName reqFileName = PartProgramFileHelper.CreateFileNameWithExtension(sb, info);
				// The required name is built from the program's own name and id by the same helper
				// GenerateFullPath uses. A file with any other name is therefore not found when
				// loading by descriptor.
				if (file != reqFileName)
				{
					msgs.add(Msg.L("@File name of the part program '{0}' with id {1} is not in the required format.", info._Name, info._ID));
					msgs.add(Msg.L("@File name found: '{0}'", file));
					msgs.add(Msg.L("@File name required: '{0}'", reqFileName));
					issuedMessage = true;
				}

				// Duplicate ids and names are only reported and the entry is still added.
				// LoadAllParts, run below, calls EnsureAllPartProgramIDsUnique and
				// EnsureAllPartProgramNamesUnique.
				if (discovered.Find(ppDescriptor_ => ppDescriptor_._ID == info._ID) != null)
				{
					msgs.add(Msg.L("@Part program id of the part program found in file '{0}' is not unique.", file));
					issuedMessage = true;
				}

				if (discovered.Find(ppDescriptor_ => ppDescriptor_._Name == info._Name) != null)
				{
					msgs.add(Msg.L("@Part program name '{0}' is not unique.", info._Name));
					issuedMessage = true;
				}

				discovered.Add(new PartProgramDescriptor(info._Name, info._ID));
			}

			// Discovered descriptors are appended to the existing list, not replacing it.
			_AvailablePartPrograms.AddRange(discovered);

			// Any naming or uniqueness problem triggers a full load of all part programs instead
			// of delayed loading.
			if (issuedMessage)
			{
				msgs.add(Msg.L("@A consistency update will be performed (loading all parts)"));
				LoadAllParts(editLock);
				UpdateDiscoveredPartProgramStates();
			}

			msgs.writeToLog();
		}

		public PartProgramDescriptor FindDiscoveredPartProgram(string name)
		{
			return _AvailablePartPrograms.Find(descr_ => descr_._Name == name);
		}

		public PartProgramDescriptor FindDiscoveredPartProgram(PartProgramID id)
		{
			return _AvailablePartPrograms.Find(descr_ => descr_._ID == id);
		}

		private void UpdateDiscoveredPartProgramStates()
		{
			foreach (PartProgramDescriptor availablePartProgram in _AvailablePartPrograms)
			{
				// _IsLoaded mirrors whether a program with that id sits in _LoadedPartPrograms; it
				// is recomputed after every load.
				availablePartProgram._IsLoaded = _LoadedPartPrograms.Exists(ipp_ => ipp_._PartProgramID == availablePartProgram._ID);
			}
		}

		private void UpdateDiscoveredPartProgramList()
		{
			foreach (InspectionPartProgram ipp in _LoadedPartPrograms)
			{
				if (FindDiscoveredPartProgram(ipp._PartProgramID) == null)
				{
					_AvailablePartPrograms.Add(new PartProgramDescriptor(ipp._PartProgramName, ipp._PartProgramID));
				}
			}
		}

		public void GoOffline()
		{
			// currently no action.
		}

		public void GoOnline()
		{
			// Static state of Distribution is reset each time the lane goes online.
			StaticCleanup();
		}

		private void StaticCleanup()
		{
			InspectionManagerLib.Algorithms.Distribution.StaticCleanup();
		}

		public void LoadOnStartup(RemoteClassLib.EditLock editLock)
		{
			if (m_loadOnStartupDone) return;
			// The flag is set before any work, so a second call returns at once even if the first
			// one failed partway.
			m_loadOnStartupDone = true;

			//
			// make sure dir exists 
			//
			string path = ProjectFileLocations.BuildPartProgramPath();
			
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			DiscoverAllParts(editLock);

			// reset the inspection id's on program startup
			InspectionBase.InitializeInspectionID();

			//
			// attempt to load current part program using lane configuration
			//
			PartProgramDescriptor lastUsedPartProgram = FindDiscoveredPartProgram(LaneConfiguration.Instance().LastPartProgram);

			// With no matching last-used program nothing is loaded and nothing is selected.
			if (lastUsedPartProgram == null) return;

			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			StringBuilder sb = new StringBuilder();
			// Only the last-used program is loaded here. The others are loaded on demand through
			// LoadDelayLoadedPartProgram.
			if (LoadSinglePartProgram(lastUsedPartProgram, sb, msgs))
			{
				EnsureLastRevisionConsistentForPartPrograms(_LoadedPartPrograms, sb, msgs);

				EnsureFirstRevisionExistsForPartPrograms(_LoadedPartPrograms, sb, msgs);

				// refresh state of all discovered part programs
				UpdateDiscoveredPartProgramStates();
			}

			// make sure the startup does not break in an unhandled fashion
			if (msgs.Count > 0)
			{
				// Problems are logged, and fatal ones are registered with StartupErrors instead of
				// being thrown, so startup goes on.
				msgs.writeToLog(ISpecLog.Main);
				// register it with the startup errors engine
				if (msgs.getHasAnyNonRecoverableErrors())
				{
					var recursiveList = new RecursiveMsgList();
					recursiveList.Add(Msg.S(Str.The_currently_selected_part_program_had_fatal_errors_.Dflt));
					recursiveList.Add(SpacingMsg.NewLine);
					recursiveList.Add(Msg.L(lastUsedPartProgram.ToString()));
					StartupErrors.Instance().Add(recursiveList);
				}
			}

			// _CurrentPartProgram is non-null only when _CurrentPartProgramID matches a loaded
			// program.
			if (this._CurrentPartProgram != null)
			{
				this.SelectPart(editLock, new PartProgramDescriptor(this._CurrentPartProgram._PartProgramName, this._CurrentPartProgram._PartProgramID), true);
			}
		}

		private bool EnsurePartProgramIsLoaded(PartProgramID id)
		{
			PartProgramDescriptor discovered = FindDiscoveredPartProgram(id);
			return LoadDelayLoadedPartProgram(discovered);
		}

		/// <summary>
		/// tries to load the part program defined by the <paramref name="ppDescriptor"/>
		/// and returns <i>true</i> on success.
		/// Returns <i>true</i> if the <paramref name="ppDescriptor"/> is already
		/// the descriptor of a loaded part program file.
		/// </summary>
		private bool LoadDelayLoadedPartProgram(PartProgramDescriptor ppDescriptor)
		{
			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();
			return LoadDelayLoadedPartProgram(ppDescriptor, msgs);
		}

		/// <summary>
		/// tries to load the part program defined by the <paramref name="ppDescriptor"/>
		/// and returns <i>true</i> on success.
		/// Returns <i>true</i> if the <paramref name="ppDescriptor"/> is already
		/// the descriptor of a loaded part program file.
		/// </summary>
		private bool LoadDelayLoadedPartProgram(PartProgramDescriptor ppDescriptor, Misc.Text.Message.Recorder msgs)
		{
			// An already loaded descriptor returns true without touching the file or the messages.
			if (ppDescriptor._IsLoaded) return true;

			StringBuilder sb = new StringBuilder();

			// set the Boolean return code of this function to true
			bool returnCode = true;
			//
			// step 2: load the part program identified by <paramref name="ppDescriptor"/>
			// step 3: check that the first revision is present in the inspection part program list
			// step 4: check that the last revision is present in the inspection part program list
			// step 5: update the discovered part programs
			//

			// step 2
			returnCode &= LoadSinglePartProgram(ppDescriptor, sb, msgs);

			// step 3, 4
			if (returnCode)
			{
				// step 3
				InspectionPartProgram ipp = _LoadedPartPrograms.Find(ipp_ => ipp_._PartProgramID == ppDescriptor._ID);
				// LoadSinglePartProgram returned true, so the program is present in
				// _LoadedPartPrograms.
				List<InspectionPartProgram> list = new List<InspectionPartProgram>{ ipp };
				EnsureFirstRevisionExistsForPartPrograms(list, sb, msgs);

				// step 4
				EnsureLastRevisionConsistentForPartPrograms(list, sb, msgs);
			}

			// step 5
			UpdateDiscoveredPartProgramStates();

			return returnCode;
		}

		public FileName GenerateFullPath(PartProgramDescriptor ppDescriptor)
		{
			PartProgramFileInfo info = new PartProgramFileInfo(ppDescriptor._ID, ppDescriptor._Name);

			FileName shortPath = PartProgramFileHelper.CreateFileNameWithExtension(new StringBuilder(), info);
			return (FileName)Path.Combine(ProjectFileLocations.BuildPartProgramPath(), shortPath);
		}

		private bool FixPartProgram_SetSystemInfo(InspectionPartProgram ipp)
		{
			SystemInfo infoBefore = ipp._SystemInfo;

			// create new server info
			SystemInfo infoNow = SystemInfo.CreateForThisSystem();

			// set current
			ipp._SystemInfo = infoNow;

			// A changed SystemInfo counts as a fix, which makes LoadSinglePartProgram save the
			// program.
			return infoNow != infoBefore;
		}

		private bool FixPartProgram_GainOffset(InspectionPartProgram ipp)
		{
			bool issuedMessage = false;
			// make sure that static lane limits have precedence
			LaneConfiguration laneConfig = LaneConfiguration.Instance();
			foreach (SensorPartProgram spp in ipp._SensorPartProgram)
			{
				SensorConfiguration sc = laneConfig.SensorConfiguration[spp._SensorID.ToIndex()];
				// Lane values override the part program only when the lane sets them away from the
				// defaults; otherwise the program's own values stay.
				if (sc.Gain != SensorConfiguration.GainDefault || sc.Offset != SensorConfiguration.OffsetDefault)
				{
					// issuedMessage becomes true only when a stored value actually differs, so an
					// unchanged program does not trigger a save.
					issuedMessage |=
						spp._Gain != sc.Gain
						|| spp._Offset != sc.Offset;

					spp._Gain = sc.Gain;
					spp._Offset = sc.Offset;
				}
				if (sc.GainMux2 != SensorConfiguration.GainDefault || sc.OffsetMux2 != SensorConfiguration.OffsetDefault)
				{
					issuedMessage |=
						spp._GainMux2 != sc.GainMux2
						|| spp._OffsetMux2 != sc.OffsetMux2;

					spp._GainMux2 = sc.GainMux2;
					spp._OffsetMux2 = sc.OffsetMux2;
				}
				if (spp._SensorType == SensorTypes.ColorCamera)
				{
					// For ChromaPulse sensors, all three channel gains at zero means the lane sets
					// no colour gains. If any of them is nonzero, all three are copied, zeros
					// included.
					if (sc.GainRed != 0 || sc.GainGreen != 0 || sc.GainBlue != 0)
					{
						issuedMessage |=
							spp._RedGain != sc.GainRed
							|| spp._GreenGain != sc.GainGreen
							|| spp._BlueGain != sc.GainBlue;

						spp._RedGain = sc.GainRed;
						spp._GreenGain = sc.GainGreen;
						spp._BlueGain = sc.GainBlue;
					}
					if (sc.GainRedCam2 != 0 || sc.GainGreenCam2 != 0 || sc.GainBlueCam2 != 0)
					{
						issuedMessage |=
							spp._RedGainMux2 != sc.GainRedCam2
							|| spp._GreenGainMux2 != sc.GainGreenCam2
							|| spp._BlueGainMux2 != sc.GainBlueCam2;

						spp._RedGainMux2 = sc.GainRedCam2;
						spp._GreenGainMux2 = sc.GainGreenCam2;
						spp._BlueGainMux2 = sc.GainBlueCam2;
					}

				}
			}
			return issuedMessage;
		}

		private bool FixPartProgram_UpdateAutoLighting(InspectionPartProgram ipp)
		{
			return (AutoLightingSaver.FixCurrentLighting(ipp));
		}

		private bool FixPartProgram_OrderFlowControl(InspectionPartProgram ipp)
		{
			int count = ipp.CountSensors();
			bool returnCode = false;
			// Sensors are addressed by index from 0 to CountSensors() - 1.
			for (int i = 0; i < count; i++)
			{
				bool orderSuccess = FlowControlManager.OrderFlowControl(SensorID.FromIndex(i), ipp);
				returnCode |= orderSuccess;
			}
			return returnCode;
		}

		private bool FixPartProgram_ImprintSensorRejectors(InspectionPartProgram ipp)
		{
			// If inspection based not enabled, then there is no usage of sensor rejectors
			LaneConfiguration laneConfig = LaneConfiguration.Instance();
			bool returnCode = false;
			// When inspection based reject is off, rejectors are left as they are and false is
			// returned.
			if (laneConfig.InspectionBasedRejectEnabled)
			{
				// Make sure current inspections are assigned to the rejector as defined in lane configuration for this sensor.
				List<InspectionBase>[] list = ipp.GetInspectionsBySensor();
				for (int sensorIndex = 0; sensorIndex < list.Length; sensorIndex++)
				{
					SensorID ssensorID = SensorID.FromIndex(sensorIndex);
					// Each sensor uses its rejector at index 0 from the lane configuration.
					int targetSensorRejector = laneConfig.GetSensorRejector0(ssensorID.ToIndex(), 0);
					foreach (InspectionBase insp in list[sensorIndex])
					{
						returnCode |= insp.ImprintRejectorSelection(targetSensorRejector, false);
					}
				}
			}
			return returnCode;
		}

		private bool FixPartProgram_PrepareImport(InspectionPartProgram ipp)
		{
			// 1. Continue without rejector adjustments on all items that are already created and not new.

			bool initialConditionSuppressSensorRejector = ipp._SystemInfo == null || ipp._SystemInfo.RejectMode == RejectTriggerMode.NoUsed; // discard rejector adjustment if no reject system used
			bool imprintNumber = !initialConditionSuppressSensorRejector;
			

			// 2. This step is similar to the save load operation:

			//	  Depending on whether the source program used sensor rejectors, adjust this part: if the source program used sensor rejectors, then configure the rejectors of the current inspections from the lane unit configuration for each sensor. 
			//    If the source program did not use sensor rejectors, configure or reset the target inspections.
			List<InspectionBase>[] list = ipp.GetInspectionsBySensor();
			bool returnCode = false;
			for (int sensorIndex = 0; sensorIndex < list.Length; sensorIndex++)
			{
				returnCode |= ApplyRejectorAdjustmentsToImportOrPaste(imprintNumber, SensorID.FromIndex(sensorIndex), list[sensorIndex]);
			}

			// The copy is taken after the rejector adjustment and handed to every inspection's
			// OnPrepareImport. FixPartProgram_SetSystemInfo replaces _SystemInfo later.
			SystemInfo srcInfo = ipp._SystemInfo != null ? ipp._SystemInfo.Copy() : null;

			foreach (InspectionBase insp in ipp._InspectionList)
			{
				insp.OnPrepareImport(srcInfo);
			}

			return returnCode;
		}

		/// <summary>
		/// Fixes issues that persist on the part program. Usage inside the paste and import operation.
		/// Returns true if something was fixed.
		/// </summary>
		/// <param name="ipp">the part program to fix.</param>
		/// <param name="suppressFixOnImport">true to skip the import preparation of an imported part program.</param>
		public bool FixPartProgram(InspectionPartProgram ipp, bool suppressFixOnImport)
		{
			bool returnCode = false;
			// Import preparation has to run before FixPartProgram_SetSystemInfo, because that step
			// replaces _SystemInfo with this system's info and IsImport would then no longer see
			// the source info.
			if (SystemInfo.IsImport(ipp._SystemInfo) && !suppressFixOnImport)
			{
				FixPartProgram_PrepareImport(ipp);
			}

			// Gains and offsets are aligned before the lighting update, which depends on them.
			returnCode |= FixPartProgram_GainOffset(ipp);

			returnCode |= FixPartProgram_ImprintSensorRejectors(ipp);

			// if the gains and offsets were adjusted, then it follows that the exposure settings are no longer up to date
			returnCode |= FixPartProgram_UpdateAutoLighting(ipp);

			returnCode |= FixPartProgram_OrderFlowControl(ipp);

			returnCode |= FixPartProgram_SetSystemInfo(ipp);

			// A true from any of these steps makes the caller save the program.
			return returnCode;
		}

		public bool FixCurrentPartProgram()
		{
			if (_CurrentPartProgram == null) return false;

			return FixPartProgram(_CurrentPartProgram, /*suppressFixOnImport=*/ false);
		}

		/// <summary>
		/// Adjusts the rejector settings of <paramref name="srcItems"/> when importing or pasting.
		/// Returns true if a rejector was changed.
		/// </summary>
		/// <param name="srcUsesInspectionBasedReject">true if the source used the inspection based reject system.</param>
		/// <param name="targetSensorID">the sensor whose rejector is imprinted.</param>
		/// <param name="srcItems">the inspections to adjust.</param>
		public bool ApplyRejectorAdjustmentsToImportOrPaste(bool srcUsesInspectionBasedReject, SensorID targetSensorID, List<InspectionBase> srcItems)
		{
			bool per;
			int targetRejector;
			// Outcomes: source and lane both inspection based, rejectors are kept; source
			// inspection based but lane not, all are set to -1; source not but lane inspection
			// based, all get the sensor's rejector 0 from the lane; neither, all are set to -1.
			if (srcUsesInspectionBasedReject)
			{
				if (!LaneConfiguration.Instance().InspectionBasedRejectEnabled)
				{
					// Rejector setup must be discarded, if
					// lane configuration does not have a sensor rejector set.
					per = true;
					targetRejector = -1;
				}
				else
				{
					// Just keep the rejector as it is now, if
					// current and previous reject settings are compatible.
					per = false;
					targetRejector = -1; // Not of any use here.
				}
			}
			else
			{
				if (LaneConfiguration.Instance().InspectionBasedRejectEnabled)
				{
					// Imprint the rejector from <paramref name="targetSensorID"/> into the rejector settings, if
					// the reject system has changed compared to the source part program.
					targetRejector = LaneConfiguration.Instance().GetSensorRejector0(targetSensorID.ToIndex(), 0);
					per = true;
				}
				else
				{
					// Just keep the rejector as it is now, if
					// there is currently no rejector.
					targetRejector = -1; // Not of any use here.
					per = true;
				}
			}

			bool changedRejectors = false;
			if (per)
			{
				// replace the rejectors of all items
				foreach (InspectionBase insp in srcItems)
				{
					changedRejectors |= insp.ImprintRejectorSelection(targetRejector, true);
				}
			}
			return changedRejectors;
		}

		private bool LoadSinglePartProgram(
			PartProgramDescriptor ppDescriptor,
			StringBuilder sb, Misc.Text.Message.Recorder msgs)
		{
			if (ppDescriptor._IsLoaded) return true;

			bool returnCode = false;

			Misc.File.FileName path = GenerateFullPath(ppDescriptor);

			const bool VeryFirstLoad = true;

			if (File.Exists(path))
			{
				returnCode = LoadPart(sb, ppDescriptor, msgs, VeryFirstLoad);
				if (returnCode)
				{
					// The code takes the last entry of _LoadedPartPrograms as the program LoadPart
					// just added.
					int i = _LoadedPartPrograms.Count - 1;
					InspectionPartProgram curPP = _LoadedPartPrograms[i];
					//
					// provide the system some
					// defaults in case it had not
					// been set by the dlls
					//
					// does not break serialization
					//
					// -> warn on reset !
					// silent discard debug / factory setting is required 
					bool assumeNoAuxInspsStolen = Support.AssumeNoImportForPartProgramInDefaultLocation.On && Path.GetDirectoryName(path) == ProjectFileLocations.BuildPartProgramPath();
					// Fixes are saved before Verify runs, so the file already holds the adjusted
					// gains, rejectors and system info.
					bool changed = FixPartProgram(curPP, assumeNoAuxInspsStolen);
					if (changed)
					{
						// save silently
						SavePartProgram(curPP, false);
					}

					// Only messages added by Verify are counted, since msgs may already hold
					// entries from earlier steps.
					int nBefore = msgs.Count;
					_LoadedPartPrograms[i].Verify(ref msgs);
					if (nBefore != msgs.Count)
					{
						msgs.add(Msg.L("@ -- Part program '{0}' is inconsistent", _LoadedPartPrograms[_LoadedPartPrograms.Count - 1]._PartProgramName));
					}
				}
			}

			UpdateDiscoveredPartProgramStates();

			return returnCode;
		}

		/// <summary>
		/// Loads all the part programs verifying that the currently selected
		/// part program remains selected. deserialization of all part
		/// programs is ordered according to <see cref="_AvailablePartPrograms"/>.
		/// 
		/// Makes sure: all part programs have distinct id's
		/// </summary>
		private void LoadAllParts(RemoteClassLib.EditLock editLock)
		{
			//
			// reset the inspection id's on program startup
			//
			InspectionBase.InitializeInspectionID();

			// The loop points _CurrentPartProgramID at each program as it loads. The saved value
			// is restored at the end so the selection does not change.
			PartProgramID curSavedID = _CurrentPartProgramID;

			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			StringBuilder sb = new StringBuilder();
			foreach (PartProgramDescriptor ppDescriptor in _AvailablePartPrograms.ToArray())
			{
				Misc.File.FileName path = GenerateFullPath(ppDescriptor);

				const bool VerifyFirstLoad = true;

				if (File.Exists(path))
				{
					bool loadOk = LoadPart(sb, ppDescriptor, msgs, VerifyFirstLoad);
					if (loadOk)
					{
						_CurrentPartProgramID = _LoadedPartPrograms[_LoadedPartPrograms.Count - 1]._PartProgramID;
						//
						// provide the system some
						// defaults in case it had not
						// been set by the dlls
						//
						// discards debug / factory setting it required

						InspectionPartProgram ipp = _LoadedPartPrograms[_LoadedPartPrograms.Count - 1];
						if (ipp != null)
						{
							bool changed = false;
							foreach (SensorPartProgram spp in ipp._SensorPartProgram)
							{
								// make sure that static lane limits have precedence
								if (LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].Gain != SensorConfiguration.GainDefault || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].Offset != SensorConfiguration.OffsetDefault)
								{
									spp._Gain = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].Gain;
									spp._Offset = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].Offset;
									// Unlike FixPartProgram_GainOffset, changed is set whenever a
									// lane value is configured, even if it equals the stored one,
									// so such programs are saved again on every full load.
									changed = true;
								}
								if (LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainMux2 != SensorConfiguration.GainDefault || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].OffsetMux2 != SensorConfiguration.OffsetDefault)
								{
									spp._GainMux2 = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainMux2;
									spp._OffsetMux2 = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].OffsetMux2;
									changed = true;
								}
								if (spp._SensorType == SensorTypes.ColorCamera)
								{
									if (LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainRed != 0 || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainGreen != 0 || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainBlue != 0)
									{
										spp._RedGain = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainRed;
										spp._GreenGain = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainGreen;
										spp._BlueGain = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainBlue;
										changed = true;
									}
									if (LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainRedCam2 != 0 || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainGreenCam2 != 0 || LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainBlueCam2 != 0)
									{
										spp._RedGainMux2 = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainRedCam2;
										spp._GreenGainMux2 = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainGreenCam2;
										spp._BlueGainMux2 = LaneConfiguration.Instance().SensorConfiguration[spp._SensorID.ToIndex()].GainBlueCam2;
										changed = true;
									}
								}
							}
							if (changed)
							{
								// save silently
								SavePartProgram(ipp, false);
							}
						}

						int nBefore = msgs.Count;
						_LoadedPartPrograms[_LoadedPartPrograms.Count - 1].Verify(ref msgs);
						if (nBefore != msgs.Count)
						{
							msgs.add(Msg.L("@ -- Part program '{0}' is inconsistent", _LoadedPartPrograms[_LoadedPartPrograms.Count - 1]._PartProgramName));
						}
					}
				}
			}

			// make sure all part programs were assigned unique id, and if not: fix them
			EnsureAllPartProgramIDsUnique(sb, msgs);

			// Uniqueness of ids and names is enforced only after every file has been loaded,
			// because duplicates show only across the whole set.
			EnsureAllPartProgramNamesUnique(editLock, msgs);

			EnsureLastRevisionConsistentForPartPrograms(_LoadedPartPrograms, sb, msgs);

			EnsureFirstRevisionExistsForPartPrograms(_LoadedPartPrograms, sb, msgs);

			_CurrentPartProgramID = curSavedID;

			UpdateDiscoveredPartProgramList();
			UpdateDiscoveredPartProgramStates();

			if (msgs.Count > 0)
			{
				const bool isStartup = true;
				msgs.writeToLog(ISpecLog.Main);
				// Only non-recoverable errors open a message box. Everything else goes to the log
				// only.
				if (msgs.getHasAnyNonRecoverableErrors(true))
				{
					msgs.showMessageBox(GlobalSettings.MainControl, Msg.F(Str.Lane_R0.Dflt, GlobalSettings.LaneID), isStartup, true, true);
				}
			}
		}
    }
}
