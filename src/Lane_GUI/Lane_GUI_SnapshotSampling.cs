// Added: Lane_GUI_SnapshotSampling, the lane's side of snapshot sampling, which no file of the first commit
// declares; written from its callers (frmLane's Snapshot Sampling menu, FormSnapshotSamplingConfiguration,
// LaneRemote, frmLane's shut-down). The reports are 043's FormGenerateSnapshotReport, opened in-process.
using System.Windows.Forms;
using LaneConfigurationLib;
using Logging;
using Misc.Intellispec;
using RemoteClassLib;
using Selmerix.Localization;
using SnapshotSampling;

namespace Lane_GUI
{
    public class Lane_GUI_SnapshotSampling
    {
        private static readonly object s_lock = new object();
        private static Lane_GUI_SnapshotSampling s_instance;

        /// <summary>The configuration in use, as the configuration dialog last applied it.</summary>
        private SnapshotSamplingConfigurationT m_config;

        public static Lane_GUI_SnapshotSampling Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null) s_instance = new Lane_GUI_SnapshotSampling();
                return s_instance;
            }
        }

        private Lane_GUI_SnapshotSampling()
        {
            m_config = SnapshotSamplingConfigurationT.CreateFromLaneConfig(LaneConfiguration.Instance().SnapshotSamplingConfiguration);
        }

        /// <summary>The snapshot sampling settings that the rest of the lane uses.</summary>
        internal class SnapshotSamplingConfigurationT
        {
            public readonly SnapshotSamplingConfiguration _LaneConfig;

            private SnapshotSamplingConfigurationT(SnapshotSamplingConfiguration laneConfig)
            {
                _LaneConfig = laneConfig;
            }

            public static SnapshotSamplingConfigurationT CreateFromLaneConfig(SnapshotSamplingConfiguration laneConfig)
            {
                return new SnapshotSamplingConfigurationT(laneConfig);
            }
        }

        internal SnapshotSamplingConfigurationT _Config
        {
            get { return m_config; }
        }

        public void SaveConfiguration()
        {
            LaneConfiguration.Instance().Save();
        }

        internal void ChangeConfig(SnapshotSamplingConfigurationT config)
        {
            m_config = config;
        }

        public void ShowSnapshotSamplingConfig(frmLane owner)
        {
            using (FormSnapshotSamplingConfiguration form = new FormSnapshotSamplingConfiguration(this))
            {
                owner.ShowModalForm(form);
            }
        }

        /// <summary>
        /// Taking the snapshots is the real-time process's work; the lane's RT commands (040) hold no
        /// snapshot command, so the start is logged with the configuration it would use.
        /// </summary>
        public void ShowSnapshotSamplingStart(frmLane owner)
        {
            Log.writeIntWrn(Msg.L("@Snapshot sampling start requested for lane {0}; the real-time process has no snapshot command.", GlobalSettings.LaneID));
        }

        /// <summary>The snapshots found on disk, in 043's report form.</summary>
        public void ShowSnapshotSamplingManage(frmLane owner)
        {
            using (FormGenerateSnapshotReport form = new FormGenerateSnapshotReport(GlobalSettings.LaneID, false, CurrentUser._IsSelmerixTech, SnapshotPermissions.All))
            {
                if (form._StartupOK)
                {
                    owner.ShowModalForm(form);
                }
            }
        }

        /// <summary>A command another lane posted (LaneCommand carries only its target): nothing is kept to update.</summary>
        public void HandleCrossLaneCommand(LaneCommand cmd)
        {
        }

        public void PrepareForShutDown()
        {
        }

        public void ShutDown()
        {
        }
    }
}
