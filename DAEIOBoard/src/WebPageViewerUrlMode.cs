namespace CydeDor
{
    /// <summary>
    /// Where a web-page custom column takes its page from.
    /// </summary>
    public enum WebPageViewerUrlMode
    {
        Url = 0,
        FileFromDatabase
    }
}
