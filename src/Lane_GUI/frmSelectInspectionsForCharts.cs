// Added: frmSelectInspectionsForCharts, which frmLane opens (Select Inspections, a right click on the sensor's
// trend chart) and no file of the first commit declares; written from its callers and its sibling
// frmSelectMeasurementsForSPC: the sensor's inspections that can be trend-charted, checked for those of its
// part program's trend chart inspections (at most TrendChartInspections.MaximumInspections), saved on OK.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public class frmSelectInspectionsForCharts : PopupDialogBase
    {
        private readonly int _SensorIndex;
        private readonly List<InspectionID> _InspectionIDs = new List<InspectionID>();
        private readonly CheckedListBox checkedListBoxInspections = new CheckedListBox();

        public frmSelectInspectionsForCharts(int SensorIndex)
        {
            _SensorIndex = SensorIndex;
            StrDict text = new StrDict();
            text.Add("@Select Inspections", Str.Select_Inspections.Dflt);
            Title = Text = text.GetText("@Select Inspections");
            // (a size of its own moves OK, Cancel and Undo below the list, as PopupDialogBase places them)
            ClientSize = new Size(600, 700);

            checkedListBoxInspections.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold);
            checkedListBoxInspections.CheckOnClick = true;
            checkedListBoxInspections.Location = new Point(27, 80);
            checkedListBoxInspections.Size = new Size(ClientSize.Width - 54, ClientSize.Height - 180);
            checkedListBoxInspections.ItemCheck += Event_checkedListBoxInspections_ItemCheck;
            Controls.Add(checkedListBoxInspections);

            SensorPartProgram spp = GetSensorPart();
            List<InspectionID> selected = spp != null && spp._TrendChartInspections != null
                ? spp._TrendChartInspections.GetAll() : new List<InspectionID>();

            InspectionBase inspection;
            int cursor = -1;
            while (InspectionManager.Instance().GetNextInspectionName(_SensorIndex, ref cursor, out inspection))
            {
                if (!inspection._CanUseAsTrendChartInspection) continue;
                _InspectionIDs.Add(inspection._UniqueID);
                checkedListBoxInspections.Items.Add(inspection._InspectionName, selected.Contains(inspection._UniqueID));
            }
        }

        private SensorPartProgram GetSensorPart()
        {
            InspectionPartProgram partProgram = InspectionManager.Instance()._CurrentPartProgram;
            // Sensor IDs are one higher than the zero-based sensor index.
            return partProgram != null ? partProgram.GetSensorPart((SensorID)(_SensorIndex + 1)) : null;
        }

        /// <summary>No more inspections can be checked than the trend charts hold.</summary>
        private void Event_checkedListBoxInspections_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked && checkedListBoxInspections.CheckedIndices.Count >= TrendChartInspections.MaximumInspections)
                e.NewValue = CheckState.Unchecked;
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            SensorPartProgram spp = GetSensorPart();
            if (spp != null)
            {
                List<InspectionID> ids = new List<InspectionID>();
                foreach (int index in checkedListBoxInspections.CheckedIndices)
                    ids.Add(_InspectionIDs[index]);
                if (spp._TrendChartInspections == null) spp._TrendChartInspections = new TrendChartInspections();
                spp._TrendChartInspections.SetAll(ids);
                InspectionManager.Instance().SaveCurrentPart();
            }
            base.OnOK(sender, e);
        }
    }
}
