namespace CydeDor.UserControls.Administration
{
    /// <summary>
    /// What an administration tab is doing with its selected item: only listing (Normal), filling
    /// in a new one (New) or changing the selected one (Edit).
    /// </summary>
    public enum EditingMode
    {
        Normal,
        New,
        Edit
    }
}
