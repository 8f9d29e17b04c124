using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Selmerix;
using Selmerix.Localization;
using Selmerix.Logging;
using Selmerix.Tables;
using Logging;
using WelsaRia;

namespace LogReading
{
    /// <summary>
    /// Reads a log that Log wrote into a LogTable, one row a line.
    /// </summary>
    public static class LogFileReader
    {
        /// <summary>
        /// The files of the log named path as Log writes them: each lane into "name.lane&lt;n&gt;+0.ext"
        /// and "+1" (Log.LogFileName, SplitFileStream). With a lane index (0 for lane 1) the files of
        /// that lane; without one (-1) the file named, or where there is none, the files of every lane
        /// of that name.
        /// </summary>
        public static string[] LogFiles(string path, int laneIndex)
        {
            if (laneIndex >= 0)
                path = new Log.LogFileName(path, laneIndex + 1).LaneBase;
            else if (File.Exists(path))
                return new[] { path };
            var files = SplitFileStream.getNames(path).Where(File.Exists).ToList();
            string dir = Path.GetDirectoryName(path);
            if (laneIndex < 0 && files.Count == 0 && Directory.Exists(dir))
                files.AddRange(Directory.GetFiles(dir, Path.GetFileNameWithoutExtension(path) + ".lane*+*" + Path.GetExtension(path)));
            return files.ToArray();
        }

        /// <summary>
        /// The message for a log that cannot be read; null when it can.
        /// </summary>
        public static MsgS CheckLogFile(string path, int laneIndex)
        {
            if (LogFiles(path, laneIndex).Length > 0)
                return null;
            return Msg.S(Str.The_following_files_can_not_be_opened_for_reading_.Dflt);
        }

        /// <summary>
        /// The entries of the log's files in the order of their times, each with the lane its file
        /// is of. ReaderConfiguration's _EarliestTimeDisplayed is set from the latest entry: the
        /// read amount's days before it, or all entries.
        /// </summary>
        internal static LogTable Read(string path, int laneIndex)
        {
            var table = new LogTable(Path.GetFileName(path));
            foreach (LogColumn lc in Enum.GetValues(typeof(LogColumn)))
                DataColumnEx.AddToTable(table, lc.ToString(), LogColumnHelper.GetColumnCaption_(lc), LogColumnHelper.GetColumnType(lc), (int)lc);

            var entries = new List<Tuple<DateTime, LogParser.Entry, LaneDescriptor>>();
            foreach (string file in LogFiles(path, laneIndex))
            {
                Match lane = Regex.Match(Path.GetFileName(file), @"\.lane(\d+)\+\d+\.");
                LaneDescriptor laneDescriptor = lane.Success ? new LaneDescriptor(int.Parse(lane.Groups[1].Value) - 1) : LaneDescriptor.Empty;
                int lineNumber = 0;
                DateTime time = DateTime.MinValue;
                bool header = true;
                foreach (string line in File.ReadAllLines(file))
                {
                    lineNumber++;
                    if (line == "")
                        continue;
                    LogParser.Entry entry = LogParser.parseLine(lineNumber, line);
                    // The file's header (Version=, Time=, TemporaryIDs=) stands before its first entry.
                    if (header && entry.ParseError != null)
                        continue;
                    header = false;
                    // A line without a time keeps its place after the line before it.
                    if (entry.TimeStamp != DateTime.MinValue)
                        time = entry.TimeStamp;
                    entries.Add(Tuple.Create(time, entry, laneDescriptor));
                }
            }

            ReaderConfiguration reader = ReaderConfiguration.Instance();
            reader._EarliestTimeDisplayed = reader._ReadAmount == ReadAmount.Default && entries.Count > 0
                ? entries.Max(e => e.Item1) - reader._MaxTimeBeforeLatestEntry : DateTime.MinValue;

            foreach (var e in entries.OrderBy(e => e.Item1))
            {
                LogParser.Entry entry = e.Item2;
                var row = table.NewRow();
                row[(int)LogColumn.Tag] = entry;
                row[(int)LogColumn.RowMarkup] = new RowMarkup();
                row[(int)LogColumn.LogMarkup] = 0;
                row[(int)LogColumn.Line] = entry.Line;
                row[(int)LogColumn.ParseErrorDetail] = entry.ParseError ?? "";
                if (entry.TimeStamp != DateTime.MinValue)
                    row[(int)LogColumn.DateTime] = new ExtendedDateTime(entry.TimeStamp, entry.AtomicID);
                row[(int)LogColumn.LogType] = LogTypeHolder.For(entry.LogType);
                row[(int)LogColumn.Lane] = e.Item3;
                string err;
                Msg msg = entry.ParseError == null ? Msg.fromXmlString(entry.Message, out err) : null;
                row[(int)LogColumn.Message] = new MsgHolder(msg ?? Msg.L("@{0}", entry.Message), entry.IndentLevel);
                table.Rows.Add(row);
            }
            table.PostProcessLoadData();
            return table;
        }
    }
}
