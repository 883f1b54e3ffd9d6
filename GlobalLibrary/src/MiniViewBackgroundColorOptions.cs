namespace GlobalLibrary
{
    /// <summary>
    /// Zero, the default, selects Status_Color; keep the numbers stable.
    /// </summary>
    public enum MiniViewBackgroundColorOptions
    {
        Status_Color = 0,
        Roll_Call_Status_Color = 1,
        // The program's names for the options above.
        Status = Status_Color,
        UserStatusColor = Status_Color
    }
}
