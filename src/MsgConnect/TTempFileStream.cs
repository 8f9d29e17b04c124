using System;
using System.IO;

namespace MsgConnect
{
	/// <summary>
	/// A new temporary file in the given folder (the system's temporary folder when none is
	/// given), used for messages too large to keep in memory; its user deletes it.
	/// </summary>
	public class TTempFileStream : FileStream
	{
		public TTempFileStream(string Folder)
			: base(Path.Combine(string.IsNullOrEmpty(Folder) ? Path.GetTempPath() : Folder, "mc" + Guid.NewGuid().ToString("N") + ".tmp"),
				FileMode.CreateNew, FileAccess.ReadWrite)
		{
		}
	}
}
