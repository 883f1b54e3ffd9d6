namespace GlobalLibrary
{
    /// <summary>
    /// Numbering starts at 1, so the default zero matches no named value.
    /// </summary>
    public enum ButtonFormatTypes
    {
        Minute = 1,
        Hour = 2,
        Day = 3,
        // Colours chosen by the user.
        CustomColors = 4
    }
}
