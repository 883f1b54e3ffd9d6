namespace CydeDor
{
    /// <summary>
    /// The first member is 0, so a default TimeCardFormat selects it rather than Other.
    /// </summary>
    public enum TimeCardFormat
    {
        QuickBooks = 0,
        Other = 1,
        // Short names: QuickBooks, and the program's own format.
        QB = QuickBooks,
        EB = Other
    }
}
