// Added: FormScheduleReports, the scheduled reports' settings (frmLane's Schedule Reports menu opens it; no file
// of the first commit declares it). A tab a report holds its schedule (ScheduleSettings of the lane
// configuration's ScheduleConfiguration): on or off, the output and its file, when it is made (every interval
// from a time of day, on a part change, a statistics reset or the shutdown) and whether it resets the
// statistics. OK writes them into the lane configuration and saves it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LaneConfigurationLib;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    internal class FormScheduleReports : PShadowForm
    {
        /// <summary>A schedule and the controls that edit it.</summary>
        class ScheduleControls
        {
            /// <summary>
            /// The settings object ListAllReports returned for this tab; OK writes the control
            /// values into it before saving the lane configuration.
            /// </summary>
            public ScheduleSettings Schedule;
            public CheckBox Enable, KeepFilename, OnChangeover, OnClearStatistics, OnShutdown, ResetStatistics;
            public ComboBox OutputType;
            public TextBox Filename;
            public NumericUpDown ReferenceTime_min, Interval_min;
        }

        /// <summary>
        /// One entry per tab, in tab order, filled by CreateControls; OK walks it to write every
        /// tab back.
        /// </summary>
        readonly List<ScheduleControls> m_schedules = new List<ScheduleControls>();

        public FormScheduleReports()
        {
            Text = GetText("@Schedule Reports");
            Size = new System.Drawing.Size(800, 640);
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (ScheduleSettings schedule in LaneConfiguration.Instance().ScheduleConfiguration.ListAllReports())
            {
                // Reports that ReportTypesHelper does not count as proper get no tab, so OK never
                // writes them.
                if (!ReportTypesHelper.IsProperReport(schedule.WhichReport))
                    continue;
                TabPage page = new TabPage(ReportTypesHelper.GetShortName(schedule.WhichReport).ToTranslatedString());
                page.Controls.Add(CreateControls(schedule));
                tabs.TabPages.Add(page);
            }

            ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { Dock = DockStyle.Bottom, Height = 80, _ShowButtons = ControlButtons.OK | ControlButtons.Cancel };
            buttons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
            Controls.Add(tabs);
            Controls.Add(buttons);
        }

        static string GetText(string sKeyFormat)
        {
            return Msg.L(sKeyFormat).ToTranslatedString();
        }

        Control CreateControls(ScheduleSettings schedule)
        {
            ScheduleControls c = new ScheduleControls { Schedule = schedule };
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            // Both helpers capture this tab's own layout, so each tab's controls stay on its own
            // page. Check boxes span both columns, while row puts a translated label beside its
            // control.
            Func<string, bool, CheckBox> check = (text, value) =>
            {
                CheckBox box = new CheckBox { Text = GetText(text), Checked = value, AutoSize = true };
                layout.Controls.Add(box);
                layout.SetColumnSpan(box, 2);
                return box;
            };
            Action<string, Control> row = (text, control) =>
            {
                layout.Controls.Add(new Label { Text = GetText(text), AutoSize = true });
                layout.Controls.Add(control);
            };

            c.Enable = check("@Enabled", schedule.Enable);
            c.OutputType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            // Only the output types allowed for this report's type are offered.
            foreach (ReportOutputTypes type in ReportOutputTypesHelper.ToList(ReportOutputTypesHelper.GetAllowedSet(ReportTypesHelper.ConvertReportType(schedule.WhichReport))))
                c.OutputType.Items.Add(type);
            // When the stored type is not among them nothing is selected, and OK then leaves
            // OutputType as it was (see the null check there).
            c.OutputType.SelectedItem = schedule.OutputType;
            row("@Output", c.OutputType);
            c.Filename = new TextBox { Text = schedule.Filename, Width = 500 };
            row("@File Name", c.Filename);
            c.KeepFilename = check("@Keep File Name", schedule.KeepFilename);
            // Minutes after midnight, 0 to 1439; for example, 06:30 is 390.
            c.ReferenceTime_min = new NumericUpDown { Minimum = 0, Maximum = 24 * 60 - 1, Value = schedule.ReferenceTime_min };
            row("@Time of Day (minutes after midnight)", c.ReferenceTime_min);
            // Up to one week (10080 minutes). A stored interval of 0 or less is shown as 1, and
            // saving writes that 1 back.
            c.Interval_min = new NumericUpDown { Minimum = 1, Maximum = 7 * 24 * 60, Value = Math.Max(1, schedule.Interval_min) };
            row("@Interval (minutes)", c.Interval_min);
            c.OnChangeover = check("@Print on Change Over", schedule.PrintOnChangeover);
            c.OnClearStatistics = check("@Print on Clear Statistics", schedule.PrintOnClearStatistics);
            c.OnShutdown = check("@Print on Shutdown", schedule.PrintOnShutdown);
            c.ResetStatistics = check("@Reset Statistics", schedule.ResetStatistics);
            // Added in the same order as the tabs are created, so m_schedules matches the tab
            // pages.
            m_schedules.Add(c);
            return layout;
        }

        /// <summary>OK: the settings go into the lane configuration, which is saved; a schedule turned on starts now.</summary>
        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            if (e.ButtonClicked == ControlButton.OK)
            {
                foreach (ScheduleControls c in m_schedules)
                {
                    // Compared before Enable is assigned on the next line: only a schedule going
                    // from off to on gets StartTime set to now, and one already on keeps its start
                    // time.
                    if (c.Enable.Checked && !c.Schedule.Enable)
                        c.Schedule.StartTime = DateTime.Now;
                    c.Schedule.Enable = c.Enable.Checked;
                    // No selection means the stored output type was not offered, so it is kept.
                    if (c.OutputType.SelectedItem != null)
                        c.Schedule.OutputType = (ReportOutputTypes)c.OutputType.SelectedItem;
                    // The file name is stored as typed, even when it is empty.
                    c.Schedule.Filename = c.Filename.Text;
                    c.Schedule.KeepFilename = c.KeepFilename.Checked;
                    c.Schedule.ReferenceTime_min = frmMachinePartCorrelation.Number(c.ReferenceTime_min);
                    c.Schedule.Interval_min = frmMachinePartCorrelation.Number(c.Interval_min);
                    c.Schedule.PrintOnChangeover = c.OnChangeover.Checked;
                    c.Schedule.PrintOnClearStatistics = c.OnClearStatistics.Checked;
                    c.Schedule.PrintOnShutdown = c.OnShutdown.Checked;
                    c.Schedule.ResetStatistics = c.ResetStatistics.Checked;
                }
                // Saved once, after every tab has been written.
                LaneConfiguration.Instance().Save();
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Cancel or any other button leaves every schedule untouched.
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
