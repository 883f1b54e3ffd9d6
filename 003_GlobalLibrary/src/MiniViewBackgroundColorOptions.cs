namespace GlobalLibrary
{
    /// <summary>
    /// Zero, the default, selects Status_Color; keep the numbers stable.
    /// </summary>
    public enum MiniViewBackgroundColorOptions
    {
        Status_Color = 0,
        Roll_Call_Status_Color = 1,
    }
}
