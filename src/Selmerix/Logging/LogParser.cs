using System;
using System.Text.RegularExpressions;
using Logging;
using WelsaRia;

namespace Selmerix.Logging {
	/// <summary>
	/// Splits a line that Log writes, "I[2026-12-13 11:02:27:123][07][Camera,I][0] message"
	/// (type token, time, ID of the message the line belongs to, subsystem and token, indent
	/// level, text), into its fields.
	/// </summary>
	public class LogParser {
		public class Entry {
			public int Line;
			public Log.LogType LogType;
			/// <summary>
			/// DateTime.MinValue when the line has no valid time.
			/// </summary>
			public DateTime TimeStamp = DateTime.MinValue;
			/// <summary>
			/// The ID that the lines of one message share.
			/// </summary>
			public int AtomicID = -1;
			public string Subsystem = "";
			public int IndentLevel;
			public string Message = "";
			/// <summary>
			/// Why the line could not be parsed; null for a good line.
			/// </summary>
			public string ParseError;
		}

		static readonly Regex s_header = new Regex( @"^(.)\[([^\]]*)\]\[(\d+)\]\[([^,\]]*),[^\]]*\]\[(\d+)\] ?(.*)$", RegexOptions.Singleline );

		/// <summary>
		/// A line not in that form gives an entry with its whole text as Message and ParseError
		/// set.
		/// </summary>
		public static Entry parseLine( int lineNumber, string content ) {
			var entry = new Entry { Line = lineNumber, Message = content ?? "" };
			Match m = s_header.Match( entry.Message );
			if ( !m.Success ) {
				entry.ParseError = "No log header";
				return entry;
			}
			entry.LogType = Log.parseLogType( m.Groups[1].Value[0] );
			DateTime time;
			if ( StandardDateTimeFormat.tryParse( m.Groups[2].Value, out time ) == null ) {
				entry.TimeStamp = time;
			} else {
				entry.ParseError = "Bad time " + m.Groups[2].Value;
			}
			entry.AtomicID = int.Parse( m.Groups[3].Value );
			entry.Subsystem = m.Groups[4].Value;
			entry.IndentLevel = int.Parse( m.Groups[5].Value );
			entry.Message = m.Groups[6].Value;
			return entry;
		}
	}
}
