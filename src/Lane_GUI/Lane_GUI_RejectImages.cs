// Added: the lane's and the sensors' reject (defect) image viewers and thumbnails, which frmLane drives through
// m_RejectImages and no file of the first commit declares; written from its callers, in the plainest form: it
// keeps the selection (sensor, part, time stamp, correlation) and hands it to the DefectImageViewers (046).
// Under Mono the real-time process can't draw into this process's windows: it shares each sensor's latest defect
// pictures, with their part IDs and times, in the block "Defect Images <lane>.<sensor>" (as the heartbeat image,
// Lane_GUI_HeartbeatImages), and the thumbnails and viewers are filled from them here, the newest first.
using System.Collections.Generic;
using System.Drawing;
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
            bool changed = Fill(m_sensorViewer, SensorDefects(CurrentSensorIndex), m_selectedPartID);
            if (m_selectedPartID != -1) m_sensorViewer.SetSelection(m_selectedTimeStamp, m_selectedPartID, DefectImageViewer.HighlightColor.HighlightGreen);
            if (repaint || changed) Draw(m_sensorViewer, SensorDefects(CurrentSensorIndex));
        }
        public void UpdateLaneDefectViewer(bool repaint)
        {
            if (m_laneViewer == null) return;
            if (Fill(m_laneViewer, m_laneDefects, -1) || repaint) Draw(m_laneViewer, m_laneDefects);
        }
        public void UpdateLaneDefects() { UpdateLaneDefectViewer(true); }
        public void ClearLaneDefects() { RemoteClassLib.ImageCommands.Instance().ClearAllDefectImages(); GetLaneDefects(); UpdateLaneDefects(); }

        /// <summary>Reads every sensor's defects; the lane's are theirs, the newest first.</summary>
        public void GetLaneDefects()
        {
            var lane = new List<Defect>();
            for (int sensor = 0; sensor < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; sensor++)
            {
                GetSensorDefects(sensor);
                lane.AddRange(m_sensorDefects[sensor]);
            }
            lane.Sort((a, b) => b.TimeStamp.HighResCounterTicks.CompareTo(a.TimeStamp.HighResCounterTicks));
            m_laneDefects = lane.GetRange(0, System.Math.Min(lane.Count, 100));   // (the lane's last 100, as its viewer's MaxIndex)
        }

        /// <summary>
        /// Reads the sensor's defects from its block, the newest first (pictures already read are kept); not the oldest
        /// slot's, which the next defect is written over.
        /// </summary>
        public unsafe void GetSensorDefects(int sensor)
        {
            DefectBlock block;
            if (!m_defectBlocks.TryGetValue(sensor, out block))
                m_defectBlocks[sensor] = block = new DefectBlock("Defect Images " + Misc.Intellispec.GlobalSettings.LaneID + "." + sensor);
            int* header = (int*)block.refMemory_rd();
            int count = header[0], capacity = header[1], width = header[2], height = header[3], stride = (3 * width + 3) & ~3;
            List<Defect> known = SensorDefects(sensor), defects = new List<Defect>();
            for (int n = count - 1; n >= 0 && n > count - capacity && 16 + (long)capacity * (24 + stride * height) <= DefectBlock.Size; n--)
            {
                byte* slot = (byte*)header + 16 + (long)(n % capacity) * (24 + stride * height);
                var defect = new Defect { Sensor = sensor, PartID = *(int*)slot, TimeStamp = new TimeStampEx(*(long*)(slot + 8), *(long*)(slot + 16)) };
                Defect same = known.Find(d => d.PartID == defect.PartID && d.TimeStamp.HighResCounterTicks == defect.TimeStamp.HighResCounterTicks);
                if (same == null)
                {
                    defect.Image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    System.Drawing.Imaging.BitmapData bits = defect.Image.LockBits(new Rectangle(0, 0, width, height),
                        System.Drawing.Imaging.ImageLockMode.WriteOnly, defect.Image.PixelFormat);
                    for (int y = 0; y < height; y++)
                        System.Buffer.MemoryCopy(slot + 24 + y * stride, (byte*)bits.Scan0 + y * bits.Stride, bits.Stride, 3 * width);
                    defect.Image.UnlockBits(bits);
                }
                defects.Add(same ?? defect);
            }
            m_sensorDefects[sensor] = defects;
        }
        public void QuerySensorDefects(int sensor, out int partID, out TimeStampEx timeStamp)
        {
            GetSensorDefects(sensor);
            partID = GetSensorDefectPartID(sensor, (DefectBufferIndex)0);
            timeStamp = GetSensorDefectTimeStamp(sensor, (DefectBufferIndex)0);
        }
        public int GetSensorDefectPartID(int sensor, DefectBufferIndex position) { return IsSensorDefectAvailable(sensor, position) ? SensorDefects(sensor)[position].PartID : -1; }
        public TimeStampEx GetSensorDefectTimeStamp(int sensor, DefectBufferIndex position) { return IsSensorDefectAvailable(sensor, position) ? SensorDefects(sensor)[position].TimeStamp : TimeStampEx.InvalidTimeStamp; }
        public bool IsSensorDefectAvailable(int sensor, DefectBufferIndex position) { return position.Index >= 0 && position.Index < SensorDefects(sensor).Count; }

        // (the thumbnails call this from their own paint: an Invalidate here painted them without end; they are drawn on at once)
        public void UpdateSensorThumbnailViewer(SensorThumbnailDisplay thumbnails, int sensor, bool repaint)
        {
            List<Defect> defects = SensorDefects(sensor);
            thumbnails.ClearTimestamps();
            string shown = defects.Count + ":" + thumbnails._Position;
            for (int i = 0; i < SensorThumbnailDisplay.MaxImages && thumbnails._Position + i < defects.Count; i++)
            {
                thumbnails.SetImageTime(i, defects[thumbnails._Position + i].TimeStamp);
                thumbnails.SetImagePartID(i, defects[thumbnails._Position + i].PartID);
                shown += "," + defects[thumbnails._Position + i].PartID;
            }
            if (!Changed(thumbnails, shown) && !repaint) return;
            AfterPaint(thumbnails, () =>
            {
                thumbnails.UpdateContent(defects.Count);
                int x0, y0, column, row, columns, rows;
                thumbnails.GetLayout(out x0, out y0, out column, out row, out columns, out rows);
                using (Graphics g = thumbnails.CreateGraphics())
                    for (int i = 0; i < columns && thumbnails._Position + i < defects.Count; i++)
                        g.DrawImage(defects[thumbnails._Position + i].Image, x0 + i * column, y0, 140, 105);   // (its images are 140 x 105)
            });
        }
        public void UpdateSensorsRejectImages(SensorThumbnailDisplay[] thumbnails, bool repaint) { if (thumbnails != null) for (int i = 0; i < thumbnails.Length; i++) UpdateSensorThumbnailViewer(thumbnails[i], i, repaint); }
        public void RunInspections() { UpdateSensorDefectViewer(true); }

        // the sensor results grid's and the sensor viewer's events
        public void OnSensorResultsGrid_ColumnVisibilityChanged() { UpdateSensorDefectViewer(true); }
        public void OnSensorResultsGrid_DisplayOptionsChanged() { UpdateSensorDefectViewer(true); }
        public void OnSensorResultsGrid_SelectedInspectionChanged() { RunInspections(); }
        public void OnSensorViewer_ImageClick() { UpdateSensorSelection(); }
        public void SensorViewer_PositionChanged() { UpdateSensorDefectViewer(true); }

        // the defects read (Defect Images blocks), a sensor's and the lane's, the newest first
        class Defect { public int Sensor, PartID; public TimeStampEx TimeStamp; public Bitmap Image; }

        class DefectBlock : Misc.MemorySharing.MemoryObject
        {
            public const int Size = 1 << 23;
            public DefectBlock(string name) : base(name, Size, false, Misc.MemorySharing.AccessMode.Read) { Init(); }
        }

        private readonly Dictionary<int, DefectBlock> m_defectBlocks = new Dictionary<int, DefectBlock>();
        private readonly Dictionary<int, List<Defect>> m_sensorDefects = new Dictionary<int, List<Defect>>();
        private List<Defect> m_laneDefects = new List<Defect>();
        private readonly Dictionary<System.Windows.Forms.Control, string> m_shown = new Dictionary<System.Windows.Forms.Control, string>();

        private List<Defect> SensorDefects(int sensor)
        {
            List<Defect> defects;
            return m_sensorDefects.TryGetValue(sensor, out defects) ? defects : new List<Defect>();
        }

        /// <summary>Whether the control shows other defects than it showed when last asked.</summary>
        private bool Changed(System.Windows.Forms.Control control, string shown)
        {
            string before;
            m_shown.TryGetValue(control, out before);
            m_shown[control] = shown;
            return before != shown;
        }

        /// <summary>The viewer's cells (two rows from its position) take the defects' times, part IDs and sensors; true when that changed.</summary>
        private bool Fill(DefectImageViewer viewer, List<Defect> defects, int selectedPartID)
        {
            viewer.ClearTimestamps();
            viewer.LastRow = System.Math.Max(0, (defects.Count - 1) / viewer.RowSize);
            viewer.Position = System.Math.Min(viewer.Position, System.Math.Max(0, (defects.Count - 1) / viewer.RowSize - 1));
            viewer.MaxIndex = defects.Count;
            string shown = defects.Count + ":" + viewer.Position + ":" + selectedPartID;
            for (int cell = 0; cell < 2 * viewer.RowSize; cell++)
            {
                int index = viewer.Position * viewer.RowSize + cell;
                if (index >= defects.Count) break;
                viewer.SetImageTime(cell, defects[index].TimeStamp.TimeStamp);
                viewer.SetImagePartID(cell, defects[index].PartID);
                viewer.SetImageSensor(cell, defects[index].Sensor);
                shown += "," + defects[index].PartID;
            }
            return Changed(viewer, shown);
        }

        /// <summary>The viewer's times and keys, and its cells' pictures.</summary>
        private static void Draw(DefectImageViewer viewer, List<Defect> defects)
        {
            AfterPaint(viewer, () =>
            {
                viewer.FinishRepainting();
                using (Graphics g = viewer.CreateGraphics())
                    for (int cell = 0; cell < 2 * viewer.RowSize && viewer.Position * viewer.RowSize + cell < defects.Count; cell++)
                        g.DrawImage(defects[viewer.Position * viewer.RowSize + cell].Image, 20 + cell % viewer.RowSize * 145, 7 + cell / viewer.RowSize * 125, 140, 105);   // (its cells)
            });
        }

        /// <summary>
        /// Draws on the control once its paint is done: asked from its paint (ImageRepaint), what is drawn meanwhile is
        /// covered when Mono puts the paint's buffer on the screen. A control with no window yet shows nothing to draw on.
        /// </summary>
        private static void AfterPaint(System.Windows.Forms.Control control, System.Action draw)
        {
            if (control.IsHandleCreated) control.BeginInvoke(draw);
        }
    }
}
