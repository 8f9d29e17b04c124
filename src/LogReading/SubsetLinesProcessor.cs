/*
 * Converts sampled log lines, one SubsetLines per lane, into parsed entries, orders each lane's
 * samples file by file from oldest to newest, then gives each sample a running line number across
 * its lane's files. With that, it works out per lane how many trailing lines must be read to go
 * back a given time span from the newest entry found in any lane. The constructor does all the
 * preparation, and Sort must run before SetAccumlatedTimes, because the running numbers assume
 * files are already in time order.
 */
using System;
using System.Collections.Generic;
using Misc.Exceptions;
using Selmerix;
using Selmerix.Logging;

namespace LogReading {
	class SubsetLinesProcessor {
		/// <summary>
		/// Whole-lane line count from SubsetLines.nTotal, the base from which trailing line counts
		/// are measured.
		/// </summary>
		readonly int[] m_nTotalLinesForLane;
		readonly List<LineInfo2>[] m_lineSetForLane;
		/// <summary>
		/// Line count per file name, shared across lanes; the first lane to sample a file supplies
		/// its value.
		/// </summary>
		readonly Dictionary<string, int> m_lineTotalForFile = new Dictionary<string, int>();
		class LineInfo2 : SubsetLines.LineInfo {
			LogParser.Entry m_logEntry;
			public LogParser.Entry _LogEntry { get { return m_logEntry; } }
			/// <summary>
			/// Running line number of this sample across its lane's sorted files, set by
			/// SetAccumlatedTimes.
			/// </summary>
			public int TotalLine_TimeSequential;
			public LineInfo2( SubsetLines.LineInfo src, LogParser.Entry logEntry ) : base( src ) {
				m_logEntry = logEntry;
			}
			public LineInfo2( LineInfo2 src ) : this( src, src.m_logEntry ) {
			}
			public override string ToString() {
				int n = Content == null ? 0 : Content.Length;
				// Content is cut to 30 characters so the internal-error log lines written by Sort
				// stay short.
				if ( n > 30 ) { n = 30; }
				return string.Concat(
					LineInFile, " Acc:", TotalLine_TimeSequential, " ", FileName,
					n > 0 ? " " + Content.Substring( 0, n ) : ""
					);
			}
		}
		public SubsetLinesProcessor( SubsetLines[] subsetLines ) {
			m_lineSetForLane = new List<LineInfo2>[subsetLines.Length];
			m_nTotalLinesForLane = new int[subsetLines.Length];
			for ( int i = 0; i < m_lineSetForLane.Length; i++ ) {
				m_lineSetForLane[i] = new List<LineInfo2>();
			}
			for ( int i = 0; i < subsetLines.Length; i++ ) {
				var lines = subsetLines[i].GetEveryNthLine();
				m_nTotalLinesForLane[i] = subsetLines[i].nTotal;
				foreach ( var line in lines ) {
					// Empty samples are never parsed or stored.
					if ( line.Content == "" ) {
						continue;
					}
					LogParser.Entry entry = LogParser.parseLine( line.TotalLineRead, line.Content );
					m_lineSetForLane[i].Add( new LineInfo2( line, entry ) );
					if ( !m_lineTotalForFile.ContainsKey( line.FileName ) ) {
						m_lineTotalForFile.Add( line.FileName, subsetLines[i].GetFileTotal( line.FileName ) );
					}
				}
			}
			Sort();
			SetAccumlatedTimes();
		}
		public int GetMaxLanes() { return m_lineSetForLane.Length; }
		public int GetTotalLinesForLane( int lane ) {
			return m_nTotalLinesForLane[lane];
		}
		/// <summary>
		/// Scans samples from newest to oldest for the first one older than the cutoff; the lines
		/// after it are the lane total minus its running number. For example, a total of 1000 and a
		/// running number of 700 give 300. If no sample is older, the whole lane total is returned.
		/// </summary>
		int FindMinRecentLinesToCoverAtLeastTimeSpan( int lane, DateTime earliestTimeAllowed ) {
			List<LineInfo2> lines = m_lineSetForLane[lane];
			LineInfo2 final = lines.Count > 0 ? lines[lines.Count - 1] : null;
			// If even the newest sample predates the cutoff, nothing in this lane is needed.
			if ( final != null && final._LogEntry.TimeStamp < earliestTimeAllowed ) {
				return 0;
			}

			int n = m_nTotalLinesForLane[lane];
			for ( int i = lines.Count - 1; i >= 0; i-- ) {
				LogParser.Entry entry = lines[i]._LogEntry;
				if ( entry.TimeStamp < earliestTimeAllowed ) {
					n = m_nTotalLinesForLane[lane] - lines[i].TotalLine_TimeSequential;
					break;
				}
			}
			// Clamps cases where a running number exceeds the lane total.
			if ( n < 0 ) {
				n = 0;
			}
			return n;
		}
		public LogParser.Entry FindNewestEntry() {
			Selmerix.Logging.LogParser.Entry newestEntry = null;
			for ( int i = 0; i < m_lineSetForLane.Length; i++ ) {
				List<LineInfo2> lines = m_lineSetForLane[i];
				// Reads the last sample of each lane, which is its newest only because Sort has
				// run; empty lanes give null and are passed over.
				LogParser.Entry entryLast = lines.Count > 0 ? lines[lines.Count - 1]._LogEntry : null;
				if ( newestEntry == null ) {
					newestEntry = entryLast;
				} else if ( entryLast != null ) {
					if ( entryLast.TimeStamp > newestEntry.TimeStamp ) {
						newestEntry = entryLast;
					}
				}
			}
			return newestEntry;
		}
		public int [] FindMinRecentLinesToCoverAtLeastTimeSpan( TimeSpan timeSpan, TimeSkipMode timeSkip ) {
			var newestEntry = FindNewestEntry();
			// With no entries in any lane, each lane needs zero lines.
			if ( newestEntry == null ) {
				return new int [m_lineSetForLane.Length];
			}
			DateTime earliestTimeAllowed;
			switch ( timeSkip ) {
			case TimeSkipMode.Exact:
				earliestTimeAllowed = newestEntry.TimeStamp - timeSpan;
				break;
			case TimeSkipMode.MidnightOfMatchingDay:
				earliestTimeAllowed = newestEntry.TimeStamp - timeSpan;
				// Rounds down to midnight: newest at 14:00 with a 1-hour span gives 13:00, then
				// 00:00 of that day.
				earliestTimeAllowed -= earliestTimeAllowed.TimeOfDay;
				break;
			default:
				throw new IllegalDefaultCase( timeSkip );
			}
			var minRecent = new int[m_lineSetForLane.Length];
			for ( int i = 0; i < minRecent.Length; i++ ) {
				minRecent[i] = FindMinRecentLinesToCoverAtLeastTimeSpan( i, earliestTimeAllowed );
			}
			return minRecent;
		}
		/// <summary>
		/// A file's first sample is its sort key, and later samples of the file are checked against
		/// it. An earlier line number, or an older timestamp with a different AtomicID, is logged
		/// as an internal error but does not stop the sort.
		/// </summary>
		void Sort( int lane ) {
			var lines = m_lineSetForLane[lane];
			var dict = new Dictionary<string, LineInfo2>();
			foreach ( var info in lines ) {
				string s = info.FileName;
				if ( dict.ContainsKey( s ) == false ) {
					dict.Add( s, info );
				} else {
					int n = -1;
					var info0 = dict[s];
					if ( info.LineInFile < info0.LineInFile ) {
						n = 0;
					}
					if ( info._LogEntry.TimeStamp < info0._LogEntry.TimeStamp
						&& info._LogEntry.AtomicID != info0._LogEntry.AtomicID
						) {
						n = 1;
					}
					if ( n >= 0 ) {
						LogReaderLog.writeInternalError( "Problem sorting files for lane " + lane + ": a subset line is younger than the first line in the file." );
						LogReaderLog.writeInternalError( "First line: " + info0 );
						LogReaderLog.writeInternalError( "Subset line: " + info );
					}
				}
			}
			var files = new List<string>( dict.Keys );
			var sortDex = new int[files.Count];
			for ( int i = 0; i < sortDex.Length; i++ ) {
				sortDex[i] = i;
			}
			// Files are ordered by their first sample's timestamp, and ties are broken by
			// AtomicID.
			Array.Sort( sortDex,
				( int ndxLhs, int ndxRhs ) => {
					string sLHS = files[ndxLhs];
					string sRHS = files[ndxRhs];
					var infoLHS = dict[sLHS];
					var infoRHS = dict[sRHS];
					int n = infoLHS._LogEntry.TimeStamp.CompareTo( infoRHS._LogEntry.TimeStamp );
					if ( n != 0 ) {
						return n;
					}
					return infoLHS._LogEntry.AtomicID.CompareTo( infoRHS._LogEntry.AtomicID );
				}
			);

			// Regroups samples file by file in the sorted file order, keeping each file's samples
			// in their original order.
			var linesNew = new List<LineInfo2>( lines.Count );
			for ( int i = 0; i < sortDex.Length; i++ ) {
				var s = files[sortDex[i]];
				for ( int j = 0; j < lines.Count; j++ ) {
					var info = lines[j];
					if ( info.FileName == s ) {
						linesNew.Add( info );
					}
				}
			}

			m_lineSetForLane[lane] = linesNew;
		}
		void Sort() {
			for ( int i = 0; i < m_lineSetForLane.Length; i++ ) {
				Sort( i );
			}
		}
		void SetAccumlatedTimes( int lane ) {
			List<LineInfo2> lines = m_lineSetForLane[lane];
			int nTotal = 0;
			int nLastTotalLineInFile = 0;
			string sLastFileName = "";
			for ( int i = 0; i < lines.Count; i++ ) {
				var info = lines[i];
				int nTotalLineInFile = info.LineInFile;
				if ( sLastFileName != info.FileName ) {
					if ( i > 0 ) {
						// On a file change, adds the lines left in the previous file after its
						// last sample.
						nTotal += m_lineTotalForFile[sLastFileName] - nLastTotalLineInFile;
					}
					nLastTotalLineInFile = 0;
				}
				// Adds the distance from the previous sample in the same file, or from zero at a
				// new file after the rest of the previous file. Example: samples at lines 10 and 25
				// of a 40-line file, then line 5 of the next, give 10, 25, 45.
				int n = nTotalLineInFile - nLastTotalLineInFile;
				// Samples within a file must not go back in line number.
				if ( n < 0 ) {
					throw new AssertionFailedException();
				}
				nTotal += n;
				info.TotalLine_TimeSequential = nTotal;
				sLastFileName = info.FileName;
				nLastTotalLineInFile = nTotalLineInFile;
			}
		}
		void SetAccumlatedTimes() {
			for ( int i = 0; i < m_lineSetForLane.Length; i++ ) {
				SetAccumlatedTimes( i );
			}
		}
	}
}
