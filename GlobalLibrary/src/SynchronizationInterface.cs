namespace GlobalLibrary
{
    /// <summary>
    /// GroupWise takes 1 implicitly after Outlook at 0.
    /// </summary>
    public enum SynchronizationInterface
    {
        Outlook = 0,
        GroupWise,
        // The program's names for the interfaces above, and further ones.
        MicrosoftOutlook = Outlook,
        Groupwise = GroupWise,
        TAPI_Server = 2,
        googleSync = 3,
        Android = 4
    }
}
