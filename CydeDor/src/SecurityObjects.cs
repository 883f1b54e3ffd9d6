namespace CydeDor
{
    /// <summary>
    /// Security objects of the board itself, checked as GlobalLibrary.SecurityObject values.
    /// </summary>
    public enum SecurityObjects
    {
        None,
        MngDisplayingOptions
    }
}
