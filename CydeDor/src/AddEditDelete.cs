namespace CydeDor
{
    /// <summary>
    /// The change made to a row, as the data layer's AddEditDeleteAction parameter takes it.
    /// </summary>
    public enum AddEditDelete
    {
        Add = 1,
        Edit = 2,
        Delete = 3
    }
}
