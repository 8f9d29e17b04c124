/*
 * Tests the defect database viewer form and the search, export, report, details and catalog code
 * behind it, on lane 1's defect data. The constructor points the texts, ProjectFileLocations and
 * the SELMERIX_DEFECTDB_ROOT variable at this test's folder, and Dispose undoes those process-wide
 * settings. MakeDatabase must run before a form is opened; the Details tests also need
 * MakeDefectDataFile and then WritePicture, in that order. Form tests open the viewer with Open,
 * reach its private fields and click handlers by reflection, and catch the dialogs it shows with
 * WithDialog. The catalog and argument tests use their classes directly, without a form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DefectDB;
using GUIElementsLib;
using Misc.DateAndTime;
using Misc.Text;
using PopupDialogLib;
using Xunit;

namespace Intellispec.Tests
{
    // The defect database viewer (DefectDBViewerV2) on a lane's DefectDB.db that the test makes
    // with the part's own schema code (DatabaseCreator) and fills as the lane's recording does:
    // names in NameTable, failed inspections in the rows the RecordPointer counts. The folder
    // SELMERIX_DEFECTDB_ROOT stands for the drive labelled "Defect DB".
    public class DefectDBViewerTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance of this class under xUnit, so each test calls
        /// Run.TempFolder for its texts, project locations and defect drive.
        /// </summary>
        readonly string m_base = Run.TempFolder();
        /// <summary>
        /// The folder the viewer searches: lane databases lie under m_root/Selmerix/Lane n, and the
        /// data file is m_root/DefectData.dat.
        /// </summary>
        readonly string m_root;
        /// <summary>
        /// Every time in Rows and in the asserts is an offset from T0, so the expected values do
        /// not depend on the clock.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 3, 2, 8, 0, 0);

        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once per application
        /// domain, so this does not repeat it if PMessageBoxTests already ran.
        /// </summary>
        static DefectDBViewerTests()
        {
            // PShadowForm asks for the program that shows it: the domain gets an entry exe.
            RuntimeHelpers.RunClassConstructor(typeof(PMessageBoxTests).TypeHandle);
        }

        /// <summary>
        /// The order matters: texts and locations come first, and the drive folder and its variable
        /// are in place before any test opens a form.
        /// </summary>
        public DefectDBViewerTests()
        {
            LocalizationTests.UseTexts(m_base);
            ProjectFileLocations.BaseDrive = m_base;
            ProjectFileLocations.BaseDirectory = "Selmerix";
            m_root = Path.Combine(m_base, "DefectDrive");
            Directory.CreateDirectory(m_root);
            // Environment variables belong to the whole process, which is why Dispose sets this
            // one back to null.
            System.Environment.SetEnvironmentVariable("SELMERIX_DEFECTDB_ROOT", m_root);
        }

        /// <summary>
        /// Without this, a later test class would still find the viewer pointed at this test's
        /// folders.
        /// </summary>
        public void Dispose()
        {
            System.Environment.SetEnvironmentVariable("SELMERIX_DEFECTDB_ROOT", null);
            ProjectFileLocations.ResetBaseDriveAndDirectory();
        }

        // Lane 1: part programs Bottle A (10) and Bottle B (11), sensors Camera 1 (20) and Camera 2
        // (21), inspections Cap Check (30) and Label Check (31). Each row: type, part program,
        // sensor, inspection, minutes after T0, the part counter.
        static readonly int[][] Rows =
        {
            new[] { 1, 10, 20, 30, 5, 100 },
            new[] { 1, 10, 21, 31, 20, 180 },
            new[] { 1, 10, 21, 30, 50, 300 },
            new[] { 6, 10, 0, 0, 59, 400 },
            new[] { 1, 11, 20, 30, 70, 450 },
            new[] { 1, 11, 21, 31, 90, 600 },
            new[] { 1, 11, 20, 31, 150, 900 },
        };

        /// <summary>
        /// Builds lane 1's database with the product's own schema and fills it with the Rows table
        /// through plain SQL.
        /// </summary>
        void MakeDatabase()
        {
            string dir = Path.Combine(m_root, "Selmerix", "Lane 1");
            string db = Path.Combine(dir, "DefectDB.db");
            // The null argument and the meaning of the returned flag belong to DatabaseCreator;
            // the test only requires that creation reports success.
            Assert.True(new DatabaseCreator(1, "Lane 1").TryCreateDatabase(db, null));
            // Stored part times are offsets from this base, which lies one day before T0, so every
            // row's stored value is one day plus its minutes.
            long timeBase = UnixTime.FromDateTime(T0.AddDays(-1));
            using (var con = new SQLiteConnection("Data Source=" + db))
            {
                con.Open();
                // LaneNameID 1 is the key of "Lane 1" in the NameTable rows inserted next.
                Exec(con, "UPDATE DBInfo SET LaneNameID = 1, TimeBase = " + timeBase);
                // The names are pasted into the SQL as literals, which works because none of them
                // contains a quote.
                foreach (var name in new Dictionary<int, string> { { 1, "Lane 1" }, { 10, "Bottle A" }, { 11, "Bottle B" }, { 20, "Camera 1" }, { 21, "Camera 2" }, { 30, "Cap Check" }, { 31, "Label Check" } })
                    Exec(con, "INSERT INTO NameTable VALUES (" + name.Key + ", '" + name.Value + "')");
                // These are UPDATEs by _rowid_, so they rely on the new database already holding
                // rows 1 to 7. An UPDATE of a missing row changes nothing and fails silently.
                for (int i = 0; i < Rows.Length; i++)
                {
                    int[] r = Rows[i];
                    long t = UnixTime.FromDateTime(T0.AddMinutes(r[4])) - timeBase;
                    // Each ID column and its NameID column get the same number, so the IDs are
                    // also the NameTable keys. Every row points its FilePos at the data file's
                    // first item, which the Details tests rely on.
                    Exec(con, "UPDATE FailedInspection SET RecordType = " + r[0] + ", PartProgramID = " + r[1] + ", PartProgramNameID = " + r[1]
                        + ", SensorID = " + r[2] + ", SensorNameID = " + r[2] + ", InspectionID = " + r[3] + ", InspectionNameID = " + r[3]
                        + ", InspectionType = 8, PartTimeStamp = " + t + ", TotalParts = " + r[5] + ", FilePos = " + DataRangeFirst + " WHERE _rowid_ = " + (i + 1));
                }
                // NextRow 8 and RowCount 7 make the viewer read exactly the seven rows written
                // above.
                Exec(con, "UPDATE RecordPointer SET NextRow = " + (Rows.Length + 1) + ", RowCount = " + Rows.Length);
            }
        }

        // Where the defect data file's first item lies (its data range starts 50 MB in).
        const long DataRangeFirst = 52428800;

        // The defect data file (DefectData.dat on the drive) as the recording lays it out, with
        // one item written, whose sensor data is empty.
        void MakeDefectDataFile()
        {
            // The callback closes the stream and sets this event. The method therefore does not
            // dispose fs itself, and it waits up to 30 seconds for the write to finish.
            var written = new System.Threading.ManualResetEvent(false);
            var fs = new FileStream(Path.Combine(m_root, "DefectData.dat"), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            // The file is extended to 4 MiB past the start of the data range, so the first item
            // and its picture fit inside it.
            fs.SetLength(DataRangeFirst + 4 * 1048576);
            DefectDataFile.WriteTestData(fs, () => true, f => { f.Close(); written.Set(); });
            Assert.True(written.WaitOne(30000));
        }

        // A grayscale (or Bayer colour) picture of 638 x 480 in that item, as the camera records it:
        // its metadata, then its rows of 638 bytes each (a bitmap's rows are padded to 640 pixels).
        static byte Gray(int x, int y) { return (byte)(x + 2 * y); }

        /// <summary>
        /// Overwrites the sensor data of the data file's first item, which WriteTestData left
        /// empty. FileMode.Open throws if MakeDefectDataFile has not made the file yet.
        /// </summary>
        void WritePicture(Misc.Intellispec.SensorDataType type, Func<int, int, byte> pixel)
        {
            var meta = new SDDCameraMetaDataV1();
            meta.Base.SensorType = type;
            meta.PixelsPerScanLine = 638;
            meta.NumberOfScanLines = 480;
            // The marshalled metadata comes first, followed by 638 × 480 = 306240 pixel bytes with
            // no row padding.
            int size = Marshal.SizeOf(meta);
            byte[] item = new byte[size + 638 * 480];
            // The struct reaches the byte array through unmanaged memory. StructureToPtr uses
            // false because the fresh block holds nothing to free, and the block is freed straight
            // after the copy.
            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(meta, p, false);
            Marshal.Copy(p, item, 0, size);
            Marshal.FreeHGlobal(p);
            // Row y starts at size + y × 638; for example, pixel (1, 1) lands at size + 639.
            for (int y = 0; y < 480; y++)
                for (int x = 0; x < 638; x++)
                    item[size + y * 638 + x] = pixel(x, y);
            using (var fs = new FileStream(Path.Combine(m_root, "DefectData.dat"), FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                // The picture goes right after the item's header, at the position every row's
                // FilePos names.
                fs.Position = DataRangeFirst + Marshal.SizeOf(typeof(DefectDataFile.ItemHeader));
                fs.Write(item, 0, item.Length);
            }
        }

        /// <summary>
        /// Runs a statement whose result is not needed.
        /// </summary>
        static void Exec(SQLiteConnection con, string sql)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails the test with a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls the form's private handler with a null sender, so it only works for handlers that
        /// do not use the sender.
        /// </summary>
        static void Click(FormDefectDBViewer form, string handler)
        {
            typeof(FormDefectDBViewer).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Single throws when no item, or more than one, shows the given text, so a name missing
        /// from a list fails the test here.
        /// </summary>
        static void Select(FormDefectDBViewer form, string combo, string text)
        {
            var cmb = (ComboBox)Field(form, combo);
            cmb.SelectedItem = cmb.Items.Cast<object>().Single(o => o.ToString() == text);
        }

        /// <summary>
        /// Joins the text of a control and all its descendants, so a message can be found in
        /// whichever label holds it.
        /// </summary>
        static string AllText(Control c)
        {
            return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(AllText));
        }

        // Runs body while a timer waits for a window of type T, hands it to look and closes it.
        static void WithDialog<T>(Action body, Action<T> look) where T : Form
        {
            // A WinForms timer ticks only while this thread pumps messages. The dialog must
            // therefore be shown modally from body, whose modal loop keeps the ticks coming.
            bool seen = false;
            Exception failed = null;
            var earlier = Application.OpenForms.OfType<T>().ToList();   // windows other tests left
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a visible window that was not open before body counts, so a leftover
                    // window is not mistaken for the new one.
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && !earlier.Contains(x));
                    if (f == null) return;
                    // Stopped first so that look runs once, even if more ticks are queued.
                    timer.Stop();
                    seen = true;
                    // A failed check fails the test (the dialog's own handler would swallow it).
                    try { look(f); } catch (Exception x) { failed = x; }
                    // As its OK button does.
                    f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.OK));
                };
                timer.Start();
                // Setting DialogResult from the posted call closes the modal dialog, which lets
                // body's ShowDialog return and body finish.
                body();
            }
            // If body never showed a dialog, the timer found nothing and this fails. A failure
            // inside look is thrown only after body has finished.
            Assert.True(seen, typeof(T).Name + " was not shown");
            if (failed != null) throw failed;
        }

        /// <summary>
        /// The constructor takes lane 1; the asserted _StartupOK makes a failed start fail here
        /// instead of in a later lookup.
        /// </summary>
        FormDefectDBViewer Open()
        {
            var form = new FormDefectDBViewer(1, true, false);
            Assert.True(form._StartupOK);
            // On screen, as Application.Run shows it.
            form.Show();
            // Lets the shown form handle its pending messages before the test reads its controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Camera 2 is on rows 2, 3 and 6, at minutes 20, 50 and 90, and the grid lists them in
        /// that order. Adding Bottle A and Cap Check leaves only row 3.
        /// </summary>
        [Fact]
        public void SearchBySensorShowsItsDefectsInTheGrid()
        {
            MakeDatabase();
            using (var form = Open())
            {
                Select(form, "cmbSensorSearch", "Camera 2");
                Click(form, "Event_btnSearch_Click");
                var dgv = (DataGridView)Field(form, "dgv");
                // The grid's rows are bound to DefectDBRecord objects, so names and times are read
                // from the records rather than from cell text.
                var records = dgv.Rows.Cast<DataGridViewRow>().Select(r => (DefectDBRecord)r.DataBoundItem).ToList();
                Assert.Equal(new[] { "Label Check", "Cap Check", "Label Check" }, records.Select(r => r.InspectionName));
                Assert.Equal(new[] { "Bottle A", "Bottle A", "Bottle B" }, records.Select(r => r.PartProgramName));
                Assert.Equal(T0.AddMinutes(20), records[0].TimeStamp);

                // Narrowed further to a part program and an inspection.
                Select(form, "cmbPPSearch", "Bottle A");
                Select(form, "cmbInspectionSearch", "Cap Check");
                Click(form, "Event_btnSearch_Click");
                Assert.Equal(1, dgv.RowCount);
            }
        }

        /// <summary>
        /// Details opens the minute-90 record of Bottle B on Camera 2. Its picture must come back
        /// at 638 wide, not at a padded 640.
        /// </summary>
        [Fact]
        public void DetailsShowTheChosenRecordAndItsGrayscalePicture()
        {
            MakeDatabase();
            MakeDefectDataFile();
            WritePicture(Misc.Intellispec.SensorDataType.eGrayscale, Gray);
            Details(details =>
            {
                string text = string.Join(" ", details.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Contains("Bottle B", text);
                Assert.Contains("Camera 2", text);
                Assert.Contains("Label Check", text);
                Assert.Contains(TimeAndDate.Format(T0.AddMinutes(90)), text);
                var picture = (System.Drawing.Bitmap)details.Controls.OfType<PictureBox>().Single().Image;
                Assert.Equal(new System.Drawing.Size(638, 480), picture.Size);
                // Gray wraps modulo 256, so (637, 0) is 125, (1, 1) is 3 and (637, 479) is 1595 −
                // 1536 = 59. Corner and off-corner pixels show whether any row is shifted.
                foreach (var pt in new[] { new System.Drawing.Point(0, 0), new System.Drawing.Point(637, 0), new System.Drawing.Point(1, 1), new System.Drawing.Point(637, 479) })
                    Assert.Equal(Gray(pt.X, pt.Y), picture.GetPixel(pt.X, pt.Y).R);
            });
        }

        // The Details of the data file's item (Label Check's second record), handed to look.
        void Details(Action<FormDBRecordItemDetails> look)
        {
            using (var form = Open())
            {
                // Label Check matches rows 2, 6 and 7. Index 1 is row 6, at minute 90, whose
                // FilePos names the item written by WritePicture.
                Select(form, "cmbInspectionSearch", "Label Check");
                Click(form, "Event_btnSearch_Click");
                var dgv = (DataGridView)Field(form, "dgv");
                dgv.Rows[1].Selected = true;
                var content = (DefectDBContent)Field(form, "_DBContent");
                // Waits up to 300 × 20 ms = 6 s for the data file to finish opening, since Details
                // reads the picture from it.
                for (int i = 0; i < 300 && !content._DefectDataFileOpener.IsOpenComplete; i++)
                    System.Threading.Thread.Sleep(20);
                WithDialog(() => Click(form, "Event_btnDetails_Click"), look);
            }
        }

        /// <summary>
        /// Every one of the 638 × 480 pixels must come back as the same gray, (200, 200, 200).
        /// </summary>
        [Fact]
        public void DetailsShowAColourPictureStraight()
        {
            MakeDatabase();
            MakeDefectDataFile();
            WritePicture(Misc.Intellispec.SensorDataType.eColorBayer, (x, y) => 200);
            Details(details =>
            {
                var picture = (System.Drawing.Bitmap)details.Controls.OfType<PictureBox>().Single().Image;
                Assert.Equal(new System.Drawing.Size(638, 480), picture.Size);
                for (int y = 0; y < 480; y++)
                    for (int x = 0; x < 638; x++)
                        Assert.Equal(System.Drawing.Color.FromArgb(200, 200, 200), picture.GetPixel(x, y));
            });
        }

        // Search, Export, Details and View Report are toggles: each click presses or unpresses them.
        [Fact]
        public void TheButtonsKeepTheirCaptionsThroughTheirClicks()
        {
            MakeDatabase();
            using (var form = Open())
            {
                // Each caption must be shown text, not a control name such as btnSearch, and it
                // must survive a press and a release.
                foreach (var name in new[] { "btnSearch", "btnExport", "btnDetails", "btnViewReport" })
                {
                    var button = (PTransTextButtonV2)Field(form, name);
                    string caption = button.Text;
                    Assert.DoesNotContain("btn", caption);
                    for (int i = 0; i < 2; i++)
                    {
                        button._IsPressed = !button._IsPressed;
                        Assert.Equal(caption, button.Text);
                    }
                }
            }
        }

        /// <summary>
        /// The three defects are rows 1 to 3, at minutes 5, 20 and 50. The type 6 row at minute 59
        /// carries the counter 400, and 400 − 100 gives the 300 parts.
        /// </summary>
        [Fact]
        public void QuickReportCountsPartsAndDefectsPerHourInTheReportViewer()
        {
            MakeDatabase();
            using (var form = Open())
            {
                Select(form, "cmbPPReports", "Bottle A");
                var span = (ucTimeSpan)Field(form, "ucTimeSpanReports");
                span._EditedDateAndTimeFrom = T0;
                span._EditedDateAndTimeTo = T0.AddHours(2);
                WithDialog<DefectDBReports.FormReportViewer>(() => Click(form, "Event_btnViewReport_Click"), viewer =>
                {
                    var report = viewer.Controls.Find("reportViewer", true).OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single();
                    DataTable page = report.CurrentPageData;
                    // 8:00-9:00: Bottle A made parts 100..400 with three defects; 9:00-10:00: none.
                    Assert.Equal(new object[] { 300, 3, "Bottle A" }, page.Rows[0].ItemArray.Skip(2).ToArray());
                    Assert.Equal(2, page.Rows.Count);
                    Assert.Equal(0, page.Rows[1]["RejectCount"]);
                });
            }
        }

        /// <summary>
        /// The viewer starts on "All Available Data", and its two pickers must be laid out with a
        /// usable size inside the span control.
        /// </summary>
        [Fact]
        public void TheSearchTakesTheTimeSpanSetInItsPickers()
        {
            MakeDatabase();
            using (var form = Open())
            {
                var span = (ucTimeSpan)Field(form, "ucTimeSpanSearch");
                Assert.Equal("All Available Data", ((ComboBox)Field(form, "cmbTimeSpanQuickSelectSearch")).SelectedItem.ToString());
                var pickers = span.Controls.OfType<DateTimePicker>().ToList();
                Assert.Equal(2, pickers.Count);
                Assert.All(pickers, p => Assert.True(p.Width > 100 && p.Height > 10 && span.ClientRectangle.Contains(p.Bounds), p.Bounds.ToString()));
                // Between minutes 60 and 120, only rows 5 and 6, at minutes 70 and 90, fall in
                // range. The minute-150 row lies after the span.
                pickers[0].Value = T0.AddMinutes(60);
                pickers[1].Value = T0.AddMinutes(120);
                Click(form, "Event_btnSearch_Click");
                var dgv = (DataGridView)Field(form, "dgv");
                Assert.Equal(new[] { T0.AddMinutes(70), T0.AddMinutes(90) }, dgv.Rows.Cast<DataGridViewRow>().Select(r => ((DefectDBRecord)r.DataBoundItem).TimeStamp));
            }
        }

        /// <summary>
        /// The three-hour span ends at minute 180 and so holds every row, the last at minute 150.
        /// Bottle B's counters are 450, 600 and 900, which give the 150 and 300 parts.
        /// </summary>
        [Fact]
        public void QuickReportOfAllPartProgramsCountsEachHoursOwnPartsAndRejects()
        {
            MakeDatabase();
            using (var form = Open())
            {
                var span = (ucTimeSpan)Field(form, "ucTimeSpanReports");
                span._EditedDateAndTimeFrom = T0;
                span._EditedDateAndTimeTo = T0.AddHours(3);
                WithDialog<DefectDBReports.FormReportViewer>(() => Click(form, "Event_btnViewReport_Click"), viewer =>
                {
                    var report = viewer.Controls.Find("reportViewer", true).OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single();
                    // Bottle B's run from 9:10 to 10:30: its parts 450..600 and two rejects in
                    // 9:00, 600..900 and one reject in 10:00.
                    Assert.Equal(new[] { "300 3 Bottle A", "150 2 Bottle B", "300 1 Bottle B" },
                        report.CurrentPageData.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Skip(2))));
                });
            }
        }

        [Fact]
        public void ExportWritesTheSearchResultsToAFile()
        {
            MakeDatabase();
            using (var form = Open())
            {
                // Bottle B's rows 5 to 7 use Camera 1, Camera 2, Cap Check and Label Check, but
                // never Bottle A.
                Select(form, "cmbPPSearch", "Bottle B");
                Click(form, "Event_btnSearch_Click");
                string message = null;
                WithDialog<PMessageBoxDlg>(() => Click(form, "Event_btnExport_Click"), box => message = AllText(box));
                // Single also fails if the export wrote no file or more than one.
                string file = Directory.GetFiles(ProjectFileLocations.BuildDataExportPath(), "DefectDB-*.txt").Single();
                Assert.Contains(Path.GetFileName(file), message);
                string text = File.ReadAllText(file);
                Assert.Contains("Camera 1", text);
                Assert.Contains("Label Check", text);
                Assert.DoesNotContain("Bottle A", text);
            }
        }

        // Each row of an export has a field under each caption of its title line.
        [Fact]
        public void ExportedRowsHaveAFieldUnderEachCaption()
        {
            MakeDatabase();
            using (var form = Open())
            {
                // No filter is set, so all the records are exported.
                Click(form, "Event_btnSearch_Click");
                WithDialog<PMessageBoxDlg>(() => Click(form, "Event_btnExport_Click"), box => { });
                string file = Directory.GetFiles(ProjectFileLocations.BuildDataExportPath(), "DefectDB-*.txt").Single();
                // Blank lines and lines starting with # are dropped, so lines[0] is the title line
                // whose field count every other line must match.
                string[] lines = File.ReadAllLines(file).Where(l => l != "" && !l.StartsWith("#")).ToArray();
                Assert.True(lines.Length > 1);
                Assert.All(lines, l => Assert.Equal(lines[0].Split('\t').Length, l.Split('\t').Length));
            }
        }

        // A machine part filter of two parts finds the defects of either part.
        [Fact]
        public void SearchByTwoMachinePartsFindsTheDefectsOfEither()
        {
            // Runs the generated search conditions straight against the database, without a form.
            MakeDatabase();
            var mp = new MachinePartFilter();
            mp.IndividualNameIDs.AddRange(new[] { 2, 5 });
            var filter = new SearchFilter
            {
                InspectionFilter = new InspectionInfo { ID = -2 }, SensorFilter = new SensorInfo { ID = -2 },
                PartProgramFilter = new PartProgramInfo { ID = -2 }, InspectionTypeFilter = InspectionTypeInfo.AllFilter,
                MPFilter = new[] { mp },
            };
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(m_root, "Selmerix", "Lane 1", "DefectDB.db")))
            {
                con.Open();
                // Each of the first seven rows gets one machine part, whose name ID equals its row
                // number, so parts 2 and 5 must find rows 2 and 5.
                Exec(con, "UPDATE FailedInspection SET MPCount = 1, MP1 = _rowid_ WHERE _rowid_ <= " + Rows.Length);
                using (var cmd = con.CreateCommand())
                {
                    // The conditions are joined with AND and the results ordered by row, so the
                    // expected list is compared in that order.
                    cmd.CommandText = "SELECT _rowid_ FROM FailedInspection WHERE " + string.Join(" AND ", DefectDBSearch.ConstructSearchConditions(null, filter))
                        + " ORDER BY _rowid_";
                    var found = new List<long>();
                    using (var rd = cmd.ExecuteReader())
                        while (rd.Read()) found.Add(rd.GetInt64(0));
                    Assert.Equal(new long[] { 2, 5 }, found);
                }
            }
        }

        /// <summary>
        /// No database is made, so lane 2 has none under the drive folder.
        /// </summary>
        [Fact]
        public void WithoutTheLanesDatabaseTheViewerSaysSoAndDoesNotStart()
        {
            string message = null;
            FormDefectDBViewer form = null;
            Exception failure = null;
            // On a thread of its own, as DDBViewer opens the viewer.
            var thread = new System.Threading.Thread(() =>
            {
                try { WithDialog<PMessageBoxDlg>(() => form = new FormDefectDBViewer(2, true, false), box => message = AllText(box)); }
                catch (Exception x) { failure = x; }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Null(failure);
            // If the constructor had thrown, form would be null, but the null check on failure
            // above stops that first.
            Assert.False(form._StartupOK);
            Assert.Contains("lane 2 cannot be opened", message);
            Assert.Contains("Source does not exist", message);
        }

        [Fact]
        public void ABadArgumentIsReportedBeforeTheViewerOpens()
        {
            // Options is a private type nested in Program, so it is created with nonPublic true
            // and reached by reflection.
            Type options = typeof(FormDefectDBViewer).Assembly.GetType("DefectDB.Program+Options");
            object o = Activator.CreateInstance(options, true);
            // The unknown switch must make the parsed result report an error that names it.
            object result = options.GetMethod("ProcessArgumentList").Invoke(o, new object[] { new[] { "/lane:1", "--bogus" } });
            Assert.True((bool)result.GetType().GetProperty("_IsError").GetValue(result));
            Assert.Contains("--bogus", (string)result.GetType().GetField("_ErrorMessage").GetValue(result));
        }

        // A catalog made without name sets (a file whose name table was not read) still lists the
        // lanes of the items added to it.
        [Fact]
        public void ACatalogWithoutNameSetsListsTheLanesOfItsItems()
        {
            // A catalog with no name sets must still list the lanes of its items. BeginAdd gets
            // the number of items that follow.
            var catalog = new DefectDataCatalog(null);
            catalog.BeginAdd(8);
            for (int lane = 1; lane <= 8; lane++)
                catalog.Add(new DefectDataCatalog.Item { LaneID = lane, TimeStamp = T0.AddMinutes(lane), SensorNameID = (NameID)20 });
            catalog.EndAdd();
            // Lane IDs come back in order 1 to 8, and lane 3's only sensor name is 20.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, catalog.GetLaneIDs());
            Assert.Equal(new[] { (NameID)20 }, catalog.GetSensorNames(3));
        }

        // Each lane's time range and the overall one span all the items added.
        [Fact]
        public void ACatalogsTimeRangesSpanItsItems()
        {
            // Lane 1's items are at minutes 1 and 5, and lane 2's single item is at minute 3. That
            // item lies inside lane 1's range, so the overall range is also 1 to 5.
            var catalog = new DefectDataCatalog(null);
            catalog.BeginAdd(3);
            foreach (int minute in new[] { 1, 5 })
                catalog.Add(new DefectDataCatalog.Item { LaneID = 1, TimeStamp = T0.AddMinutes(minute) });
            catalog.Add(new DefectDataCatalog.Item { LaneID = 2, TimeStamp = T0.AddMinutes(3) });
            catalog.EndAdd();
            // The ranges are kept in private fields and read here by reflection.
            var lanes = (Dictionary<int, TimeRange>)Field(catalog, "m_timeRangeByLaneID");
            Assert.Equal(new TimeRange(T0.AddMinutes(1), T0.AddMinutes(5)), lanes[1]);
            Assert.Equal(new TimeRange(T0.AddMinutes(1), T0.AddMinutes(5)), (TimeRange)Field(catalog, "m_timeRangeOverall"));
        }
    }
}
