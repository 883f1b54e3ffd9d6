namespace GlobalLibrary
{
    /// <summary>
    /// None is zero, so a fresh work item defaults to None rather than NotStarted.
    /// </summary>
    public enum WorkItemStatusTypes
    {
        None = 0,        // None (Don't Proceed)
        NotStarted = 1,  // Not Started
        Started = 2,     // Started
        Completed = 3,   // Completed
        Cancelled = 4,   // Cancelled
    }
}
