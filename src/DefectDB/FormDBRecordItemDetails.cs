/*
 * Builds two read-only detail dialogs for search results, one for a failed inspection record and
 * one for a spill record. Each constructor places its controls at fixed bounds and then fills a
 * two-column name/value list through AddField. Row keys starting with "@" are translated through
 * the form's own StrDict. The failed-inspection dialog turns IDs into names with the name table
 * and machine-part info, and it shows the reader's selected sensor image. Extra diagnostic rows
 * appear only when isSupport is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.DateAndTime;
using Misc.Exceptions;
using Misc.Text;
using PopupDialogLib;
using Selmerix.Localization;

namespace DefectDB
{
    /// <summary>
    /// One failed inspection of the search results: its fields (time, part program, sensor,
    /// inspection, type, machine parts, indicator) and the sensor's image from the defect data
    /// file.
    /// </summary>
    public class FormDBRecordItemDetails : PShadowForm
    {
        /// <summary>
        /// Each form owns its StrDict, and GetText only forwards to it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        private readonly ListView lvFields = new ListView();
        private readonly PictureBox pbImage = new PictureBox();
        private readonly Button btnOK = new Button();

        public FormDBRecordItemDetails(DefectDBNameTable nameTable, FailedInspectionRecord record,
                                       AccumulatedReadResults accResults, DefectDataFileReader reader, bool isSupport)
        {
            Text = GetText("@Defect Details");
            ClientSize = new Size(1000, 620);
            StartPosition = FormStartPosition.CenterParent;

            lvFields.View = View.Details;
            lvFields.FullRowSelect = true;
            lvFields.Bounds = new Rectangle(10, 10, 420, 550);
            lvFields.Columns.Add(GetText("@Name"), 170);
            lvFields.Columns.Add(GetText("@Value"), 240);
            pbImage.Bounds = new Rectangle(440, 10, 550, 550);
            pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            pbImage.BorderStyle = BorderStyle.FixedSingle;
            btnOK.Text = GetText("@OK");
            btnOK.Bounds = new Rectangle(890, 570, 100, 40);
            // With DialogResult set, clicking the button closes a modally shown dialog, and
            // AcceptButton makes Enter do the same.
            btnOK.DialogResult = DialogResult.OK;
            AcceptButton = btnOK;
            Controls.Add(lvFields);
            Controls.Add(pbImage);
            Controls.Add(btnOK);

            // PartTimeStamp holds Unix time, so it is converted to DateTime before formatting.
            AddField("@Time", TimeAndDate.Format(UnixTime.ToDateTime(record.PartTimeStamp)));
            AddField("@Part Program", nameTable.GetName(record.PartProgramNameID));
            AddField("@Sensor", nameTable.GetName(record.SensorNameID));
            AddField("@Inspection", nameTable.GetName(record.InspectionNameID));
            AddField("@Inspection Type", InspectionTypeInfo.GetInspectionTypeName(accResults, record.InspectionType));
            AddField("@Total Parts", record.TotalParts.ToString());
            // The bound is the smaller of MPCount and MP.Length. For example, MPCount 5 with
            // MP.Length 3 gives three rows.
            for (int i = 0; i < record.MPCount && i < record.MP.Length; i++)
            {
                // _MachineParts may be shorter than the record's list. A missing entry or a null
                // DisplayName falls back to the record's caption name ID.
                MachinePartInfo mp = i < accResults._MachineParts.Length ? accResults._MachineParts[i] : null;
                string sName = (mp != null && mp.DisplayName != null) ? mp.DisplayName : nameTable.GetName(record.MPCaption[i]);
                // A negative value is a negated name ID, so -7 is looked up as name 7. Zero and
                // positive values are shown as plain numbers.
                AddField(sName, record.MP[i] < 0 ? nameTable.GetName(-record.MP[i]) : record.MP[i].ToString());
            }
            AddField("@Indicator Value", record.IndicatorValue.ToString());
            AddField("@Failed Indicators", record.FailedIndicatorsCount.ToString());
            // Record id, result code and file position are shown only in support mode.
            if (isSupport)
            {
                AddField("@Record", record._rowid_.ToString());
                AddField("@Result Code", record.InspectionResultCode.ToString());
                AddField("@File Position", record.FilePos.ToString());
            }

            // A null reader, or no selected item, leaves the picture empty and adds no Data row.
            SensorData item = reader != null ? reader._SelectedItem : null;
            if (item != null)
            {
                pbImage.Image = item._Image;
                // A Data row appears only when the sensor data status is not eOK.
                if (item._Status != SensorData.Status.eOK)
                    AddField("@Data", EnumToString(item._Status));
            }
        }

        private static string EnumToString(SensorData.Status status)
        {
            // Removes the leading 'e' of the enum name, so eOK would read "OK".
            return status.ToString().TrimStart('e');
        }

        private void AddField(string sKey, string sValue)
        {
            // Only keys starting with "@" are translated; machine-part names are shown as they
            // are. A null value shows as an empty cell.
            lvFields.Items.Add(new ListViewItem(new[] { sKey.StartsWith("@") ? GetText(sKey) : sKey, sValue ?? "" }));
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
    }

    /// <summary>
    /// One spill of the search results: the parts spilled, the time span and the part programs.
    /// </summary>
    public class FormDBSpillRecordDetails : PShadowForm
    {
        private readonly StrDict m_text = new StrDict();
        private readonly ListView lvFields = new ListView();
        private readonly Button btnOK = new Button();

        public FormDBSpillRecordDetails(DefectDBSpillRecord spill, AccumulatedReadResults accResults, bool isSupport)
        {
            Text = GetText("@Spill Details");
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            lvFields.View = View.Details;
            lvFields.Bounds = new Rectangle(10, 10, 500, 350);
            lvFields.Columns.Add(GetText("@Name"), 200);
            lvFields.Columns.Add(GetText("@Value"), 280);
            btnOK.Text = GetText("@OK");
            btnOK.Bounds = new Rectangle(410, 370, 100, 40);
            btnOK.DialogResult = DialogResult.OK;
            AcceptButton = btnOK;
            Controls.Add(lvFields);
            Controls.Add(btnOK);

            AddField("@Spilled Parts:", spill.SpilledPartCount.ToString());
            // These timestamps are passed to Format directly, with no Unix-time conversion as in
            // the failed-inspection dialog.
            AddField("@From", TimeAndDate.Format(spill.TimeStampFirstItem));
            AddField("@To", TimeAndDate.Format(spill.TimeStampLastItem));
            AddField("@Total Parts", spill.TotalPartsAtLastItem.ToString());
            AddField("@First Part Program", spill.FirstPartProgramName);
            AddField("@Last Part Program", spill.LastPartProgramName);
            if (isSupport)
            {
                // Retry and part-program counts are shown only in support mode.
                AddField("@Retries", spill.RetryCount.ToString());
                AddField("@Part Programs", spill.PartProgramCount.ToString());
            }
        }

        private void AddField(string sKey, string sValue)
        {
            // Every key here is translated, because all callers pass "@" keys. A null value, such
            // as a missing part program name, shows as empty.
            lvFields.Items.Add(new ListViewItem(new[] { GetText(sKey), sValue ?? "" }));
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
    }
}
