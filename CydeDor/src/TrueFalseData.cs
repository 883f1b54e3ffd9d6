namespace CydeDor
{
    /// <summary>
    /// A yes/no cell value of the status history grid.
    /// </summary>
    public enum TrueFalseData
    {
        False,
        True
    }
}
