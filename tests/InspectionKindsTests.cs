/*
 * Checks every discovered inspection kind: each type must construct, have a prototype, and survive
 * a save-and-load round trip when two instances built from that prototype sit in a part program. A
 * second test reaches a non-public static colour-technique picker by reflection. The constructor
 * loads localized texts from a temp folder. The thread culture is captured in a field and restored
 * by Dispose, because the round-trip test switches it to en-US.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InspectionManagerLib;
using Misc.Intellispec;
using PSerialization.FileElements;
using RemoteClassLib;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // Every inspection kind the part tree's add menu offers: each discovered kind constructs and
    // has its prototype; two new ones (IDs of their own) are created from it as the menu does,
    // added to a part program, saved and loaded back.
    public class InspectionKindsTests : IDisposable
    {
        readonly System.Globalization.CultureInfo m_culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public InspectionKindsTests() { LocalizationTests.UseTexts(Run.TempFolder()); }
        public void Dispose() { System.Threading.Thread.CurrentThread.CurrentCulture = m_culture; }

        [Fact]
        public void EachInspectionKindIsCreatedSavedAndLoadedBack()
        {
            IList<Type> types;
            Selmerix.Localization.Msg.MsgList results = null;
            InspectionBase.discoverInspections(out types, ref results);
            var failures = new List<string>();
            var kinds = new List<InspectionClassType>();
            foreach (Type type in types)
            {
                // Passing true lets Activator use a non-public parameterless constructor.
                // GetBaseException unwraps reflection's wrapper, so the real constructor failure
                // is recorded.
                try { kinds.Add(((InspectionBase)Activator.CreateInstance(type, true))._InspectionClassType); }
                catch (Exception ex) { failures.Add(type.Name + ": " + ex.GetBaseException()); }
            }
            var available = new List<InspectionClassType>();
            try { available = InspectionPrototype.Available(); }
            catch (Exception ex) { failures.Add(ex.GetBaseException().Message); }
            // ToList takes a snapshot first, because closing a form removes it from
            // Application.OpenForms while the loop is still enumerating it.
            foreach (Form box in Application.OpenForms.OfType<Misc.GUI.ScrollableMessageBox>().ToList()) box.Close();
            // Except works on sets, so a kind discovered twice without a prototype is reported
            // only once.
            failures.AddRange(kinds.Except(available).Select(k => k + ": no prototype"));

            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            foreach (InspectionClassType ict in available)
            {
                // These two entries from the available list are not real inspections, so no round
                // trip is attempted for them.
                if (ict == InspectionClassType.CLASS_INSPECTION_TREE_BASE || ict == InspectionClassType.Any) continue;
                try
                {
                    var ipp = new InspectionPartProgram() { _PartProgramName = "Kinds", _PartProgramID = (PartProgramID)3 };
                    var sensor = new SensorPartProgram() { _SensorID = SensorID.FromIndex(0) };
                    ipp._SensorPartProgram.Add(sensor);
                    // Two of the kind, as two clicks on its menu item add them.
                    var size = new System.Drawing.Size(640, 480);
                    // Each CreateNew call must give its own unique ID. The check after loading
                    // counts distinct IDs and expects exactly two.
                    var added = new[] { InspectionPrototype.For(ict).CreateNew(true, size), InspectionPrototype.For(ict).CreateNew(true, size) };
                    foreach (InspectionBase inspection in added)
                    {
                        inspection._DependsOn = InspectionID.Root;
                        ipp._InspectionList.Add(inspection);
                        // The sensor refers to an inspection only by unique ID, so the IDs must
                        // also survive the round trip for the sensor link to hold.
                        sensor._SensorInspections.Add(inspection._UniqueID);
                    }

                    // Each kind gets its own file, named after the enum value, so one kind's file
                    // never overwrites another's.
                    string path = Path.Combine(Run.TempFolder(), ict + ".ipp");
                    var msgs = new Recorder();
                    Document doc = Document.declare(path, msgs);
                    doc.declareSectionType("PartPrograms").declareSingleSection("Single Part Program").serialize(ipp, typeof(InspectionPartProgram), "Inspections", msgs);
                    doc.save(path, 2, msgs);
                    object read = new InspectionPartProgram();
                    doc = Document.declare(path, msgs);
                    // The section type, section name and key must match the ones used when saving,
                    // or nothing is read back into read.
                    doc.declareSectionType("PartPrograms").declareSingleSection("Single Part Program").deserialize(ref read, typeof(InspectionPartProgram), "Inspections", msgs);

                    List<InspectionBase> back = ((InspectionPartProgram)read)._InspectionList;
                    // Any error recorded during serialize, save or deserialize fails the kind and
                    // lists every message. Otherwise, for example, two inspections loaded with the
                    // same ID give a distinct count of 1 and are reported.
                    if (msgs.getHasErrorMessages()) failures.Add(ict + ": " + string.Join("; ", msgs.getList().Select(m => { var sb = new System.Text.StringBuilder(); m.getEntry(sb); return sb.ToString(); })));
                    else if (back.Select(i => i._UniqueID).Distinct().Count() != 2 || back.Any(i => i.GetType() != added[0].GetType() || i._InspectionClassType != ict))
                        failures.Add(ict + ": not loaded back as two of its kind");
                }
                catch (Exception ex) { failures.Add(ict + ": " + ex); }
            }
            // All failures are collected before this single assert, so one run reports every
            // broken kind.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        // The colour extraction's technique picker takes the neighbourhood that scores the picked colour best.
        [Theory]
        [InlineData(255, 255, 0, InspectionUpdateCommands.ColorExtractTechnique.Neighborhood_NearYellow)]
        [InlineData(0, 255, 255, InspectionUpdateCommands.ColorExtractTechnique.Neighborhood_NearCyan)]
        [InlineData(255, 0, 255, InspectionUpdateCommands.ColorExtractTechnique.Neighborhood_NearMagenta)]
        public void APickedColourGetsItsNeighbourhood(int r, int g, int b, InspectionUpdateCommands.ColorExtractTechnique expected)
        {
            // The target is static, so Invoke takes null as its instance. If the method is
            // renamed, GetMethod returns null and the test throws instead of asserting.
            object best = typeof(InspectionManagerLib.Enhancements.ColorExtractionEnhancement)
                .GetMethod("BestColorExtractTechnique", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Invoke(null, new object[] { System.Drawing.Color.FromArgb(r, g, b) });
            Assert.Equal(expected, best);
        }
    }
}
