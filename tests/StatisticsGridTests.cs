/*
 * Adds queries to the lane scene that the tests run through m_lane.Ask by method name, each
 * returning plain strings that the tests parse. Two of them set the private static madeBefore in
 * Lane_RT.exe's LaneRT.Parts to 2000 by reflection so that the counts are non-zero, and reset it
 * to 0 in finally. Grid settings changed for a query are restored afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Lane_GUI;
using LaneConfigurationLib;
using Xunit;

namespace Intellispec.Tests
{
    // The lane's statistics grid as the lane fills it from the real-time side's counts (the LaneRT stand-in's).
    public partial class PartAndLaneSetupTests
    {
        public sealed partial class Scene
        {
            // The lane's N, then each sensor's row of the lane's statistics grid after the lane made 2000 parts: its Last N and Last N %.
            public string[] StatisticsGridLastN()
            {
                // Reaches Lane_RT.exe in Run.Bin by reflection and sets madeBefore to 2000 parts,
                // so the grid has counts to show.
                FieldInfo made = Assembly.LoadFrom(Path.Combine(Run.Bin, "Lane_RT.exe")).GetType("LaneRT.Parts").GetField("madeBefore", BindingFlags.NonPublic | BindingFlags.Static);
                made.SetValue(null, 2000L);
                try
                {
                    // Opens the configuration dialog through its menu handler, ticks both Last N
                    // columns and confirms with OnOK, as a user would.
                    Menu<FormStatisticsGridConfiguration>("Event_tsmiStatisticsGridConfiguration_Click", form =>
                    {
                        Field<PopupDialogLib.PTransCheckBox>(form, "chkShowLastNCount").Checked = Field<PopupDialogLib.PTransCheckBox>(form, "chkShowLastNPercent").Checked = true;
                        Call(form, "OnOK", form, EventArgs.Empty);
                    });
                    Field<Lane_GUI_StatisticsGrid>(m_lane, "m_StatisticsGrid").UpdateLaneStatisticsGrid(0, true);
                    var list = Field<LidorSystems.IntegralUI.Lists.ListView>(Field<OverviewControlsLib.StatisticsDataGrid>(m_lane, "statisticsDataGridLane1"), "m_ListView");
                    // The first element is the lane's N. Each grid row then adds its last two
                    // cells, the Last N count and Last N %, joined by a space.
                    return new[] { LaneConfiguration.Instance().LastN.ToString() }.Concat(list.Items.Cast<LidorSystems.IntegralUI.Lists.ListViewItem>()
                        .Select(row => row.SubItems[row.SubItems.Count - 2].Text + " " + row.SubItems[row.SubItems.Count - 1].Text)).ToArray();
                }
                finally
                {
                    // Reset to 0 so that later queries start without made parts.
                    made.SetValue(null, 0L);
                }
            }

            // The error limit after OK in Statistics Grid Configuration, changing nothing, from 0.53.
            public string[] StatisticsGridErrorLimit()
            {
                // The previous limit is kept so it can be restored after the dialog has run.
                float before = LaneConfiguration.Instance().GridErrorLimit;
                LaneConfiguration.Instance().GridErrorLimit = 0.53f;
                try
                {
                    Menu<FormStatisticsGridConfiguration>("Event_tsmiStatisticsGridConfiguration_Click", form => Call(form, "OnOK", form, EventArgs.Empty));
                    // InvariantCulture keeps the decimal point, so the value reads "0.53" in any
                    // culture.
                    return new[] { LaneConfiguration.Instance().GridErrorLimit.ToString(CultureInfo.InvariantCulture) };
                }
                finally
                {
                    LaneConfiguration.Instance().GridErrorLimit = before;
                }
            }

            // The lane's statistics button after the lane's statistics update, with 2000 parts made: its total and defects,
            // the lane's, and whether its menu is the lane's statistics menu.
            public string[] StatisticsButton()
            {
                FieldInfo made = Assembly.LoadFrom(Path.Combine(Run.Bin, "Lane_RT.exe")).GetType("LaneRT.Parts").GetField("madeBefore", BindingFlags.NonPublic | BindingFlags.Static);
                made.SetValue(null, 2000L);
                try
                {
                    Call(m_lane, "UpdateStatisticsDisplay", false);
                    var button = Field<PopupDialogLib.ucStatisticsButton>(m_lane, "statisticsButton1");
                    RemoteClassLib.StatisticsCommands.RejectData lane;
                    RemoteClassLib.StatisticsCommands.Instance().GetLaneRejectRate(out lane);
                    // Returns three strings: the button's total and defects, the lane's reject
                    // rate as the real-time side reports it, and whether the button's menu is
                    // pPopupMenuStatistics.
                    return new[] { button._TotalParts + " " + button._Defects, lane.Total + " " + lane.Rejected,
                        (button.ContextMenuStrip == Field<PopupDialogLib.PPopupMenu>(m_lane, "pPopupMenuStatistics")).ToString() };
                }
                finally
                {
                    made.SetValue(null, 0L);
                }
            }
        }

        [Fact]
        public void StatisticsGrid_LastNStaysWithinN()
        {
            string[] rows = m_lane.Ask("StatisticsGridLastN");
            // N plus exactly one sensor row.
            Assert.Equal(2, rows.Length);
            foreach (string row in rows.Skip(1))
            {
                string[] cells = row.Split(' ');
                // The Last N count must lie between 1 and N, and its percentage between 0.5 and
                // 100.
                Assert.InRange(int.Parse(cells[0], CultureInfo.InvariantCulture), 1, int.Parse(rows[0]));
                Assert.InRange(float.Parse(cells[1], CultureInfo.InvariantCulture), 0.5f, 100f);
            }
        }

        [Fact]
        public void StatisticsGrid_OkKeepsTheLimits()
        {
            Assert.Equal(new[] { "0.53" }, m_lane.Ask("StatisticsGridErrorLimit"));
        }

        [Fact]
        public void StatisticsButton_ShowsLaneTotalsAndOpensStatisticsMenu()
        {
            string[] button = m_lane.Ask("StatisticsButton");
            // "0 0" would mean no counts arrived. The button must then equal the lane's totals and
            // carry the statistics menu.
            Assert.NotEqual("0 0", button[1]);
            Assert.Equal(new[] { button[1], button[1], "True" }, button);
        }
    }
}
