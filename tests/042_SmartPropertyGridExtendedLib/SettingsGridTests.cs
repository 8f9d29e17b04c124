using System.Collections.Generic;
using System.ComponentModel;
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
        // A settings object as the grid takes it: one root object with a limited value.
        public class Station : IGridRootObject
        {
            [Category("Conveyor")]
            [Description("Belt speed")]
            [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 10)]
            public int Speed { get; set; } = 5;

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

        // The grid shows the object's value in a row; a value typed into the row's in-place
        // control within the limits is set, one outside them is refused with a message and the
        // value stays.
        [Fact]
        public void SettingsGrid_EditsAValueWithinItsLimits()
        {
            string cwd = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(LocalizationTests.Texts);
            GUIElementsLib.ProjectFileLocations.BaseDrive = Run.TempFolder();
            IntellispecResources.IconPool.EnsureLoaded();
            try
            {
            using (var form = new Form())
            {
                var grid = new Grid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.create((owner, prop) => true, (owner, prop) => prop == null ? null : prop.DisplayName, (owner, prop) => prop == null ? null : prop.Description, Grid.NumericLook.InPlaceTrackbars);
                var station = new Station();
                grid.SetObjects(new[] { new GridRootObjectInfo(station) }, null, null);
                grid.endSetup();
                ValueValidationEventArgs refused = null;
                grid.ValueValidation += (s, e) => { if (PropertyValue.IsErrorCode(e.ValueValidationResult)) refused = e; };

                PropertyEnumerator row = grid.FirstProperty.GetDeepEnumerator();
                while (row != row.RightBound && !(row.Property.Value != null && row.Property.Name == "Speed"))
                    row.MoveNext();
                Assert.NotEqual(row.RightBound, row);
                Assert.Equal("5", row.Property.Value.DisplayString);

                grid.SelectAndFocusProperty(row, true);
                var editor = (IInPlaceControl)grid.InPlaceControl;

                editor.TextBox.Text = "7";
                editor.CommitChanges(true);
                Assert.Equal(7, station.Speed);
                Assert.Null(refused);

                editor.TextBox.Text = "70";
                editor.CommitChanges(true);
                Assert.Equal(7, station.Speed);
                Assert.Contains("10", refused.Message);
            }
            }
            finally
            {
                GUIElementsLib.ProjectFileLocations.ResetBaseDriveAndDirectory();
                System.IO.Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
