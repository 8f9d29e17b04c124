using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Misc.GUI;
using PropertyDescriptionCompanion;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;
using VisualHint.SmartPropertyGrid;
using Xunit;
using Grid = SmartPropertyGridExtendedLib.PropertyGrid;

namespace Intellispec.Tests
{
    public class SettingsGridTests
    {
        public enum BeltMode { Stopped, Slow, Fast }

        // Settings as the program shows them: a root object holding a described settings object
        // with a limited value and a choice.
        public class Conveyor
        {
            [Description("Belt speed")]
            [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 10)]
            public int Speed { get; set; } = 5;

            [Description("Belt mode")]
            public BeltMode Mode { get; set; } = BeltMode.Slow;

            [Description("Belt running")]
            public bool Running { get; set; }

            [Description("Clean the belt")]
            public CleanCommand Clean { get; set; } = new CleanCommand();
        }

        // A command shown as a button; it counts its clicks.
        public class CleanCommand : SmartPropertyGridExtendedLib.Interfaces.IDisplayedAsButton
        {
            public int Clicks;
            public void ButtonClicked(Control clickedButton, Misc.Editing.IEditContext context) { Clicks++; }
            public void StateChanged() { }
            public SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior _Behavior { get { return SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.CommandButton; } }
            public bool _UnpressWhenUnselected { get { return true; } }
            public bool _IsPressed { get; set; }
            public string _CaptionText { get; set; } = "Clean";
        }

        public class Station : IGridRootObject
        {
            [Category("Conveyor")]
            public Conveyor Belt { get; set; } = new Conveyor();

            MsgF IGridRootObject.GridRootObjectCategoryTitle { get { return Msg.F("`Station"); } }
            string IGridRootObject.ObjectDisplayName { get { return "Station"; } }
            string IGridRootObject.ObjectDescription { get { return ""; } }
            string IGridRootObject.GetObjectDisplayName(object context) { return "Station"; }
            string IGridRootObject.GetObjectDescription(object context) { return ""; }
            string IGridRootObject.UniqueGridRootObjectKey { get { return "Station"; } }
            List<IUserDisplayable> IGridRootObject.UserDisplayableItems { get { return new List<IUserDisplayable>(); } }
            List<string> IGridRootObject.SortViewRoots(List<string> keys) { return keys; }
            MsgF ICanGetViewRootTitle.GetViewRootTitle(string candidateKey) { return null; }
        }

        // The conveyor's description companion, as every object the program shows has one.
        public class ConveyorCompanion : Misc.PropertyDescriptionCompanion.CompanionBase
        {
            static readonly Maps s_maps = new Maps();
            static ConveyorCompanion() { s_maps.AddDefaultBoolValueLabels("Running", falseLabel: Msg.F("`Stopped"), trueLabel: Msg.F("`Moving")); }
            protected override Maps _Maps { get { return s_maps; } }
            public override Type DescribesType { get { return typeof(Conveyor); } }
            public ConveyorCompanion(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        }

        // Shows the station in a grid on a form (with the program's resources loaded) and runs body.
        static void WithGrid(Action<Grid, Station> body)
        {
            LocalizationTests.InAStation(() =>
            {
                using (var form = new Form())
                {
                    var grid = new Grid { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    grid.create((owner, prop) => true, (owner, prop) => prop == null ? null : prop.DisplayName, (owner, prop) => prop == null ? null : prop.Description, Grid.NumericLook.InPlaceTrackbars);
                    Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(typeof(Conveyor), typeof(ConveyorCompanion), true);
                    grid.RegisterDescriptionCompanion(new[] { typeof(Conveyor) }, Misc.PropertyDescriptionCompanion.CompanionBase.Provider.Factory, new CompanionEditor(grid), null);
                    var station = new Station();
                    grid.SetObjects(new[] { new GridRootObjectInfo(station) }, null, null);
                    grid.endSetup();
                    body(grid, station);
                }
            });
        }

        // Selects the row of a property and returns its in-place control.
        static Control Edit(Grid grid, string name)
        {
            PropertyEnumerator row = grid.FirstProperty;
            while (row != row.RightBound && !(row.Property.Value != null && row.Property.Name == name))
                row.MoveNext();
            Assert.NotEqual(row.RightBound, row);
            grid.SelectAndFocusProperty(row, true);
            return grid.InPlaceControl;
        }

        // The grid shows the object's value in a row; a value typed into the row's in-place
        // control within the limits is set, one outside them is refused with a message and the
        // value stays.
        [Fact]
        public void SettingsGrid_EditsAValueWithinItsLimits()
        {
            WithGrid((grid, station) =>
            {
                ValueValidationEventArgs refused = null;
                grid.ValueValidation += (s, e) => { if (PropertyValue.IsErrorCode(e.ValueValidationResult)) refused = e; };
                var editor = (IInPlaceControl)Edit(grid, "Speed");
                Assert.Equal("5", editor.OwnerPropertyEnumerator.Property.Value.DisplayString);

                editor.TextBox.Text = "7";
                editor.CommitChanges(true);
                Assert.Equal(7, station.Belt.Speed);
                Assert.Null(refused);

                editor.TextBox.Text = "70";
                editor.CommitChanges(true);
                Assert.Equal(7, station.Belt.Speed);
                Assert.Contains("10", refused.Message);
            });
        }

        // A choice is picked from the row's list of its values; undo puts the previous value back. A
        // switch is set from its check box.
        [Fact]
        public void SettingsGrid_PicksAChoiceAndUndoesIt()
        {
            WithGrid((grid, station) =>
            {
                var list = (PropInPlaceList)Edit(grid, "Mode");
                Assert.Equal("Slow", list.TextBox.Text);
                list.OnF4();
                var values = (ListBox)list.GetDropDownContainer();
                Assert.Equal(3, values.Items.Count);

                values.SelectedIndex = 2;
                Assert.Equal(BeltMode.Fast, station.Belt.Mode);
                Assert.Equal("Fast", list.TextBox.Text);

                grid.invokeUndo();
                Assert.Equal(BeltMode.Slow, station.Belt.Mode);

                var check = (CheckBox)Edit(grid, "Running");
                Assert.Equal("Stopped", ((IInPlaceControl)check).OwnerPropertyEnumerator.Property.Value.DisplayString);
                check.Checked = true;
                Assert.True(station.Belt.Running);
                Assert.Equal("Moving", ((IInPlaceControl)check).OwnerPropertyEnumerator.Property.Value.DisplayString);
            });
        }

        // A command shows as a button in its row; a click on it runs the command.
        [Fact]
        public void SettingsGrid_RunsACommandFromItsButton()
        {
            WithGrid((grid, station) =>
            {
                var button = Edit(grid, "Clean");
                button.Refresh();
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, button.Width / 2, button.Height / 2, 0) });
                Assert.Equal(1, station.Belt.Clean.Clicks);
            });
        }

        // The grid shows another station in place of the first: its rows are built from the new
        // station alone, and an edit sets the new station's value.
        [Fact]
        public void SettingsGrid_ShowsAnotherStation()
        {
            WithGrid((grid, station) =>
            {
                var other = new Station();
                grid.SetObjects(new[] { new GridRootObjectInfo(other) }, null, null);
                grid.endSetup();

                var editor = (IInPlaceControl)Edit(grid, "Speed");
                editor.TextBox.Text = "7";
                editor.CommitChanges(true);
                Assert.Equal(7, other.Belt.Speed);
                Assert.Equal(5, station.Belt.Speed);
            });
        }

        // A change handler that fails once (its exception is logged and swallowed) leaves the
        // grid working: the next row selected gets its in-place control.
        [Fact]
        public void SettingsGrid_GoesOnAfterAChangeHandlerFails()
        {
            WithGrid((grid, station) =>
            {
                bool failed = false;
                grid.PropertyChanged += (s, e) => { if (!failed) { failed = true; throw new InvalidOperationException("The handler fails."); } };
                var editor = (IInPlaceControl)Edit(grid, "Speed");
                editor.TextBox.Text = "7";
                editor.CommitChanges(true);
                Assert.True(failed);
                Assert.Equal(7, station.Belt.Speed);

                var list = Edit(grid, "Mode") as IInPlaceControl;
                Assert.NotNull(list);
                Assert.Equal("Mode", list.OwnerPropertyEnumerator.Property.Name);
            });
        }

        // A lamp whose description companion gives its two settings the same sorting key.
        public class Lamp
        {
            [Description("Lamp power")]
            public int Power { get; set; } = 3;

            [Description("Lamp hue")]
            public int Hue { get; set; } = 1;
        }

        public class LampCompanion : Misc.PropertyDescriptionCompanion.CompanionBase
        {
            static readonly Maps s_maps = new Maps();
            static LampCompanion()
            {
                s_maps.sortingKeyFromName.Add("Power", 1);
                s_maps.sortingKeyFromName.Add("Hue", 1);
            }
            protected override Maps _Maps { get { return s_maps; } }
            public override Type DescribesType { get { return typeof(Lamp); } }
            public LampCompanion(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        }

        public class LitStation : Station
        {
            [Category("Lighting")]
            public Lamp Light { get; set; } = new Lamp();
        }

        public class FastConveyor : Conveyor { }

        public class FastStation
        {
            public FastConveyor Belt { get; set; } = new FastConveyor();
        }

        // A property whose type derives from a described type gets that type's companion.
        [Fact]
        public void ACompanionDescribesAPropertyOfADerivedType()
        {
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(typeof(Conveyor), typeof(ConveyorCompanion), true);
            var companions = new PropertyGridDescriptionCompanion.PropertyDescriptionCompanionSet();
            companions.Register(typeof(Conveyor), Misc.PropertyDescriptionCompanion.CompanionBase.Provider.Factory, null, null);
            var root = new Misc.Reflection.PropertyItem(new FastStation());
            var belt = new Misc.Reflection.PropertyItem(root, TypeDescriptor.GetProperties(root.Owner)["Belt"]);
            string namePath;
            Misc.Reflection.PropertyItem rootProperty;
            Assert.IsType<ConveyorCompanion>(companions.FindCompanionFor(belt, out namePath, out rootProperty));
            Assert.Equal("", namePath);
        }

        // Settings whose companion gives them the same sorting key are each processed once.
        [Fact]
        public void SettingsGrid_ProcessesSettingsOfEqualSortingKeyOnce()
        {
            LocalizationTests.InAStation(() =>
            {
                using (var form = new Form())
                {
                    var grid = new Grid { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    grid.create((owner, prop) => true, (owner, prop) => prop == null ? null : prop.DisplayName, (owner, prop) => prop == null ? null : prop.Description, Grid.NumericLook.InPlaceTrackbars);
                    Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(typeof(Conveyor), typeof(ConveyorCompanion), true);
                    Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(typeof(Lamp), typeof(LampCompanion), true);
                    grid.RegisterDescriptionCompanion(new[] { typeof(Conveyor), typeof(Lamp) }, Misc.PropertyDescriptionCompanion.CompanionBase.Provider.Factory, new CompanionEditor(grid), null);
                    grid.SetObjects(new[] { new GridRootObjectInfo(new LitStation()) }, null, null);
                    grid.endSetup();

                    List<int> order = grid._ProcessingOrderProvider._ProcessingOrderByID;
                    foreach (string name in new[] { "Power", "Hue" })
                    {
                        PropertyEnumerator row = grid.FirstProperty;
                        while (row != row.RightBound && !(row.Property.Value != null && row.Property.Name == name))
                            row.MoveNext();
                        Assert.NotEqual(row.RightBound, row);
                        Assert.Single(order, row.Property.Id);
                    }
                }
            });
        }

        [Fact]
        public void ACommandButtonIsPaintedInItsStatesBackColour()
        {
            using (var bmp = new System.Drawing.Bitmap(200, 40))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8))
            {
                var text = new SmartPropertyGridExtendedLib.Drawing.TextInfo { Text = "Learn", Font = font, Color = System.Drawing.Color.Black };
                System.Drawing.Rectangle button = new SmartPropertyGridExtendedLib.Drawing.DrawManager(null).DrawCommandButton(
                    g, new System.Drawing.Rectangle(0, 0, 200, 40), text, SmartPropertyGridExtendedLib.Drawing.CommandButtonDrawState.Pushed, null);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), bmp.GetPixel(button.X + 3, button.Y + 3).ToArgb());   // pushed, with no appearance
            }
        }
    }
}
