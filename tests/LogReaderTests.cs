/*
 * Writes small logs in the log's line format and checks how the reader takes them. The parser
 * splits a line into time, ID, subsystem and message, or flags a parse error, and the reader's
 * form fills its table and grid from a file. The view's daily time span and the reader's read
 * amount are shared configuration singletons that the tests change and then restore with
 * RestoreDefaults in finally. The working folder is switched to the texts folder for each test so
 * the form can load its texts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LogReading;
using Selmerix.Logging;
using Xunit;

namespace Intellispec.Tests
{
    // A log in the form Log writes, read as LogReader reads it.
    public class LogReaderTests : IDisposable
    {
        // The reader's texts come from IntellispecResources.exe in the working folder, as in the
        // program (xunit works in out/tests).
        readonly string m_cwd = Directory.GetCurrentDirectory();
        public LogReaderTests() { Directory.SetCurrentDirectory(LocalizationTests.Texts); }
        public void Dispose() { Directory.SetCurrentDirectory(m_cwd); }

        /// <summary>
        /// Writes two entries, at 08:00 and 14:00, to a fresh temporary file and returns its path.
        /// </summary>
        static string WriteLog()
        {
            string file = Path.Combine(Run.TempFolder(), "ISpec.log");
            File.WriteAllLines(file, new[]
            {
                "I[2026-12-13 08:00:00:000][01][Camera,I][0] Camera ready",
                "E[2026-12-13 14:00:00:000][02][Lane,E][1] Reject gate jammed",
            });
            return file;
        }

        [Fact]
        public void LogIsParsedIntoEntries()
        {
            LogParser.Entry entry = LogParser.parseLine(7, "E[2026-12-13 14:00:00:000][02][Lane,E][1] Reject gate jammed");
            // A full header parses without error into the fields checked below: the second bracket
            // is the atomic ID, and the first part of the third is the subsystem.
            Assert.Null(entry.ParseError);
            Assert.Equal(new DateTime(2026, 12, 13, 14, 0, 0), entry.TimeStamp);
            Assert.Equal(2, entry.AtomicID);
            Assert.Equal("Lane", entry.Subsystem);
            Assert.Equal("Reject gate jammed", entry.Message);
            // A line without the header yields a ParseError instead of an exception.
            Assert.NotNull(LogParser.parseLine(8, "no header here").ParseError);

            var form = new FormLogReader(WriteLog(), -1);
            Assert.Equal(2, form._Table.Rows.Count);
            // Row 1 is the file's second line, so rows follow file order.
            Assert.Contains("Reject gate jammed", form._Table.Rows[1][(int)LogColumn.Message].ToString());
            form.Dispose();
        }

        [Fact]
        public void DailyTimeSpanFilterHidesTheEntriesOutsideIt()
        {
            DateTime today = DateTime.Today;
            var view = ViewConfiguration.Instance();
            view._UseDailyTimeSpanFilter = true;
            // Only the 14:00 entry falls between 12:00 and 16:00, so the grid keeps one row.
            view._DailyTimeSpanFrom = today.AddHours(12);
            view._DailyTimeSpanTo = today.AddHours(16);
            try
            {
                var form = new FormLogReader(WriteLog(), -1);
                // The grid is taken as the form's first control and counted once the form is
                // shown.
                form.Show();
                var grid = (DataGridView)form.Controls[0];
                Assert.Equal(1, grid.Rows.Count);
                form.Dispose();
            }
            finally
            {
                view.RestoreDefaults();
            }
        }

        // A lane's log as Log writes it (ISpecV.lane2+0.log, after its header): the read amount's days (7 by default) before
        // the latest entry are shown, an entry 43 days older is not; with the read amount All it is.
        [Fact]
        public void ReadAmountShowsTheDaysBeforeTheLatestEntry()
        {
            string folder = Run.TempFolder();
            // The three lines before the entries are the file's header, not entries.
            File.WriteAllLines(Path.Combine(folder, "ISpecV.lane2+0.log"), new[]
            {
                "Version=1.0",
                "Time=2026-10-31 08:00:00:000",
                "TemporaryIDs=0123",
                "E[2026-10-31 08:00:00:000][01][Lane,E][0] Reject gate jammed",
                "I[2026-12-13 08:00:00:000][02][Camera,I][0] Camera ready",
            });
            var reader = ReaderConfiguration.Instance();
            try
            {
                // The form is given the base name, and the entry it shows has 2 in its lane
                // column.
                var form = new FormLogReader(Path.Combine(folder, "ISpecV.log"), 1);
                form.Show();
                var grid = (DataGridView)form.Controls[0];
                Assert.Equal(1, grid.Rows.Count);
                Assert.Contains("Camera ready", grid.Rows[0].Cells[(int)LogColumn.Message].Value.ToString());
                Assert.Equal("2", grid.Rows[0].Cells[(int)LogColumn.Lane].Value.ToString());

                reader._ReadAmount = ReadAmount.All;
                // LoadLog reloads into the same grid, which now holds both entries.
                form.LoadLog(Path.Combine(folder, "ISpecV.log"), 1);
                Assert.Equal(2, grid.Rows.Count);
                form.Dispose();
            }
            finally
            {
                reader.RestoreDefaults();
            }
        }

        [Fact]
        public void MissingLogHasItsMessage()
        {
            // CheckLogFile returns null for a log that exists and a message for one that does not.
            Assert.Null(LogFileReader.CheckLogFile(WriteLog(), -1));
            Assert.NotNull(LogFileReader.CheckLogFile(Path.Combine(Run.TempFolder(), "missing.log"), -1));
        }
    }
}
