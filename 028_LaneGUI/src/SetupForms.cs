// The setup screens that the Lane_GUI menus open and the first commit does not hold, each in the plainest
// working form its callers need (written for the build).
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;
using GUIElementsLib;

namespace Lane_GUI
{
    /// <summary>A dialog with a title, a text and OK/Cancel.</summary>
    public class frmSetupDialog : PShadowForm
    {
        protected readonly Label m_text = new Label { Dock = DockStyle.Fill };

        public frmSetupDialog(string title, string text)
        {
            Text = title;
            m_text.Text = text;
            ClientSize = new System.Drawing.Size(500, 300);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            panel.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_text);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The sensor's mass calibration table (normalized transmission, calibrated value).</summary>
        protected static string CalibrationText(int sensorIndex)
        {
            var msc = new MassSensorCalibration();
            new MassCommands().GetMassSensorCalibrationDataFromCache(sensorIndex, ref msc);
            var text = new System.Text.StringBuilder(LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name + "\n");
            for (int i = 0; i < msc.numberOfCalibrationPoints; i++)
                text.AppendLine(msc.xNTtoCalibrated[i + 1] + "\t" + msc.yNTtoCalibrated[i + 1]);
            return text.ToString();
        }
    }

    public class frmSmartCAL : frmSetupDialog
    {
        public frmSmartCAL(string title, EditLock editLock) : base(title, title) { }
    }

    public class frmMassCalibrationWizard : frmSetupDialog
    {
        public frmMassCalibrationWizard(EditLock editLock, int sensorIndex) : base("Mass Calibration", CalibrationText(sensorIndex)) { }
    }

    public class frmMassValidationWizard : frmSetupDialog
    {
        public frmMassValidationWizard(EditLock editLock, int sensorIndex) : base("Mass Validation", CalibrationText(sensorIndex)) { }
    }

    public class frmPlotStandards : frmSetupDialog
    {
        public frmPlotStandards(int sensorIndex) : base("Mass Standards", CalibrationText(sensorIndex)) { }
    }

    public class frmMassScalingRecorderWizard : frmSetupDialog
    {
        public frmMassScalingRecorderWizard(int sensorIndex, int laneID, ref MassScalingPersistence persistence, bool isOnline, frmLane lane)
            : base("Mass Scale Recorder", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }
    }

    public class frmMassScalingManager : frmSetupDialog
    {
        public frmMassScalingManager(EditLock editLock) : base("Mass Scale Manager", "") { }
    }

    public class frmAdvancedSimConfig : frmSetupDialog
    {
        public frmAdvancedSimConfig(int sensorIndex) : base("Simulation", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }
    }

    public class frmSimOfflineView : frmSetupDialog
    {
        public frmSimOfflineView(int sensorIndex) : base("Offline Data", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }
    }

    /// <summary>The simulation image selector: the folder selector, for a sensor.</summary>
    public class FormSelectImageFolder : FormSelectReportFolder
    {
        public FormSelectImageFolder(string title, int sensorIndex, int cameraIndex, FolderType type, string path, bool allowMultiSelect, FileSelectionMode mode)
            : base(title, GlobalSettings.LaneID - 1, sensorIndex, type, path, mode == FileSelectionMode.FilesAndFolders, mode) { }

        public void AddSelectedFile(string file) { if (!string.IsNullOrEmpty(file)) SelectedFiles.Add(file); }
    }

    /// <summary>The lane's simulation image list file.</summary>
    public class frmSensorImageFiles : FormSelectImageFolder
    {
        public frmSensorImageFiles(string lastImageFile)
            : base("Lane Simulation Images", -1, -1, FolderType.Lane, ProjectFileLocations.BuildImagesPath(), false, FileSelectionMode.OnlyFiles)
        {
            AddSelectedFile(lastImageFile);
        }

        public string _LaneImageListFile { get { return SelectedFiles.Count > 0 ? SelectedFiles[0] : SelectedPath; } }
    }
}

namespace Lane_GUI
{
    /// <summary>The mass sensor's lighting screen; the lighting profile (zoneProfile) traces through it.</summary>
    public class frmMassLighting : frmSetupDialog
    {
        public frmMassLighting(int sensorIndex) : base("Mass Lighting", LaneConfiguration.Instance().SensorConfiguration[sensorIndex].Name) { }

        public static void TraceLine(string fmt, params object[] args) { MassTrace.TraceLine(fmt, args); }
    }
}
