namespace Lane_GUI
{
    /// <summary>Why a report is made: asked for, by its schedule, or forced by a change over, a statistics reset or the shutdown.</summary>
    public enum ReportScheduleType
    {
        Interactive,
        Scheduled,
        Scheduled_ForcedByChangeOver,
        Scheduled_ForcedByClearStatistics,
        Scheduled_ForcedByShutDown,
        SchedulePreviewOnly,
    }
}
