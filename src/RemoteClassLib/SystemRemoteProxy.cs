using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using DefectDB;
using Misc.Intellispec;

namespace RemoteClassLib
{
    /// <summary>
    /// Static facade that lanes use to reach the console app's ISystemRemote. In lane-only mode
    /// every member returns early with a local default, so no remoting call is ever made.
    /// </summary>
    public static class SystemRemoteProxy
    {
        /// <summary>
        /// If SystemConsoleApp is running, we can do this but if it's not we're no worse off
        /// to have tried and failed.
        /// </summary>
        public static void PollMemoryMonitorOnce()
        {
            // Lane-only installs have no console app to reach, so skip the call entirely.
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            // Unlike the other notifications, this one swallows every failure, so an absent
            // console app never surfaces as an exception here.
            try
            {
                ISystemRemote remote = SystemRemoteService.GetObject();
                if (remote != null)
                {
                    remote.PollMemoryMonitorOnce();
                }
            }
            catch (Exception )
            {
                // Don't care if it fails
            }
        }

        public static void LaneWasActivated()
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            // Activator.GetObject returns a proxy without contacting the server, so the non-null
            // check below does not prove the console app is running. A failed call throws back to
            // the caller.
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                // LaneID is 1-based while the console app takes a 0-based lane index, so lane 1 is
                // sent as 0.
                remote.LaneWasActivated(GlobalSettings.LaneID - 1);
            }
        }

        public static void NotifyPreparingSupportPackage()
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyPreparingSupportPackage(GlobalSettings.LaneID - 1);
            }
        }

        public static void NotifyPartProgramChanging(ActionSource source, PartProgramChangeType changeType, params int[] ids)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyPartProgramChanging(source, GlobalSettings.LaneID - 1, changeType, ids);
            }
        }

        public static void NotifyPartProgramChanged(ActionSource source, PartProgramChangeType changeType, params int[] ids)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            // This builds a new proxy on every call instead of using the one cached by
            // SystemRemoteService.GetObject; the same URL is used either way.
            ISystemRemote remote = (ISystemRemote)Activator.GetObject(typeof(ISystemRemote), SystemRemoteService._URL);
            if (remote != null)
            {
                // The ids array may be empty when no ids are passed, and it is forwarded as it is.
                remote.NotifyPartProgramChanged(source, GlobalSettings.LaneID - 1, changeType, ids);
            }
        }

        public static void NotifyDefectRecordingPrepared(DefectDataPreparationInfo[] preparationInfos)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyDefectRecordingPrepared(preparationInfos);
            }
        }

        /// <summary>
        /// Tell the console app that SysOverview GD stats were cleared for this lane
        /// </summary>
        /// <param name="laneIndex"></param>
        public static void NotifySysOverviewStatsWereCleared(int laneIndex)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifySysOverviewStatsWereCleared(laneIndex);
            }
        }

        /// <summary>
        /// Tell the console app that SysOverview GD is in the process of autolearning for lane index laneIndex.
        /// </summary>
        /// <param name="laneIndex"></param>
        /// <param name="anyInProgress">True if one of the LaneGDs of this lane is autolearning.</param>
        public static void NotifyAutoLearnInProgress(int laneIndex, bool anyInProgress)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyAutoLearnInProgress(laneIndex, anyInProgress);
            }
        }

        /// <summary>
        /// Tell the console app that the CompletionState for lane laneIndex has changed.
        /// </summary>
        /// <param name="laneIndex"></param>
        /// <param name="completionState"></param>
        public static void NotifyBackgroundProgressStateChanged(int laneIndex, CompletionState completionState)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyBackgroundProgressStateChanged(laneIndex, completionState);
            }
        }

        /// <summary>
        /// Tell the console app that WPF configured files need to merge because the merge alarm settings file was edited
        /// </summary>
        /// <param name="laneIndex"></param>
        /// <param name="sourcesUpated"></param>
        public static void NotifyMergeAlarmSettingsEditFile(int laneIndex, AlarmSourceTypes sourcesUpated)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifyMergeAlarmSettingsEditFile(laneIndex, sourcesUpated);
            }
        }

        /// <summary>
        /// Apply certain shared settings to all possible lanes and the console application.
        /// If Console Application is not running, this will not apply shared settings to all possible
        /// lanes that were not running when the trainers were launched
        /// </summary>
        /// <param name="ndxLaneCaller">The ndx that the settings were changed by.</param>
        /// <param name="appliesTo">Determines which settings should be updated</param>
        public static void NotifySharedSettingsChanged(int ndxLaneCaller, SystemSharedLaneSettings appliesTo)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }

            // Other lanes only get the change through the console app, so when it is unreachable
            // the settings stay local to the calling lane.
            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.NotifySharedSettingsChanged(ndxLaneCaller, appliesTo);
            }
        }

        /// <summary>
        /// Get the bit array indicating which lanes currently have an active SystemMgr. Since
        /// not all lanes may have started at the initial startup, we ask the SystemConsoleApp for
        /// this map of which ones might be running, even if they didn't start when we first
        /// started up.
        /// </summary>
        /// <returns>bit array of lanes currently running</returns>
        public static int GetLanesRunning()
        {
            if (GlobalSettings.IsLaneOnly)
            {
                // In lane-only mode the bitmask is 1 because bit 0 (the only lane) is treated as
                // running.
                return 1;
            }

            ISystemRemote remote = SystemRemoteService.GetObject();
            // A result of 0 covers both an unreachable console app and one that reports no lanes
            // running.
            int lanesRunning = remote != null? remote.GetLanesRunning() : 0;
            // If lane-based and we don't get any aiswer, at least return ourselves.
            if (lanesRunning == 0)
            {
                // Subtraction binds tighter than shift, so this is 1 << (LaneID - 1); for example,
                // LaneID 3 gives 0b100 = 4, setting only this lane's bit.
                lanesRunning = 1 << GlobalSettings.LaneID - 1;
            }
            return lanesRunning;
        }
        /// <summary>
        /// Post commands that affect the other lanes as well as systems-wide (console app). TEXTDATA server
        /// will not work.
        /// </summary>
        /// <param name="cmd">The LaneCommand to send.</param>
        [OneWay]
        public static void PostCrossLaneCommand(LaneCommand cmd)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return;
            }

            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote != null)
            {
                remote.PostCrossLaneCommand(cmd);
            }
        }

        /// <summary>
        /// Returns the lane name for the given lane, from the system console app,
        /// or an empty string if it can't determine the value.
        /// </summary>
        /// <param name="laneIndex"></param>
        /// <returns>Friendly lane name</returns>
        public static string GetLaneName(int laneIndex)
        {
            if (GlobalSettings.IsLaneOnly)
            {
                return string.Empty;
            }

            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote == null)
            {
                // The unreachable case returns the same empty string as lane-only mode, so callers
                // cannot tell the two apart.
                return "";
            }

            return remote.GetLaneName(laneIndex);
        }

        /// <summary>
        /// Returns the number of installed lanes.
        /// </summary>
        /// <returns></returns>
        public static int GetLaneCount()
        {
            // Despite the s_ prefix this is a local, and 1 is the fallback count when there is no
            // console app.
            int s_LaneCount = 1;
            if (GlobalSettings.IsLaneOnly)
            {
                return s_LaneCount;
            }

            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote == null)
            {
                return s_LaneCount;
            }

            return remote.GetLaneCount();
        }

        /// <summary>
        /// Is the lane with the given lane index online?
        /// </summary>
        /// <param name="LaneIndex"></param>
        /// <returns></returns>
        public static bool IsLaneOnline(int LaneIndex)
        {
            // On a lane-based installation, just return false.
            if (GlobalSettings.IsLaneOnly)
            {
                // Lane-only mode reports false, which is the opposite of the true returned below
                // when no proxy exists.
                return false;
            }

            ISystemRemote remote = SystemRemoteService.GetObject();
            if (remote == null)
            {
                // With no proxy the lane is assumed online, so callers never treat lanes as
                // offline just because the console app was not reachable.
                return true;
            }

            return remote.IsLaneOnline(LaneIndex);
        }

    }
}
