namespace GlobalLibrary
{
    /// <summary>
    /// Shutdown is 1 and Minimize is 0, the default for an unset field.
    /// </summary>
    public enum ExitButtonOptions
    {
        Minimize = 0,
        Shutdown = 1,
        // The program's names for the options above.
        MinimizeToTray = Minimize,
        ExitApplication = Shutdown,
        CloseApplication = Shutdown
    }
}
