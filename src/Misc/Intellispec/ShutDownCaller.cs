namespace Misc.Intellispec
{
    /// <summary>Who asked a program to shut down (System_Overview's and Lane_GUI's shut-down paths).</summary>
    public enum ShutDownCaller
    {
        Internal_FormOverview,
        External_IntellispecService,
        External_KillTool,
        KeyLokShutDown,
        LaneShutDownHotKey,
        LaneShutDown,
        OperatingSystemShutDown,
        DataDisplayButton,
        DevelopmentForcedShutDown,
        LaneReset,
        SystemReboot
    }
}
