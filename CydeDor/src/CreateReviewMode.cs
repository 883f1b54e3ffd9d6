namespace CydeDor
{
    /// <summary>
    /// The values are 1 and 2 with no zero member, so a default CreateReviewMode matches neither.
    /// </summary>
    public enum CreateReviewMode
    {
        /// <summary>
        /// Create the event.
        /// </summary>
        Create = 0x0001,
        /// <summary>
        /// Review the event.
        /// </summary>
        Review = 0x0002,
    }
}
