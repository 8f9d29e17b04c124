// Added: FormPartTrackerRejectStatistics, the part tracker's reject statistics (Lane_GUI_PartTrackerRejectStatistics
// shows it with the reject statistics file's readouts; no file of the first commit declares it): a row a readout,
// newest first, with its time, its notes (cleared, start-up), the parts passed, each rejector's rejects and the total.
using System;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    internal class FormPartTrackerRejectStatistics : PShadowForm
    {
        public unsafe FormPartTrackerRejectStatistics(RejectStatisticsFile.FileData rejectFile)
        {
            Text = Msg.L("@Part Tracker Reject Statistics").ToTranslatedString();
            Size = new System.Drawing.Size(900, 600);
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add(Msg.L("@Time").ToTranslatedString(), 200);
            list.Columns.Add(Msg.L("@Notes").ToTranslatedString(), 120);
            list.Columns.Add(Msg.L("@Passed").ToTranslatedString(), 90);
            for (int i = 0; i < 4; i++)
                list.Columns.Add(Msg.L("@Rejector {0}", i + 1).ToTranslatedString(), 90);
            list.Columns.Add(Msg.L("@Total").ToTranslatedString(), 90);
            for (int r = rejectFile.Header.NumEntries - 1; r >= 0; r--)   // (Records has a spare slot for the next readout)
            {
                RejectStatisticsFile.Record record = rejectFile.Records[r];
                ListViewItem item = new ListViewItem(new DateTime(record.Header.CurrentTime_NetTicks).ToString());
                item.SubItems.Add(record.Header.Annotations.ToString());
                item.SubItems.Add(record.Data.Passed.ToString());
                for (int i = 0; i < 4; i++)
                    item.SubItems.Add(i < record.Header.NumberOfRejectors ? record.Data.Rejected[i].ToString() : "");
                item.SubItems.Add(record.Data.GetTotal().ToString());
                list.Items.Add(item);
            }
            ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { Dock = DockStyle.Bottom, Height = 80, _ShowButtons = ControlButtons.OK };
            buttons.ButtonClicked += (sender, e) => DialogResult = DialogResult.OK;
            Controls.Add(list);
            Controls.Add(buttons);
        }
    }
}
