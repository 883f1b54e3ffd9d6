namespace GlobalLibrary
{
    /// <summary>
    /// GroupWise takes 1 implicitly after Outlook at 0.
    /// </summary>
    public enum SynchronizationInterface
    {
        Outlook = 0,
        GroupWise
    }
}
