// Added: the lane's and the sensors' reject (defect) image viewers and thumbnails, which frmLane drives through
// m_RejectImages and no file of the first commit declares; written from its callers, in the plainest form: it
// keeps the selection (sensor, part, time stamp, correlation) and hands it to the DefectImageViewers (046).
// The defect images themselves are drawn into the viewers by the real-time process (ImageCommands, 040).
using InspectionManagerLib;
using Misc.Timing;
using OverviewControlsLib;

namespace Lane_GUI
{
    public class Lane_GUI_RejectImages
    {
        private readonly DefectImageViewer m_laneViewer;
        private readonly DefectImageViewer m_sensorViewer;
        private int m_ctrUpdate;
        private int m_ctrSuspendInspection;
        private InspectionID m_selectedInspection = InspectionID.Root;
        private int m_selectedPartID = -1;
        private TimeStampEx m_selectedTimeStamp = TimeStampEx.InvalidTimeStamp;
        private int m_correlationMP = -1, m_correlationValue = -1;
        private bool m_locksTimeReleased;

        public int CurrentSensorIndex { get; set; }
        public bool ShowSensorImageAndResults { get; set; }

        public Lane_GUI_RejectImages(DefectImageViewer laneViewer, DefectImageViewer sensorViewer)
        {
            m_laneViewer = laneViewer;
            m_sensorViewer = sensorViewer;
        }

        public void BeginUpdate() { m_ctrUpdate++; }
        public void EndUpdate() { if (m_ctrUpdate > 0 && --m_ctrUpdate == 0) UpdateSensorDefectViewer(true); }
        public void ResetUpdate() { m_ctrUpdate = 0; }
        public void SuspendChangeSelectedInspection() { m_ctrSuspendInspection++; }
        public void ResumeChangeSelectedInspection() { if (m_ctrSuspendInspection > 0) m_ctrSuspendInspection--; }
        public void ChangeSelectedInspection(InspectionID id) { ChangeSelectedInspection(id, true); }
        public void ChangeSelectedInspection(InspectionID id, bool update)
        {
            if (m_ctrSuspendInspection > 0) return;
            m_selectedInspection = id;
            if (update) RunInspections();
        }

        public void SetSelectionOnly(int sensor, TimeStampEx timeStamp, int partID)
        {
            CurrentSensorIndex = sensor;
            m_selectedTimeStamp = timeStamp;
            m_selectedPartID = partID;
        }
        public void SetSelectionOnly(int sensor, long timeStamp, int partID) { SetSelectionOnly(sensor, new TimeStampEx(timeStamp, 0), partID); }
        public void SelectImage(int partID, TimeStampEx timeStamp)
        {
            SetSelectionOnly(CurrentSensorIndex, timeStamp, partID);
            UpdateSensorDefectViewer(true);
        }
        public void SetCorrelation(int mp, int value) { m_correlationMP = mp; m_correlationValue = value; }
        public void FOD_AreLocksTimeBasedReleased(bool released) { m_locksTimeReleased = released; }
        public void UserHasReleasedThumbnail() { if (m_sensorViewer != null) m_sensorViewer.IsThumbnailHeld = false; }

        // the viewers
        public void ConfigureVisibilities() { if (m_sensorViewer != null) m_sensorViewer.Visible = ShowSensorImageAndResults || m_sensorViewer.Visible; }
        public void UpdateSensorSelection() { UpdateSensorDefectViewer(false); }
        public void UpdateSensorDefectViewer(bool repaint)
        {
            if (m_sensorViewer == null || m_ctrUpdate > 0) return;
            m_sensorViewer.SelectedSensor = CurrentSensorIndex;
            if (m_selectedPartID != -1) m_sensorViewer.SetSelection(m_selectedTimeStamp, m_selectedPartID, DefectImageViewer.HighlightColor.HighlightGreen);
            if (repaint) m_sensorViewer.FinishRepainting();
        }
        public void UpdateLaneDefectViewer(bool repaint) { if (repaint && m_laneViewer != null) m_laneViewer.FinishRepainting(); }
        public void UpdateLaneDefects() { UpdateLaneDefectViewer(true); }
        public void ClearLaneDefects() { RemoteClassLib.ImageCommands.Instance().ClearAllDefectImages(); UpdateLaneDefects(); }
        public void GetLaneDefects() { }
        public void GetSensorDefects(int sensor) { }
        public void QuerySensorDefects(int sensor, out int partID, out TimeStampEx timeStamp) { partID = m_selectedPartID; timeStamp = m_selectedTimeStamp; }
        public int GetSensorDefectPartID(int sensor, DefectBufferIndex position) { return m_selectedPartID; }
        public TimeStampEx GetSensorDefectTimeStamp(int sensor, DefectBufferIndex position) { return m_selectedTimeStamp; }
        public bool IsSensorDefectAvailable(int sensor, DefectBufferIndex position) { return position.Index >= 0; }
        // (the real-time process draws the images into the thumbnails; they call this from their own paint: an Invalidate here painted them without end)
        public void UpdateSensorThumbnailViewer(SensorThumbnailDisplay thumbnails, int sensor, bool repaint) { }
        public void UpdateSensorsRejectImages(SensorThumbnailDisplay[] thumbnails, bool repaint) { if (thumbnails != null) for (int i = 0; i < thumbnails.Length; i++) UpdateSensorThumbnailViewer(thumbnails[i], i, repaint); }
        public void RunInspections() { UpdateSensorDefectViewer(true); }

        // the sensor results grid's and the sensor viewer's events
        public void OnSensorResultsGrid_ColumnVisibilityChanged() { UpdateSensorDefectViewer(true); }
        public void OnSensorResultsGrid_DisplayOptionsChanged() { UpdateSensorDefectViewer(true); }
        public void OnSensorResultsGrid_SelectedInspectionChanged() { RunInspections(); }
        public void OnSensorViewer_ImageClick() { UpdateSensorSelection(); }
        public void SensorViewer_PositionChanged() { UpdateSensorDefectViewer(true); }
    }
}
