namespace CydeDor
{
    /// <summary>
    /// The extended properties stored for a custom column.
    /// </summary>
    public enum ExtendedProperties
    {
        WebPageViewerUrl = 0,
        WebPageViewerUrlMode
    }
}
