namespace Logging
{
	public static class ISpecLog
	{
		public const int LogID_Testing = 99;

		public const int LogID_DDFViewer = 98;
		public const int LogID_DDBViewer = 97;
		public const int LogID_TimeLineViewer = 96;
		public const int LogID_ThreadTimingViewer = 95;
		public const int LogID_DiagnosticService = 94;
        public const int LogID_CrashNotificationDialog = 93;
		/// <summary>
		/// Used if there is a failure to clean the touch screen on demand.
		/// </summary>
		public const int LogID_TouchScreenCleaning = 92;
        public const int LogID_ExternalSoftwareSimulator = 91;
        public const int LogID_SnapshotReportsDialog = 90;
        
		/// <summary>
		/// The station's folder, C:\Selmerix; on another machine the environment variables
		/// SELMERIX_BASEDRIVE and SELMERIX_BASEDIRECTORY point it elsewhere, as they do for
		/// GUIElementsLib.ProjectFileLocations.
		/// </summary>
		internal static readonly string BaseFolder = DefaultOf("SELMERIX_BASEDRIVE", "C:") + "\\" + DefaultOf("SELMERIX_BASEDIRECTORY", "Selmerix");

		private static string DefaultOf(string variable, string stationDefault)
		{
			string value = System.Environment.GetEnvironmentVariable(variable);
			return string.IsNullOrEmpty(value) ? stationDefault : value;
		}

		/// <summary>
		/// Fixed path; LogReaderLauncher passes the same path to the log viewer.
		/// </summary>
		private static readonly string logPath = BaseFolder + @"\Logs\ISpecV.log";
		public static string LogPath { get { return ISpecLog.logPath; } }
		public static Log Main { get; private set; }
		public static readonly string SystemName = "Intellispec V";

		/// <summary>
		/// Must run before Main is used; it also makes Main the default log for Log.
		/// </summary>
		public static void init(int laneID)
		{
			int maxBackupLogFiles = 8; // made up number
			// The lane ID goes into the log file name, and up to 8 backup files are kept.
			Main = new Log("Intellispec",
							new Log.LogFileName(ISpecLog.logPath, laneID),
							new Log.ISpecInitializerWriter(maxBackupLogFiles).WriteInitializers);
			Log.setDefaultLog(Main);
		}
	}
}
