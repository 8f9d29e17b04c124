using System;

namespace ConstantsLib
{
    //a few explicit constants and those from the other side

    /*****************************************************************************************************
     * Q:  Doesn't this risk having multiple copies of the same objects hard-coded in seperate files (and thus processes) that could potentially get out of step?
     * A:  Yes.  Be very careful.
     * ***************************************************************************************************/


    public static class GUIRTConsts
    {
        /// <summary>
        /// Both processes compile this value in, so a change here must be rebuilt into both the GUI
        /// and RT side or their layouts will disagree.
        /// </summary>
        public const int MAX_SENSORS = 8;

        /************standing shared image pools**********************************/
        public const int MaxImageWidth_pixels = 1400;
        public const int MaxImageHeight_pixels = 1024;
        public const int MaxBytesPerPixel = 4;
        /// <summary>
        /// 1400 * 1024 * 4 = 5,734,400 bytes, the largest single image buffer; every image-sized
        /// shared block is derived from this.
        /// </summary>
        public const int MaxImageDataSize_bytes = MaxImageWidth_pixels * MaxImageHeight_pixels * MaxBytesPerPixel;
        // Potential ROI is limited to maximum image size for ease of implementation
        public const int MaxROIDataSize_bytes = MaxImageDataSize_bytes;

        
        /**********************Synch Events******************/
        /***-----who---------writes-----reads------------*/  
        public const String RT_PROCESS_STARTED_EVENT_NAME = "RTProcessStartedEvent"; /* RT      GUI */


        /// <summary>
        /// Counts pattern entries, not bytes; the pattern block below multiplies it by four bytes
        /// per entry.
        /// </summary>
        public const int MAX_REFERENCE_PATTERN = 3200;


        /*** Binary Memories ***/

        //lane memories
        public const string laneObj_name_PLOT_PATTERN_MATCH = "Plot Pattern Match";  //reference image pattern for before or after bond bitmap
        /// <summary>
        /// 3200 * 4 + 4 = 12,804 bytes: the pattern entries followed by a four byte offset field.
        /// </summary>
        public const int laneObj_size_PLOT_PATTERN_MATCH_bytes = (MAX_REFERENCE_PATTERN * 4) + 4;  //pattern data + an offset
        /// <summary>
        /// The GUI creates this block, so the RT side must open it only after the GUI has made it.
        /// </summary>
        public const WhereInitialized laneObj_where_PLOT_PATTERN_MATCH = WhereInitialized.initialized_on_GUI_side;
        public const Boolean laneObj_hasMutex_PLOT_PATTERN_MATCH = false;
        public const String laneObj_name_EDIT_IMAGE = "Edit Image";  //the selected camera image
        /// <summary>
        /// 5,734,400 + 20 = 5,734,420 bytes; the extra 20 bytes hold the offset ahead of the pixel
        /// data.
        /// </summary>
        public const int laneObj_size_EDIT_IMAGE_bytes = MaxImageDataSize_bytes + 20;  //max image size plus offset
        public const WhereInitialized laneObj_where_EDIT_IMAGE = WhereInitialized.initialized_on_GUI_side;
        public const Boolean laneObj_hasMutex_EDIT_IMAGE = false;
        public const String laneObj_name_EDIT_ROI = "Edit ROI";      //image ROI displayed, inspection / sensor edit
        /// <summary>
        /// Holds the same figure as the full image size, so a ROI can never exceed a whole image.
        /// </summary>
        public const int laneObj_size_EDIT_ROI_bytes = MaxROIDataSize_bytes + 20;  //max ROI size plus offset
        public const WhereInitialized laneObj_where_EDIT_ROI = WhereInitialized.initialized_on_GUI_side;
        public const Boolean laneObj_hasMutex_EDIT_ROI = false;
        /// <summary>
        /// This name is matched character for character by the other process, spelling included, so
        /// it must not be corrected on one side only.
        /// </summary>
        public const String laneObj_name_SENSOR_QUEUED_STATISTICS = "Selmerix Sensor Queued Statistics Memory";
        public const int sizeofSensorQueuedStatistics = 38;
        public const int sizeofSensorQueuedStatisticsHeader = 40;
        public const int sizeofSensorQueuedStatisticsEndGuard = 4; //the last four bytes are an endguard
        public const int SENSOR_QUEUED_STATISTICS_MAX_ENTRIES = 1000;
        /// <summary>
        /// 40 + 38 * 1000 + 4 = 38,044 bytes: header, a fixed ring of 1000 entries, then the end
        /// guard.
        /// </summary>
        public const int laneObj_size_SENSOR_QUEUED_STATISTICS_bytes = sizeofSensorQueuedStatisticsHeader + (sizeofSensorQueuedStatistics * SENSOR_QUEUED_STATISTICS_MAX_ENTRIES) + sizeofSensorQueuedStatisticsEndGuard;
        /// <summary>
        /// Because the GUI always creates it, a GUI that starts before RT still finds a valid
        /// block.
        /// </summary>
        public const WhereInitialized laneObj_where_SENSOR_QUEUED_STATISTICS = WhereInitialized.initialized_on_GUI_side;  //GUI always initializes to avoid problem where GUI is the one starting first and RT not up yet 
        public const Boolean laneObj_hasMutex_SENSOR_QUEUED_STATISTICS = false;
        
        //sensor results
        public const String laneObj_name_EVENT_SENSOR_QUEUED_STATISTICS_NEW_DATA = "Selmerix Sensor Queued Statistics New Data";

        public const String laneObj_name_THREAD_TIMING_DATA_EXCHANGE = "Thread Timing Data Exchange";
        /// <summary>
        /// Zero bytes, so any data exchanged through this name cannot come from this block's size.
        /// </summary>
        public const int laneObj_size_THREAD_TIMING_DATA_EXCHANGE_bytes = 0;
        public const WhereInitialized laneObj_where_THREAD_TIMING_DATA_EXCHANGE = WhereInitialized.initialized_on_GUI_side;
        public const Boolean laneObj_hasMutex_THREAD_TIMING_DATA_EXCHANGE = false;





        /*** Synch Events ***/
        //shared events, control processing


        //RT - GUI
        public const String RT_PROCESS_STARTUP_STARTED_EVENT_NAME = "RTProcessStartupStartedEvent";
        /// <summary>
        /// The RT and GUI startup and shutdown pairs must keep the same names on both sides, or a
        /// waiting process blocks on an event nobody signals.
        /// </summary>
        public const String RT_PROCESS_STARTUP_DONE_EVENT_NAME = "RTProcessStartupDoneEvent";
        public const String RT_PROCESS_SHUTDOWN_STARTED_EVENT_NAME = "RTProcessShutdownStartedEvent";
        public const String RT_PROCESS_SHUTDOWN_DONE_EVENT_NAME = "RTProcessShutdownDoneEvent";

        //GUI - RT
        public const String GUI_PROCESS_STARTUP_STARTED_EVENT_NAME = "GUIProcessStartupStartedEvent";
        public const String GUI_PROCESS_STARTUP_DONE_EVENT_NAME = "GUIProcessStartupDoneEvent";
        public const String GUI_PROCESS_SHUTDOWN_STARTED_EVENT_NAME = "GUIProcessShutdownStartedEvent";
        public const String GUI_PROCESS_SHUTDOWN_DONE_EVENT_NAME = "GUIProcessShutdownDoneEvent";

        //GUI - RT
        public const String RT_CRASH_DUMP_IN_PROGRESS_EVENT_NAME = "RTCrashDumpInProgressEvent";
        public const String CRASH_NOTIFY_DIALOG_READY_EVENT_NAME = "CrashNotifyDialogReadyEvent";
        public const string ISPEC_CORE_PROCESS_EXITED_EVENT_NAME = "ISPECCoreProcessExited";

        public const String ISPEC_PROCESS_OBSERVER_RESET_EVENT_NAME = "ISpecProcessObserverReset";  //Restarts Userinterface
        public const String ISPEC_NORMAL_SHUTDOWN_STARTED_EVENT_NAME = "ISpecShutDown";//Ends Process Observer
        /// <summary>
        /// Paired with the shutdown event above; renaming one without the other breaks the pairing.
        /// </summary>
        public const String ISPEC_STARTUP_STARTED_EVENT_NAME = "ISpecStartup";  //Automatic Startup notification, paired event with the shutdown above
        public const String ISPEC_PROCESS_OBSERVER_READY_EVENT_NAME = "ISpecProcessObserverReady"; //Permits starting up of ProcessObserver
        public const String ALARM_RAISED_ON_LANE_EVENT_NAME = "AlarmRaisedOnLane";
        public const String RT_SHUT_DOWN_REQUESTED_EVENT_NAME = "RTProcessShutDownRequested";
        
        //Logging events
        public const String NEW_RT_THREAD_TIMING_DATA_EVENT_NAME = "NewRTThreadTimingData";

        public const String RT_BACKGROUND_PROGRESS_UPDATE = "RTBackgroundProgressUpdate";
        public const String RT_BACKGROUND_PROGRESS_EXIT = "RTBackgroundProgressExit";

        //**********ISpec DBM messages *******
        public const string ISPEC_DDB_RT_DEFECT_DISPATCH_RUNNING = "ISpecDDBRTDefectDispatchRunnng";
        public const string ISPEC_DDB_COPY_REQUESTED = "ISpecDDBCopyRequested";
        /// <summary>
        /// The lowercase "spec" differs from its neighbours; the other process must use the same
        /// casing.
        /// </summary>
        public const string ISPEC_DDB_COPY_READY = "IspecDDBCopyReady";

        //***********ISpec Timeline Messages ***

        public const string ISPEC_TIMELINE_BEGIN_SNAPSHOT = "ISpecTimeLineBeginSnapshot";
        public const string ISPEC_TIMELINE_ACK_BEGIN_SNAPSHOT = "ISpecTimeLineAckBeginSnapshot";
        public const string ISPEC_TIMELINE_END_SNAPSHOT = "ISpecTimeLineEndSnapshot";
        /// <summary>
        /// A mutex name rather than an event, guarding shared access to the day file.
        /// </summary>
        public const string ISPEC_TIMELINE_DAYFILE_MUTEX = "ISpecTimeLineDayFileMutex";
     
    }
}
