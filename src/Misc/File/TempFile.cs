using System;
using System.IO;

namespace Misc.File
{
	/// <summary>
	/// A temporary file that is deleted when disposed.
	/// </summary>
	public class TempFile : IDisposable
	{
		/// <summary>
		/// Full path of the temporary file. Null after disposal.
		/// </summary>
		public string FullPath { get; private set; }

		public TempFile ()
		{
			// GetTempFileName creates an empty file on disk, so Dispose has a real file to delete.
			FullPath = System.IO.Path.GetTempFileName ();
		}

		public void Dispose ()
		{
			if (System.IO.File.Exists (FullPath))
				System.IO.File.Delete (FullPath);
			FullPath = null;
		}
	}
}
