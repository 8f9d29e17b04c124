using System;
using System.IO;
using InspectionManagerLib;
using InspectionManagerLib.Enhancements;
using InspectionManagerLib.Regions;
using InspectionManagerLib.Registrations;
using Misc.Intellispec;
using ParameterLibrary;
using PSerialization.FileElements;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // A part program as InspectionManager writes and reads its file: the "PartPrograms" section,
    // "Single Part Program", the program with its "Inspections".
    public class PartProgramTests
    {
        // As the program's start does: the texts beside the programs, the text IDs registered.
        public PartProgramTests() { LocalizationTests.UseTexts(Run.TempFolder()); }

        static InspectionPartProgram NewProgram(out PowerEnhancement first, out PowerEnhancement second)
        {
            var ipp = new InspectionPartProgram() { _PartProgramName = "Bottle 1", _PartProgramID = (PartProgramID)7 };
            var sensor = new SensorPartProgram() { _SensorID = SensorID.FromIndex(0) };
            ipp._SensorPartProgram.Add(sensor);
            first = new PowerEnhancement(true, null) { _DependsOn = InspectionID.Root };
            second = new PowerEnhancement(true, null) { _DependsOn = first._UniqueID };
            foreach (PowerEnhancement insp in new[] { first, second })
            {
                ipp._InspectionList.Add(insp);
                sensor._SensorInspections.Add(insp._UniqueID);
            }
            return ipp;
        }

        static void Save(InspectionPartProgram ipp, string path, Recorder msgs)
        {
            Document doc = Document.declare(path, msgs);
            doc.declareSectionType("PartPrograms").declareSingleSection("Single Part Program").serialize(ipp, typeof(InspectionPartProgram), "Inspections", msgs);
            doc.save(path, 2, msgs);
        }

        static InspectionPartProgram Load(string path, Recorder msgs)
        {
            object read = new InspectionPartProgram();
            Document doc = Document.declare(path, msgs);
            doc.declareSectionType("PartPrograms").declareSingleSection("Single Part Program").deserialize(ref read, typeof(InspectionPartProgram), "Inspections", msgs);
            return (InspectionPartProgram)read;
        }

        [Fact]
        public void APartProgramSavedToItsFileLoadsBackEqual()
        {
            PowerEnhancement first, second;
            InspectionPartProgram ipp = NewProgram(out first, out second);
            second._PowerValue._Value = 4.25;
            string path = Path.Combine(Run.TempFolder(), "Bottle 1.ipp");
            var msgs = new Recorder();
            Save(ipp, path, msgs);

            InspectionPartProgram read = Load(path, msgs);
            Assert.False(msgs.getHasErrorMessages());
            Assert.Equal("Bottle 1", read._PartProgramName);
            Assert.Equal(7, (int)read._PartProgramID);
            Assert.Equal(new[] { first._UniqueID, second._UniqueID }, read.GetSensorPart(SensorID.FromIndex(0))._SensorInspections);
            var readSecond = Assert.IsType<PowerEnhancement>(read.GetInspection(second._UniqueID));
            Assert.Equal(first._UniqueID, readSecond._DependsOn);
            Assert.Equal(4.25, readSecond._PowerValue._Value);
            Assert.Equal(1.0, ((PowerEnhancement)read.GetInspection(first._UniqueID))._PowerValue._Value);
        }

        // A copy of an adaptive region (as Paste makes it) is saved beside its original, each with its own polygon.
        [Fact]
        public void ACopiedAdaptiveRegionIsSavedBesideItsOriginal()
        {
            PowerEnhancement first, second;
            InspectionPartProgram ipp = NewProgram(out first, out second);
            var original = new AdaptiveRegion(true, null) { _DependsOn = first._UniqueID };
            original._PolygonPoints._PolygonPoints.Add(new P_Point(10, 10));   // (as its setup fills an empty polygon)
            var copy = (AdaptiveRegion)original.CloneOf();
            copy._PolygonPoints._PolygonPoints[0].X = 20;
            ipp._InspectionList.Add(original);
            ipp._InspectionList.Add(copy);
            string path = Path.Combine(Run.TempFolder(), "Bottle 1.ipp");
            var msgs = new Recorder();
            Save(ipp, path, msgs);

            InspectionPartProgram read = Load(path, msgs);
            Assert.False(msgs.getHasErrorMessages());
            Assert.Equal(10, ((AdaptiveRegion)read.GetInspection(original._UniqueID))._PolygonPoints._PolygonPoints[0].X);
            Assert.Equal(20, ((AdaptiveRegion)read.GetInspection(copy._UniqueID))._PolygonPoints._PolygonPoints[0].X);
        }

        // A dual rectangles region added on the 640 x 480 camera as Add Inspection adds it has region 2 from (50,-25) to (150,-25),
        // width 50, as the editor and its setup read it, and keeps a Y1 of -30 in its file.
        [Fact]
        public void AnAddedDualRectanglesRegionKeepsItsRegion2EndPoints()
        {
            PowerEnhancement first, second;
            InspectionPartProgram ipp = NewProgram(out first, out second);
            var added = (DualRectanglesRegion)InspectionPrototype.For(InspectionClassType.DualRectanglesRegion).CreateNew(true, new System.Drawing.Size(640, 480));
            PAR_RibbonRectangle r2 = added._Region2;
            Assert.Equal(new[] { 50, -25, 150, -25, 50 }, new[] { r2._EndPoint1X, r2._EndPoint1Y, r2._EndPoint2X, r2._EndPoint2Y, r2._Width });
            r2._EndPoint1Y = -30;
            added._DependsOn = first._UniqueID;
            ipp._InspectionList.Add(added);
            string path = Path.Combine(Run.TempFolder(), "Bottle 1.ipp");
            var msgs = new Recorder();
            Save(ipp, path, msgs);

            InspectionPartProgram read = Load(path, msgs);
            Assert.False(msgs.getHasErrorMessages());
            Assert.Equal(-30, ((DualRectanglesRegion)read.GetInspection(added._UniqueID))._Region2._EndPoint1Y);
        }

        // Hands out part program IDs in an application domain of its own: the manager reads the archives once a process.
        public sealed class IDs : MarshalByRefObject
        {
            public int Next() { return PartProgramID_Manager.NextID().Value; }
        }

        // A new part program's ID lies above the IDs of the archived ones (a lane's archive holds ID 50).
        [Fact]
        public void ANewPartProgramIDLiesAboveTheArchivedOnes()
        {
            string baseFolder = Run.TempFolder();
            string archive = Path.Combine(baseFolder, "Selmerix", "Lane 1", "Part Programs", "Archives", "Bottle 1");
            Directory.CreateDirectory(archive);
            File.WriteAllText(Path.Combine(archive, "ID[50].ppid"), "");
            // The base folder as the working folder (the archives' search pattern keeps a station's drive, not a root "/").
            string before = System.Environment.GetEnvironmentVariable("SELMERIX_BASEDRIVE"), cwd = Directory.GetCurrentDirectory();
            System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", ".");
            Directory.SetCurrentDirectory(baseFolder);
            try
            {
                // Not unloaded (as ProgramInDomain): under Mono an unloaded domain's generic code crashes the next test that runs it.
                AppDomain domain = AppDomain.CreateDomain("PartProgramIDs", null, new AppDomainSetup { ApplicationBase = Run.Tests });
                domain.Load(System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
                var ids = (IDs)domain.CreateInstanceFromAndUnwrap(typeof(IDs).Assembly.Location, typeof(IDs).FullName);
                Assert.Equal(51, ids.Next());
            }
            finally { System.Environment.SetEnvironmentVariable("SELMERIX_BASEDRIVE", before); Directory.SetCurrentDirectory(cwd); }
        }

        // Discovers the lane's part programs in an application domain of its own (a fresh InspectionManager), as the lane's
        // start does, from two files of one name (IDs 7 and 8) and a file whose program has another ID than its name
        // (9, the program 10): gives the programs listed (name[ID]), then the part program folder's files.
        public sealed class Discoverer : MarshalByRefObject
        {
            public string[] Discover(string baseFolder)
            {
                LocalizationTests.UseTexts(baseFolder);
                GUIElementsLib.ProjectFileLocations.BaseDrive = baseFolder;
                GlobalSettings.LaneID = 1;
                GlobalSettings.LaneCount = 1;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Assert.True(LaneConfigurationLib.LaneConfiguration.Instance().Load());
                string folder = GUIElementsLib.ProjectFileLocations.BuildPartProgramPath();
                Directory.CreateDirectory(folder);
                Save(new InspectionPartProgram() { _PartProgramName = "Bottle 1", _PartProgramID = (PartProgramID)7 }, Path.Combine(folder, "(Bottle 1)[7].PPP"), new Recorder());
                Save(new InspectionPartProgram() { _PartProgramName = "Bottle 1", _PartProgramID = (PartProgramID)8 }, Path.Combine(folder, "(Bottle 1)[8].PPP"), new Recorder());
                Save(new InspectionPartProgram() { _PartProgramName = "Bottle 3", _PartProgramID = (PartProgramID)10 }, Path.Combine(folder, "(Bottle 3)[9].PPP"), new Recorder());
                // The real-time side, which the renamed program's save tells its revision.
                using (new RemoteClassLibTests.RealTimeSide())
                    InspectionManager.Instance().DiscoverAllParts(null);
                var listed = new System.Collections.Generic.List<string>();
                foreach (PartProgramDescriptor ppd in InspectionManager.Instance().ListPartProgramDescriptors()) listed.Add(ppd._Name + "[" + ppd._ID.Value + "]");
                foreach (string file in Directory.GetFiles(folder)) listed.Add(Path.GetFileName(file));
                return listed.ToArray();
            }
        }

        // Part program files of one name: the start's discovery loads all programs, renames the second of the name and
        // lists each once, in its file of that name.
        [Fact]
        public void PartProgramsOfOneNameAreListedOnceEachWithNamesOfTheirOwn()
        {
            string baseFolder = Run.TempFolder();
            Directory.CreateDirectory(Path.Combine(baseFolder, "Selmerix", "Logs"));
            LaneGuiTests.Configure(baseFolder, 1, null);
            AppDomain domain = AppDomain.CreateDomain("Discovery", null, new AppDomainSetup { ApplicationBase = Run.Tests });
            domain.Load(System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
            var discoverer = (Discoverer)domain.CreateInstanceFromAndUnwrap(typeof(Discoverer).Assembly.Location, typeof(Discoverer).FullName);
            string[] listed = discoverer.Discover(baseFolder);
            string[] bottles1 = Array.FindAll(listed, l => l.StartsWith("Bottle 1"));
            string all = string.Join(" | ", listed);
            Assert.True(bottles1.Length == 2 && bottles1[0].Split('[')[0] != bottles1[1].Split('[')[0], all);
            Assert.True(Array.Exists(bottles1, b => b.EndsWith("[7]")) && Array.Exists(bottles1, b => b.EndsWith("[8]")), all);
            foreach (string program in bottles1)
                Assert.True(Array.IndexOf(listed, "(" + program.Replace("[", ")[") + ".PPP") >= 0, all);
            Assert.Contains("Bottle 3[10]", listed);
        }

        // Fixes a program imported from a station without a reject system in an application domain of its own (a fresh
        // lane configuration): this lane rejects by inspection, its first sensor firing rejecter 1, its second rejecter 2.
        public sealed class Importer : MarshalByRefObject
        {
            public int[] Import()
            {
                LocalizationTests.UseTexts(Run.TempFolder());
                LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();
                config.PartTrackerFirmwareRev = LaneConfigurationLib.LaneConfiguration.Inspection_Based_Rejecting_PartTrackerVersion;
                config.SensorConfiguration[1].RejecterSelection = 1;
                var ipp = new InspectionPartProgram() { _SystemInfo = new SystemInfo() { RejectMode = RejectTriggerMode.NoUsed, SystemSerial = "Station 2" } };
                var inspections = new InspectionBase[2];
                for (int i = 0; i < 2; i++)
                {
                    inspections[i] = new FeatureRegistration(true, null) { _DependsOn = InspectionID.Root };
                    ipp._InspectionList.Add(inspections[i]);
                    ipp._SensorPartProgram.Add(new SensorPartProgram() { _SensorID = SensorID.FromIndex(i) });
                    ipp._SensorPartProgram[i]._SensorInspections.Add(inspections[i]._UniqueID);
                }
                typeof(InspectionManager).GetMethod("FixPartProgram_PrepareImport", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(InspectionManager.Instance(), new object[] { ipp });
                return Array.ConvertAll(inspections, i => i._RejectorSelection);
            }
        }

        // Each sensor's inspections of the imported program take that sensor's rejecter.
        [Fact]
        public void AnImportedProgramsInspectionsTakeTheirSensorsRejecter()
        {
            AppDomain domain = AppDomain.CreateDomain("Import", null, new AppDomainSetup { ApplicationBase = Run.Tests });
            domain.Load(System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
            var importer = (Importer)domain.CreateInstanceFromAndUnwrap(typeof(Importer).Assembly.Location, typeof(Importer).FullName);
            Assert.Equal(new[] { 0, 1 }, importer.Import());
        }

        // Reads the current part program's latest revision in an application domain of its own (a fresh InspectionManager),
        // its archive holding revision 2 3.
        public sealed class Revisions : MarshalByRefObject
        {
            public string Latest(string baseFolder)
            {
                GUIElementsLib.ProjectFileLocations.BaseDrive = baseFolder;
                GlobalSettings.LaneID = 1;
                var ipp = new InspectionPartProgram() { _PartProgramName = "Bottle 1", _PartProgramID = (PartProgramID)7 };
                ((System.Collections.Generic.List<InspectionPartProgram>)typeof(InspectionManager).GetProperty("_LoadedPartPrograms", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .GetValue(InspectionManager.Instance(), null)).Add(ipp);
                InspectionManager.Instance()._CurrentPartProgramID = ipp._PartProgramID;
                string archive = (string)GUIElementsLib.ProjectFileLocations.BuildPartArchivesDirectory(
                    PartProgramFileHelper.CreateBareFileName(new System.Text.StringBuilder(), new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName)));
                Directory.CreateDirectory(archive);
                File.WriteAllText(Path.Combine(archive, "2 3 Jan 25 2010 04.08 PM.PPP"), "");
                object[] args = { null };
                typeof(ArchiveFile).GetMethod("GetLatestRevision", new[] { typeof(ArchiveFile.Revision).MakeByRefType() }).Invoke(null, args);
                return args[0] + "";
            }
        }

        [Fact]
        public void TheCurrentPartProgramsLatestRevisionReachesTheCaller()
        {
            AppDomain domain = AppDomain.CreateDomain("Revisions", null, new AppDomainSetup { ApplicationBase = Run.Tests });
            domain.Load(System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(Run.Tests, "Intellispec.dll")));
            var revisions = (Revisions)domain.CreateInstanceFromAndUnwrap(typeof(Revisions).Assembly.Location, typeof(Revisions).FullName);
            Assert.Equal("2 3", revisions.Latest(Run.TempFolder()));
        }

        // The tree holds together until an inspection that another depends on is removed.
        [Fact]
        public void RemovingAnInspectionThatAnotherDependsOnIsReported()
        {
            PowerEnhancement first, second;
            InspectionPartProgram ipp = NewProgram(out first, out second);
            var msgs = new Recorder();
            ipp.Verify(ref msgs);
            Assert.Equal(0, msgs.Count);

            ipp._InspectionList.Remove(first);
            ipp.Verify(ref msgs);
            Assert.Equal(2, msgs.Count);   // second depends on it, the sensor still lists it
        }
    }
}
