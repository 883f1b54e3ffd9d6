namespace GlobalLibrary
{
    /// <summary>
    /// Member names use underscores; renaming changes their ToString and Parse text.
    /// </summary>
    public enum LeftMouseClickFunctions
    {
        Menu_Option = 0,
        Update_Status = 1,
        // The program's names for the functions above, and opening Outlook.
        MENU = Menu_Option,
        ShowContextMenu = Menu_Option,
        RightClick = Menu_Option,
        OpenSetStatusPanel = Update_Status,
        OpenOutlook = 2
    }
}
