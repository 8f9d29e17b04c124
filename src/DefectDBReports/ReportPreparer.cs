/*
 * Builds the quick-report tables from a lane's defect database. Prepare first calls ReadRows for
 * the inspection and parts-counter rows in the range, then BuildRuns to group them into part
 * program runs, and finally places the runs under hour, day, week or month elements, or one
 * element per run. The results are written into the two report tables together with a label step
 * for the chart. Stored timestamps are offsets from the time base in the accumulated results, and
 * part program names are read from that same object's name table.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Misc.Attributes;
using Misc.DateAndTime;
using DefectDB;

namespace DefectDBReports
{
    /// <summary>
    /// Prepares the quick reports from a lane's defect database: per time step from the start to
    /// the end time, the parts made (from the TotalParts counter of the rows) and the rejects (the
    /// failed inspection rows), for one part program or all.
    /// </summary>
    public class ReportPreparer
    {
        public enum TimeStep
        {
            [EnumItemDisplayName("`Hour")]
            Hour,
            [EnumItemDisplayName("`Day")]
            Day,
            [EnumItemDisplayName("`Week")]
            Week,
            [EnumItemDisplayName("`Month")]
            Month,
            /// <summary>
            /// One element per run of a part program, whatever its length.
            /// </summary>
            [EnumItemDisplayName("`Part Program Run")]
            UnrunTime,
        }

        private readonly SQLiteConnection m_dbConnection;
        /// <summary>
        /// Holds the time base added to stored timestamps and the name table used to label runs.
        /// </summary>
        private readonly AccumulatedReadResults m_accResults;

        public ReportPreparer(SQLiteConnection dbConnection, AccumulatedReadResults accResults)
        {
            m_dbConnection = dbConnection;
            m_accResults = accResults;
        }

        /// <summary>
        /// The start of the time element that holds t.
        /// </summary>
        public static DateTime StepStart(DateTime t, TimeStep step)
        {
            switch (step)
            {
                case TimeStep.Hour: return new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0, t.Kind);
                case TimeStep.Day: return t.Date;
                // DayOfWeek counts from Sunday as 0, so weeks start on Sunday; for a Wednesday
                // (3), this goes back three days.
                case TimeStep.Week: return t.Date.AddDays(-(int)t.DayOfWeek);
                case TimeStep.Month: return new DateTime(t.Year, t.Month, 1, 0, 0, 0, t.Kind);
                // UnrunTime has no grid, so the time is returned unchanged.
                default: return t;
            }
        }

        private static DateTime NextStep(DateTime start, TimeStep step)
        {
            switch (step)
            {
                case TimeStep.Hour: return start.AddHours(1);
                case TimeStep.Day: return start.AddDays(1);
                case TimeStep.Week: return start.AddDays(7);
                // Month is the only step that reaches this default, because Prepare never calls
                // this with UnrunTime.
                default: return start.AddMonths(1);
            }
        }

        private class Row
        {
            public long Time;
            public int RecordType;
            public int PartProgramNameID;
            public int TotalParts;
        }

        private List<Row> ReadRows(int? partProgramNameID, DateTime from, DateTime to)
        {
            var rows = new List<Row>();
            using (SQLiteCommand command = m_dbConnection.CreateCommand())
            {
                // The range is half-open, from inclusive and to exclusive, and BuildRuns relies on
                // the rows being ordered by time.
                command.CommandText = "SELECT PartTimeStamp, RecordType, PartProgramNameID, TotalParts FROM FailedInspection "
                    + "WHERE PartTimeStamp >= @from AND PartTimeStamp < @to AND RecordType IN (@inspection, @totalParts)"
                    + (partProgramNameID.HasValue ? " AND PartProgramNameID = @pp" : "")
                    + " ORDER BY PartTimeStamp";
                // The bounds are shifted into the stored offset form by subtracting the time base,
                // and rows are shifted back by adding it.
                command.Parameters.AddWithValue("@from", UnixTime.FromDateTime(from) - m_accResults._TimeBase);
                command.Parameters.AddWithValue("@to", UnixTime.FromDateTime(to) - m_accResults._TimeBase);
                command.Parameters.AddWithValue("@inspection", (int)DefectDBSchema.RecordType.Inspection);
                command.Parameters.AddWithValue("@totalParts", (int)DefectDBSchema.RecordType.TotalParts);
                if (partProgramNameID.HasValue)
                    command.Parameters.AddWithValue("@pp", partProgramNameID.Value);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(new Row
                        {
                            Time = m_accResults._TimeBase + Convert.ToInt64(reader.GetValue(0)),
                            RecordType = Convert.ToInt32(reader.GetValue(1)),
                            PartProgramNameID = Convert.ToInt32(reader.GetValue(2)),
                            TotalParts = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader.GetValue(3)),
                        });
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// One element per run of a part program: a row of another part program starts the next,
        /// and a row of the next time element the run's next piece. Parts are the growth of the
        /// TotalParts counter within the run (a piece from the last counter of the piece before).
        /// </summary>
        private static List<DefectDataElement> BuildRuns(List<Row> rows, TimeStep step)
        {
            var runs = new List<DefectDataElement>();
            DefectDataElement run = null;
            int firstTotal = 0;
            int lastTotal = 0;
            foreach (Row r in rows)
            {
                bool samePP = run != null && run.PartProgramNameID == r.PartProgramNameID;
                // When the part program differs, the short-circuit skips the time check, so run is
                // never read while it is still null.
                if (!samePP || (step != TimeStep.UnrunTime
                    && StepStart(UnixTime.ToDateTime(r.Time), step) != StepStart(run.dtTimeElementStart, step)))
                {
                    run = new DefectDataElement { tsFirst = r.Time, tsLast = r.Time, PartProgramNameID = r.PartProgramNameID, dtTimeElementStart = UnixTime.ToDateTime(r.Time) };
                    runs.Add(run);
                    // A piece that continues the same part program counts from the last counter
                    // seen. For example, counters 100 and 105 in one hour and 112 in the next give
                    // 5 parts for the first piece and 7 for the second.
                    firstTotal = samePP ? lastTotal : r.TotalParts;
                }
                lastTotal = r.TotalParts;
                run.tsLast = r.Time;
                if (r.RecordType == (int)DefectDBSchema.RecordType.Inspection)
                    ++run.DefectCount;
                // Max keeps the largest growth seen so far, so a counter that drops or reads 0
                // never lowers the count.
                run.PartCount = Math.Max(run.PartCount, r.TotalParts - firstTotal);
            }
            foreach (DefectDataElement e in runs)
                e.PartCount = Math.Max(e.PartCount, e.DefectCount);
            return runs;
        }

        /// <summary>
        /// Fills dataSet with the report from 'from' to 'to' and gives the step of the chart's
        /// time labels. A null part program takes all of them.
        /// </summary>
        public void Prepare(int? partProgramNameID, DateTime from, DateTime to, TimeStep step,
                            DataSetReports dataSet, out int labelStep)
        {
            if (to < from)
            {
                // Reversed bounds are swapped rather than giving an empty report.
                DateTime t = from; from = to; to = t;
            }
            List<DefectDataElement> runs = BuildRuns(ReadRows(partProgramNameID, from, to), step);

            // The time elements, each with its part program runs as children.
            var elements = new List<DefectDataElement>();
            if (step == TimeStep.UnrunTime)
            {
                foreach (DefectDataElement run in runs)
                {
                    var e = new DefectDataElement { Children = new List<DefectDataElement>(), dtTimeElementStart = run.dtTimeElementStart };
                    e.AddFirst(run);
                    elements.Add(e);
                }
            }
            else
            {
                int ndxRun = 0;
                // The grid starts at the step start that holds from, so the first element can
                // begin before from, although no rows before from are read.
                for (DateTime t = StepStart(from, step); t < to; t = NextStep(t, step))
                {
                    DateTime tEnd = NextStep(t, step);
                    var e = new DefectDataElement
                    {
                        Children = new List<DefectDataElement>(),
                        dtTimeElementStart = t,
                        tsFirst = UnixTime.FromDateTime(t),
                        tsLast = UnixTime.FromDateTime(t),
                    };
                    // Both the runs and the elements are in time order, so one index walks the
                    // runs once. Each run goes under the element in which it starts, even when it
                    // lasts past that element's end.
                    while (ndxRun < runs.Count && runs[ndxRun].tsFirst < UnixTime.FromDateTime(tEnd))
                        e.Children.Add(runs[ndxRun++]);
                    e.UpdateFromChildren();
                    elements.Add(e);
                }
            }

            dataSet.TimeElements.Clear();
            dataSet.TimeElementsDetails.Clear();
            foreach (DefectDataElement e in elements)
            {
                string chartTime = ChartTime(e.dtTimeElementStart, step);
                dataSet.TimeElements.Rows.Add(e.dtTimeElementStart.ToOADate(), chartTime, e.PartCount, e.DefectCount);
                if (e.ChildCount == 0)
                    dataSet.TimeElementsDetails.Rows.Add(e.dtTimeElementStart.ToOADate(), chartTime, 0, 0, DBNull.Value);
                foreach (DefectDataElement run in e.Children)
                {
                    dataSet.TimeElementsDetails.Rows.Add(e.dtTimeElementStart.ToOADate(), chartTime, run.PartCount, run.DefectCount,
                        m_accResults._NameTable.GetName(run.PartProgramNameID));
                }
            }

            // About a dozen labels along the time axis.
            labelStep = Math.Max(1, (elements.Count + 11) / 12);
        }

        private static string ChartTime(DateTime t, TimeStep step)
        {
            // These are standard format strings, so the text follows the current culture: short
            // time for hours, year and month for months, date and time for runs, and short date
            // otherwise.
            switch (step)
            {
                case TimeStep.Hour: return t.ToString("t");
                case TimeStep.Month: return t.ToString("Y");
                case TimeStep.UnrunTime: return t.ToString("g");
                default: return t.ToString("d");
            }
        }
    }
}
