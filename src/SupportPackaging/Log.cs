/*
 * Appends timestamped lines to a support log file; each public overload opens the file, writes
 * through the writer-based Write, then disposes the writer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SupportPackaging {
	internal static class Log {
		private static readonly string _LogPath = GUIElementsLib.ProjectFileLocations.SupportDirectory + "\\supportlog.log";

		public static StreamWriter Open() {
			return Misc.File.FileHelper.WaitStreamWriter(_LogPath, true, 100);
		}
		public static void Write(StreamWriter wr, string s) {
			// With a null writer the line is silently dropped.
			if (wr != null) {
				// The "s" format yields sortable local time with no zone offset.
				string stamp = "[" + DateTime.Now.ToString("s") + "] ";
				wr.WriteLine(stamp + s);
			}
		}
		public static void Write(string s) {
			using (StreamWriter wr = Open()) {
				Write(wr, s);
			}
		}
		public static void Write(IEnumerable<string> ss) {
			using (StreamWriter wr = Open()) {
				foreach (string s in ss) {
					Write(wr, s);
				}
			}
		}
		public static void Write(Exception ex, params string[] headerLines) {
			List<string> lines = Misc.Exceptions.ExceptionHelper.GetFullInfo(ex);

			// Header lines come first, then the exception details, all within one open of the
			// file.
			using (StreamWriter wr = Open()) {
				foreach (string headerLine in headerLines) {
					Write(wr, headerLine);
				}
				foreach (string line in lines) {
					Write(wr, line);
				}
			}
		}
	}
}
