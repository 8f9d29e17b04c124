using System;
using System.IO;
using System.Threading;

namespace Misc.File {
	public static class FileHelper {
		/// <summary>
		/// Opens a writer on the file, trying again while another writer holds it, for at most
		/// timeout_ms milliseconds; null when the file could not be opened in that time.
		/// </summary>
		public static StreamWriter WaitStreamWriter(string path, bool append, int timeout_ms) {
			DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
			while (true) {
				try {
					return new StreamWriter(path, append);
				}
				catch (IOException) {
					if (DateTime.Now >= end) {
						return null;
					}
					Thread.Sleep(10);
				}
			}
		}

		/// <summary>Clears the read-only flag of the folder's files that match the pattern.</summary>
		public static void MakeReadWrite(string folder, string searchPattern) {
			if (!Directory.Exists(folder)) return;
			foreach (string path in Directory.GetFiles(folder, searchPattern)) {
				FileAttributes attributes = System.IO.File.GetAttributes(path);
				if ((attributes & FileAttributes.ReadOnly) != 0)
					System.IO.File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
			}
		}

		/// <summary>Whether the file holds no bytes.</summary>
		public static bool IsFileEmpty(string path) {
			return new System.IO.FileInfo(path).Length == 0;
		}
	}
}
