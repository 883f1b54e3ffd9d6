namespace CydeDor
{
    /// <summary>
    /// Which calls the call history lists (IDASettings.CallHistoryDirection).
    /// </summary>
    public enum CallHistoryDirectionOptions
    {
        All = 0,
        IncomingOnly = 1,
        OutgoingOnly = 2
    }
}
