/*
 * A shown form holds a property grid on a SettingsGridTests.Station, with the Conveyor's rows
 * described by ConveyorCompanion. WithSelectedSpeed selects the Speed row, then hands a multi-view
 * binder and the station to each test. NumericEntryGroup opens its numpad or trackbar on that
 * binder. The tests press keys found by their Tag through the protected OnClick, and after each
 * press they read the pad's single label and station.Belt.Speed. They count on Speed starting at 5
 * in each new Station.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InspectionEditorLib;
using Misc.Attributes;
using PropertyDescriptionCompanion;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;
using VisualHint.SmartPropertyGrid;
using Xunit;
using Grid = SmartPropertyGridExtendedLib.PropertyGrid;
using Station = Intellispec.Tests.SettingsGridTests.Station;

namespace Intellispec.Tests
{
    // The floating numpad and trackbar of a property grid's selected number (the belt speed, 0 to 10).
    public class NumericEntryTests
    {
        /// <summary>
        /// Builds a fresh form, grid and Station for each call inside LocalizationTests.InAStation;
        /// the form is disposed when the body returns.
        /// </summary>
        static void WithSelectedSpeed(Action<XPG_MultiViewBinder, Station> body)
        {
            LocalizationTests.InAStation(() =>
            {
                using (var form = new Form())
                {
                    var grid = new Grid { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    // The first delegate lets every property show; names and descriptions come
                    // from each property's DisplayName and Description, null for a null property.
                    grid.create((owner, prop) => true, (owner, prop) => prop == null ? null : prop.DisplayName, (owner, prop) => prop == null ? null : prop.Description, Grid.NumericLook.InPlaceTrackbars);
                    // The companion is registered with the provider and with the grid before
                    // SetObjects, so the Conveyor's rows are built from its description.
                    Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(typeof(SettingsGridTests.Conveyor), typeof(SettingsGridTests.ConveyorCompanion), true);
                    grid.RegisterDescriptionCompanion(new[] { typeof(SettingsGridTests.Conveyor) }, Misc.PropertyDescriptionCompanion.CompanionBase.Provider.Factory, new CompanionEditor(grid), null);
                    var station = new Station();
                    grid.SetObjects(new[] { new GridRootObjectInfo(station) }, null, null);
                    grid.endSetup();
                    var tabs = new TabControl();
                    form.Controls.Add(tabs);
                    var binder = new XPG_MultiViewBinder(grid, tabs, true);

                    // Walks the rows to the first property named Speed with a non-null value, or
                    // to the right bound if there is none.
                    PropertyEnumerator row = grid.FirstProperty;
                    while (row != row.RightBound && !(row.Property.Value != null && row.Property.Name == "Speed"))
                        row.MoveNext();
                    // The pad and the trackbar act on the grid's selected row.
                    grid.SelectAndFocusProperty(row, true);
                    body(binder, station);
                }
            });
        }

        /// <summary>
        /// OnClick is protected, so it is invoked by reflection to run the control's Click handlers
        /// with no mouse.
        /// </summary>
        static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Single throws when the pad has no ButtonGrid, or when no key or more than one key
        /// carries the tag.
        /// </summary>
        static Control Key(Form pad, string tag)
        {
            var grid = pad.Controls.OfType<ButtonGrid>().Single();
            return grid.Controls.Cast<Control>().Single(b => (string)b.Tag == tag);
        }

        static string Echo(Form pad) { return pad.Controls.OfType<Label>().Single().Text; }

        // A number typed on the numpad's keys is set on Apply; one outside the limits is refused and
        // the value stays.
        [Fact]
        public void NumPad_TypesANumberIntoTheParameter()
        {
            WithSelectedSpeed((binder, station) =>
            {
                var group = new NumericEntryGroup(binder);
                using (var pad = group.ShowNumPad(NumericEntryEditors.All))
                {
                    // The pad opens echoing the current 5; a typed key changes only the echo until
                    // Apply.
                    Assert.Equal("5", Echo(pad));
                    Click(Key(pad, "7"));
                    Assert.Equal(5, station.Belt.Speed);
                    Click(Key(pad, "Apply"));
                    Assert.Equal(7, station.Belt.Speed);

                    // Clear, then 1 and 2, echoes 12. That is past the limit of 10, so Apply
                    // leaves 7.
                    Click(Key(pad, "Clear"));
                    Click(Key(pad, "1"));
                    Click(Key(pad, "2"));
                    Assert.Equal("12", Echo(pad));
                    Click(Key(pad, "Apply"));
                    Assert.Equal(7, station.Belt.Speed);

                    // Rubout drops the last digit, 12 to 1, and ApplyAndExit sets it and hides the
                    // pad.
                    Click(Key(pad, "Rubout"));
                    Click(Key(pad, "ApplyAndExit"));
                    Assert.Equal(1, station.Belt.Speed);
                    Assert.False(pad.Visible);
                }
            });
        }

        // The numpad's nudge keys step the shown value by one and set it at once, but not past the
        // limits; integers show no decimal point.
        [Fact]
        public void NumPad_NudgesWithinTheLimits()
        {
            WithSelectedSpeed((binder, station) =>
            {
                using (var pad = new NumericEntryGroup(binder).ShowNumPad(NumericEntryEditors.All))
                {
                    // The decimal key is hidden for the integer speed.
                    Assert.False(Key(pad, ".").Visible);
                    Click(Key(pad, "NudgeUp"));
                    Assert.Equal(6, station.Belt.Speed);
                    // After Clear, NudgeUp sets 1, so the cleared entry counts as 0; two
                    // NudgeDowns go to 0 and stay there.
                    Click(Key(pad, "Clear"));
                    Click(Key(pad, "NudgeUp"));
                    Assert.Equal(1, station.Belt.Speed);
                    Click(Key(pad, "NudgeDown"));
                    Click(Key(pad, "NudgeDown"));
                    Assert.Equal(0, station.Belt.Speed);
                    Assert.Equal("0", Echo(pad));
                }
            });
        }

        // The trackbar's nudge buttons set the value; the numpad is offered from its menu and,
        // once shown, no longer.
        [Fact]
        public void Trackbar_SetsTheValueAndOpensTheNumPad()
        {
            WithSelectedSpeed((binder, station) =>
            {
                var group = new NumericEntryGroup(binder);
                using (var bar = group.ShowTrackbar(NumericEntryEditors.All))
                {
                    // The trackbar's buttons are told apart by a child control whose text is + or
                    // -.
                    var nudges = bar.Controls.OfType<PopupDialogLib.PCommonControls.PButton>().ToList();
                    // + takes 5 to 6; two - presses take 6 to 4.
                    Click(nudges.Single(b => b.Controls.Cast<Control>().Any(l => l.Text == "+")));
                    Assert.Equal(6, station.Belt.Speed);
                    Click(nudges.Single(b => b.Controls.Cast<Control>().Any(l => l.Text == "-")));
                    Click(nudges.Single(b => b.Controls.Cast<Control>().Any(l => l.Text == "-")));
                    Assert.Equal(4, station.Belt.Speed);

                    // The first item of the trackbar's menu shows the numpad, after which the
                    // trackbar has no menu.
                    Assert.NotNull(bar.ContextMenuStrip);
                    bar.ContextMenuStrip.Items[0].PerformClick();
                    Assert.True(group._NumPadVisible);
                    Assert.Null(bar.ContextMenuStrip);
                }
            });
        }
    }
}
