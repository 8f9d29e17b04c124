namespace RestoreSupportPackaging
{
    /// <summary>State of the unpacking; closing the wizard waits while it is Started.</summary>
    enum UnpackingState
    {
        NotStarted,
        Started,
        Completed,
    }
}
