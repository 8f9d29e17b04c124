/*
 * Names the log table's columns and attaches to each one a caption text, a details level and the
 * type of value it holds. Some also get a default width in pixels and whether they can be sorted.
 * A member's value is its position and also picks its bit in LogColumns, so changing a value moves
 * both.
 */
using System;
using Selmerix;

namespace LogReading
{
    /// <summary>
    /// The columns of a LogTable, by position: bit k of LogColumns stands for the column of value
    /// k. No column has the value 10 (bit 0x400 is left unused): the table holds a filler column
    /// there (DataColumnEx).
    /// </summary>
    public enum LogColumn
    {
        /// <summary>
        /// The first five columns are marked Debug, as are State_Online and State_Alarms_Detail;
        /// the rest are User.
        /// </summary>
        [ColumnCaption("@Tag"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(object))]
        Tag = 0,
        [ColumnCaption("@Markup"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(RowMarkup))]
        RowMarkup = 1,
        [ColumnCaption("@Log Markup"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(int))]
        LogMarkup = 2,
        [ColumnCaption("@Line"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(int)), ColumnSettings(_DefaultWidth_pix = 60, _Sortable = true)]
        Line = 3,
        [ColumnCaption("@Parse Error"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(string))]
        ParseErrorDetail = 4,
        /// <summary>
        /// Date and time also come split into Weekday, Date and Time columns, each with its own
        /// value type.
        /// </summary>
        [ColumnCaption("@Date and Time"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(ExtendedDateTime)), ColumnSettings(_DefaultWidth_pix = 160, _Sortable = true)]
        DateTime = 5,
        [ColumnCaption("@Weekday"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(WeekdayDescriptor)), ColumnSettings(_DefaultWidth_pix = 80, _Sortable = true)]
        Weekday = 6,
        [ColumnCaption("@Date"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(DateDescriptor)), ColumnSettings(_DefaultWidth_pix = 90, _Sortable = true)]
        Date = 7,
        [ColumnCaption("@Time"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(TimeDescriptor)), ColumnSettings(_DefaultWidth_pix = 90, _Sortable = true)]
        Time = 8,
        [ColumnCaption("@Type"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(LogTypeHolder)), ColumnSettings(_DefaultWidth_pix = 90, _Sortable = true)]
        LogType = 9,
        /// <summary>
        /// Value 11 gives bit 1 &lt;&lt; 11 = 0x800; Message at 12 gives 0x1000.
        /// </summary>
        [ColumnCaption("@Lane"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(LaneDescriptor)), ColumnSettings(_DefaultWidth_pix = 80, _Sortable = true)]
        Lane = 11,
        /// <summary>
        /// Message has the widest default, 600 px, and like the two alarm columns sets a width
        /// without _Sortable. Columns with no ColumnSettings have no width set here.
        /// </summary>
        [ColumnCaption("@Message"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(MsgHolder)), ColumnSettings(_DefaultWidth_pix = 600)]
        Message = 12,
        [ColumnCaption("@User"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(UserDescriptor)), ColumnSettings(_DefaultWidth_pix = 100, _Sortable = true)]
        State_User = 13,
        [ColumnCaption("@Online"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(OnLineDescriptor)), ColumnSettings(_DefaultWidth_pix = 60, _Sortable = true)]
        State_Online = 14,
        [ColumnCaption("@Part Program"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(PartProgramDescriptor)), ColumnSettings(_DefaultWidth_pix = 120, _Sortable = true)]
        State_PartProgram = 15,
        [ColumnCaption("@Alarms"), DetailsLevel(DetailsLevel.User), ColumnType(typeof(AlarmOverall)), ColumnSettings(_DefaultWidth_pix = 80)]
        State_Alarms_Overall = 16,
        [ColumnCaption("@Alarm Details"), DetailsLevel(DetailsLevel.Debug), ColumnType(typeof(AlarmDescriptor)), ColumnSettings(_DefaultWidth_pix = 200)]
        State_Alarms_Detail = 17,
    }
}
