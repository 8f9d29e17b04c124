using System;

namespace WelsaRia {
  /// <summary>
  /// Win32 Utility.  Validates a win32 path string.
  /// </summary>
  public static class PathValidator {
    /// <summary>
    /// The backslash, '/' (the separator under Mono) and ':' are not listed here, because
    /// separators and drive colons are checked separately below.
    /// </summary>
    private const string invalidChars = "|\"<>?*";

		/// <summary>
		/// Checks valid characters possible in a path.  This largely mirrors the normal characters
		/// in a pathname.  There are a few special characters that aren't.  Those are determined by
		/// IsValidWin32Path.
		/// </summary>
		/// <param name="path">The path to check</param>
		public static bool isValidWin32Path(string path) {
			if (null == path) return false;
			if ("" == path) return false;
			// A colon is allowed only as the second char, after a drive letter.
			if (':' == path[0]) return false;
			// Paths longer than 248 chars are rejected.
			if (path.Length > 248)
				return false;
			if (2 <= path.Length && ':' == path[1] && 0 < path.IndexOf(':', 2))
				return false;
			bool bOnlyHadDots = true;
			bool bPrevWasSep = false;
			int nContiguousDots = 0;
			for (int j = 0; j < path.Length; ++j) {
				char chr = path[j];

				// find known bad chars
				if (-1 != invalidChars.IndexOf(chr))
					return false;
				if (chr < ' ')
					return false;

				// the path has to contain something other than ':', '\\', '.' and spaces
				bool bIsSep = '\\' == chr || '/' == chr || '.' == chr || ':' == chr;
				if (!bIsSep && ' ' != chr)
					bOnlyHadDots = false;
				if (' ' == chr && bPrevWasSep)
					// this covers the case of you trying to use a leading space in
					// the path and allow the next character to be valid as a starting
					// character for the path
					return false;

				// colons allowed only following a leading drive character
				if (':' == chr && j != 1)
					return false;

				// Three or more dots in a row are rejected, while "." and ".." are allowed.
				nContiguousDots = '.' == chr ? nContiguousDots + 1 : 0;
				if (2 < nContiguousDots)
					return false;

				bPrevWasSep = bIsSep;
			}
			// A path made only of dots, separators, colons and spaces, such as "..\", is rejected.
			if (bOnlyHadDots)
				return false;

			return true;
		}

		/// <summary>
		/// Determines if a path is a valid win32 file path: a valid win32 path that does not
		/// end in a directory separator or a drive colon.  Requires a filename.
		/// </summary>
		public static bool isValidWin32FilePath(string fname) {
			if (!PathValidator.isValidWin32Path(fname))
				return false;
			// This cannot fail on an empty string, because isValidWin32Path has already rejected
			// null and "".
			int n = fname.Length - 1;
			if ('\\' == fname[n] || '/' == fname[n])
				return false;
			if (':' == fname[n])
				return false;
			return true;
		}
  }
}
