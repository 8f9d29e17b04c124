/*
 * Binds a WinForms DataGridView to a LogTable. For each row it computes markup: runs of collapsed
 * internal errors and warnings, and a filter flag taken from the view configuration. It then
 * copies only the rows that pass the filter into a new DataTable, makes that table the grid's data
 * source, and restores captions, column tags and column visibility. Attach must come first: it
 * wires the grid's CellFormatting, DataError and CellPainting handlers, applies the language, and
 * creates the row markup that later steps cast to RowMarkup. Cell formatting colours each row by
 * log type and markup, while text-search matches are kept as cell positions and drawn as
 * rectangles during painting. BeginUpdate and EndUpdate bracket batches of changes through three
 * Suspender objects that the row and column visibility updates consult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using Selmerix;
using Selmerix.Localization;
using Selmerix.Tables;

using Misc;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI;
using Misc.UtilityClasses;

using Logging;

namespace LogReading
{
	/// <summary>
	/// Class <see cref="DataGridLogView"/>.
	/// </summary>
	class DataGridLogView 
	{
		/// <summary>
		/// Fixed positions of columns in LogTable rows: the RowMarkup object, the row's own table
		/// position written by Populate, the LogTypeHolder, and a value whose cached text Populate
		/// refreshes. The grid binds to a copy of the table that keeps the same schema, so these
		/// positions also index the grid's bound rows.
		/// </summary>
		private const int ColIndex_Markup = 1;
		private const int ColIndex_TableIndex = 3;
		private const int ColIndex_LogType = 9;
		private const int ColIndex_PartProgramColor = 12;

		#region Construction

		/// <summary>
		/// Class constructor.
		/// </summary>
		public DataGridLogView()
		{
			// Each Suspender is built around the method whose calls it defers. UpdateRowVisibility
			// and UpdateColumnVisibility call MarkHit on their own suspender and return while it
			// is suspended.
			m_suspender_UpdateRowVisibility = new Suspender(
                delegate()
                {
					UpdateRowVisibility();
                }
			);

			m_suspender_UpdateColumnVisibility = new Suspender(
                delegate()
                {
					UpdateColumnVisibility();
                }
			);

			m_suspender_Populate = new Suspender(
                delegate()
                {
                    Populate();
                }
			);
		}
		#endregion Construction

		#region Public methods

		/// <summary>
		/// The table maps a LogColumn to a column position, and callers use the result to index
		/// m_dgv.Columns. This relies on grid columns being in table-column order, which binding to
		/// a copy of the table gives.
		/// </summary>
		public int GetGridColumnIndex(LogColumn column)
		{
			return m_table.GetColumnIndex(column);
		}

		public int FindMaxTextWidth(IEnumerable<string> texts, LogColumn column)
		{
			int ndxColumn = GetGridColumnIndex(column);
			// Falls back to the grid's font when the index is past the end of the column list, for
			// example before any columns are bound.
			Font font = (ndxColumn < m_dgv.Columns.Count) ? m_dgv.Columns[ndxColumn].DefaultCellStyle.Font : m_dgv.Font;
			int width = LayoutHelper.FindMaxTextWidth(texts, font);
			return width;
		}

		public LogColumn GetColumnType(int ndxGridColumn)
		{
			// The tag is set only by SetColumnTags, which Populate calls only when at least one
			// row passes the filter. Before that, Tag is null and reading its field throws; the
			// same holds for the other tag accessors here.
			GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxGridColumn].Tag;
			return columnTag._LogColumn;
		}

		public void SetSizedColumnWidth(LogColumn column, int sizedWidth)
		{
			// Skips an unbound grid with no columns. The stored width lives on the column's tag
			// and survives a Populate only if the caller passes the tags from GetColumnTags back
			// into it.
			if (m_dgv.Columns.Count > 0)
			{
				int ndxColumn = GetGridColumnIndex(column);
				GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxColumn].Tag;
				columnTag._SizedWith = sizedWidth;
			}
		}

		public DataColumnEx GetTableColumn(int ndxGridColumn)
		{
			GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxGridColumn].Tag;
			return columnTag._DataColumn;
		}

		public int GetMaxColumnWidth(int ndxGridColumn)
		{
			GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxGridColumn].Tag;
			// A stored maximum of zero or less means no limit. For example, a tag with _MaxWidth 0
			// yields 2147483647, while one with 150 yields 150.
			if (columnTag._MaxWidth <= 0)
				return int.MaxValue;
			else
				return columnTag._MaxWidth;
		}

		public int GetDefaultColumnWidth(int ndxGridColumn)
		{
			GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxGridColumn].Tag;
			return columnTag._DefaultWith;
		}

		public int GetSizedColumnWidth(int ndxGridColumn)
		{
			GridColumnTag columnTag = (GridColumnTag)m_dgv.Columns[ndxGridColumn].Tag;
			return columnTag._SizedWith;
		}

		/// <summary>
		/// Suspends layout and all three suspenders, so visibility updates made during a batch are
		/// only recorded with MarkHit; EndUpdate undoes each step. Does nothing when no grid is
		/// attached.
		/// </summary>
		public void BeginUpdate()
		{
			if (m_dgv == null)
				return;

			m_dgv.SuspendLayout();

			m_suspender_Populate.Suspend();
			m_suspender_UpdateColumnVisibility.Suspend();
			m_suspender_UpdateRowVisibility.Suspend();
		}

		public void EndUpdate()
		{
			if (m_dgv == null)
				return;

			// Layout is resumed last, so any work triggered by resuming the suspenders still runs
			// with layout suspended.
			m_suspender_Populate.Resume();
			m_suspender_UpdateColumnVisibility.Resume();
			m_suspender_UpdateRowVisibility.Resume();

			m_dgv.ResumeLayout();
		}

		public void MarkFirstDisplayedRow()
		{
			if (m_dgv == null)
				return;
		}

		/// <summary>
		/// While suspended, the request is only recorded. Otherwise row visibility is recomputed by
		/// a full Populate, which refilters every row and rebinds the grid.
		/// </summary>
		public void UpdateRowVisibility()
		{
			if (m_suspender_UpdateRowVisibility.Suspended)
			{
				m_suspender_UpdateRowVisibility.MarkHit();
				return;
			}

			if (m_dgv == null)
				return;

			Populate();
		}

		public void UpdateColumnVisibility()
		{
			if (m_suspender_UpdateColumnVisibility.Suspended)
			{
				m_suspender_UpdateColumnVisibility.MarkHit();
				return;
			}

			if (m_dgv == null)
				return;

			m_dgv.SuspendLayout();

			// Every value of the LogColumn enum is shown exactly when it is in the configured set.
			// Each enum value must map to an existing grid column, or the indexer throws.
			LogColumns columns = ViewConfiguration.Instance()._ColumnsShown;

			foreach (LogColumn column in Enum.GetValues(typeof(LogColumn)))
			{
				bool show = LogColumnHelper.Contains(columns, column);
				m_dgv.Columns[GetGridColumnIndex(column)].Visible = show;
			}

			m_dgv.ResumeLayout();
		}

		public void Attach(DataGridView dgv, LogTable table)
		{
			// Both arguments must be non-null. Reattaching the same grid and table does nothing;
			// otherwise the handlers move from the old grid to the new one before the fields
			// change, so the old grid stops calling into this view.
			ArgumentCheck.FailOnNullR(0, dgv);
			ArgumentCheck.FailOnNullR(1, table);

			if (ReferenceEquals(dgv, m_dgv) &&
                ReferenceEquals(table, m_table))
            {
				return;
            }

			UnregisterEventHandlers();

			m_dgv = dgv;
			m_table = table;

			// Registration must follow the field assignments because it subscribes on m_dgv. The
			// SetLanguage call that follows passes m_currentCulture back to itself, so its culture
			// test never differs. Retranslation therefore happens here only when the configured
			// message mode differs from m_msgMode.
			RegisterEventHandlers();

			// initialize the view with the default configuration of the view
			SetLanguage(m_currentCulture, ViewConfiguration.Instance()._MsgMode, false);

			// ReInitialize the various lists
			ReInitialize();
		}

		public void Detach()
		{
			// After this, calls that use m_dgv or m_table throw until Attach runs again, except
			// those that check for a null grid first.
			UnregisterEventHandlers();

			m_dgv = null;
			m_table = null;
		}
        #endregion // Public methods

        #region Class Highlights
        /// <summary>
        /// Holds text-search matches as row, column, start and end positions in grid coordinates,
        /// without duplicates; painting and ClearHighlights read it.
        /// </summary>
        private class Highlights
        {
            public class Location
            {
                public readonly int NdxRow;
                public readonly int NdxColumn;
                public readonly int NdxFirst;
                public readonly int NdxEnd;

                public Location(int ndxRow, int ndxColumn, int ndxFirst, int ndxEnd)
                {
                    NdxRow = ndxRow;
                    NdxColumn = ndxColumn;
                    NdxFirst = ndxFirst;
                    NdxEnd = ndxEnd;
                }

                /// <summary>
                /// Compares all four indexes through the overloaded operator, so a null or
                /// non-Location argument gives false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    Location loc = obj as Location;
                    if (loc == (Location)null)
                        return false;
                    return this == loc;
                }

                public static bool operator ==(Location lhs, Location rhs)
                {
                    if (ReferenceEquals(lhs, rhs))
                        return true;
                    if (ReferenceEquals(lhs, null))
                        return false;
                    if (ReferenceEquals(rhs, null))
                        return false;

                    return lhs.NdxRow == rhs.NdxRow && lhs.NdxColumn == rhs.NdxColumn && lhs.NdxFirst == rhs.NdxFirst && lhs.NdxEnd == rhs.NdxEnd;
                }

                public static bool operator !=(Location lhs, Location rhs)
                {
                    return !(lhs == rhs);
                }

                /// <summary>
                /// Hashing on the row alone is consistent with equality, because equal locations
                /// always share a row. Locations in the same row collide but still compare unequal.
                /// </summary>
                public override int GetHashCode()
                {
                    return this.NdxRow.GetHashCode();
                }
            }

            /// <summary>
            /// Linear scan over every stored location; it runs for each painted cell, so its cost
            /// grows with the number of matches.
            /// </summary>
            public bool HasHighlight(int ndxRow)
            {
                for (int i = 0; i < m_locations.Count; i++)
                {
                    if (m_locations[i].NdxRow == ndxRow)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Returns a copy, so callers can iterate it while the underlying list is cleared, as
            /// ClearHighlights does.
            /// </summary>
            public List<Location> _Highlights { get { return new List<Location>(m_locations); } }

            public List<Location> GetHightlightsForCell(int ndxRow, int ndxColumn)
            {
                return m_locations.FindAll(delegate (Location loc) { return (loc.NdxRow == ndxRow) && (loc.NdxColumn == ndxColumn); });
            }

            public void AddHighlight(int ndxRow, int ndxColumn, int ndxFirst, int ndxEnd)
            {
                Location loc = new Location(ndxRow, ndxColumn, ndxFirst, ndxEnd);
                // IndexOf uses the overridden Equals, so repeating a search over the same cell
                // adds no duplicate positions.
                int i = m_locations.IndexOf(loc);
                if (i < 0)
                {
                    m_locations.Add(loc);
                }
            }

            public void Clear()
            {
                m_locations.Clear();
            }

            private readonly List<Location> m_locations = new List<Location>();
        };
        #endregion // Class Highlights

        /// <summary>
        /// Records each non-overlapping occurrence of text in the cell's string value, then
        /// repaints the cell. Example: cell "abcabc" and text "bc" with an ordinal comparison
        /// record 1..3 and 4..6, because each search resumes at the previous end.
        /// </summary>
        public void HighlightText(DataGridViewCell cell, string text, StringComparison comparison)
        {
            // An empty search text would match at the resume position itself, leaving ndxEnd equal
            // to ndxFirst and the loop endless; returning early prevents that.
            if (text == "")
                return;

            object cellValue = cell.Value;
            // A null value is searched as empty text: it yields no matches, but the cell is still
            // invalidated.
            string cellText = (cellValue == null) ? "" : cellValue.ToString();
            int ndxFirst = cellText.IndexOf(text, comparison);
            while (ndxFirst >= 0)
            {
                int ndxEnd = ndxFirst + text.Length;
                m_highlights.AddHighlight(cell.RowIndex, cell.ColumnIndex, ndxFirst, ndxEnd);
                ndxFirst = cellText.IndexOf(text, ndxEnd, comparison);
            }

            m_dgv.InvalidateCell(cell); // invalidate cell to ensure repaint
        }

        public void HighlightText(int ndxRow, int ndxColumn, string text, StringComparison comparison)
        {
            // The indexes are grid positions, not LogTable positions.
            HighlightText(m_dgv.Rows[ndxRow].Cells[ndxColumn], text, comparison);
        }

        public void ClearHighlights()
        {
            // Each recorded cell is invalidated before the list is cleared, so the next paint
            // redraws those cells without rectangles.
            foreach (Highlights.Location loc in m_highlights._Highlights)
            {
                m_dgv.InvalidateCell(loc.NdxColumn, loc.NdxRow);
            }

            m_highlights.Clear();
        }

        /// <summary>
        /// Returns the grid cell's value as text, or an empty string for null. Painting measures
        /// this same text to place the highlight boxes.
        /// </summary>
        public string GetCellText(int ndxRow, int ndxColumn)
        {
            object cellValue = m_dgv.Rows[ndxRow].Cells[ndxColumn].Value;
            if (cellValue == null)
                return String.Empty;
            return cellValue.ToString();
        }

        private void Event_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Rows without matches are left to the grid's normal painting. In a row with matches,
            // each cell is painted in full and the rectangles are drawn on top, then Handled stops
            // the grid painting over them. Cells in that row without matches are painted the same
            // way, with no rectangles.
            if (!m_highlights.HasHighlight(e.RowIndex))
                return;

            List<Highlights.Location> locations = m_highlights.GetHightlightsForCell(e.RowIndex, e.ColumnIndex);

            e.Paint(e.CellBounds, DataGridViewPaintParts.All);

            foreach (Highlights.Location loc in locations)
            {
                // arrived here with a location that should be highlighted
                string text = GetCellText(e.RowIndex, e.ColumnIndex);
                // The width of the text before the match gives the box's offset from the cell's
                // left edge, and the match's own size gives the box's size. Both are measured with
                // antialiasing and a typographic format, and the previous hint is restored so
                // later painting is unaffected.
                string textBeforeMatch = text.Substring(0, loc.NdxFirst);
                string textMatch = text.Substring(loc.NdxFirst, loc.NdxEnd - loc.NdxFirst);
                TextRenderingHint renderingHint = e.Graphics.TextRenderingHint;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                SizeF sizeAllText;
                SizeF sizeMatchText;
                using (StringFormat format = StringFormat.GenericTypographic)
                {
                    sizeAllText = e.Graphics.MeasureString(textBeforeMatch, e.CellStyle.Font, e.CellBounds.Size, format);
                    sizeMatchText = e.Graphics.MeasureString(textMatch, e.CellStyle.Font, e.CellBounds.Size, format);
                }
                e.Graphics.TextRenderingHint = renderingHint;
                Size sizeMatch = new Size((int)Math.Round(sizeMatchText.Width), (int)Math.Round(sizeMatchText.Height));

                // Example: a cell at (100, 40), a prefix 30.4 px wide and a match of 20.6 by 15.0
                // give a box at (130, 40) of 21 by 15. Offset moves it to y 41, and Inflate(0, -2)
                // then gives y 43 and height 11.
                Point locMatch = new Point((int)Math.Round(e.CellBounds.Left + sizeAllText.Width), e.CellBounds.Top);
                Rectangle rect = new Rectangle(locMatch, sizeMatch);
                rect.Offset(0, 1);
                rect.Inflate(0, -2);
                using (Pen pen = new Pen(LogViewerColors.TextSearchHighlight, 2))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Called from Attach. The collapse pass casts the markup column to RowMarkup, so it
        /// depends on CreateMarkup having filled it first.
        /// </summary>
        private void ReInitialize()
        {
            CreateMarkup();
            MarkupCollapsedErrorsAndWarnings();
        }

        public int TableRowIndexFromGridViewRowIndex(int dgvRowIndex)
        {
            // Returns -1 for an index out of range or for a grid row with no bound item.
            if (dgvRowIndex < 0 || dgvRowIndex > m_dgv.Rows.Count - 1)
                return -1;

            DataGridViewRow dgvr = m_dgv.Rows[dgvRowIndex];
            if (dgvr.DataBoundItem == null)
                return -1;

            // Reads the table position that Populate wrote before the rows were copied into the
            // grid's source.
            DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
            return (int)dr[ColIndex_TableIndex];
        }

        /// <summary>
		/// Event called before the entry is set on the grid, allows us to set
		/// the text and back color before it is printed.
		/// </summary>
		private void Event_CellFormatting(
            object sender, 
            DataGridViewCellFormattingEventArgs e
        )
		{
			// Runs for every cell being formatted, so the whole row gets one colour scheme, chosen
			// from the bound row's log type column.
			DataGridViewRow dgvRow = ((DataGridView)sender).Rows[e.RowIndex];
            if (dgvRow == null)
                return;

            DataRowView drv = (DataRowView)dgvRow.DataBoundItem;
            if (drv == null)
                return;

            DataRow row = drv.Row;
            object data = row[ColIndex_LogType];
            // Rows with no log type get only a back colour and keep their default fore colour.
            if (data == DBNull.Value)
			{
				e.CellStyle.BackColor = LogViewerColors.LogTypeNullBackColor;
				return;
			}

			LogMarkups markups = m_table.GetMarkups(row);
			Log.LogType logType = (Log.LogType)(LogTypeHolder)data;
			switch (logType)
			{
                // The checks run in sequence and each match overwrites earlier colours, so the
                // last matching check wins. A row marked both SystemHasBeenRestored and
                // MachineExitByUser shows the lane shut-down colours; a row with none of these
                // markups keeps its default colours.
                case Log.LogType.Markup:
                    if (LogMarkupHelper.HasMarkup(markups, LogMarkup.SystemHasBeenRestored))
                    {
                        e.CellStyle.BackColor = LogViewerColors.VersionInfoBackColor;
                        e.CellStyle.ForeColor = LogViewerColors.VersionInfoForeColor;
                    }


                    if (LogMarkupHelper.HasMarkup(markups, LogMarkup.LaneSystemHasBeenRestored))
                    {
                        e.CellStyle.BackColor = LogViewerColors.RestoreInfoBackColor;
                        e.CellStyle.ForeColor = LogViewerColors.RestoreInfoForeColor;
                    }


                    if (LogMarkupHelper.HasMarkup(markups, LogMarkup.FirstStartAfterDataTransfer))
                    {
                        e.CellStyle.BackColor = LogViewerColors.NewVersionBackColor;
                        e.CellStyle.ForeColor = LogViewerColors.NewVersionForeColor;
                    }

                    if (LogMarkupHelper.HasMarkup(markups, LogMarkup.SystemExitByUser))
                    {
                        e.CellStyle.BackColor = LogViewerColors.SystemShutDownBackColor;
                        e.CellStyle.ForeColor = LogViewerColors.SystemShutDownForeColor;
                    }
                    if (LogMarkupHelper.HasMarkup(markups, LogMarkup.MachineExitByUser))
                    {
                        e.CellStyle.BackColor = LogViewerColors.LaneShutDownBackColor;
                        e.CellStyle.ForeColor = LogViewerColors.LaneShutDownForeColor;
                    }
                    break;

                // FirstStartAfterDataTransfer overrides SystemHasBeenRestored here, because it is
                // checked later.
                case Log.LogType.MarkLaneStart:
					if (LogMarkupHelper.HasMarkup(markups, LogMarkup.SystemHasBeenRestored))
					{
						e.CellStyle.BackColor = LogViewerColors.VersionInfoBackColor;
						e.CellStyle.ForeColor = LogViewerColors.VersionInfoForeColor;
					}

					if (LogMarkupHelper.HasMarkup(markups, LogMarkup.FirstStartAfterDataTransfer))
					{
						e.CellStyle.BackColor = LogViewerColors.NewVersionBackColor;
						e.CellStyle.ForeColor = LogViewerColors.NewVersionForeColor;
					}
					break;

				case Log.LogType.MarkSystemStart:
                    e.CellStyle.BackColor = LogViewerColors.SystemStartBackColor;
                    e.CellStyle.ForeColor = LogViewerColors.SystemStartForeColor;
                    break;

                case Log.LogType.Error:
                    e.CellStyle.BackColor = LogViewerColors.UserErrorBackColor;
                    e.CellStyle.ForeColor = LogViewerColors.UserErrorForeColor;
                    break;

                case Log.LogType.Warning:
                    e.CellStyle.BackColor = LogViewerColors.UserWarningBackColor;
                    e.CellStyle.ForeColor = LogViewerColors.UserWarningForeColor;
                    break;

                case Log.LogType.InternalError:
                    e.CellStyle.BackColor = LogViewerColors.InternalErrorBackColor;
                    e.CellStyle.ForeColor = LogViewerColors.InternalErrorForeColor;
                    break;

                case Log.LogType.InternalWarning:
                    e.CellStyle.BackColor = LogViewerColors.InternalWarningBackColor;
                    e.CellStyle.ForeColor = LogViewerColors.InternalWarningForeColor;
                    break;

				case Log.LogType._Undefined:
					e.CellStyle.BackColor = LogViewerColors.LogTypeUndefinedBackColor;
					e.CellStyle.ForeColor = LogViewerColors.LogTypeUndefinedForeColor;
					break;

				default:
					// Any other log type swaps in the grid's default style object instead of
					// setting colours.
					e.CellStyle = m_dgv.DefaultCellStyle;
					break;
			}
		}

		private void Event_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Turns each grid data error into an exception, so a failing value surfaces to the
			// caller rather than being handled by the grid.
			throw new PropagatedException(e.Exception);
		}

	    /// <summary>
	    /// Retranslates only when the culture object or the message mode changes, or when
	    /// forceUpdate is set, and returns whether it did. Culture is compared by reference, so an
	    /// equal but distinct CultureInfo still counts as a change. The new values are stored even
	    /// when nothing is retranslated.
	    /// </summary>
	    public bool SetLanguage(CultureInfo culture, Msg.Mode msgMode, bool forceUpdate)
	    {
            bool fullSet = !ReferenceEquals(m_currentCulture, culture) ||
                ! Equals(msgMode, m_msgMode);

			bool haveUpdated = false;
            m_currentCulture = culture;
            m_msgMode = msgMode;

            if (fullSet || forceUpdate)
			{
                // Recreate translated strings
                m_table.RecreateTranslatedStrings(msgMode);
				m_table.UpdateErrorAndWarningStandInText();
                m_table.UpdateOverallAlarmsText();
                m_table.UpdateColumnCaptions();

				// Header texts are copied only while the grid is bound, pairing table column i
				// with grid column i. When the grid is unbound, the next Populate copies the
				// captions instead.
				if (m_dgv.DataSource != null)
				{
					// Copy translated strings into grid view
					for (int i = 0; i < m_table.Columns.Count; i++)
					{
						var col = (DataColumnEx) m_table.Columns[i];
						m_dgv.Columns[i].HeaderText = col.Caption;
					}
				}

				WeekdayDescriptor.UpdateCachedDisplayStrings(
					culture           ,
					msgMode           ,
					ViewConfiguration.Instance()._WeekdayFormat);

				// Rebuilds the message text, the not-logged-in text and the date/time format of
				// every row, so the cost grows with the row count.
				for (int i = 0; i < m_table.Rows.Count; i++)
				{
					DataRow row = m_table.Rows[i];
					
                    m_table.RecreateMsgText(row, msgMode);
                    m_table.UpdateNotLoggedInString(row);
                    m_table.ReformatDateTime(row);
			    }
                OnLineDescriptor.UpdateCachedNames(msgMode);

				haveUpdated = true;
			}

			return haveUpdated;
		}

	    private void CreateMarkup()
		{
            // New markups record their table position in _TableIndex, while existing ones are
            // reset in place. This must run before the collapse and filter passes, which cast this
            // column directly.
            int col = ColIndex_Markup;
            for (int i = 0; i < m_table.Rows.Count; i++)
			{
				DataRow row = m_table.Rows[i];
				object data = row[col];
				RowMarkup rm = data as RowMarkup;
				if (rm == null)
				{
					rm = new RowMarkup();
					rm._TableIndex = i;
                    row[col] = rm;
                }
				else
					rm.Reset();
			}
		}

		private static Log.LogType GetLogType(DataRow row)
		{
            // Uses "as", so DBNull or any value that is not a LogTypeHolder yields _Undefined
            // instead of throwing.
            LogTypeHolder holder =row[ColIndex_LogType] as LogTypeHolder;
            if (holder == null)
                return Log.LogType._Undefined;
            return holder._LogType;
		}

		private void MarkupCollapsedErrorsAndWarnings()
		{
			// Counts the current run of consecutive internal errors, and separately of internal
			// warnings, and flags every row after the first in a run. Example: InternalWarning
			// three times, then Warning, then InternalWarning gives counts 1, 2, 3, 0, 1 and flags
			// false, true, true, false, false.
			int countInternalErrors = 0;
            int countInternalWarnings = 0;
            for (int i = 0; i < m_table.Rows.Count; i++)
			{
                DataRow row = m_table.Rows[i];
                RowMarkup rm = (RowMarkup)(row[ColIndex_Markup]);
                Log.LogType type = GetLogType(row);

				// Errors are tested with Log.isInternalError, while warnings need the exact
				// InternalWarning type.
				if (Log.isInternalError(type))
					++countInternalErrors;
				else
					countInternalErrors = 0;

                if (type == Log.LogType.InternalWarning)
                    ++countInternalWarnings;
                else
                    countInternalWarnings = 0;

				rm._IsCollapsedInternalError = countInternalErrors > 1;
                rm._IsCollapsedInternalWarning = countInternalWarnings > 1;
            }
		}

		private void MarkHideByFilter()
		{
			// Decides from the view and reader configuration whether each row passes, and stores
			// the result in RowMarkup._HideByFilter. The local hide stays true while the row is
			// kept, and steps that set it false drop the row. It is stored inverted, so hide true
			// gives _HideByFilter false and DefaultFilter keeps the row.
			bool hideInternalDetails = !ViewConfiguration.Instance()._ShowInternalDetails;
			bool hideStateChanges = !ViewConfiguration.Instance()._ShowStateChanges;
			bool hideStartUp = !ViewConfiguration.Instance()._ShowStartupDetails;
			bool hideWarnings    = !ViewConfiguration.Instance()._ShowInternalWarnings;
			bool isSupportLevel = ViewConfiguration.Instance()._IsSupportLevel;
			if (isSupportLevel)
			{
				DetailsLevel detailsLevel = ViewConfiguration.Instance()._DetailsLevel;
			}

			bool collapseInternalError   = ViewConfiguration.Instance()._CollapseInternalErrors;
            bool collapseInternalWarning = ViewConfiguration.Instance()._CollapseInternalWarnings;
            bool useLaneFilter = ViewConfiguration.Instance()._UseLaneFilter;
            List<int> laneIndices = ViewConfiguration.Instance()._LaneIndicesPassedByFilter;
			bool usePartProgramFilter = ViewConfiguration.Instance()._UsePartProgramFilter;
			PartProgramDescriptor desc = ViewConfiguration.Instance()._PartProgramPassedByFilter;
			bool filterTime = ViewConfiguration.Instance()._UseDailyTimeSpanFilter;
			DateTime from = ViewConfiguration.Instance()._DailyTimeSpanFrom;
			DateTime to   = ViewConfiguration.Instance()._DailyTimeSpanTo;
            DateTime nowTime = DateTime.Now;
            int year = nowTime.Year;
            int month = nowTime.Month;
            int day = nowTime.Day;
            DateTime earliestTimeDisplayed = ReaderConfiguration.Instance()._EarliestTimeDisplayed;
            bool showAllDetailsForFilteredRows = ViewConfiguration.Instance()._DetailsShown == DetailsShown.All;
            bool supportLevel = ViewConfiguration.Instance()._IsSupportLevel;

            for (int i = 0; i < m_table.Rows.Count; i++)
			{
                DataRow row = m_table.Rows[i];
                RowMarkup rm = (RowMarkup)(row[ColIndex_Markup]);
                // The steps run in order and most act only while hide is still true. A dropped row
                // is reconsidered only by the start-marker step and the details-shown step.
                bool hide = true;
				bool overweightRow = false;
				Log.LogType type = m_table.GetLogType(row);
                DateTime dateTime = m_table.GetDateTime(row).Time;

				// Item 020: Hide state changes independently of filter options
				if (hide)
				{
					// When state changes are not shown, ChangeState rows are dropped.
					if (hideStateChanges && type == Log.LogType.ChangeState)
					{
						hide = false;
					}
				}

				bool isMarkedUpStartUp = false;
				if (hide)
				{
					// With startup details hidden, a row marked ImportantStart is dropped unless
					// it also carries one of the three listed markups or is an error or warning.
					// Either way it is flagged, so the next step skips it.
					if (hideStartUp)
					{
						LogMarkups markups = m_table.GetMarkups(row);
						if (LogMarkupHelper.HasMarkup(markups, LogMarkup.ImportantStart))
						{
							isMarkedUpStartUp = true;
							if (LogMarkupHelper.HasNoneOfMarkups(markups, new[]{
								LogMarkup.FirstStartAfterDataTransfer,
								LogMarkup.SystemHasBeenRestored, 
								LogMarkup.LaneSystemHasBeenRestored
				}) 
								&& !Log.isError(type) 
								&& !Log.isWarning(type))
							{
								hide = false;
							}
						}
					}
				}

				// Hide row to not spam the screen...
				if (hide && !isMarkedUpStartUp
									&& !supportLevel
									&& !Log.isForUser(type))
				{
					// Only internal errors and warnings remain shown here

					bool isInteralProblem = Log.isInternalError(type) || type == Log.LogType.InternalWarning;
					// Outside support level, rows whose type is not for the user are dropped
					// unless they are internal errors or internal warnings; flagged startup rows
					// are exempt.
					if (!isInteralProblem)
						hide = false;
				}

				// Item 030: Hide internal details independently of filter options
				if (hide)
				{
					// Hiding internal details drops ChangeState rows without a tag and every row
					// of undefined type.
					if (hideInternalDetails)
					{
						if (type == Log.LogType.ChangeState)
						{
						    object tag = m_table.GetTag(row);
                            if (tag == DBNull.Value)
							    hide = false;
						}

						if (type == Log.LogType._Undefined)
						{
							hide = false;
						}
					}
				}

				if (hide)
				{
					// Collapsed repeats are dropped when collapsing is on. They are marked
					// overweight, so the details-shown step at the end leaves them dropped.
					if (collapseInternalError)
					{
                        if (rm._IsCollapsedInternalError)
                        {
                            hide = false;
                            overweightRow = true;
                        }
					}
				}

				if (hide)
				{
					if (collapseInternalWarning)
					{
                        if (rm._IsCollapsedInternalWarning)
                        {
                            hide = false;
                            overweightRow = true;
                        }
                    }
				}

				if (hide)
				{
					// When internal warnings are not shown, InternalWarning rows are dropped.
					if (hideWarnings)
					{
						if (type == Log.LogType.InternalWarning)
						{
							hide = false;
						}
					}
				}

				if (!hide)
                {
                    // System and lane start markers dropped by any step above are put back. The
                    // part program, time and lane filters below can still drop them.
                    if (type == Log.LogType.MarkSystemStart ||
                        type == Log.LogType.MarkLaneStart)
                    {
                        hide = true;
                    }
                }

				if (hide)
				{
					if (usePartProgramFilter)
					{
						// Keeps the row only if its part program equals the filter's descriptor,
						// compared with ==.
						PartProgramDescriptor desc_in_row = m_table.GetPartProgram(row);
						hide = (desc_in_row == desc);
					}
				}

				if (hide)
				{
                    if (filterTime)
                    {
                        // Places the row's time of day on today's date and checks it against the
                        // inclusive from..to range, dropping fractions of a second. Example: a row
                        // logged at 14:30:05 on any day becomes today 14:30:05, which is kept when
                        // from and to are today 08:00 and 17:00.
                        DateTime dtHour = new DateTime(year, month, day, dateTime.Hour, dateTime.Minute, dateTime.Second);

                        hide = (from <= dtHour) && (dtHour <= to);
                    }
				}

				if (hide)
				{
					if (useLaneFilter)
					{
						// Item #288: LogRead can filter errors/warnings per lane; option on/off in lower left corner
						//    * Filtered 'all lanes' is not the default but can be selected
						//    * If customer selects to show errors/warnings from lanes 1,3 all messages for lanes 1,3 are shown
						//      however info about lanes not being downloaded is shown too.
						//
						LaneDescriptor laneDesc = m_table.GetLane(row);
						// Keeps the row only if its lane index is in the configured list. The row
						// is marked overweight whether or not it passes, which exempts it from the
						// details-shown override.
						hide = laneIndices.Contains(laneDesc._LaneIndex);

						overweightRow = true;
					}
				}

				// Rows logged before the configured earliest time are dropped.
				if (hide && (dateTime < earliestTimeDisplayed))
					hide = false;

				// When all details are shown, every row not marked overweight is kept regardless
				// of the steps above.
				if (showAllDetailsForFilteredRows && !overweightRow)
					hide = true;

                rm._HideByFilter = !hide;
            }
		}

		private bool DefaultFilter(DataRow row)
		{
            // Rows without a RowMarkup are kept; the others are kept unless _HideByFilter is set.
            RowMarkup rm = row[ColIndex_Markup] as RowMarkup;
			if (rm == null)
                return true;
            if (rm._HideByFilter)
                return false;
            return true;
        }

        /// <summary>
        /// Matches each grid column to its tag through the table column's _CreatedAsIndex. A tag
        /// from the dictionary is reused as is; otherwise a new one takes its widths from the
        /// column settings, or 150 maximum and 100 default when there are none. Reusing tags
        /// carries sized widths across a Populate, which rebuilds the grid columns.
        /// </summary>
        private void SetColumnTags(Dictionary<LogColumn, GridColumnTag> tags)
        {
            for (int i = 0; i < m_table.Columns.Count; i++)
            {
                DataColumnEx col = (DataColumnEx)m_table.Columns[i];
                LogColumn created = (LogColumn)(col._CreatedAsIndex);
                int ndxGridColumn = GetGridColumnIndex(created);
                GridColumnTag columnTag;
                if (tags != null && tags.ContainsKey(created))
                {
                    columnTag = tags[created];
                }
                else
                {
                    columnTag = new GridColumnTag();
                    columnTag._DataColumn = col;
                    columnTag._LogColumn = created;
                    ColumnSettingsAttribute ca = m_table.GetSettings(created);
                    if (ca != null)
                    {
                        columnTag._MaxWidth = ca._MaxWith_pix;
                        columnTag._DefaultWith = ca._DefaultWidth_pix;
                    }
                    else
                    {
                        columnTag._MaxWidth = 150;
                        columnTag._DefaultWith = 100;
                    }
                }
                m_dgv.Columns[ndxGridColumn].Tag = columnTag;
            }
        }

        /// <summary>
        /// Keeps the first tag when two grid columns share a LogColumn; passing the result to
        /// Populate preserves the tags. Every grid column must already carry a tag.
        /// </summary>
        public Dictionary<LogColumn, GridColumnTag> GetColumnTags()
        {
            Dictionary<LogColumn, GridColumnTag> ret = new Dictionary<LogColumn, GridColumnTag>();
            for (int i = 0; i < m_dgv.ColumnCount; i++)
            {
                GridColumnTag tag = (GridColumnTag)m_dgv.Columns[i].Tag;
                LogColumn created = tag._LogColumn;
                if (!ret.ContainsKey(created))
                    ret.Add(created, tag);
            }
            return ret;
        }

        public int GetRowCount()
        {
            return m_dgv.Rows.Count;
        }

        public void Populate()
        {
            // Rebuilds with fresh column tags, so any sized widths are lost.
            Populate(null);
        }

        /// <summary>
        /// Points the data grid view at the data table (the source), and applies
        /// the configuration of row/column visibility.
        /// </summary>
        public void Populate(Dictionary<LogColumn,GridColumnTag> tags)
        {
            m_dgv.VirtualMode = false;

            MarkupCollapsedErrorsAndWarnings();
            // The collapse flags and the filter are recomputed before binding, because the row
            // predicate reads _HideByFilter.
            MarkHideByFilter();

            // Produce up-to-date captions for columns
            for (int i = 0; i < m_table.Columns.Count; i++)
            {
                var col = (DataColumnEx)m_table.Columns[i];
                col.GenerateCaption(m_msgMode);
            }

            // Produce text for those lines that require a refresh
            for (int i = 0; i < m_table.Rows.Count; i++)
            {
                DataRow dataRow = m_table.Rows[i];
                // Each row records its table position before being copied;
                // TableRowIndexFromGridViewRowIndex reads it back from the grid's copy.
                dataRow[ColIndex_TableIndex] = i;
                object data;
                IHasCachedMsg source;
                data = dataRow[ColIndex_PartProgramColor];
                // A null or DBNull value here is skipped. The log type column below is cast
                // without that check, so every row must hold an IHasCachedMsg there.
                if (data != null && data != DBNull.Value)
                {
                    source = (IHasCachedMsg) data;
                    source.EnsureText(m_msgMode);
                }

                data = dataRow[ColIndex_LogType];
                source = (IHasCachedMsg) data;
                source.EnsureText(m_msgMode);
            }

            Predicate<DataRow> filter = DefaultFilter;
            // The query is deferred, so DefaultFilter runs on each enumeration: once in the
            // emptiness probe and again in CopyToDataTable.
            var visibleRows = from entry in m_table.AsEnumerable()
                              where filter(entry)
                              select entry;

            // more than one visible row?
            bool noVisibleRows = true;
            // CopyToDataTable throws on a sequence with no rows, so the grid is rebound only after
            // at least one passing row is found.
            foreach (DataRow row in visibleRows)
            {
                noVisibleRows = false;
                break;
            }
            if (!noVisibleRows)

            {
                // Copy visible rows to destination
                // Must first clear data source binding to allow for column/row clearing
                m_dgv.DataSource = null;
                // Columns and rows are cleared only after the binding is removed. The copy keeps
                // the table's column order, which the index-based loops below rely on.
                m_dgv.Columns.Clear();
                m_dgv.Rows.Clear();
                m_dgv.DataSource = visibleRows.CopyToDataTable();

                // Sorting is disabled, so grid rows stay in the copy's order and the _GridIndex
                // values recorded next stay valid.
                for (int i = 0; i < m_dgv.Columns.Count; i++)
                    m_dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                for (int i = 0; i < m_dgv.Rows.Count; i++)
                {
                    DataGridViewRow row = m_dgv.Rows[i];
                    var rowView = (DataRowView)row.DataBoundItem;
                    // Each passing row's markup records its position in the grid.
                    RowMarkup rm = m_table.GetRowMarkup(rowView.Row);
                    if (rm != null)
                        rm._GridIndex = i;
                }

                // copy captions to grid columns
                for (int i = 0; i < m_table.Columns.Count; i++)
                {
                    var columnEx = (DataColumnEx)m_table.Columns[i];
					// Fill columns are hidden here, but UpdateColumnVisibility below sets
					// visibility again from the configured columns.
					if (columnEx._IsFillColumn)
					{
						m_dgv.Columns[i].Visible = false;
					}
                    m_dgv.Columns[i].HeaderText = columnEx.Caption;
                }

                // The new columns are tagged so the width accessors can read them.
                SetColumnTags(tags);

                // Apply configured column visibility
                UpdateColumnVisibility();
            }
            else
            {
                // All rows are invisible
                m_dgv.DataSource = null;
                // With no passing row, the grid is unbound and its rows are cleared.
                m_dgv.Rows.Clear();
            }
        }

        #region // Register
        private void RegisterEventHandlers()
		{
			// Called only from Attach, after m_dgv is assigned.
			m_dgv.CellFormatting += Event_CellFormatting;
			m_dgv.DataError += Event_DataError;
            m_dgv.CellPainting += Event_CellPainting;
		}

        #endregion // Register
        #region // Unregister
        private void UnregisterEventHandlers()
		{
			// The null check covers the first Attach, when no grid is attached yet.
			if (m_dgv != null)
			{
                m_dgv.CellFormatting -= Event_CellFormatting;
				m_dgv.DataError -= Event_DataError;
                m_dgv.CellPainting -= Event_CellPainting;
            }
		}
		#endregion // Unregister

		#region // Data members
		/// <summary>
		/// Null until Attach and again after Detach.
		/// </summary>
		private DataGridView m_dgv;
        private LogTable m_table;
        /// <summary>
        /// Starts null and is replaced by each SetLanguage call.
        /// </summary>
        private CultureInfo m_currentCulture;
        /// <summary>
        /// The mode that the configured mode is compared against on the first Attach.
        /// </summary>
        private Msg.Mode m_msgMode = Msg.Mode.English;
        /// <summary>
        /// Survives Attach, Detach and Populate; its positions are grid indexes.
        /// </summary>
        private readonly Highlights m_highlights = new Highlights();
        #endregion // Data members

        #region // Stuff
        /// <summary>
        /// These defer UpdateColumnVisibility, UpdateRowVisibility and Populate between BeginUpdate
        /// and EndUpdate.
        /// </summary>
        private readonly Suspender m_suspender_UpdateColumnVisibility;
		private readonly Suspender m_suspender_UpdateRowVisibility;
		private readonly Suspender m_suspender_Populate;
		#endregion // Stuff
	}
}
