namespace GlobalLibrary
{
    /// <summary>
    /// Member names use underscores; renaming changes their ToString and Parse text.
    /// </summary>
    public enum LeftMouseClickFunctions
    {
        Menu_Option = 0,
        Update_Status = 1
    }
}
