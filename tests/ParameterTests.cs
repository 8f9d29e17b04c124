using System.IO;
using InspectionManagerLib.Enhancements;
using Misc.Intellispec;
using ParameterChangeLogging;
using Misc.PropertyDescriptionCompanion;
using ParameterLibrary;
using PSerialization.Attributes;
using PSerialization.FileElements;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // A parameter of the library (the region offset, -500 to 500 pixels unless a limits file says
    // otherwise): described by its companion, edited within its limits, saved and loaded back.
    public class ParameterTests
    {
        // As the program's start does: the texts beside the programs, the text IDs registered.
        public ParameterTests() { LocalizationTests.UseTexts(Run.TempFolder()); }

        public class Holder
        {
            [PSerializable] public PAR_AR_RegionOffset Offset = new PAR_AR_RegionOffset();
        }

        // A click on a button that keeps its state (PatternDifference's Select Center) reaches the handlers of its state, as
        // the grid's button left it.
        [Fact]
        public void AClickOnAButtonThatKeepsItsStateReachesItsStateHandlers()
        {
            ButtonProperty button = new PAR_PD_SelectCenterOffset()._Button;
            var states = new System.Collections.Generic.List<bool>();
            button.PressedStateChanged += b => states.Add(b._IsPressed);
            button._IsPressed = true;   // (the grid's button pressed)
            button.ButtonClicked(null, null);
            Assert.Equal(new[] { true }, states);
        }

        [Fact]
        public void AParameterIsDescribedByItsCompanion()
        {
            new PAR_AR_RegionOffset();
            Assert.Equal(typeof(PARCOMPANION_AR_RegionOffset), CompanionBase._GetClassForDescribedType(typeof(PAR_AR_RegionOffset)));
        }

        // Each of these parameter types (and the perimeter type's value) is described by its own companion.
        [Fact]
        public void ListAndSwitchParametersAreDescribedByTheirCompanions()
        {
            new PAR_IfThenBranch(); new PAR_CD_NoDotResult(); new PAR_BarcodeStatus(); new PAR_LRR_ApplyLockingRingSearch(); new PARCOMPANION_PerimeterType();
            Assert.Equal(typeof(PARCOMPANION_IfThenBranch), CompanionBase._GetClassForDescribedType(typeof(PAR_IfThenBranch)));
            Assert.Equal(typeof(PARCOMPANION_CD_NoDotResult), CompanionBase._GetClassForDescribedType(typeof(PAR_CD_NoDotResult)));
            Assert.Equal(typeof(PARCOMPANION_BarcodeStatus), CompanionBase._GetClassForDescribedType(typeof(PAR_BarcodeStatus)));
            Assert.Equal(typeof(PARCOMPANION_LRR_ApplyLockingRingSearch), CompanionBase._GetClassForDescribedType(typeof(PAR_LRR_ApplyLockingRingSearch)));
            Assert.Equal(typeof(PARCOMPANION_PerimeterType), CompanionBase._GetClassForDescribedType(typeof(RemoteClassLib.InspectionUpdateCommands.PerimeterType)));
        }

        // The search direction switch names its two states apart in the settings grid.
        [Fact]
        public void TheSearchDirectionSwitchNamesItsTwoStatesApart()
        {
            string[] labels = new PARCOMPANION_SearchDirection(null, true).GetBoolValueLabels("");
            Assert.NotEqual(labels[0], labels[1]);
        }

        // A copied list parameter (as Copy/Paste of its inspection makes it) offers each value once, with the
        // source's selection.
        [Fact]
        public void ACopiedListParameterOffersEachValueOnce()
        {
            var branch = new PAR_IfThenBranch();
            branch._ExecutedBranch._SelectedIndex = 1;
            var copy = new PAR_IfThenBranch(branch);
            Assert.Equal("Then,Else", string.Join(",", copy._ExecutedBranch));
            Assert.Equal(1, copy._ExecutedBranch._SelectedIndex);
            Assert.Equal(2, new PAR_CD_NoDotResult(new PAR_CD_NoDotResult())._NoDotResult.Count);
            Assert.Equal(3, new PAR_BarcodeStatus(new PAR_BarcodeStatus())._BarcodeStatus.Count);
        }

        // An enhancement added after the state was saved is gone once that state is restored (an edit undone).
        [Fact]
        public void RestoringASavedStateUndoesAnAddedEnhancement()
        {
            var inline = new PARBASE_InlineEnhancements();
            inline.Add(1);
            var saved = inline.saveState(Misc.StateManagement.SavedState.Mode.SelfOnly);
            inline.Add(2);
            inline.restoreState(saved);
            Assert.Equal(new[] { 1 }, inline);
        }

        [Fact]
        public void AnEditOutsideTheLimitsIsHeldToThem()
        {
            var p = new PAR_AR_RegionOffset();
            p._Value = 120;
            Assert.Equal(120, p._Value);
            p._Value = 900;
            Assert.Equal(500, p._Value);
            p._Value = -900;
            Assert.Equal(-500, p._Value);
        }

        [Fact]
        public void AParameterSavedAndLoadedKeepsItsValue()
        {
            var holder = new Holder();
            holder.Offset._Value = -42;
            string path = Path.Combine(Run.TempFolder(), "parameter.xml");
            var msgs = new Recorder();
            Document.SimpleWrite(holder, path, msgs);

            object read = new Holder();
            Document.SimpleReadOrWriteDefault(ref read, path, msgs);
            Assert.False(msgs.NonRecoverableErrorAdded);
            Assert.Equal(-42, ((Holder)read).Offset._Value);
        }

        public class Limits
        {
            public double Warning { get; set; }
        }

        // A companion whose Warning setting is a warning property (as a warning limit is).
        public class LimitsCompanion : ParameterCompanionBase
        {
            static readonly Maps s_maps = new Maps();
            protected override Maps _Maps { get { return s_maps; } }
            public override System.Type DescribesType { get { return typeof(Limits); } }
            public override bool IsWarningProperty(CompanionBase.Context context, string propertyNamePath) { return propertyNamePath == "Warning"; }
        }

        // While the warnings option is off, a warning setting is left out of the change log, as it is hidden in the grid.
        [Fact]
        public void AWarningSettingIsNotLoggedWhileWarningsAreOff()
        {
            var companion = new LimitsCompanion();
            var context = new CompanionBase.Context(new Limits());
            Assert.True(companion.IsChangeLogProperty(context, "Warning"));
            WarningsOption.Enable_CalledByLaneConfigOnly(false);
            try { Assert.False(companion.IsChangeLogProperty(context, "Warning")); }
            finally { WarningsOption.Enable_CalledByLaneConfigOnly(true); }
        }
    
        // An inspection's parameter edited between the change log's begin and end is logged with
        // its value before and after; a parameter left alone is not.
        [Fact]
        public void AnEditedParameterIsLoggedAsAChange()
        {
            var power = new PowerEnhancement(true, null);
            power._PowerValue._Value = 2;
            string log = Path.Combine(Run.TempFolder(), "changes.log");
            ChangeLogger.Instance._FilePath = log;
            try
            {
                var inspections = new[] { power };
                ChangeLogger.Instance.BeginChangeLogContext(inspections);
                power._PowerValue._Value = 3.5;
                ChangeLogger.Instance.EndChangeLogContext(inspections);
                ChangeLogger.Instance.LogChanges(inspections, User.NoUser);
            }
            finally { ChangeLogger.Instance._FilePath = null; }

            string[] line = Assert.Single(File.ReadAllLines(log)).Split('\t');
            Assert.Equal(ChangeLogger.EntryType.ParameterChange.ToString(), line[0]);
            Assert.Contains("2", line[14]);
            Assert.Contains("3.5", line[15]);
        }
    }
}
