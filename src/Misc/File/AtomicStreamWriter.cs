using System;
using System.Text;
using System.IO;

using Misc.Win32;

namespace Misc.File
{
	/// <summary>
	/// Class ensuring that all content of a stream is written atomically.  This class enforces all-or-nothing syntax.
	/// The final path, meaning the one that will be sure to be kept, is constant on any write attempt this class manages.  In
	/// the event that the original content is to be augmented, recovery operations are also provided.
	/// 
	/// Readers using this mechanism to parse files may elect to present the final path to the outside world only on delivery of this
	/// class: e.g., wait to provide the AtomicStreamWriter's path to the user until the AtomicStreamWriter is closed by WriteComplete.
	/// </summary>
	public class AtomicStreamWriter : StreamWriter
	{
		private readonly string m_tempPath;
        private readonly string m_finalPath;

		private readonly string m_marker;
		
		// custom file marker that should be extraordinarily unlikely to occur in any standard text output...
		private static string CreateMarker()
		{
			return "ASW-" + DateTime.Now.Ticks;
		}

		// Is a given line a marker as written by CreateMarker?
		private static bool IsValidMarker(string sLine)
		{
			if (sLine == null)
			{
				return false;
			}
			if (sLine.Length < 4)
			{
				return false;
			}
			if (!sLine.StartsWith("ASW-"))
			{
                return false;
			}
			sLine = sLine.Substring(4);
			long nDummy;
			if (!Int64.TryParse(sLine, out nDummy))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Get the "backup" file path- the one which would be used to store recovered- but possibly defective data...
		/// </summary>
		private static string GetTempPath(string path)
		{
			return path + ".temp";
		}

		/// <summary>
		/// Writing always goes to path + ".temp", overwriting it. The final path is touched only
		/// when the data is copied.
		/// </summary>
		private AtomicStreamWriter(string path, Encoding encoding, string marker)
			: base(GetTempPath(path), false, encoding)
		{
			m_tempPath = AtomicStreamWriter.GetTempPath(path);
			this.m_finalPath = path;
			m_marker = marker;
		}

		public static AtomicStreamWriter Open(string path, Encoding encoding)
		{
			// Refuses to start while a leftover temp file exists, so unrecovered data is never
			// overwritten.
			if (System.IO.File.Exists(GetTempPath(path)))
			{
				throw new InvalidOperationException
					("Backup of last failed write exits - use: if LastWriteFailed(path)/Recover(path)");
			}
			AtomicStreamWriter ret = new AtomicStreamWriter(path, encoding, AtomicStreamWriter.CreateMarker());

			// The marker is the first line. WriteComplete writes it again as the last line, and
			// the temp file counts as complete only if it appears twice.
			ret.WriteLine(ret.m_marker);

			return ret;
		}

		public static bool LastWriteFailed(string path)
		{
			return System.IO.File.Exists(GetTempPath(path));
		}

        public static DateTime LastWriteFailedAtTime(string path)
        {
            if (LastWriteFailed(path))
            {
                return System.IO.File.GetCreationTime(GetTempPath(path));
            }
            return DateTime.MinValue;
        }


		/// <summary>
		/// A complete temp file is copied to the final path. An incomplete one is deleted, which
		/// drops the failed write and leaves the final file as it was. When there is no temp file,
		/// nothing happens.
		/// </summary>
		public static void Recover(string path)
		{
			if (LastWriteFailed(path))
			{
				bool bContentValid = IsTempFileContentValid(path);
				if (bContentValid)
				{
					CopyDataFromTempFile(path);
					return;
				}
				// throw away the invalid temp contents...
				System.IO.File.Delete(GetTempPath(path));
			}
		}

		private static bool IsTempFileContentValid(string finalPath)
		{
			string tempPath = GetTempPath(finalPath);
			string sLine;
			sLine = null;
			bool bTerminusFound = false;
			if (System.IO.File.Exists(tempPath))
			{
				using (StreamReader sr = new StreamReader(tempPath))
				{
					// get first line...
					sLine = (!sr.EndOfStream) ? sr.ReadLine() : null;
					while (!sr.EndOfStream)
					{
						string sTemp = sr.ReadLine();
						// The terminus is the first later line equal to the first line. Body text
						// that equals the marker would cut the file short.
						if (sTemp == sLine)
						{
							bTerminusFound = true;
							break;
						}
					}
				}
			}
			if (!IsValidMarker(sLine))
			{
				return false;
			}

			return bTerminusFound;
		}

		/// <summary>
		/// Lines between the two markers are copied to the final path, overwriting it. The temp
		/// file is deleted only when both markers were found and the flush ran. A crash mid-copy
		/// leaves the temp file for Recover to try again.
		/// </summary>
		private static void CopyDataFromTempFile(string finalPath)
		{
			CopyDataFromTempFile(finalPath, null);
		}

		private static void CopyDataFromTempFile(string finalPath, Encoding encoding)
		{
			string tempPath = GetTempPath(finalPath);

			string sLine;
			sLine = null;
			bool bTerminusFound = false;
			bool bFlushed = false;
			using (StreamReader sr = (encoding != null) ? new StreamReader(tempPath, encoding) : new StreamReader(tempPath))
			{
				sr.Peek();
				// A UTF-8 final file is written without a byte order mark, as it always was.
				using (StreamWriter sw = (sr.CurrentEncoding is UTF8Encoding) ? new StreamWriter(finalPath) : new StreamWriter(finalPath, false, sr.CurrentEncoding))
				{
					// get first line...
					sLine = (!sr.EndOfStream) ? sr.ReadLine() : null;
					while (!sr.EndOfStream)
					{
						string sTemp = sr.ReadLine();
						if (sTemp == sLine)
						{
							bTerminusFound = true;
							break;
						}
						sw.WriteLine(sTemp);
					}
					Kernel32Dll.FlushToDisk(sw);
					bFlushed = true; // presumptive...
				}
			}
			if (IsValidMarker(sLine))
			{
				if (bTerminusFound)
				{
					if (bFlushed)
					{
						System.IO.File.Delete(tempPath);
					}
				}
			}
		}

		/// <summary>
		/// A blank line is written before the closing marker, so the copied output always ends with
		/// an empty line.
		/// </summary>
		public void WriteComplete()
		{
			WriteLine();
			WriteLine(m_marker);

			// The temp file must be on disk before Close and the copy. Otherwise a crash could
			// leave a marker-complete temp file whose data never reached the disk.
			Kernel32Dll.FlushToDisk(this);

			// Close drops the writer's encoding, so it is taken before.
			Encoding encoding = this.Encoding;
			Close();

			CopyDataFromTempFile(this.m_finalPath, encoding);
		}
	}
}
