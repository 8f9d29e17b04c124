using System;
using System.IO;
using Selmerix;
using Selmerix.Localization;
using Selmerix.Logging;
using Selmerix.Tables;
using Logging;

namespace LogReading
{
    /// <summary>
    /// Reads a log file that Log wrote into a LogTable, one row a line.
    /// </summary>
    public static class LogFileReader
    {
        /// <summary>
        /// The message for a log that cannot be read; null when it can.
        /// </summary>
        public static MsgS CheckLogFile(string path)
        {
            if (File.Exists(path))
                return null;
            return Msg.S(Str.The_following_files_can_not_be_opened_for_reading_.Dflt);
        }

        internal static LogTable Read(string path)
        {
            var table = new LogTable(Path.GetFileName(path));
            foreach (LogColumn lc in Enum.GetValues(typeof(LogColumn)))
                DataColumnEx.AddToTable(table, lc.ToString(), LogColumnHelper.GetColumnCaption_(lc), LogColumnHelper.GetColumnType(lc), (int)lc);

            int lineNumber = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                lineNumber++;
                if (line == "")
                    continue;
                LogParser.Entry entry = LogParser.parseLine(lineNumber, line);
                var row = table.NewRow();
                row[(int)LogColumn.Tag] = entry;
                row[(int)LogColumn.RowMarkup] = new RowMarkup();
                row[(int)LogColumn.LogMarkup] = 0;
                row[(int)LogColumn.Line] = lineNumber;
                row[(int)LogColumn.ParseErrorDetail] = entry.ParseError ?? "";
                if (entry.TimeStamp != DateTime.MinValue)
                    row[(int)LogColumn.DateTime] = new ExtendedDateTime(entry.TimeStamp, entry.AtomicID);
                row[(int)LogColumn.LogType] = LogTypeHolder.For(entry.LogType);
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
