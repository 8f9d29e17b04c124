/*
 * Wraps a Report callback, and show passes each message directly to it.
 */
namespace Selmerix.Logging {

	public class Progress {
		readonly Report report;
		public delegate void Report( string msg );

		public Progress( Report report ) {
			this.report = report;
		}

		public void show( string msg ) {
			report( msg );
		}
	}
}
