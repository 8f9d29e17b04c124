/*
 * Maps a file version to a one-letter revision suffix. It returns an empty string when the major
 * part is not 5, and for any minor/build pair that is not listed.
 */
using System.Windows.Forms;

static class BuildRevision
{
	// build the revision string from version information
	public static string GetRevisionString(System.Diagnostics.FileVersionInfo fvi)
	{
		if (fvi.FileMajorPart == 5) {
			switch (fvi.FileMinorPart) {
				case 0:
					switch (fvi.FileBuildPart) {
						case 0:
							return "";
						default:
							return "";
					}
				case 2:
					switch (fvi.FileBuildPart) {
						case 36:
							return "A";
						default:
							return "";
					}
				case 3:
					switch (fvi.FileBuildPart) {
						// For example, version 5.3.16 yields "C" and 5.3.17 yields "B".
						case 16:
							return "C";
						case 17:
							return "B";
						default:
							return "";
					}
				case 5:
					switch (fvi.FileBuildPart) {
						case 15:
							return "A";
						default:
							return "";
					}
				default:
					return "";
			}
		}
		else
			return "";
	}
}
