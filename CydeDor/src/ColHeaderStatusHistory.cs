namespace CydeDor
{
    /// <summary>
    /// Column indexes of the status history grid, in the order of its designer's columns; Account
    /// and Location only keep keys in cell tags, after them.
    /// </summary>
    public enum ColHeaderStatusHistory
    {
        TimeStamp,
        Status,
        Paid,
        Return,
        Comment,
        ChangedBy,
        Time,
        Account,
        Location
    }
}
