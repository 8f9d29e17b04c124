/*
 * Attribute carrying one readonly Version, built from the major and minor numbers passed to its
 * constructor.
 */
using Version=Misc.Version.Version;

namespace BellaLio {
	public class NotUsedAfterVersionAttribute : System.Attribute {
		public readonly Version Version;

		public NotUsedAfterVersionAttribute(int Major, int Minor) {
			Version = new Version(Major, Minor);
		}
	}

}
