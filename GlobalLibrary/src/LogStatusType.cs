namespace GlobalLibrary
{
    /// <summary>
    /// Numbering starts at 1, so zero is not None but an unnamed value.
    /// </summary>
    public enum LogStatusType
    {
        None = 1,
        Succeeded = 2,
        Failed = 3,
        Canceled = 4,
        // The program's name for Failed.
        Failure = Failed
    }
}
