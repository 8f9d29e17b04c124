using System;
using DefectDB;
using Misc.Intellispec;

namespace RemoteClassLib
{
	/// <summary>
	/// What a lane asks of the system console application over .NET Remoting
	/// (SystemRemoteService._URL); SystemRemoteProxy is its caller in the lanes.
	/// </summary>
	public interface ISystemRemote
	{
		void PollMemoryMonitorOnce();
		void LaneWasActivated(int laneIndex);
		void NotifyPreparingSupportPackage(int laneIndex);
		void NotifyPartProgramChanging(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids);
		void NotifyPartProgramChanged(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids);
		void NotifyDefectRecordingPrepared(DefectDataPreparationInfo[] preparationInfos);
		void NotifySysOverviewStatsWereCleared(int laneIndex);
		void NotifyAutoLearnInProgress(int laneIndex, bool anyInProgress);
		void NotifyBackgroundProgressStateChanged(int laneIndex, CompletionState completionState);
		void NotifyMergeAlarmSettingsEditFile(int laneIndex, AlarmSourceTypes sourcesUpated);
		void NotifySharedSettingsChanged(int ndxLaneCaller, SystemSharedLaneSettings appliesTo);
		int GetLanesRunning();
		void PostCrossLaneCommand(LaneCommand cmd);
		string GetLaneName(int laneIndex);
		int GetLaneCount();
		bool IsLaneOnline(int laneIndex);
	}

	/// <summary>
	/// Which of the settings shared by all lanes a change applies to.
	/// </summary>
	[Flags]
	public enum SystemSharedLaneSettings
	{
		None = 0,
		All = ~0
	}

	/// <summary>
	/// A command that a lane posts to other lanes through the console application.
	/// </summary>
	[Serializable]
	public class LaneCommand
	{
		public enum Target
		{
			LaneAny
		}

		public Target SendTo;

		public LaneCommand(Target sendTo)
		{
			SendTo = sendTo;
		}
	}
}
