/*
 * Maps LogColumn enum values to the captions, details levels and column types declared on them by
 * attributes. It also converts between single LogColumn values and the LogColumns bit mask, in
 * which the bit at position n stands for column value n. CreateColumns walks every LogColumn and
 * keeps those visible at the requested details level. Each kept column becomes a DataColumn named
 * after the enum value, with a translated caption. ToLogColumns builds a mask from columns, and
 * ToLogColumnList reads one back in ascending bit order.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Selmerix;
using Selmerix.Localization;
using Misc.Enumerations;

namespace LogReading
{
    public class ColumnSettingsAttribute : Attribute
    {
        static public readonly ColumnSettingsAttribute Default = new ColumnSettingsAttribute();

        public int _DefaultWidth_pix = 100;
        public int _MaxWith_pix = 0;
        public bool _Sortable = false;
    }

    static public class LogColumnHelper
    {
        /// <summary>
        /// When the column has no ColumnCaptionAttribute, this falls back to a message built from
        /// "@@" plus the enum name.
        /// </summary>
        public static Msg GetColumnCaption_(LogColumn lc)
        {
            var attr = lc.EnumGetItemAttribute<ColumnCaptionAttribute>();
            if (attr == null)
                return Msg.L("@@" + lc);
            return attr._MsgCaption;
        }

        public static Msg GetColumnOrganizerCaption_(LogColumn lc)
        {
            var attr = lc.EnumGetItemAttribute<ColumnCaptionAttribute>();
            if (attr == null)
                return Msg.L("@@" + lc);
            return attr._MsgOrganizerCaption;
        }

        /// <summary>
        /// A column without DetailsLevelAttribute is treated as Debug level.
        /// </summary>
        public static DetailsLevel GetDetailsLevel(LogColumn lc)
        {
            var attr = lc.EnumGetItemAttribute<DetailsLevelAttribute>();
            if (attr == null)
                return DetailsLevel.Debug;
            return attr._Level;
        }

        /// <summary>
        /// A column is shown when the requested level compares greater than or equal to the
        /// column's own level, so raising detailsLevelShown can only add columns.
        /// </summary>
        public static bool IsShownAtDetailsLevel(LogColumn lc, DetailsLevel detailsLevelShown)
        {
            var lcLevel = GetDetailsLevel(lc);
            return detailsLevelShown >= lcLevel;
        }

        public static Type GetColumnType(LogColumn lc)
        {
            var attr = lc.EnumGetItemAttribute<ColumnTypeAttribute>();
            return attr._Type;
        }

        static public List<DataColumn> CreateColumns(DetailsLevel detailsLevelShown)
        {
            var l = new List<DataColumn>();
            // Enum.GetValues yields the values in ascending numeric order, so the resulting list
            // follows that order.
            foreach (LogColumn lc in Enum.GetValues(typeof(LogColumn)))
            {
                if (IsShownAtDetailsLevel(lc, detailsLevelShown))
                {
                    var ca = lc.EnumGetItemAttribute<ColumnCaptionAttribute>();
                    // A missing attribute and an attribute with a null caption both end at the
                    // "@Unknown" message.
                    var mCaption = (ca != null) ? ca._MsgCaption : null;
                    if (mCaption == null)
                        mCaption = Msg.L("@Unknown");
                    string s = mCaption.ToTranslatedString();
                    // The DataColumn name is the untranslated enum name, which matches
                    // LogColumn.ToString(); only the Caption is translated.
                    var dc = new DataColumn(lc.ToString());
                    dc.Caption = s;
                    l.Add(dc);
                }
            }
            return l;
        }

        static public List<LogColumn> ToLogColumnList(LogColumns columns)
        {
            var l = new List<LogColumn>();
            uint i = (uint)columns;
            // Bit k of the mask maps to LogColumn value k. Example: mask 5 (binary 101) adds
            // column 0, skips 1, adds column 2, then i becomes 0 and the loop stops.
            for (int k = 0; i != 0; ++k)
            {
                if ((i & 1) != 0)
                {
                    var lc = (LogColumn)k;
                    l.Add(lc);
                }
                // The loop ends once no set bits remain, so high unset bits cost nothing. A
                // mask is shifted as unsigned, so the top bit clears like any other.
                i = i >> 1;
            }
            return l;
        }

        static public LogColumns ToLogColumns(params LogColumn[] columns)
        {
            var lcs = LogColumns.None;
            foreach (var c in columns)
            {
                // Each column sets the bit at its own value, so repeating a column leaves the mask
                // unchanged.
                lcs |= (LogColumns)(1 << (int)c);
            }
            return lcs;
        }

        static public bool Contains(LogColumns columns, LogColumn column)
        {
            LogColumns specColumns = ToLogColumns(column);
            // True when the column's bit is set in columns; other bits in columns do not matter.
            return (columns & specColumns) == specColumns;
        }

    }

}
