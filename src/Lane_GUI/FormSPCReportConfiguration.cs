// Added: FormSPCReportConfiguration, the SPC report's settings (Lane_GUI_Reports'
// ShowSPCCorrelationReportConfigurationDialog opens it; no file of the first commit declares it): the data sets
// and columns the report shows, the machine parts it reports on, the last N parts' count, the printed font size,
// the column separators and the text width (SPCReportConfiguration of the lane configuration). OK writes them
// into the lane configuration, saves it and hands the last N count to the statistics (SPC_ConfigureStatistics).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    internal class FormSPCReportConfiguration : PShadowForm
    {
        /// <summary>
        /// Read once when the form is built; OK writes the edited values back into this same object
        /// and then saves the lane configuration.
        /// </summary>
        readonly SPCReportConfiguration m_config = LaneConfiguration.Instance().SPCReportConfiguration;
        /// <summary>
        /// Two columns: the label and control pairs from Number and Separator share a row, while
        /// each check box spans both columns. Controls appear in the order they are added, and
        /// AutoScroll lets the long list scroll.
        /// </summary>
        readonly TableLayoutPanel m_layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        readonly Dictionary<SPCDataSets, CheckBox> m_dataSets = new Dictionary<SPCDataSets, CheckBox>();
        readonly Dictionary<SPCColumn, CheckBox> m_columns = new Dictionary<SPCColumn, CheckBox>();
        /// <summary>
        /// Keyed by the MPJoseIndex value as an int; OK casts each key back to MPJoseIndex.
        /// </summary>
        readonly Dictionary<int, CheckBox> m_machineParts = new Dictionary<int, CheckBox>();
        readonly NumericUpDown m_lastN, m_fontSize, m_textWidth;
        readonly ComboBox m_printSeparator, m_textSeparator;

        public FormSPCReportConfiguration()
        {
            Text = GetText("@SPC Report Configuration");
            Size = new System.Drawing.Size(800, 700);
            // Only these two data sets get a box. A set starts checked when its flag is in
            // DataSets, and OK rebuilds DataSets from exactly these boxes.
            foreach (SPCDataSets set in new[] { SPCDataSets.Continuous, SPCDataSets.LastN })
                m_dataSets[set] = Check(set.ToString(), (m_config.DataSets & set) != 0);
            foreach (SPCColumn column in Enum.GetValues(typeof(SPCColumn)))
                m_columns[column] = Check(column.ToString(), SPCColumnHelper.HasColumn(m_config.DataColumns, column));
            LaneConfiguration lane = LaneConfiguration.Instance();
            // One box per machine part index, from FirstIndex up to but not including EndIndex,
            // labelled with the lane's name for that part.
            for (MPJoseIndex ndx = MPJoseIndex.FirstIndex; ndx < MPJoseIndex.EndIndex; ++ndx)
                m_machineParts[(int)ndx] = Check(lane.GetMachinePartName(ndx), m_config.GetIsReportingOnMachinePart(ndx));
            m_lastN = Number("@Last N Parts", 1, 1000000, m_config.LastNSize);
            m_fontSize = Number("@Print Font Size", 4, 32, (decimal)m_config.PrintFontSize);
            m_textWidth = Number("@Text Width (characters)", 40, 1000, m_config.TextMaxWidth_chars);
            m_printSeparator = Separator("@Printed Column Separator", m_config.PrintColumnSeparator);
            m_textSeparator = Separator("@Text Column Separator", m_config.TextColumnSeparator);

            ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { Dock = DockStyle.Bottom, Height = 80, _ShowButtons = ControlButtons.OK | ControlButtons.Cancel };
            buttons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
            // The Fill panel is added before the Bottom-docked strip, so the strip is docked first
            // and the panel takes the space left above it.
            Controls.Add(m_layout);
            Controls.Add(buttons);
        }

        static string GetText(string sKeyFormat)
        {
            return Msg.L(sKeyFormat).ToTranslatedString();
        }

        CheckBox Check(string text, bool value)
        {
            // The text is used as given; only the labels of Number and Separator go through
            // GetText.
            CheckBox box = new CheckBox { Text = text, Checked = value, AutoSize = true };
            m_layout.Controls.Add(box);
            m_layout.SetColumnSpan(box, 2);
            return box;
        }

        NumericUpDown Number(string text, decimal minimum, decimal maximum, decimal value)
        {
            // Minimum and Maximum are set before Value in the initializer, and the stored value is
            // clamped, because NumericUpDown throws when Value falls outside its range. For
            // example, a stored LastNSize of 0 shows as 1 and is saved as 1 on OK.
            NumericUpDown number = new NumericUpDown { Minimum = minimum, Maximum = maximum, Value = Math.Min(maximum, Math.Max(minimum, value)) };
            m_layout.Controls.Add(new Label { Text = GetText(text), AutoSize = true });
            m_layout.Controls.Add(number);
            return number;
        }

        ComboBox Separator(string text, ReportColumnSeparator value)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The choices are all ReportColumnSeparator values, and the stored one is selected by
            // equality of the boxed enum values.
            foreach (ReportColumnSeparator separator in Enum.GetValues(typeof(ReportColumnSeparator)))
                combo.Items.Add(separator);
            combo.SelectedItem = value;
            m_layout.Controls.Add(new Label { Text = GetText(text), AutoSize = true });
            m_layout.Controls.Add(combo);
            return combo;
        }

        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // Any button but OK closes with Cancel before anything is written, so the
            // configuration keeps its previous values.
            if (e.ButtonClicked != ControlButton.OK)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Reset first so that an unchecked box removes its flag; for example, only LastN
            // checked gives DataSets == LastN.
            m_config.DataSets = SPCDataSets.None;
            foreach (KeyValuePair<SPCDataSets, CheckBox> set in m_dataSets)
                if (set.Value.Checked) m_config.DataSets |= set.Key;
            int columns = 0;
            foreach (KeyValuePair<SPCColumn, CheckBox> column in m_columns)
                if (column.Value.Checked) columns |= 1 << (int)column.Key;
            m_config.DataColumns = (SPCColumns)columns;
            foreach (KeyValuePair<int, CheckBox> machinePart in m_machineParts)
                m_config.SetIsReportingOnMachinePart((MPJoseIndex)machinePart.Key, machinePart.Value.Checked);
            // Each NumericUpDown is read back through frmMachinePartCorrelation.Number. Their
            // ranges already bound the values, for example the font size to 4..32 and the text
            // width to 40..1000 characters.
            m_config.LastNSize = frmMachinePartCorrelation.Number(m_lastN);
            m_config.PrintFontSize = frmMachinePartCorrelation.Number(m_fontSize);
            m_config.TextMaxWidth_chars = frmMachinePartCorrelation.Number(m_textWidth);
            m_config.PrintColumnSeparator = (ReportColumnSeparator)m_printSeparator.SelectedItem;
            m_config.TextColumnSeparator = (ReportColumnSeparator)m_textSeparator.SelectedItem;
            // The configuration is saved before SPC_ConfigureStatistics is called, and only then
            // is DialogResult set to OK.
            LaneConfiguration.Instance().Save();
            Lane_GUI_Reports.SPC_ConfigureStatistics();
            DialogResult = DialogResult.OK;
        }
    }
}
